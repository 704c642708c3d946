/*
 * Declares the enums, structs and two-byte command table that AppControl uses for projector
 * settings, and three methods that switch a group of picture settings to fixed values and later
 * put them back. setDynamic_OFF(true) and NotAutoTrans save each setting they change into a
 * *_before field on Program.mainCtrl before writing the fixed value. In those fields -1 or null
 * means "nothing saved". setDynamic_OFF(false) and BackAutoTrans write the saved values back and
 * reset the markers. A setting is saved only while its marker is empty, so repeated disable calls
 * keep the first original value. The branches depend on OkVersionKai, OkVersionLEO3Kai,
 * b_leo3_lazor_flag and the picture type from getPicModeFAHDR, so a restore only undoes what a
 * matching save branch stored.
 */
using System;
using System.Text;
using Network_Library;
using AppCtrl;

namespace AppCtrl {
    /// <summary>
    /// アプリケーション制御クラス
    /// </summary>
    public partial class AppControl {

        /// <summary>
        /// Values run from 0 (DO) to 4 (RETRY) in declaration order.
        /// </summary>
        public enum ProcessType : int {
            DO = 0,
            RE_BOOT,
            CLOSE,
            TOP,
            RETRY
        };

        /// <summary>
        /// Command indices are numbered from 0 in declaration order. DUMMY_END follows the last
        /// command, so its value equals the number of commands. NotAutoTrans casts PM (0) to byte
        /// for getPctAdjParam, which is the same code as PCT_PARAM.PICTURE_MODE.
        /// </summary>
        public enum EnvCmdType : byte {
            PM = 0,             //ピクチャーモード
            PR,                 //シャープネス
            CL,                 //明るさ
            CC,                 //コントラスト

            GR,
            GG,
            GB,

            OR,
            OG,
            OB,

            CN,                 //明暗部
            BR,                 //輝度信号とクロマ信号の遅延
            CO,                 //リアル4Kクリエーション
            TI,                 //超解像
            RN,

            MN,                 //階調の滑らかさ
            BN,                 //黒レベル
            GT,                 //ガンマ補正値
            GC,                 //カーブ
            GF,

            DR,
            DG,
            DB,

            FW,                 //カラーフィルター
            FR,
            FG,
            FB,

            RW,
            RR,
            RG,
            RB,

            KW,
            KR,
            KG,
            KB,

            CB,                 //カラーマネージメント
            AR,
            AO,
            AY,
            AG,
            AC,
            AB,
            AM,

            HR,
            HO,
            HY,
            HG,
            HC,
            HB,
            HM,

            SR,
            SO,
            SY,
            SG,
            SC,
            SB,
            SM,

            LR,
            LO,
            LY,
            LG,
            LC,
            LB,
            LM,

            DI,                 //ダイナミックアイリス
            LA,                 //レンズアパチャー
            LP,                 //レーザー光量
            CV,                 //キャリブレーション

            RP,                 //設定を初期化
            EN,                 //AUTO電源ON
            DY,                 //ダイナミックコントラスト

            ST,                 //スルーモード
            AN,                 //アナモフィック
            MA,                 //メモリー入力信号名
            US,                 //ユーザーキー
            ME,                 //テストパターン機能

            LL,                 //レーザーモード

            CM,

            TM,                 //温度検出
            TL,                 //温度警告
            GM,                 //ガンマ選択
            DUMMY_END,
        };
        /// <summary>
        /// The five environment items setEnvParam, checkENV, getPM4 and setPM4 take by index.
        /// </summary>
        public enum EnvItemType : byte {
            PM = 0,             //ピクチャーモード
            PT,                 //色調
            AD,                 //ブラックレベル
            LM,                 //ホワイトレベル
            CM                  //カラー
        };
        /// <summary>
        /// Uses the command names of EnvCmdType in a different order, adds DC and QN, and leaves
        /// out names such as AR to AM, MN and GF. The same name therefore has a different number in
        /// each enum: PR is 1 in EnvCmdType but 2 here, because DI comes second. Values from the
        /// two enums are not interchangeable.
        /// </summary>
        public enum EnvCmdTypeLEO3 : byte {

            PM = 0,             //ピクチャーモード
            DI,                 //ダイナミックアイリス
            PR,                 //シャープネス
            CL,                 //明るさ
            CC,                 //コントラスト

            GR,
            GG,
            GB,

            OR,
            OG,
            OB,

            GT,                 //ガンマ補正値
            GC,                 //カーブ

            FW,                 //カラーフィルター
            FR,
            FG,
            FB,

            CN,
            BR,
            CO,
            TI,
            DC,
            RN,

            DR,
            DG,
            DB,
            RW,
            RR,
            RG,
            RB,

            KW,
            KR,
            KG,
            KB,

            CB,                 //カラーマネージメント
            HR,
            HY,
            HG,
            HC,
            HB,
            HM,

            SR,
            SY,
            SG,
            SC,
            SB,
            SM,

            LR,
            LY,
            LG,
            LC,
            LB,
            LM, 
            LL, 

