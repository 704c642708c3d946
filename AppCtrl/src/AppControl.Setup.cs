/*
 * Holds the setup state of AppControl and builds it at start-up. The state covers model and
 * picture flags, the ASCII byte codes used in commands, gamma step lists, correction lookup tables
 * with backup copies, and colorimetry tables. Those tables include gamut primaries, white points,
 * a black-body temperature table whose steps widen from 100 K to 2500 K, and a list of 81
 * chromaticity points. The constructor first loads saved settings through openInitParameter, then
 * resets connection and pattern flags, creates the parameter objects, command processor, one-shot
 * receive timer, sensor library and file helper, and picks resources in setLanguage.
 * saveInitParameter writes the same set of fields back into the loaded settings object and saves
 * it, so both methods must be edited together when a setting is added. Every property here is a
 * plain get/set pass-through to its backing field with no checks.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Timers;
using Network_Library;
using FileIO_Library;
using Sensor_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// Private model-variant flags that start false; only members of AppControl, such as the
        /// OkVersionKai, OkVersionLEO3Kai and OkVersionLEO3Kai2 properties, can change them, and
        /// the constructor leaves them at these values.
        /// </summary>
        private bool okVersionKai = false;
        private bool okVersionLEO3Kai = false;
        private bool okVersionLEO3Kai2 = false;
        /// <summary>
        /// Unlike the variant flags, okPicMode starts true, so OkPicMode reads true until something
        /// sets it false.
        /// </summary>
        private bool okPicMode = true;
        /// <summary>
        /// Starts true and is exposed through CheckComMode; the constructor does not reset it.
        /// </summary>
        private bool checkComMode = true;
        public bool LocUS = false;
        public int status_jpdExport = 0; //0:normal 1:jpd 2:4kjpd
        /// <summary>
        /// Each *_before number starts at -1 and each *_before byte array at null. Code reading
        /// them can tell whether anything has been stored since start-up, as long as -1 is never a
        /// real stored value.
        /// </summary>
        public int dynamic_ctrl_status_before = -1;
        public int dynamic_iris_status_before = -1;
        public int hdr10_picturemode_before = -1;
        public int hlg_picturemode_before = -1;
        public int contettype_before = -1;
        public int colorprofile_before = -1;
        public int hdrprocessing_before = -1;
        public int hdr10p_value_before = -1;
        public byte[] aperture_before = null;     // ロケ用 : 元アイリス状態の保存
        public int filmmakersetting_before = -1;
        public byte[] picturemode_before = null;
                /// <summary>
        /// 製品タイプ取得プロパティ
        /// </summary>
        public AppControl.ProjectorType PJ_Type
        {
            get { return pj_type; }
            set { pj_type = value; }
        }

        private double COEFF_DEFAULT = 1.0;

        /// <summary>
        /// Public fields with no property wrapper, so any caller can flip them directly; ok_netpass
        /// starts true and the other four start false.
        /// </summary>
        public bool ok_netpass = true;
        public bool atm_flag = false;
        public bool st2084_flag = false;
        public bool hdrAuto_flag = false;
        public bool cmdfreq_flag = false;

        /// <summary>
        /// ガンマキャリブレーションステップ
        /// </summary>
        public byte[] GAMMASTEP_ORIGIN = { 0x00, 0x04, 0x08, 0x10, 0x18, 0x20,
                                           0x30, 0x40, 0x50, 0x60, 0x70, 0x80,
                                           0x90, 0xA0, 0xB0, 0xC0, 0xD0, 0xE0,
                                           0xF0, 0xFF };

        /// <summary>
        /// Nine evenly spaced points 0x20 apart, from 0x00 to 0xE0, then 0xFF instead of 0x100
        /// because a byte stops at 255. The final gap is therefore 0x1F (31) rather than 32.
        /// GAMMASTEP_ORIGIN above is uneven by contrast: steps of 4 up to 0x08, 8 up to 0x20, 16 up
        /// to 0xF0, then 0xFF, 20 entries in all.
        /// </summary>
        public byte[] GAMMASTEP_09 = { 0x00, 0x20, 0x40, 0x60, 0x80, 0xA0,
                                       0xC0, 0xE0, 0xFF };

        /// <summary>
        /// Same pattern with a step of 0x10: sixteen steps reach 0xF0 and 0xFF closes the list,
        /// giving 17 entries.
        /// </summary>
        public byte[] GAMMASTEP_17 = { 0x00, 0x10, 0x20, 0x30, 0x40, 0x50,
                                       0x60, 0x70, 0x80, 0x90, 0xA0, 0xB0,
                                       0xC0, 0xD0, 0xE0, 0xF0, 0xFF };
        /// <summary>
        /// Step 0x08: 32 steps reach 0xF8 and 0xFF closes the list, giving 33 entries; the last gap
        /// is 7 instead of 8.
        /// </summary>
        public byte[] GAMMASTEP_33 = { 0x00, 0x08, 0x10, 0x18, 0x20, 0x28,
                                       0x30, 0x38, 0x40, 0x48, 0x50, 0x58,
                                       0x60, 0x68, 0x70, 0x78, 0x80, 0x88,
                                       0x90, 0x98, 0xA0, 0xA8, 0xB0, 0xB8,
                                       0xC0, 0xC8, 0xD0, 0xD8, 0xE0, 0xE8,
                                       0xF0, 0xF8, 0xFF };

        //********送受信コントロール用のインスタンス・定数********
        private CmdProc.CommandMode CEDIA = CmdProc.CommandMode.Cedia;
        /// <summary>
        /// Shortcuts to the two CmdProc.CommandMode values, so calls in this class can pass a mode
        /// without naming the enum each time.
        /// </summary>
        private CmdProc.CommandMode COMPATIBLE = CmdProc.CommandMode.Compatible;

        //********システム用の定数命令********
        private byte[] NULL = new byte[3] { 0x00, 0x00, 0x00 };
        /// <summary>
        /// Each array from here holds the ASCII bytes of one command name or fixed argument,
        /// spelled out in its trailing comment. The arrays are mutable fields, so writing into an
        /// element changes what every later use of that field sends. The length is fixed by the
        /// literal and cannot grow in place.
        /// </summary>
        private byte[] SURS = { 0x53, 0x55, 0x52, 0x53 }; // "SURS"
        private byte[] CT = { 0x43, 0x54 }; // "CT"
        private byte[] PM = { 0x50, 0x4D }; // "PM"
        private byte[] PM_0B = { 0x30, 0x42 }; // "0B"
        private byte[] PM_15 = { 0x31, 0x35 }; // "15"
        private byte[] PM_17 = { 0x31, 0x37 }; // "17"
        private byte[] PM_18 = { 0x31, 0x38 }; // "18"
        private byte[] PM_19 = { 0x31, 0x39 }; // "19"
        private byte[] PR = { 0x50, 0x52 }; // "PR"
        private byte[] CL = { 0x43, 0x4C }; // "CL"
        private byte[] GT = { 0x47, 0x54 }; // "GT"
        private byte[] CM = { 0x43, 0x4D }; // "CM"
        private byte[] LA = { 0x4C, 0x41 }; // "LA"
        private byte[] LP = { 0x4C, 0x50 }; // "LP"
        private byte[] CV = { 0x43, 0x56 }; // "CV"
        private byte[] FW = { 0x46, 0x57 }; // "FW"
        private byte[] CO = { 0x43, 0x4F }; // "CO"
        private byte[] DI = { 0x44, 0x49 }; // "DI"
        private byte[] DC = { 0x44, 0x43 }; // "DC"
        private byte[] LL = { 0x4C, 0x4C }; // "LL"
        private byte[] U1 = { 0x55, 0x31 }; // "U1"
        private byte[] U2 = { 0x55, 0x32 }; // "U2"
        private byte[] U3 = { 0x55, 0x33 }; // "U3"
        private byte[] U4 = { 0x55, 0x34 }; // "U4"
        private byte[] U5 = { 0x55, 0x35 }; // "U5"
        private byte[] U6 = { 0x55, 0x36 }; // "U6"
        private byte[] AF = { 0x41, 0x46 }; // "AF"
        private byte[] AT = { 0x41, 0x54 }; // "AT"
        private byte[] NP = { 0x4D, 0x50 }; // "MP"
        private byte[] SS = { 0x53, 0x53 }; // "SS"
        private byte[] V0 = { 0x56, 0x30 }; // "V0"
        /// <summary>
        /// Unlike the letter-pair codes around them, the EN_ arrays hold ASCII decimal digits,
        /// three per array.
        /// </summary>
        private byte[] EN_V0 = { 0x32, 0x30, 0x30 }; // "200"
        private byte[] EN_PM = { 0x33, 0x30, 0x30 }; // "300"
        private byte[] EN_K2 = { 0x33, 0x32, 0x30 }; // "320"
        private byte[] EN_LEO3_KAI = { 0x31, 0x39, 0x30 }; // "190"
        private byte[] EN_LEO3_KAI2 = { 0x32, 0x35, 0x32 };	// "252"
        private byte[] SV = { 0x53, 0x56 }; // "SV"
        private byte[] LD = { 0x4C, 0x44 }; // "LD"
        private byte[] TP = { 0x54, 0x50 }; // "TP"
        private byte[] TP_OFF = { 0x30, 0x30 }; // "00"
        private byte[] RW = { 0x52, 0x57 }; // "RW"
        private byte[] KW = { 0x4B, 0x57 }; // "KW"
        private byte[] HP = { 0x48, 0x50 }; // "HP"
        private byte[] IF = { 0x49, 0x46 }; // "IF"
        private byte[] IS = { 0x49, 0x53 }; // "IS"
        private byte[] HR = { 0x48, 0x52 }; // "HR"
        private byte[] MC = { 0x4D, 0x43 }; // "MC"
        private byte[] MF = { 0x4D, 0x46 }; // "MF"
        private byte[] SC = { 0x53, 0x43 }; // "SC"
        /// <summary>
        /// A single character, as are ON_EM and OFF_EM below, so these are one byte long where most
        /// codes here are two.
        /// </summary>
        private byte[] EN_SC = { 0x31 }; // "1"
        private byte[] HD = { 0x48, 0x44 }; // "HD"
        private byte[] HL = { 0x48, 0x4C }; // "HL"
        private byte[] FS = { 0x46, 0x53 }; // "FS"
        private byte[] DS = { 0x44, 0x53 }; // "DS"
        private byte[] BC = { 0x42, 0x43 }; // "BC"
        private byte[] FU = { 0x46, 0x55 }; // "FU"
        private byte[] EM = { 0x45, 0x4D }; // "EM"
        /// <summary>
        /// These are the ASCII characters '1' (0x31) and '0' (0x30), not the raw byte values 1 and
        /// 0, matching the text form of the rest of the codes.
        /// </summary>
        private byte[] ON_EM = { 0x31 }; // "1"
        private byte[] OFF_EM = { 0x30 }; // "0"
        /// <summary>
        /// From here the codes are three or four characters long, so code that builds a frame from
        /// them cannot assume a fixed two-byte name.
        /// </summary>
        private byte[] UAD = { 0x55, 0x41, 0x44 }; // "UAD"
        private byte[] UED = { 0x55, 0x45, 0x44 }; // "UED"
        private byte[] UEF = { 0x55, 0x45, 0x46 }; // "UEF"
        private byte[] ZF6 = { 0x5A, 0x46, 0x36 }; // "ZF6"
        private byte[] C01 = { 0x43, 0x30, 0x31 }; // "C01"
        private byte[] C11 = { 0x43, 0x31, 0x31 }; // "C11"
        private byte[] D01 = { 0x44, 0x30, 0x31 }; // "D01"
        private byte[] D11 = { 0x44, 0x31, 0x31 }; // "D11"
        private byte[] Z50 = { 0x5A, 0x35, 0x30 }; // "Z50"
        private byte[] ZE0 = { 0x5A, 0x45, 0x30 }; // "ZE0"
        private byte[] ZE1 = { 0x5A, 0x45, 0x31 }; // "ZE1"
        private byte[] SE1 = { 0x53, 0x45, 0x31 }; // "SE1"
        private byte[] SE2 = { 0x53, 0x45, 0x32 }; // "SE2"
        private byte[] Z3E = { 0x5A, 0x33, 0x45 }; // "Z3E"
        private byte[] CTM = { 0x43, 0x54, 0x4D }; // "CTM"
        private byte[] Z3B = { 0x5A, 0x33, 0x42 }; // "Z3B"
        private byte[] Z0A = { 0x5A, 0x30, 0x41 }; // "Z0A"
        private byte[] XHH4 = { 0x58, 0x48, 0x48, 0x34 }; // "XHH4"
        private byte[] XHK1 = { 0x58, 0x48, 0x4B, 0x31 }; // "XHK1"
        private byte[] XHK3 = { 0x58, 0x48, 0x4B, 0x33 }; // "XHK3"
        private byte[] XHK2 = { 0x58, 0x48, 0x4B, 0x32 }; // "XHK2"
        private byte[] XHP1 = { 0x58, 0x48, 0x50, 0x31 }; // "XHP1"
        private byte[] XHP2 = { 0x58, 0x48, 0x50, 0x32 }; // "XHP2"
        private byte[] XHP3 = { 0x58, 0x48, 0x50, 0x33 }; // "XHP3"
        private byte[] A0A1 = { 0x41, 0x30, 0x41, 0x31 }; // "A0A1"
        private byte[] B2A1 = { 0x42, 0x32, 0x41, 0x31 }; // "B2A1"
        private byte[] B2A2 = { 0x42, 0x32, 0x41, 0x32 }; // "B2A2"
        private byte[] B2A3 = { 0x42, 0x32, 0x41, 0x33 }; // "B2A3"
        private byte[] B5A1 = { 0x42, 0x35, 0x41, 0x31 }; // "B5A1"
        private byte[] B5A2 = { 0x42, 0x35, 0x41, 0x32 }; // "B5A2"
        private byte[] B5A3 = { 0x42, 0x35, 0x41, 0x33 }; // "B5A3"
        private byte[] B5B1 = { 0x42, 0x35, 0x42, 0x31 }; // "B5B1"
        private byte[] N = { 0x4E }; // "N"
        private byte[] Z05 = { 0x5A, 0x30, 0x35 }; // "Z05"
        private byte[] MG0 = { 0x4D, 0x47, 0x30 }; // "MG0"
        private byte[] MG1 = { 0x4D, 0x47, 0x31 }; // "MG1"
        private byte[] ZAL = { 0x5A, 0x41, 0x4C }; // "ZAL"
        private byte[] ZLS = { 0x5A, 0x4C, 0x53 }; // "ZLS"
        private byte[] Z10 = { 0x5A, 0x31, 0x30 }; // "Z10"
        private byte[] ZWI = { 0x5A, 0x57, 0x49 }; // "ZWI"

        //Frame Data
        private byte[] param00 = { 0x30, 0x30 }; // "00"
        /// <summary>
        /// The param arrays spell values as ASCII hex digits. The two-character ones split a value
        /// into high and low digits: 0x1F has high digit 1 and low digit F, giving param1F = {0x31,
        /// 0x46}. The one-character param0 to paramF hold a single digit, and letters A–F map to
        /// 0x41–0x46.
        /// </summary>
        private byte[] param01 = { 0x30, 0x31 }; // "01"
        private byte[] param02 = { 0x30, 0x32 }; // "02"
        private byte[] param03 = { 0x30, 0x33 }; // "03"
        private byte[] param04 = { 0x30, 0x34 }; // "04"
        private byte[] param05 = { 0x30, 0x35 }; // "05"
        private byte[] param06 = { 0x30, 0x36 }; // "06"
        private byte[] param07 = { 0x30, 0x37 }; // "07"
        private byte[] param08 = { 0x30, 0x38 }; // "08"
        private byte[] param09 = { 0x30, 0x39 }; // "09"
        private byte[] param0A = { 0x30, 0x41 }; // "0A"
        private byte[] param0B = { 0x30, 0x42 }; // "0B"
        private byte[] param0C = { 0x30, 0x43 }; // "0C"
        private byte[] param0D = { 0x30, 0x44 }; // "0D"
        private byte[] param0E = { 0x30, 0x45 }; // "0E"
        private byte[] param0F = { 0x30, 0x46 }; // "0F"
        private byte[] param10 = { 0x31, 0x30 }; // "10"
        private byte[] param11 = { 0x31, 0x31 }; // "11"
        private byte[] param12 = { 0x31, 0x32 }; // "12"
        private byte[] param13 = { 0x31, 0x33 }; // "13"
        private byte[] param14 = { 0x31, 0x34 }; // "14"
        private byte[] param15 = { 0x31, 0x35 }; // "15"
        private byte[] param16 = { 0x31, 0x36 }; // "16"
        private byte[] param17 = { 0x31, 0x37 }; // "17"
        private byte[] param18 = { 0x31, 0x38 }; // "18"
        private byte[] param19 = { 0x31, 0x39 }; // "19"
        private byte[] param1E = { 0x31, 0x45 }; // "1E"
        private byte[] param1F = { 0x31, 0x46 }; // "1F"
        private byte[] param20 = { 0x32, 0x30 }; // "20"
        private byte[] param21 = { 0x32, 0x31 }; // "21"
        private byte[] param22 = { 0x32, 0x32 }; // "22"
        private byte[] param24 = { 0x32, 0x34 }; // "24"
        private byte[] param25 = { 0x32, 0x35 }; // "25"
        /// <summary>
        /// Single-digit forms: param0 to param9 are 0x30–0x39 and paramA to paramF continue at
        /// 0x41, skipping the ASCII punctuation between '9' and 'A'.
        /// </summary>
        private byte[] param0 = { 0x30 }; // "0"
        private byte[] param1 = { 0x31 }; // "1"
        private byte[] param2 = { 0x32 }; // "2"
        private byte[] param3 = { 0x33 }; // "3"
        private byte[] param4 = { 0x34 }; // "4"
        private byte[] param5 = { 0x35 }; // "5"
        private byte[] param6 = { 0x36 }; // "6"
        private byte[] param7 = { 0x37 }; // "7"
        private byte[] param8 = { 0x38 }; // "8"
        private byte[] param9 = { 0x39 }; // "9"
        private byte[] paramA = { 0x41 }; // "A"
        private byte[] paramB = { 0x42 }; // "B"
        private byte[] paramC = { 0x43 }; // "C"
        private byte[] paramD = { 0x44 }; // "D"
        private byte[] paramE = { 0x45 }; // "E"
        private byte[] paramF = { 0x46 }; // "F"

        //ターゲットルックアップテーブル
        private double[] targetLUT = new double[4096];

        //P1の補正ルックアップテーブル
        public ushort[] p1Red   = new ushort[4096];
        /// <summary>
        /// Each P1 table has 4096 = 2^12 ushort entries, so an entry can hold 0..65535
        /// independently of the table's length.
        /// </summary>
        public ushort[] p1Green = new ushort[4096];
        public ushort[] p1Blue  = new ushort[4096];

        //P1の元ガンマ補正テーブルの保存用
        public ushort[] p1Red_backup   = new ushort[4096];
        /// <summary>
        /// The backup arrays are separate allocations of the same size, so filling the working P1
        /// tables leaves them untouched until something copies between them.
        /// </summary>
        public ushort[] p1Green_backup = new ushort[4096];
        public ushort[] p1Blue_backup  = new ushort[4096];

        //L2の補正ルックアップテーブル(InterpolationPoint)
        public ushort[] l2ipRed   = new ushort[4096];
        /// <summary>
        /// The InterpolationPoint tables use the same 4096-entry layout as the P1 tables, with
        /// their own backups below.
        /// </summary>
        public ushort[] l2ipGreen = new ushort[4096];
        public ushort[] l2ipBlue  = new ushort[4096];

        //L2の元ガンマ補正テーブルの保存用
        public ushort[] l2ipRed_backup   = new ushort[4096];
        public ushort[] l2ipGreen_backup = new ushort[4096];
        public ushort[] l2ipBlue_backup  = new ushort[4096];

        //L2の補正ルックアップテーブル(Processing)
        public ushort[] l2proRed   = new ushort[4913];
        /// <summary>
        /// 4913 is 17 × 17 × 17, so these Processing tables fit a 17-per-axis grid stored as one
        /// flat array, unlike the one-dimensional 4096-entry tables above.
        /// </summary>
        public ushort[] l2proGreen = new ushort[4913];
        public ushort[] l2proBlue  = new ushort[4913];

        //L2の元ガンマ補正テーブルの保存用
        public ushort[] l2proRed_backup   = new ushort[4913];
        /// <summary>
        /// Same 4913-entry size as the working Processing tables, so a whole-array copy between a
        /// table and its backup lines up entry for entry.
        /// </summary>
        public ushort[] l2proGreen_backup = new ushort[4913];
        public ushort[] l2proBlue_backup  = new ushort[4913];

        //M2のデータ
        public ushort[] dataM2 = new ushort[9];
        /// <summary>
        /// The Leo3 byte arrays are twice the length of their ushort counterparts (9 values → 18
        /// bytes, and for M0 3 → 6), leaving two bytes for each 16-bit value.
        /// </summary>
        public byte[] dataM2_leo3 = new byte[9 * 2];		//Leo3用
        public ushort[] dataM2_backup = new ushort[9];
        public byte[] dataM2_backup_leo3 = new byte[9 * 2];	//Leo3用
        /// <summary>
        /// 288 is 32 × 9 and dataM2_result's 36 is 4 × 9, so both hold whole groups of the
        /// nine-value M2 block. bankNo_M2_result has four bytes, matching the four groups in
        /// dataM2_result.
        /// </summary>
        public ushort[] dataM2_init = new ushort[288];
        public ushort[] dataM2_result = new ushort[36];
        public byte[] bankNo_M2_result = new byte[4];
        public byte[] spi_m2data_before = new byte[8192];

        //M1のデータ
        public ushort[] dataM1 = new ushort[9];
        /// <summary>
        /// M1 has the same nine-value shape as M2, with an 18-byte Leo3 form, but unlike M2 it has
        /// no backup arrays.
        /// </summary>
        public byte[] dataM1_leo3 = new byte[9 * 2];		//Leo3用

        //M0のデータ
        public ushort[] dataM0 = new ushort[3];
        /// <summary>
        /// M0 holds three values, six bytes in its Leo3 form.
        /// </summary>
        public byte[] dataM0_leo3 = new byte[3 * 2];		//Leo3用

        //ロガーデータ(Before・・・処理前の値, After・・・処理後の値)
        public double[,] log_before = new double[3, 15];
        /// <summary>
        /// Both logs share the 3 × 15 shape, so an index pair used in one addresses the matching
        /// value in the other.
        /// </summary>
        public double[,] log_after  = new double[3, 15];

        /// <summary>
        /// Three separate 128-byte buffers, distinct from the h_colorProf, h_calibLog and
        /// h_calibData objects the constructor creates.
        /// </summary>
        public byte[] h_ColorProfile = new byte[128];
        public byte[] h_CalibrationLog = new byte[128];
        public byte[] h_CalibrationData = new byte[128];

        /// <summary>
        /// rt has 31 entries and uvt below has 31 rows, so each uvt row pairs with the rt value at
        /// the same index. rt rises by 0.00001 up to 0.0001 (11 entries), then by 0.000025 up to
        /// 0.0006 (20 more). A search over it must not assume one step size.
        /// </summary>
        private double[] rt = new double[]{
        0.000000000000000,0.000010000000000,0.000020000000000,0.000030000000000,0.000040000000000,
        0.000050000000000,0.000060000000000,0.000070000000000,0.000080000000000,0.000090000000000,
        0.000100000000000,0.000125000000000,0.000150000000000,0.000175000000000,0.000200000000000,
        0.000225000000000,0.000250000000000,0.000275000000000,0.000300000000000,0.000325000000000,
        0.000350000000000,0.000375000000000,0.000400000000000,0.000425000000000,0.000450000000000,
        0.000475000000000,0.000500000000000,0.000525000000000,0.000550000000000,0.000575000000000,
        0.000600000000000};

        /// <summary>
        /// Three columns per row: the first two rise steadily while the third falls from about
        /// -0.24 to -116.45. Near the end, one step in rt brings a much larger change in that
        /// column than at the start.
        /// </summary>
        private double[,] uvt = new double[,]{
        {0.18006,0.26352,-0.24341},
        {0.18066,0.26589,-0.25479},
        {0.18133,0.26846,-0.26876},
        {0.18208,0.27119,-0.28539},
        {0.18293,0.27407,-0.3047},
        {0.18388,0.27709,-0.32675},
        {0.18494,0.28021,-0.35156},
        {0.18611,0.28342,-0.37915},
        {0.1874,0.28668,-0.40955},
        {0.1888,0.28997,-0.44278},
        {0.19032,0.29326,-0.47888},
        {0.19462,0.30141,-0.58204},
        {0.19962,0.30921,-0.70471},
        {0.20525,0.31647,-0.84901},
        {0.21142,0.32312,-1.0182},
        {0.21807,0.32909,-1.2168},
        {0.22511,0.33439,-1.4512},
        {0.23247,0.33904,-1.7298},
        {0.2401,0.34308,-2.0637},
        {0.24792,0.34655,-2.4681},
        {0.25591,0.34951,-2.9641},
        {0.264,0.352,-3.5814},
        {0.27218,0.35407,-4.3633},
        {0.28039,0.35577,-5.3762},
        {0.28863,0.35714,-6.7262},
        {0.29685,0.35823,-8.5955},
        {0.30505,0.35907,-11.324},
        {0.3132,0.35968,-15.628},
        {0.32129,0.36011,-23.325},
        {0.32931,0.36038,-40.77},
        {0.33724,0.36051,-116.45}};

                private float ct_originX = 0.25f;
                private float ct_originY = 0.25f;

                /// <summary>
                /// Each gamut table lists the red, green and blue primaries, then the white point,
                /// as CIE x,y pairs, four rows of two.
                /// </summary>
                private double[,] REC709 = new double[,]{
                    {0.6400, 0.3300},
                    {0.3000, 0.6000},
                    {0.1500, 0.0600},
                    {0.3127, 0.3290}};

                /// <summary>
                /// DCI has wider red and green primaries than REC709 and its own white point
                /// (0.314, 0.351), so choosing it changes both the gamut and the white target.
                /// </summary>
                private double[,] DCI = new double[,]{
                    {0.6800, 0.3200},
                    {0.2650, 0.6900},
                    {0.1500, 0.0600},
                    {0.3140, 0.3510}};

                /// <summary>
                /// Same values as REC709, row for row, so either table gives the same gamut and
                /// white point.
                /// </summary>
                private double[,] SRGB = new double[,]{
                    {0.6400, 0.3300 },
                    {0.3000, 0.6000 },
                    {0.1500, 0.0600 },
                    {0.3127, 0.3290 }};

                /// <summary>
                /// Matches REC709 and SRGB except for the green primary (0.21, 0.71), and shares
                /// their white point 0.3127, 0.3290.
                /// </summary>
                private double[,] ADOBE = new double[,]{
                    {0.6400, 0.3300},
                    {0.2100, 0.7100},
                    {0.1500, 0.0600},
                    {0.3127, 0.3290}};

                /// <summary>
                /// Seventeen pairs stepping by 1/16 from 0 to 1, each with its second value equal
                /// to its first. Every value is a multiple of 1/16 and so is exact in both float
                /// and double, which makes the f-suffixed literals and the plain 0.9375 give
                /// identical doubles.
                /// </summary>
                private double[,] GAMMA22 = new double[,] {
                    {0.0f, 0.0f},
                    {0.0625f, 0.0625f},
                    {0.125f, 0.125f},
                    {0.1875f, 0.1875f},
                    {0.25f, 0.25f},
                    {0.3125f, 0.3125f},
                    {0.375f, 0.375f },
                    {0.4375f, 0.4375f },
                    {0.5f, 0.5f },
                    {0.5625f, 0.5625f },
                    {0.625f, 0.625f },
                    {0.6875f, 0.6875f },
                    {0.75f, 0.75f },
                    {0.8125f, 0.8125f },
                    {0.875f, 0.875f },
                    {0.9375, 0.9375},
                    {1.0f, 1.0f}};

                /// <summary>
                /// Holds the same seventeen pairs as GAMMA22, entry for entry.
                /// </summary>
                private double[,] GAMMA26 = new double[,] {
                    {0.0f, 0.0f},
                    {0.0625f, 0.0625f},
                    {0.125f, 0.125f},
                    {0.1875f, 0.1875f},
                    {0.25f, 0.25f},
                    {0.3125f, 0.3125f},
                    {0.375f, 0.375f },
                    {0.4375f, 0.4375f },
                    {0.5f, 0.5f },
                    {0.5625f, 0.5625f },
                    {0.625f, 0.625f },
                    {0.6875f, 0.6875f },
                    {0.75f, 0.75f },
                    {0.8125f, 0.8125f },
                    {0.875f, 0.875f },
                    {0.9375, 0.9375},
                    {1.0f, 1.0f}};

                /// <summary>
                /// Nine x,y pairs. The sixth (index 5) equals the REC709/SRGB white point above,
                /// and the last is 1/3, 1/3 rounded to four places.
                /// </summary>
                private double[,] COLOR_TEMP = new double[,]{
                    {0.4476, 0.4074},
                    {0.3484, 0.3516},
                    {0.3101, 0.3162},
                    {0.3457, 0.3585},
                    {0.3324, 0.3474},
                    {0.3127, 0.3290},
                    {0.2990, 0.3149},
                    {0.2831, 0.2971},
                    {0.3333, 0.3333}};

                /// <summary>
                /// 黒体放射色温度テーブル
                /// </summary>
                private double[,] BLACK_BODY_RADIATION = new double[,] {
                    {4200, 0.3720, 0.3714},
                    {4300, 0.3681, 0.3687},
                    {4400, 0.3644, 0.3661},
                    { 4500, 0.3608, 0.3636},
                    { 4600, 0.3574, 0.3611},
                    { 4700, 0.3541, 0.3586},
                    { 4800, 0.3510, 0.3563},
                    { 4900, 0.3480, 0.3539},
                    { 5000, 0.3451, 0.3516},
                    { 5100, 0.3424, 0.3494},
                    { 5200, 0.3397, 0.3473},
                    { 5300, 0.3372, 0.3451},
                    { 5400, 0.3348, 0.3431},
                    { 5500, 0.3325, 0.3411},
                    { 5600, 0.3302, 0.3391},
                    { 5800, 0.3260, 0.3354},
                    { 6000, 0.3221, 0.3318},
                    { 6200, 0.3185, 0.3284},
                    { 6400, 0.3151, 0.3252},
                    { 6600, 0.3120, 0.3222},
                    { 6800, 0.3091, 0.3193},
                    { 7000, 0.3064, 0.3166},
                    { 7300, 0.3027, 0.3127},
                    { 7600, 0.2993, 0.3092},
                    { 7900, 0.2962, 0.3059},
                    { 8200, 0.2934, 0.3028},
                    { 8500, 0.2908, 0.3000},
                    { 9000, 0.2870, 0.2957},
                    { 9500, 0.2836, 0.2918},
                    { 10000, 0.2807, 0.2884},
                    { 11000, 0.2757, 0.2825},
                    { 12000, 0.2718, 0.2777},
                    { 13000, 0.2686, 0.2736},
                    { 14000, 0.2660, 0.2703},
                    { 16000, 0.2618, 0.2649},
                    { 18000, 0.2588, 0.2609},
                    { 20000, 0.2565, 0.2577},
                    { 22500, 0.2543, 0.2547},
                    { 25000, 0.2526, 0.2523}};

                /// <summary>
                /// CIE XY上の値
                /// </summary>
                private double[,] CIEXY = new double[,]{
                    {0.174112257, 0.004963727}, {0.174007782, 0.004980545}, {0.173800844, 0.004915414}, {0.173559907, 0.004923203}, {0.173336886, 0.004796744}, {0.173020965, 0.00477505},
                    {0.172576551, 0.004799302}, {0.172086631, 0.004832524}, {0.171407434, 0.005102171}, {0.170300989, 0.005788505}, {0.168877521, 0.006900244},
                    {0.16689529, 0.008555606}, {0.164411756, 0.010857558}, {0.16110458, 0.013793359}, {0.156640933, 0.017704805}, {0.150985408, 0.022740193},
                    {0.143960396, 0.02970297}, {0.135502671, 0.039879121}, {0.124118477, 0.057802513}, {0.109594324, 0.086842511}, {0.091293507, 0.132702042}, {0.06870591, 0.20072322}, {0.045390735, 0.294975965}, {0.023459943, 0.412703479}, {0.008168028, 0.538423071}, {0.003858521, 0.654823151}, {0.013870246, 0.750186428}, {0.038851802, 0.812016021}, {0.074302424, 0.833803082}, {0.114160721, 0.826206968}, {0.154722061, 0.805863545}, {0.192876098, 0.781629216}, {0.229619673, 0.75432909}, {0.265775085, 0.724323925}, {0.301603799, 0.692307762}, {0.337363333, 0.65884829}, {0.373101544, 0.62445086}, {0.408736255, 0.589606869}, {0.444062464, 0.554713903}, {0.478774791, 0.520202307}, {0.512486367, 0.486590788}, {0.544786506, 0.454434115}, {0.575151311, 0.424232235}, {0.602932786, 0.396496634}, {0.6270366, 0.372491145}, {0.648233106, 0.351394916}, {0.665763576, 0.334010651}, {0.68007885, 0.319747217}, {0.691503973, 0.308342261}, {0.700606061, 0.299300699}, {0.707917792, 0.292027109}, {0.714031597, 0.285928874}, {0.719032942, 0.280934952}, {0.723031603, 0.276948358},
                    {0.725992318, 0.274007682}, {0.728271728, 0.271728272}, {0.729969013, 0.270030987}, {0.731089396, 0.268910604},
                    {0.7319933, 0.2680067}, {0.732718894, 0.267281106}, {0.733416967, 0.266583033}, {0.7340473, 0.2659527}, {0.734390165, 0.265609835}, {0.734591662, 0.265408338}, {0.73469071, 0.26530929},
                    {0.734689626, 0.265310374}, {0.73468844, 0.26531156}, {0.734692053, 0.265307947}, {0.734688189, 0.265311811}, {0.734690951, 0.265309049}, {0.734693878, 0.265306122}, {0.734680382, 0.265319618}, {0.73469605, 0.26530395}, {0.734681278, 0.265318722}, {0.734689365, 0.265310635}, {0.734668335, 0.265331665}, {0.734748011, 0.265251989}, {0.734668335, 0.265331665}, {0.734701097, 0.265298903}, {0.734701539, 0.265298461}, {0.734690265, 0.265309735}};

        //***起動時の初期化処理***
        public AppControl()
        {
            //********初期化情報ファイル読み込みコントロール用のインスタンス生成********
            rw_info = new AppSetingInfoFile.AppInfoReadWrite(AppCtrl.Properties.Resources.str_initPath);
            // Must follow the creation of rw_info, which it reads through. It must also precede
            // setLanguage and the timer setup below, which use the languageType and TIMEOUT this
            // call fills.
            openInitParameter();

            //********データベースへアクセスできているかどうかを管理する変数の初期化********
            okNetWork = false;
            // Model type, sensor and i1pro connection flags restart at false, so nothing counts as
            // identified or connected until later code sets them.
            okModelType = false;
            okConnectSensor = false;
            i1pro_connect_flag = false;

            //********現在どのパターンが投影されているか管理する変数の初期化********
            onReonInternalPattern = false;
            // Pattern, LED, eco and input flags all start false, so no pattern counts as projected
            // at start-up.
            onDDAdjustPattern = false;
            onSAXPattern = false;
            onSensorLED = false;
            ecomode = false;
            enableInput = false;

            // Stored as an int, so the formIndex enum is cast here and must be cast back when
            // compared.
            focusForm = (int)AppControl.formIndex.MAIN;

            // パラメータの初期化
            adjParam  = new AppControl.OSDParam();
            // Separate instances for the origin and calculated environment parameters, so editing
            // envCalcParam leaves envOriginParam as it was.
            osdName   = new AppControl.OSDName();
            envOriginParam = new AppControl.EnvSetParam();
            envCalcParam  = new AppControl.EnvSetParam();

            //********映像信号と計測情報入力有無の管理変数********
            source_type = AppControl.SourceType.NOSIG;
            // No video signal and no sensor are assumed until detection code changes these.
            sensor_type = AppControl.SensorType.NOT_SENSOR;

            //********多言語化情報の初期化********
            setLanguage();

            //********送受信コントロールのインスタンス生成********
            if ( null == LANCtrl ) {
                // Created only while the field is still null, so an instance already assigned is
                // kept rather than replaced; the same guard is used for ctrlSensorLib and fileIO.
                LANCtrl = new CmdProc();
            }
            // Unlike LANCtrl, this parameter object is always created fresh, with no null check.
            ctrlCmd  = new CmdProc.CommandParam();

            //********時間制御用の初期化********
            timeout_timer = new System.Timers.Timer();
            // offRcvFlag runs when the interval elapses. System.Timers.Timer raises Elapsed on a
            // thread-pool thread, so the handler runs off the UI thread.
            timeout_timer.Elapsed += new System.Timers.ElapsedEventHandler(offRcvFlag);
            // TIMEOUT comes from the settings loaded by openInitParameter above and is read as
            // milliseconds. A stored value of zero or less makes this assignment throw
            // ArgumentException.
            timeout_timer.Interval = TIMEOUT;
            // AutoReset false makes the timer fire once per Start: with TIMEOUT 3000 it raises
            // Elapsed a single time 3 s after Start, then stays stopped. Nothing here starts it.
            timeout_timer.AutoReset = false;

            //********センサーコントロール用のインスタンス生成及び変数の初期化(空のデータの入力)********
            if ( null == ctrlSensorLib ) {
                ctrlSensorLib = new Sensor_Library.SensorLib();
            }
            // X, Y, Z and lux start at 0.0, which X_val, Y_val, Z_val and Lux_val return before
            // any reading is stored.
            x_val = 0.0;
            y_val = 0.0;
            z_val = 0.0;
            lux_val= 0.0;

            //********３色混色マトリクスのアレイ変数の初期化********
            initMatrix();

            //********INIファイル読み込みコントロールのインスタンス生成(同時に初期化読み込み命令が実行される)********
            if ( null == fileIO ) {
                fileIO = new FileIO_Library.FileIO();
            }

            //********docカードへの保存用IO********
            h_colorProf = new AppControl.h_ColorProf(0);
            // The three record objects are each built with the argument 0.
            h_calibLog = new AppControl.h_CalibLog(0);
            h_calibData = new AppControl.h_CalibData(0);

            //********レベルセットのJpdファイルへの保存用パラメータ********//
            jpd_param = new FileIO_Library.FileIO.st_parame();
            
        }

        //***データベースコントロールの変数操作***
        public bool OkNetWork {
            // okNetWork is set false by the constructor, so this reads false until a caller sets
            // it.
            get { return okNetWork; }
            set { okNetWork = value; }
        }

        //***製品タイプ取得確認の変数操作***
        public bool OkModelType{
            get { return okModelType; }
            set { okModelType = value; }
        }

        //***レート機種の確認の変数操作***
        public bool OkVersion{
            // okVersion is not assigned in the constructor, so it holds whatever it had before,
            // false by default for a bool field.
            get { return okVersion; }
            set { okVersion = value; }
        }

        //**Kai機種かどうかチェック**
        public bool OkVersionKai
        {
            get { return okVersionKai; }
            set { okVersionKai = value; }
        }
        public bool OkVersionLEO3Kai
        {
            get { return okVersionLEO3Kai; }
            set { okVersionLEO3Kai = value; }
        }

        public bool OkVersionLEO3Kai2
        {
            get { return okVersionLEO3Kai2; }
            set { okVersionLEO3Kai2 = value; }
        }

        public bool OkPicMode
        {
            get { return okPicMode; }
            set { okPicMode = value; }
        }

        //テストパターンの投影状態管理
        public bool Testpattern_Off{
            // testpattern_off is not set in the constructor, unlike the other pattern flags.
            get { return testpattern_off; }
            set { testpattern_off = value; }
        }
        //***通信モードチェック用***
        public bool CheckComMode
        {
            get { return checkComMode; }
            set { checkComMode = value; }
        }

        //***センサー接続情報の変数操作***
        public bool OkConnectSensor{
            get { return okConnectSensor; }
            set { okConnectSensor = value; }
        }

        /// <summary>
        /// Property and field names differ in case and form here (i1ProConnectFlag and
        /// i1pro_connect_flag); the constructor resets the field to false.
        /// </summary>
        public bool i1ProConnectFlag{
            get { return i1pro_connect_flag; }
            set { i1pro_connect_flag = value; }
        }
        //***REON Internal Pattern***
        public bool OnReonInternalPattern{
            get { return onReonInternalPattern; }
            set { onReonInternalPattern = value; }
        }

        //***DD Adjust Pattern***
        public bool OnDDAdjustPattern{
            get { return onDDAdjustPattern; }
            set { onDDAdjustPattern = value; }
        }

        //***SAX Pattern***
        public bool OnSAXPattern{
            get { return onSAXPattern; }
            set { onSAXPattern = value; }
        }

        //***Sensor LED***
        public bool OnSensorLED{
            get { return onSensorLED; }
            set { onSensorLED = value; }
        }

        //***Enable Input***
        public bool EnableInput{
            get { return enableInput; }
            set { enableInput = value; }
        }

        //***EcoMode***
        public bool Ecomode{
            get { return ecomode; }
            set { ecomode = value; }
        }

        /// <summary>
        /// 各変数のプロパティ群
        /// </summary>
        //***カラーセンサー情報の変数操作***
        public double X_val{
            // Pass-throughs for the last measured values; nothing here checks range or sign.
            get{ return x_val; }
            set{ x_val = value; }
        }

        public double Y_val{
            get{ return y_val; }
            set{ y_val = value; }
        }

        public double Z_val{
            get{ return z_val; }
            set{ z_val = value; }
        }

        public double Lux_val{
            get{ return lux_val; }
            set{ lux_val = value; }
        }
        /// <summary>
        /// データベース中の初期化パラメータを読み込む関数
        /// </summary>
        public void openInitParameter(){
            // Fills init_info from the XML file through an out parameter, replacing its previous
            // contents. The lines below copy its fields into working variables, so edits to the
            // file take effect only when this runs, at construction or on a later call.
            rw_info.appInfoLoadXML(out init_info);

            //********各変数の初期化********
            languageType = init_info.languageType;
            onFocusHelp = init_info.onFocusHelp;
            onFocusName = init_info.onFocusName;
            gammaCalibType = init_info.gammaCalibType;
            swGamma = init_info.swGamma;
            swColor = init_info.swColor;
            getValType = init_info.getValType;
            offsetDarkLevel = init_info.offsetDarkLevel;
            // Names differ between the two sides here and below (colorMeasureLevel to
            // COLOR_MEASUREVAL, matrixOfSensor to coeff_sensor, matrixOfCalc to coeff_calc);
            // saveInitParameter pairs them the same way in reverse.
            COLOR_MEASUREVAL = init_info.colorMeasureLevel;
            screen_size = init_info.screenSize;
            viewing_distance = init_info.viewingDistance;
            envMeasureType = init_info.envMeasureType;
            env_dark = init_info.envDark;
            env_bright = init_info.envBright;
            coeff_sensor = init_info.matrixOfSensor;
            coeff_calc   = init_info.matrixOfCalc;
            //********各変数の初期化********
            IP_adrs = init_info.IPAdrs;
            // Connection settings: address, port, retry counts and the timeout the constructor
            // hands to the receive timer.
            portNum = init_info.portNum;
            TRIALNUM = init_info.trialNum;
            CONNECT_TRIALNUM = init_info.connectTrialNum;
            TIMEOUT = init_info.timeOut;
            backup_path = init_info.backupPath;
            current_num = init_info.currentNum;
            // onInitCalibData, the serial number and both pass values are restored along with the
            // connection settings and written back in saveInitParameter.
            onInitCalibData = init_info.onInitCalibData;
            serial_number = init_info.serialNum;
            network_pass = init_info.networkPass;
            current_pass = init_info.currentPass;

            //********AppDebugFormの変数********
            stringA = init_info.strA;
            // Debug-form values round-trip through the same file, three strings, three flags,
            // three numbers and three fractional numbers.
            stringB = init_info.strB;
            stringC = init_info.strC;
            flagA = init_info.flagA;
            flagB = init_info.flagB;
            flagC = init_info.flagC;
            numA = init_info.numberA;
            numB = init_info.numberB;
            numC = init_info.numberC;
            numfA = init_info.numberfA;
            numfB = init_info.numberfB;
            numfC = init_info.numberfC;

        }

        /// <summary>
        /// 変数の値を初期化ファイルへ上書きする関数
        /// </summary>
        public void saveInitParameter() {

            //********各変数の格納********
            init_info.languageType = languageType;
            // Writes into the init_info loaded by openInitParameter, so any field of it not
            // assigned here keeps the value read from the file, and the save at the end writes the
            // whole object.
            init_info.onFocusHelp = onFocusHelp;
            init_info.onFocusName = onFocusName;
            init_info.gammaCalibType = gammaCalibType;
            init_info.swGamma = swGamma;
            init_info.swColor = swColor;
            init_info.getValType = getValType;
            init_info.offsetDarkLevel = offsetDarkLevel;
            init_info.colorMeasureLevel = COLOR_MEASUREVAL;
            init_info.screenSize = screen_size;
            init_info.viewingDistance = viewing_distance;
            init_info.matrixOfSensor = coeff_sensor;
            init_info.matrixOfCalc = coeff_calc;
            // These three are stored after the matrices here but before them when loading; the
            // order has no effect because each assignment is independent.
            init_info.envMeasureType = envMeasureType;
            init_info.envDark = env_dark;
            init_info.envBright = env_bright;

            //********各変数の格納********
            init_info.IPAdrs = IP_adrs;
            init_info.portNum = portNum;
            init_info.trialNum = TRIALNUM;
            init_info.connectTrialNum = CONNECT_TRIALNUM;
            init_info.timeOut = TIMEOUT;
            init_info.backupPath = backup_path;
            init_info.serialNum = serial_number;
            init_info.currentNum = current_num;
            init_info.networkPass = network_pass;
            init_info.currentPass = current_pass;
            init_info.onInitCalibData = onInitCalibData;

            //********AppDebugFormの変数********
            init_info.strA = stringA;
            // The debug values are stored last, mirroring the load.
            init_info.strB = stringB;
            init_info.strC = stringC;
            init_info.flagA = flagA;
            init_info.flagB = flagB;
            init_info.flagC = flagC;
            init_info.numberA = numA;
            init_info.numberB = numB;
            init_info.numberC = numC;
            init_info.numberfA = numfA;
            init_info.numberfB = numfB;
            init_info.numberfC = numfC;

            //********ファイルへの上書き********
            rw_info.AppInfoSaveXML(init_info);
        }

        /// <summary>
        /// 読み込んだ探した製品情報に応じて必要なリソースを読み込む関数
        /// </summary>
        public void setLanguage() {
            // Reads only languageType, so after it changes a caller must call this again for rm to
            // follow. ResourceManager loads nothing on construction, so a wrong base name shows up
            // at the first lookup as MissingManifestResourceException, not here.
            string language;
            // 0 selects English and 1 Japanese; any other value, such as 2 or -1, falls to the
            // default branch.
            switch ( languageType )  {
                case 0:
                    language = language_en;
                    break;
                case 1:
                    language = language_ja;
                    break;
                // An unknown stored language value still gets the English resources, leaving a
                // usable resource set.
                default:
                    language = language_en;
                    break;
            }

            //********リソースファイルの読み込み********
            rm = new System.Resources.ResourceManager( language, System.Reflection.Assembly.GetExecutingAssembly() );
        }
    }

}
