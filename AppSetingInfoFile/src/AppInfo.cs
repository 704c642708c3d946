/*
 * Holds the application's settings as one mutable object: the constructor fills in every default
 * and public read/write properties expose each value. AppInfoReadWrite passes an instance to
 * XmlSerializer, which writes and reads those public properties. A loaded object is therefore
 * first built by this constructor and then overwritten with whatever elements the file contains.
 * Array properties hand out the internal arrays themselves, so changing an element through them
 * changes this object. Setters store values unchanged, with no range or null check.
 */
using System;

namespace AppSetingInfoFile{
    //--------------------------------------
    // Application information
    //--------------------------------------
    public class AppInfo {

        private int _languageType;
		private bool _onFocusHelp;
        private bool _onFocusName;
		private byte _gammaCalibType;
		private bool _swGamma;
		private bool _swColor;
		private bool _getValType;
		private bool _offsetDarkLevel;
		private byte _COLOR_MEASUREVAL;
		private double _screen_size;
		private double _viewing_distance;
        /// <summary>
        /// This must stay a const because it appears in a case label below. With a value of 1 or 5,
        /// length minus one would equal 0 or 4, giving duplicate case labels that do not compile.
        /// </summary>
        private const int _COEFF_LENGTH = 9;
        private double _COEFF_DEFAULT = 1.0;
        private double[] _coeff_sensor;
        private double[] _coeff_calc;
		private bool _envMeasureType;
		private double _env_dark;
		private double _env_bright;
        private string _IP_adrs;
		private int _portNum;
		private int _TRIALNUM;
		private int _CONNECT_TRIALNUM;
		private double _TIMEOUT;
		private string _backup_path;
        /// <summary>
        /// Sets both the number of serial number slots and the number of _onInitCalibData flags, so
        /// the two arrays start with matching lengths.
        /// </summary>
        private const int _SN_NUM = 10;
        private string[] _serial_number;
		private int _current_num;
        /// <summary>
        /// Sets the number of network password slots, one by default.
        /// </summary>
        private const int _NP_NUM = 1;
        private string[] _network_pass;
		private int _current_pass;
        private bool[] _onInitCalibData;
		private String _stringA;
		private String _stringB;
		private String _stringC;
		private bool _flagA;
		private bool _flagB;
		private bool _flagC;
		private int _numA;
		private int _numB;
		private int _numC;
		private double _numfA;
		private double _numfB;
		private double _numfC;

        //--------------------------------------
        //Constructor
        //--------------------------------------
        public AppInfo(){

            /// <summary>
            /// 言語設定
            /// </summary>
            _languageType = 0;

            /// <summary>
            /// 入力フォーカス(ヘルプメニュー表示時)
            /// 入力名データ表示時は適用されない
            /// false:確認無メニュー, true:確認有メニュー
            /// </summary>
            _onFocusHelp = true;

            /// <summary>
            /// 入力フォーカス(入力名データ表示時)
            /// false:OK無メニュー, true:OK有メニュー
            /// </summary>
            _onFocusName = true;

            //Gammaモード
            _gammaCalibType = 0;

            //測定機能SW
            _swGamma = true;
			_swColor = true;
			_getValType = true;
			_offsetDarkLevel = true;

			//測定指示値
			_COLOR_MEASUREVAL = 0xE0;

			//画面サイズ既定値
			_screen_size = 100.0;

			//測定距離既定値
			_viewing_distance = 3.74;

			//演算マトリックス
			_coeff_sensor = new double [ _COEFF_LENGTH ];
			_coeff_calc = new double [ _COEFF_LENGTH ];
			for( int i=0; i<_COEFF_LENGTH; i++ ) {
				switch( i ) {
					case 0 :
					case 4 :
					case (_COEFF_LENGTH-1) :
						_coeff_sensor[i] = _COEFF_DEFAULT;
						_coeff_calc[i] = _COEFF_DEFAULT;
						break;
					default :
						_coeff_sensor[i] = 0;
						_coeff_calc[i] = 0;
						break;
				}
			}

			// 測定環境既定値
			_envMeasureType = true;
			_env_dark = 0;
			_env_bright = 1;

			//IPアドレス
			_IP_adrs = "192.168.0.2";

			//ポート番号
			_portNum = 20554;
			_TRIALNUM = 3;

			//接続時試行回数
			_CONNECT_TRIALNUM = 2;

			//通信タイムアウト時間
			_TIMEOUT = 7500;

			//バックアップ先
			_backup_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			//機器シリアルNo
            _serial_number = new string[_SN_NUM];
            for(int i=0; i<_SN_NUM; i++ ) {
                _serial_number[i] = "-";
            }
			_current_num = 0;

			// パスワード
            _network_pass = new string[_NP_NUM];
            for(int i=0; i<_NP_NUM; i++ ) {
                _network_pass[i] = "";
            }
			_current_pass = 0;

            // One flag per serial number slot, all true at start.
            _onInitCalibData = new bool[_SN_NUM];
            for(int i=0; i<_SN_NUM; i++ ) {
                _onInitCalibData[i] = true;
            }
            // The A/B/C strings, flags and numbers start as empty strings, false and zero.
            _stringA = "";
			_stringB = "";
			_stringC = "";
			_flagA = false;
			_flagB = false;
			_flagC = false;
			_numA = 0;
			_numB = 0;
			_numC = 0;
			_numfA = 0;
			_numfB = 0;
			_numfC = 0;
        }
		
