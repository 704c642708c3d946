/*
 * Exposes the device's native library libclapi.dll to managed code. Constants, enums and
 * marshalled structs mirror the native types, extern declarations bind its entry points, and
 * public wrappers turn each native return code into this program's ErrorCode values. Each wrapper
 * calls exactly one native function and returns 502 directly if the DLL cannot be loaded;
 * otherwise it passes the native result through ConvertErrorCode. The class holds no fields, so
 * the caller keeps the handle that OpenDevice yields and passes it to every other wrapper up to
 * CloseDevice. GetWarning is the one wrapper that also maps a second value, the device warning,
 * through ConvertWarning.
 */
using System;
using System.Runtime.InteropServices;

namespace Sensor_Library
{
	class CL500IF
	{
		#region 定数
		/// <summary>
		/// OBS_02DEG and OBS_10DEG hold the same values as CL_OBSERVER.CL_OBS_02DEG and
		/// CL_OBS_10DEG (0 and 1), so either form gives the same int for SetProperty's param.
		/// </summary>
		public const int OBS_02DEG = 0;
		public const int OBS_10DEG = 1;

		/// <summary>
		/// Same numbering as CL_ILLUMINANT_UNIT: 0 for lx, 1 for fc.
		/// </summary>
		public const int ILLUM_UNIT_LX = 0;
		public const int ILLUM_UNIT_FCD = 1;

		public const int CL_USERCUSTOM_LEN = 4;
		/// <summary>
		/// The wavelength grid runs from IRRADIANCE_BEGIN to IRRADIANCE_END inclusive in steps of
		/// IRRADIANCE_PITCH, so IRRADIANCE_LEN is (780 - 360) / 1 + 1 = 421 samples. The literal
		/// 421 sizes in CL_MEASDATA and CL_SPCDATA rest on the same count, so changing the grid
		/// means changing those too.
		/// </summary>
		public const int IRRADIANCE_BEGIN = 360;
		public const int IRRADIANCE_END = 780;
		public const int IRRADIANCE_PITCH = 1;
		public const int IRRADIANCE_LEN = 421;

		/// <summary>
		/// Name buffers for user calibration and target entries hold 13 chars each and are
		/// marshalled inline in CL_USERCALIB_DATA and CL_TARGET_DATA.
		/// </summary>
		public const int CL_USERCALIB_NAMESIZE = 13;

		public const int CL_TARGET_NAMESIZE = 13;

		/// <summary>
		/// Matches the literal 16 that sizes the inline array in CL_RenderingDATA.
		/// </summary>
		public const int CL_RENDERING_LEN = 16;

		public const Single CL_OVER_ERROR_VALUE = -10000;
		public const Single CL_INCOMPUTABLE_VALUE = -11000;
		#endregion