            CM, 
            ME, 

            LA,                 //レンズアパチャー
            LP,                 //レーザー光量
            CV,                 //キャリブレーション

            US,                 //ユーザーキー

            GM,                 //ガンマ選択
            EN,                 //AUTO電源ON
            TL,                 //温度警告
            BN,                 //黒レベル

            QN,                 //低遅延モード
            DUMMY_END,
        };
        /// <summary>
        /// Holds one static two-byte array per command. DC and QN appear only in EnvCmdTypeLEO3,
        /// while AN and MA appear only in EnvCmdType. The arrays are shared static instances, so
        /// any change to their contents affects every later use.
        /// </summary>
        private class CmdParam_PM {
            public static byte[] PM = { 0x50, 0x4D };   //ピクチャーモード
            public static byte[] AN = { 0x41, 0x4E };   //アナモフィック
            public static byte[] DI = { 0x44, 0x49 };   //ダイナミックアイリス
            public static byte[] PR = { 0x50, 0x52 };   //シャープネス
            public static byte[] CL = { 0x43, 0x4C };   //明るさ
            public static byte[] CC = { 0x43, 0x43 };   //コントラスト

            public static byte[] GR = { 0x47, 0x52 };
            public static byte[] GG = { 0x47, 0x47 };
            public static byte[] GB = { 0x47, 0x42 };

            public static byte[] OR = { 0x4F, 0x52 };
            public static byte[] OG = { 0x4F, 0x47 };
            public static byte[] OB = { 0x4F, 0x42 };

            public static byte[] GT = { 0x47, 0x54 };   //ガンマ補正値
            public static byte[] FW = { 0x46, 0x57 };   //カラーフィルター
            public static byte[] FR = { 0x46, 0x52 };
            public static byte[] FG = { 0x46, 0x47 };
            public static byte[] FB = { 0x46, 0x42 };

            public static byte[] CN = { 0x43, 0x4E };
            public static byte[] BR = { 0x42, 0x52 };
            public static byte[] CO = { 0x43, 0x4F };
            public static byte[] TI = { 0x54, 0x49 };
            public static byte[] DC = { 0x44, 0x43 };
            public static byte[] RN = { 0x52, 0x4E };

            public static byte[] MN = { 0x4D, 0x4E };
            public static byte[] GC = { 0x47, 0x43 };
            public static byte[] GF = { 0x47, 0x46 };

            public static byte[] DR = { 0x44, 0x52 };
            public static byte[] DG = { 0x44, 0x47 };
            public static byte[] DB = { 0x44, 0x42 };

            public static byte[] RW = { 0x52, 0x57 };
            public static byte[] RR = { 0x52, 0x52 };
            public static byte[] RG = { 0x52, 0x47 };
            public static byte[] RB = { 0x52, 0x42 };

            public static byte[] KW = { 0x4B, 0x57 };
            public static byte[] KR = { 0x4B, 0x52 };
            public static byte[] KG = { 0x4B, 0x47 };
            public static byte[] KB = { 0x4B, 0x42 };

            public static byte[] CB = { 0x43, 0x42 };
            public static byte[] AR = { 0x41, 0x52 };
            public static byte[] AO = { 0x41, 0x4F };
            public static byte[] AY = { 0x41, 0x59 };
            public static byte[] AG = { 0x41, 0x47 };
            public static byte[] AC = { 0x41, 0x43 };
            public static byte[] AB = { 0x41, 0x42 };
            public static byte[] AM = { 0x41, 0x4D };

            public static byte[] HR = { 0x48, 0x52 };
            public static byte[] HO = { 0x48, 0x4F };
            public static byte[] HY = { 0x48, 0x59 };
            public static byte[] HG = { 0x48, 0x47 };
            public static byte[] HC = { 0x48, 0x43 };
            public static byte[] HB = { 0x48, 0x42 };
            public static byte[] HM = { 0x48, 0x4D };

            public static byte[] SR = { 0x53, 0x52 };
            public static byte[] SO = { 0x53, 0x4F };
            public static byte[] SY = { 0x53, 0x59 };
            public static byte[] SG = { 0x53, 0x47 };
            public static byte[] SC = { 0x53, 0x43 };
            public static byte[] SB = { 0x53, 0x42 };
            public static byte[] SM = { 0x53, 0x4D };

            public static byte[] LR = { 0x4C, 0x52 };
            public static byte[] LO = { 0x4C, 0x4F };
            public static byte[] LY = { 0x4C, 0x59 };
            public static byte[] LG = { 0x4C, 0x47 };
            public static byte[] LC = { 0x4C, 0x43 };
            public static byte[] LB = { 0x4C, 0x42 };
            public static byte[] LM = { 0x4C, 0x4D };

            public static byte[] CM = { 0x43, 0x4D };

            public static byte[] LA = { 0x4C, 0x41 };   //レンズアパチャー
            public static byte[] LP = { 0x4C, 0x50 };   //レーザー光量
            public static byte[] CV = { 0x43, 0x56 };   //キャリブレーション

