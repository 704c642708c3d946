namespace AppCtrl
{
    using Icon_Library;
    using static Network_Library.CmdProc;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Screen for reading and changing the projector's picture settings. A worker thread does the
    /// network round trips and hands every control change back to the UI thread through Invoke.
    /// Start and Back both close this form after opening the next one.
    /// </summary>
    public class setTarget : Form
    {
        /// <summary>
        /// Left and right column x positions for the popup list, its row height and its default
        /// width. The row height matches menuList.ItemHeight, so a list of n items is sized to
        /// exactly n rows.
        /// </summary>
        private const int LIST_LOCATE1X = 330;
        private const int LIST_LOCATE2X = 665;
        private const int LIST_SIZEOFF = 15;
        private const int LIST_SIZEX = 95;
        /// <summary>
        /// Worker started for each user change. FormClosing aborts it if it is still running.
        /// </summary>
        private Thread osdThread;
        private Thread initOSDThread;
        /// <summary>
        /// Which row the popup list or slider belongs to: 1–7 and 9–10 are osdItem1–7 and
        /// osdItem9–10, and 8 is the aperture slider. setMenulistVal, setOSDValue and setupOSD all
        /// switch on it.
        /// </summary>
        private int item_index;
        /// <summary>
        /// Set by the first Start or Back click so that a second click cannot open another form
        /// while this one is closing.
        /// </summary>
        private bool click_flag;
        /// <summary>
        /// Raw ASCII codes last read from the projector, one per setting. They are empty when the
        /// matching adjParam array is null, and every switch then falls to its default.
        /// </summary>
        private string str_pm;
        private string str_cp;
        private string str_ct;
        private string str_gm;
        private string str_cmd;
        private string str_la;
        private string str_lp;
        private string str_cv;
        private string str_cf;
        private string str_gdt;
        private string str_cttp;
        private PictureBox topLine;
        private Switch Back;
        private Menu_text osdItem1;
        private PictureBox boxLine1;
        private PictureBox boxLine2;
        private Menu_text osdItem2;
        private Menu_text osdItem3;
        private Menu_text osdItem4;
        private Menu_text osdItem5;
        private Menu_text osdItem7;
        private Menu_slider osdItem8;
        private Label advance_name;
        private PictureBox boxLine3;
        private ListBox menuList;
        private PictureBox help_icon;
        private Label warning_help;
        private Switch start;
        private Label Title;
        private Label Wizard;
        private Label ref_name;
        private Label loading_label;
        private Menu_text osdItem9;
        private PictureBox pictureBox1;
        private Label GammaCalibResult_name;
        private Menu_text osdItem10;
        private PictureBox pictureAdjust;
        private Menu_text osdItem6;
        private Menu_slider osdItem11;
        /// <summary>
        /// Two-character ASCII codes "00" to "26" written back for the settings sent as two digits.
        /// param23 is never declared, because no text maps to it.
        /// </summary>
        private byte[] param00 = new byte[] { 0x30, 0x30 };
        private byte[] param01 = new byte[] { 0x30, 0x31 };
        private byte[] param02 = new byte[] { 0x30, 0x32 };
        private byte[] param03 = new byte[] { 0x30, 0x33 };
        private byte[] param04 = new byte[] { 0x30, 0x34 };
        private byte[] param05 = new byte[] { 0x30, 0x35 };
        private byte[] param06 = new byte[] { 0x30, 0x36 };
        private byte[] param07 = new byte[] { 0x30, 0x37 };
        private byte[] param08 = new byte[] { 0x30, 0x38 };
        private byte[] param09 = new byte[] { 0x30, 0x39 };
        private byte[] param0A = new byte[] { 0x30, 0x41 };
        private byte[] param0B = new byte[] { 0x30, 0x42 };
        private byte[] param0C = new byte[] { 0x30, 0x43 };
        private byte[] param0D = new byte[] { 0x30, 0x44 };
        private byte[] param0E = new byte[] { 0x30, 0x45 };
        private byte[] param0F = new byte[] { 0x30, 0x46 };
        private byte[] param10 = new byte[] { 0x31, 0x30 };
        private byte[] param11 = new byte[] { 0x31, 0x31 };
        private byte[] param12 = new byte[] { 0x31, 0x32 };
        private byte[] param13 = new byte[] { 0x31, 0x33 };
        private byte[] param14 = new byte[] { 0x31, 0x34 };
        private byte[] param15 = new byte[] { 0x31, 0x35 };
        private byte[] param16 = new byte[] { 0x31, 0x36 };
        private byte[] param17 = new byte[] { 0x31, 0x37 };
        private byte[] param18 = new byte[] { 0x31, 0x38 };
        private byte[] param19 = new byte[] { 0x31, 0x39 };
        private byte[] param1A = new byte[] { 0x31, 0x41 };
        private byte[] param1B = new byte[] { 0x31, 0x42 };
        private byte[] param1C = new byte[] { 0x31, 0x43 };
        private byte[] param1D = new byte[] { 0x31, 0x44 };
        private byte[] param1E = new byte[] { 0x31, 0x45 };
        private byte[] param1F = new byte[] { 0x31, 0x46 };
        private byte[] param20 = new byte[] { 0x32, 0x30 };
        private byte[] param21 = new byte[] { 0x32, 0x31 };
        private byte[] param22 = new byte[] { 0x32, 0x32 };
        private byte[] param24 = new byte[] { 0x32, 0x34 };
        private byte[] param25 = new byte[] { 0x32, 0x35 };
        private byte[] param26 = new byte[] { 0x32, 0x36 };
        /// <summary>
        /// One-character ASCII codes "0" to "F" for settings sent as a single digit, and for models
        /// that are not twoDigitParam.
        /// </summary>
        private byte[] param0 = new byte[] { 0x30 };
        private byte[] param1 = new byte[] { 0x31 };
        private byte[] param2 = new byte[] { 0x32 };
        private byte[] param3 = new byte[] { 0x33 };
        private byte[] param4 = new byte[] { 0x34 };
        private byte[] param5 = new byte[] { 0x35 };
        private byte[] param6 = new byte[] { 0x36 };
        private byte[] param7 = new byte[] { 0x37 };
        private byte[] param8 = new byte[] { 0x38 };
        private byte[] param9 = new byte[] { 0x39 };
        private byte[] paramA = new byte[] { 0x41 };
        private byte[] paramB = new byte[] { 0x42 };
        private byte[] paramC = new byte[] { 0x43 };
        private byte[] paramD = new byte[] { 0x44 };
        private byte[] paramE = new byte[] { 0x45 };
        private byte[] paramF = new byte[] { 0x46 };
        private IContainer components = null;

        /// <summary>
        /// Sets up which rows are shown for the connected model. Values are filled in later by
        /// initOSD, once the form has loaded.
        /// </summary>
        public setTarget()
        {
            this.InitializeComponent();
            AppControl.ProjectorType type = Program.mainCtrl.PJ_Type;
            // These models have no label text above the right column.
            if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550) || (type == AppControl.ProjectorType.ZEUS_Z1) || (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5) || (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM) || (type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP))
            {
                this.advance_name.Text = "";
            }
            // Only the NX and ZH/ZM/ZL/ZP models have the gamma-calibration-result row.
            if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5) || (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM) || (type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP))
            {
                // On this version the content-type row takes the place of the picture-adjust
                // image, and the result row uses its own menu type.
                if (Program.mainCtrl.OkVersionKai)
                {
                    this.pictureAdjust.Visible = false;
                    this.osdItem10.Visible = true;
                    this.osdItem9.MenuType = Menu_text.MenuName.CalibResult;
                }
                this.osdItem9.Visible = true;
                this.GammaCalibResult_name.Visible = true;
                // ZL and ZP keep the filter row permanently disabled.
                if ((type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP))
                {
                    this.osdItem7.Enabled = false;
                }
                // osdItem6 and osdItem11 sit at the same position (425,310). Exactly one of them
                // is shown: the LD current slider for laser units on this version, the lamp or
                // laser power text otherwise.
                if (AppControl.b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2)
                {
                    this.osdItem6.Visible = false;
                    this.osdItem11.Visible = true;
                    this.osdItem11.Enabled = true;
                }
                else
                {
                    this.osdItem6.Visible = true;
                    this.osdItem11.Visible = false;
                    this.osdItem11.Enabled = false;
                }
            }
            else
            {
                this.osdItem9.Visible = false;
                this.GammaCalibResult_name.Visible = false;
            }
            this.Title.Text = Program.mainCtrl.rm.GetString("str_title_setTarget");
            if (Program.mainCtrl.OkVersionKai)
            {
                this.Wizard.Text = Program.mainCtrl.rm.GetString("str_wizard_setTarget_leokai2");
            }
            else
            {
                this.Wizard.Text = Program.mainCtrl.rm.GetString("str_wizard_setTarget");
            }
            // Re-armed for each new form, because both navigation handlers check this flag.
            this.click_flag = false;
        }

        /// <summary>
        /// Turns the raw codes in adjParam into display text for each row, then copies that text
        /// into osdName. Must run on the UI thread, because it sets control text and may show
        /// message boxes.
        /// </summary>
        public void setOSDVal()
        {
            // A null array means the value was never read. It becomes "" so that the switches
            // below reach their defaults instead of throwing.
            if (Program.mainCtrl.adjParam.pictureMode != null)
            {
                this.str_pm = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.pictureMode);
            }
            else
            {
                this.str_pm = "";
            }
            if (Program.mainCtrl.adjParam.colorProfile != null)
            {
                this.str_cp = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorProfile);
            }
            else
            {
                this.str_cp = "";
            }
            if (Program.mainCtrl.adjParam.colorTemp != null)
            {
                this.str_ct = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorTemp);
            }
            else
            {
                this.str_ct = "";
            }
            if (Program.mainCtrl.adjParam.gamma != null)
            {
                this.str_gm = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.gamma);
            }
            else
            {
                this.str_gm = "";
            }
            if (Program.mainCtrl.adjParam.cmdrive != null)
            {
                this.str_cmd = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
            }
            else
            {
                this.str_cmd = "";
            }
            if (Program.mainCtrl.adjParam.lensAperture != null)
            {
                this.str_la = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            }
            else
            {
                this.str_la = "";
            }
            if (Program.mainCtrl.adjParam.lampPower != null)
            {
                this.str_lp = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            }
            else
            {
                this.str_lp = "";
            }
            if (Program.mainCtrl.adjParam.ldCurrentLEO3Kai2 != null)
            {
                this.str_cv = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.ldCurrentLEO3Kai2);
            }
            else
            {
                this.str_cv = "";
            }
            if (Program.mainCtrl.adjParam.cineFilter != null)
            {
                this.str_cf = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            }
            else
            {
                this.str_cf = "";
            }
            if (Program.mainCtrl.adjParam.gammaCalibResult != null)
            {
                this.str_gdt = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.gammaCalibResult);
            }
            else
            {
                this.str_gdt = "";
            }
            // On other versions str_cttp keeps its previous value; it starts as null, which still
            // falls to the defaults.
            if (Program.mainCtrl.OkVersionKai)
            {
                if (Program.mainCtrl.adjParam.contentType != null)
                {
                    this.str_cttp = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.contentType);
                }
                else
                {
                    this.str_cttp = "";
                }
            }
            AppControl.ProjectorType type = Program.mainCtrl.PJ_Type;
            bool leo3Model = (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM) || (type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP);
            bool leo3HighModel = (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM);
            bool nxModel = (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5);
            // Display text must match the strings getOSDVal and setMenulistVal use exactly. A code
            // shown as a different text on one model must map back to the same code.
            switch (this.str_pm)
            {
                case "00":
                    this.osdItem1.WindowText = "Film";
                    break;

                case "01":
                    this.osdItem1.WindowText = "Cinema";
                    break;

                case "02":
                    this.osdItem1.WindowText = "Animation";
                    break;

                case "03":
                    this.osdItem1.WindowText = "Natural";
                    break;

                // Code 04 is one mode shown under three names by model; getOSDVal maps all three
                // back to param04.
                case "04":
                    if (type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        this.osdItem1.WindowText = "HDR";
                    }
                    else if (nxModel || leo3Model)
                    {
                        this.osdItem1.WindowText = "HDR10";
                    }
                    else
                    {
                        this.osdItem1.WindowText = "Stage";
                    }
                    break;

                // Unused codes show "-". getOSDVal maps "-" back to param05, so writing back an
                // unknown picture mode sends "05".
                case "05":
                    this.osdItem1.WindowText = "-";
                    break;

                case "06":
                    this.osdItem1.WindowText = "THX";
                    break;

                case "07":
                    this.osdItem1.WindowText = "-";
                    break;

                case "08":
                    this.osdItem1.WindowText = "-";
                    break;

                case "09":
                    this.osdItem1.WindowText = "-";
                    break;

                case "0A":
                    this.osdItem1.WindowText = "-";
                    break;

                // Code 0B is shown as "3D", "Frame Adapt HDR" or "Frame Adapt HDR 1". All three
                // map back to 0B.
                case "0B":
                    if (type == AppControl.ProjectorType.X75)
                    {
                        this.osdItem1.WindowText = "3D";
                    }
                    else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                    {
                        this.osdItem1.WindowText = "-";
                    }
                    else if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel)
                    {
                        this.osdItem1.WindowText = "-";
                    }
                    else if (leo3Model)
                    {
                        if (Program.mainCtrl.OkVersionLEO3Kai)
                        {
                            this.osdItem1.WindowText = "Frame Adapt HDR 1";
                        }
                        else
                        {
                            this.osdItem1.WindowText = "Frame Adapt HDR";
                        }
                    }
                    else
                    {
                        this.osdItem1.WindowText = "-";
                    }
                    break;

                case "0C":
                    this.osdItem1.WindowText = "User1";
                    break;

                case "0D":
                    this.osdItem1.WindowText = "User2";
                    break;

                case "0E":
                    this.osdItem1.WindowText = "User3";
                    break;

                case "0F":
                    this.osdItem1.WindowText = "User4";
                    break;

                case "10":
                    this.osdItem1.WindowText = "User5";
                    break;

                case "11":
                    this.osdItem1.WindowText = "User6";
                    break;

                case "12":
                    this.osdItem1.WindowText = "Photo";
                    break;

                case "14":
                    this.osdItem1.WindowText = "HLG";
                    break;

                case "15":
                    this.osdItem1.WindowText = "HDR10+";
                    break;

                case "16":
                    this.osdItem1.WindowText = "Pana_PQ";
                    break;

                case "17":
                    this.osdItem1.WindowText = "FILMMAKER MODE";
                    break;

                case "18":
                    this.osdItem1.WindowText = "Frame Adapt HDR 2";
                    break;

                case "19":
                    this.osdItem1.WindowText = "Frame Adapt HDR 3";
                    break;

                default:
                    this.osdItem1.WindowText = "-";
                    break;
            }
            this.osdItem1.Invalidate();
            // Colour profile codes, with model-dependent names. Duplicate names such as "Anime"
            // and "Anime." both map back to 06 in getOSDVal.
            switch (this.str_cp)
            {
                case "00":
                    if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3HighModel)
                    {
                        this.osdItem2.WindowText = "Off(Normal)";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "Off";
                    }
                    // Profile 00 and 25 both raise the str_error_6 message on every refresh, and
                    // swOSDEnable then disables Start for 00.
                    MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_6"), Program.mainCtrl.rm.GetString("str_title_message2"), MessageBoxButtons.OK);
                    break;

                case "01":
                    this.osdItem2.WindowText = "Film1";
                    break;

                case "02":
                    this.osdItem2.WindowText = "Film2";
                    break;

                case "03":
                    if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                    {
                        this.osdItem2.WindowText = "BT.709";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "Standard";
                    }
                    break;

                case "04":
                    if ((type == AppControl.ProjectorType.X75) || (type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X750))
                    {
                        this.osdItem2.WindowText = "Cinema1";
                    }
                    else if ((type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X550) || (type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                    {
                        this.osdItem2.WindowText = "Cinema";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "Cinema1";
                    }
                    break;

                case "05":
                    this.osdItem2.WindowText = "Cinema2";
                    break;

                case "06":
                    if ((type == AppControl.ProjectorType.X75) || (type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X750))
                    {
                        this.osdItem2.WindowText = "Anime1";
                    }
                    else if ((type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X550))
                    {
                        this.osdItem2.WindowText = "Animation";
                    }
                    else if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3HighModel)
                    {
                        this.osdItem2.WindowText = "Anime.";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "Anime1";
                    }
                    break;

                case "07":
                    this.osdItem2.WindowText = "Anime2";
                    break;

                case "08":
                    if ((type == AppControl.ProjectorType.X75) || (type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                    {
                        this.osdItem2.WindowText = "Video";
                    }
                    else if ((type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X550))
                    {
                        this.osdItem2.WindowText = "Natural";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "Video";
                    }
                    break;

                case "09":
                    if (type == AppControl.ProjectorType.X75)
                    {
                        this.osdItem2.WindowText = "Vivid";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "x.v.Color";
                        // x.v.Color raises str_error_12 on every refresh except on X75.
                        // swOSDEnable disables Start for profile 09.
                        MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_12"), Program.mainCtrl.rm.GetString("str_title_message2"), MessageBoxButtons.OK);
                    }
                    break;

                case "0A":
                    if (type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        this.osdItem2.WindowText = "HDR";
                    }
                    else if (nxModel)
                    {
                        this.osdItem2.WindowText = "HDR";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "AdobeRGB";
                    }
                    break;

                case "0B":
                    if (type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        this.osdItem2.WindowText = "BT.2020";
                    }
                    else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3HighModel)
                    {
                        if (Program.mainCtrl.OkVersionKai)
                        {
                            this.osdItem2.WindowText = "BT.2020(Wide)";
                        }
                        else
                        {
                            this.osdItem2.WindowText = "BT.2020";
                        }
                    }
                    else
                    {
                        this.osdItem2.WindowText = "Stage";
                    }
                    break;

                case "0C":
                    this.osdItem2.WindowText = "3D Cinema";
                    break;

                case "0D":
                    this.osdItem2.WindowText = "THX";
                    break;

                case "0E":
                    this.osdItem2.WindowText = "Custom1";
                    break;

                case "0F":
                    this.osdItem2.WindowText = "Custom2";
                    break;

                case "10":
                    this.osdItem2.WindowText = "Custom3";
                    break;

                case "11":
                    this.osdItem2.WindowText = "Custom4";
                    break;

                case "12":
                    this.osdItem2.WindowText = "Pana_PQ_HL";
                    break;

                case "13":
                    this.osdItem2.WindowText = "Film3";
                    break;

                case "14":
                    this.osdItem2.WindowText = "3D Video";
                    break;

                case "15":
                    if (type == AppControl.ProjectorType.X75)
                    {
                        this.osdItem2.WindowText = "3D Anime";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "3D Animation";
                    }
                    break;

                case "16":
                    this.osdItem2.WindowText = "3D Photo";
                    break;

                case "1E":
                    this.osdItem2.WindowText = "3D Film";
                    break;

                case "1F":
                    this.osdItem2.WindowText = "3D Stage";
                    break;

                case "20":
                    this.osdItem2.WindowText = "3D THX";
                    break;

                case "21":
                    if (type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        this.osdItem2.WindowText = "DCI";
                    }
                    else if (nxModel || leo3Model)
                    {
                        this.osdItem2.WindowText = "DCI";
                    }
                    else
                    {
                        this.osdItem2.WindowText = "Reference";
                    }
                    break;

                case "22":
                    this.osdItem2.WindowText = "Pana_PQ_BL";
                    break;

                case "24":
                    this.osdItem2.WindowText = "BT.2020(Normal)";
                    break;

                case "25":
                    this.osdItem2.WindowText = "Off(Wide)";
                    MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_6"), Program.mainCtrl.rm.GetString("str_title_message2"), MessageBoxButtons.OK);
                    break;

                case "26":
                    this.osdItem2.WindowText = "Auto";
                    break;

                default:
                    this.osdItem2.WindowText = "-";
                    break;
            }
            this.osdItem2.Invalidate();
            // Custom profile codes, used below to decide whether X75 shows colour temperature and
            // gamma at all.
            bool customProfile = (this.str_cp == "0E") || (this.str_cp == "0F") || (this.str_cp == "10") || (this.str_cp == "11") || (this.str_cp == "12");
            bool xModel = (type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550);
            // THX mode (06), or a custom profile on X75, fixes colour temperature to 6500K and
            // gamma to Normal without reading str_ct or str_gm.
            if ((this.str_pm != "06") && (!customProfile || (type != AppControl.ProjectorType.X75)))
            {
                switch (this.str_ct)
                {
                    // Each value accepts both a one-digit and a two-digit code, because
                    // twoDigitParam models report two digits and the others report one.
                    case "0":
                    case "00":
                        this.osdItem3.WindowText = "5500K";
                        break;

                    case "1":
                    case "01":
                        this.osdItem3.WindowText = "6000K";
                        break;

                    case "2":
                    case "02":
                        this.osdItem3.WindowText = "6500K";
                        break;

                    case "3":
                    case "03":
                        this.osdItem3.WindowText = "7000K";
                        break;

                    case "4":
                    case "04":
                        this.osdItem3.WindowText = "7500K";
                        break;

                    case "5":
                    case "05":
                        this.osdItem3.WindowText = "8000K";
                        break;

                    case "6":
                    case "06":
                        this.osdItem3.WindowText = "8500K";
                        break;

                    case "7":
                    case "07":
                        this.osdItem3.WindowText = "9000K";
                        break;

                    case "8":
                    case "08":
                        // Code 8 is 9300K on newer models and 9500K on the rest. getOSDVal maps
                        // both names back to 8.
                        if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550) || (type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                        {
                            this.osdItem3.WindowText = "9300K";
                        }
                        else
                        {
                            this.osdItem3.WindowText = "9500K";
                        }
                        break;

                    case "9":
                    case "09":
                        this.osdItem3.WindowText = "High Bright";
                        break;

                    case "A":
                    case "0A":
                        this.osdItem3.WindowText = "Custom1";
                        break;

                    case "B":
                    case "0B":
                        this.osdItem3.WindowText = "Custom2";
                        break;

                    case "C":
                    case "0C":
                        if (type == AppControl.ProjectorType.ZEUS_Z1)
                        {
                            this.osdItem3.WindowText = "HDR";
                        }
                        else if (nxModel || leo3Model)
                        {
                            this.osdItem3.WindowText = "HDR10";
                        }
                        else
                        {
                            this.osdItem3.WindowText = "Custom3";
                        }
                        break;

                    case "D":
                    case "0D":
                        this.osdItem3.WindowText = "Xenon1";
                        break;

                    case "E":
                    case "0E":
                        this.osdItem3.WindowText = "Xenon2";
                        break;

                    case "F":
                    case "0F":
                        this.osdItem3.WindowText = "Xenon3";
                        break;

                    case "14":
                        this.osdItem3.WindowText = "HLG";
                        break;

                    case "15":
                        this.osdItem3.WindowText = "HDR10+";
                        break;

                    case "16":
                        this.osdItem3.WindowText = "FILMMAKER";
                        break;

                    default:
                        this.osdItem3.WindowText = "-";
                        break;
                }
            }
            else
            {
                this.osdItem3.WindowText = "6500K";
            }
            // On the X models, profile 09 (x.v.Color) forces 6500K whatever the projector
            // reported, overriding the switch above.
            if (xModel && (this.str_cp == "09"))
            {
                this.osdItem3.WindowText = "6500K";
            }
            this.osdItem3.Invalidate();
            if ((this.str_pm != "06") && (!customProfile || (type != AppControl.ProjectorType.X75)))
            {
                switch (this.str_gm)
                {
                    case "0":
                    case "00":
                        if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                        {
                            this.osdItem4.WindowText = "2.2";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "Normal";
                        }
                        break;

                    case "1":
                    case "01":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "A";
                        }
                        else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                        {
                            this.osdItem4.WindowText = "Bright Priority";
                        }
                        else if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                        {
                            this.osdItem4.WindowText = "A";
                        }
                        else if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                        {
                            this.osdItem4.WindowText = "Cinema1";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "Bright Priority";
                        }
                        break;

                    case "2":
                    case "02":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "B";
                        }
                        else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                        {
                            this.osdItem4.WindowText = "Cont Priority";
                        }
                        else if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                        {
                            this.osdItem4.WindowText = "B";
                        }
                        else if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                        {
                            this.osdItem4.WindowText = "Cinema2";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "Cont Priority";
                        }
                        break;

                    case "3":
                    case "03":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "C";
                        }
                        else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                        {
                            this.osdItem4.WindowText = "Grad Priority";
                        }
                        else if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550) || (type == AppControl.ProjectorType.ZEUS_Z1))
                        {
                            this.osdItem4.WindowText = "C";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "Grad Priority";
                        }
                        break;

                    case "4":
                    case "04":
                        this.osdItem4.WindowText = "Custom1";
                        break;

                    case "5":
                    case "05":
                        this.osdItem4.WindowText = "Custom2";
                        break;

                    case "6":
                    case "06":
                        this.osdItem4.WindowText = "Custom3";
                        break;

                    case "7":
                    case "07":
                        if ((type == AppControl.ProjectorType.X75) || (type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                        {
                            this.osdItem4.WindowText = "D";
                        }
                        else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        else if (type == AppControl.ProjectorType.ZEUS_Z1)
                        {
                            this.osdItem4.WindowText = "HDR(Hybrid Log)";
                        }
                        else if (nxModel || leo3Model)
                        {
                            this.osdItem4.WindowText = "HDR(HLG)";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        break;

                    case "8":
                    case "08":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "E";
                        }
                        else if (xModel)
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        else if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                        {
                            this.osdItem4.WindowText = "2.4";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        break;

                    case "9":
                    case "09":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "F";
                        }
                        else if (xModel)
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        else if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
                        {
                            this.osdItem4.WindowText = "2.6";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        break;

                    case "A":
                    case "0A":
                        this.osdItem4.WindowText = "Film1";
                        break;

                    case "B":
                    case "0B":
                        this.osdItem4.WindowText = "Film2";
                        break;

                    case "C":
                    case "0C":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "Film3";
                        }
                        else if (xModel)
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        else if (type == AppControl.ProjectorType.ZEUS_Z1)
                        {
                            this.osdItem4.WindowText = "HDR(ST.2084)";
                        }
                        else if (nxModel || leo3Model)
                        {
                            this.osdItem4.WindowText = "HDR(PQ)";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        break;

                    case "D":
                    case "0D":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "Film4";
                        }
                        else if (xModel || (type == AppControl.ProjectorType.ZEUS_Z1))
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        else if (nxModel || leo3Model)
                        {
                            if (Program.mainCtrl.OkVersionKai)
                            {
                                this.osdItem4.WindowText = "Pana_PQ";
                            }
                            else
                            {
                                this.osdItem4.WindowText = "-";
                            }
                        }
                        else
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        break;

                    case "E":
                    case "0E":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "G";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        break;

                    case "F":
                    case "0F":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem4.WindowText = "H";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        break;

                    case "10":
                        if (type == AppControl.ProjectorType.NX9)
                        {
                            this.osdItem4.WindowText = "THX";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        break;

                    // Gamma 15 is hidden as "-" in FILMMAKER MODE (17) on this version.
                    case "15":
                        if (Program.mainCtrl.OkVersionLEO3Kai && (this.str_pm == "17"))
                        {
                            this.osdItem4.WindowText = "-";
                        }
                        else
                        {
                            this.osdItem4.WindowText = "HDR(Auto)";
                        }
                        break;

                    default:
                        this.osdItem4.WindowText = "-";
                        break;
                }
            }
            else
            {
                this.osdItem4.WindowText = "Normal";
            }
            // Same x.v.Color override as for colour temperature: gamma is forced to Normal.
            if (xModel && (this.str_cp == "09"))
            {
                this.osdItem4.WindowText = "Normal";
            }
            this.osdItem4.Invalidate();
            // Motion drive is shown as Off for 3D and 8K sources, and on the newer models when
            // lowLatency reads "1", without looking at str_cmd.
            bool cmdEnabled = false;
            if ((Program.mainCtrl.source_type != AppControl.SourceType._3D24Hz) && (Program.mainCtrl.source_type != AppControl.SourceType._3D60Hz) && (Program.mainCtrl.source_type != AppControl.SourceType._2D8K24Hz) && (Program.mainCtrl.source_type != AppControl.SourceType._2D8K60Hz))
            {
                cmdEnabled = true;
            }
            if ((type == AppControl.ProjectorType.ZEUS_Z1) || nxModel || leo3Model)
            {
                if ((Program.mainCtrl.adjParam.lowLatency != null) && (Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lowLatency) == "1"))
                {
                    cmdEnabled = false;
                }
            }
            if (cmdEnabled)
            {
                switch (this.str_cmd)
                {
                    case "0":
                        this.osdItem5.WindowText = "Off";
                        break;

                    // Codes 1 and 2 are not offered in the list, so they show "-" and are written
                    // back as Off by the default in getOSDVal.
                    case "1":
                        this.osdItem5.WindowText = "-";
                        break;

                    case "2":
                        this.osdItem5.WindowText = "-";
                        break;

                    case "3":
                        this.osdItem5.WindowText = "Low";
                        break;

                    case "4":
                        this.osdItem5.WindowText = "High";
                        break;

                    case "5":
                        this.osdItem5.WindowText = "Inverse Telecine";
                        break;

                    default:
                        this.osdItem5.WindowText = "-";
                        break;
                }
            }
            else
            {
                this.osdItem5.WindowText = "Off";
            }
            this.osdItem5.Invalidate();
            // The row's menu type follows the laser flag; the LD current slider type is set only
            // when that slider is in use.
            if (AppControl.b_leo3_lazor_flag)
            {
                if (Program.mainCtrl.OkVersionLEO3Kai2)
                {
                    this.osdItem11.MenuType = Menu_slider.MenuName.LDCurrent;
                }
                this.osdItem6.MenuType = Menu_text.MenuName.LDPower;
            }
            else
            {
                this.osdItem6.MenuType = Menu_text.MenuName.LampPower;
            }
            if (AppControl.b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2)
            {
                short ldCurrent;
                // LD current arrives as a hex string and is scaled to a 0–100 style slider value:
                // raw 109 gives 0 and raw 219 (0x00DB) gives 100. For example, 0x00A4 = 164 gives
                // (164 − 109) × 100 / 110 = 50. An unparsable value shows 0.
                if (short.TryParse(this.str_cv, NumberStyles.HexNumber, null, out ldCurrent))
                {
                    ldCurrent = (short) Math.Round(((ldCurrent - 109) * 100.0) / 110.0, 0, MidpointRounding.AwayFromZero);
                    this.osdItem11.sliderNum = ldCurrent;
                }
                else
                {
                    this.osdItem11.sliderNum = 0;
                }
                this.osdItem11.Invalidate();
            }
            else
            {
                // Without the LD current slider, lamp or laser power is shown as text. An unknown
                // code shows "Normal", which writes back as "0".
                switch (this.str_lp)
                {
                    case "0":
                        if (type == AppControl.ProjectorType.X75)
                        {
                            this.osdItem6.WindowText = "Normal";
                        }
                        else
                        {
                            this.osdItem6.WindowText = "Low";
                        }
                        break;

                    case "1":
                        this.osdItem6.WindowText = "High";
                        break;

                    case "2":
                        this.osdItem6.WindowText = "Mid";
                        break;

                    default:
                        this.osdItem6.WindowText = "Normal";
                        break;
                }
            }
            this.osdItem6.Invalidate();
            short aperture;
            // Aperture is a hex string parsed as a 16-bit value, so "FFFF" reads as −1. An
            // unparsable value shows 0.
            if (short.TryParse(this.str_la, NumberStyles.HexNumber, null, out aperture))
            {
                this.osdItem8.sliderNum = aperture;
            }
            else
            {
                this.osdItem8.sliderNum = 0;
            }
            this.osdItem8.Invalidate();
            switch (this.str_cf)
            {
                case "00":
                    this.osdItem7.WindowText = "Normal";
                    break;

                case "01":
                    this.osdItem7.WindowText = "Wide";
                    break;

                default:
                    this.osdItem7.WindowText = "-";
                    break;
            }
            this.osdItem7.Invalidate();
            switch (this.str_gdt)
            {
                case "0":
                    this.osdItem9.WindowText = "Individual";
                    break;

                case "1":
                    this.osdItem9.WindowText = "Reflect to All";
                    break;

                default:
                    this.osdItem9.WindowText = "-";
                    break;
            }
            this.osdItem9.Invalidate();
            // Content type also chooses which gamma menu type the gamma row uses: SDR uses the
            // plain gamma menu and the HDR types use the HDR gamma menu. Auto leaves it unchanged.
            if (Program.mainCtrl.OkVersionKai)
            {
                switch (this.str_cttp)
                {
                    case "0":
                        this.osdItem10.WindowText = "Auto";
                        break;

                    case "1":
                        this.osdItem10.WindowText = "SDR";
                        this.osdItem4.MenuType = Menu_text.MenuName.Gamma;
                        break;

                    case "2":
                        this.osdItem10.WindowText = "HDR10+";
                        this.osdItem4.MenuType = Menu_text.MenuName.ToneMapping;
                        break;

                    case "3":
                        this.osdItem10.WindowText = "HDR10";
                        this.osdItem4.MenuType = Menu_text.MenuName.ToneMapping;
                        break;

                    case "4":
                        this.osdItem10.WindowText = "HLG";
                        this.osdItem4.MenuType = Menu_text.MenuName.ToneMapping;
                        break;

                    default:
                        this.osdItem10.WindowText = "-";
                        break;
                }
                this.osdItem10.Invalidate();
            }
            // osdName receives the text actually shown, after every override above. Aperture is
            // stored as the slider number, not text.
            Program.mainCtrl.osdName.pictureMode = this.osdItem1.WindowText;
            Program.mainCtrl.osdName.colorProfile = this.osdItem2.WindowText;
            Program.mainCtrl.osdName.colorTemp = this.osdItem3.WindowText;
            Program.mainCtrl.osdName.gamma = this.osdItem4.WindowText;
            Program.mainCtrl.osdName.cmdrive = this.osdItem5.WindowText;
            Program.mainCtrl.osdName.lampPower = this.osdItem6.WindowText;
            Program.mainCtrl.osdName.cineFilter = this.osdItem7.WindowText;
            Program.mainCtrl.osdName.lensAperture = this.osdItem8.sliderNum;
            Program.mainCtrl.osdName.gammaCalibResult = this.osdItem9.WindowText;
            Program.mainCtrl.osdName.contentType = this.osdItem10.WindowText;
        }

        /// <summary>
        /// Reverse of setOSDVal: turns the text now shown in each row back into the byte codes in
        /// adjParam before they are sent. Text with no case falls to a default code, so any new
        /// display name must be added here as well.
        /// </summary>
        public void getOSDVal()
        {
            switch (this.osdItem1.WindowText)
            {
                case "Film":
                    Program.mainCtrl.adjParam.pictureMode = this.param00;
                    break;

                case "Cinema":
                    Program.mainCtrl.adjParam.pictureMode = this.param01;
                    break;

                case "Animation":
                    Program.mainCtrl.adjParam.pictureMode = this.param02;
                    break;

                case "Natural":
                    Program.mainCtrl.adjParam.pictureMode = this.param03;
                    break;

                case "Stage":
                case "HDR":
                case "HDR10":
                    Program.mainCtrl.adjParam.pictureMode = this.param04;
                    break;

                case "-":
                    Program.mainCtrl.adjParam.pictureMode = this.param05;
                    break;

                case "THX":
                    Program.mainCtrl.adjParam.pictureMode = this.param06;
                    break;

                case "isf-Day":
                    Program.mainCtrl.adjParam.pictureMode = this.param07;
                    break;

                case "isf-Night":
                    Program.mainCtrl.adjParam.pictureMode = this.param08;
                    break;

                case "THX-Bright":
                    Program.mainCtrl.adjParam.pictureMode = this.param09;
                    break;

                case "THX-Dark":
                    Program.mainCtrl.adjParam.pictureMode = this.param0A;
                    break;

                case "3D":
                case "Frame Adapt HDR":
                case "Frame Adapt HDR 1":
                    Program.mainCtrl.adjParam.pictureMode = this.param0B;
                    break;

                case "User1":
                    Program.mainCtrl.adjParam.pictureMode = this.param0C;
                    break;

                case "User2":
                    Program.mainCtrl.adjParam.pictureMode = this.param0D;
                    break;

                case "User3":
                    Program.mainCtrl.adjParam.pictureMode = this.param0E;
                    break;

                case "User4":
                    Program.mainCtrl.adjParam.pictureMode = this.param0F;
                    break;

                case "User5":
                    Program.mainCtrl.adjParam.pictureMode = this.param10;
                    break;

                case "User6":
                    Program.mainCtrl.adjParam.pictureMode = this.param11;
                    break;

                case "Photo":
                    Program.mainCtrl.adjParam.pictureMode = this.param12;
                    break;

                case "HLG":
                    Program.mainCtrl.adjParam.pictureMode = this.param14;
                    break;

                case "HDR10+":
                    Program.mainCtrl.adjParam.pictureMode = this.param15;
                    break;

                case "Pana_PQ":
                    Program.mainCtrl.adjParam.pictureMode = this.param16;
                    break;

                case "FILMMAKER MODE":
                    Program.mainCtrl.adjParam.pictureMode = this.param17;
                    break;

                case "Frame Adapt HDR 2":
                    Program.mainCtrl.adjParam.pictureMode = this.param18;
                    break;

                case "Frame Adapt HDR 3":
                    Program.mainCtrl.adjParam.pictureMode = this.param19;
                    break;

                // Unknown picture mode text sends 0C.
                default:
                    Program.mainCtrl.adjParam.pictureMode = this.param0C;
                    break;
            }
            switch (this.osdItem2.WindowText)
            {
                case "Off":
                case "Off(Normal)":
                    Program.mainCtrl.adjParam.colorProfile = this.param00;
                    break;

                case "Film1":
                    Program.mainCtrl.adjParam.colorProfile = this.param01;
                    break;

                case "Film2":
                    Program.mainCtrl.adjParam.colorProfile = this.param02;
                    break;

                case "Standard":
                case "BT.709":
                    Program.mainCtrl.adjParam.colorProfile = this.param03;
                    break;

                case "Cinema1":
                case "Cinema":
                    Program.mainCtrl.adjParam.colorProfile = this.param04;
                    break;

                case "Cinema2":
                    Program.mainCtrl.adjParam.colorProfile = this.param05;
                    break;

                case "Anime1":
                case "Animation":
                case "Anime":
                case "Anime.":
                    Program.mainCtrl.adjParam.colorProfile = this.param06;
                    break;

                case "Anime2":
                    Program.mainCtrl.adjParam.colorProfile = this.param07;
                    break;

                case "Video":
                case "Natural":
                    Program.mainCtrl.adjParam.colorProfile = this.param08;
                    break;

                case "Vivid":
                case "x.v.Color":
                    Program.mainCtrl.adjParam.colorProfile = this.param09;
                    break;

                case "AdobeRGB":
                case "HDR":
                    Program.mainCtrl.adjParam.colorProfile = this.param0A;
                    break;

                case "Stage":
                case "BT.2020":
                case "BT.2020(Wide)":
                    Program.mainCtrl.adjParam.colorProfile = this.param0B;
                    break;

                case "3D Cinema":
                    Program.mainCtrl.adjParam.colorProfile = this.param0C;
                    break;

                case "THX":
                    Program.mainCtrl.adjParam.colorProfile = this.param0D;
                    break;

                case "Custom1":
                    Program.mainCtrl.adjParam.colorProfile = this.param0E;
                    break;

                case "Custom2":
                    Program.mainCtrl.adjParam.colorProfile = this.param0F;
                    break;

                case "Custom3":
                    Program.mainCtrl.adjParam.colorProfile = this.param10;
                    break;

                case "Custom4":
                    Program.mainCtrl.adjParam.colorProfile = this.param11;
                    break;

                case "Custom5":
                case "Pana_PQ_HL":
                    Program.mainCtrl.adjParam.colorProfile = this.param12;
                    break;

                case "Film3":
                    Program.mainCtrl.adjParam.colorProfile = this.param13;
                    break;

                case "3D Video":
                    Program.mainCtrl.adjParam.colorProfile = this.param14;
                    break;

                case "3D Anime":
                case "3D Animation":
                    Program.mainCtrl.adjParam.colorProfile = this.param15;
                    break;

                case "3D Photo":
                    Program.mainCtrl.adjParam.colorProfile = this.param16;
                    break;

                case "3D Film":
                    Program.mainCtrl.adjParam.colorProfile = this.param1E;
                    break;

                case "3D Stage":
                    Program.mainCtrl.adjParam.colorProfile = this.param1F;
                    break;

                case "3D THX":
                    Program.mainCtrl.adjParam.colorProfile = this.param20;
                    break;

                case "Reference":
                case "DCI":
                    Program.mainCtrl.adjParam.colorProfile = this.param21;
                    break;

                case "Custom6":
                case "Pana_PQ_BL":
                    Program.mainCtrl.adjParam.colorProfile = this.param22;
                    break;

                case "BT.2020(Normal)":
                    Program.mainCtrl.adjParam.colorProfile = this.param24;
                    break;

                case "Off(Wide)":
                    Program.mainCtrl.adjParam.colorProfile = this.param25;
                    break;

                case "Auto":
                    Program.mainCtrl.adjParam.colorProfile = this.param26;
                    break;

                // Unknown profile text sends 00.
                default:
                    Program.mainCtrl.adjParam.colorProfile = this.param00;
                    break;
            }
            AppControl.ProjectorType type = Program.mainCtrl.PJ_Type;
            // These models take colour temperature and gamma as two-digit codes; the others take
            // one digit. Both tables must stay in step.
            bool twoDigitParam = (type == AppControl.ProjectorType.ZEUS_Z1) || (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5) || (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM) || (type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP);
            string colorTemp = this.osdItem3.WindowText;
            if (twoDigitParam)
            {
                // Some names shown in the menus, such as the HDR10+/FILMMAKER colour temperatures,
                // have no case here and are sent as the 6500K default.
                switch (colorTemp)
                {
                    case "5500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param00;
                        break;

                    case "6000K":
                        Program.mainCtrl.adjParam.colorTemp = this.param01;
                        break;

                    case "6500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param02;
                        break;

                    case "7000K":
                        Program.mainCtrl.adjParam.colorTemp = this.param03;
                        break;

                    case "7500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param04;
                        break;

                    case "8000K":
                        Program.mainCtrl.adjParam.colorTemp = this.param05;
                        break;

                    case "8500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param06;
                        break;

                    case "9000K":
                        Program.mainCtrl.adjParam.colorTemp = this.param07;
                        break;

                    case "9300K":
                    case "9500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param08;
                        break;

                    case "High Bright":
                        Program.mainCtrl.adjParam.colorTemp = this.param09;
                        break;

                    case "Custom1":
                        Program.mainCtrl.adjParam.colorTemp = this.param0A;
                        break;

                    case "Custom2":
                        Program.mainCtrl.adjParam.colorTemp = this.param0B;
                        break;

                    case "Custom3":
                    case "HDR":
                    case "HDR10":
                        Program.mainCtrl.adjParam.colorTemp = this.param0C;
                        break;

                    case "Xenon1":
                        Program.mainCtrl.adjParam.colorTemp = this.param0D;
                        break;

                    case "Xenon2":
                        Program.mainCtrl.adjParam.colorTemp = this.param0E;
                        break;

                    case "Xenon3":
                        Program.mainCtrl.adjParam.colorTemp = this.param0F;
                        break;

                    // HLG exists only in the two-digit table; on one-digit models it falls to
                    // 6500K.
                    case "HLG":
                        Program.mainCtrl.adjParam.colorTemp = this.param14;
                        break;

                    default:
                        Program.mainCtrl.adjParam.colorTemp = this.param02;
                        break;
                }
            }
            else
            {
                switch (colorTemp)
                {
                    case "5500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param0;
                        break;

                    case "6000K":
                        Program.mainCtrl.adjParam.colorTemp = this.param1;
                        break;

                    case "6500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param2;
                        break;

                    case "7000K":
                        Program.mainCtrl.adjParam.colorTemp = this.param3;
                        break;

                    case "7500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param4;
                        break;

                    case "8000K":
                        Program.mainCtrl.adjParam.colorTemp = this.param5;
                        break;

                    case "8500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param6;
                        break;

                    case "9000K":
                        Program.mainCtrl.adjParam.colorTemp = this.param7;
                        break;

                    case "9300K":
                    case "9500K":
                        Program.mainCtrl.adjParam.colorTemp = this.param8;
                        break;

                    case "High Bright":
                        Program.mainCtrl.adjParam.colorTemp = this.param9;
                        break;

                    case "Custom1":
                        Program.mainCtrl.adjParam.colorTemp = this.paramA;
                        break;

                    case "Custom2":
                        Program.mainCtrl.adjParam.colorTemp = this.paramB;
                        break;

                    case "Custom3":
                    case "HDR10":
                        Program.mainCtrl.adjParam.colorTemp = this.paramC;
                        break;

                    case "Xenon1":
                        Program.mainCtrl.adjParam.colorTemp = this.paramD;
                        break;

                    case "Xenon2":
                        Program.mainCtrl.adjParam.colorTemp = this.paramE;
                        break;

                    case "Xenon3":
                        Program.mainCtrl.adjParam.colorTemp = this.paramF;
                        break;

                    default:
                        Program.mainCtrl.adjParam.colorTemp = this.param2;
                        break;
                }
            }
            string gamma = this.osdItem4.WindowText;
            if (twoDigitParam)
            {
                switch (gamma)
                {
                    case "Normal":
                    case "2.2":
                        Program.mainCtrl.adjParam.gamma = this.param00;
                        break;

                    case "A":
                    case "Cinema1":
                    case "Bright Priority":
                        Program.mainCtrl.adjParam.gamma = this.param01;
                        break;

                    case "B":
                    case "Cinema2":
                    case "Cont Priority":
                        Program.mainCtrl.adjParam.gamma = this.param02;
                        break;

                    case "C":
                    case "Grad Priority":
                        Program.mainCtrl.adjParam.gamma = this.param03;
                        break;

                    case "Custom1":
                        Program.mainCtrl.adjParam.gamma = this.param04;
                        break;

                    case "Custom2":
                        Program.mainCtrl.adjParam.gamma = this.param05;
                        break;

                    case "Custom3":
                        Program.mainCtrl.adjParam.gamma = this.param06;
                        break;

                    case "D":
                    case "HDR(Hybrid Log)":
                    case "HDR(HLG)":
                        Program.mainCtrl.adjParam.gamma = this.param07;
                        break;

                    case "E":
                    case "2.4":
                        Program.mainCtrl.adjParam.gamma = this.param08;
                        break;

                    case "F":
                    case "2.6":
                        Program.mainCtrl.adjParam.gamma = this.param09;
                        break;

                    case "Film1":
                        Program.mainCtrl.adjParam.gamma = this.param0A;
                        break;

                    case "Film2":
                        Program.mainCtrl.adjParam.gamma = this.param0B;
                        break;

                    case "Film3":
                    case "HDR(ST.2084)":
                    case "HDR(PQ)":
                        Program.mainCtrl.adjParam.gamma = this.param0C;
                        break;

                    case "Film4":
                    case "Pana_PQ":
                        Program.mainCtrl.adjParam.gamma = this.param0D;
                        break;

                    case "G":
                        Program.mainCtrl.adjParam.gamma = this.param0E;
                        break;

                    case "H":
                        Program.mainCtrl.adjParam.gamma = this.param0F;
                        break;

                    // THX and HDR(Auto) exist only in the two-digit gamma table; on other models
                    // they fall to Normal.
                    case "THX":
                        Program.mainCtrl.adjParam.gamma = this.param10;
                        break;

                    case "HDR(Auto)":
                        Program.mainCtrl.adjParam.gamma = this.param15;
                        break;

                    default:
                        Program.mainCtrl.adjParam.gamma = this.param00;
                        break;
                }
            }
            else
            {
                switch (gamma)
                {
                    case "Normal":
                    case "2.2":
                        Program.mainCtrl.adjParam.gamma = this.param0;
                        break;

                    case "A":
                    case "Cinema1":
                    case "Bright Priority":
                        Program.mainCtrl.adjParam.gamma = this.param1;
                        break;

                    case "B":
                    case "Cinema2":
                    case "Cont Priority":
                        Program.mainCtrl.adjParam.gamma = this.param2;
                        break;

                    case "C":
                    case "Grad Priority":
                        Program.mainCtrl.adjParam.gamma = this.param3;
                        break;

                    case "Custom1":
                        Program.mainCtrl.adjParam.gamma = this.param4;
                        break;

                    case "Custom2":
                        Program.mainCtrl.adjParam.gamma = this.param5;
                        break;

                    case "Custom3":
                        Program.mainCtrl.adjParam.gamma = this.param6;
                        break;

                    case "D":
                    case "HDR(Hybrid Log)":
                    case "HDR(HLG)":
                        Program.mainCtrl.adjParam.gamma = this.param7;
                        break;

                    case "E":
                    case "2.4":
                        Program.mainCtrl.adjParam.gamma = this.param8;
                        break;

                    case "F":
                    case "2.6":
                        Program.mainCtrl.adjParam.gamma = this.param9;
                        break;

                    case "Film1":
                        Program.mainCtrl.adjParam.gamma = this.paramA;
                        break;

                    case "Film2":
                        Program.mainCtrl.adjParam.gamma = this.paramB;
                        break;

                    case "Film3":
                    case "HDR(ST.2084)":
                    case "HDR(PQ)":
                        Program.mainCtrl.adjParam.gamma = this.paramC;
                        break;

                    case "Film4":
                    case "Pana_PQ":
                        Program.mainCtrl.adjParam.gamma = this.paramD;
                        break;

                    case "G":
                        Program.mainCtrl.adjParam.gamma = this.paramE;
                        break;

                    case "H":
                        Program.mainCtrl.adjParam.gamma = this.paramF;
                        break;

                    default:
                        Program.mainCtrl.adjParam.gamma = this.param0;
                        break;
                }
            }
            // Motion drive codes skip 1 and 2, matching the list offered in setMenulistVal.
            switch (this.osdItem5.WindowText)
            {
                case "Off":
                    Program.mainCtrl.adjParam.cmdrive = this.param0;
                    break;

                case "Low":
                    Program.mainCtrl.adjParam.cmdrive = this.param3;
                    break;

                case "High":
                    Program.mainCtrl.adjParam.cmdrive = this.param4;
                    break;

                case "Inverse Telecine":
                    Program.mainCtrl.adjParam.cmdrive = this.param5;
                    break;

                default:
                    Program.mainCtrl.adjParam.cmdrive = this.param0;
                    break;
            }
            // Inverse of the scaling in setOSDVal: slider 50 gives 50 × 110 / 100 + 109 = 164,
            // sent as "00A4". Slider 0 gives 109 ("006D"), and slider 100 gives 219 ("00DB").
            if (AppControl.b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2)
            {
                short ldCurrent = (short) this.osdItem11.sliderNum;
                ldCurrent = (short) Math.Round(((ldCurrent * 110.0) / 100.0) + 109.0, 0, MidpointRounding.AwayFromZero);
                // X4 on a short writes four hex digits in two's complement. The alignment of 0
                // adds no padding.
                string ldString = string.Format("{0, 0:X4}", ldCurrent);
                Program.mainCtrl.adjParam.ldCurrentLEO3Kai2 = Encoding.ASCII.GetBytes(ldString);
            }
            else
            {
                switch (this.osdItem6.WindowText)
                {
                    case "Normal":
                    case "Low":
                        Program.mainCtrl.adjParam.lampPower = this.param0;
                        break;

                    case "High":
                        Program.mainCtrl.adjParam.lampPower = this.param1;
                        break;

                    case "Mid":
                        Program.mainCtrl.adjParam.lampPower = this.param2;
                        break;

                    default:
                        Program.mainCtrl.adjParam.lampPower = this.param0;
                        break;
                }
            }
            int aperture = this.osdItem8.sliderNum;
            // Same four-digit hex form as read in setOSDVal: 5 becomes "0005" and −1 becomes
            // "FFFF", so the value survives the round trip.
            string apertureString = string.Format("{0, 0:X4}", (short) aperture);
            Program.mainCtrl.adjParam.lensAperture = Encoding.ASCII.GetBytes(apertureString);
            switch (this.osdItem7.WindowText)
            {
                case "Normal":
                    Program.mainCtrl.adjParam.cineFilter = this.param00;
                    break;

                case "Wide":
                    Program.mainCtrl.adjParam.cineFilter = this.param01;
                    break;

                default:
                    Program.mainCtrl.adjParam.cineFilter = this.param00;
                    break;
            }
            switch (this.osdItem9.WindowText)
            {
                case "Individual":
                    Program.mainCtrl.adjParam.gammaCalibResult = this.param0;
                    break;

                case "Reflect to All":
                    Program.mainCtrl.adjParam.gammaCalibResult = this.param1;
                    break;

                default:
                    Program.mainCtrl.adjParam.gammaCalibResult = this.param0;
                    break;
            }
            switch (this.osdItem10.WindowText)
            {
                case "Auto":
                    Program.mainCtrl.adjParam.contentType = this.param0;
                    break;

                case "SDR":
                    Program.mainCtrl.adjParam.contentType = this.param1;
                    break;

                case "HDR10+":
                    Program.mainCtrl.adjParam.contentType = this.param2;
                    break;

                case "HDR10":
                    Program.mainCtrl.adjParam.contentType = this.param3;
                    break;

                case "HLG":
                    Program.mainCtrl.adjParam.contentType = this.param4;
                    break;

                default:
                    Program.mainCtrl.adjParam.contentType = this.param0;
                    break;
            }
        }

        /// <summary>
        /// Fills the popup list with the choices for row item_index. The choices depend on model,
        /// version, source type and the current picture mode or profile. Every entry must match a
        /// case in getOSDVal, or it is sent as the default code.
        /// </summary>
        private void setMenulistVal()
        {
            this.menuList.Items.Clear();
            AppControl.ProjectorType type = Program.mainCtrl.PJ_Type;
            bool leo3Model = (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM) || (type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP);
            bool leo3HighModel = (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM);
            bool leo3LowModel = (type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP);
            bool threeStepLamp = (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM) || (type == AppControl.ProjectorType.ZL);
            // Only the two 3D source types count as non-2D here; 8K is treated as 2D.
            bool source2D = (Program.mainCtrl.source_type != AppControl.SourceType._3D24Hz) && (Program.mainCtrl.source_type != AppControl.SourceType._3D60Hz);
            // User1 to User3 (0C to 0E) get the SDR-style lists on the newer models; the other
            // user and picture modes get the HDR-style lists.
            bool userMode = (this.str_pm == "0C") || (this.str_pm == "0D") || (this.str_pm == "0E");
            switch (this.item_index)
            {
                case 1:
                    if (type == AppControl.ProjectorType.X75)
                    {
                        this.menuList.Items.AddRange(new object[] { "Film", "Cinema", "Animation", "Natural", "Stage", "3D", "THX", "User1", "User2", "User3", "User4", "User5" });
                    }
                    else if (type == AppControl.ProjectorType.X500)
                    {
                        this.menuList.Items.AddRange(new object[] { "Cinema", "Animation", "Natural", "Stage", "User1", "User2", "User3", "User4" });
                    }
                    else if (type == AppControl.ProjectorType.X700)
                    {
                        this.menuList.Items.AddRange(new object[] { "Film", "Cinema", "Animation", "Natural", "Photo", "Stage", "THX", "User1", "User2", "User3", "User4" });
                    }
                    else if (type == AppControl.ProjectorType.X550)
                    {
                        this.menuList.Items.AddRange(new object[] { "Cinema", "Animation", "Natural", "User1", "User2", "User3", "User4", "User5", "User6" });
                    }
                    else if (type == AppControl.ProjectorType.X750)
                    {
                        this.menuList.Items.AddRange(new object[] { "Film", "Cinema", "Animation", "Natural", "THX", "User1", "User2", "User3", "User4", "User5", "User6" });
                    }
                    else if (type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        this.menuList.Items.AddRange(new object[] { "Natural", "Cinema", "HDR", "Film", "THX", "User1", "User2", "User3", "User4", "User5", "User6" });
                    }
                    else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5))
                    {
                        if (Program.mainCtrl.OkVersionKai)
                        {
                            // Content type "0" (Auto) and "2" offer no picture mode choice: a
                            // single empty entry, or nothing at all.
                            switch (this.str_cttp)
                            {
                                case "0":
                                    this.menuList.Items.AddRange(new object[] { "" });
                                    break;

                                case "1":
                                    this.menuList.Items.AddRange(new object[] { "Natural", "Cinema", "Film", "THX", "User1", "User2", "User3" });
                                    break;

                                case "3":
                                    this.menuList.Items.AddRange(new object[] { "HDR10", "User4", "User5", "User6", "Pana_PQ" });
                                    break;

                                case "4":
                                    this.menuList.Items.AddRange(new object[] { "HLG", "User4", "User5", "User6" });
                                    break;
                            }
                        }
                        else if (type == AppControl.ProjectorType.NX9)
                        {
                            this.menuList.Items.AddRange(new object[] { "Natural", "Cinema", "HDR10", "HLG", "Film", "THX", "User1", "User2", "User3", "User4", "User5", "User6" });
                        }
                        else if (type == AppControl.ProjectorType.NX7)
                        {
                            this.menuList.Items.AddRange(new object[] { "Natural", "Cinema", "HDR10", "HLG", "Film", "User1", "User2", "User3", "User4", "User5", "User6" });
                        }
                        else
                        {
                            this.menuList.Items.AddRange(new object[] { "Natural", "Cinema", "HDR10", "HLG", "User1", "User2", "User3", "User4", "User5", "User6" });
                        }
                    }
                    else if (leo3Model)
                    {
                        switch (this.str_cttp)
                        {
                            case "0":
                                this.menuList.Items.AddRange(new object[] { "" });
                                break;

                            case "1":
                                if (Program.mainCtrl.OkVersionLEO3Kai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Natural", "Cinema", "Film", "User1", "User2", "User3", "FILMMAKER MODE" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Natural", "Cinema", "Film", "User1", "User2", "User3" });
                                }
                                break;

                            case "2":
                                this.menuList.Items.AddRange(new object[] { "HDR10+" });
                                break;

                            case "3":
                                if (Program.mainCtrl.OkVersionLEO3Kai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Frame Adapt HDR 1", "Frame Adapt HDR 2", "Frame Adapt HDR 3", "HDR10", "Pana_PQ", "User4", "User5", "User6", "FILMMAKER MODE" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Frame Adapt HDR", "HDR10", "Pana_PQ", "User4", "User5", "User6" });
                                }
                                break;

                            case "4":
                                this.menuList.Items.AddRange(new object[] { "HLG", "User4", "User5", "User6" });
                                break;
                        }
                    }
                    else
                    {
                        this.menuList.Items.AddRange(new object[] { "-" });
                    }
                    break;

                case 2:
                    switch (this.str_pm)
                    {
                        case "00":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Film1", "Film2", "Film3" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X750))
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Film1", "Film2", "Film3" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "3D Film" });
                                }
                            }
                            else if ((type == AppControl.ProjectorType.ZEUS_Z1) || (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3Model)
                            {
                                this.menuList.Items.AddRange(new object[] { "Film1", "Film2" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "01":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Cinema1", "Cinema2", "Standard" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X750))
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "Cinema1", "Cinema2" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Cinema" });
                                }
                            }
                            else if ((type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X550))
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "Cinema" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Cinema" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "Cinema", "DCI", "HDR" });
                            }
                            else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7))
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Video", "Anime", "Cinema" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "Video", "Cinema", "HDR" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.NX5)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Video", "Cinema" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "DCI", "Video", "Cinema", "HDR" });
                                }
                            }
                            else if (leo3HighModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Video", "Anime.", "Cinema" });
                            }
                            else if (leo3LowModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Video", "Cinema" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "02":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Anime1", "Anime2", "Standard" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X750))
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "Anime1", "Anime2" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Animation" });
                                }
                            }
                            else if ((type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X550))
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "Animation" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Animation" });
                                }
                            }
                            // The "-" entry is appended after any model list, so "-" is always the
                            // last choice for mode 02.
                            this.menuList.Items.AddRange(new object[] { "-" });
                            break;

                        case "03":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Video", "Vivid", "AdobeRGB", "Standard" });
                            }
                            else if (type == AppControl.ProjectorType.X700)
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "Video" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Video" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.X500)
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "Natural" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Video" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.X750)
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "Video", "Reference" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Video" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.X550)
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Video", "Standard" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Video" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "Anime.", "HDR" });
                            }
                            else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7))
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Video", "Anime", "Cinema" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "Video", "Anime.", "HDR" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.NX5)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Video", "Cinema" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "DCI", "Video", "HDR" });
                                }
                            }
                            else if (leo3HighModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Video", "Anime.", "Cinema" });
                            }
                            else if (leo3LowModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Video", "Cinema" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "04":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Stage", "Standard" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "Stage" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Standard", "3D Stage" });
                                }
                            }
                            else if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "HDR", "BT.2020", "BT.709", "DCI" });
                            }
                            else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7))
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "HDR" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.NX5)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "DCI", "HDR" });
                                }
                            }
                            else if (leo3HighModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI" });
                            }
                            else if (leo3LowModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "06":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "THX" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X750))
                            {
                                if (source2D)
                                {
                                    this.menuList.Items.AddRange(new object[] { "THX" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "3D THX" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "THX" });
                            }
                            else if (type == AppControl.ProjectorType.NX9)
                            {
                                this.menuList.Items.AddRange(new object[] { "THX" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "0B":
                        case "18":
                        case "19":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "3D Cinema", "3D Video", "3D Anime" });
                            }
                            else if (leo3HighModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "BT.2020(Wide)", "BT.2020(Normal)" });
                            }
                            else if (leo3LowModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "BT.2020" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "0C":
                        case "0D":
                        case "0E":
                        case "0F":
                        case "10":
                        case "11":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Standard", "AdobeRGB", "Video", "Vivid", "Stage", "Anime1", "Anime2", "Cinema1", "Cinema2", "3D Cinema", "3D Video", "3D Anime", "Custom1", "Custom2", "Custom3", "Custom4", "Custom5" });
                            }
                            else if (type == AppControl.ProjectorType.X700)
                            {
                                this.menuList.Items.AddRange(new object[] { "Standard", "Cinema1", "Cinema2", "Anime1", "Anime2", "Video", "AdobeRGB", "Stage", "3D Cinema", "3D Video", "3D Animation", "3D Stage", "3D Photo", "Custom1", "Custom2", "Custom3", "Custom4", "Custom5" });
                            }
                            else if (type == AppControl.ProjectorType.X500)
                            {
                                this.menuList.Items.AddRange(new object[] { "Standard", "Cinema", "Animation", "Natural", "Stage", "3D Cinema", "3D Video", "3D Animation", "3D Stage", "Custom1", "Custom2", "Custom3", "Custom4", "Custom5" });
                            }
                            else if (type == AppControl.ProjectorType.X750)
                            {
                                this.menuList.Items.AddRange(new object[] { "Standard", "Cinema1", "Cinema2", "Anime1", "Anime2", "Video", "Reference", "3D Cinema", "3D Video", "3D Animation", "Custom1", "Custom2", "Custom3", "Custom4", "Custom5", "Custom6" });
                            }
                            else if (type == AppControl.ProjectorType.X550)
                            {
                                this.menuList.Items.AddRange(new object[] { "Standard", "Cinema", "Animation", "Video", "3D Cinema", "3D Video", "3D Animation", "Custom1", "Custom2", "Custom3", "Custom4", "Custom5", "Custom6" });
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "Anime.", "Cinema", "HDR", "Off", "Custom1", "Custom2", "Custom3", "Custom4", "Custom5", "Custom6" });
                            }
                            else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7))
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    if (userMode)
                                    {
                                        this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Video", "Anime.", "Cinema", "Off(Wide)", "Off(Normal)", "Custom1", "Custom2", "Custom3", "Custom4" });
                                    }
                                    else
                                    {
                                        this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Pana_PQ_HL", "Pana_PQ_BL", "Off(Wide)", "Off(Normal)", "Custom1", "Custom2", "Custom3", "Custom4" });
                                    }
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "Video", "Anime.", "Cinema", "HDR", "Off", "Custom1", "Custom2", "Custom3", "Custom4", "Pana_PQ_HL", "Pana_PQ_BL" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.NX5)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    if (userMode)
                                    {
                                        this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Video", "Cinema", "Off", "Custom1", "Custom2", "Custom3", "Custom4" });
                                    }
                                    else
                                    {
                                        this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Pana_PQ_HL", "Pana_PQ_BL", "Off(Wide)", "Off(Normal)", "Custom1", "Custom2", "Custom3", "Custom4" });
                                    }
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "DCI", "Video", "Cinema", "HDR", "Off", "Custom1", "Custom2", "Custom3", "Custom4", "Pana_PQ_HL", "Pana_PQ_BL" });
                                }
                            }
                            else if (leo3HighModel)
                            {
                                if (userMode)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Video", "Anime.", "Cinema", "Off(Wide)", "Off(Normal)", "Custom1", "Custom2", "Custom3", "Custom4" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Pana_PQ_HL", "Pana_PQ_BL", "Off(Wide)", "Off(Normal)", "Custom1", "Custom2", "Custom3", "Custom4" });
                                }
                            }
                            else if (leo3LowModel)
                            {
                                if (userMode)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Video", "Cinema", "Off", "Custom1", "Custom2", "Custom3", "Custom4" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Pana_PQ_HL", "Pana_PQ_BL", "Off", "Custom1", "Custom2", "Custom3", "Custom4" });
                                }
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "12":
                            if (source2D)
                            {
                                this.menuList.Items.AddRange(new object[] { "Standard", "AdobeRGB" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "Standard", "3D Photo" });
                            }
                            break;

                        case "14":
                            if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7))
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "HDR" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.NX5)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "BT.709", "DCI", "HDR" });
                                }
                            }
                            else if (leo3HighModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI" });
                            }
                            else if (leo3LowModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "15":
                            this.menuList.Items.AddRange(new object[] { "HDR10+" });
                            break;

                        case "16":
                            this.menuList.Items.AddRange(new object[] { "Pana_PQ_HL", "Pana_PQ_BL" });
                            break;

                        // FILMMAKER MODE depends on the projector's auto transition type: type 1
                        // allows only Auto.
                        case "17":
                            int autoTransType;
                            Program.mainCtrl.getAutoTrans_Ctype(out autoTransType);
                            if (autoTransType == 1)
                            {
                                this.menuList.Items.AddRange(new object[] { "Auto" });
                            }
                            else if (leo3HighModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "BT.2020(Wide)", "BT.2020(Normal)" });
                            }
                            else if (leo3LowModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "BT.2020" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        default:
                            this.menuList.Items.AddRange(new object[] { "-" });
                            break;
                    }
                    break;

                case 3:
                    switch (this.str_pm)
                    {
                        case "00":
                            if ((type == AppControl.ProjectorType.ZEUS_Z1) || (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3HighModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Xenon1", "Xenon2", "Custom1", "Custom2" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "Xenon1", "Xenon2", "Xenon3", "Custom1", "Custom2", "Custom3" });
                            }
                            break;

                        case "01":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "Xenon1", "Xenon2", "Xenon3", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (type == AppControl.ProjectorType.X700)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "High Bright", "Xenon1", "Xenon2", "Xenon3", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (type == AppControl.ProjectorType.X500)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "High Bright", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (type == AppControl.ProjectorType.X750)
                            {
                                this.menuList.Items.AddRange(new object[] { "Xenon1", "Xenon2", "Xenon3", "5500K", "6500K", "7500K", "9300K", "High Bright", "Xenon1", "Xenon2", "Xenon3", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (type == AppControl.ProjectorType.X550)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "Xenon1", "Xenon2", "High Bright", "HDR", "Custom1", "Custom2" });
                            }
                            else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3HighModel)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "Xenon1", "Xenon2", "High Bright", "Custom1", "Custom2" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "Xenon1", "Xenon2", "High Bright", "HDR10", "HLG", "Custom1", "Custom2" });
                                }
                            }
                            else if ((type == AppControl.ProjectorType.NX5) || leo3LowModel)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "Custom1", "Custom2" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR10", "HLG", "Custom1", "Custom2" });
                                }
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "02":
                        case "03":
                        case "04":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "Custom1", "Custom2", "Custom3" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "High Bright", "Custom1", "Custom2", "Custom3" });
                            }
                            else if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR", "Custom1", "Custom2" });
                            }
                            else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3HighModel || (type == AppControl.ProjectorType.NX5) || leo3LowModel)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    if (this.str_pm == "04")
                                    {
                                        this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR10", "Custom1", "Custom2" });
                                    }
                                    else
                                    {
                                        this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "Custom1", "Custom2" });
                                    }
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR10", "HLG", "Custom1", "Custom2" });
                                }
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "06":
                            this.menuList.Items.AddRange(new object[] { "6500K" });
                            break;

                        case "0B":
                        case "18":
                        case "19":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "High Bright", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (leo3Model)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR10", "Custom1", "Custom2" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "0C":
                        case "0D":
                        case "0E":
                        case "0F":
                        case "10":
                        case "11":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "Custom1", "Custom2", "Custom3" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                            {
                                if (this.str_cp == "09")
                                {
                                    this.menuList.Items.AddRange(new object[] { "6500K" });
                                }
                                else if (this.str_cp == "00")
                                {
                                    this.menuList.Items.AddRange(new object[] { "High Bright" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "High Bright", "Custom1", "Custom2", "Custom3" });
                                }
                            }
                            else if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                            {
                                if (this.str_cp == "09")
                                {
                                    this.menuList.Items.AddRange(new object[] { "6500K" });
                                }
                                else if (this.str_cp == "00")
                                {
                                    this.menuList.Items.AddRange(new object[] { "High Bright" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "Custom1", "Custom2", "Custom3" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR", "Custom1", "Custom2" });
                            }
                            else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3HighModel || (type == AppControl.ProjectorType.NX5) || leo3LowModel)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    if (userMode)
                                    {
                                        this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "Custom1", "Custom2" });
                                    }
                                    else
                                    {
                                        this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HLG", "Custom1", "Custom2" });
                                    }
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR10", "HLG", "Custom1", "Custom2" });
                                }
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "12":
                            if (type == AppControl.ProjectorType.X700)
                            {
                                this.menuList.Items.AddRange(new object[] { "5500K", "6000K", "6500K", "7000K", "7500K", "8000K", "8500K", "9000K", "9500K", "High Bright", "Custom1", "Custom2", "Custom3" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "14":
                            if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3HighModel || (type == AppControl.ProjectorType.NX5) || leo3LowModel)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HLG", "Custom1", "Custom2" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR10", "HLG", "Custom1", "Custom2" });
                                }
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "15":
                            this.menuList.Items.AddRange(new object[] { "HDR10+" });
                            break;

                        case "16":
                            this.menuList.Items.AddRange(new object[] { "5500K", "6500K", "7500K", "9300K", "High Bright", "HDR10", "Custom1", "Custom2" });
                            break;

                        case "17":
                            this.menuList.Items.AddRange(new object[] { "6500K" });
                            break;

                        default:
                            this.menuList.Items.AddRange(new object[] { "-" });
                            break;
                    }
                    break;

                case 4:
                    bool hdrGammaModel = (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5) || leo3Model;
                    switch (this.str_pm)
                    {
                        case "00":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Film1", "Film2", "Film3", "Film4", "Custom1", "Custom2", "Custom3" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X750))
                            {
                                this.menuList.Items.AddRange(new object[] { "Film1", "Film2", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "Film1", "Film2", "Custom1", "Custom2", "Custom3" });
                            }
                            else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || leo3HighModel)
                            {
                                this.menuList.Items.AddRange(new object[] { "Film1", "Film2", "Custom1", "Custom2", "Custom3" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "01":
                        case "02":
                        case "03":
                        case "04":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Normal", "A", "B", "C", "D", "E", "F", "G", "H", "Custom1", "Custom2", "Custom3" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                            {
                                this.menuList.Items.AddRange(new object[] { "Normal", "Bright Priority", "Cont Priority", "Grad Priority", "Custom1", "Custom2", "Custom3" });
                            }
                            else if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                            {
                                this.menuList.Items.AddRange(new object[] { "Normal", "A", "B", "C", "D", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                if (this.str_pm == "04")
                                {
                                    this.menuList.Items.AddRange(new object[] { "HDR(ST.2084)", "HDR(Hybrid Log)", "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "Custom1", "Custom2", "Custom3" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "HDR(ST.2084)", "HDR(Hybrid Log)", "Custom1", "Custom2", "Custom3" });
                                }
                            }
                            else if (hdrGammaModel)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    if (this.str_pm == "04")
                                    {
                                        this.menuList.Items.AddRange(new object[] { "HDR(Auto)", "HDR(PQ)", "Custom1", "Custom2", "Custom3" });
                                    }
                                    else
                                    {
                                        this.menuList.Items.AddRange(new object[] { "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "Custom1", "Custom2", "Custom3" });
                                    }
                                }
                                else if (this.str_pm == "04")
                                {
                                    this.menuList.Items.AddRange(new object[] { "HDR(PQ)", "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "Custom1", "Custom2", "Custom3" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "HDR(PQ)", "HDR(HLG)", "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "Custom1", "Custom2", "Custom3" });
                                }
                            }
                            break;

                        case "06":
                            this.menuList.Items.AddRange(new object[] { "THX" });
                            break;

                        case "0B":
                        case "18":
                        case "19":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Normal", "A", "B", "C", "D", "E", "F", "G", "H", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (leo3Model)
                            {
                                this.menuList.Items.AddRange(new object[] { "HDR(Auto)" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "0C":
                        case "0D":
                        case "0E":
                        case "0F":
                        case "10":
                        case "11":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.menuList.Items.AddRange(new object[] { "Normal", "A", "B", "C", "D", "E", "F", "G", "H", "Custom1", "Custom2", "Custom3" });
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                            {
                                if (this.str_cp == "09")
                                {
                                    this.menuList.Items.AddRange(new object[] { "Normal" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Normal", "Bright Priority", "Cont Priority", "Grad Priority", "Custom1", "Custom2", "Custom3" });
                                }
                            }
                            else if ((type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                            {
                                if (this.str_cp == "09")
                                {
                                    this.menuList.Items.AddRange(new object[] { "Normal" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "Normal", "A", "B", "C", "D", "Custom1", "Custom2", "Custom3" });
                                }
                            }
                            else if (type == AppControl.ProjectorType.ZEUS_Z1)
                            {
                                this.menuList.Items.AddRange(new object[] { "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "HDR(ST.2084)", "HDR(Hybrid Log)", "Custom1", "Custom2", "Custom3" });
                            }
                            else if (hdrGammaModel)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    if (userMode)
                                    {
                                        this.menuList.Items.AddRange(new object[] { "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "Custom1", "Custom2", "Custom3" });
                                    }
                                    else
                                    {
                                        this.menuList.Items.AddRange(new object[] { "HDR(Auto)", "HDR(PQ)", "HDR(HLG)", "Custom1", "Custom2", "Custom3" });
                                    }
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "HDR(PQ)", "HDR(HLG)", "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "Custom1", "Custom2", "Custom3" });
                                }
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "14":
                            if (hdrGammaModel)
                            {
                                if (Program.mainCtrl.OkVersionKai)
                                {
                                    this.menuList.Items.AddRange(new object[] { "HDR(HLG)", "Custom1", "Custom2", "Custom3" });
                                }
                                else
                                {
                                    this.menuList.Items.AddRange(new object[] { "HDR(HLG)", "2.2", "2.4", "2.6", "Cinema1", "Cinema2", "Custom1", "Custom2", "Custom3" });
                                }
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "-" });
                            }
                            break;

                        case "15":
                            this.menuList.Items.AddRange(new object[] { "HDR(Auto)" });
                            break;

                        case "16":
                            this.menuList.Items.AddRange(new object[] { "Pana_PQ" });
                            break;

                        // As for the profile list: auto transition type 1 allows only 2.4, and any
                        // other type allows only HDR(Auto).
                        case "17":
                            int gammaTransType;
                            Program.mainCtrl.getAutoTrans_Ctype(out gammaTransType);
                            if (gammaTransType == 1)
                            {
                                this.menuList.Items.AddRange(new object[] { "2.4" });
                            }
                            else
                            {
                                this.menuList.Items.AddRange(new object[] { "HDR(Auto)" });
                            }
                            break;

                        default:
                            this.menuList.Items.AddRange(new object[] { "-" });
                            break;
                    }
                    break;

                case 5:
                    this.menuList.Items.AddRange(new object[] { "Off", "Low", "High", "Inverse Telecine" });
                    break;

                case 6:
                    if (type == AppControl.ProjectorType.X75)
                    {
                        this.menuList.Items.AddRange(new object[] { "Normal", "High" });
                    }
                    else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550))
                    {
                        this.menuList.Items.AddRange(new object[] { "Low", "High" });
                    }
                    else if ((type == AppControl.ProjectorType.ZEUS_Z1) || threeStepLamp)
                    {
                        this.menuList.Items.AddRange(new object[] { "Low", "Mid", "High" });
                    }
                    else if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5) || (type == AppControl.ProjectorType.ZP))
                    {
                        this.menuList.Items.AddRange(new object[] { "Low", "High" });
                    }
                    else
                    {
                        this.menuList.Items.AddRange(new object[] { "-" });
                    }
                    break;

                case 7:
                    this.menuList.Items.AddRange(new object[] { "Normal", "Wide" });
                    break;

                case 9:
                    this.menuList.Items.AddRange(new object[] { "Individual", "Reflect to All" });
                    break;

                case 10:
                    if (leo3Model)
                    {
                        this.menuList.Items.AddRange(new object[] { "Auto", "SDR", "HDR10+", "HDR10", "HLG" });
                    }
                    else
                    {
                        this.menuList.Items.AddRange(new object[] { "Auto", "SDR", "HDR10", "HLG" });
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies the chosen list entry into its row and hides the list. It is run on the UI thread
        /// through Invoke from setupOSD. If nothing is selected, the row text becomes null.
        /// </summary>
        private void setOSDValue()
        {
            string selected = (string) this.menuList.SelectedItem;
            switch (this.item_index)
            {
                case 1:
                    this.osdItem1.WindowText = selected;
                    break;

                case 2:
                    this.osdItem2.WindowText = selected;
                    break;

                case 3:
                    this.osdItem3.WindowText = selected;
                    break;

                case 4:
                    this.osdItem4.WindowText = selected;
                    break;

                case 5:
                    this.osdItem5.WindowText = selected;
                    break;

                case 6:
                    this.osdItem6.WindowText = selected;
                    break;

                case 7:
                    this.osdItem7.WindowText = selected;
                    break;

                case 9:
                    this.osdItem9.WindowText = selected;
                    break;

                case 10:
                    this.osdItem10.WindowText = selected;
                    break;
            }
            this.menuList.Visible = false;
        }

        /// <summary>
        /// Enables rows to suit the current picture mode, source and model. Passing false disables
        /// every row and both buttons while a list is open or a network exchange is running.
        /// </summary>
        private void swOSDEnable(bool sw)
        {
            AppControl.ProjectorType type = Program.mainCtrl.PJ_Type;
            bool leo3Model = (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM) || (type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP);
            bool knownModel = (type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500) || (type == AppControl.ProjectorType.X750) || (type == AppControl.ProjectorType.X550) || (type == AppControl.ProjectorType.ZEUS_Z1) || (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5) || leo3Model;
            // Unlike setOSDVal's set, this one also counts profile 00 (Off).
            bool customProfile = (this.str_cp == "00") || (this.str_cp == "0E") || (this.str_cp == "0F") || (this.str_cp == "10") || (this.str_cp == "11") || (this.str_cp == "12");
            if (sw)
            {
                if (Program.mainCtrl.OkVersionKai)
                {
                    this.osdItem10.Enabled = true;
                }
                // In the 2D branch motion drive stays enabled; the 3D branch below disables it for
                // every picture mode.
                if ((Program.mainCtrl.source_type != AppControl.SourceType._3D24Hz) && (Program.mainCtrl.source_type != AppControl.SourceType._3D60Hz))
                {
                    switch (this.str_pm)
                    {
                        case "00":
                        case "01":
                        case "02":
                        case "03":
                        case "04":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = true;
                            this.osdItem6.Enabled = true;
                            // The filter row is never enabled here. Only the constructor and other
                            // code can change it.
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "06":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = false;
                            this.osdItem4.Enabled = false;
                            this.osdItem5.Enabled = true;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "0B":
                        case "18":
                        case "19":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.osdItem1.Enabled = true;
                                this.osdItem2.Enabled = true;
                                this.osdItem3.Enabled = true;
                                this.osdItem4.Enabled = true;
                                this.osdItem5.Enabled = false;
                                this.osdItem6.Enabled = true;
                                this.osdItem7.Enabled = false;
                                this.osdItem8.Enabled = true;
                                this.advance_name.Enabled = true;
                                this.start.Enabled = true;
                                this.Back.Enabled = true;
                                this.ref_name.Enabled = true;
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                            {
                                // On X700 and X500, code 0B locks the whole screen, including
                                // Back.
                                this.osdItem1.Enabled = false;
                                this.osdItem2.Enabled = false;
                                this.osdItem3.Enabled = false;
                                this.osdItem4.Enabled = false;
                                this.osdItem5.Enabled = false;
                                this.osdItem6.Enabled = false;
                                this.osdItem7.Enabled = false;
                                this.osdItem8.Enabled = false;
                                this.advance_name.Enabled = false;
                                this.start.Enabled = false;
                                this.Back.Enabled = false;
                                this.ref_name.Enabled = false;
                            }
                            else if (leo3Model)
                            {
                                this.osdItem1.Enabled = true;
                                this.osdItem2.Enabled = true;
                                this.osdItem3.Enabled = true;
                                this.osdItem4.Enabled = true;
                                this.osdItem5.Enabled = false;
                                this.osdItem6.Enabled = true;
                                this.osdItem7.Enabled = false;
                                this.osdItem8.Enabled = true;
                                this.osdItem9.Enabled = true;
                                this.advance_name.Enabled = true;
                                this.start.Enabled = true;
                                this.Back.Enabled = true;
                                this.ref_name.Enabled = true;
                            }
                            break;

                        case "0C":
                        case "0D":
                        case "0E":
                        case "0F":
                        case "10":
                        case "11":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                if (customProfile)
                                {
                                    this.osdItem1.Enabled = true;
                                    this.osdItem2.Enabled = true;
                                    this.osdItem3.Enabled = false;
                                    this.osdItem4.Enabled = false;
                                    this.osdItem5.Enabled = true;
                                    this.osdItem6.Enabled = true;
                                    this.osdItem7.Enabled = false;
                                    this.osdItem8.Enabled = true;
                                    this.osdItem9.Enabled = false;
                                    this.advance_name.Enabled = true;
                                    this.start.Enabled = true;
                                    this.Back.Enabled = true;
                                    this.ref_name.Enabled = true;
                                }
                                else
                                {
                                    this.osdItem1.Enabled = true;
                                    this.osdItem2.Enabled = true;
                                    this.osdItem3.Enabled = true;
                                    this.osdItem4.Enabled = true;
                                    this.osdItem5.Enabled = true;
                                    this.osdItem6.Enabled = true;
                                    this.osdItem7.Enabled = false;
                                    this.osdItem8.Enabled = true;
                                    this.osdItem9.Enabled = true;
                                    this.advance_name.Enabled = true;
                                    this.start.Enabled = true;
                                    this.Back.Enabled = true;
                                    this.ref_name.Enabled = true;
                                }
                            }
                            else if (knownModel)
                            {
                                this.osdItem1.Enabled = true;
                                this.osdItem2.Enabled = true;
                                this.osdItem3.Enabled = true;
                                this.osdItem4.Enabled = true;
                                this.osdItem5.Enabled = true;
                                this.osdItem6.Enabled = true;
                                this.osdItem7.Enabled = false;
                                this.osdItem8.Enabled = true;
                                this.osdItem9.Enabled = true;
                                this.advance_name.Enabled = true;
                                this.start.Enabled = true;
                                this.Back.Enabled = true;
                                this.ref_name.Enabled = true;
                            }
                            break;

                        case "12":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = true;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "14":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = true;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "15":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = false;
                            this.osdItem3.Enabled = false;
                            this.osdItem4.Enabled = false;
                            this.osdItem5.Enabled = false;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = false;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "16":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = true;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "17":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = false;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        // Unknown picture modes leave the rows in whatever state they had, which
                        // is disabled after a list or network step. Only Back is enabled again.
                        default:
                            this.Back.Enabled = true;
                            break;
                    }
                    // Calibration cannot start with profile Off (00) or x.v.Color (09). This
                    // overrides every case above.
                    if ((this.str_cp == "00") || (this.str_cp == "09"))
                    {
                        this.start.Enabled = false;
                    }
                }
                else
                {
                    switch (this.str_pm)
                    {
                        case "00":
                        case "01":
                        case "02":
                        case "03":
                        case "04":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = false;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "06":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = false;
                            this.osdItem4.Enabled = false;
                            this.osdItem5.Enabled = false;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "0B":
                        case "18":
                        case "19":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                this.osdItem1.Enabled = true;
                                this.osdItem2.Enabled = true;
                                this.osdItem3.Enabled = true;
                                this.osdItem4.Enabled = true;
                                this.osdItem5.Enabled = false;
                                this.osdItem6.Enabled = true;
                                this.osdItem7.Enabled = false;
                                this.osdItem8.Enabled = true;
                                this.osdItem9.Enabled = true;
                                this.advance_name.Enabled = true;
                                this.ref_name.Enabled = true;
                                this.Back.Enabled = true;
                                this.start.Enabled = true;
                            }
                            else if ((type == AppControl.ProjectorType.X700) || (type == AppControl.ProjectorType.X500))
                            {
                                this.osdItem1.Enabled = false;
                                this.osdItem2.Enabled = false;
                                this.osdItem3.Enabled = false;
                                this.osdItem4.Enabled = false;
                                this.osdItem5.Enabled = false;
                                this.osdItem6.Enabled = false;
                                this.osdItem7.Enabled = false;
                                this.osdItem8.Enabled = false;
                                this.osdItem9.Enabled = false;
                                this.advance_name.Enabled = false;
                                this.start.Enabled = false;
                                this.Back.Enabled = false;
                                this.ref_name.Enabled = false;
                            }
                            else if (leo3Model)
                            {
                                this.osdItem1.Enabled = true;
                                this.osdItem2.Enabled = true;
                                this.osdItem3.Enabled = true;
                                this.osdItem4.Enabled = true;
                                this.osdItem5.Enabled = false;
                                this.osdItem6.Enabled = true;
                                this.osdItem7.Enabled = false;
                                this.osdItem8.Enabled = true;
                                this.osdItem9.Enabled = true;
                                this.advance_name.Enabled = true;
                                this.start.Enabled = true;
                                this.Back.Enabled = true;
                                this.ref_name.Enabled = true;
                            }
                            break;

                        case "0C":
                        case "0D":
                        case "0E":
                        case "0F":
                        case "10":
                        case "11":
                            if (type == AppControl.ProjectorType.X75)
                            {
                                if (customProfile)
                                {
                                    this.osdItem1.Enabled = true;
                                    this.osdItem2.Enabled = true;
                                    this.osdItem3.Enabled = false;
                                    this.osdItem4.Enabled = false;
                                    this.osdItem5.Enabled = false;
                                    this.osdItem6.Enabled = true;
                                    this.osdItem7.Enabled = false;
                                    this.osdItem8.Enabled = true;
                                    this.osdItem9.Enabled = true;
                                    this.advance_name.Enabled = true;
                                    this.start.Enabled = true;
                                    this.Back.Enabled = true;
                                    this.ref_name.Enabled = true;
                                }
                                else
                                {
                                    this.osdItem1.Enabled = true;
                                    this.osdItem2.Enabled = true;
                                    this.osdItem3.Enabled = true;
                                    this.osdItem4.Enabled = true;
                                    this.osdItem5.Enabled = false;
                                    this.osdItem6.Enabled = true;
                                    this.osdItem7.Enabled = false;
                                    this.osdItem8.Enabled = true;
                                    this.osdItem9.Enabled = true;
                                    this.advance_name.Enabled = true;
                                    this.start.Enabled = true;
                                    this.Back.Enabled = true;
                                    this.ref_name.Enabled = true;
                                }
                            }
                            else if (knownModel)
                            {
                                this.osdItem1.Enabled = true;
                                this.osdItem2.Enabled = true;
                                this.osdItem3.Enabled = true;
                                this.osdItem4.Enabled = true;
                                this.osdItem5.Enabled = false;
                                this.osdItem6.Enabled = true;
                                this.osdItem7.Enabled = false;
                                this.osdItem8.Enabled = true;
                                this.osdItem9.Enabled = true;
                                this.advance_name.Enabled = true;
                                this.start.Enabled = true;
                                this.Back.Enabled = true;
                                this.ref_name.Enabled = true;
                            }
                            break;

                        case "12":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = false;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "14":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = false;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "15":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = false;
                            this.osdItem3.Enabled = false;
                            this.osdItem4.Enabled = false;
                            this.osdItem5.Enabled = false;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = false;
                            this.advance_name.Enabled = true;
                            // HDR10+ in 3D disables Start, whereas in 2D it is enabled.
                            this.start.Enabled = false;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "16":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = true;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        case "17":
                            this.osdItem1.Enabled = true;
                            this.osdItem2.Enabled = true;
                            this.osdItem3.Enabled = true;
                            this.osdItem4.Enabled = true;
                            this.osdItem5.Enabled = false;
                            this.osdItem6.Enabled = true;
                            this.osdItem7.Enabled = false;
                            this.osdItem8.Enabled = true;
                            this.osdItem9.Enabled = true;
                            this.advance_name.Enabled = true;
                            this.start.Enabled = true;
                            this.Back.Enabled = true;
                            this.ref_name.Enabled = true;
                            break;

                        default:
                            this.Back.Enabled = true;
                            break;
                    }
                    if ((this.str_cp == "00") || (this.str_cp == "09"))
                    {
                        this.start.Enabled = false;
                    }
                }
            }
            else
            {
                this.osdItem1.Enabled = false;
                this.osdItem2.Enabled = false;
                this.osdItem3.Enabled = false;
                this.osdItem4.Enabled = false;
                this.osdItem5.Enabled = false;
                this.osdItem6.Enabled = false;
                this.osdItem7.Enabled = false;
                this.osdItem8.Enabled = false;
                this.osdItem9.Enabled = false;
                this.osdItem10.Enabled = false;
                this.ref_name.Enabled = false;
                this.start.Enabled = false;
                this.Back.Enabled = false;
            }
        }

        private void swLoadingLabel(bool sw)
        {
            if (!sw)
            {
                this.loading_label.Visible = false;
            }
            else
            {
                this.loading_label.Visible = true;
            }
        }

        /// <summary>
        /// Opens the picture mode list under its row. These list handlers do nothing on the
        /// OkVersionKai version, where settings are shown read-only.
        /// </summary>
        private void osdItem1_textBase_DClk(object sender, EventArgs e)
        {
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.item_index = 1;
                this.setMenulistVal();
                // List height is one 15-px row per item; 8 items give 120 px. setMenulistVal must
                // run first so that the count is current.
                int count = this.menuList.Items.Count;
                this.menuList.Location = new Point(LIST_LOCATE1X, 165);
                this.menuList.Size = new Size(LIST_SIZEX, LIST_SIZEOFF * count);
                this.menuList.Visible = true;
                // Rows are locked until a choice is made; setupOSD re-enables them when the
                // exchange finishes.
                this.swOSDEnable(false);
            }
        }

        private void osdItem2_textBase_DClk(object sender, EventArgs e)
        {
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.item_index = 2;
                this.setMenulistVal();
                int count = this.menuList.Items.Count;
                this.menuList.Location = new Point(LIST_LOCATE1X, 220);
                int widthOffset = 10;
                this.menuList.Size = new Size(LIST_SIZEX + widthOffset, LIST_SIZEOFF * count);
                this.menuList.Visible = true;
                this.swOSDEnable(false);
            }
        }

        private void osdItem3_textBase_DClk(object sender, EventArgs e)
        {
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.item_index = 3;
                this.setMenulistVal();
                int count = this.menuList.Items.Count;
                this.menuList.Location = new Point(LIST_LOCATE1X, 270);
                this.menuList.Size = new Size(LIST_SIZEX, LIST_SIZEOFF * count);
                this.menuList.Visible = true;
                this.swOSDEnable(false);
            }
        }

        private void osdItem4_textBase_DClk(object sender, EventArgs e)
        {
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.item_index = 4;
                this.setMenulistVal();
                int count = this.menuList.Items.Count;
                this.menuList.Location = new Point(LIST_LOCATE1X, 320);
                this.menuList.Size = new Size(125, LIST_SIZEOFF * count);
                this.menuList.Visible = true;
                this.swOSDEnable(false);
            }
        }

        private void osdItem5_textBase_DClk(object sender, EventArgs e)
        {
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.item_index = 5;
                AppControl.ProjectorType type = Program.mainCtrl.PJ_Type;
                // While low latency is on, these models do not open the motion drive list, which
                // matches the forced Off in setOSDVal. On ZH/ZM/ZL/ZP the list still opens.
                if ((type == AppControl.ProjectorType.ZEUS_Z1) || (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5))
                {
                    if ((Program.mainCtrl.adjParam.lowLatency != null) && (Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lowLatency) == "1"))
                    {
                        return;
                    }
                }
                this.setMenulistVal();
                int count = this.menuList.Items.Count;
                this.menuList.Location = new Point(LIST_LOCATE2X, 220);
                this.menuList.Size = new Size(145, LIST_SIZEOFF * count);
                this.menuList.Visible = true;
                this.swOSDEnable(false);
            }
        }

        private void osdItem6_textBase_DClk(object sender, EventArgs e)
        {
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.item_index = 6;
                this.setMenulistVal();
                int count = this.menuList.Items.Count;
                this.menuList.Location = new Point(LIST_LOCATE2X, 320);
                this.menuList.Size = new Size(LIST_SIZEX, LIST_SIZEOFF * count);
                this.menuList.Visible = true;
                this.swOSDEnable(false);
            }
        }

        private void osdItem7_textBase_DClk(object sender, EventArgs e)
        {
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.item_index = 7;
                this.setMenulistVal();
                int count = this.menuList.Items.Count;
                this.menuList.Location = new Point(LIST_LOCATE2X, 375);
                this.menuList.Size = new Size(LIST_SIZEX, LIST_SIZEOFF * count);
                this.menuList.Visible = true;
                this.swOSDEnable(false);
            }
        }

        /// <summary>
        /// The result row opens its list on every version.
        /// </summary>
        private void osdItem9_textBase_DClk(object sender, EventArgs e)
        {
            this.item_index = 9;
            this.setMenulistVal();
            int count = this.menuList.Items.Count;
            this.menuList.Location = new Point(LIST_LOCATE2X, 506);
            this.menuList.Size = new Size(125, LIST_SIZEOFF * count);
            this.menuList.Visible = true;
            this.swOSDEnable(false);
        }

        private void osdItem10_textBase_DClk(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any change of selection starts the write. The same event can also fire when the program
        /// changes the selection, so each such change sends again.
        /// </summary>
        private void menuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.osdThread = new Thread(new ThreadStart(this.setupOSD));
            this.osdThread.Start();
        }

        /// <summary>
        /// Slider release writes the aperture on other versions. On OkVersionKai it snaps the
        /// slider back to the value last read, so it cannot be changed.
        /// </summary>
        private void osdItem8_slider_Up(object sender, EventArgs e)
        {
            if (!Program.mainCtrl.OkVersionKai)
            {
                this.item_index = 8;
                this.osdThread = new Thread(new ThreadStart(this.setupOSD));
                this.osdThread.Start();
            }
            else
            {
                short aperture;
                if (short.TryParse(this.str_la, NumberStyles.HexNumber, null, out aperture))
                {
                    this.osdItem8.sliderNum = aperture;
                }
                else
                {
                    this.osdItem8.sliderNum = 0;
                }
                this.osdItem8.Invalidate();
            }
        }

        /// <summary>
        /// Worker body: applies the chosen value, sends it, reads everything back and refreshes the
        /// screen. UI work goes through Invoke, so it blocks while the form is busy and fails once
        /// the form is disposed.
        /// </summary>
        private void setupOSD()
        {
            setOSD setValue = new setOSD(this.setOSDValue);
            setOSD showValue = new setOSD(this.setOSDVal);
            onOSDEnable enableOsd = new onOSDEnable(this.swOSDEnable);
            delegateSwLoading swLoading = new delegateSwLoading(this.swLoadingLabel);
            byte paramItem;
            // Maps the row index to the item number sent to setPctAdjParam. Rows 6 and 8 are not
            // in row order: the slider (8) is 5, and lamp power (6) is 6.
            switch (this.item_index)
            {
                case 1:
                    paramItem = 0;
                    break;

                case 2:
                    paramItem = 1;
                    break;

                case 3:
                    paramItem = 2;
                    break;

                case 4:
                    paramItem = 3;
                    break;

                case 5:
                    paramItem = 4;
                    break;

                case 6:
                    paramItem = 6;
                    break;

                case 7:
                    paramItem = 7;
                    break;

                case 8:
                    paramItem = 5;
                    break;

                case 9:
                    paramItem = 9;
                    break;

                default:
                    paramItem = 0;
                    break;
            }
            base.Invoke(enableOsd, new object[] { false });
            base.Invoke(swLoading, new object[] { true });
            // The list choice must reach the row before getOSDVal reads row text to build the
            // codes to send.
            base.Invoke(setValue);
            this.getOSDVal();
            if (!Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.initNetwork(CommandMode.Cedia);
                if (!Program.mainCtrl.OkNetWork)
                {
                    base.Invoke(swLoading, new object[] { false });
                    base.Invoke(enableOsd, new object[] { true });
                    return;
                }
            }
            // setDynamic_OFF(false) and setDynamic_OFF(true) bracket the write and the read-back.
            Program.mainCtrl.setDynamic_OFF(false);
            // The calibration result row is written by its own command instead of setPctAdjParam.
            if (paramItem == 9)
            {
                Program.mainCtrl.setGammaCalibResult();
            }
            else
            {
                Program.mainCtrl.setPctAdjParam(paramItem);
            }
            // The read-back follows a fixed 500 ms pause after the write.
            Thread.Sleep(500);
            Program.mainCtrl.getPctAdjParam();
            Program.mainCtrl.getGammaCalibResult();
            Program.mainCtrl.setDynamic_OFF(true);
            AppControl.ProjectorType type = Program.mainCtrl.PJ_Type;
            if ((type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5) || (type == AppControl.ProjectorType.ZH) || (type == AppControl.ProjectorType.ZM) || (type == AppControl.ProjectorType.ZL) || (type == AppControl.ProjectorType.ZP))
            {
                if (!Program.mainCtrl.OkVersionKai)
                {
                    Program.mainCtrl.NotAutoTrans();
                }
            }
            // The screen is redrawn from the values read back, not from the user's choice, so a
            // rejected value reverts.
            base.Invoke(showValue);
            base.Invoke(swLoading, new object[] { false });
            base.Invoke(enableOsd, new object[] { true });
        }

        /// <summary>
        /// First load of the screen, run on its own thread from Load. It reads all settings and
        /// shows them.
        /// </summary>
        private void initOSD()
        {
            setOSD showValue = new setOSD(this.setOSDVal);
            onOSDEnable enableOsd = new onOSDEnable(this.swOSDEnable);
            delegateSwLoading swLoading = new delegateSwLoading(this.swLoadingLabel);
            base.Invoke(enableOsd, new object[] { false });
            base.Invoke(swLoading, new object[] { true });
            if (!Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.initNetwork(CommandMode.Cedia);
                if (!Program.mainCtrl.OkNetWork)
                {
                    base.Invoke(swLoading, new object[] { false });
                    base.Invoke(enableOsd, new object[] { true });
                    return;
                }
            }
            AppControl.ProjectorType type = Program.mainCtrl.PJ_Type;
            // These models get a 3 s pause before the first read.
            if ((type == AppControl.ProjectorType.ZEUS_Z1) || (type == AppControl.ProjectorType.NX9) || (type == AppControl.ProjectorType.NX7) || (type == AppControl.ProjectorType.NX5))
            {
                Thread.Sleep(3000);
            }
            Program.mainCtrl.getPctAdjParam();
            Program.mainCtrl.getGammaCalibResult();
            base.Invoke(showValue);
            base.Invoke(swLoading, new object[] { false });
            base.Invoke(enableOsd, new object[] { true });
        }

        private void start_MouseUp(object sender, MouseEventArgs e)
        {
            // Start and Back share click_flag, so only the first of either click navigates.
            if (!this.click_flag)
            {
                this.click_flag = true;
                doCalib calib = new doCalib();
                calib.ShowInTaskbar = true;
                calib.Visible = true;
                base.Visible = false;
                this.ShowInTaskbar = false;
                // The next form is shown before this one closes; FormClosing then aborts any
                // running worker.
                base.Close();
            }
        }

        private void start_MouseEnter(object sender, EventArgs e)
        {
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn6");
            if (Program.mainCtrl.onFocusHelp)
            {
                this.warning_help.Visible = true;
            }
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp)
            {
                this.help_icon.Visible = true;
            }
        }

        private void start_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp)
            {
                this.warning_help.Visible = false;
            }
            if (Program.mainCtrl.onFocusHelp)
            {
                this.help_icon.Visible = false;
            }
        }

        private void Back_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.click_flag)
            {
                this.click_flag = true;
                SetItem item = new SetItem();
                item.ShowInTaskbar = true;
                item.Visible = true;
                base.Visible = false;
                this.ShowInTaskbar = false;
                base.Close();
            }
        }

        private void Back_MouseEnter(object sender, EventArgs e)
        {
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn5");
            if (Program.mainCtrl.onFocusHelp)
            {
                this.warning_help.Visible = true;
            }
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp)
            {
                this.help_icon.Visible = true;
            }
        }

        private void Back_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp)
            {
                this.warning_help.Visible = false;
            }
            if (Program.mainCtrl.onFocusHelp)
            {
                this.help_icon.Visible = false;
            }
        }

        private void osdItem6_onFocus(object sender, EventArgs e)
        {
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_focus1");
            if (Program.mainCtrl.onFocusHelp)
            {
                this.warning_help.Visible = true;
            }
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
            if (Program.mainCtrl.onFocusHelp)
            {
                this.help_icon.Visible = true;
            }
        }

        private void osdItem6_offFocus(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp)
            {
                this.warning_help.Visible = false;
            }
            if (Program.mainCtrl.onFocusHelp)
            {
                this.help_icon.Visible = false;
            }
        }

        private void osdItem6_MouseEnter(object sender, EventArgs e)
        {
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_focus1");
            if (Program.mainCtrl.onFocusHelp)
            {
                this.warning_help.Visible = true;
            }
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
            if (Program.mainCtrl.onFocusHelp)
            {
                this.help_icon.Visible = true;
            }
        }

        private void osdItem6_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp)
            {
                this.warning_help.Visible = false;
            }
            if (Program.mainCtrl.onFocusHelp)
            {
                this.help_icon.Visible = false;
            }
        }

        private void setTarget_Load(object sender, EventArgs e)
        {
            this.initOSDThread = new Thread(new ThreadStart(this.initOSD));
            this.initOSDThread.Start();
        }

        private void setTarget_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.osdThread != null)
            {
                // Only a live thread is aborted; a stopped or unstarted one is left alone.
                if ((this.osdThread.ThreadState != ThreadState.Stopped) && (this.osdThread.ThreadState != ThreadState.Unstarted))
                {
                    this.osdThread.Abort();
                }
            }
            if (this.initOSDThread != null)
            {
                if ((this.initOSDThread.ThreadState != ThreadState.Stopped) && (this.initOSDThread.ThreadState != ThreadState.Unstarted))
                {
                    this.initOSDThread.Abort();
                }
            }
        }

        /// <summary>
        /// On X75 a disabled row shows "-" instead of a stale value. The text is overwritten, so
        /// getOSDVal then sends the default code for it.
        /// </summary>
        private void osdItem3_EnabledChanged(object sender, EventArgs e)
        {
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
            {
                if (!this.osdItem3.Enabled)
                {
                    this.osdItem3.WindowText = "-";
                }
            }
        }

        private void osdItem4_EnabledChanged(object sender, EventArgs e)
        {
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
            {
                if (!this.osdItem4.Enabled)
                {
                    this.osdItem4.WindowText = "-";
                }
            }
        }

        /// <summary>
        /// On X75 a disabled motion drive row shows Off, which getOSDVal sends as "0".
        /// </summary>
        private void osdItem5_EnabledChanged(object sender, EventArgs e)
        {
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
            {
                if (!this.osdItem5.Enabled)
                {
                    this.osdItem5.WindowText = "Off";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(setTarget));
            this.topLine = new PictureBox();
            this.boxLine1 = new PictureBox();
            this.boxLine2 = new PictureBox();
            this.advance_name = new Label();
            this.boxLine3 = new PictureBox();
            this.menuList = new ListBox();
            this.help_icon = new PictureBox();
            this.warning_help = new Label();
            this.Title = new Label();
            this.Wizard = new Label();
            this.ref_name = new Label();
            this.loading_label = new Label();
            this.pictureBox1 = new PictureBox();
            this.GammaCalibResult_name = new Label();
            this.pictureAdjust = new PictureBox();
            this.osdItem11 = new Menu_slider();
            this.osdItem10 = new Menu_text();
            this.start = new Switch();
            this.osdItem8 = new Menu_slider();
            this.osdItem9 = new Menu_text();
            this.osdItem7 = new Menu_text();
            this.osdItem6 = new Menu_text();
            this.osdItem5 = new Menu_text();
            this.osdItem4 = new Menu_text();
            this.osdItem3 = new Menu_text();
            this.osdItem2 = new Menu_text();
            this.osdItem1 = new Menu_text();
            this.Back = new Switch();
            ((ISupportInitialize) this.topLine).BeginInit();
            ((ISupportInitialize) this.boxLine1).BeginInit();
            ((ISupportInitialize) this.boxLine2).BeginInit();
            ((ISupportInitialize) this.boxLine3).BeginInit();
            ((ISupportInitialize) this.help_icon).BeginInit();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            ((ISupportInitialize) this.pictureAdjust).BeginInit();
            base.SuspendLayout();
            this.topLine.BackColor = Color.LightGray;
            this.topLine.Location = new Point(0, 60);
            this.topLine.Name = "topLine";
            this.topLine.Size = new Size(800, 1);
            this.topLine.TabIndex = 14;
            this.topLine.TabStop = false;
            this.boxLine1.BackColor = Color.DarkGray;
            this.boxLine1.Location = new Point(40, 190);
            this.boxLine1.Name = "boxLine1";
            this.boxLine1.Size = new Size(350, 1);
            this.boxLine1.TabIndex = 20;
            this.boxLine1.TabStop = false;
            this.boxLine2.BackColor = Color.DarkGray;
            this.boxLine2.Location = new Point(410, 190);
            this.boxLine2.Name = "boxLine2";
            this.boxLine2.Size = new Size(350, 1);
            this.boxLine2.TabIndex = 21;
            this.boxLine2.TabStop = false;
            this.advance_name.BackColor = Color.Transparent;
            this.advance_name.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.advance_name.ForeColor = Color.Gainsboro;
            this.advance_name.Location = new Point(430, 161);
            this.advance_name.Name = "advance_name";
            this.advance_name.Size = new Size(75, 19);
            this.advance_name.TabIndex = 29;
            this.advance_name.Text = "Advanced";
            this.advance_name.TextAlign = ContentAlignment.MiddleLeft;
            this.boxLine3.BackColor = Color.DimGray;
            this.boxLine3.Location = new Point(410, 355);
            this.boxLine3.Name = "boxLine3";
            this.boxLine3.Size = new Size(350, 1);
            this.boxLine3.TabIndex = 30;
            this.boxLine3.TabStop = false;
            this.menuList.BackColor = Color.Black;
            this.menuList.BorderStyle = BorderStyle.None;
            this.menuList.Font = new Font("Arial", 11f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.menuList.ForeColor = Color.DeepSkyBlue;
            this.menuList.FormattingEnabled = true;
            this.menuList.ItemHeight = 15;
            this.menuList.Items.AddRange(new object[] { "list" });
            this.menuList.Location = new Point(277, 428);
            this.menuList.Name = "menuList";
            this.menuList.Size = new Size(78, 30);
            this.menuList.TabIndex = 32;
            this.menuList.Visible = false;
            this.menuList.SelectedIndexChanged += new EventHandler(this.menuList_SelectedIndexChanged);
            this.help_icon.BackColor = Color.Transparent;
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
            this.help_icon.BackgroundImageLayout = ImageLayout.Center;
            this.help_icon.Location = new Point(147, 544);
            this.help_icon.Name = "help_icon";
            this.help_icon.Size = new Size(30, 30);
            this.help_icon.TabIndex = 34;
            this.help_icon.TabStop = false;
            this.help_icon.Visible = false;
            this.warning_help.AutoSize = true;
            this.warning_help.BackColor = Color.Transparent;
            this.warning_help.Font = new Font("Arial", 10f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.warning_help.ForeColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.warning_help.Location = new Point(185, 551);
            this.warning_help.Name = "warning_help";
            this.warning_help.Size = new Size(83, 14);
            this.warning_help.TabIndex = 33;
            this.warning_help.Text = "help & warning";
            this.warning_help.TextAlign = ContentAlignment.MiddleLeft;
            this.warning_help.Visible = false;
            this.Title.AutoSize = true;
            this.Title.BackColor = Color.Transparent;
            this.Title.Font = new Font("Arial", 19f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.Title.ForeColor = Color.WhiteSmoke;
            this.Title.Location = new Point(15, 20);
            this.Title.Name = "Title";
            this.Title.Size = new Size(59, 26);
            this.Title.TabIndex = 36;
            this.Title.Text = "Title";
            this.Title.TextAlign = ContentAlignment.MiddleLeft;
            this.Wizard.AutoSize = true;
            this.Wizard.BackColor = Color.Transparent;
            this.Wizard.Font = new Font("Arial", 10f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.Wizard.ForeColor = Color.Gainsboro;
            this.Wizard.Location = new Point(20, 70);
            this.Wizard.Name = "Wizard";
            this.Wizard.Size = new Size(45, 14);
            this.Wizard.TabIndex = 37;
            this.Wizard.Text = "Wizard";
            this.ref_name.BackColor = Color.Transparent;
            this.ref_name.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.ref_name.ForeColor = Color.LightGray;
            this.ref_name.Location = new Point(429, 367);
            this.ref_name.Name = "ref_name";
            this.ref_name.Size = new Size(86, 19);
            this.ref_name.TabIndex = 38;
            this.ref_name.Text = "Reference";
            this.ref_name.TextAlign = ContentAlignment.MiddleLeft;
            this.loading_label.BorderStyle = BorderStyle.FixedSingle;
            this.loading_label.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.loading_label.ForeColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.loading_label.Location = new Point(310, 285);
            this.loading_label.Name = "loading_label";
            this.loading_label.Size = new Size(180, 50);
            this.loading_label.TabIndex = 39;
            this.loading_label.Text = "Loading . . .";
            this.loading_label.TextAlign = ContentAlignment.MiddleCenter;
            this.loading_label.Visible = false;
            this.pictureBox1.BackColor = Color.DarkGray;
            this.pictureBox1.Location = new Point(410, 440);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(350, 1);
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            this.GammaCalibResult_name.BackColor = Color.Transparent;
            this.GammaCalibResult_name.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.GammaCalibResult_name.ForeColor = Color.LightGray;
            this.GammaCalibResult_name.Location = new Point(429, 458);
            this.GammaCalibResult_name.Name = "GammaCalibResult_name";
            this.GammaCalibResult_name.Size = new Size(284, 19);
            this.GammaCalibResult_name.TabIndex = 38;
            this.GammaCalibResult_name.Text = "Option";
            this.GammaCalibResult_name.TextAlign = ContentAlignment.MiddleLeft;
            this.pictureAdjust.BackColor = Color.Transparent;
            this.pictureAdjust.BackgroundImage = AppCtrl.Properties.Resources.picture_adj;
            this.pictureAdjust.BackgroundImageLayout = ImageLayout.Center;
            this.pictureAdjust.Location = new Point(40, 99);
            this.pictureAdjust.Name = "pictureAdjust";
            this.pictureAdjust.Size = new Size(79, 50);
            this.pictureAdjust.TabIndex = 41;
            this.pictureAdjust.TabStop = false;
            this.osdItem11.BackColor = Color.Transparent;
            this.osdItem11.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem11.Enabled = false;
            this.osdItem11.Location = new Point(425, 310);
            this.osdItem11.MenuType = Menu_slider.MenuName.LDCurrent;
            this.osdItem11.Name = "osdItem11";
            this.osdItem11.selectIndex = 0;
            this.osdItem11.Size = new Size(320, 25);
            this.osdItem11.sliderNum = 0;
            this.osdItem11.TabIndex = 42;
            this.osdItem10.BackColor = Color.Transparent;
            this.osdItem10.BackgroundImage = resources.GetObject("osdItem10.BackgroundImage") as Image;
            this.osdItem10.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem10.Enabled = false;
            this.osdItem10.Location = new Point(50, 124);
            this.osdItem10.MenuType = Menu_text.MenuName.ContentType;
            this.osdItem10.Name = "osdItem10";
            this.osdItem10.selectIndex = 0;
            this.osdItem10.Size = new Size(320, 25);
            this.osdItem10.TabIndex = 40;
            this.osdItem10.Visible = false;
            this.osdItem10.WindowText = null;
            this.start.BackColor = Color.Transparent;
            this.start.BackgroundImage = resources.GetObject("start.BackgroundImage") as Image;
            this.start.BackgroundImageLayout = ImageLayout.Center;
            this.start.Cursor = Cursors.Hand;
            this.start.Language = 0;
            this.start.Location = new Point(657, 540);
            this.start.Name = "start";
            this.start.Size = new Size(113, 35);
            this.start.SwitchType = 3;
            this.start.TabIndex = 35;
            this.start.MouseEnter += new EventHandler(this.start_MouseEnter);
            this.start.MouseLeave += new EventHandler(this.start_MouseLeave);
            this.start.MouseUp += new MouseEventHandler(this.start_MouseUp);
            this.osdItem8.BackColor = Color.Transparent;
            this.osdItem8.BackgroundImage = resources.GetObject("osdItem8.BackgroundImage") as Image;
            this.osdItem8.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem8.Enabled = false;
            this.osdItem8.Location = new Point(425, 260);
            this.osdItem8.MenuType = Menu_slider.MenuName.LensAperture;
            this.osdItem8.Name = "osdItem8";
            this.osdItem8.selectIndex = 0;
            this.osdItem8.Size = new Size(320, 25);
            this.osdItem8.sliderNum = 0;
            this.osdItem8.TabIndex = 28;
            this.osdItem8.slider_Up += new EventHandler(this.osdItem8_slider_Up);
            this.osdItem9.BackColor = Color.Transparent;
            this.osdItem9.BackgroundImage = resources.GetObject("osdItem9.BackgroundImage") as Image;
            this.osdItem9.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem9.Enabled = false;
            this.osdItem9.Location = new Point(425, 486);
            this.osdItem9.MenuType = Menu_text.MenuName.GammaCalibResult;
            this.osdItem9.Name = "osdItem9";
            this.osdItem9.selectIndex = 0;
            this.osdItem9.Size = new Size(320, 25);
            this.osdItem9.TabIndex = 27;
            this.osdItem9.WindowText = null;
            this.osdItem9.textBase_DClk += new EventHandler(this.osdItem9_textBase_DClk);
            this.osdItem7.BackColor = Color.Transparent;
            this.osdItem7.BackgroundImage = resources.GetObject("osdItem7.BackgroundImage") as Image;
            this.osdItem7.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem7.Enabled = false;
            this.osdItem7.Location = new Point(425, 394);
            this.osdItem7.MenuType = Menu_text.MenuName.Filter;
            this.osdItem7.Name = "osdItem7";
            this.osdItem7.selectIndex = 0;
            this.osdItem7.Size = new Size(320, 25);
            this.osdItem7.TabIndex = 27;
            this.osdItem7.WindowText = null;
            this.osdItem7.textBase_DClk += new EventHandler(this.osdItem7_textBase_DClk);
            this.osdItem6.BackColor = Color.Transparent;
            this.osdItem6.BackgroundImage = resources.GetObject("osdItem6.BackgroundImage") as Image;
            this.osdItem6.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem6.Enabled = false;
            this.osdItem6.Location = new Point(425, 310);
            this.osdItem6.MenuType = Menu_text.MenuName.LampPower;
            this.osdItem6.Name = "osdItem6";
            this.osdItem6.selectIndex = 0;
            this.osdItem6.Size = new Size(320, 25);
            this.osdItem6.TabIndex = 26;
            this.osdItem6.WindowText = "i";
            this.osdItem6.textBase_DClk += new EventHandler(this.osdItem6_textBase_DClk);
            this.osdItem6.onFocus += new EventHandler(this.osdItem6_onFocus);
            this.osdItem6.offFocus += new EventHandler(this.osdItem6_offFocus);
            this.osdItem6.MouseEnter += new EventHandler(this.osdItem6_MouseEnter);
            this.osdItem6.MouseLeave += new EventHandler(this.osdItem6_MouseLeave);
            this.osdItem5.BackColor = Color.Transparent;
            this.osdItem5.BackgroundImage = resources.GetObject("osdItem5.BackgroundImage") as Image;
            this.osdItem5.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem5.Enabled = false;
            this.osdItem5.Location = new Point(425, 210);
            this.osdItem5.MenuType = Menu_text.MenuName.ClearMotionDrive;
            this.osdItem5.Name = "osdItem5";
            this.osdItem5.selectIndex = 0;
            this.osdItem5.Size = new Size(320, 25);
            this.osdItem5.TabIndex = 25;
            this.osdItem5.WindowText = null;
            this.osdItem5.textBase_DClk += new EventHandler(this.osdItem5_textBase_DClk);
            this.osdItem5.EnabledChanged += new EventHandler(this.osdItem5_EnabledChanged);
            this.osdItem4.BackColor = Color.Transparent;
            this.osdItem4.BackgroundImage = resources.GetObject("osdItem4.BackgroundImage") as Image;
            this.osdItem4.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem4.Enabled = false;
            this.osdItem4.Location = new Point(50, 310);
            this.osdItem4.MenuType = Menu_text.MenuName.Gamma;
            this.osdItem4.Name = "osdItem4";
            this.osdItem4.selectIndex = 0;
            this.osdItem4.Size = new Size(320, 25);
            this.osdItem4.TabIndex = 24;
            this.osdItem4.WindowText = null;
            this.osdItem4.textBase_DClk += new EventHandler(this.osdItem4_textBase_DClk);
            this.osdItem4.EnabledChanged += new EventHandler(this.osdItem4_EnabledChanged);
            this.osdItem3.BackColor = Color.Transparent;
            this.osdItem3.BackgroundImage = resources.GetObject("osdItem3.BackgroundImage") as Image;
            this.osdItem3.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem3.Enabled = false;
            this.osdItem3.Location = new Point(50, 260);
            this.osdItem3.MenuType = Menu_text.MenuName.ColorTemp;
            this.osdItem3.Name = "osdItem3";
            this.osdItem3.selectIndex = 0;
            this.osdItem3.Size = new Size(320, 25);
            this.osdItem3.TabIndex = 23;
            this.osdItem3.WindowText = null;
            this.osdItem3.textBase_DClk += new EventHandler(this.osdItem3_textBase_DClk);
            this.osdItem3.EnabledChanged += new EventHandler(this.osdItem3_EnabledChanged);
            this.osdItem2.BackColor = Color.Transparent;
            this.osdItem2.BackgroundImage = resources.GetObject("osdItem2.BackgroundImage") as Image;
            this.osdItem2.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem2.Enabled = false;
            this.osdItem2.Location = new Point(50, 210);
            this.osdItem2.MenuType = Menu_text.MenuName.ColorProfile;
            this.osdItem2.Name = "osdItem2";
            this.osdItem2.selectIndex = 0;
            this.osdItem2.Size = new Size(320, 25);
            this.osdItem2.TabIndex = 22;
            this.osdItem2.WindowText = null;
            this.osdItem2.textBase_DClk += new EventHandler(this.osdItem2_textBase_DClk);
            this.osdItem1.BackColor = Color.Transparent;
            this.osdItem1.BackgroundImage = resources.GetObject("osdItem1.BackgroundImage") as Image;
            this.osdItem1.BackgroundImageLayout = ImageLayout.Center;
            this.osdItem1.Enabled = false;
            this.osdItem1.Location = new Point(50, 155);
            this.osdItem1.MenuType = Menu_text.MenuName.PictureMode;
            this.osdItem1.Name = "osdItem1";
            this.osdItem1.selectIndex = 0;
            this.osdItem1.Size = new Size(320, 25);
            this.osdItem1.TabIndex = 16;
            this.osdItem1.WindowText = null;
            this.osdItem1.textBase_DClk += new EventHandler(this.osdItem1_textBase_DClk);
            this.Back.BackColor = Color.Transparent;
            this.Back.BackgroundImage = resources.GetObject("Back.BackgroundImage") as Image;
            this.Back.BackgroundImageLayout = ImageLayout.Center;
            this.Back.Cursor = Cursors.Hand;
            this.Back.Language = 0;
            this.Back.Location = new Point(32, 540);
            this.Back.Name = "Back";
            this.Back.Size = new Size(57, 35);
            this.Back.SwitchType = 2;
            this.Back.TabIndex = 15;
            this.Back.MouseEnter += new EventHandler(this.Back_MouseEnter);
            this.Back.MouseLeave += new EventHandler(this.Back_MouseLeave);
            this.Back.MouseUp += new MouseEventHandler(this.Back_MouseUp);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.BackgroundImage = resources.GetObject("$this.BackgroundImage") as Image;
            this.BackgroundImageLayout = ImageLayout.Center;
            base.ClientSize = new Size(800, 600);
            base.ControlBox = false;
            base.Controls.Add(this.osdItem11);
            base.Controls.Add(this.pictureAdjust);
            base.Controls.Add(this.osdItem10);
            base.Controls.Add(this.loading_label);
            base.Controls.Add(this.GammaCalibResult_name);
            base.Controls.Add(this.ref_name);
            base.Controls.Add(this.Wizard);
            base.Controls.Add(this.Title);
            base.Controls.Add(this.start);
            base.Controls.Add(this.help_icon);
            base.Controls.Add(this.warning_help);
            base.Controls.Add(this.menuList);
            base.Controls.Add(this.boxLine3);
            base.Controls.Add(this.advance_name);
            base.Controls.Add(this.osdItem8);
            base.Controls.Add(this.osdItem9);
            base.Controls.Add(this.osdItem7);
            base.Controls.Add(this.osdItem6);
            base.Controls.Add(this.osdItem5);
            base.Controls.Add(this.osdItem4);
            base.Controls.Add(this.osdItem3);
            base.Controls.Add(this.osdItem2);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.boxLine2);
            base.Controls.Add(this.boxLine1);
            base.Controls.Add(this.osdItem1);
            base.Controls.Add(this.Back);
            base.Controls.Add(this.topLine);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = resources.GetObject("$this.Icon") as Icon;
            base.Name = "setTarget";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Projector Calibration Software";
            base.FormClosing += new FormClosingEventHandler(this.setTarget_FormClosing);
            base.Load += new EventHandler(this.setTarget_Load);
            ((ISupportInitialize) this.topLine).EndInit();
            ((ISupportInitialize) this.boxLine1).EndInit();
            ((ISupportInitialize) this.boxLine2).EndInit();
            ((ISupportInitialize) this.boxLine3).EndInit();
            ((ISupportInitialize) this.help_icon).EndInit();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            ((ISupportInitialize) this.pictureAdjust).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Signatures used to marshal the worker's UI calls through Invoke.
        /// </summary>
        private delegate void delegateSwLoading(bool sw);

        private delegate void onOSDEnable(bool sw);

        private delegate void setOSD();
    }
}