		#region Enum
		/// <summary>
		/// Native return codes of libclapi.dll. Only the members named in ConvertErrorCode get a
		/// specific mapping. Every other member, for example ER_INITIALIZE, ER_VERSIONCHECK,
		/// ER_INVALID or ER00100, falls to that switch's default.
		/// </summary>
		private enum ER_CODE
		{
			SUCCESS			= 0,
			WARNING			= 1,
			ER_HANDLE_NULL	= 10,
			ER_INITIALIZE	= 11,
			ER_VERSIONCHECK	= 12,
			ER_OPENDEVICE	= 13,
			ER_PARAM_NULL	= 14,
			ER_INVALID		= 15,
			ER_ALLMEASURING	= 16,
			ER00100		= 100,
			ER00101		= 101,
			ER00300	= 300,
			ER00301		= 301,
			ER00302		= 302,
			ER00303		= 303,
			ER00304		= 304,
			ER00305		= 305,
			ER00306	= 306,
			ER00307		= 307,
			ER00308		= 308,
			ER00309		= 309,
			ER00400	= 400,
			ER00401		= 401,
			ER00402		= 402,
			ER00403		= 403,
			ER00500	= 500,
			ER00501		= 501,
			ER00502		= 502,
			ER00503		= 503,
			ER00504		= 504,
			ER00600	= 600,
			ER00601		= 601,
			ER00602		= 602,
			ER00603		= 603,
			ER00800	= 800,
			ER00801		= 801,
			ER00802		= 802,
			ER00803		= 803,
			ER00900	= 900,
			ER00901		= 901,
			ER00902		= 902,
			ER00903		= 903,
			ER01000	= 1000,
			ER01001		= 1001,
			ER01002		= 1002,
			ER01003		= 1003,
			ER01100	= 1100,
			ER01101		= 1101,
			ER01102		= 1102,
			ER01103		= 1103,
			ER01200	= 1200,
			ER01201		= 1201,
			ER01202		= 1202,
			ER01203		= 1203,
			ER01204		= 1204,
			ER01205		= 1205,
			ER01206		= 1206,
			ER01300	= 1300,
			ER01301		= 1301,
			ER01302		= 1302,
			ER01303		= 1303,
			ER01304		= 1304,
			ER01305		= 1305,
			ER01306		= 1306,
			ER01307		= 1307,
			ER01400	= 1400,
			ER01401		= 1401,
			ER01402		= 1402,
			ER01600	= 1600,
			ER01601		= 1601,
			ER01602		= 1602,
			ER01603		= 1603,
			ER02000	= 2000,
			ER02001		= 2001,
			ER02002		= 2002,
			ER02003		= 2003,
			ER02100	= 2100,
			ER02101		= 2101,
			ER02102		= 2102,
			ER02103		= 2103,
			ER02104		= 2104,
			ER02105		= 2105,
			ER02106		= 2106,
			ER02107		= 2107,
			ER02108		= 2108,
			ER02200	= 2200,
			ER02201		= 2201,
			ER02202		= 2202,
			ER02203		= 2203,
			ER02204		= 2204,
			ER02205		= 2205,
			ER02206		= 2206,
			ER02300	= 2300,
			ER02301		= 2301,
			ER02302		= 2302,
			ER02303		= 2303,
			ER02304		= 2304,
			ER02400	= 2400,
			ER02401		= 2401,
			ER02402		= 2402,
			ER02403		= 2403,
			ER02404		= 2404,
			ER03700	= 3700,
			ER03701		= 3701,
			ER03702		= 3702,
			ER03703		= 3703,
			ER03704		= 3704,
			ER03705		= 3705,
			ER04700	= 4700,
			ER04701		= 4701,
			ER04702		= 4702,
			ER04703		= 4703,
			ER04704		= 4704,
			ER04705		= 4705,
			ER04706		= 4706,
			ER04707		= 4707,
			ER04900	= 4900,
			ER04901		= 4901,
			ER04902		= 4902,
			ER04903		= 4903,
			ER05000	= 5000,
			ER05001		= 5001,
			ER05002		= 5002,
			ER05003		= 5003,
			ER05400	= 5400,
			ER05401		= 5401,
			ER05402		= 5402,
			ER05403		= 5403,
			ER05404		= 5404,
			ER05405		= 5405,
			ER05406		= 5406,
			ER05407		= 5407,
			ER05500	= 5500,
			ER05501		= 5501,
			ER05502		= 5502,
			ER05503		= 5503,
			ER05504		= 5504,
			ER05505		= 5505,
			ER05506		= 5506,
			ER05600	= 5600,
			ER05601		= 5601,
			ER05602		= 5602,
			ER05603		= 5603,
			ER05800	= 5800,
			ER05801		= 5801,
			ER05802		= 5802,
			ER05803		= 5803,
			ER05804		= 5804,
			ER05805		= 5805,
			ER05806		= 5806,
			ER05807		= 5807,
			ER05808		= 5808,
			ER05809		= 5809,
			ER05900	= 5900,
			ER05901		= 5901,
			ER05902		= 5902,
			ER05903		= 5903,
			ER06600	= 6600,
			ER06601		= 6601,
			ER06602		= 6602,
			ER06603		= 6603,
			ER06604		= 6604,
			ER06605		= 6605,
			ER06606		= 6606,
			ER06700	= 6700,
			ER06701		= 6701,
			ER06702		= 6702,
			ER06703		= 6703,
			ER06704		= 6704,
			ER07200	= 7200,
			ER07201		= 7201,
			ER07202		= 7202,
			ER07203		= 7203,
			ER07300	= 7300,
			ER07301		= 7301,
			ER07302		= 7302,
			ER07303		= 7303,
			ER07400	= 7400,
			ER07401		= 7401,
			ER07402		= 7402,
			ER07403		= 7403,
			ER07500	= 7500,
			ER07501		= 7501,
			ER07502		= 7502,
			ER07503		= 7503,
			ER07600	= 7600,
			ER07601		= 7601,
			ER07602		= 7602,
			ER07603		= 7603,
			ER07700	= 7700,
			ER07701		= 7701,
			ER07702		= 7702,
			ER07703		= 7703,
			ER07704		= 7704,
			ER07705		= 7705,
			ER07800	= 7800,
			ER07801		= 7801,
			ER07802		= 7802,
			ER07803		= 7803,
			ER07900	= 7900,
			ER07901		= 7901,
			ER07902		= 7902,
			ER07903		= 7903,
			ER08000	= 8000,
			ER08001		= 8001,
			ER08002		= 8002,
			ER08003		= 8003,
			ER08100	= 8100,
			ER08101		= 8101,
			ER08102		= 8102,
			ER08103		= 8103,
			ER08104		= 8104,
			ER08105		= 8105,
			ER08200	= 8200,
			ER08201		= 8201,
			ER08202		= 8202,
			ER08203		= 8203,
			ER08204		= 8204,
			ER08205		= 8205,
			ER08900	= 8900,
			ER08901		= 8901,
			ER08902		= 8902,
			ER08903		= 8903,
			ER08904		= 8904,
			ER08905		= 8905,
			ER08906		= 8906,
			ER09300	= 9300,
			ER09301		= 9301,
			ER09302		= 9302,
			ER09303		= 9303,
			ER09304		= 9304,
			ER09600	= 9600,
			ER09601		= 9601,
			ER09602		= 9602,
			ER09603		= 9603,
			ER10000	= 10000,
			ER10001		= 10001,
			ER10400	= 10400,
			ER10401		= 10401,
			ER10402		= 10402,
			ER10403		= 10403,
			ER10500	= 10500,
			ER10501		= 10501,
			ER10502		= 10502,
			ER10503		= 10503,
			ER10800	= 10800,
			ER10801		= 10801,
			ER10802		= 10802,
			ER10803		= 10803,
			ER10804		= 10804,
			ER10805		= 10805,
			ER10806		= 10806,
			ER10807		= 10807,
			ER10900	= 10900,
			ER10901		= 10901,
			ER10902		= 10902,
			ER10903		= 10903,
			ER10904		= 10904,
			ER11100	= 11100,
			ER11101		= 11101,
			ER11102		= 11102,
			ER11200	= 11200,
			ER11201		= 11201,
			ER11202		= 11202,
			ER11203		= 11203,
			ER11204		= 11204,
			/// <summary>
			/// ERXXYY and ER_DUMMY share the value 9. C# allows duplicate enum values, so a native
			/// 9 cast to ER_CODE equals both names.
			/// </summary>
			ERXXYY		= 9,
			ER_DUMMY	= 9,
			ER00700	= 700,
			ER00701		= 701,
			ER00702		= 702,
			ER03800	= 3800,
			ER03801		= 3801,
			ER03802		= 3802,
			ER03900	= 3900,
			ER03901		= 3901,
			ER03902		= 3902,
			ER04000	= 4000,
			ER04001		= 4001,
			ER04002		= 4002,
			ER04003		= 4003,
			ER04100	= 4100,
			ER04101		= 4101,
			ER04102		= 4102,
			ER04200	= 4200,
			ER04201		= 4201,
			ER04202		= 4202,
			ER05700	= 5700,
			ER09400	= 9400,
			ER09401		= 9401,
			ER09402		= 9402,
			ER09403		= 9403,
			ER09404		= 9404,
		};