            public static byte[] MA = { 0x4D, 0x41 };   //メモリー入力信号名
            public static byte[] US = { 0x55, 0x53 };   //ユーザーキー
            public static byte[] RP = { 0x52, 0x50 };   //設定を初期化
            public static byte[] EN = { 0x45, 0x4E };   //AUTO電源ON
            public static byte[] DY = { 0x44, 0x59 };   //ダイナミックコントラスト

            public static byte[] ST = { 0x53, 0x54 };   //スルーモード
            public static byte[] ME = { 0x4D, 0x45 };   //テストパターン機能

            public static byte[] GM = { 0x47, 0x4D };   //ガンマ選択

            public static byte[] LL = { 0x4C, 0x4C };   //レーザーモード

            public static byte[] TM = { 0x54, 0x4D };   //温度検出
            public static byte[] TL = { 0x54, 0x4C };   //温度警告
            public static byte[] BN = { 0x42, 0x4E };
            public static byte[] QN = { 0x51, 0x4E };
        };

        /// <summary>
        /// NOT_SENSOR (-1) marks the absence of a sensor. Every other member has an explicit value
        /// from 0 to 9, so reordering members does not change their numbers.
        /// </summary>
        public enum SensorType : int {
            NOT_SENSOR = -1,
            SPYDER3 = 0,
            SPYDER4 = 1,
            COLORMUNKI = 2,
            I1PRO = 3,
            CL200 = 4,
            CS1000 = 5,
            CS2000 = 6,
            SPYDER5 = 7,
            SPYDERX = 8,
            SPYDERX2 = 9
        };
        /// <summary>
        /// NULL (-1) sits below SUCCESS (0). The failure codes follow in order from 1 (TIMEOUT) to
        /// 5 (NOT_SETCOMMAND).
        /// </summary>
        public enum ErrorCode : int {
            NULL = -1,
            SUCCESS = 0,                                        //正常終了
            TIMEOUT,                                            //応答タイムアウト
            DISCONNECT,                                         //切断
            NOT_RESPONSE,                                       //レスポンスナシ
            GET_ERRORCODE,                                      //エラーコードあり

            NOT_SETCOMMAND,                                     //指定したADJパラメータは、設定できないコマンド

        };
        //--------------------------------------
        public enum ProjectorType : int {
            /// <summary>
            /// OTHER is 0 and X75 is fixed at 1, and the rest count up from there. ZP, which
            /// setDynamic_OFF tests for its iris branch, is therefore 13.
            /// </summary>
            OTHER = 0,                                          //その他
            X75 = 1,                                            //X75用
            X500,                                               //X500用
            X700,                                               //X700用
            X550,                                               //X700以外用
            X750,                                               //X750用
            ZEUS_Z1,                                            //XR-M700取説の機種用
            NX9,                                                //NX9用
            NX7,                                                //NX7用
            NX5,                                                //NX5用
            ZH,                                                 //X570
            ZM,                                                 //X480
            ZL,                                                 //FL9000U
            ZP,                                                 //XR-Z800
        };
        //--------------------------------------

        ///CALCTYPE
        public enum CalcType : int {
            /// <summary>
            /// Values run from 0 (CIE_XY) to 8 (GAMMA26) in declaration order.
            /// </summary>
            CIE_XY = 0,
            BLACK_BODY_RADIATION,
            REC709,
            DCI,
            ADOBERGB,
            SRGB,
            COLORTEMP,
            GAMMA22,
            GAMMA26
        }
        ///SourceType
        public enum SourceType : int{
	        /// <summary>
	        /// Numbered in order from NOSIG (0) to _OTHER (10). _2D4K50Hz sits between the 4K 24 Hz
	        /// entry and the 8K entries, so it is 7 and _2D8K60Hz is 8.
	        /// </summary>
	        NOSIG = 0,
	        _2D60Hz,
	        _2D24Hz,
	        _3D60Hz,
	        _3D24Hz,
	        _2D4K60Hz,
	        _2D4K24Hz,
            _2D4K50Hz,
            _2D8K60Hz,
	        _2D8K24Hz,
	        _OTHER
        };
        /// <summary>
        //measureType
        /// </summary>
        public enum measureType : int {
            FRONT_LUX = 0,
            BACK_XYZ
        }
        /// <summary>
        /// rcv_status: set by the CmdProc callbacks (AppControl.ReceiveAndCommands.cs), read after each wait.
        /// </summary>
        public enum ReceiveStatus : int {
            /// <summary>
            /// STATE_NONE (-1) lies below every real outcome. STATE_SUCCESS is 0 and the other
            /// states follow as 1 to 3.
            /// </summary>
            STATE_NONE = -1,
            STATE_SUCCESS = 0,
            STATE_ERRORCODE,
            STATE_TIMEOUT,
            STATE_CLOSED
        }
        /// <summary>
        /// focusForm values (TopMenu sets 0..7); 0 is the top menu.
        /// </summary>
        public enum FOCUS_FORM : int {
            TOPFORM = 0
        }
        public enum formIndex : int {
            MAIN = 0
        }
        /// <summary>
        /// gammaCalibType: 0 normal, 1 speed, 2 quality (settingMenu).
        /// </summary>
        public enum GAMMA_CALIB_TYPE : int {
            CALIB_FULL = 0,
            CALIB_LIGHT,
            CALIB_MODERATE
        }
        /// <summary>
        /// getPctAdjParam codes: the value is the case number of its switch. getPctAdjParam()
        /// reads every code up to COLOR_PROFILE, the last picture setting setTarget shows: the
        /// cine filter, which code 7 derives from the picture mode and the colour profile.
        /// </summary>
        public enum PCT_PARAM : byte {
            /// <summary>
            /// CM_DRIVE is set to 4 and the next three count on from it. LENS_APERTURE is 5, the
            /// code BackAutoTrans passes to setPctAdjParam, LAMP_POWER is 6 and COLOR_PROFILE is 7.
            /// Codes 1 to 3 have no name in this enum.
            /// </summary>
            PICTURE_MODE = 0,
            CM_DRIVE = 4,
            LENS_APERTURE,
            LAMP_POWER,
            COLOR_PROFILE
        }
        /// <summary>
        //h_ColorProf
        /// </summary>
        public struct h_ColorProf {
            public byte[] year;				//date
            public byte[] month;
            public byte[] day;
            public byte[] author;
            public byte[] model_name;		//model_name
            public byte[] profile_name;
            public byte[] major_ver;
            public byte[] minor_ver;
            public byte[] filter_type;
            public byte[] description;