		#region プロパティー
		/// <summary>
		/// Every setting is a public property with both get and set because XmlSerializer writes
		/// and reads only such members. Dropping a setter would leave that value out of the saved
		/// file.
		/// </summary>
		public int languageType {
			get{ return _languageType; }
			set{ _languageType = value; }
		}
		public bool onFocusHelp {
			get{ return _onFocusHelp; }
			set{ _onFocusHelp = value; }
		}

        public bool onFocusName {
            get { return _onFocusName; }
            set { _onFocusName = value; }
        }

		public byte gammaCalibType {
			get{ return _gammaCalibType; }
			set{ _gammaCalibType = value; }
		}
		public bool swGamma {
			get{ return _swGamma; }
			set{ _swGamma = value; }
		}
		public bool swColor {
			get{ return _swColor; }
			set{ _swColor = value; }
		}
		public bool getValType {
			get{ return _getValType; }
			set{ _getValType = value; }
		}
		public bool offsetDarkLevel {
			get{ return _offsetDarkLevel; }
			set{ _offsetDarkLevel = value; }
		}
		public byte colorMeasureLevel {
			get{ return _COLOR_MEASUREVAL; }
			set{ _COLOR_MEASUREVAL = value; }
		}
		public double screenSize {
			get{ return _screen_size; }
			set{ _screen_size = value; }
		}
		public double viewingDistance {
			get{ return _viewing_distance; }
			set{ _viewing_distance = value; }
		}
		/// <summary>
		/// The getter returns the array reference, not a copy. The setter accepts an array of any
		/// length, so XML data can replace the 9-element default with a shorter or longer one.
		/// </summary>
		public double[] matrixOfSensor {
			get{ return _coeff_sensor; }
			set{ _coeff_sensor = value; }
		}
		public double[] matrixOfCalc {
			get{ return _coeff_calc; }
			set{ _coeff_calc = value; }
		}
		public bool envMeasureType {
			get{ return _envMeasureType; }
			set{ _envMeasureType = value; }
		}
		public double envDark {
			get{ return _env_dark; }
			set{ _env_dark = value; }
		}
		public double envBright {
			get{ return _env_bright; }
			set{ _env_bright = value; }
		}
		public int trialNum {
			get{ return _TRIALNUM; }
			set{ _TRIALNUM = value; }
		}
		public int connectTrialNum {
			get{ return _CONNECT_TRIALNUM; }
			set{ _CONNECT_TRIALNUM = value; }
		}
		public double timeOut {
			get{ return _TIMEOUT; }
			set{ _TIMEOUT = value; }
		}
		public string IPAdrs {
			get{ return _IP_adrs; }
			set{ _IP_adrs = value; }
		}
		public int portNum {
			get{ return _portNum; }
			set{ _portNum = value; }
		}
		public string backupPath {
			get{ return _backup_path; }
			set{ _backup_path = value; }
		}
		/// <summary>
		/// This has the same reference behaviour as the matrices. A replacing array need not keep
		/// _SN_NUM entries, and currentNum is not checked against its length.
		/// </summary>
		public string[] serialNum {
			get{ return _serial_number; }
			set{ _serial_number = value; }
		}
		public string[] networkPass {
			get{ return _network_pass; }
			set{ _network_pass = value; }
		}
		public int currentNum {
			get{ return _current_num; }
			set{ _current_num = value; }
		}
		public int currentPass {
			get{ return _current_pass; }
			set{ _current_pass = value; }
		}
		public bool[] onInitCalibData {
			get{ return _onInitCalibData; } 
			set{ _onInitCalibData = value; }
		}
		public String strA {
			get{ return _stringA; }
			set{ _stringA = value; }
		}
		public String strB {
			get{ return _stringB; }
			set{ _stringB = value; }
		}
		public String strC {
			get{ return _stringC; }
			set{ _stringC = value; }
		}
		public bool flagA {
			get{ return _flagA; }
			set{ _flagA = value; }
		}
		public bool flagB {
			get{ return _flagB; }
			set{ _flagB = value; }
		}
		public bool flagC {
			get{ return _flagC; }
			set{ _flagC = value; }
		}
		public int numberA {
			get{ return _numA; }
			set{ _numA = value; }
		}
		public int numberB {
			get{ return _numB; }
			set{ _numB = value; }
		}
		public int numberC {
			get{ return _numC; }
			set{ _numC = value; }
		}
		public double numberfA {
			get{ return _numfA; }
			set{ _numfA = value; }
		}
		public double numberfB {
			get{ return _numfB; }
			set{ _numfB = value; }
		}
		public double numberfC {
			get{ return _numfC; }
			set{ _numfC = value; }
		}
		#endregion

	}
}