		/// <summary>センサからのワーニングコードに対応する列挙型</summary>
		public enum WR_CODE
		{
			/// <summary>
			/// Value written by CLGetWarning. ConvertWarning maps each of these five values to an
			/// ErrorCode and anything else to ER504.
			/// </summary>
			WRNONE = 0,
			WR001 = 1,
			WR002 = 2,
			WR003 = 3,
			WR004 = 4,
		}

		/// <summary>ファームバージョンタイプ</summary>
		public enum PRG_FIRM_TYPES
		{
			/// <summary>メインファーム</summary>
			PRG_FIRM_MAIN = 0,
			/// <summary>Boot部ファーム</summary>
			PRG_FIRM_BOOT,
			/// <summary>サブファーム</summary>
			PRG_FIRM_SUB,
			/// <summary>PLDファーム</summary>
			PRG_FIRM_PLD,
			/// <summary>重複防止用</summary>
			RPG_FIRM_NO
		};

		/// <summary>リモートモード設定用の列挙型</summary>
		public enum CL_REMOTEMODE
		{
			/// <summary>
			/// CL_RMODE_NUM counts the real modes (2). The aliases after it reuse existing values,
			/// so they add no new member, and FIRST..LAST gives the range 0..1.
			/// </summary>
			CL_RMODE_OFF,             // リモートモードOFF
			CL_RMODE_ON,              // リモートモードON
			CL_RMODE_NUM,             // 重複防止用
			CL_RMODE_FIRST = CL_RMODE_OFF,// 有効値の最小値
			CL_RMODE_LAST = CL_RMODE_ON,	// 有効値の最大値
			CL_RMODE_DEFAULT = CL_RMODE_OFF,// 初期値
		};

		public enum CL_CALIBSTATUS
		{
			/// <summary>
			/// Written by CLGetCalibrateStatus. GetCalibrateStatus sets CL_CALIB_NA (0) itself when
			/// the DLL is missing.
			/// </summary>
			CL_CALIB_NA,
			CL_CALIB_OK,
			CL_CALIB_WR,
			CL_CALIB_NG,
			CL_CALIBSTATUS_NUM,
		};

		public enum CL_CALIBMEASSTATUS
		{
			/// <summary>
			/// Passed by ref to CLPollingCalibration, so the caller's current value goes in and the
			/// native value comes back in the same variable.
			/// </summary>
			CL_CALIBMEAS_FREE,
			CL_CALIBMEAS_BUSY,
			CL_CALIBMEAS_FINISH,
		};

		public enum CL_PROPERTIES
		{
			/// <summary>
			/// Selects which setting CLSetProperty and CLGetProperty carry through their int
			/// parameter. CL_PR_NUM is 2.
			/// </summary>
			CL_PR_OBSERVER,
			CL_PR_ILLUNIT,
			CL_PR_NUM,                // 重複防止用 
			CL_PR_FIRST = CL_PR_OBSERVER, // 有効値の最小値
			CL_PR_LAST = CL_PR_ILLUNIT, // 有効値の最大値
		};

		public enum CL_DISP_TYPES
		{
			CL_DISP_ABS,
			CL_DISP_DIFF,
			CL_DISP_RANK,
			CL_DISP_NUM,		// 重複防止用
			CL_DISP_DEFAULT = CL_DISP_ABS,	// 初期値
			CL_DISP_FIRST = CL_DISP_ABS,	// 有効値の最小値
			CL_DISP_LAST = CL_DISP_RANK,	// 有効値の最大値
		};

		/// <summary>
		/// CL_OBS_NUM is 2, and the three aliases after it point at 0 or 1 rather than adding
		/// members.
		/// </summary>
		public enum CL_OBSERVER
		{
			CL_OBS_02DEG,
			CL_OBS_10DEG,
			CL_OBS_NUM,		//!<重複防止用
			CL_OBS_DEFAULT = CL_OBS_02DEG,	//!<初期値
			CL_OBS_FIRST = CL_OBS_02DEG,	//!<有効値の最小値
			CL_OBS_LAST = CL_OBS_10DEG,	//!<有効値の最大値
		};