            /// <summary>
            /// The constructor allocates every array field. A struct made with new h_ColorProf() or
            /// default instead leaves all of them null.
            /// </summary>
            public h_ColorProf (int i) {
                // Encoding.ASCII turns any non-ASCII character in the resource strings into a '?'
                // byte.
                byte[] tmp1 = System.Text.Encoding.ASCII.GetBytes(AppCtrl.Properties.Resources.str_maker);
                byte[] tmp2 = System.Text.Encoding.ASCII.GetBytes(AppCtrl.Properties.Resources.str_model_name);
                byte[] tmp3 = System.Text.Encoding.ASCII.GetBytes(AppCtrl.Properties.Resources.str_profile_name);
                // Each date part is a two-byte array.
                year = new byte[2];
                month = new byte[2];
                day = new byte[2];
                author = new byte[AUTHOR_LENGTH];
                // The array allocated on the line above is replaced by the bytes of the resource
                // string, so author's length follows that string and not AUTHOR_LENGTH. model_name
                // and profile_name below end up the same way, taking the lengths of their resource
                // strings rather than NAME_LENGTH or SN_NUM.
                this.author = tmp1;
                model_name = new byte[NAME_LENGTH];
                this.model_name = tmp2;
                profile_name = new byte[SN_NUM];
                this.profile_name = tmp3;
                // The version fields start as fixed two-byte values, filter_type is one byte and
                // description is 42 bytes.
                major_ver = new byte[] { 0x30, 0x31 };
                minor_ver = new byte[] { 0x30, 0x30 };
                filter_type = new byte[1];
                description = new byte[42];
            }
        };
        /// <summary>
        ///h_CalibLog
        /// </summary>
        public struct h_CalibLog {
            public byte[] year;				//date
            public byte[] month;
            public byte[] day;
            public byte[] model_name;		//model_name
            public byte[] serial_num;		//serial_num
            public byte[] m2_bank;
            public byte[] p1_bank;
            public byte[] gamma_step;
            public byte[] color_level;

            /// <summary>
            /// Follows the same pattern as h_ColorProf. model_name takes the resource string's
            /// bytes, serial_num is 8 bytes, and the two bank fields, gamma_step and color_level
            /// are one byte each.
            /// </summary>
            public h_CalibLog (int i) {
                byte[] tmp2 = System.Text.Encoding.ASCII.GetBytes(AppCtrl.Properties.Resources.str_model_name);
                year = new byte[2];
                month = new byte[2];
                day = new byte[2];
                model_name = new byte[NAME_LENGTH];
                this.model_name = tmp2;
                serial_num = new byte[8];
                m2_bank = new byte[1];
                p1_bank = new byte[1];
                gamma_step = new byte[1];
                color_level = new byte[1];
            }
        };
        /// <summary>
        ///h_CalibData
        /// </summary>
        public struct h_CalibData {
            public byte[] year;				//date
            public byte[] month;
            public byte[] day;
            public byte[] model_name;		//model_name
            public byte[] serial_num;		//serial_num
            public byte[] m2_bank;
            public byte[] p1_bank;
            public byte[] m2_bank_flag;

            /// <summary>
            /// Matches h_CalibLog except that a four-byte m2_bank_flag replaces gamma_step and
            /// color_level.
            /// </summary>
            public h_CalibData (int i) {
                byte[] tmp2 = System.Text.Encoding.ASCII.GetBytes(AppCtrl.Properties.Resources.str_model_name);
                year = new byte[2];
                month = new byte[2];
                day = new byte[2];
                model_name = new byte[NAME_LENGTH];
                this.model_name = tmp2;
                serial_num = new byte[8];
                m2_bank = new byte[1];
                p1_bank = new byte[1];
                m2_bank_flag = new byte[4];
            }
        };

