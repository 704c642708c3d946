/*
 * Declares AppControl's constants, flags, register addresses and measurement buffers. Only field
 * initializers run here. They give each instance its own receive buffer, coefficient arrays,
 * serial-number and password slots, and file-IO parameter and header objects. Register addresses
 * come in three parallel families: an unsuffixed set, a _ZEUS set and a _LEO3 set. Each family
 * lays out the P1, M2, M2B, L2P and L2IP groups at its own offsets and spacing. Arrays declared
 * without an initializer, such as the measureVal_ fields, spc_val and onInitCalibData, stay null
 * until assigned. Static fields (the b_leo3 flags, rcv_flag and rcv_status) hold one value shared
 * by every instance.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Resources;
using Sensor_Library;
using Network_Library;
using FileIO_Library;
using AppSetingInfoFile;


namespace AppCtrl
{
    public partial class AppControl
    {
        #region define value
        /// <summary>
        /// Definitions of thread controlling
        /// </summary>
        public const double MEASURE_ERROR = -1;     //!1
        /// <summary>
        /// GSTEP_09, GSTEP_17 and GSTEP_33 are 2^3+1, 2^4+1 and 2^5+1. GSTEP_ORIGIN, 20, does not
        /// follow that pattern. All of these are public, so code outside the class can read them as
        /// AppControl.GSTEP_xx.
        /// </summary>
        public const int GSTEP_ORIGIN = 20;
        public const int GSTEP_09 = 9;
        public const int GSTEP_17 = 17;
        public const int GSTEP_33 = 33;
        public const int COLORSTEP = 4;
        public const int CORRENTSTEP = 4;
        public const int LOGSTEP = 15;
        /// <summary>
        /// The four MEASURETIME values fall by 1.0 from LOW (4.0) to HIGH (1.0), so a higher level
        /// maps to a smaller number. They are private and carry no unit.
        /// </summary>
        private const double MEASURETIME_LOW = 4.0;      //n/a
        private const double MEASURETIME_MIDLOW = 3.0;      //n/a
        private const double MEASURETIME_MIDHIGH = 2.0;     //n/a
        private const double MEASURETIME_HIGH = 1.0;      //n/a

        /// <summary>
        /// Each CO_ constant shares its suffix with a MAX_/MIN_ pair below, and the trailing
        /// comments give the unit. CO_DL and CO_DLA are both -1 Lx, while CO_BL is -4 Lx. CO_DLA
        /// has no MAX_/MIN_ pair of its own.
        /// </summary>
        private const double CO_PT = 1;      //%
        private const double CO_DL = -1;      //Lx
        private const double CO_BL = -4;      //Lx
        private const double CO_CL = 16;      //%
        private const double CO_DLA = -1;      //Lx

        /// <summary>
        /// Each limit is written as a base plus or minus a margin. PT gives 16 and -16 %, and DL
        /// and BL give 7 and -7 Lx. CL mixes different bases and margins: 34.0 + 16 = 50 and -42.0
        /// - 8 = -50. The evaluated sums therefore give a symmetric window of plus or minus 50 %.
        /// Changing one term of a sum shifts only that side of the window.
        /// </summary>
        private const double MAX_PT = 0.0 + 16;      //%
        private const double MAX_DL = 0.0 + 7;      //Lx
        private const double MAX_BL = 0.0 + 7;      //Lx
        private const double MAX_CL = 34.0 + 16;     //%
        private const double MIN_PT = 0.0 - 16;      //%
        private const double MIN_DL = 0.0 - 7;      //Lx
        private const double MIN_BL = 0.0 - 7;      //Lx
        private const double MIN_CL = -42.0 - 8;     //%
        #endregion

        #region define constant
        /// <summary>
        /// Definitions of constant
        /// </summary>
        private const int WAIT_TIME = 250;
        /// <summary>
        /// The WAIT_ constants are plain ints with no unit in their names. WAIT_TIME_CMP (50) is
        /// the smallest, and WAIT_TIME_JPD and WAIT_TIME_ENV share the largest value, 350.
        /// </summary>
        private const int WAIT_TIMES = 100;
        private const int WAIT_TIME_CMP = 50;
        private const int WAIT_TIME_CD = 100;
        private const int WAIT_TIME_JPD = 350;
        private const int WAIT_TIME_ENV = 350;

        private const int WRITEVERSION_MAJOR = 16;
        private const int WRITEVERSION_MINOR1 = 3;
        private const int WRITEVERSION_MINOR2 = 16;
        private const int WRITEVERSION_SUB = 1;
        #endregion

        #region flags
        /// <summary>
        /// control condition flags
        /// </summary>
        private bool okNetWork;                     //network status Flag
        /// <summary>
        /// These are instance bool fields without initializers, so every flag in this region starts
        /// as false. Each ok flag therefore reads as not satisfied until code sets it.
        /// </summary>
        private bool okModelType;                   //model type Flag
        private bool okVersion;                     //version model flag
        private bool okConnectSensor;               //sensor connection status Flag
        private bool i1pro_connect_flag;            //i1proセンサ専用Flag
        private bool testpattern_off;               //Test Pattern Off

        /// <summary>
        /// control flags
        /// </summary>
        private bool enableInput;                   //ユーザが変更した最後の値をコピー後に残すための制御Flag
        private bool ecomode;                       //"ECO MODE ON" or "ECO MODE OFF"
        private bool onReonInternalPattern;           //Reonが内部パターン出力中
        private bool onDDAdjustPattern;             //Reonが内部パターン出力中（レジスタDD_ADJUST_PATTERN_SW == 1）
        private bool onSAXPattern;            //Reonが内部パターン出力中（レジスタSAX_SW == 1）

        private bool onSensorLED;                 //onSensorLED
        #endregion

        /// <summary>
        /// focusForm is a public int that starts at 0, and any code holding the instance may write
        /// it.
        /// </summary>
        public int focusForm;

        #region define model ROM parameter
        /// <summary>
        /// define model ROM parameter
        /// </summary>
        //model style
        private byte[] modelName = new Byte[] { 0x4C, 0x45, 0x4F, 0x45, 0x58, 0x31, 0x30, 0x20, 0x20, 0x20, 0x20, 0x20, 0x31, 0x30 };
        /// <summary>
        /// modelName holds 14 bytes, which matches NAME_LENGTH. The constant is not derived from
        /// the array, so changing the array's byte count means updating NAME_LENGTH by hand.
        /// </summary>
        private const int NAME_LENGTH = 14;
        //author style
        private byte[] authorName = new Byte[] { 0x41, 0x75, 0x74, 0x68, 0x6F, 0x72, 0x73, 0x3A, 0x20, 0x20, 0x20, 0x20, 0x20, 0x2A, 0x43, 0x50, 0x46, 0x4D, 0x43, 0x52, 0x53, 0x2D, 0x31, 0x30, 0x30, 0x30, 0x31, 0x2A, 0x20 };
        private const int AUTHOR_LENGTH = 30;
        #endregion

        /// <summary>
        /// These three flags are public static. One copy exists for the whole process, it starts
        /// false, and any code can set it without an AppControl instance. A value set through one
        /// instance is seen by all of them.
        /// </summary>
        public static bool b_leo3_flag;
        public static bool b_leo3_lazor_flag;
        public static bool b_leo3_H_flag;

        #region define hardware parameter
        /// <summary>
        /// define hardware parameter
        /// </summary>
        //projector type
        private ProjectorType pj_type;
        //error code
        public ErrorCode error_code;
        //current output source
        public SourceType source_type;
        //sensor type
        public SensorType sensor_type;
        //process type
        public ProcessType process_type;
        //OSD setting define
        public OSDParam adjParam;
        public OSDName osdName;
        //environment light value
        public EnvSetParam envOriginParam;
        /// <summary>
        /// envOriginParam and envCalcParam have the same type but are separate fields. Assigning
        /// one does not touch the other.
        /// </summary>
        public EnvSetParam envCalcParam;
        public EnvParam envParam;
        //receive command
        public byte[] rcvData = new byte[Network_Library.CmdProc.BUFFER_SIZE];
        /// <summary>
        /// rcvData is allocated at construction with CmdProc.BUFFER_SIZE bytes. Its length is
        /// fixed, so writing at an index of BUFFER_SIZE or beyond throws IndexOutOfRangeException.
        /// rcvLength is a separate int that starts at 0.
        /// </summary>
        public int rcvLength;
        public CmdProc.ErrorParam returnCode;

        //receive flag in Change status
        private static bool rcv_flag;
        /// <summary>
        /// rcv_flag and rcv_status are static, so every AppControl instance and every thread reads
        /// and writes the same two values. rcv_flag starts false and rcv_status starts at 0.
        /// </summary>
        public static int rcv_status;
        #endregion

        ///timer
        private System.Timers.Timer timeout_timer;

        /// <summary>
        /// please refer to Properries
        /// </summary>
        private const string language_en = "AppCtrl.Properties.Resource_en";
        /// <summary>
        /// language_en and language_ja are resource base names in the form a ResourceManager takes
        /// (namespace, folder, resource name). rm is not created here and is null until assigned.
        /// The timeout timer above names System.Timers.Timer in full because System.Threading and
        /// System.Windows.Forms, both imported, also declare a Timer type. A bare Timer would be
        /// ambiguous.
        /// </summary>
        private const string language_ja = "AppCtrl.Properties.Resource_ja";
        public ResourceManager rm;

        #region define application control parameter
        /// <summary>
        /// define application control parameter
        /// </summary>
        //application information(software information,IP address,port number,...) 
        private AppInfo init_info;
        /// <summary>
        /// init_info and rw_info have no initializer and are null until assigned.
        /// </summary>
        private AppInfoReadWrite rw_info;

        //language type
        public int languageType;

        public bool onFocusHelp;
        public bool onFocusName;
        public byte gammaCalibType;                   //gamma calibration type
        public bool swGamma;
        public bool swColor;                        //switch of color temp calibration
        public bool getValType;

        /// <summary>
        /// flag of dark level 
        /// </summary>
        private bool offsetDarkLevel;

        /// <summary>
        /// Despite its all-capital name, COLOR_MEASUREVAL is a public mutable byte field, not a
        /// const. It starts at 0 and can be changed at run time.
        /// </summary>
        public byte COLOR_MEASUREVAL;                   //color measure value type

        public double screen_size;                  //screen size
        public double viewing_distance;             //viewing distance

        /// <summary>
        /// Liner matrix correct number 
        /// </summary>
        private const int COEFF_LENGTH = 9;
        /// <summary>
        /// The summary calls this a linear matrix, and COEFF_LENGTH gives nine entries, the element
        /// count of a 3 by 3 matrix. coeff_sensor and coeff_calc are two separately allocated,
        /// zero-filled arrays, so writing one never changes the other. Both are public fields, so
        /// their references can also be replaced from outside the class.
        /// </summary>
        public double[] coeff_sensor = new double[COEFF_LENGTH];
        public double[] coeff_calc = new double[COEFF_LENGTH];

        /// <summary>
        /// environment measurement value 
        /// </summary>
        public bool envMeasureType;                   //environment measurement type
        /// <summary>
        /// env_dark and env_bright are doubles that start at 0.0. envMeasureType, just above, is a
        /// bool that starts false.
        /// </summary>
        public double env_dark;                     //environment dark value
        public double env_bright;                   //environment bright value

        /// <summary>
        /// Network parameter
        /// </summary>
        public string IP_adrs;                      //projector ip address
        /// <summary>
        /// IP_adrs is a string without an initializer, so it is null until assigned. portNum starts
        /// at 0.
        /// </summary>
        public int portNum;                         //projector port number

        /// <summary>
        /// Communication time out / number definition value
        /// </summary>
        private int TRIALNUM = 5;                   //number to do reconnection  
        /// <summary>
        /// TRIALNUM, CONNECT_TRIALNUM and TIMEOUT are private instance fields, not const. Each
        /// instance starts with 5 tries, 30 tries and 3.0 seconds, and these values can be changed
        /// at run time.
        /// </summary>
        private int CONNECT_TRIALNUM = 30;                   //number to do reconnection  
        private double TIMEOUT = 3.0;                     //timeout value(sec)

        /// <summary>
        /// backup path
        /// </summary>
        public string backup_path; 

        /// <summary>
        /// Serial No.
        /// </summary>
        public const int SN_NUM = 10;
        /// <summary>
        /// serial_number gets SN_NUM (10) slots, and each slot is null until filled. SN_LENGTH (8)
        /// is only a declared constant: the array does not enforce it on the strings stored.
        /// </summary>
        public const int SN_LENGTH = 8;
        public string[] serial_number = new string[SN_NUM];

        /// <summary>
        /// Network Password
        /// </summary>
        public const int NP_NUM = 1;
        /// <summary>
        /// network_pass is a one-element array because NP_NUM is 1. Its single slot starts as null.
        /// </summary>
        public string[] network_pass = new string[NP_NUM];

            /// <summary>
        /// Focus source data
        /// </summary>
        public int current_num;
        public int current_pass;

        /// <summary>
        /// check init process is already do
        /// </summary>
        public bool[] onInitCalibData;                  //0:Green 1:Red 2:Blue 3:Cyan 4:Magenta 5:Yellow
        /// <summary>
        /// onInitCalibData has no initializer, so it is null until allocated. Its comment assigns
        /// indexes 0 to 5 to six colors, which needs a length of at least 6. stringA, stringB and
        /// stringC start as empty strings rather than null, so calls such as .Length work on them
        /// immediately.
        /// </summary>
        public String stringA = "";                  //Number A String
        public String stringB = "";                  //Number B String
        public String stringC = "";                  //Number C String

        public bool flagA;                          //Number A flag
        public bool flagB;                          //Number B flag
        public bool flagC;                          //Number C flag

        /// <summary>
        /// numA to numC hold ints and numfA to numfC hold doubles. They are kept apart from the
        /// stringA to stringC text fields, and all six numbers start at zero.
        /// </summary>
        public int numA;                            //Number A String
        public int numB;                            //Number B String
        public int numC;                            //Number C String
        public double numfA;                            //Number A String
        public double numfB;                            //Number B String
        public double numfC;                            //Number C String

        #endregion

        #region define instance
        /// <summary>
        /// define instance
        /// </summary>
        // LANCtrl
        private CmdProc LANCtrl;
        /// <summary>
        /// LANCtrl and ctrlCmd are private and have no initializer. ctrlCmd's type is the
        /// CommandParam type nested in CmdProc.
        /// </summary>
        private CmdProc.CommandParam ctrlCmd;

        // ctrlSensorLib
        private SensorLib ctrlSensorLib;
        /// <summary>
        /// x_val, y_val, z_val and lux_val are doubles that start at 0.0. spc_val is a float array
        /// that stays null until assigned. ctrlSensorLib, above, is also null until created.
        /// </summary>
        private double x_val;
        private double y_val;
        private double z_val;
        private double lux_val;
        private float[] spc_val;
        private SensorLib.SettingParam setting_param;
        private SensorLib.DataType data_type;

        //data期待値
        //MG3 F15 F16
        public double[] measureVal_GR;                  //16Step Red Val
        /// <summary>
        /// The measureVal_G arrays are declared without a size and stay null until allocated.
        /// MG0_DATA_LENGTH (24) sits beside them but is not tied to them by the declaration.
        /// </summary>
        public double[] measureVal_GG;                  //16Step Green Val
        public double[] measureVal_GB;                  //16Step Blue Val
        private const int MG0_DATA_LENGTH = 24;
        //F22 16step計測結果
        public double[] measureVal_CX;                  //16step Color temp x
        /// <summary>
        /// These three one-dimensional arrays are paired with the rectangular [,] arrays below. A
        /// rectangular array is indexed as [i, j], and its sizes come from GetLength(0) and
        /// GetLength(1), not Length.
        /// </summary>
        public double[] measureVal_CY;                  //16step Color temp Y
        public double[] measureVal_CZ;                  //16step Color temp Z
        //F59 46step計測結果
        public double[,] measureVal_CX_RtA_LD;           //46step Color temp x
        public double[,] measureVal_CY_RtA_LD;           //46step Color temp y
        public double[,] measureVal_CZ_RtA_LD;           //46step Color temp z
        //F60
        private const int ZAL_DATA_LENGTH = 4;
        //F61
        private const int Z10_DATA_LENGTH = 16;
        //F71
        private const int LA_ADRS_MK6 = 0x06;
        private int la;
        #endregion

        #region define gamma setting adrs
        /// <summary>
        /// gamma setting register adrs
        /// Gamma 1 (8192～)
        /// Gamma 2 (9216～)
        /// luminance 1 (10240～)
        /// luminance 2 prog. (11264～)
        /// luminance 2      (12288～)
        /// white point (13312～)
        /// BL-H Moesaic pattern (14336)
        /// BL-V Moesaic pattern (14592)
        /// </summary>
        //Upper 256 of G1_R_ADRS_L2 is external use
        private const ushort G1_R_ADRS      = 0x2000;
        /// <summary>
        /// Each colour table is 0x100 (256) apart, and each bank is 0x400 (1024) apart. These match
        /// the decimal start addresses in the summary: 0x2000 is 8192, and 0x2400 is 9216, which is
        /// 8192 + 1024. The BL_H and BL_V blocks (0x3800 = 14336 and 0x3900 = 14592) are only 0x100
        /// apart.
        /// </summary>
        private const ushort G1_G_ADRS      = 0x2100;
        private const ushort G1_B_ADRS      = 0x2200;

        private const ushort G2_R_ADRS      = 0x2400;
        private const ushort G2_G_ADRS      = 0x2500;
        private const ushort G2_B_ADRS      = 0x2600;

        private const ushort L1_R_ADRS      = 0x2800;
        private const ushort L1_G_ADRS      = 0x2900;
        private const ushort L1_B_ADRS      = 0x2A00;

        private const ushort L2PRO_R_ADRS   = 0x2C00;
        private const ushort L2PRO_G_ADRS   = 0x2D00;
        private const ushort L2PRO_B_ADRS   = 0x2E00;

        private const ushort L2IP_R_ADRS    = 0x3000;
        private const ushort L2IP_G_ADRS    = 0x3100;
        private const ushort L2IP_B_ADRS    = 0x3200;

        private const ushort P1_R_ADRS      = 0x3400;
        private const ushort P1_G_ADRS      = 0x3500;
        private const ushort P1_B_ADRS      = 0x3600;

        private const ushort BL_H_ADRS      = 0x3800;
        private const ushort BL_V_ADRS      = 0x3900;

        /// <summary>
        /// The _ZEUS layout has no G2 bank. L1 therefore starts at 0x2400, where the unsuffixed G2
        /// sits, and L2PRO, L2IP and P1 each start 0x400 lower than their unsuffixed values; for
        /// example, P1 moves from 0x3400 to 0x3000. G1 and the two BL addresses are identical in
        /// both sets.
        /// </summary>
        private const ushort G1_R_ADRS_ZEUS = 0x2000;
        private const ushort G1_G_ADRS_ZEUS = 0x2100;
        private const ushort G1_B_ADRS_ZEUS = 0x2200;

        private const ushort L1_R_ADRS_ZEUS = 0x2400;
        private const ushort L1_G_ADRS_ZEUS = 0x2500;
        private const ushort L1_B_ADRS_ZEUS = 0x2600;

        private const ushort L2PRO_R_ADRS_ZEUS = 0x2800;
        private const ushort L2PRO_G_ADRS_ZEUS = 0x2900;
        private const ushort L2PRO_B_ADRS_ZEUS = 0x2A00;

        private const ushort L2IP_R_ADRS_ZEUS = 0x2C00;
        private const ushort L2IP_G_ADRS_ZEUS = 0x2D00;
        private const ushort L2IP_B_ADRS_ZEUS = 0x2E00;

        private const ushort P1_R_ADRS_ZEUS = 0x3000;
        private const ushort P1_G_ADRS_ZEUS = 0x3100;
        private const ushort P1_B_ADRS_ZEUS = 0x3200;

        private const ushort BL_H_ADRS_ZEUS = 0x3800;
        private const ushort BL_V_ADRS_ZEUS = 0x3900;

        /// <summary>
        /// These three are int rather than ushort because two of them exceed 65535, the largest
        /// ushort: 0x018000 is 98304 and 0x042000 is 270336.
        /// </summary>
        private const int L2PRO_ADRS_LEO3 = 0x018000;
        private const int L2IP_ADRS_LEO3 = 0x006000;
        private const int P1_ADRS_LEO3 = 0x042000;

        #endregion

        #region  define P1 register members
        /// <summary>
        /// p1 LUT data
        /// </summary>
        private const int P1LUT_LENGTH = 4096;
        /// <summary>
        /// P1LUT_LENGTH and L2IPLUT_LENGTH are 4096, which is 16^3, while L2PROLUT_LENGTH is 4913,
        /// which is 17^3. bankNo_P1 starts at 0xff (255) before any assignment.
        /// </summary>
        public byte bankNo_P1 = 0xff;
        #endregion

        #region define L2IP_M2 register members
        /// <summary>
        /// L2IP LUT data
        /// </summary>
        private const int L2IPLUT_LENGTH = 4096;
        /// <summary>
        /// L2P M2
        /// </summary>
        private const int L2PROLUT_LENGTH = 4913;

        /// <summary>
        /// L2IP_M2 address and data
        /// </summary>
        //M2
        private const ushort M2_START_ADRS = 0x30;
        /// <summary>
        /// For the _ZEUS chip, the M0, M1 and M2 start addresses are each 0x10 above the unsuffixed
        /// ones: 0x24 becomes 0x34, 0x27 becomes 0x37, and 0x30 becomes 0x40.
        /// </summary>
        private const ushort M2_START_ADRS_ZEUS = 0x40;
        private const int M2_START_ADRS_LEO3 = 0xA0;
        private const int M2_LENGTH = 9;
        /// <summary>
        /// The three default values are powers of two: M2 is 0x1000 (4096), M1 is 0x2000 (8192) and
        /// M0 is 0x8000 (32768). All three fit in a ushort.
        /// </summary>
        private const ushort M2_DEFAULT_VAL = 0x1000;

        /// <summary>
        /// bankNo
        /// </summary>
        public byte bankNo_M2 = 0xff;
        /// <summary>
        /// bankNo_M2 starts at 0xff (255), like bankNo_P1, and spi_m2data_reset_flag starts false.
        /// </summary>
        public bool spi_m2data_reset_flag;

        /// <summary>
        /// L2P_M1 address and data
        /// </summary>
        //M1
        private const ushort M1_START_ADRS = 0x27;
        private const ushort M1_START_ADRS_ZEUS = 0x37;
        private const int M1_START_ADRS_LEO3 = 0x8E;
        private const int M1_LENGTH = 9;
        private const ushort M1_DEFAULT_VAL = 0x2000;

        /// <summary>
        /// L2P_M0 address and data
        /// </summary>
        //M0
        private const ushort M0_START_ADRS = 0x24;
        /// <summary>
        /// In the unsuffixed and _ZEUS sets, the three blocks sit back to back. For example, 0x24 +
        /// M0_LENGTH (3) = 0x27, the M1 start, and 0x27 + M1_LENGTH (9) = 0x30, the M2 start. In
        /// the _LEO3 set, the gaps are 0x8E - 0x88 = 6 = 2 × 3 and 0xA0 - 0x8E = 18 = 2 × 9, so
        /// there each value spans two address units.
        /// </summary>
        private const ushort M0_START_ADRS_ZEUS = 0x34;
        private const int M0_START_ADRS_LEO3 = 0x88;
        private const int M0_LENGTH = 3;
        private const ushort M0_DEFAULT_VAL = 0x8000;
        #endregion

        #region define register information
        /// <summary>
        /// define register information ***Do not change this order*** 
        /// </summary>
        //P1
        private const ushort P1_1_R = 0x2CD0;
        /// <summary>
        /// Consecutive P1 constants are 0x20 (32) apart, with R, G and B of one step interleaved.
        /// The 16 steps × 3 colours give 48 addresses, running from 0x2CD0 to 0x2CD0 + 47 × 0x20 =
        /// 0x32B0. Inserting or reordering one constant breaks that stride for every later one.
        /// </summary>
        private const ushort P1_1_G = 0x2CF0;
        private const ushort P1_1_B = 0x2D10;
        private const ushort P1_2_R = 0x2D30;
        private const ushort P1_2_G = 0x2D50;
        private const ushort P1_2_B = 0x2D70;
        private const ushort P1_3_R = 0x2D90;
        private const ushort P1_3_G = 0x2DB0;
        private const ushort P1_3_B = 0x2DD0;
        private const ushort P1_4_R = 0x2DF0;
        private const ushort P1_4_G = 0x2E10;
        private const ushort P1_4_B = 0x2E30;
        private const ushort P1_5_R = 0x2E50;
        private const ushort P1_5_G = 0x2E70;
        private const ushort P1_5_B = 0x2E90;
        private const ushort P1_6_R = 0x2EB0;
        private const ushort P1_6_G = 0x2ED0;
        private const ushort P1_6_B = 0x2EF0;
        private const ushort P1_7_R = 0x2F10;
        private const ushort P1_7_G = 0x2F30;
        private const ushort P1_7_B = 0x2F50;
        private const ushort P1_8_R = 0x2F70;
        private const ushort P1_8_G = 0x2F90;
        private const ushort P1_8_B = 0x2FB0;
        private const ushort P1_9_R = 0x2FD0;
        private const ushort P1_9_G = 0x2FF0;
        private const ushort P1_9_B = 0x3010;
        private const ushort P1_10_R = 0x3030;
        private const ushort P1_10_G = 0x3050;
        private const ushort P1_10_B = 0x3070;
        private const ushort P1_11_R = 0x3090;
        private const ushort P1_11_G = 0x30B0;
        private const ushort P1_11_B = 0x30D0;
        private const ushort P1_12_R = 0x30F0;
        private const ushort P1_12_G = 0x3110;
        private const ushort P1_12_B = 0x3130;
        private const ushort P1_13_R = 0x3150;
        private const ushort P1_13_G = 0x3170;
        private const ushort P1_13_B = 0x3190;
        private const ushort P1_14_R = 0x31B0;
        private const ushort P1_14_G = 0x31D0;
        private const ushort P1_14_B = 0x31F0;
        private const ushort P1_15_R = 0x3210;
        private const ushort P1_15_G = 0x3230;
        private const ushort P1_15_B = 0x3250;
        private const ushort P1_16_R = 0x3270;
        private const ushort P1_16_G = 0x3290;
        private const ushort P1_16_B = 0x32B0;
        private const ushort P1_ERROR = 0x3150;

		//M2
        private const ushort M2_01 = 0x2CA0;
        /// <summary>
        /// M2_01 to M2_16 are 16 consecutive addresses, 0x2CA0 to 0x2CAF. M2B_01 to M2B_16 follow
        /// directly at 0x2CB0 to 0x2CBF. M2_ERROR (0x2CC9) lies past both runs.
        /// </summary>
        private const ushort M2_02 = 0x2CA1;
        private const ushort M2_03 = 0x2CA2;
        private const ushort M2_04 = 0x2CA3;
        private const ushort M2_05 = 0x2CA4;
        private const ushort M2_06 = 0x2CA5;
        private const ushort M2_07 = 0x2CA6;
        private const ushort M2_08 = 0x2CA7;
        private const ushort M2_09 = 0x2CA8;
        private const ushort M2_10 = 0x2CA9;
        private const ushort M2_11 = 0x2CAA;
        private const ushort M2_12 = 0x2CAB;
        private const ushort M2_13 = 0x2CAC;
        private const ushort M2_14 = 0x2CAD;
        private const ushort M2_15 = 0x2CAE;
        private const ushort M2_16 = 0x2CAF;
        private const ushort M2_ERROR = 0x2CC9;

        private const ushort M2B_01 = 0x2CB0;
        private const ushort M2B_02 = 0x2CB1;
        private const ushort M2B_03 = 0x2CB2;
        private const ushort M2B_04 = 0x2CB3;
        private const ushort M2B_05 = 0x2CB4;
        private const ushort M2B_06 = 0x2CB5;
        private const ushort M2B_07 = 0x2CB6;
        private const ushort M2B_08 = 0x2CB7;
        private const ushort M2B_09 = 0x2CB8;
        private const ushort M2B_10 = 0x2CB9;
        private const ushort M2B_11 = 0x2CBA;
        private const ushort M2B_12 = 0x2CBB;
        private const ushort M2B_13 = 0x2CBC;
        private const ushort M2B_14 = 0x2CBD;
        private const ushort M2B_15 = 0x2CBE;
        private const ushort M2B_16 = 0x2CBF;

        //L2P
        private const ushort l2pro_1_R = 0x2098;
        /// <summary>
        /// Consecutive L2P constants are 0x27 (39) apart, for example 0x2098 + 0x27 = 0x20BF. The 6
        /// steps × 3 colours give 18 addresses, and the last is 0x2098 + 17 × 39 = 0x232F.
        /// </summary>
        private const ushort l2pro_1_G = 0x20BF;
        private const ushort l2pro_1_B = 0x20E6;
        private const ushort l2pro_2_R = 0x210D;
        private const ushort l2pro_2_G = 0x2134;
        private const ushort l2pro_2_B = 0x215B;
        private const ushort l2pro_3_R = 0x2182;
        private const ushort l2pro_3_G = 0x21A9;
        private const ushort l2pro_3_B = 0x21D0;
        private const ushort l2pro_4_R = 0x21F7;
        private const ushort l2pro_4_G = 0x221E;
        private const ushort l2pro_4_B = 0x2245;
        private const ushort l2pro_5_R = 0x226C;
        private const ushort l2pro_5_G = 0x2293;
        private const ushort l2pro_5_B = 0x22BA;
        private const ushort l2pro_6_R = 0x22E1;
        private const ushort l2pro_6_G = 0x2308;
        private const ushort l2pro_6_B = 0x232F;
        //L2IP
        private const ushort l2ip_1_R = 0x2830;
        /// <summary>
        /// L2IP constants are 0x20 apart: 18 addresses from 0x2830 to 0x2830 + 17 × 0x20 = 0x2A50.
        /// The _ZEUS set below uses exactly the same values.
        /// </summary>
        private const ushort l2ip_1_G = 0x2850;
        private const ushort l2ip_1_B = 0x2870;
        private const ushort l2ip_2_R = 0x2890;
        private const ushort l2ip_2_G = 0x28B0;
        private const ushort l2ip_2_B = 0x28D0;
        private const ushort l2ip_3_R = 0x28F0;
        private const ushort l2ip_3_G = 0x2910;
        private const ushort l2ip_3_B = 0x2930;
        private const ushort l2ip_4_R = 0x2950;
        private const ushort l2ip_4_G = 0x2970;
        private const ushort l2ip_4_B = 0x2990;
        private const ushort l2ip_5_R = 0x29B0;
        private const ushort l2ip_5_G = 0x29D0;
        private const ushort l2ip_5_B = 0x29F0;
        private const ushort l2ip_6_R = 0x2A10;
        private const ushort l2ip_6_G = 0x2A30;
        private const ushort l2ip_6_B = 0x2A50;

        private const ushort SPIROM_FOOTER = 0x3F00;

        //P1
        private const ushort P1_1_R_ZEUS = 0x2CD0;
        /// <summary>
        /// The _ZEUS P1 addresses, including P1_ERROR_ZEUS, equal the unsuffixed P1 set value for
        /// value.
        /// </summary>
        private const ushort P1_1_G_ZEUS = 0x2CF0;
        private const ushort P1_1_B_ZEUS = 0x2D10;
        private const ushort P1_2_R_ZEUS = 0x2D30;
        private const ushort P1_2_G_ZEUS = 0x2D50;
        private const ushort P1_2_B_ZEUS = 0x2D70;
        private const ushort P1_3_R_ZEUS = 0x2D90;
        private const ushort P1_3_G_ZEUS = 0x2DB0;
        private const ushort P1_3_B_ZEUS = 0x2DD0;
        private const ushort P1_4_R_ZEUS = 0x2DF0;
        private const ushort P1_4_G_ZEUS = 0x2E10;
        private const ushort P1_4_B_ZEUS = 0x2E30;
        private const ushort P1_5_R_ZEUS = 0x2E50;
        private const ushort P1_5_G_ZEUS = 0x2E70;
        private const ushort P1_5_B_ZEUS = 0x2E90;
        private const ushort P1_6_R_ZEUS = 0x2EB0;
        private const ushort P1_6_G_ZEUS = 0x2ED0;
        private const ushort P1_6_B_ZEUS = 0x2EF0;
        private const ushort P1_7_R_ZEUS = 0x2F10;
        private const ushort P1_7_G_ZEUS = 0x2F30;
        private const ushort P1_7_B_ZEUS = 0x2F50;
        private const ushort P1_8_R_ZEUS = 0x2F70;
        private const ushort P1_8_G_ZEUS = 0x2F90;
        private const ushort P1_8_B_ZEUS = 0x2FB0;
        private const ushort P1_9_R_ZEUS = 0x2FD0;
        private const ushort P1_9_G_ZEUS = 0x2FF0;
        private const ushort P1_9_B_ZEUS = 0x3010;
        private const ushort P1_10_R_ZEUS = 0x3030;
        private const ushort P1_10_G_ZEUS = 0x3050;
        private const ushort P1_10_B_ZEUS = 0x3070;
        private const ushort P1_11_R_ZEUS = 0x3090;
        private const ushort P1_11_G_ZEUS = 0x30B0;
        private const ushort P1_11_B_ZEUS = 0x30D0;
        private const ushort P1_12_R_ZEUS = 0x30F0;
        private const ushort P1_12_G_ZEUS = 0x3110;
        private const ushort P1_12_B_ZEUS = 0x3130;
        private const ushort P1_13_R_ZEUS = 0x3150;
        private const ushort P1_13_G_ZEUS = 0x3170;
        private const ushort P1_13_B_ZEUS = 0x3190;
        private const ushort P1_14_R_ZEUS = 0x31B0;
        private const ushort P1_14_G_ZEUS = 0x31D0;
        private const ushort P1_14_B_ZEUS = 0x31F0;
        private const ushort P1_15_R_ZEUS = 0x3210;
        private const ushort P1_15_G_ZEUS = 0x3230;
        private const ushort P1_15_B_ZEUS = 0x3250;
        private const ushort P1_16_R_ZEUS = 0x3270;
        private const ushort P1_16_G_ZEUS = 0x3290;
        private const ushort P1_16_B_ZEUS = 0x32B0;
        private const ushort P1_ERROR_ZEUS = 0x3150;
		//M2
        private const ushort M2_01_ZEUS = 0x2CA0;
        /// <summary>
        /// The _ZEUS M2 run has 32 consecutive addresses, 0x2CA0 to 0x2CBF, which covers both the
        /// unsuffixed M2 and M2B ranges. Its M2B run therefore sits elsewhere, at 0x3330 to 0x334F.
        /// </summary>
        private const ushort M2_02_ZEUS = 0x2CA1;
        private const ushort M2_03_ZEUS = 0x2CA2;
        private const ushort M2_04_ZEUS = 0x2CA3;
        private const ushort M2_05_ZEUS = 0x2CA4;
        private const ushort M2_06_ZEUS = 0x2CA5;
        private const ushort M2_07_ZEUS = 0x2CA6;
        private const ushort M2_08_ZEUS = 0x2CA7;
        private const ushort M2_09_ZEUS = 0x2CA8;
        private const ushort M2_10_ZEUS = 0x2CA9;
        private const ushort M2_11_ZEUS = 0x2CAA;
        private const ushort M2_12_ZEUS = 0x2CAB;
        private const ushort M2_13_ZEUS = 0x2CAC;
        private const ushort M2_14_ZEUS = 0x2CAD;
        private const ushort M2_15_ZEUS = 0x2CAE;
        private const ushort M2_16_ZEUS = 0x2CAF;
        private const ushort M2_17_ZEUS = 0x2CB0;
        private const ushort M2_18_ZEUS = 0x2CB1;
        private const ushort M2_19_ZEUS = 0x2CB2;
        private const ushort M2_20_ZEUS = 0x2CB3;
        private const ushort M2_21_ZEUS = 0x2CB4;
        private const ushort M2_22_ZEUS = 0x2CB5;
        private const ushort M2_23_ZEUS = 0x2CB6;
        private const ushort M2_24_ZEUS = 0x2CB7;
        private const ushort M2_25_ZEUS = 0x2CB8;
        private const ushort M2_26_ZEUS = 0x2CB9;
        private const ushort M2_27_ZEUS = 0x2CBA;
        private const ushort M2_28_ZEUS = 0x2CBB;
        private const ushort M2_29_ZEUS = 0x2CBC;
        private const ushort M2_30_ZEUS = 0x2CBD;
        private const ushort M2_31_ZEUS = 0x2CBE;
        private const ushort M2_32_ZEUS = 0x2CBF;
        private const ushort M2_ERROR_ZEUS = 0x2CC9;

        private const ushort M2B_01_ZEUS = 0x3330;
        private const ushort M2B_02_ZEUS = 0x3331;
        private const ushort M2B_03_ZEUS = 0x3332;
        private const ushort M2B_04_ZEUS = 0x3333;
        private const ushort M2B_05_ZEUS = 0x3334;
        private const ushort M2B_06_ZEUS = 0x3335;
        private const ushort M2B_07_ZEUS = 0x3336;
        private const ushort M2B_08_ZEUS = 0x3337;
        private const ushort M2B_09_ZEUS = 0x3338;
        private const ushort M2B_10_ZEUS = 0x3339;
        private const ushort M2B_11_ZEUS = 0x333A;
        private const ushort M2B_12_ZEUS = 0x333B;
        private const ushort M2B_13_ZEUS = 0x333C;
        private const ushort M2B_14_ZEUS = 0x333D;
        private const ushort M2B_15_ZEUS = 0x333E;
        private const ushort M2B_16_ZEUS = 0x333F;
        private const ushort M2B_17_ZEUS = 0x3340;
        private const ushort M2B_18_ZEUS = 0x3341;
        private const ushort M2B_19_ZEUS = 0x3342;
        private const ushort M2B_20_ZEUS = 0x3343;
        private const ushort M2B_21_ZEUS = 0x3344;
        private const ushort M2B_22_ZEUS = 0x3345;
        private const ushort M2B_23_ZEUS = 0x3346;
        private const ushort M2B_24_ZEUS = 0x3347;
        private const ushort M2B_25_ZEUS = 0x3348;
        private const ushort M2B_26_ZEUS = 0x3349;
        private const ushort M2B_27_ZEUS = 0x334A;
        private const ushort M2B_28_ZEUS = 0x334B;
        private const ushort M2B_29_ZEUS = 0x334C;
        private const ushort M2B_30_ZEUS = 0x334D;
        private const ushort M2B_31_ZEUS = 0x334E;
        private const ushort M2B_32_ZEUS = 0x334F;

        /// <summary>
        /// The _ZEUS L2P stride is 0x4E (78), twice the unsuffixed 39. The last address is 0x1C06 +
        /// 17 × 78 = 0x2134.
        /// </summary>
        private const ushort l2pro_1_R_ZEUS = 0x1C06;
        private const ushort l2pro_1_G_ZEUS = 0x1C54;
        private const ushort l2pro_1_B_ZEUS = 0x1CA2;
        private const ushort l2pro_2_R_ZEUS = 0x1CF0;
        private const ushort l2pro_2_G_ZEUS = 0x1D3E;
        private const ushort l2pro_2_B_ZEUS = 0x1D8C;
        private const ushort l2pro_3_R_ZEUS = 0x1DDA;
        private const ushort l2pro_3_G_ZEUS = 0x1E28;
        private const ushort l2pro_3_B_ZEUS = 0x1E76;
        private const ushort l2pro_4_R_ZEUS = 0x1EC4;
        private const ushort l2pro_4_G_ZEUS = 0x1F12;
        private const ushort l2pro_4_B_ZEUS = 0x1F60;
        private const ushort l2pro_5_R_ZEUS = 0x1FAE;
        private const ushort l2pro_5_G_ZEUS = 0x1FFC;
        private const ushort l2pro_5_B_ZEUS = 0x204A;
        private const ushort l2pro_6_R_ZEUS = 0x2098;
        private const ushort l2pro_6_G_ZEUS = 0x20E6;
        private const ushort l2pro_6_B_ZEUS = 0x2134;

        private const ushort l2ip_1_R_ZEUS = 0x2830;
        private const ushort l2ip_1_G_ZEUS = 0x2850;
        private const ushort l2ip_1_B_ZEUS = 0x2870;
        private const ushort l2ip_2_R_ZEUS = 0x2890;
        private const ushort l2ip_2_G_ZEUS = 0x28B0;
        private const ushort l2ip_2_B_ZEUS = 0x28D0;
        private const ushort l2ip_3_R_ZEUS = 0x28F0;
        private const ushort l2ip_3_G_ZEUS = 0x2910;
        private const ushort l2ip_3_B_ZEUS = 0x2930;
        private const ushort l2ip_4_R_ZEUS = 0x2950;
        private const ushort l2ip_4_G_ZEUS = 0x2970;
        private const ushort l2ip_4_B_ZEUS = 0x2990;
        private const ushort l2ip_5_R_ZEUS = 0x29B0;
        private const ushort l2ip_5_G_ZEUS = 0x29D0;
        private const ushort l2ip_5_B_ZEUS = 0x29F0;
        private const ushort l2ip_6_R_ZEUS = 0x2A10;
        private const ushort l2ip_6_G_ZEUS = 0x2A30;
        private const ushort l2ip_6_B_ZEUS = 0x2A50;

        //P1
        private const ushort P1_1_R_LEO3 = 0x48F0;
        /// <summary>
        /// The _LEO3 P1 run keeps the 0x20 stride, from 0x48F0 to 0x4ED0. P1_ERROR_LEO3 (0x4EF0) is
        /// the next slot after the last entry: 0x4ED0 + 0x20.
        /// </summary>
        private const ushort P1_1_G_LEO3 = 0x4910;
        private const ushort P1_1_B_LEO3 = 0x4930;
        private const ushort P1_2_R_LEO3 = 0x4950;
        private const ushort P1_2_G_LEO3 = 0x4970;
        private const ushort P1_2_B_LEO3 = 0x4990;
        private const ushort P1_3_R_LEO3 = 0x49B0;
        private const ushort P1_3_G_LEO3 = 0x49D0;
        private const ushort P1_3_B_LEO3 = 0x49F0;
        private const ushort P1_4_R_LEO3 = 0x4A10;
        private const ushort P1_4_G_LEO3 = 0x4A30;
        private const ushort P1_4_B_LEO3 = 0x4A50;
        private const ushort P1_5_R_LEO3 = 0x4A70;
        private const ushort P1_5_G_LEO3 = 0x4A90;
        private const ushort P1_5_B_LEO3 = 0x4AB0;
        private const ushort P1_6_R_LEO3 = 0x4AD0;
        private const ushort P1_6_G_LEO3 = 0x4AF0;
        private const ushort P1_6_B_LEO3 = 0x4B10;
        private const ushort P1_7_R_LEO3 = 0x4B30;
        private const ushort P1_7_G_LEO3 = 0x4B50;
        private const ushort P1_7_B_LEO3 = 0x4B70;
        private const ushort P1_8_R_LEO3 = 0x4B90;
        private const ushort P1_8_G_LEO3 = 0x4BB0;
        private const ushort P1_8_B_LEO3 = 0x4BD0;
        private const ushort P1_9_R_LEO3 = 0x4BF0;
        private const ushort P1_9_G_LEO3 = 0x4C10;
        private const ushort P1_9_B_LEO3 = 0x4C30;
        private const ushort P1_10_R_LEO3 = 0x4C50;
        private const ushort P1_10_G_LEO3 = 0x4C70;
        private const ushort P1_10_B_LEO3 = 0x4C90;
        private const ushort P1_11_R_LEO3 = 0x4CB0;
        private const ushort P1_11_G_LEO3 = 0x4CD0;
        private const ushort P1_11_B_LEO3 = 0x4CF0;
        private const ushort P1_12_R_LEO3 = 0x4D10;
        private const ushort P1_12_G_LEO3 = 0x4D30;
        private const ushort P1_12_B_LEO3 = 0x4D50;
        private const ushort P1_13_R_LEO3 = 0x4D70;
        private const ushort P1_13_G_LEO3 = 0x4D90;
        private const ushort P1_13_B_LEO3 = 0x4DB0;
        private const ushort P1_14_R_LEO3 = 0x4DD0;
        private const ushort P1_14_G_LEO3 = 0x4DF0;
        private const ushort P1_14_B_LEO3 = 0x4E10;
        private const ushort P1_15_R_LEO3 = 0x4E30;
        private const ushort P1_15_G_LEO3 = 0x4E50;
        private const ushort P1_15_B_LEO3 = 0x4E70;
        private const ushort P1_16_R_LEO3 = 0x4E90;
        private const ushort P1_16_G_LEO3 = 0x4EB0;
        private const ushort P1_16_B_LEO3 = 0x4ED0;
        private const ushort P1_ERROR_LEO3 = 0x4EF0;
		//M2
        private const ushort M2_01_LEO3 = 0x4890;
        /// <summary>
        /// The _LEO3 M2 run covers 0x4890 to 0x48AF, and its M2B run covers 0x48C0 to 0x48DF. That
        /// leaves 0x48B0 to 0x48BF between them, where M2_ERROR_LEO3 (0x48B9) falls.
        /// </summary>
        private const ushort M2_02_LEO3 = 0x4891;
        private const ushort M2_03_LEO3 = 0x4892;
        private const ushort M2_04_LEO3 = 0x4893;
        private const ushort M2_05_LEO3 = 0x4894;
        private const ushort M2_06_LEO3 = 0x4895;
        private const ushort M2_07_LEO3 = 0x4896;
        private const ushort M2_08_LEO3 = 0x4897;
        private const ushort M2_09_LEO3 = 0x4898;
        private const ushort M2_10_LEO3 = 0x4899;
        private const ushort M2_11_LEO3 = 0x489A;
        private const ushort M2_12_LEO3 = 0x489B;
        private const ushort M2_13_LEO3 = 0x489C;
        private const ushort M2_14_LEO3 = 0x489D;
        private const ushort M2_15_LEO3 = 0x489E;
        private const ushort M2_16_LEO3 = 0x489F;
        private const ushort M2_17_LEO3 = 0x48A0;
        private const ushort M2_18_LEO3 = 0x48A1;
        private const ushort M2_19_LEO3 = 0x48A2;
        private const ushort M2_20_LEO3 = 0x48A3;
        private const ushort M2_21_LEO3 = 0x48A4;
        private const ushort M2_22_LEO3 = 0x48A5;
        private const ushort M2_23_LEO3 = 0x48A6;
        private const ushort M2_24_LEO3 = 0x48A7;
        private const ushort M2_25_LEO3 = 0x48A8;
        private const ushort M2_26_LEO3 = 0x48A9;
        private const ushort M2_27_LEO3 = 0x48AA;
        private const ushort M2_28_LEO3 = 0x48AB;
        private const ushort M2_29_LEO3 = 0x48AC;
        private const ushort M2_30_LEO3 = 0x48AD;
        private const ushort M2_31_LEO3 = 0x48AE;
        private const ushort M2_32_LEO3 = 0x48AF;
        private const ushort M2_ERROR_LEO3 = 0x48B9;

        private const ushort M2B_01_LEO3 = 0x48C0;
        private const ushort M2B_02_LEO3 = 0x48C1;
        private const ushort M2B_03_LEO3 = 0x48C2;
        private const ushort M2B_04_LEO3 = 0x48C3;
        private const ushort M2B_05_LEO3 = 0x48C4;
        private const ushort M2B_06_LEO3 = 0x48C5;
        private const ushort M2B_07_LEO3 = 0x48C6;
        private const ushort M2B_08_LEO3 = 0x48C7;
        private const ushort M2B_09_LEO3 = 0x48C8;
        private const ushort M2B_10_LEO3 = 0x48C9;
        private const ushort M2B_11_LEO3 = 0x48CA;
        private const ushort M2B_12_LEO3 = 0x48CB;
        private const ushort M2B_13_LEO3 = 0x48CC;
        private const ushort M2B_14_LEO3 = 0x48CD;
        private const ushort M2B_15_LEO3 = 0x48CE;
        private const ushort M2B_16_LEO3 = 0x48CF;
        private const ushort M2B_17_LEO3 = 0x48D0;
        private const ushort M2B_18_LEO3 = 0x48D1;
        private const ushort M2B_19_LEO3 = 0x48D2;
        private const ushort M2B_20_LEO3 = 0x48D3;
        private const ushort M2B_21_LEO3 = 0x48D4;
        private const ushort M2B_22_LEO3 = 0x48D5;
        private const ushort M2B_23_LEO3 = 0x48D6;
        private const ushort M2B_24_LEO3 = 0x48D7;
        private const ushort M2B_25_LEO3 = 0x48D8;
        private const ushort M2B_26_LEO3 = 0x48D9;
        private const ushort M2B_27_LEO3 = 0x48DA;
        private const ushort M2B_28_LEO3 = 0x48DB;
        private const ushort M2B_29_LEO3 = 0x48DC;
        private const ushort M2B_30_LEO3 = 0x48DD;
        private const ushort M2B_31_LEO3 = 0x48DE;
        private const ushort M2B_32_LEO3 = 0x48DF;


        /// <summary>
        /// The _LEO3 L2P run uses the same 78-unit stride as _ZEUS: 0x0DD6 + 17 × 78 = 0x1304.
        /// </summary>
        private const ushort l2pro_1_R_LEO3 = 0x0DD6;
        private const ushort l2pro_1_G_LEO3 = 0x0E24;
        private const ushort l2pro_1_B_LEO3 = 0x0E72;
        private const ushort l2pro_2_R_LEO3 = 0x0EC0;
        private const ushort l2pro_2_G_LEO3 = 0x0F0E;
        private const ushort l2pro_2_B_LEO3 = 0x0F5C;
        private const ushort l2pro_3_R_LEO3 = 0x0FAA;
        private const ushort l2pro_3_G_LEO3 = 0x0FF8;
        private const ushort l2pro_3_B_LEO3 = 0x1046;
        private const ushort l2pro_4_R_LEO3 = 0x1094;
        private const ushort l2pro_4_G_LEO3 = 0x10E2;
        private const ushort l2pro_4_B_LEO3 = 0x1130;
        private const ushort l2pro_5_R_LEO3 = 0x117E;
        private const ushort l2pro_5_G_LEO3 = 0x11CC;
        private const ushort l2pro_5_B_LEO3 = 0x121A;
        private const ushort l2pro_6_R_LEO3 = 0x1268;
        private const ushort l2pro_6_G_LEO3 = 0x12B6;
        private const ushort l2pro_6_B_LEO3 = 0x1304;

        /// <summary>
        /// The _LEO3 L2IP run keeps the 0x20 stride: 0x3740 + 17 × 0x20 = 0x3960.
        /// </summary>
        private const ushort l2ip_1_R_LEO3 = 0x3740;
        private const ushort l2ip_1_G_LEO3 = 0x3760;
        private const ushort l2ip_1_B_LEO3 = 0x3780;
        private const ushort l2ip_2_R_LEO3 = 0x37A0;
        private const ushort l2ip_2_G_LEO3 = 0x37C0;
        private const ushort l2ip_2_B_LEO3 = 0x37E0;
        private const ushort l2ip_3_R_LEO3 = 0x3800;
        private const ushort l2ip_3_G_LEO3 = 0x3820;
        private const ushort l2ip_3_B_LEO3 = 0x3840;
        private const ushort l2ip_4_R_LEO3 = 0x3860;
        private const ushort l2ip_4_G_LEO3 = 0x3880;
        private const ushort l2ip_4_B_LEO3 = 0x38A0;
        private const ushort l2ip_5_R_LEO3 = 0x38C0;
        private const ushort l2ip_5_G_LEO3 = 0x38E0;
        private const ushort l2ip_5_B_LEO3 = 0x3900;
        private const ushort l2ip_6_R_LEO3 = 0x3920;
        private const ushort l2ip_6_G_LEO3 = 0x3940;
        private const ushort l2ip_6_B_LEO3 = 0x3960;

        #endregion

        #region define instance
        /// <summary>
        /// define file IO
        /// </summary>
        FileIO fileIO;
        /// <summary>
        /// jpd_param, jgd_param and the three h_ objects are created by field initializers, so each
        /// AppControl instance gets its own before its constructor body runs. fileIO, above, has no
        /// initializer and is null until assigned.
        /// </summary>
        public FileIO.st_parame jpd_param = new FileIO.st_parame();
        public h_ColorProf h_colorProf = new h_ColorProf();
        public h_CalibLog h_calibLog = new h_CalibLog();
        public h_CalibData h_calibData = new h_CalibData();
        private const int HEADER_LENGTH = 128;

        public FileIO.st_jgd_parame jgd_param = new FileIO.st_jgd_parame();
        #endregion

        #region const define

        //Initial Calc Done time[Msec]
        private const int DC_INITDONETIME = 500;

        //Judge Concternt
        private const uint DC_SUCCESS = 1;
        /// <summary>
        /// DC_SUCCESS (1) and DC_FAILURE (0) are uint, so comparing them with a signed int result
        /// needs a cast or an implicit widening. DC_INITDONETIME is 500, in milliseconds by its
        /// comment.
        /// </summary>
        private const uint DC_FAILURE = 0;

        /// <summary>
        /// CIE XYZ Definition for D65
        /// </summary>
        private const double Xnorm = 0.9504;
        /// <summary>
        /// These are the D65 reference white tristimulus values with Y scaled to 1.0, so X and Z
        /// are expressed relative to Y.
        /// </summary>
        private const double Ynorm = 1.0000;
        private const double Znorm = 1.0889;
        #endregion

        #region define F7x lutdata members
        /// <summary>
        /// L2P C01 C50
        /// </summary>
        private const ushort L2PRO_MAX = 0xFFFF;
        /// <summary>
        /// L2PRO_MAX is 0xFFFF (65535), the full ushort range, while L2IP_MAX is 0x8000 (32768).
        /// c11_18_dat and c01_50_dat are ushort, so L2PRO_MAX is also the largest value either can
        /// hold.
        /// </summary>
        private const ushort L2IP_MAX = 0x8000;

        private ushort c11_18_dat = 0;
        /// <summary>
        /// Each ushort starts at 0 and each valid flag at false. Because the flags are separate
        /// fields, a stored value of 0 cannot on its own show whether anything was set.
        /// </summary>
        private bool c11_18_valid = false;
        private ushort c01_50_dat = 0;
        private bool c01_50_valid = false;
        #endregion

    }
}