		/// <summary>
		/// The numbering differs from CL_COLORSPACE for the same names: here XYZ is 3 and RENDERING
		/// 5, while in CL_COLORSPACE XYZ is 5 and RENDERING 6. A value of one enum must therefore
		/// not be cast to the other. This one fills CL_MEASSETTING.ColorSpace.
		/// </summary>
		public enum CL_COLOR_MODE
		{
			CL_MODE_EVXY,
			CL_MODE_EVUV,
			CL_MODE_EVTCPDUV,
			CL_MODE_XYZ,
			CL_MODE_EVDWPE,
			CL_MODE_RENDERING,
			CL_MODE_SPECTRAL_GRAPH,
			CL_MODE_CUSTOM,
			CL_MODE_NUM,		// 重複防止用
			CL_MODE_FIRST = CL_MODE_EVXY, // 有効値の最小値
			CL_MODE_LAST = CL_MODE_CUSTOM,	// 有効値の最大値
			CL_MODE_DEFAULT = CL_MODE_EVXY,// 初期値
		};

		/// <summary>
		/// Chooses which result CLGetMeasData writes into the CL_MEASDATA buffer. CL_COLORSPACE_NUM
		/// is 9 and the default is XYZ (5).
		/// </summary>
		public enum CL_COLORSPACE
		{
			CL_COLORSPACE_EVXY,
			CL_COLORSPACE_EVUV,
			CL_COLORSPACE_EVTCPJISDUV,
			CL_COLORSPACE_EVTCPDUV,
			CL_COLORSPACE_EVDWPE,
			CL_COLORSPACE_XYZ,
			CL_COLORSPACE_RENDERING,
			CL_COLORSPACE_PW,
			CL_COLORSPACE_SPEC,
			CL_COLORSPACE_NUM,
			CL_COLORSPACE_FIRST = CL_COLORSPACE_EVXY,
			CL_COLORSPACE_LAST = CL_COLORSPACE_SPEC,
			CL_COLORSPACEDEFAULT = CL_COLORSPACE_XYZ
		};

		public enum CL_ILLUMINANT_UNIT
		{
			CL_ILLUNIT_LX,	//!<lx(ルクス)
			CL_ILLUNIT_FCD,	//!<fc(フートキャンドル)
			CL_ILLUNIT_NUM,	//!<重複防止用
			CL_ILLUNIT_DEFAULT = CL_ILLUNIT_LX,	//!<初期値
			CL_ILLUNIT_FIRST = CL_ILLUNIT_LX,	//!<有効値の最小値
			CL_ILLUNIT_LAST = CL_ILLUNIT_FCD	//!<有効値の最大値
		};

		/// <summary>
		/// SUPER_FAST has value 3, after AUTO (2), so FIRST..LAST spans 0..3 and the default AUTO
		/// sits inside that range rather than at an end.
		/// </summary>
		public enum CL_MEASUREMENT_TIME
		{
			CL_MEAS_TIME_FAST,	//!< Fast
			CL_MEAS_TIME_SLOW,	//!< Slow
			CL_MEAS_TIME_AUTO,	//!< Auto
			CL_MEAS_TIME_SUPER_FAST,	//!< Super Fast
			CL_MEAS_TIME_NUM,			//!<重複防止用
			CL_MEAS_TIME_DEFAULT = CL_MEAS_TIME_AUTO,//!<初期値
			CL_MEAS_TIME_FIRST = CL_MEAS_TIME_FAST,	//!<有効値の最小値
			CL_MEAS_TIME_LAST = CL_MEAS_TIME_SUPER_FAST	//!<有効値の最大値
		};

		// 測定条件設定のための列挙型
		public enum CL_MEASSETTYPE
		{
			/// <summary>
			/// Passed to CLSetMeasSetting alongside a whole CL_MEASSETTING. Its members line up one
			/// to one, in order, with that struct's eight fields from DispType to UserCustom, so
			/// CL_MEASSET_NUM is 8.
			/// </summary>
			CL_MEASSET_DISPTYPE,
			CL_MEASSET_OBS,
			CL_MEASSET_COLORSPACE,
			CL_MEASSET_ILLUNIT,
			CL_MEASSET_EXPOSURETIME,
			CL_MEASSET_USERCALIBCH,
			CL_MEASSET_TARGETNO,
			CL_MEASSET_USERCUSTOM,
			CL_MEASSET_NUM,			// 重複防止用
			CL_MEASSET_FIRST = CL_MEASSET_DISPTYPE,	// 有効値の最小値
			CL_MEASSET_LAST = CL_MEASSET_USERCUSTOM	// 有効値の最大値
		};

		/// <summary>ユーザカスタムの表色系（最大4つ保存可能。一次増色系が対象）</summary>
		public enum CL_CUSTOMDATA_ITEM
		{
			/// <summary>
			/// Values run from 0 to 33 (R1 is 19, R15 is 33), and CL_CUSTOM_NUM is 34. The four
			/// defaults resolve to EV_RATIO 2, TCP 7, DW 15 and RA 18, one for each of the
			/// CL_USERCUSTOM_LEN slots in CL_MEASSETTING.UserCustom.
			/// </summary>
			CL_CUSTOM_NONE = 0,
			CL_CUSTOM_EV_DIFF,
			CL_CUSTOM_EV_RATIO,
			CL_CUSTOM_SX,
			CL_CUSTOM_SY,

			CL_CUSTOM_U,
			CL_CUSTOM_V,
			CL_CUSTOM_TCP,
			CL_CUSTOM_DUV,
			CL_CUSTOM_LX_DIFF,

			CL_CUSTOM_LX_RATIO,
			CL_CUSTOM_LY_DIFF,

