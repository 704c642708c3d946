/*
 * Shows the result of a flare measurement on a form and lets the user send adjusted picture
 * settings to the projector. On load, Program.mainCtrl.calcEnvParam supplies a flare level and
 * four signed offsets, which the form shows. A worker thread then reads the current settings into
 * envOriginParam and mirrors them on the sliders. Clicking OK_CANCEL toggles onCalc, builds
 * envCalcParam from the recorded origin values plus the offsets, clamped to per-item limits, and
 * starts a second thread that calls setEnvParam with onCalc as its flag. Worker threads reach the
 * controls only through Invoke, and click_flag blocks further clicks until a thread finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Network_Library;
using static Network_Library.CmdProc;

namespace AppCtrl
{
    public partial class envResult : Form
    {
        /// <summary>
        /// Placement of the picture mode drop-down list. Its height is LIST_SIZEOFF pixels per
        /// item, so pictureMode_textBase_DClk sizes it from the item count instead of using the
        /// designer size.
        /// </summary>
        private const int LIST_LOCATE1X = 690;
        private const int LIST_LOCATE1Y = 250;
        private const int LIST_SIZEX = 75;
        private const int LIST_SIZEOFF = 15;

        /// <summary>
        /// Clamp limits used only by offsetEnvParam. Each item's origin value plus its offset is
        /// forced into the range minus limit to plus limit: ±16 for picture tone, ±7 for the dark
        /// and bright levels, and ±50 for color.
        /// </summary>
        private const short PT_LIMITP = 16;
        private const short PT_LIMITM = (-1) * PT_LIMITP;
        private const short DL_LIMITP = 7;
        private const short DL_LIMITM = (-1) * DL_LIMITP;
        private const short BL_LIMITP = 7;
        private const short BL_LIMITM = (-1) * BL_LIMITP;
        private const short CL_LIMITP = 50;
        private const short CL_LIMITM = (-1) * CL_LIMITP;

        /// <summary>
        /// True once the adjusted values have been sent, so OK_CANCEL shows cancel.
        /// OK_CANCEL_MouseUp flips it before each send, and menuList_SelectedIndexChanged resets it
        /// to false.
        /// </summary>
        private bool onCalc;
        /// <summary>
        /// Signed offsets returned through the out parameters of calcEnvParam in envResult_Load.
        /// offsetEnvParam adds them to the origin values, and the load handler shows them with an
        /// explicit sign.
        /// </summary>
        private short offset_pt_val;
        private short offset_dl_val;
        private short offset_bl_val;
        private short offset_cl_val;
        /// <summary>
        /// Flare ratio from calcEnvParam. It is shown as a percentage after multiplying by 100, and
        /// exactly zero is shown as below 0.1%.
        /// </summary>
        private double flare_val;

        /// <summary>
        /// Values read from the projector, kept as the base for offsetEnvParam. setOSDVal records
        /// them only when called with false, that is, after reading envOriginParam, so showing the
        /// adjusted values never overwrites them.
        /// </summary>
        private short ptOriginVal;
        private short dlOriginVal;
        private short blOriginVal;
        private short clOriginVal;

        /// <summary>
        /// Re-entry guard for the OK_CANCEL and totop clicks. It is set when a click is accepted
        /// and cleared at the end of doGetEnvParam or doSetEnvParam, so a second click while a
        /// worker runs is ignored.
        /// </summary>
        private bool click_flag;

        /// <summary>
        /// Worker threads for the read and the write. They are kept so envResult_FormClosing can
        /// abort any that were started; each click or list choice replaces the reference with a new
        /// thread.
        /// </summary>
        private Thread getEnvParamThread;
        private Thread setEnvParamThread;

        /// <summary>
        /// Picture mode codes stored into envOriginParam.pictureMode or envCalcParam.pictureMode by
        /// getOSDVal and menuList_SelectedIndexChanged. setOSDVal reads the field back with
        /// ASCII.GetString and matches the same two-character codes, so each array is used with the
        /// switch case that has the same suffix.
        /// </summary>
        private byte[] param00 = { 0x30, 0x30 };
        private byte[] param01 = { 0x30, 0x31 };
        private byte[] param02 = { 0x30, 0x32 };
        private byte[] param03 = { 0x30, 0x33 };
        private byte[] param04 = { 0x30, 0x34 };
        private byte[] param05 = { 0x30, 0x35 };
        private byte[] param06 = { 0x30, 0x36 };
        private byte[] param07 = { 0x30, 0x37 };
        private byte[] param08 = { 0x30, 0x38 };
        private byte[] param09 = { 0x30, 0x39 };
        private byte[] param0A = { 0x30, 0x41 };
        private byte[] param0B = { 0x30, 0x42 };
        private byte[] param0C = { 0x30, 0x43 };
        private byte[] param0D = { 0x30, 0x44 };
        private byte[] param0E = { 0x30, 0x45 };
        private byte[] param0F = { 0x30, 0x46 };
        private byte[] param10 = { 0x31, 0x30 };
        private byte[] param11 = { 0x31, 0x31 };
        private byte[] param12 = { 0x31, 0x32 };
        private byte[] param13 = { 0x31, 0x33 };
        private byte[] param14 = { 0x31, 0x34 };
        private byte[] param15 = { 0x31, 0x35 };
        private byte[] param16 = { 0x31, 0x36 };

        private byte[] param0 = { 0x30 };
        private byte[] param1 = { 0x31 };
        private byte[] param2 = { 0x32 };
        private byte[] param3 = { 0x33 };
        private byte[] param4 = { 0x34 };
        private byte[] param5 = { 0x35 };
        private byte[] param6 = { 0x36 };
        private byte[] param7 = { 0x37 };
        private byte[] param8 = { 0x38 };
        private byte[] param9 = { 0x39 };
        private byte[] paramA = { 0x41 };
        private byte[] paramB = { 0x42 };
        private byte[] paramC = { 0x43 };
        private byte[] paramD = { 0x44 };
        private byte[] paramE = { 0x45 };
        private byte[] paramF = { 0x46 };

        /// <summary>
        /// Builds the form and replaces the designer's placeholder texts with localized strings
        /// from Program.mainCtrl.rm. It also starts with no send done and clicks allowed.
        /// </summary>
        public envResult()
        {
            // Must run first, because the labels given localized text below are created here.
            // Before it runs, those fields are null.
            this.InitializeComponent();

            this.onCalc = false;
            this.click_flag = false;

            this.Title.Text = Program.mainCtrl.rm.GetString("str_title_envResult");
            this.Wizard.Text = Program.mainCtrl.rm.GetString("str_wizard_envResult");

            this.env_flare_name.Text = Program.mainCtrl.rm.GetString("str_envResult_0");
            this.pt_offset_name.Text = Program.mainCtrl.rm.GetString("str_envResult_1");
            this.dl_offset_name.Text = Program.mainCtrl.rm.GetString("str_envResult_2");
            this.bl_offset_name.Text = Program.mainCtrl.rm.GetString("str_envResult_3");
            this.color_offset_name.Text = Program.mainCtrl.rm.GetString("str_envResult_4");
            this.offset_name.Text = Program.mainCtrl.rm.GetString("str_envResult_5");
        }

        //　ボタン無効化。
        private void onEnabled(bool sw)
        {
            // Enabling lets the user act only on pictureMode and OK_CANCEL. The four sliders stay
            // disabled in both branches, so they show values and are never edited here. Only this
            // branch calls Invalidate to repaint the form.
            if (sw)
            {
                this.pictureMode.Enabled = true;
                this.sldr_pictureToneW.Enabled = false;
                this.sldr_darkLevel.Enabled = false;
                this.sldr_brightLevel.Enabled = false;
                this.sldr_color.Enabled = false;
                this.OK_CANCEL.Enabled = true;
                this.Invalidate();
            }
            else
            {
                // Used while a worker thread talks to the projector and while the picture mode
                // list is open, so no second request can start.
                this.pictureMode.Enabled = false;
                this.sldr_pictureToneW.Enabled = false;
                this.sldr_darkLevel.Enabled = false;
                this.sldr_brightLevel.Enabled = false;
                this.sldr_color.Enabled = false;
                this.OK_CANCEL.Enabled = false;
            }
        }

        // ローディングをラベルに表示する。
        private void swLoadingLabel(bool sw)
        {
            // Toggles the loading label that the designer places over the middle of the form. The
            // worker threads call it through Invoke around each network step.
            if (sw)
            {
                this.loading_label.Visible = true;
            }
            else
            {
                this.loading_label.Visible = false;
            }
        }

        //　スイッチをキャンセルにする。
        private void swOKCancel()
        {
            // The button shows cancel after the adjusted values have been sent (onCalc true) and
            // ok otherwise. changeImageType then redraws it in its normal state for the new type.
            if (this.onCalc)
            {
                this.OK_CANCEL.SwitchType = Icon_Library.Switch.SwType.cancel;
            }
            else
            {
                this.OK_CANCEL.SwitchType = Icon_Library.Switch.SwType.ok;
            }
            this.OK_CANCEL.changeImageType(Icon_Library.Switch.ImageType.normal);
        }

        //　OSDの初期値を設定。
        private void setOSDVal(bool sw)
        {
            // Copies one parameter set onto the screen: with sw false it reads envOriginParam and
            // records the origin values, and with sw true it reads envCalcParam. A null field
            // becomes an empty string, which later shows as "-" for the mode and as 0 for a
            // slider.
            string OSDpictureMode;
            string OSDpictureTone;
            string OSDdarkLevel;
            string OSDbrightLevel;
            string OSDcolor;

            //------------------------ 変更前に戻す時 -------------------------//
            if (!sw)
            {
                // Origin branch, used after a read from the projector and when a send is
                // cancelled, so the sliders show the projector's own values.
                if (Program.mainCtrl.envOriginParam.pictureMode != null)
                {
                    OSDpictureMode = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envOriginParam.pictureMode);
                }
                else
                {
                    OSDpictureMode = "";
                }

                if (Program.mainCtrl.envOriginParam.pictureTone != null)
                {
                    OSDpictureTone = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envOriginParam.pictureTone);
                }
                else
                {
                    OSDpictureTone = "";
                }

                if (Program.mainCtrl.envOriginParam.darkLevel != null)
                {
                    OSDdarkLevel = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envOriginParam.darkLevel);
                }
                else
                {
                    OSDdarkLevel = "";
                }

                if (Program.mainCtrl.envOriginParam.brightLevel != null)
                {
                    OSDbrightLevel = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envOriginParam.brightLevel);
                }
                else
                {
                    OSDbrightLevel = "";
                }

                if (Program.mainCtrl.envOriginParam.color != null)
                {
                    OSDcolor = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envOriginParam.color);
                }
                else
                {
                    OSDcolor = "";
                }
            }

            //------------------------- 変更後にする時 -------------------------//
            else
            {
                // Adjusted branch, used by doSetEnvParam when onCalc is true. The sliders then
                // show the clamped values that offsetEnvParam wrote.
                if (Program.mainCtrl.envCalcParam.pictureMode != null)
                {
                    OSDpictureMode = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envCalcParam.pictureMode);
                }
                else
                {
                    OSDpictureMode = "";
                }

                if (Program.mainCtrl.envCalcParam.pictureTone != null)
                {
                    OSDpictureTone = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envCalcParam.pictureTone);
                }
                else
                {
                    OSDpictureTone = "";
                }

                if (Program.mainCtrl.envCalcParam.darkLevel != null)
                {
                    OSDdarkLevel = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envCalcParam.darkLevel);
                }
                else
                {
                    OSDdarkLevel = "";
                }

                if (Program.mainCtrl.envCalcParam.brightLevel != null)
                {
                    OSDbrightLevel = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envCalcParam.brightLevel);
                }
                else
                {
                    OSDbrightLevel = "";
                }

                if (Program.mainCtrl.envCalcParam.color != null)
                {
                    OSDcolor = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.envCalcParam.color);
                }
                else
                {
                    OSDcolor = "";
                }
            }

            //---
            switch (OSDpictureMode)
            {
                // Maps the two-character code to the label shown in pictureMode. Several codes
                // share "-", and getOSDVal maps "-" back to param05 only, so the round trip is
                // one-way for those codes.
                case "00":
                    this.pictureMode.WindowText = "Film";
                    break;

                case "01":
                    this.pictureMode.WindowText = "Cinema";
                    break;

                case "02":
                    this.pictureMode.WindowText = "Animation";
                    break;

                case "03":
                    this.pictureMode.WindowText = "Natural";
                    break;

                case "04":
                    // Code "04" has a different label per projector: "HDR" on ZEUS_Z1, "HDR10" on
                    // the NX and Z models, and "Stage" on all others.
                    // menuList_SelectedIndexChanged maps all three labels back to param04.
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        this.pictureMode.WindowText = "HDR";
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5 ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                    {
                        this.pictureMode.WindowText = "HDR10";
                    }
                    else
                    {
                        this.pictureMode.WindowText = "Stage";
                    }
                    break;

                case "05":
                    this.pictureMode.WindowText = "-";
                    break;

                case "06":
                    this.pictureMode.WindowText = "THX";
                    break;

                case "07":
                    this.pictureMode.WindowText = "-";
                    break;

                case "08":
                    this.pictureMode.WindowText = "-";
                    break;

                case "09":
                    this.pictureMode.WindowText = "-";
                    break;

                case "0A":
                    this.pictureMode.WindowText = "-";
                    break;

                case "0B":
                case "18":
                case "19":
                    // These three codes show "3D" on X75, "4K 50/60p" on the X700/X500/X750/X550
                    // group, and "-" on the Z, ZEUS_Z1 and NX groups. For any other PJ_Type no
                    // branch matches, and WindowText keeps whatever it showed before.
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                    {
                        this.pictureMode.WindowText = "3D";
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700 ||
                        Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500 ||
                        Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 ||
                        Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
                    {
                        this.pictureMode.WindowText = "4K 50/60p";
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                    {
                        this.pictureMode.WindowText = "-";
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 ||
                    Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        this.pictureMode.WindowText = "-";
                    }
                    break;

                case "0C":
                    this.pictureMode.WindowText = "User1";
                    break;

                case "0D":
                    this.pictureMode.WindowText = "User2";
                    break;

                case "0E":
                    this.pictureMode.WindowText = "User3";
                    break;

                case "0F":
                    this.pictureMode.WindowText = "User4";
                    break;

                case "10":
                    this.pictureMode.WindowText = "User5";
                    break;

                case "11":
                    this.pictureMode.WindowText = "User6";
                    break;

                case "12":
                    this.pictureMode.WindowText = "Photo";
                    break;

                case "14":
                    this.pictureMode.WindowText = "HLG";
                    break;

                case "15":
                    this.pictureMode.WindowText = "-";
                    break;

                case "16":
                    this.pictureMode.WindowText = "PanaPQ";
                    break;

                case "17":
                    this.pictureMode.WindowText = "-";
                    break;

                // Covers unknown codes and the empty string produced for a null field.
                default:
                    this.pictureMode.WindowText = "-";
                    break;
            }

            //---
            short convertNum;
            // Parses the four hex digits as a 16-bit two's-complement value, so negative settings
            // round-trip. For example "0005" gives 5 and "FFF9" gives -7. A failed parse,
            // including an empty string, takes the else branch.
            bool sepResult = Int16.TryParse(OSDpictureTone, NumberStyles.HexNumber, null, out convertNum);
            if (sepResult)
            {
                this.sldr_pictureToneW.sliderNum = (int)convertNum;
                // The origin value is recorded only on the origin pass, so a later offsetEnvParam
                // always adds offsets to what the projector reported.
                if (!sw)
                {
                    this.ptOriginVal = convertNum;
                }
            }
            else
            {
                // An unreadable value shows as 0, and on the origin pass it also makes 0 the base
                // for the offset.
                this.sldr_pictureToneW.sliderNum = 0;
                if (!sw)
                {
                    this.ptOriginVal = 0;
                }
            }

            //---
            sepResult = Int16.TryParse(OSDdarkLevel, NumberStyles.HexNumber, null, out convertNum);
            if (sepResult)
            {
                this.sldr_darkLevel.sliderNum = (int)convertNum;
                if (!sw)
                {
                    this.dlOriginVal = convertNum;
                }
            }
            else
            {
                this.sldr_darkLevel.sliderNum = 0;
                if (!sw)
                {
                    this.dlOriginVal = 0;
                }
            }

            //---
            sepResult = Int16.TryParse(OSDbrightLevel, NumberStyles.HexNumber, null, out convertNum);
            if (sepResult)
            {
                this.sldr_brightLevel.sliderNum = (int)convertNum;
                if (!sw)
                {
                    this.blOriginVal = convertNum;
                }
            }
            else
            {
                this.sldr_brightLevel.sliderNum = 0;
                if (!sw)
                {
                    this.blOriginVal = 0;
                }
            }

            //---
            sepResult = Int16.TryParse(OSDcolor, NumberStyles.HexNumber, null, out convertNum);
            if (sepResult)
            {
                this.sldr_color.sliderNum = (int)convertNum;
                if (!sw)
                {
                    this.clOriginVal = convertNum;
                }
            }
            else
            {
                this.sldr_color.sliderNum = 0;
                if (!sw)
                {
                    this.clOriginVal = 0;
                }
            }
        }

        //　OSDの初期値を取得。
        private void getOSDVal(bool sw)
        {
            // Reverse of setOSDVal: turns the current screen state into codes and stores them in
            // envOriginParam when sw is false, or in envCalcParam when sw is true. The picture
            // mode comes from the pictureMode label and each level comes from its slider's
            // sliderNum.
            string OSD_pictureMode = this.pictureMode.WindowText;

            switch (OSD_pictureMode)
            {
                case "Film":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param00;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param00;
                    }
                    break;

                case "Cinema":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param01;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param01;
                    }
                    break;

                case "Animation":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param02;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param02;
                    }
                    break;

                case "Natural":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param03;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param03;
                    }
                    break;

                case "Stage":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param04;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param04;
                    }
                    break;

                case "-":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param05;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param05;
                    }
                    break;

                case "THX":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param06;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param06;
                    }
                    break;

                case "isf-Day":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param07;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param07;
                    }
                    break;

                case "isf-Night":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param08;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param08;
                    }
                    break;

                case "THX-Bright":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param09;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param09;
                    }
                    break;

                case "THX-Dark":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param0A;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param0A;
                    }
                    break;

                case "3D":
                case "4K 50/60p":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param0B;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param0B;
                    }
                    break;

                case "User1":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param0C;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param0C;
                    }
                    break;

                case "User2":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param0D;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param0D;
                    }
                    break;

                case "User3":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param0E;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param0E;
                    }
                    break;

                case "User4":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param0F;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param0F;
                    }
                    break;

                case "User5":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param10;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param10;
                    }
                    break;

                case "User6":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param11;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param11;
                    }
                    break;

                case "Photo":
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param12;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param12;
                    }
                    break;

                // Any label without a case here, including "HDR", "HDR10", "HLG" and "PanaPQ",
                // stores param0C.
                default:
                    if (!sw)
                    {
                        Program.mainCtrl.envOriginParam.pictureMode = this.param0C;
                    }
                    else
                    {
                        Program.mainCtrl.envCalcParam.pictureMode = this.param0C;
                    }
                    break;
            }

            //---
            int PT_val = this.sldr_pictureToneW.sliderNum;
            // The slider value is cast to short before formatting, so a negative value becomes
            // four hex digits of its 16-bit form, for example -2 gives "FFFE". This is the form
            // setOSDVal parses back.
            string str1 = string.Format("{0, 0:X4}", (short)PT_val);
            byte[] OSD_pictureTone = System.Text.Encoding.ASCII.GetBytes(str1);
            // Only the set chosen by sw is changed; the other parameter set keeps its previous
            // arrays.
            if (!sw)
            {
                Program.mainCtrl.envOriginParam.pictureTone = OSD_pictureTone;
            }
            else
            {
                Program.mainCtrl.envCalcParam.pictureTone = OSD_pictureTone;
            }

            //---
            int DL_val = this.sldr_darkLevel.sliderNum;
            string str2 = string.Format("{0, 0:X4}", (short)DL_val);
            byte[] OSD_darkLevel = System.Text.Encoding.ASCII.GetBytes(str2);
            if (!sw)
            {
                Program.mainCtrl.envOriginParam.darkLevel = OSD_darkLevel;
            }
            else
            {
                Program.mainCtrl.envCalcParam.darkLevel = OSD_darkLevel;
            }

            //---
            int BL_val = this.sldr_brightLevel.sliderNum;
            string str3 = string.Format("{0, 0:X4}", (short)BL_val);
            byte[] OSD_brightLevel = System.Text.Encoding.ASCII.GetBytes(str3);
            if (!sw)
            {
                Program.mainCtrl.envOriginParam.brightLevel = OSD_brightLevel;
            }
            else
            {
                Program.mainCtrl.envCalcParam.brightLevel = OSD_brightLevel;
            }

            //---
            int CL_val = this.sldr_color.sliderNum;
            string str4 = string.Format("{0, 0:X4}", (short)CL_val);
            byte[] OSD_color = System.Text.Encoding.ASCII.GetBytes(str4);
            if (!sw)
            {
                Program.mainCtrl.envOriginParam.color = OSD_color;
            }
            else
            {
                Program.mainCtrl.envCalcParam.color = OSD_color;
            }
        }

        //　オフセットを適応して設定。
        private void offsetEnvParam()
        {
            //--- ピクチャモード
            Program.mainCtrl.envCalcParam.pictureMode = Program.mainCtrl.envOriginParam.pictureMode;

            //--- ピクチャTone-W（リミットオーバーは修正）
            short result_pt = (short)(this.offset_pt_val + this.ptOriginVal);
            // Worked example: origin 14 plus offset +5 gives 19, which is clamped to 16 and sent
            // as "0010". Origin -12 plus offset -6 gives -18, which is clamped to -16 and sent as
            // "FFF0". The sum is computed in int and then cast to short before the clamp.
            if (result_pt > PT_LIMITP) result_pt = PT_LIMITP;
            if (result_pt < PT_LIMITM) result_pt = PT_LIMITM;
            // The X4 format of a short always gives four hex digits, with negatives in 16-bit
            // two's complement. This matches the parse in setOSDVal.
            string str1 = string.Format("{0, 0:X4}", result_pt);
            byte[] OSD_pictureTone = System.Text.Encoding.ASCII.GetBytes(str1);
            Program.mainCtrl.envCalcParam.pictureTone = OSD_pictureTone;

            //--- Dark Level （リミットオーバーは修正）
            short result_dl = (short)(this.offset_dl_val + this.dlOriginVal);
            // Same clamp with ±7: origin 5 plus offset +4 gives 9, which is stored as 7 ("0007").
            if (result_dl > DL_LIMITP) result_dl = DL_LIMITP;
            if (result_dl < DL_LIMITM) result_dl = DL_LIMITM;
            string str2 = string.Format("{0, 0:X4}", result_dl);
            byte[] OSD_darkLevel = System.Text.Encoding.ASCII.GetBytes(str2);
            Program.mainCtrl.envCalcParam.darkLevel = OSD_darkLevel;

            //--- Bright Level （リミットオーバーは修正）
            short result_bl = (short)(this.offset_bl_val + this.blOriginVal);
            // Same clamp with ±7: origin -6 plus offset -3 gives -9, which is stored as -7
            // ("FFF9").
            if (result_bl > BL_LIMITP) result_bl = BL_LIMITP;
            if (result_bl < BL_LIMITM) result_bl = BL_LIMITM;
            string str3 = string.Format("{0, 0:X4}", result_bl);
            byte[] OSD_brightLevel = System.Text.Encoding.ASCII.GetBytes(str3);
            Program.mainCtrl.envCalcParam.brightLevel = OSD_brightLevel;

            //--- Color （リミットオーバーは修正）
            short result_cl = (short)(this.offset_cl_val + this.clOriginVal);
            // Color has the widest range, ±50: origin 40 plus offset +15 gives 55, which is stored
            // as 50 ("0032").
            if (result_cl > CL_LIMITP) result_cl = CL_LIMITP;
            if (result_cl < CL_LIMITM) result_cl = CL_LIMITM;
            string str4 = string.Format("{0, 0:X4}", result_cl);
            byte[] OSD_color = System.Text.Encoding.ASCII.GetBytes(str4);
            Program.mainCtrl.envCalcParam.color = OSD_color;
        }

        //　環境光補正パラメータを取得するスレッド。
        delegate void delegateOnEnabled(bool sw);
        /// <summary>
        /// Delegate types let the worker threads run form methods on the UI thread through
        /// Control.Invoke. Invoke waits for each call to finish, so the steps in the threads happen
        /// in the written order.
        /// </summary>
        delegate void delegateGetOSDVal(bool sw);
        delegate void delegateSetOSDVal(bool sw);
        delegate void delegateSwOK_Cancel();
        delegate void delegateShowMessage();
        delegate void delegateSwLoading(bool sw);
        //------------------------------------ スレッド側 -----------------------------------//
        private void doGetEnvParam()
        {
            // Worker for reading the projector. It locks the controls, makes sure the network is
            // open, reads the current values into envOriginParam, shows them through
            // setOSDVal(false), and then unlocks the controls. Load and every list choice start
            // it.
            delegateOnEnabled onEnabled = new delegateOnEnabled(this.onEnabled);
            delegateSetOSDVal setOSDVal = new delegateSetOSDVal(this.setOSDVal);
            delegateShowMessage showMessage = new delegateShowMessage(this.showMessage);
            delegateSwLoading swLoading = new delegateSwLoading(this.swLoadingLabel);

            // Controls are locked and the loading label shown before any network step, so the user
            // cannot start another request while this one runs.
            this.Invoke(onEnabled, new object[] {false});
            this.Invoke(swLoading, new object[] { true });

            // The link is opened here in Cedia mode only when it is not already open. A failed
            // open ends the form through showMessage, and the values are not read.
            if (!Program.mainCtrl.OkNetWork)
            {
                // Opens the link only if it is not already open, so repeated reads reuse one
                // connection.
                Program.mainCtrl.initNetwork(CommandMode.Cedia);
                if (!Program.mainCtrl.OkNetWork)
                {
                    // Marks the run as failed so that showMessage, which acts on anything other
                    // than DO, shows the error and returns to the top menu.
                    Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                    this.Invoke(showMessage);
                    return;
                }
            }

            // Fills envOriginParam from the projector; the false argument matches the origin set
            // used by setOSDVal below.
            Program.mainCtrl.getEnvParam(false);

            // Checks process_type after the read. A failed read closes the form through
            // showMessage before the controls are unlocked.
            this.Invoke(showMessage);
            // Shows the values just read and records them as origin values for later offsets.
            this.Invoke(setOSDVal, new object[] { false });
            this.Invoke(swLoading, new object[] { false });
            this.Invoke(onEnabled, new object[] { true });

            // Clears the guard only after the controls are unlocked, so OK_CANCEL and totop accept
            // clicks again.
            this.click_flag = false;
        }

        //　環境光補正パラメータを設定するスレッド。
        private void doSetEnvParam()
        {
            // onCalc is copied once at the start, so one run uses the same value for the screen
            // update and for every setEnvParam call, even if the field changes meanwhile.
            bool calc = this.onCalc;

            delegateOnEnabled onEnabled = new delegateOnEnabled(this.onEnabled);
            delegateGetOSDVal getOSDVal = new delegateGetOSDVal(this.getOSDVal);
            delegateSetOSDVal setOSDVal = new delegateSetOSDVal(this.setOSDVal);
            delegateSwOK_Cancel swOKCancel = new delegateSwOK_Cancel(this.swOKCancel);
            delegateShowMessage showMessage = new delegateShowMessage(this.showMessage);
            delegateSwLoading swLoading = new delegateSwLoading(this.swLoadingLabel);

            this.Invoke(onEnabled, new object[] { false });
            this.Invoke(swLoading, new object[] { true });

            // The screen is updated before sending. With calc true it shows the clamped adjusted
            // values, and with calc false it shows the origin values being restored.
            this.Invoke(setOSDVal, new object[] { calc });

            if (!Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.initNetwork(CommandMode.Cedia);
                if (!Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                    this.Invoke(showMessage);
                    return;
                }
            }

            // Sends five items, indices 0 through 4, each with the calc flag, and checks
            // process_type after each one. A failure on any item closes the form through
            // showMessage.
            for (byte i = 0; i < 5; i++)
            {
                Program.mainCtrl.setEnvParam(i, calc);
                this.Invoke(showMessage);
            }

            // Switches the button between ok and cancel to match the onCalc value that was just
            // applied.
            this.Invoke(swOKCancel);
            this.Invoke(swLoading, new object[] { false });
            this.Invoke(onEnabled, new object[] { true });


            // Re-enables clicks only after the whole send has finished and the controls are
            // unlocked.
            this.click_flag = false;
        }

        //　エラー終了前にメッセージを表示する。
        private void showMessage()
        {
            // Anything other than DO is treated as an error. After the dialog, control returns
            // to the top menu and this form closes.
            if (Program.mainCtrl.process_type != AppControl.ProcessType.DO)
            {
                // Modal error dialog owned by this form. It appears before the form hides, so the
                // user sees it over this screen.
                DialogResult result = MessageBox.Show(this,
                    Program.mainCtrl.rm.GetString("str_error_1"),
                    Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);

                // The same BackAutoTrans step is taken when leaving through totop_MouseUp, so both
                // exit paths leave the shared controller in the same state.
                if (Program.mainCtrl.OkVersionKai)
                {
                    Program.mainCtrl.BackAutoTrans();
                }

                // Hands focus back to the top menu before closing. Closing raises
                // envResult_FormClosing, which aborts the threads and shuts down the network and
                // sensor.
                Program.mainCtrl.focusForm = (int)AppControl.FOCUS_FORM.TOPFORM;
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;
                this.Visible = false;
                this.ShowInTaskbar = false;
                this.Close();
            }
        }

        //　プロジェクタタイプによって、リストに表示するモードを変更する。
        private void setMenulistVal()
        {
            // Rebuilds the list on every open, so its contents follow the current PJ_Type. The
            // items are the labels handled by menuList_SelectedIndexChanged.
            this.menuList.Items.Clear();

            //--- X75 ---//
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Film",
                                                      "Cinema",
                                                      "Animation",
                                                      "Natural",
                                                      "Stage",
                                                      "3D",
                                                      "THX",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5"});
            }
            //--- X500 ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Cinema",
                                                      "Animation",
                                                      "Natural",
                                                      "Stage",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4"});
            }
            //--- X700 ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Film",
                                                      "Cinema",
                                                      "Animation",
                                                      "Natural",
                                                      "Photo",
                                                      "Stage",
                                                      "THX",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4"});
            }
            //--- X550 ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Cinema",
                                                      "Animation",
                                                      "Natural",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5",
                                                      "User6"});
            }
            //--- X750 ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Film",
                                                      "Cinema",
                                                      "Animation",
                                                      "Natural",
                                                      "THX",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5",
                                                      "User6"});
            }
            //--- Z1U ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Film",
                                                      "Cinema",
                                                      "Natural",
                                                      "HDR",
                                                      "THX",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5",
                                                      "User6"});
            }
            //--- PT-NX9 ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Natural",
                                                      "Cinema",
                                                      "HDR10",
                                                      "HLG",
                                                      "Film",
                                                      "THX",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5",
                                                      "User6"});
            }
            //--- PT-NX7 ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Natural",
                                                      "Cinema",
                                                      "HDR10",
                                                      "HLG",
                                                      "Film",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5",
                                                      "User6"});
            }
            //--- PT-NX5 ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Natural",
                                                      "Cinema",
                                                      "HDR10",
                                                      "HLG",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5",
                                                      "User6"});
            }
            //--- PT-ZH ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH ||
                Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Film",
                                                      "Cinema",
                                                      "Natural",
                                                      "HDR10",
                                                      "HLG",
                                                      "PanaPQ",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5",
                                                      "User6"});
            }
            //--- PT-ZL or ZP ---//
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL ||
                Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
            {
                menuList.Items.AddRange(new object[] {
                                                      "Cinema",
                                                      "Natural",
                                                      "HDR10",
                                                      "HLG",
                                                      "PanaPQ",
                                                      "User1",
                                                      "User2",
                                                      "User3",
                                                      "User4",
                                                      "User5",
                                                      "User6"});
            }
            //--- OTHER ---//
            else
            {
                // Unknown projector types get a single "-" entry, which maps to param05 when
                // chosen.
                menuList.Items.AddRange(new object[] {
                                                      "-"});
            }
        }

        //　リストから選んだピクチャモードに変更する。
        private void setOSDValue()
        {
            // Copies the chosen label into pictureMode and closes the list.
            // menuList_SelectedIndexChanged then reads that label back to pick a code.
            object selectedList = this.menuList.SelectedItem;
            this.pictureMode.WindowText = (string)selectedList;
            this.menuList.Visible = false;
        }

        //　実行時の処理。
        private void envResult_Load(object sender, EventArgs e)
        {
            // Gets the flare ratio and the four offsets in one call. These values stay fixed for
            // the life of the form and are reused by every offsetEnvParam call.
            flare_val = Program.mainCtrl.calcEnvParam(out offset_pt_val, out offset_dl_val,
                                                           out offset_bl_val, out offset_cl_val);

            // Exactly zero shows a below-0.1% text instead of a number.
            if (flare_val == 0.0f)
            {
                this.flare_level.Text = " < 0.1% ";
            }
            else
            {
                // The ratio is shown as a percentage with two decimals, for example 0.0067 gives
                // "0.67%".
                this.flare_level.Text = string.Format("{0,0:F2}%", flare_val * 100.0f);
            }

            // Offsets are shown with an explicit sign and a space: +3 gives "+ 3", -3 gives "- 3"
            // (the magnitude is printed after the minus), and 0 gives "  0". The same rule is used
            // for all four offsets.
            if (offset_pt_val > 0)
            {
                this.offset_pt.Text = string.Format("+ {0,0:D}", offset_pt_val);
            }
            else if (offset_pt_val < 0)
            {
                this.offset_pt.Text = string.Format("- {0,0:D}", offset_pt_val * (-1));
            }
            else
            {
                this.offset_pt.Text = string.Format("  {0,0:D}", offset_pt_val);
            }

            if (offset_dl_val > 0)
            {
                this.offset_dl.Text = string.Format("+ {0,0:D}", offset_dl_val);
            }
            else if (offset_dl_val < 0)
            {
                this.offset_dl.Text = string.Format("- {0,0:D}", offset_dl_val * (-1));
            }
            else
            {
                this.offset_dl.Text = string.Format("  {0,0:D}", offset_dl_val);
            }

            if (offset_bl_val > 0)
            {
                this.offset_bl.Text = string.Format("+ {0,0:D}", offset_bl_val);
            }
            else if (offset_bl_val < 0)
            {
                this.offset_bl.Text = string.Format("- {0,0:D}", offset_bl_val * (-1));
            }
            else
            {
                this.offset_bl.Text = string.Format("  {0,0:D}", offset_bl_val);
            }

            if (offset_cl_val > 0)
            {
                this.offset_cl.Text = string.Format("+ {0,0:D}", offset_cl_val);
            }
            else if (offset_cl_val < 0)
            {
                this.offset_cl.Text = string.Format("- {0,0:D}", offset_cl_val * (-1));
            }
            else
            {
                this.offset_cl.Text = string.Format("  {0,0:D}", offset_cl_val);
            }

            // The read runs on a worker thread so the form can appear and show the loading label
            // while the projector answers.
            getEnvParamThread = new Thread(this.doGetEnvParam);
            getEnvParamThread.Start();
        }

        //　実行終了時の処理。
        private void envResult_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Aborts any worker thread that was started, then shuts down the network and the
            // sensor if they are open.
            if (this.getEnvParamThread != null)
            {
                getEnvParamThread.Abort();
            }

            if (this.setEnvParamThread != null)
            {
                setEnvParamThread.Abort();
            }

            if (Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.shutDownNetwork();
            }

            if (Program.mainCtrl.OkConnectSensor)
            {
                Program.mainCtrl.shutDownSensor();
            }
        }

        //　OKop CANCEL クリック時の処理。
        private void OK_CANCEL_MouseUp(object sender, MouseEventArgs e)
        {
            // A click while a worker is running, or after totop was clicked, is ignored.
            if (this.click_flag)
            {
                return;
            }
            else
            {
                this.click_flag = true;

                // Flips between sending the adjusted values and cancelling them. doSetEnvParam
                // reads the new value to decide which set to show and send.
                if (this.onCalc)
                {
                    this.onCalc = false;
                }
                else
                {
                    this.onCalc = true;
                }

                // Recomputes envCalcParam from the origin values and offsets on every click,
                // including a cancel. The picture mode in envCalcParam is copied from
                // envOriginParam, so the offsets never change the mode.
                offsetEnvParam();

                // The send runs on a worker thread, and the thread clears click_flag when it
                // finishes.
                this.setEnvParamThread = new Thread(this.doSetEnvParam);
                this.setEnvParamThread.Start();
            }
        }

        //　OKop CANCEL エントリー時の処理。
        private void OK_CANCEL_MouseEnter(object sender, EventArgs e)
        {
            // Help text follows the button's current action: the cancel text while onCalc is true,
            // the ok text otherwise. The text and icon image are always set, but they are made
            // visible only when onFocusHelp is on.
            if (this.onCalc)
            {
                this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn15_2");
            }
            else
            {
                this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn15_1");
            }
            if (Program.mainCtrl.onFocusHelp)
                this.warning_help.Visible = true;
            this.help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = true;
        }

        //　OKop CANCEL リーブ時の処理。
        private void OK_CANCEL_MouseLeave(object sender, EventArgs e)
        {
            // Hides the help only when onFocusHelp is on, matching the condition used to show it.
            if (Program.mainCtrl.onFocusHelp)
                this.warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
                this.help_icon.Visible = false;
        }

        //　totopボタン　クリック時の処理。
        private void totop_MouseUp(object sender, MouseEventArgs e)
        {
            // Shares click_flag with OK_CANCEL, so leaving is refused while a worker runs. Once
            // accepted, the flag stays set because the form closes.
            if (click_flag)
            {
                return;
            }
            else
            {
                click_flag = true;

                // Leaves the form the same way showMessage does after an error, returning focus
                // and visibility to the top menu.
                if (Program.mainCtrl.OkVersionKai)
                {
                    Program.mainCtrl.BackAutoTrans();
                }
                Program.mainCtrl.focusForm = (int)AppControl.FOCUS_FORM.TOPFORM;
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;
                this.Visible = false;
                this.ShowInTaskbar = false;
                this.Close();
            }
        }

        //　totopボタン　エントリー時の処理。
        private void totop_MouseEnter(object sender, EventArgs e)
        {
            // Shows the totop help text and icon on hover only when onFocusHelp is on.
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn14");
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = true;
            this.help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = true;
        }

        //　totopボタン　リーブ時の処理。
        private void totop_MouseLeave(object sender, EventArgs e)
        {
            // Hides the help again on leave under the same onFocusHelp condition.
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = false;
        }

        //　picutreMode　クリック時の処理。
        private void pictureMode_textBase_DClk(object sender, EventArgs e)
        {
            // The picture mode list opens only when OkVersionKai is false; otherwise a double
            // click does nothing.
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.setMenulistVal();
                int listCount = this.menuList.Items.Count;
                this.menuList.Location = new Point(LIST_LOCATE1X, LIST_LOCATE1Y);
                // Height grows with the item count: for example 12 items at 15 pixels give a 75 by
                // 180 list.
                this.menuList.Size = new Size(LIST_SIZEX, LIST_SIZEOFF * listCount);
                this.menuList.Visible = true;
                // Locks the other controls while the list is open; the doGetEnvParam thread
                // started after a choice unlocks them.
                this.onEnabled(false);
            }
        }

        //　listの値が変わった時の処理。
        private void menuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change. It closes the list, stores the chosen mode's code in
            // envOriginParam, sends it, and reads all values back.
            setOSDValue();

            string OSD_pictureMode = this.pictureMode.WindowText;

            // Maps the chosen label back to its code. Unlike getOSDVal, this covers HDR, HDR10,
            // HLG and PanaPQ, so every label setMenulistVal can add has a case.
            switch (OSD_pictureMode)
            {
                case "Film":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param00;
                    break;

                case "Cinema":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param01;
                    break;

                case "Animation":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param02;
                    break;

                case "Natural":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param03;
                    break;

                // "HDR", "HDR10" and "Stage" send the same code. setOSDVal shows code "04" as one
                // of them, depending on PJ_Type.
                case "Stage":
                case "HDR":
                case "HDR10":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param04;
                    break;

                case "-":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param05;
                    break;

                case "THX":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param06;
                    break;

                case "isf-Day":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param07;
                    break;

                case "isf-Night":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param08;
                    break;

                case "THX-Bright":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param09;
                    break;

                case "THX-Dark":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param0A;
                    break;

                case "3D":
                case "4K 50/60p":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param0B;
                    break;

                case "User1":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param0C;
                    break;

                case "User2":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param0D;
                    break;

                case "User3":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param0E;
                    break;

                case "User4":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param0F;
                    break;

                case "User5":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param10;
                    break;

                case "User6":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param11;
                    break;

                case "Photo":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param12;
                    break;

                case "HLG":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param14;
                    break;

                case "PanaPQ":
                    Program.mainCtrl.envOriginParam.pictureMode = this.param16;
                    break;

                // A label without a case, including "" if nothing is selected, stores param0C.
                default:
                    Program.mainCtrl.envOriginParam.pictureMode = this.param0C;
                    break;

            }

            //--- ピクチャモードをセットする。
            Program.mainCtrl.setEnvParam(0x00, false);

            //--- OKボタンに変更
            this.onCalc = false;
            // A new mode starts a new adjustment, so the button returns to ok. Later clicks apply
            // the offsets to the values read back below.
            swOKCancel();

            // Reads all values again after the mode change, because the projector's levels may
            // differ per mode. This refreshes the origin values used by offsetEnvParam, and the
            // thread unlocks the controls locked when the list opened.
            getEnvParamThread = new Thread(this.doGetEnvParam);
            getEnvParamThread.Start();
        }
    }
}