        /// <summary>
        /// 投写機調整用パラメータ管理
        /// </summary>
        public struct EnvParam {
            /// <summary>
            /// None of these byte-array fields is allocated in the struct, so each one stays null
            /// until it is assigned.
            /// </summary>
            public byte[] PMPM;
            public byte[] PMPR;
            public byte[] PMCL;
            public byte[] PMCC;

            public byte[] PMGR;
            public byte[] PMGG;
            public byte[] PMGB;

            public byte[] PMOR;
            public byte[] PMOG;
            public byte[] PMOB;

            public byte[] PMGT;			//ガンマ補正値

            public byte[] PMFW;			//カラーフィルター
            public byte[] PMFR;
            public byte[] PMFG;
            public byte[] PMFB;

            public byte[] PMCN;			//暗部ディテールエンハンサー
            public byte[] PMBR;			//輝度信号とクロマ信号の遅延
            public byte[] PMCO;			//リアル4Kクリエーション
            public byte[] PMTI;
            public byte[] PMRN;			//ファインコントラストエンハンサー

            public byte[] PMMN;			//階調の滑らかさ
            public byte[] PMGC;
            public byte[] PMGF;

            public byte[] PMDR;
            public byte[] PMDG;
            public byte[] PMDB;

            public byte[] PMRW;
            public byte[] PMRR;
            public byte[] PMRG;
            public byte[] PMRB;

            public byte[] PMKW;
            public byte[] PMKR;
            public byte[] PMKG;
            public byte[] PMKB;

            public byte[] PMAR;
            public byte[] PMAO;
            public byte[] PMAY;
            public byte[] PMAG;
            public byte[] PMAC;
            public byte[] PMAB;
            public byte[] PMAM;

            public byte[] PMHR;
            public byte[] PMHO;
            public byte[] PMHY;
            public byte[] PMHG;
            public byte[] PMHC;
            public byte[] PMHB;
            public byte[] PMHM;

            public byte[] PMSR;
            public byte[] PMSO;
            public byte[] PMSY;
            public byte[] PMSG;
            public byte[] PMSC;
            public byte[] PMSB;
            public byte[] PMSM;

            public byte[] PMLR;
            public byte[] PMLO;
            public byte[] PMLY;
            public byte[] PMLG;
            public byte[] PMLC;
            public byte[] PMLB;
            public byte[] PMLM;

            public byte[] PMCM;

            public byte[] PMLA;			//レンズアパチャー
            public byte[] PMLP;			//レーザー光量
            public byte[] PMCV;			//キャリブレーション

            public byte[] PMRP;			//設定を初期化
            public byte[] PMEN;			//AUTO電源ON
            public byte[] PMDY;			//ダイナミックコントラスト

            public byte[] PMST;			//スルーモード
            public byte[] PMME;			//テストパターン機能

            public byte[] PMGM;			//ガンマ選択

            public byte[] PMLL;			//レーザーモード

            public byte[] PMTM;			//温度検出
            public byte[] PMTL;			//温度警告

        };
        /// <summary>
        /// 投写機調整用パラメータ[ユーザアドオン対応]
        /// </summary>
        public struct EnvSetParam {
            /// <summary>
            /// The fields line up in order with EnvItemType: pictureMode with PM, pictureTone with
            /// PT, darkLevel with AD, brightLevel with LM and color with CM.
            /// </summary>
            public byte[] pictureMode;
            public byte[] pictureTone;
            public byte[] darkLevel;
            public byte[] brightLevel;
            public byte[] color;
        };
        /// <summary>
        /// 投写機調整用パラメータ[テレビモード対応機種用]管理
        /// </summary>
        public struct OSDParam {
            /// <summary>
            /// Every field except ldCurrent is a byte array that stays null until filled. The
            /// methods below read and write pictureMode, colorProfile, contentType, dynamicIris and
            /// lensAperture by these names through adjParam.
            /// </summary>
            public byte[] pictureMode;
            public byte[] colorProfile;
            public byte[] colorTemp;
            public byte[] gamma;
            public byte[] cmdrive;
            public byte[] lensAperture;
            public byte[] lampPower;
            public byte[] ldCurrentLEO3Kai2;
            public byte[] cineFilter;
            public byte[] dynamicIris;
            public byte[] gammaCalibResult;
            public byte[] lowLatency;
            public int ldCurrent;

            public byte[] contentType;
            public byte[] auto_value_ctype;
            public byte[] auto_value_cpro;
        };
        /// <summary>
        /// 投写機調整用パラメータ[テレビモード対応機種用]管理(依頼書1.2.5章対応)
        /// </summary>
        public struct OSDName {
            /// <summary>
            /// Holds most OSDParam settings as strings, but lensAperture is an int here. It has no
            /// counterpart to ldCurrent, ldCurrentLEO3Kai2, lowLatency, auto_value_ctype or
            /// auto_value_cpro.
            /// </summary>
            public string pictureMode;
            public string colorProfile;
            public string colorTemp;
            public string gamma;
            public string cmdrive;
            public int lensAperture;
            public string lampPower;
            public string cineFilter;
            public string dynamicIris;
            public string gammaCalibResult;
            public string contentType;
        };