			CL_CUSTOM_LY_RATIO,
			CL_CUSTOM_LZ_DIFF,

			CL_CUSTOM_LZ_RATIO,
			CL_CUSTOM_DW,     // 主波長
			CL_CUSTOM_PE,     // 刺激純度

			CL_CUSTOM_RANK,
			CL_CUSTOM_RA,

			CL_CUSTOM_R1,
			CL_CUSTOM_R2,
			CL_CUSTOM_R3,
			CL_CUSTOM_R4,
			CL_CUSTOM_R5,
			CL_CUSTOM_R6,
			CL_CUSTOM_R7,
			CL_CUSTOM_R8,
			CL_CUSTOM_R9,
			CL_CUSTOM_R10,
			CL_CUSTOM_R11,
			CL_CUSTOM_R12,
			CL_CUSTOM_R13,
			CL_CUSTOM_R14,
			CL_CUSTOM_R15,

			CL_CUSTOM_NUM,		// 重複防止用

			CL_CUSTOM_FIRST = CL_CUSTOM_NONE,// 有効値の最小値
			CL_CUSTOM_LAST  = CL_CUSTOM_R15,	// 有効値の最大値
			CL_CUSTOM_DEFAULT1	= CL_CUSTOM_EV_RATIO,   // 初期値
			CL_CUSTOM_DEFAULT2 = CL_CUSTOM_TCP, // 初期値
			CL_CUSTOM_DEFAULT3 = CL_CUSTOM_DW, // 初期値
			CL_CUSTOM_DEFAULT4 = CL_CUSTOM_RA,  // 初期値
		};

		public enum CL_MEASSTATUS
		{
			/// <summary>
			/// Passed by ref to CLPollingMeasure. PollingMeasure leaves the caller's value
			/// untouched if the DLL cannot be loaded.
			/// </summary>
			CL_MEAS_FREE,		//!< 未測定
			CL_MEAS_BUSY,		//!< 測定中
			CL_MEAS_FINISH	//!< 測定完了
		};

		#endregion

		#region データ構造
		/// <summary>
		/// Six UInt32 fields in declaration order, 24 bytes. It is embedded by value in the
		/// calibration, target and device ID structs.
		/// </summary>
		public struct CL_DEVDATETIME
		{
			public UInt32 Year;			// 年
			public UInt32 Month;		// 月
			public UInt32 Day;			// 日
			public UInt32 Hour;			// 時
			public UInt32 Minute;		// 分
			public UInt32 Second;		// 秒
		}

		public struct CL_MEASDATA
		{
			/// <summary>
			/// Marshalled as an inline array of 421 floats, one per point of the 360 to 780 nm
			/// grid. GetMeasData uses this one struct whatever CL_COLORSPACE is requested.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 421)]
			public Single[] Data;
		}

		public struct CL_SPCDATA
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 421)]
			public Single[] Data;
		}

		/// <summary>
		/// Each colour record is three 4-byte Single fields in declaration order, 12 bytes.
		/// </summary>
		public struct CL_EvxyDATA
		{
			public Single Ev;
			public Single x;			// Ｘ
			public Single y;			// Ｙ
		}

		public struct CL_EvuvDATA
		{
			public Single Ev;
			public Single u;			// Ｕ
			public Single v;			// Ｖ
		}

		public struct CL_EvTduvDATA
		{
			public Single Ev;
			public Single T;			// Ｔ
			public Single duv;			// duv 
		}

		public struct CL_XYZDATA
		{
			public Single X;
			public Single Y;
			public Single Z;
		}

		public struct CL_RenderingDATA
		{
			/// <summary>
			/// Inline array sized by the literal 16, the same as CL_RENDERING_LEN.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			public Single[] Data;
		}

		public struct CL_PWDATA
		{
			public Single PeakWave;		// ピーク波長
		}

		public struct CL_EvDWPeDATA
		{
			public Single Ev;
			public Single DW;     // 主波長
			public Single Pe;     // 刺激純度
		}

		/// <summary>
		/// Passed by ref to CLSetMeasSetting and marshalled in field order. Enum fields go across
		/// as their int values. UserCustom goes across as an inline array of CL_USERCUSTOM_LEN (4)
		/// enum values, so the managed array must hold four entries.
		/// </summary>
		public struct CL_MEASSETTING
		{
			public CL_DISP_TYPES DispType;      //!< 表示タイプ
			public CL_OBSERVER Obs;             //!< 視野角
			public CL_COLOR_MODE ColorSpace;    //!< 表色系
			public CL_ILLUMINANT_UNIT IlluminantUnit;//!< 照度単位
			public CL_MEASUREMENT_TIME ExposureTime;	//!< 測定時間設定
			public int UserCalibCh;					//!< ユーザキャリブレーションch
			public int TargetNo;					//!< ターゲットNo

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = CL_USERCUSTOM_LEN)]
			public CL_CUSTOMDATA_ITEM[] UserCustom;	//!< ユーザカスタム
		}

		public struct CL_USERCALIB_DATA
		{
			/// <summary>
			/// Coef holds one float per nm from 360 to 780 (IRRADIANCE_LEN, 421). Name is 13 chars;
			/// a struct without StructLayout uses the default ANSI char set, so Name marshals as 13
			/// bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = IRRADIANCE_LEN)]
			public Single[] Coef;			//!< 特性曲線データ 360nm - 780nm 1nm steps
			public CL_DEVDATETIME DateTime;	//!< 日時
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = CL_USERCALIB_NAMESIZE)]
			public Char[] Name;				//!< 特性曲線名
		}

		public struct CL_TARGET_DATA
		{
			/// <summary>
			/// Same layout as CL_USERCALIB_DATA: a 421-float inline array, a CL_DEVDATETIME, then a
			/// 13-char name.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = IRRADIANCE_LEN)]
			public Single[] SPCData;			//!< 基準線データ
			public CL_DEVDATETIME DateTime;	//!< 日時
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = CL_TARGET_NAMESIZE)]
			public Char[] Name;				//!< 基準線名

		}
		#endregion

		/// <summary>
		/// Three UInt32 parts, 12 bytes, repeated four times inline in CL_DEVID.Firmware.
		/// </summary>
		public struct VERSION
		{
			public UInt32 Major;	//!< メジャーバージョン
			public UInt32 Minor;	//!< マイナーバージョン
			public UInt32 Free;	//!< フリー
		}

		/// <summary>
		/// Filled by CLGetDeviceID through a ref pass. Product and Firmware marshal as fixed inline
		/// arrays of four elements. Factory is a single ANSI byte, and sequential layout pads after
		/// it so that Serial starts on a 4-byte boundary.
		/// </summary>
		public struct CL_DEVID
		{
			///<summary>
			///マーキング情報
			///A, B, C or D（4文字ASCIIコード）
			///4バイト固定
			///</summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public Char[] Product;

			///<summary>
			///工場ID（1文字ASCIIコード）
			///A, B ...
			///</summary>
			public Char Factory;

			///<summary>
			///シリアル番号
			///</summary>
			public UInt32 Serial;

			///<summary>
			///ファームバージョン
			///0: メインバージョン  
			///1: サブバージョン
			///2: フリー
			///3: フリー
			///</summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public VERSION[] Firmware;

			///<summary>
			///工場出荷日時
			///</summary>
			public CL_DEVDATETIME FactoryDate;

			///<summary>
			///重複Device対応
			///</summary>
			public UInt32 Variation;
		}
	


		/// <summary>
		/// Each import names libclapi.dll with no CallingConvention, so the default Winapi
		/// convention applies. The DLL is bound on the first call, which is where a missing file
		/// surfaces as the DllNotFoundException each wrapper catches.
		/// </summary>
		[DllImport("libclapi.dll", EntryPoint = "CLOpenDevice")]
		public static extern int _CLOpenDevice(out IntPtr hDevice);

		[DllImport("libclapi.dll", EntryPoint = "CLCloseDevice")]
		public static extern int _CLCloseDevice(IntPtr hDevice);

		[DllImport("libclapi.dll", EntryPoint = "CLSetRemoteMode")]
		public static extern int _CLSetRemoteMode(IntPtr hDevice, CL_REMOTEMODE mode);

		[DllImport("libclapi.dll", EntryPoint = "CLGetCalibrateStatus")]
		public static extern int _CLGetCalibrateStatus(IntPtr hDevice, out CL_CALIBSTATUS status);

		[DllImport("libclapi.dll", EntryPoint = "CLDoCalibration")]
		public static extern int _CLDoCalibration(IntPtr hDevice);

		[DllImport("libclapi.dll", EntryPoint = "CLPollingCalibration")]
		public static extern int _CLPollingCalibration(IntPtr hDevice, ref CL_CALIBMEASSTATUS status);

		[DllImport("libclapi.dll", EntryPoint = "CLSetProperty")]
		public static extern int _CLSetProperty(IntPtr hDevice, CL_PROPERTIES type, int param);

		[DllImport("libclapi.dll", EntryPoint = "CLGetProperty")]
		public static extern int _CLGetProperty(IntPtr hDevice, CL_PROPERTIES type, out int param);

		[DllImport("libclapi.dll", EntryPoint = "CLSetMeasSetting")]
		public static extern int _CLSetMeasSetting(IntPtr hDevice, CL_MEASSETTYPE type, ref CL_MEASSETTING param);

		[DllImport("libclapi.dll", EntryPoint = "CLDoMeasurement")]
		public static extern int _CLDoMeasurement(IntPtr hDevice, out int time);

		[DllImport("libclapi.dll", EntryPoint = "CLPollingMeasure")]
		public static extern int _CLPollingMeasure(IntPtr hDevice, ref CL_MEASSTATUS status);

		[DllImport("libclapi.dll", EntryPoint = "CLGetMeasData")]
		public static extern int _CLGetMeasData(IntPtr hDevice, CL_COLORSPACE type, ref CL_MEASDATA color);

		[DllImport("libclapi.dll", EntryPoint = "CLStopMeasurement")]
		public static extern int _CLStopMeasurement(IntPtr hDevice);

		[DllImport("libclapi.dll", EntryPoint = "CLGetDeviceID")]
		public static extern int _CLGetDeviceID(IntPtr hDevice, ref CL_DEVID deviceID);

		[DllImport("libclapi.dll", EntryPoint = "CLGetWarning")]
		public static extern int _CLGetWarning(IntPtr hDevice, out WR_CODE warning);



		/*
		 * 
		 * 
		 * CLAPIのメソッドラップ
		 * 
		 * 
		 */
		public int OpenDevice(out IntPtr _deviceHandle)
		{
			int result;
			try
			{
				// Hands the native handle to the caller, who passes it to every other wrapper and
				// finally to CloseDevice; the class does not keep it.
				result = _CLOpenDevice(out _deviceHandle);
			}
			catch (DllNotFoundException)
			{
				// The out parameter must be assigned on every path, so a missing DLL yields a zero
				// handle alongside 502.
				_deviceHandle = IntPtr.Zero;
				// 502 is returned as a literal and does not pass through ConvertErrorCode. Only
				// DllNotFoundException is caught here, so other exceptions, such as a missing
				// entry point, propagate to the caller.
				return 502;
			}

			// A native 0 maps to SUCCESS, and a native 13 (ER_OPENDEVICE) maps to ER501.
			return (int)ConvertErrorCode(result);
		}

		public int CloseDevice(IntPtr _deviceHandle)
		{
			int result;
			try
			{
				// There is no check of the handle here, so IntPtr.Zero or an already closed handle
				// goes straight to the native call.
				result = _CLCloseDevice(_deviceHandle);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		/// <summary>リモートモードを設定する。</summary>
		/// <param name="_deviceHandle">デバイスハンドル</param>
		/// <param name="mode">リモートモード設定</param>
		/// <returns>処理結果</returns>
		public int SetRemoteCode(IntPtr _deviceHandle, CL_REMOTEMODE mode)
		{
			int result;
			try
			{
				// mode is forwarded unchecked, so a CL_REMOTEMODE cast from a value outside 0..1
				// reaches the native side as it is.
				result = _CLSetRemoteMode(_deviceHandle, mode);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int GetCalibrateStatus(IntPtr _deviceHandle, out CL_CALIBSTATUS status)
		{
			int result;
			try
			{
				result = _CLGetCalibrateStatus(_deviceHandle, out status);
			}
			catch (DllNotFoundException)
			{
				// status needs a value on every path; CL_CALIB_NA (0) is used when the DLL is
				// missing.
				status = CL_CALIBSTATUS.CL_CALIB_NA;
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int DoCalibration(IntPtr _deviceHandle)
		{
			int result;
			try
			{
				result = _CLDoCalibration(_deviceHandle);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int PollingCalibration(IntPtr _deviceHandle, ref CL_CALIBMEASSTATUS status)
		{
			int result;
			try
			{
				// ref passes the caller's current status in and the native value back out. If the
				// DLL is missing, the caller's value stays as it was.
				result = _CLPollingCalibration(_deviceHandle, ref status);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int SetProperty(IntPtr _deviceHandle, CL_PROPERTIES property, int param)
		{
			int result;
			try
			{
				// param is forwarded as a raw int whose meaning depends on property, for example
				// CL_PR_OBSERVER with OBS_10DEG (1).
				result = _CLSetProperty(_deviceHandle, property, param);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int GetProperty(IntPtr _deviceHandle, CL_PROPERTIES property, out int param)
		{
			int result;
			try
			{
				result = _CLGetProperty(_deviceHandle, property, out param);
			}
			catch (DllNotFoundException)
			{
				// -1 lies outside both property ranges (0..1), so it cannot be confused with a
				// real observer or unit value.
				param = -1;
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int SetMeasSetting(IntPtr _deviceHandle, CL_MEASSETTYPE type, ref CL_MEASSETTING param)
		{
			int result;
			try
			{
				// The whole CL_MEASSETTING is marshalled on every call, whichever type is chosen.
				// UserCustom must therefore already hold four entries even when type selects
				// another field.
				result = _CLSetMeasSetting(_deviceHandle, type, ref param);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int DoMeasurement(IntPtr _deviceHandle, out int time)
		{
			int result;
			try
			{
				result = _CLDoMeasurement(_deviceHandle, out time);
			}
			catch (DllNotFoundException)
			{
				// time needs a value on every path, so it is 0 when the DLL is missing.
				time = 0;
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int PollingMeasure(IntPtr _deviceHandle, ref CL_MEASSTATUS status)
		{
			int result;
			try
			{
				// Same ref pattern as PollingCalibration, with CL_MEASSTATUS FREE, BUSY or FINISH
				// (0, 1, 2).
				result = _CLPollingMeasure(_deviceHandle, ref status);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int GetMeasData(IntPtr _deviceHandle, CL_COLORSPACE type, ref CL_MEASDATA color)
		{
			int result;
			try
			{
				// The native side writes the values for type into the caller's CL_MEASDATA. If the
				// DLL is missing, color is left unchanged.
				result = _CLGetMeasData(_deviceHandle, type, ref color);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int StopMeasurement(IntPtr _deviceHandle)
		{
			int result;
			try
			{
				result = _CLStopMeasurement(_deviceHandle);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		public int GetDeviceID(IntPtr _deviceHandle, ref CL_DEVID deviceID)
		{
			int result;
			try
			{
				// deviceID is passed by ref, so the native side writes into the caller's struct,
				// including its inline Product and Firmware arrays.
				result = _CLGetDeviceID(_deviceHandle, ref deviceID);
			}
			catch (DllNotFoundException)
			{
				return 502;
			}

			return (int)ConvertErrorCode(result);
		}

		/// <summary>
		/// Returns one int drawn from two sources: the converted warning when the converted call
		/// result equals 0, otherwise the converted call result in its place. For example, a native
		/// result of 10 returns (int)ErrorCode.ER501 whatever the warning is. A native result of 1
		/// becomes ER505 and is returned if that value is not 0.
		/// </summary>
		public int GetWarning(IntPtr _deviceHandle)
		{
			int result;
			int warning;
			WR_CODE outWarning;
			try
			{
				result = _CLGetWarning(_deviceHandle, out outWarning);
			}
			catch (DllNotFoundException)
			{
				// The DLL is missing, so no warning exists; 502 is returned as in the other
				// wrappers.
				return 502;
			}

			int error = (int)ConvertErrorCode(result);
			// ConvertWarning runs even when the call failed, and its value is then dropped by the
			// branch below. Example: WR002 converts to UNDER and WR003 to INVALID.
			int convWarning = (int)ConvertWarning(outWarning);

			if (error == 0)
			{
				warning = convWarning;
			}
			else
			{
				warning = error;
			}

			return warning;
		}

		/// <summary>
		/// Casts the native int to ER_CODE and switches on it. Several native codes share one
		/// result: 10 and 13 both give ER501, and 1203, 1205, 1304, 1305, 1307, 1402, 3702, 11101
		/// and 11202 all give RETRY.
		/// </summary>
		private ErrorCode ConvertErrorCode(int error)
		{
			ErrorCode _error;

			// Casting an int that ER_CODE does not define is legal in C# and throws nothing, so a
			// native 12345 simply reaches the default branch.
			switch ((ER_CODE)error)
			{
				// 正常終了
				case ER_CODE.SUCCESS:
					_error = ErrorCode.SUCCESS;
					break;

				// A native WARNING return (1) becomes ER505 rather than SUCCESS.
				case ER_CODE.WARNING:
					_error = ErrorCode.ER505;
					break;

				case ER_CODE.ER_HANDLE_NULL:
					_error = ErrorCode.ER501;
					break;

				case ER_CODE.ER_OPENDEVICE:
					_error = ErrorCode.ER501;
					break;

				case ER_CODE.ER_PARAM_NULL:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER00301:
				case ER_CODE.ER00302:
					_error = ErrorCode.ER504;
					break;

				// ER00303 sits between the two groups but has no case, so it reaches default and
				// gives ER504 rather than ER506.
				case ER_CODE.ER00304:
				case ER_CODE.ER00305:
				case ER_CODE.ER00306:
				case ER_CODE.ER00307:
				case ER_CODE.ER00308:
				case ER_CODE.ER00309:
					_error = ErrorCode.ER506;
					break;

				case ER_CODE.ER00401:
				case ER_CODE.ER00402:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER00403:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER00501:
				case ER_CODE.ER00502:
				case ER_CODE.ER00504:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER00503:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER00901:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER00902:
					_error = ErrorCode.ER508;
					break;

				case ER_CODE.ER00903:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER01101:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER01102:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER01103:
					_error = ErrorCode.ER506;
					break;

				case ER_CODE.ER01201:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER01202:
					_error = ErrorCode.ER507;
					break;

				// Within 1203..1206 the results alternate: the odd codes give RETRY and the even
				// codes give ER509.
				case ER_CODE.ER01203:
				case ER_CODE.ER01205:
					_error = ErrorCode.RETRY;
					break;

				case ER_CODE.ER01204:
				case ER_CODE.ER01206:
					_error = ErrorCode.ER509;
					break;

				case ER_CODE.ER01301:
				case ER_CODE.ER01306:
					_error = ErrorCode.ER503;
					break;

				case ER_CODE.ER01302:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER01303:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER01304:
				case ER_CODE.ER01305:
				case ER_CODE.ER01307:
					_error = ErrorCode.RETRY;
					break;

				case ER_CODE.ER01401:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER01402:
					_error = ErrorCode.RETRY;
					break;

				case ER_CODE.ER03702:
					_error = ErrorCode.RETRY;
					break;

				case ER_CODE.ER03703:
					_error = ErrorCode.ER510;
					break;

				case ER_CODE.ER03704:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER03705:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER10001:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER11101:
					_error = ErrorCode.RETRY;
					break;

				case ER_CODE.ER11102:
					_error = ErrorCode.ER507;
					break;

				case ER_CODE.ER11201:
					_error = ErrorCode.ER504;
					break;

				case ER_CODE.ER11202:
					_error = ErrorCode.RETRY;
					break;

				case ER_CODE.ER11203:
					_error = ErrorCode.ER508;
					break;

				case ER_CODE.ER11204:
					_error = ErrorCode.ER507;
					break;

				// Covers every unlisted member, such as ER00100 and ER_INITIALIZE, as well as
				// undefined ints. The result ER504 is the same as the explicit ER504 cases, so
				// callers cannot tell these apart.
				default:
					_error = ErrorCode.ER504;
					break;
			}
			return _error;
		}

		/// <summary>
		/// Maps the device warning to an ErrorCode: WRNONE (0) to SUCCESS and WR001 to WR004 (1 to
		/// 4) to ER503, UNDER, INVALID and FAILED in that order.
		/// </summary>
		private ErrorCode ConvertWarning(WR_CODE warning)
		{
			ErrorCode _warning;

			switch (warning)
			{ 
				case WR_CODE.WRNONE:
					_warning = ErrorCode.SUCCESS;
					break;

				case WR_CODE.WR001:
					_warning = ErrorCode.ER503;
					break;

				case WR_CODE.WR002:
					_warning = ErrorCode.UNDER;
					break;

				case WR_CODE.WR003:
					_warning = ErrorCode.INVALID;
					break;

				case WR_CODE.WR004:
					_warning = ErrorCode.FAILED;
					break;

				// Reached by any native value outside 0..4, which an int-backed enum can hold; it
				// gives ER504.
				default:
					_warning = ErrorCode.ER504;
					break;
			}
			return _warning;
		}
	}
}