        /// <summary>
        /// With flg true the method saves one setting and turns it off; with flg false it restores
        /// that setting. On b_leo3_lazor_flag models the setting is the dynamic control status,
        /// held in dynamic_ctrl_status_before. Otherwise it is the dynamic iris, handled only on ZP
        /// projectors and held in dynamic_iris_status_before. A value is stored only when it was
        /// nonzero, so a second call with true keeps the first value.
        /// </summary>
        public void setDynamic_OFF(Boolean flg) {

            if (flg) {
                if (b_leo3_lazor_flag) {
                    // add 20160926
                    if (b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2) {
                        // NEXTE対応
                        Program.mainCtrl.getPctAdjParam((byte)9);
                    } else {
                        Program.mainCtrl.getPctAdjParam((byte)6);
                    }
                    // The status is read and switched off only while nothing is saved. A status of
                    // 0 is neither changed nor saved, so the restore path later finds -1 and skips
                    // it.
                    if (-1 == Program.mainCtrl.dynamic_ctrl_status_before) {
                        int status = 0;
                        Program.mainCtrl.getDynamicCtrlStatus(out status);
                        if (0 != status) {
                            Program.mainCtrl.setDynamicCtrlStatus(0);
                            Program.mainCtrl.dynamic_ctrl_status_before = status;
                        }
                    }

                } else {
                    if (AppControl.ProjectorType.ZP == Program.mainCtrl.PJ_Type) {
                        // Uses the same -1 guard for the iris. getLensApertureStatus is called
                        // first, and then adjParam.dynamicIris is read as ASCII text.
                        if (-1 == Program.mainCtrl.dynamic_iris_status_before) {
                            // アイリスOFF対応
                            Program.mainCtrl.getLensApertureStatus();
                            string valueString = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.dynamicIris);
                            // Comparing strings with != compares their text, so any value other
                            // than exactly "0", including "00", counts as on. int.Parse then needs
                            // decimal digits and throws on any other text.
                            if ("0" != valueString) {
                                Program.mainCtrl.setDynamicIrisStatus(0);
                                int value = int.Parse(valueString);
                                Program.mainCtrl.dynamic_iris_status_before = value;
                            }
                        }
                    }
                }
            } else {
                // Writes the saved value back only if one was saved, then resets the marker to -1
                // so a second restore does nothing.
                if (b_leo3_lazor_flag) {
                    if (Program.mainCtrl.dynamic_ctrl_status_before != -1) {
                        Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                        Program.mainCtrl.dynamic_ctrl_status_before = -1;
                    }
                } else {
                    // This branch runs for every non-LEO3 model, but only ZP ever saves an iris
                    // value, so on other models the marker is -1 and nothing is written.
                    if (Program.mainCtrl.dynamic_iris_status_before != -1) {
                        // アイリスON対応
                        Program.mainCtrl.setDynamicIrisStatus(Program.mainCtrl.dynamic_iris_status_before);
                        Program.mainCtrl.dynamic_iris_status_before = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Saves a set of picture-processing settings and replaces them with fixed values, each in
        /// its own *_before field that BackAutoTrans reads. OkVersionKai models handle content
        /// type, the Filmmaker mode setting (OkVersionLEO3Kai only), colour profile and an HDR
        /// setting chosen by picType. Other models handle the HDR10 and HLG picture modes. Each
        /// setting is touched only while its marker is -1.
        /// </summary>
        public void NotAutoTrans() {
            // Becomes true once a content-type or Filmmaker change has been written, and only then
            // does the picture-mode check further down run.
            bool calling_set = false;
            // add Auto変換を自動設定する必要性 20160919
            Program.mainCtrl.getPctAdjParam((byte)AppCtrl.AppControl.EnvCmdType.PM);
            // The picture mode is taken on every call, unlike the other saved values, so a second
            // call replaces it with whatever pictureMode holds at that moment.
            Program.mainCtrl.picturemode_before = Program.mainCtrl.adjParam.pictureMode;
            if (Program.mainCtrl.OkVersionKai) {
                byte picType;
                // コンテンツタイプ
                if (-1 == Program.mainCtrl.contettype_before) {
                    // After code 8 is requested, adjParam.contentType is parsed as hexadecimal
                    // text, and only a value of 0 leads to a change. In that case 0 is saved and
                    // setAutoTrans is called with getAutoTrans_Ctype's value and selector 1.
                    // Non-numeric text or a nonzero value leaves the marker at -1.
                    Program.mainCtrl.getPctAdjParam((byte)8);
                    string valueString = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.contentType);
                    int value = 0;
                    if (int.TryParse(valueString, System.Globalization.NumberStyles.AllowHexSpecifier, null, out value)
                        && 0==value) {
                        Program.mainCtrl.contettype_before = value;
                        int value2;
                        Program.mainCtrl.getAutoTrans_Ctype(out value2);
                        Program.mainCtrl.setAutoTrans(value2, 1);
                        calling_set = true;
                    }
                }
                if (Program.mainCtrl.OkVersionLEO3Kai) {
                    // A nonzero Filmmaker mode setting is saved and then overwritten with 0. A
                    // value of 0 is neither saved nor changed.
                    if (-1 == Program.mainCtrl.filmmakersetting_before) {
                        int value3;
                        Program.mainCtrl.getFilmmakerModeSetting(out value3);
                        if (0 != value3) {
                            Program.mainCtrl.filmmakersetting_before = value3;
                            Program.mainCtrl.setFilmmakerModeSetting(0);
                            calling_set = true;
                        }
                    }
                }

                // 正しいPMを再設定
                if (calling_set) {
                    // After those writes PM is read again. If pictureMode no longer holds the
                    // saved picturemode_before, the saved value is put back into adjParam and
                    // written with setPctAdjParam.
                    Program.mainCtrl.getPctAdjParam((byte)AppCtrl.AppControl.EnvCmdType.PM);
                    if (null != Program.mainCtrl.picturemode_before
                        && Program.mainCtrl.picturemode_before != Program.mainCtrl.adjParam.pictureMode) {
                        Program.mainCtrl.adjParam.pictureMode = Program.mainCtrl.picturemode_before;
                        Program.mainCtrl.setPctAdjParam((byte)AppCtrl.AppControl.EnvCmdType.PM);
                    }
                }

                // カラープロファイル
                getPicModeFAHDR(out picType);
                // picType comes from getPicModeFAHDR, and the colour profile is handled only when
                // picType is neither 2 nor 3. After code 1 is requested, adjParam.colorProfile is
                // parsed as hex; text "26" gives 38, the only value that is saved and replaced
                // through setAutoTrans with selector 2.
                if (-1 == Program.mainCtrl.colorprofile_before) {
                    if (2 != picType
                        && 3 != picType
                        ) {
                        Program.mainCtrl.getPctAdjParam((byte)1);
                        string valueString = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorProfile);
                        int value = 0;
                        if (int.TryParse(valueString, System.Globalization.NumberStyles.AllowHexSpecifier, null, out value)
                            && 38 == value) {
                            Program.mainCtrl.colorprofile_before = value;
                            int value2;
                            Program.mainCtrl.getAutoTrans_Cpro(out value2);
                            Program.mainCtrl.setAutoTrans(value2, 2);
                        }
                    }
                }

                // HDRプロセッシング
                if (1 == picType) {
                    if (-1 == Program.mainCtrl.hdrprocessing_before) {
                        byte[] hdrprocessing_tmp;
                        getHdrprocessing(out hdrprocessing_tmp);
                        Program.mainCtrl.hdrprocessing_before = hdrprocessing_tmp[0];
                        byte[] hdrprocessing = new byte[] { 0x31 };
                        setHdrProcessing(hdrprocessing);
                    }
                }
                else if (2 == picType) {
                    // HDR10プラス
                    if (-1 == Program.mainCtrl.hdr10p_value_before) {
                        // For picType 2, register 86 is set to 1 before register 87 is read and
                        // saved, and then 87 is cleared to 0. BackAutoTrans undoes these writes in
                        // reverse order.
                        setDDRegister_leo3(0, 86, 1, true);
                        byte hdr10p_value_before_tmp;
                        getDDRegister_leo3(0, 87, out hdr10p_value_before_tmp);
                        Program.mainCtrl.hdr10p_value_before = hdr10p_value_before_tmp;
                        setDDRegister_leo3(0, 87, 0, true);
                    }
                }
                else if (3 == picType) {
                    // For picType 3, HDR processing is saved and overridden only when
                    // getAutoTrans_Ctype reports 3.
                    int ctype;
                    Program.mainCtrl.getAutoTrans_Ctype(out ctype);
                    if (3 == ctype && -1 == Program.mainCtrl.hdrprocessing_before) {
                        byte[] hdrprocessing_tmp;
                        getHdrprocessing(out hdrprocessing_tmp);
                        Program.mainCtrl.hdrprocessing_before = hdrprocessing_tmp[0];
                        byte[] hdrprocessing = new byte[] { 0x31 };
                        setHdrProcessing(hdrprocessing);
                    }
                }
            } else {
                // HDR10
                if (-1 == Program.mainCtrl.hdr10_picturemode_before) {
                    // On models without OkVersionKai, a nonzero HDR10 picture mode is saved and
                    // set to 0. A value of 0 leaves the marker at -1, and the HLG block below
                    // follows the same rule.
                    int value = 0;
                    Program.mainCtrl.getHDR10PictureMode(out value);
                    if (0 != value) {
                        Program.mainCtrl.setHDR10PictureMode(0);
                        Program.mainCtrl.hdr10_picturemode_before = value;
                    }
                }
                // HLG
                if (-1 == Program.mainCtrl.hlg_picturemode_before) {
                    int value = 0;
                    Program.mainCtrl.getHLGPictureMode(out value);
                    if (0 != value) {
                        Program.mainCtrl.setHLGPictureMode(0);
                        Program.mainCtrl.hlg_picturemode_before = value;
                    }
                }
            }
        }

        /// <summary>
        /// Undoes NotAutoTrans for each setting that has a saved value, resetting each marker to -1
        /// or null once the value is written back. The Filmmaker setting and content type are
        /// restored first, so the picture-mode check runs after both of those writes. The method
        /// also restores lens aperture from aperture_before, which NotAutoTrans does not set.
        /// </summary>
        public void BackAutoTrans() {
            if (Program.mainCtrl.OkVersionKai) {
                // FilmmakerModeSetting
                if (Program.mainCtrl.OkVersionLEO3Kai) {
                    if (Program.mainCtrl.filmmakersetting_before != -1) {
                        Program.mainCtrl.setFilmmakerModeSetting(Program.mainCtrl.filmmakersetting_before);
                        Program.mainCtrl.filmmakersetting_before = -1;
                    }
                }
                // コンテンツタイプ
                if (Program.mainCtrl.contettype_before != -1) {
                    Program.mainCtrl.setAutoTrans(Program.mainCtrl.contettype_before, 1);
                    Program.mainCtrl.contettype_before = -1;
                }
                // PM
                if (null != Program.mainCtrl.picturemode_before) {
                    Program.mainCtrl.getPctAdjParam((byte)AppCtrl.AppControl.EnvCmdType.PM);
                    if (Program.mainCtrl.picturemode_before != Program.mainCtrl.adjParam.pictureMode) {
                        Program.mainCtrl.adjParam.pictureMode = Program.mainCtrl.picturemode_before;
                        Program.mainCtrl.setPctAdjParam((byte)AppCtrl.AppControl.EnvCmdType.PM);
                    }
                    Program.mainCtrl.picturemode_before = null;
                }

                byte picType;
                getPicModeFAHDR(out picType);
                // カラープロファイル
                if (-1 != Program.mainCtrl.colorprofile_before) {
                    if (2 != picType
                        && 3 != picType
                        ) {
                        Program.mainCtrl.setAutoTrans(Program.mainCtrl.colorprofile_before, 2);
                        Program.mainCtrl.colorprofile_before = -1;
                    }
                }


                // HDRプロセッシング
                if (1 == picType) {
                    if (-1 != Program.mainCtrl.hdrprocessing_before) {
                        // hdrprocessing_before was filled from a single byte, so casting it back
                        // to byte keeps its value.
                        byte[] hdrprocessing = new byte[]{ (byte)Program.mainCtrl.hdrprocessing_before};
                        setHdrProcessing(hdrprocessing);
                        Program.mainCtrl.hdrprocessing_before = -1;
                    }
                }
                else if (2 == picType) {
                    // HDR10プラス
                    if (-1 != Program.mainCtrl.hdr10p_value_before) {
                        // Register 87 gets its saved value before register 86 returns to 0, which
                        // reverses the order used when saving.
                        byte hdr10p_value = (byte)Program.mainCtrl.hdr10p_value_before;
                        setDDRegister_leo3(0, 87, hdr10p_value, true);
                        Program.mainCtrl.hdr10p_value_before = -1;
                        setDDRegister_leo3(0, 86, 0, true);
                    }
                }
                else if (3 == picType) {
                    if (-1 != Program.mainCtrl.hdrprocessing_before) {
                        byte[] hdrprocessing = new byte[]{ (byte)Program.mainCtrl.hdrprocessing_before};
                        setHdrProcessing(hdrprocessing);
                        Program.mainCtrl.hdrprocessing_before = -1;
                    }
                }
                // LensAperture
                if (null != Program.mainCtrl.aperture_before) {
                    Program.mainCtrl.adjParam.lensAperture = Program.mainCtrl.aperture_before;
                    // When aperture_before is not null, it is copied into adjParam and written
                    // with code 5 (PCT_PARAM.LENS_APERTURE), then cleared.
                    Program.mainCtrl.setPctAdjParam((byte)5);
                    Program.mainCtrl.aperture_before = null;
                }
            } else {
                // HDR10
                if (Program.mainCtrl.hdr10_picturemode_before != -1) {
                    // On models without OkVersionKai, the HDR10 and HLG picture modes are written
                    // back from their saved values and each marker is reset to -1.
                    Program.mainCtrl.setHDR10PictureMode(Program.mainCtrl.hdr10_picturemode_before);
                    Program.mainCtrl.hdr10_picturemode_before = -1;
                }
                // HLG
                if (Program.mainCtrl.hlg_picturemode_before != -1) {
                    Program.mainCtrl.setHLGPictureMode(Program.mainCtrl.hlg_picturemode_before);
                    Program.mainCtrl.hlg_picturemode_before = -1;
                }
            }
        }
    };
};
