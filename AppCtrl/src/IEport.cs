/*
 * Moves projector adjustment data between files and a connected projector: picture data (.jpd)
 * import and export, colour profile (.prof) import into a custom profile slot, and gamma data
 * (.jgd) import. A combo box picks which of three stacked group boxes is shown and sets ie_type,
 * which steers the progress text and what gets reset afterwards. Each import switch takes two
 * clicks: the first loads a file, and the second starts a worker thread that sends commands
 * through Program.mainCtrl while a second thread animates progress dots. Workers reach the UI only
 * through Control.Invoke, calling showMessage after commands and doneIEport at the end. The
 * picture mode and colour profile labels are kept in step with the projector through two-character
 * ASCII hex codes, decoded by setOSDVal and encoded by getOSDVal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Icon_Library;

using System.Drawing.Drawing2D;
using AppCtrl.Properties;

using System.Resources;

namespace AppCtrl
{
	/// <summary>
	/// Summary description for IEport.
	/// </summary>
	public class IEport : System.Windows.Forms.Form
	{
        //GROUPS
        private const int GROUP_LOCATEX = 32;
        /// <summary>
        /// The constructor moves all three group boxes to this one point and shows only one at a
        /// time, so changing the target swaps them in place. GROUP_LOCATEX is also the left edge of
        /// the combo box and the back switch in the designer code.
        /// </summary>
        private const int GROUP_LOCATEY = 170;

        // LIST
        private const int LIST_LOCATE_PD_PM_X = 320;
        /// <summary>
        /// Top-left corners for the shared pop-up menuList, one per menu that opens it. The
        /// picture-data colour profile list opens 40 px lower than the picture mode list, so it
        /// sits under its own row.
        /// </summary>
        private const int LIST_LOCATE_PD_PM_Y = 215;
        private const int LIST_LOCATE_PD_CP_X = 320;
        private const int LIST_LOCATE_PD_CP_Y = 255;
        private const int LIST_LOCATE_CP_CP_X = 320;
        private const int LIST_LOCATE_CP_CP_Y = 215;
        private const int LIST_LOCATE_GD_GT_X = 320;
        private const int LIST_LOCATE_GD_GT_Y = 215;
        /// <summary>
        /// menuList is LIST_SIZEX wide and LIST_SIZEOFF pixels tall per entry, which matches the
        /// list's ItemHeight of 15. Six entries give a list 90 px tall.
        /// </summary>
        private const int LIST_SIZEX = 90;
        private const int LIST_SIZEOFF = 15;

        // PROGRESS
        private const int PRGS_LOCATE_PD_IM_X = 460;
        /// <summary>
        /// Where the progress box is placed for each kind of transfer. Export uses a lower spot
        /// than the three imports, which all share 460,210.
        /// </summary>
        private const int PRGS_LOCATE_PD_IM_Y = 210;
        private const int PRGS_LOCATE_PD_EX_X = 460;
        private const int PRGS_LOCATE_PD_EX_Y = 304;
        private const int PRGS_LOCATE_CP_IM_X = 460;
        private const int PRGS_LOCATE_CP_IM_Y = 210;
        private const int PRGS_LOCATE_GD_IM_X = 460;
        private const int PRGS_LOCATE_GD_IM_Y = 210;
        /// <summary>
        /// PROGRESS_TIME has two jobs: it is the 100 that turns a step count into a percentage in
        /// progress_Paint, and it is the number of milliseconds doImport_prof sleeps after several
        /// of its late steps.
        /// </summary>
        private const int PROGRESS_TIME = 100;

        // STRING
        private const double ERROR_VAL = -1.0;

        /// <summary>
        /// One worker thread per transfer kind. Each is created fresh on the click that starts its
        /// transfer, and showMessage, totop_MouseUp or form closing aborts it.
        /// </summary>
        private Thread setJPDThread;
        private Thread getJPDThread;
        private Thread saveProfThread;
        private Thread setJGDThread;

        /// <summary>
        /// progressThread runs the endless dot animation and is created only once per form, because
        /// every start site checks it for null. osdThread runs setupOSD after a picture mode or
        /// colour profile entry is picked.
        /// </summary>
        private Thread progressThread;
        private Thread osdThread;

        /// <summary>
        /// Transfer steps done so far. The worker threads increment it and progress_Paint reads it
        /// on the UI thread to work out the percentage. doImport_jgd stores it directly as a
        /// percentage.
        /// </summary>
        private int cntStep;
        private bool pmode_err = false;	// User1-User3 or User4-User6 
        /// <summary>
        /// True from preIEport until doneIEport. While it is set, totop_MouseUp asks for
        /// confirmation before leaving the screen.
        /// </summary>
        private bool onIEport;

        /// <summary>
        /// Animation frame 0..7, advanced by showProgress. progress_Paint lights a different dot
        /// for each frame.
        /// </summary>
        private int cntProgress;

        /// <summary>
        /// Names of the projector's six custom colour profile slots; slot n is stored at index n-1.
        /// IEport_Load reads them and doImport_prof updates the one it imports into. They appear as
        /// list entries and as the labels for colour profile codes 0E..11.
        /// </summary>
        private String[] profile_name = new String[6];
        /// <summary>
        /// Target slot for a profile import, counted from 1 (list index + 1). It stays zero until a
        /// slot is picked, and doImport_prof stores the read-back name only when it is non-zero.
        /// </summary>
        private byte profile_type;
        private const int PROFILE_NUM = 6;
        /// <summary>
        /// User picture mode number 1..6, derived in setOSDVal from the picture mode code. Any
        /// non-user mode gives 0.
        /// </summary>
        private byte mode_type;
        /// <summary>
        /// The profile name sent with setProfileName. Before an import starts, import_prof_MouseUp
        /// copies the name text into it and pads it with spaces (0x20) to ten bytes.
        /// </summary>
        private byte[] colorProfName = new byte[10];

        /// <summary>
        /// Gates for the transfer buttons. name_flag means the profile name text is 1..10 bytes,
        /// prof_flag that a target slot was picked, pm_flag that the current picture mode is
        /// User1..User6, and cp_flag that the current colour profile code is one setOSDVal marks
        /// true.
        /// </summary>
        private bool name_flag;
        private bool prof_flag;
        private bool pm_flag;
        private bool cp_flag;

        /// <summary>
        /// Gamma table picked from the Custom1..Custom3 list (0-based), and whether any was picked.
        /// import_jgd_MouseUp will not start the transfer until the flag is set.
        /// </summary>
        private byte im_gt_type;
        private bool im_gt_flag;

        /// <summary>
        /// Stops totop_MouseUp from running twice while its confirmation or teardown is under way.
        /// It is cleared again only when the user cancels.
        /// </summary>
        private bool click_flag;

        /// <summary>
        /// Results of inspecting a loaded .jpd file. checkCustomSetting sets cgamma_type, cm_type
        /// and ctemp_type to 1..3 for Custom1..Custom3, or 0 for none. checkPicModeUser sets
        /// cpicmode_type to 1 for User1-User3, 2 for User4-User6 and 0 otherwise.
        /// </summary>
        private int cgamma_type = 0;
        private int cm_type = 0;
        private int ctemp_type = 0;
        private int cpicmode_type = 0;
        /// <summary>
        /// doImport_prof also writes the version with writeVersionToSPIROM only when the profile's
        /// description, decoded as ASCII, equals this string exactly, trailing spaces included.
        /// </summary>
        private const string str_needUpdate = " BT.2020-update                           ";

        /// <summary>
        /// Current transfer kind: 0 picture data import, 1 picture data export, 2 colour profile
        /// import, 4 gamma data import. It selects the percentage formula in progress_Paint, the
        /// switch that doneIEport and initIEport reset, and whether setOSDVal shows picture-data
        /// warnings.
        /// </summary>
        private int ie_type;

        /// <summary>
        /// The workers hold this lock around each projector write, and showMessage and
        /// totop_MouseUp hold it around each Abort. An abort from the UI therefore waits until any
        /// locked write in progress has returned.
        /// </summary>
        private Object syncObject = new object();

        /// <summary>
        /// Total step counts for the percentage display. The picture data counts equal end_cnt in
        /// doImport_jpd (80, 71, 74) and doImport_jpd_leo3 (64). The profile counts equal the
        /// increments in doImport_prof: 3×39 + 3×32 + 4 = 217, 3×78 + 3×32 + 4 = 334 for
        /// ZEUS_Z1/NX9/NX7/NX5, and 3×78 + 3×2 + 4 = 244 on the ZH/ZM/ZL/ZP path.
        /// </summary>
        private int SAVE_STEP_NUMP = 217;
        private int SAVE_STEP_NUMP_ZEUS = 334;
        private int SAVE_STEP_NUMP_LEO3 = 244;
        private int SAVE_STEP_NUMJ_MK5 = 71;				// X75
        private int SAVE_STEP_NUMJ_MK6 = 74;				// X510
        private int SAVE_STEP_NUMJ_ZEUS = 80;
        private int SAVE_STEP_NUMJ_LEO3 = 64;

        /// <summary>
        /// Two-byte codes in the form the projector exchanges: the ASCII characters of a two-digit
        /// hex number, so param0B holds '0' then 'B'. getOSDVal assigns these arrays to adjParam,
        /// and setOSDVal decodes the same form back into strings such as "0B".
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
        /// Single ASCII hex digits. import_prof_MouseUp uses param0 and param1 as the two cine
        /// filter values, chosen from the profile header.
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

        /// <summary>
        /// Whether a file is loaded for each import switch. When false, the next click opens a file
        /// dialog; when true, it starts the transfer. Only the sw*ImportStatus methods change them.
        /// </summary>
        private bool sw_import_prof;
        private bool sw_import_jpd;
        private bool sw_import_jgd;

        /// <summary>
        /// Track the three checkboxes. All start true, like the designer's Checked state, and flip
        /// on each CheckedChanged. The picture data workers pass onGamma and onCTemp to
        /// checkSetEnable to decide which commands are sent.
        /// </summary>
        private bool onGamma;
        private bool onColor;
        private bool onCTemp;

        /// <summary>
        /// Which menu last opened menuList: 1 picture mode, 2 picture-data colour profile, 3 target
        /// profile slot, 4 gamma table. setMenulistVal, setOSDValue, setupOSD and
        /// menuList_SelectedIndexChanged all branch on it.
        /// </summary>
        private int item_index;

        #region controls

        private Label Title;
        private PictureBox topLine;
        private Label Wizard;
        private Switch totop;
        private PictureBox help_icon;
        private Label warning_help;
        private PictureBox progress;
        /// <summary>
        /// Each Menu_text control shows its current choice as WindowText, and double-clicking it
        /// raises textBase_DClk, which fills and opens menuList.
        /// </summary>
        private Menu_text menu_pm_jpd;
        private Menu_text menu_cp_prof;
        private GroupBox picture_data;
        private Switch export_jpd;
        private Switch import_jpd;
        private GroupBox color_profile;
        private Switch import_prof;
        private Label profilename_name;
        private TextBox profilename;
        private CheckBox onColorManagement;
        private CheckBox onCustomGamma;
        private PictureBox pd_line;
        private OpenFileDialog openColorProfileDialog;
        private Label cm_name;
        private Label gamma_name;
        private Label ctemp_name;
        private CheckBox onColorTemp;
        /// <summary>
        /// A single list box serves every menu; it is refilled, moved and resized each time it
        /// opens.
        /// </summary>
        private ListBox menuList;
        private PictureBox jpd_line2;
        private PictureBox prof_line;
        private SaveFileDialog savePictureDataDialog;
        private PictureBox prof_line2;
        private OpenFileDialog openPictureDataDialog;
        private Menu_text menu_cp_jpd;
        private TextBox author;
        private Label author_name;
        private PictureBox prof_line3;
        private GroupBox gamma_data;
        private PictureBox pictureBox1;
        private Menu_text menu_gt_jgd;
        private Switch import_jgd;
        private ComboBox target_cbox;
        private OpenFileDialog openGammaDataDialog;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region designer

        /// <summary>
        /// Builds the controls, loads the localized title and wizard text, and starts in picture
        /// data mode. All gate flags are cleared, the three checkbox trackers are set true, and the
        /// three group boxes are stacked at one point with only picture_data visible.
        /// </summary>
        public IEport()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The text comes from Program.mainCtrl.rm, so the controller and its resource manager
            // must exist before this form is built.
            Title.Text = Program.mainCtrl.rm.GetString("str_title_IEport");
            Wizard.Text = Program.mainCtrl.rm.GetString("str_wizard_IEport");

			name_flag = false;
            prof_flag = false;
            pm_flag = false;
            cp_flag = false;
            im_gt_flag = false;

            onGamma = true;
            onColor = true;
            onCTemp = true;

            ie_type = 0;
            sw_import_prof = false;
            sw_import_jpd = false;
            sw_import_jgd = false;

            item_index = 0;

            click_flag = false;

            picture_data.Location = new Point(GROUP_LOCATEX, GROUP_LOCATEY);
            color_profile.Location = new Point(GROUP_LOCATEX, GROUP_LOCATEY);
            gamma_data.Location = new Point(GROUP_LOCATEX, GROUP_LOCATEY);
            // Index 0 is Picture Data, which agrees with ie_type 0 and the visible picture_data
            // group set here.
            target_cbox.SelectedIndex = 0;
            picture_data.Visible = true;
            color_profile.Visible = false;
            gamma_data.Visible = false;
		}

        #endregion

        #region function

        /// <summary>
        /// Runs forever on progressThread. Every 150 ms it advances the frame and requests a
        /// repaint of the progress box. Frames wrap from 7 back to 0, so one full cycle takes 1.2
        /// s. The loop ends only when the thread is aborted.
        /// </summary>
        private void showProgress()
        {
            while (true)
            {
                Thread.Sleep(150);
                cntProgress++;
                if (cntProgress == 8) cntProgress = 0;
                progress.Invalidate();
            }
        }

        /// <summary>
        /// Draws the percentage text and six dots for the current frame. The percentage is cntStep
        /// × 100 / total with integer division: after 117 of 334 profile steps it shows 11700 / 334
        /// = 35%. Gamma import shows cntStep as it stands, and export shows the controller's
        /// status_jpdExport.
        /// </summary>
        private void progress_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            int step_num;
            string str_prog;
            // Colour profile import. The divisor must match the number of cntStep increments
            // doImport_prof makes for this projector family, or the display will not end near
            // 100%.
            if (ie_type == 2)	// Color profile import
            {
                if (((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7))
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                {
                    str_prog = String.Format(" {0,3:D}%", ((cntStep * PROGRESS_TIME) / SAVE_STEP_NUMP_ZEUS));
                }
                else if (AppControl.b_leo3_flag)
                {
                    str_prog = String.Format(" {0,3:D}%", ((cntStep * PROGRESS_TIME) / SAVE_STEP_NUMP_LEO3));
                }
                else
                {
                    // Other models divide by 217: at cntStep 108 the text reads 10800 / 217 = 49%.
                    str_prog = String.Format(" {0,3:D}%", ((cntStep * PROGRESS_TIME) / SAVE_STEP_NUMP));
                }
            }
            else if (ie_type == 0)	//Picture Data import
            {
                // Picture data import. The divisor is the command count that doImport_jpd or
                // doImport_jpd_leo3 loops over for this family.
                if (((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7))
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                {
                    step_num = SAVE_STEP_NUMJ_ZEUS;
                }
                else if (AppControl.b_leo3_flag)
                {
                    step_num = SAVE_STEP_NUMJ_LEO3;
                }
                else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                {
                    step_num = SAVE_STEP_NUMJ_MK5;
                }
                else
                {
                    step_num = SAVE_STEP_NUMJ_MK6;
                }

                // {0,3:D} right-aligns the number in three characters, so 7 is drawn as "   7%",
                // counting the leading space from the format string.
                str_prog = String.Format(" {0,3:D}%", ((cntStep * PROGRESS_TIME) / step_num));
            }
            else if (ie_type == 4)	// Gamma data import
            {
                // doImport_jgd already keeps cntStep in percent: 0, 30, 60, 90, then 100.
                str_prog = String.Format(" {0,3:D}%", (cntStep));
            }
            else
            {
                // Export (ie_type 1) reports progress through the controller, so cntStep plays no
                // part here.
                str_prog = String.Format(" {0,3:D}%", Program.mainCtrl.status_jpdExport);
            }

            
            // Brushes and font are created for each paint and disposed at the end. myBrush2 is the
            // brightest dot, myBrush3 the fading trail and myBrush4 the idle colour.
            SolidBrush myBrush1 = new SolidBrush(Color.FromArgb(210, 190, 190));
            System.Drawing.Font myFont1 = new System.Drawing.Font("Arial", 9, FontStyle.Bold);
            g.DrawString(str_prog , myFont1, myBrush1, 110, 11.5f);
            SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(224, 224, 224));
            SolidBrush myBrush3 = new SolidBrush(Color.FromArgb(108, 108, 108));
            SolidBrush myBrush4 = new SolidBrush(Color.FromArgb(80, 80, 80));
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Frame n (1..6) draws dot n-1 brightest and dims the dot before it. Frame 7 leaves
            // only the last dot fading, and frame 0 draws every dot idle. Dots are 12 px circles
            // placed 16 px apart from x = 5.
            if (cntProgress == 1)
            {
                g.FillEllipse(myBrush2, 5, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 21, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 37, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 53, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 69, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 85, 12.5f, 12, 12);
            }
            else if (cntProgress == 2)
            {
                g.FillEllipse(myBrush3, 5, 12.5f, 12, 12);
                g.FillEllipse(myBrush2, 21, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 37, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 53, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 69, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 85, 12.5f, 12, 12);
            }
            else if (cntProgress == 3)
            {
                g.FillEllipse(myBrush4, 5, 12.5f, 12, 12);
                g.FillEllipse(myBrush3, 21, 12.5f, 12, 12);
                g.FillEllipse(myBrush2, 37, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 53, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 69, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 85, 12.5f, 12, 12);
            }
            else if (cntProgress == 4)
            {
                g.FillEllipse(myBrush4, 5, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 21, 12.5f, 12, 12);
                g.FillEllipse(myBrush3, 37, 12.5f, 12, 12);
                g.FillEllipse(myBrush2, 53, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 69, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 85, 12.5f, 12, 12);
            }
            else if (cntProgress == 5)
            {
                g.FillEllipse(myBrush4, 5, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 21, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 37, 12.5f, 12, 12);
                g.FillEllipse(myBrush3, 53, 12.5f, 12, 12);
                g.FillEllipse(myBrush2, 69, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 85, 12.5f, 12, 12);
            }
            else if (cntProgress == 6)
            {
                g.FillEllipse(myBrush4, 5, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 21, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 37, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 53, 12.5f, 12, 12);
                g.FillEllipse(myBrush3, 69, 12.5f, 12, 12);
                g.FillEllipse(myBrush2, 85, 12.5f, 12, 12);
            }
            else if (cntProgress == 7)
            {
                g.FillEllipse(myBrush4, 5, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 21, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 37, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 53, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 69, 12.5f, 12, 12);
                g.FillEllipse(myBrush3, 85, 12.5f, 12, 12);
            }
            else
            {
                g.FillEllipse(myBrush4, 5, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 21, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 37, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 53, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 69, 12.5f, 12, 12);
                g.FillEllipse(myBrush4, 85, 12.5f, 12, 12);
            }

            // GDI+ brushes and fonts hold native handles, so they are released here instead of
            // waiting for the finalizer.
            myBrush1.Dispose();
            myFont1.Dispose();
            myBrush2.Dispose();
            myBrush3.Dispose();
            myBrush4.Dispose();
        }

        /// <summary>
        /// Shows the profile import switch as loaded (SwitchType 3) or unloaded (SwitchType 13) and
        /// records the state in sw_import_prof. import_prof_MouseUp reads that flag to choose
        /// between opening a file and starting the transfer. changeImageType redraws the switch in
        /// its active image.
        /// </summary>
        private void swProfImportStatus(bool sw)
        {
            if (sw)
            {
                import_prof.SwitchType = 3;
                sw_import_prof = true;
            }
            else
            {
                import_prof.SwitchType = 13;
                sw_import_prof = false;
            }

            import_prof.changeImageType(Switch.ImageType.ACTIVE);
        }

        /// <summary>
        /// Same two-state handling as swProfImportStatus, applied to the picture data import switch
        /// and sw_import_jpd.
        /// </summary>
        private void swJPDImportStatus(bool sw)
        {
            if (sw)
            {
                import_jpd.SwitchType = 3;
                sw_import_jpd = true;
            }
            else
            {
                import_jpd.SwitchType = 13;
                sw_import_jpd = false;
            }

            import_jpd.changeImageType(Switch.ImageType.ACTIVE);
        }

        /// <summary>
        /// Same two-state handling as swProfImportStatus, applied to the gamma data import switch
        /// and sw_import_jgd.
        /// </summary>
        private void swJGDImportStatus(bool sw)
        {
            if (sw)
            {
                import_jgd.SwitchType = 3;
                sw_import_jgd = true;
            }
            else
            {
                import_jgd.SwitchType = 13;
                sw_import_jgd = false;
            }

            import_jgd.changeImageType(Switch.ImageType.ACTIVE);
        }

        /// <summary>
        /// Runs on the UI thread just before a worker starts. It disables the controls, shows the
        /// progress animation and marks a transfer as running, so leaving the screen asks first.
        /// </summary>
        private void preIEport()
        {
            onEnabled(false);
            progress.Visible = true;
            onIEport = true;
        }

        /// <summary>
        /// A worker invokes this when its transfer finishes. It resets the switch for the current
        /// ie_type to unloaded. For picture data it also hides whichever custom gamma, colour
        /// management and colour temperature options the loaded file revealed, and shows export
        /// again. It then hides progress and re-enables the screen.
        /// </summary>
        private void doneIEport()
        {
            if (ie_type == 0)
            {
                swJPDImportStatus(false);
                // Only the options the last file turned on were made visible, so only those are
                // hidden again.
                if (cgamma_type != 0)
                {
                    onCustomGamma.Visible = false;
                    gamma_name.Visible = false;
                }
                if (cm_type != 0)
                {
                    onColorManagement.Visible = false;
                    cm_name.Visible = false;
                }
                if (ctemp_type != 0)
                {
                    onColorTemp.Visible = false;
                    ctemp_name.Visible = false;
                }
                export_jpd.Visible = true;
            }
            else if (ie_type == 2)
            {
                swProfImportStatus(false);
            }
            else if (ie_type == 4)
            {
                swJGDImportStatus(false);
            }
            progress.Visible = false;
            onEnabled(true);
            onIEport = false;
        }

        /// <summary>
        /// The same reset as doneIEport, without touching progress or the enabled state.
        /// target_cbox_SelectedValueChanged runs it after a target change, so any file already
        /// loaded for the newly shown target is dropped.
        /// </summary>
        private void initIEport()
        {
            if (ie_type == 0)
            {
                swJPDImportStatus(false);
                if (cgamma_type != 0)
                {
                    onCustomGamma.Visible = false;
                    gamma_name.Visible = false;
                }
                if (cm_type != 0)
                {
                    onColorManagement.Visible = false;
                    cm_name.Visible = false;
                }
                if (ctemp_type != 0)
                {
                    onColorTemp.Visible = false;
                    ctemp_name.Visible = false;
                }
                export_jpd.Visible = true;
            }
            else if (ie_type == 2)
            {
                swProfImportStatus(false);
            }
            else if (ie_type == 4)
            {
                swJGDImportStatus(false);
            }
        }

        /// <summary>
        /// Worker for colour profile import, running on saveProfThread. In compatible mode it
        /// writes three colour tables entry by entry through writeEachL2ProToSPIROM, then the
        /// entries written by writeEachL2IPToSPIROM, and sometimes the version. It then returns to
        /// CEDIA, sets and reads back the slot name, and for most models sets the filter type and
        /// reloads CMS data. Each write adds one to cntStep, so the percentage finishes at the step
        /// totals in SAVE_STEP_NUMP*.
        /// </summary>
        private void doImport_prof()
        {
            bool ret;
            String profName;
            // These delegates let Invoke run UI updates on the form's thread instead of on this
            // worker.
            delegateDoneImport delDoneIEport = new delegateDoneImport(doneIEport);
            delegateSetProfileName delSetProfileName = new delegateSetProfileName(setProfileName);
            delegateShowMessage delShowMsg = new delegateShowMessage(showMessage);

            // An abort from showMessage, totop_MouseUp or form closing is caught by the empty
            // ThreadAbortException handler below, so no error dialog follows. The runtime
            // re-raises the abort at the end of that handler, and the thread ends.
            try
            {
                // If the network is down and one reconnect attempt fails, RE_BOOT is set before
                // showMessage runs. Because that is not DO, showMessage aborts the
                // workers, reports the error and closes the form.
                if (!Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                    if (!Program.mainCtrl.OkNetWork)
                    {
                        Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                        Invoke(delShowMsg);
                        return;
                    }
                }

                // Progress restarts from zero for each import.
                cntStep = 0;
                // ZH, ZM, ZL and ZP take the 78-entry colour table path and the 2-entry IP path.
                bool dynamic_flag = (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH)
                                                 || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM)
                                                 || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL)
                                                 || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP);

                //import_jpdからcopy
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                {
                    // -1 means no dynamic control value is being held. If the projector's dynamic
                    // control is non-zero, it is set to 0 for the import and the old value is kept
                    // here for restoring at the end. If it is already 0, nothing is saved and
                    // nothing is restored.
                    if (-1 == Program.mainCtrl.dynamic_ctrl_status_before)
                    {
                        //cms動作不一致の問題に対するworkaround for import
                        int dyn_val = 0;
                        Program.mainCtrl.getDynamicCtrlStatus(out dyn_val);
                        //動的なしの場合に、off -> off
                        if (0 != dyn_val)
                        {
                            Program.mainCtrl.setDynamicCtrlStatus(0);
                            Program.mainCtrl.dynamic_ctrl_status_before = dyn_val;
                            Thread.Sleep(50);
                        }
                    }
                }

                // Automatic switching is held off for the whole transfer. BackAutoTrans at the
                // end, or in showMessage after a failure, restores it.
                Program.mainCtrl.NotAutoTrans();

                if (dynamic_flag)
                {
                    Program.mainCtrl.setDynamic_OFF(true);
                }

                // The table writes happen in compatible command mode; setToCEDIA later switches
                // back.
                Program.mainCtrl.setToCompatible();
                // Each Invoke of showMessage is a connection check. It does nothing while
                // process_type is DO, and otherwise tears the form down.
                Invoke(delShowMsg);

                Program.mainCtrl.sendN_Comp();

                // Three colour tables, 0..2. Models in the ZEUS_Z1/NX group and the dynamic group
                // write 78 entries per table and the rest write 39, so this loop adds 234 or 117
                // steps.
                for (int colorTbl = 0; colorTbl < 3; colorTbl++)
                {
                    if (((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                      || dynamic_flag)
                    {
                        for (ushort colorTest = 0; colorTest < 78; colorTest++)
                        {
                            // Each single write holds syncObject, so an abort requested from the
                            // UI thread waits until the write has returned.
                            lock (syncObject)
                            {
                                ret = Program.mainCtrl.writeEachL2ProToSPIROM(colorTbl, colorTest, false, profile_type);
                            }

                            Invoke(delShowMsg);
                            cntStep++;
                            Thread.Sleep(20);
                        }
                    }
                    else
                    {
                        for (ushort colorTest = 0; colorTest < 39; colorTest++)
                        {
                            lock (syncObject)
                            {
                                ret = Program.mainCtrl.writeEachL2ProToSPIROM(colorTbl, colorTest, false, profile_type);
                            }
                            Invoke(delShowMsg);
                            cntStep++;
                            Thread.Sleep(20);
                        }
                    }
                }

                Thread.Sleep(PROGRESS_TIME);

                // Dynamic models send 2 IP entries per table through the LEO3 variant, and all
                // others send 32, adding 6 or 96 steps.
                if (dynamic_flag)
                {
                    for (int colorTbl = 0; colorTbl < 3; colorTbl++)
                    {
                        for (ushort colorTest = 0; colorTest < 2; colorTest++)
                        {
                            lock (syncObject)
                            {
                                ret = Program.mainCtrl.writeEachL2IPToSPIROM_LEO3(colorTbl, colorTest, false, profile_type);
                            }
                            Invoke(delShowMsg);
                            cntStep++;
                            Thread.Sleep(20);
                        }
                    }
                }
                else
                {
                    for (int colorTbl = 0; colorTbl < 3; colorTbl++)
                    {
                        for (ushort colorTest = 0; colorTest < 32; colorTest++)
                        {
                            lock (syncObject)
                            {
                                ret = Program.mainCtrl.writeEachL2IPToSPIROM(colorTbl, colorTest, false, profile_type);
                            }
                            Invoke(delShowMsg);
                            cntStep++;
                            Thread.Sleep(20);
                        }
                    }
                }

                Thread.Sleep(500);

                // The profile header's description decides whether the version is also written;
                // see checkSpiromVersionWrite.
                byte[] desc = Program.mainCtrl.h_colorProf.description;
                string str = System.Text.Encoding.ASCII.GetString(desc, 0, desc.Length);
                bool ret2 = checkSpiromVersionWrite(str);
                if (true == ret2)
                {
                    lock (syncObject)
                    {
                        ret = Program.mainCtrl.writeVersionToSPIROM();
                    }
                    Invoke(delShowMsg);
                }

                Thread.Sleep(500);

                // Back in CEDIA mode before the slot is named. This step and each of the next two
                // add one to cntStep, and one more follows at the very end, which makes the final
                // 4 in the step totals.
                Program.mainCtrl.setToCEDIA();
                Invoke(delShowMsg);
                cntStep++;
                Thread.Sleep(PROGRESS_TIME);

                // colorProfName holds the ten space-padded bytes prepared in import_prof_MouseUp.
                Program.mainCtrl.setProfileName(profile_type, colorProfName);
                Invoke(delShowMsg);
                cntStep++;
                Thread.Sleep(PROGRESS_TIME);

                // Reads the name back from the projector, so the stored list and the label show
                // what the projector holds.
                Program.mainCtrl.getProfileName(profile_type, out profName);
                Invoke(delShowMsg);
                cntStep++;
                Thread.Sleep(PROGRESS_TIME);

                // profile_type counts from 1, so slot 3 is stored in profile_name[2].
                // setProfileName changes a control and therefore runs through Invoke.
                if (profile_type != 0)
                {
                    profile_name[profile_type - 1] = profName;
                    Invoke(delSetProfileName, new object[] { profName });
                }

    			// ZL and ZP skip setIEportFilterType; every other model gets it for the target
    			// slot.
    			if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) 
                    || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP))
				{
					// Do nothing..
				}
				else
				{
					Program.mainCtrl.setIEportFilterType(profile_type);
				}
                
                Invoke(delShowMsg);

                // For these models the CMS data is reloaded in compatible mode, and the projector
                // is then switched back to CEDIA.
                if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750)
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH)
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) 
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) 
                   || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP))
                {
                    Program.mainCtrl.setToCompatible();
                    Program.mainCtrl.reloadCMSData();
                    Program.mainCtrl.setToCEDIA();
                }

                // Puts back the dynamic control value saved at the start and resets the marker to
                // -1, so the next import saves the value again.
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                {
                    if (!(-1 == Program.mainCtrl.dynamic_ctrl_status_before))
                    {
                        //cms動作不一致の問題に対するworkaround for import
                        Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                        Program.mainCtrl.dynamic_ctrl_status_before = -1;
                    }
                }
                // Dynamic mode and automatic switching are restored on every model, not only on
                // those that changed them above.
                Program.mainCtrl.setDynamic_OFF(false);
                Program.mainCtrl.BackAutoTrans();
                cntStep++;
                Thread.Sleep(200);
                // doneIEport runs on the UI thread to reset the switch, hide progress and
                // re-enable the screen.
                Invoke(delDoneIEport);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception)
            {
                // Other errors end the transfer as a lost link does: showMessage stops the
                // workers, shows the error and returns to the top menu.
                if (Program.mainCtrl.OkNetWork) Program.mainCtrl.setToCEDIA();
                Program.mainCtrl.process_type = AppControl.ProcessType.CLOSE;
                Invoke(delShowMsg);
            }
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match with str_needUpdate, so the
        /// description must have the same length and the same trailing spaces. Any other
        /// description, including an empty one, gives false.
        /// </summary>
        private bool checkSpiromVersionWrite(string description)
		{
			bool ret = false;
			
            if (description == str_needUpdate)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

			return ret;
		}

        /// <summary>
        /// Worker for picture data import, running on setJPDThread. ZH, ZM, ZL and ZP are passed to
        /// doImport_jpd_leo3. Other models walk command indexes 1..end_cnt and send each one that
        /// checkSetEnable allows, given the checkbox states. Gamma commands 20-22 get
        /// model-specific guards, and index 65 uses a separate call on the X700/X500/X750/X550.
        /// Afterwards it sets the adjustment name, reads back the OSD values and refreshes the
        /// labels before doneIEport.
        /// </summary>
        private void doImport_jpd()
        {
            bool dynamcFlag = ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH)
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP));
                        
            if (dynamcFlag)
            {
                doImport_jpd_leo3();
            }
            else
            {
                byte cnt;
                byte end_cnt;
                delegateDoneImport delDoneIEport = new delegateDoneImport(doneIEport);
                delegateSetOSD delSetOSD = new delegateSetOSD(setOSDVal);
                delegateShowMessage delShowMsg = new delegateShowMessage(showMessage);

                try
                {
                    if (!Program.mainCtrl.OkNetWork)
                    {
                        Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        if (!Program.mainCtrl.OkNetWork)
                        {
                            Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                            Invoke(delShowMsg);
                            return;
                        }
                    }

                    cntStep = 0;
                    // Command count per model: 80 for ZEUS_Z1 and the NX models, 71 for X75, and
                    // 74 for the rest. These equal the SAVE_STEP_NUMJ constants that
                    // progress_Paint divides by.
                    if (((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) 
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
					  || ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) 
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) 
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)))
                    {
                        cnt = 1;
                        end_cnt = 80;
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                    {
                        cnt = 1;
                        end_cnt = 71;
                    }
                    else
                    {
                        cnt = 1;
                        end_cnt = 74;
                    }

                    // Index n is cast to EnvCmdType, so each pass handles the command with that
                    // numeric value. cnt is a byte and end_cnt is at most 80, so the loop ends
                    // without wrapping.
                    for (; cnt <= end_cnt; cnt++)
                    {
                        // The third argument is passed as true, and the gamma and colour
                        // temperature checkbox states are passed as they are. A false result skips
                        // this index.
                        bool setGammaOnly = Program.mainCtrl.checkSetEnable((AppControl.EnvCmdType)cnt, onGamma, true, onCTemp);
                        switch (cnt)
                        {
                            case 20:
                            case 21:
                            case 22:
                                {
                                    // NX models suspend automatic switching around the gamma
                                    // write. ZEUS_Z1 sets dynamic control to 0 for the write and
                                    // restores it straight after, as doImport_prof does.
                                    if (setGammaOnly)
                                    {
                                        if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                                        {
                                            Program.mainCtrl.NotAutoTrans();
                                        }

                                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                                        {
                                            if (-1 == Program.mainCtrl.dynamic_ctrl_status_before)
                                            {
                                                //cms動作不一致の問題に対するworkaround for import
                                                int dyn_val = 0;
                                                Program.mainCtrl.getDynamicCtrlStatus(out dyn_val);
                                                //動的なしの場合に、off -> off
                                                if (0 != dyn_val)
                                                {
                                                    Program.mainCtrl.setDynamicCtrlStatus(0);
                                                    Program.mainCtrl.dynamic_ctrl_status_before = dyn_val;
                                                    Thread.Sleep(50);
                                                }
                                            }
                                        }
                                        else if(dynamcFlag)
                                        {
                                            Program.mainCtrl.setDynamic_OFF(true);
                                        }

                                        lock (syncObject)
                                        {
                                            Program.mainCtrl.setJPD_Gamma((AppControl.EnvCmdType)cnt);
                                        }
                                        Invoke(delShowMsg);

                                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                                        {
                                            if (!(-1 == Program.mainCtrl.dynamic_ctrl_status_before))
                                            {
                                                //cms動作不一致の問題に対するworkaround for import
                                                Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                                                Program.mainCtrl.dynamic_ctrl_status_before = -1;
                                                Thread.Sleep(50);
                                            }
                                        }
                                        else if (dynamcFlag)
                                        {
                                            Program.mainCtrl.setDynamic_OFF(false);
                                        }

                                        if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                                        {
                                            Program.mainCtrl.BackAutoTrans();
                                        }
                                    }
                                }
                                break;
                            case 65:	//X700,X500,X750,X550 only
                                if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700)
                                    || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500)
                                    || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750)
                                    || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550))
                                {
                                    if (setGammaOnly)
                                    {
                                        lock (syncObject)
                                        {
                                            Program.mainCtrl.setJPD_SSLD_MK6((AppControl.EnvCmdType)cnt);
                                        }

                                        Invoke(delShowMsg);
                                    }
                                }
                                else if (setGammaOnly)
                                {
                                    Program.mainCtrl.setJPD((AppControl.EnvCmdType)cnt);
                                    Invoke(delShowMsg);
                                }
                                break;
                            default:
                                if (setGammaOnly)
                                {
                                    Program.mainCtrl.setJPD((AppControl.EnvCmdType)cnt);
                                    Invoke(delShowMsg);
                                }
                                break;
                        }
                        // Counted even for skipped indexes, so the total always equals end_cnt.
                        cntStep++;
                    }

                    // After all commands, the adjustment name is set and the current OSD values
                    // are read back into adjParam for setOSDVal.
                    Thread.Sleep(500);
                    Program.mainCtrl.setJPD_AdjustName();
                    Program.mainCtrl.getIEportOSDParam();
                    // NX and dynamic models reload CMS data in compatible mode before the display
                    // is refreshed.
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP))
                    {
                        Program.mainCtrl.setToCompatible();
                        Program.mainCtrl.reloadCMSData();
                        Program.mainCtrl.setToCEDIA();
                    }

                    Invoke(delShowMsg);
                    // setOSDVal runs on the UI thread with the values just read, so the picture
                    // mode and colour profile labels, pm_flag and cp_flag follow the projector.
                    Invoke(delSetOSD);
                    cntStep++;
                    Invoke(delDoneIEport);
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception)
                {
                    // Other errors end the transfer as a lost link does: showMessage stops the
                    // workers, shows the error and returns to the top menu.
                    Program.mainCtrl.process_type = AppControl.ProcessType.CLOSE;
                    Invoke(delShowMsg);
                }

            }
        }


        /// <summary>
        /// Picture data import for ZH, ZM, ZL and ZP, called from doImport_jpd on the same worker
        /// thread. It turns low latency off if it is on, then sends EnvCmdTypeLEO3 indexes 1..64
        /// with the same allow check. Gamma commands 23-25 get their own guards, and indexes 53 and
        /// 54 are sent only under their own conditions. It always reloads CMS data in compatible
        /// mode before refreshing the labels.
        /// </summary>
        private void doImport_jpd_leo3()
        {
            byte cnt;
            byte end_cnt;
            bool setGammaOnly;
            delegateDoneImport delDoneIEport = new delegateDoneImport(doneIEport);
            delegateSetOSD delSetOSD = new delegateSetOSD(setOSDVal);
            delegateShowMessage delShowMsg = new delegateShowMessage(showMessage);

            try
            {
                if (!Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                    if (!Program.mainCtrl.OkNetWork)
                    {
                        Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                        Invoke(delShowMsg);
                        return;
                    }
                }
                // The input type is read before any command goes out.
                Program.mainCtrl.getInputType();

                cntStep = 0;
                cnt = 1;
                end_cnt = 64;


                // Refreshes adjParam.lowLatency. When its first byte is 0x31, the ASCII character
                // '1', low latency is switched off before the commands are sent.
                Program.mainCtrl.getLowLatencyStatus();
                if (Program.mainCtrl.adjParam.lowLatency[0] == 0x31)
                {
                    Program.mainCtrl.setLowLatencyStatus(0);
                }


                for (; cnt <= end_cnt; cnt++)
                {
                    setGammaOnly = Program.mainCtrl.checkSetEnable_LEO3((AppControl.EnvCmdTypeLEO3)cnt, onGamma, true, onCTemp);

                    switch (cnt)
                    {
                        // Each gamma command is sent with automatic switching held and dynamic
                        // mode off, and both are restored straight after it.
                        case 23: //EnvCmdTypeLEO3.ENV_SET_GAMMACURVE_LIST 	
                        case 24: //EnvCmdTypeLEO3.ENV_SET_GAMMACURVE		
                        case 25: //EnvCmdTypeLEO3.ENV_SET_DYNAMICRANGE		
                            {
                                if (setGammaOnly == true)
                                {
                                    Program.mainCtrl.NotAutoTrans();
                                    Program.mainCtrl.setDynamic_OFF(true);
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.setJPD_Gamma_LEO3((AppControl.EnvCmdTypeLEO3)cnt);
                                    }
                                    Invoke(delShowMsg);
                                    Program.mainCtrl.setDynamic_OFF(false);
                                    Program.mainCtrl.BackAutoTrans();
                                }
                            }
                            break;
                        // Index 53 ignores setGammaOnly and is sent only when the iris value reads
                        // 0. When AppControl.b_leo3_lazor_flag is set, the value comes from the
                        // dynamic control status; otherwise it is the first byte of
                        // adjParam.dynamicIris after getLensApertureStatus.
                        case 53: //EnvCmdTypeLEO3.ENV_SET_IRSCHGDELAY			
                            {
                                int dIris = 0;
                                if (AppControl.b_leo3_lazor_flag == true)
                                {
                                    Program.mainCtrl.getDynamicCtrlStatus(out dIris);
                                }
                                else
                                {
                                    Program.mainCtrl.getLensApertureStatus();
                                    dIris = (int)Program.mainCtrl.adjParam.dynamicIris[0];
                                }

                                if (dIris != 0)
                                {
                                }
                                else
                                {
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.setJPD_Gamma_LEO3((AppControl.EnvCmdTypeLEO3)cnt);
                                    }
                                }
                            }
                            break;
                        // Index 54 also ignores setGammaOnly; it is sent whenever cmdfreq_flag is
                        // false.
                        case 54: // EnvCmdTypeLEO3::ENV_SET_CMDFREQCTRL
                            {
                                // 2nd screenの場合、ENV_SET_CMDFREQCTRLコマンドを送らない
                                if (Program.mainCtrl.cmdfreq_flag == false) 
                                {
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.setJPD_LEO3((AppControl.EnvCmdTypeLEO3)cnt);
                                    }
                                    Invoke(delShowMsg);
                                }

                            }
                            break;
                        default:
                            if (setGammaOnly == true)
                            {
                                lock (syncObject)
                                {
                                    Program.mainCtrl.setJPD_LEO3((AppControl.EnvCmdTypeLEO3)cnt);
                                }
                                Invoke(delShowMsg);
                            }
                            break;
                    }
                    // One step per index, 64 in all, which matches SAVE_STEP_NUMJ_LEO3.
                    cntStep++;
                }

                Thread.Sleep(500);
                lock (syncObject)
                {
                    Program.mainCtrl.setJPD_AdjustName();
                }

                Program.mainCtrl.getIEportOSDParam();
                // Unlike the other families, which depend on the model list in doImport_jpd, this
                // path always reloads CMS data.
                Program.mainCtrl.setToCompatible();
                Program.mainCtrl.reloadCMSData();
                Program.mainCtrl.setToCEDIA();
                Invoke(delShowMsg);
                Invoke(delSetOSD);
                cntStep++;
                Invoke(delDoneIEport);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception)
            {
                // Other errors end the transfer as a lost link does: showMessage stops the
                // workers, shows the error and returns to the top menu.
                Program.mainCtrl.process_type = AppControl.ProcessType.CLOSE;
                Invoke(delShowMsg);
            }
        }

        /// <summary>
        /// Worker for picture data export, running on getJPDThread. It reads the input type and the
        /// current picture data into jpd_param through getJPD_LEO3, ends the busy state with
        /// doneIEport, and then shows the save dialog on the UI thread. The dialog's FileOk handler
        /// writes the file. Invoke blocks this worker until the dialog closes.
        /// </summary>
        private void doExport_jpd()
        {
            delegateDisplayOpenDialog delDisplayOpenDialog = new delegateDisplayOpenDialog(displayOpenDialog);
            delegateDoneImport delDoneIEport = new delegateDoneImport(doneIEport);
            delegateShowMessage delShowMsg = new delegateShowMessage(showMessage);

            try
            {
                if (!Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                    if (!Program.mainCtrl.OkNetWork)
                    {
                        Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                        Invoke(delShowMsg);
                        return;
                    }
                }

                Program.mainCtrl.getInputType();
                Program.mainCtrl.getJPD_LEO3(ref Program.mainCtrl.jpd_param);

                Invoke(delShowMsg);
                // doneIEport runs before the dialog, so the screen is already enabled again while
                // the user picks a path.
                Invoke(delDoneIEport);
                Invoke(delDisplayOpenDialog);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception)
            {
                // Other errors end the transfer as a lost link does: showMessage stops the
                // workers, shows the error and returns to the top menu.
                Program.mainCtrl.process_type = AppControl.ProcessType.CLOSE;
                Invoke(delShowMsg);
            }
        }

        /// <summary>
        /// Worker for gamma data import, running on setJGDThread. In compatible mode it writes the
        /// gamma table picked in the list (im_gt_type) to colour tables 0..2, reloads CMS data,
        /// switches back to CEDIA, and undoes the dynamic and auto-switch changes made at its
        /// start. Progress is kept directly in percent.
        /// </summary>
        private void doImport_jgd()
        {
            delegateDoneImport delDoneIEport = new delegateDoneImport(doneIEport);
            delegateSetOSD delSetOSD = new delegateSetOSD(setOSDVal);
            delegateShowMessage delShowMsg = new delegateShowMessage(showMessage);

            try
            {
                if (!Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                    if (!Program.mainCtrl.OkNetWork)
                    {
                        Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                        Invoke(delShowMsg);
                        return;
                    }
                }

                cntStep = 0;

                // For ZH, ZM, ZL and ZP, and only when the model is not ZEUS_Z1, automatic
                // switching is held and dynamic mode turned off. The matching branch after the
                // writes undoes both.
                bool dynamic_flag = (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH)
                                                 || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM)
                                                 || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL)
                                                 || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP);

                //import_jpdからcopy
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                {
                    if (-1 == Program.mainCtrl.dynamic_ctrl_status_before)
                    {
                        //cms動作不一致の問題に対するworkaround for import
                        int dyn_val = 0;
                        Program.mainCtrl.getDynamicCtrlStatus(out dyn_val);
                        //動的なしの場合に、off -> off
                        if (0 != dyn_val)
                        {
                            Program.mainCtrl.setDynamicCtrlStatus(0);
                            Program.mainCtrl.dynamic_ctrl_status_before = dyn_val;
                            Thread.Sleep(50);
                        }
                    }
                }
                else if (dynamic_flag)
                {
                    Program.mainCtrl.NotAutoTrans();
                    Program.mainCtrl.setDynamic_OFF(true);
                }

                // NX models hold automatic switching for the whole write and release it at the
                // end.
                if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                {
                    Program.mainCtrl.NotAutoTrans();
                }

                Program.mainCtrl.setToCompatible();
                Invoke(delShowMsg);

                for (int colorTbl = 0; colorTbl < 3; colorTbl++)
                {
                    lock (syncObject)
                    {
                        // im_gt_type is the 0-based index in the Custom1..Custom3 list, and
                        // colorTbl selects table 0, 1 or 2.
                        Program.mainCtrl.setJGD(im_gt_type, (ushort)colorTbl);
                    }
                    Invoke(delShowMsg);
                    // 30 per table, giving 30, 60 and 90.
                    cntStep = cntStep + 30;
                }

                Program.mainCtrl.reloadCMSData();
                Invoke(delShowMsg);

                // Set to 100 once the CMS data is reloaded, since only three 30-point steps came
                // before it.
                cntStep = 100;

                Program.mainCtrl.setToCEDIA();

                //import_jpdからcopy
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                {
                    if (!(-1 == Program.mainCtrl.dynamic_ctrl_status_before))
                    {
                        //cms動作不一致の問題に対するworkaround for import
                        Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                        Program.mainCtrl.dynamic_ctrl_status_before = -1;
                    }
                }
                else if (dynamic_flag)
                {
                    Program.mainCtrl.setDynamic_OFF(false);
                    Program.mainCtrl.BackAutoTrans();
                }

                if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                {
                    Program.mainCtrl.BackAutoTrans();
                }

                Invoke(delDoneIEport);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception)
            {
                // Other errors end the transfer as a lost link does: showMessage stops the
                // workers, shows the error and returns to the top menu.
                Program.mainCtrl.process_type = AppControl.ProcessType.CLOSE;
                Invoke(delShowMsg);
            }
        }

        /// <summary>
        /// Shows the save dialog. doExport_jpd invokes this on the UI thread, and
        /// savePictureDataDialog_FileOk does the actual write.
        /// </summary>
        private void displayOpenDialog()
        {
            savePictureDataDialog.ShowDialog();
        }

        /// <summary>
        /// This is a connection check run after each projector command. While process_type is
        /// DO it does nothing. Otherwise it aborts every worker and animation thread,
        /// shows the error, restores the projector state if still connected, and closes back to the
        /// top menu.
        /// </summary>
        private void showMessage()
        {
            if (Program.mainCtrl.process_type != AppControl.ProcessType.DO)
            {
                // Workers that may be in the middle of a write are aborted while holding
                // syncObject. The export worker and the animation thread are aborted without it.
                if (getJPDThread != null)
                {
                    getJPDThread.Abort();
                }

                if (setJPDThread != null)
                {
                    lock (syncObject)
                    {
                        setJPDThread.Abort();
                    }
                }

                if (saveProfThread != null)
                {
                    lock (syncObject)
                    {
                        saveProfThread.Abort();
                    }
                }

                if (setJGDThread != null)
                {
                    lock (syncObject)
                    {
                        setJGDThread.Abort();
                    }
                    Program.mainCtrl.setToCEDIA();
                }

                if (progressThread != null)
                {
                    progressThread.Abort();
                }

                if (osdThread != null)
                {
                    if ((osdThread.ThreadState != ThreadState.Stopped) && (osdThread.ThreadState != ThreadState.Unstarted))
                    {
                        osdThread.Abort();
                    }
                }

                // The result is ignored; the dialog only blocks until it is acknowledged.
                DialogResult result = MessageBox.Show(this,
                                                      Program.mainCtrl.rm.GetString("str_error_1"),
                                                      Program.mainCtrl.rm.GetString("str_title_message1"),
                                                      MessageBoxButtons.OK);

                // The projector is touched only if the link is still up; this restores dynamic
                // mode and automatic switching.
                if (Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.setDynamic_OFF(false);
                    Program.mainCtrl.BackAutoTrans();
                }

                // The top menu is shown before Close. Close then runs IEport_FormClosing, which
                // aborts the threads again and shuts the network down.
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;
                Visible = false;
                ShowInTaskbar = false;

                Close();
            }
        }

        /// <summary>
        /// The argument means "work finished": false turns the wait cursor on and true turns it
        /// off. setupOSD calls it with false before its work and true after. The cursor position is
        /// then assigned back to itself.
        /// </summary>
        private void onWaitCursor(bool sw)
        {
            if (sw)
            {
                UseWaitCursor = false;
            }
            else
            {
                UseWaitCursor = true;
            }

            Point cursor_pos = Cursor.Position;
            Cursor.Position = cursor_pos;
        }

        /// <summary>
        /// false disables every transfer control. true re-enables them, except that import_jpd and
        /// menu_cp_jpd need pm_flag and export_jpd needs both pm_flag and cp_flag. A gated control
        /// that is left out stays disabled from the last false call.
        /// </summary>
        private void onEnabled(bool sw)
        {
            if (sw)
            {
                target_cbox.Enabled = true;
                import_prof.Enabled = true;
                if (pm_flag) import_jpd.Enabled = true;
                if (pm_flag && cp_flag) export_jpd.Enabled = true;
                import_jgd.Enabled = true;

                menu_pm_jpd.Enabled = true;
                if (pm_flag) menu_cp_jpd.Enabled = true;
                menu_cp_prof.Enabled = true;
                profilename.Enabled = true;

                onCustomGamma.Enabled = true;
                onColorManagement.Enabled = true;
                onColorTemp.Enabled = true;
                profilename_name.Enabled = true;
                // Repaints the form so the re-enabled controls redraw.
                this.Invalidate();
            }
            else
            {
                target_cbox.Enabled = false;
                import_prof.Enabled = false;
                import_jpd.Enabled = false;
                export_jpd.Enabled = false;
                import_jgd.Enabled = false;

                menu_pm_jpd.Enabled = false;
                menu_cp_jpd.Enabled = false;
                menu_cp_prof.Enabled = false;
                profilename.Enabled = false;

                onCustomGamma.Enabled = false;
                onColorManagement.Enabled = false;
                onColorTemp.Enabled = false;
                profilename_name.Enabled = false;
            }
        }

        /// <summary>
        /// Shows a slot name trimmed of surrounding spaces. doImport_prof reaches it through
        /// Invoke.
        /// </summary>
        public void setProfileName(String str)
        {
            menu_cp_prof.WindowText = str.Trim();
        }

        /// <summary>
        /// Turns the projector's current picture mode and colour profile codes (two ASCII hex
        /// characters in adjParam) into label text for this model. It then derives mode_type,
        /// pm_flag and cp_flag and shows or clears the picture data warning. A null code becomes an
        /// empty string, which falls to the "-" label with both flags false. It changes controls,
        /// so workers call it through Invoke.
        /// </summary>
        public void setOSDVal()
        {
            String strPMode;
            String strCP;

            if (Program.mainCtrl.adjParam.pictureMode != null)
            {
                // For example, the bytes 0x30, 0x43 decode to "0C", which gives the label User1,
                // mode_type 1 and pm_flag true.
                strPMode = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.pictureMode);
            }
            else
            {
                strPMode = "";
            }
            if (Program.mainCtrl.adjParam.colorProfile != null)
            {
                strCP = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorProfile);
            }
            else
            {
                strCP = "";
            }

            bool dynamcFlag = ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) 
                              || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) 
                              || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) 
                              || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP));

            // ZH and ZM alone get the Normal or Wide wording on some colour profile labels.
            bool IsistOnly = ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM));

            switch (strPMode)
            {
                case "00":
                    menu_pm_jpd.WindowText = "Film";
                    break;
                case "01":
                    menu_pm_jpd.WindowText = "Cinema";
                    break;
                case "02":
                    menu_pm_jpd.WindowText = "Animation";
                    break;
                case "03":
                    menu_pm_jpd.WindowText = "Natural";
                    break;
                // Code 04 names a different mode per family: HDR on ZEUS_Z1, HDR10 on the NX and
                // dynamic models, and Stage elsewhere. getOSDVal maps all three labels back to 04.
                case "04":
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        menu_pm_jpd.WindowText = "HDR";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                           || dynamcFlag)
                    {
                        menu_pm_jpd.WindowText = "HDR10";
                    }
                    else
                    {
                        menu_pm_jpd.WindowText = "Stage";
                    }
                    break;
                case "05":
                    menu_pm_jpd.WindowText = "-";
                    break;
                case "06":
                    menu_pm_jpd.WindowText = "THX";
                    break;
                case "07":
                    menu_pm_jpd.WindowText = "-";
                    break;
                case "08":
                    menu_pm_jpd.WindowText = "-";
                    break;
                case "09":
                    menu_pm_jpd.WindowText = "-";
                    break;
                case "0A":
                    menu_pm_jpd.WindowText = "-";
                    break;
                // 0B is 3D on X75 and Frame Adapt HDR on dynamic models, where OkVersionLEO3Kai
                // adds the " 1" suffix. Every other model shows "-".
                case "0B":
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                    {
                        menu_pm_jpd.WindowText = "3D";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550))
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    else if (dynamcFlag)
                    {
                        if (Program.mainCtrl.OkVersionLEO3Kai) // ファームウェアが5.0以上のときだけ表示
                        {
                            menu_pm_jpd.WindowText = "Frame Adapt HDR 1";
                        }
                        else
                        {
                            menu_pm_jpd.WindowText = "Frame Adapt HDR";
                        }
                    }
                    else
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    break;
                case "0C":
                    menu_pm_jpd.WindowText = "User1";
                    break;
                case "0D":
                    menu_pm_jpd.WindowText = "User2";
                    break;
                case "0E":
                    menu_pm_jpd.WindowText = "User3";
                    break;
                case "0F":
                    menu_pm_jpd.WindowText = "User4";
                    break;
                case "10":
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                    {
                        menu_pm_jpd.WindowText = "User5";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500))
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                           || dynamcFlag)
                    {
                        menu_pm_jpd.WindowText = "User5";
                    }
                    else
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    break;
                case "11":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750)
                       || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
                       || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                       || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                       || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                       || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                       || dynamcFlag)
                    {
                        menu_pm_jpd.WindowText = "User6";
                    }
                    else
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    break;
                case "12":
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700)
                    {
                        menu_pm_jpd.WindowText = "Photo";
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500)
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) 
                           || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                           || dynamcFlag)
                    {
                        menu_pm_jpd.WindowText = "-";
                    }

                    else
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    break;
                // Codes 14-16 are named only on NX or dynamic models, and 15 only on dynamic ones;
                // elsewhere they show "-".
                case "14":	
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                      || dynamcFlag)
                    {
                        menu_pm_jpd.WindowText = "HLG";
                    }
                    else
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    break;
                case "15":	
                    if (dynamcFlag)
                    {
                        menu_pm_jpd.WindowText = "HDR10+";
                    }
                    else
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    break;
                case "16":	
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                      || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                      || dynamcFlag)
                    {
                        menu_pm_jpd.WindowText = "Pana_PQ";
                    }
                    else
                    {
                        menu_pm_jpd.WindowText = "-";
                    }
                    break;
                case "17":	
                    menu_pm_jpd.WindowText = "FILMMAKER MODE";
                    break;
                case "18":	
                    menu_pm_jpd.WindowText = "Frame Adapt HDR 2";
                    break;
                case "19":	
                    menu_pm_jpd.WindowText = "Frame Adapt HDR 3";
                    break;
                default:
                    menu_pm_jpd.WindowText = "-";
                    break;
            }

            // Colour profile labels follow the same scheme. Codes 0E through 11 show the names of
            // custom slots 1-4 from profile_name, so the label follows any rename of a slot.
            switch (strCP)
            {
                case "00":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) || IsistOnly)
                    {
                        menu_cp_jpd.WindowText = "Off(Normal)";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "Off";
                    }
                    break;
                case "01":
                    menu_cp_jpd.WindowText = "Film1";
                    break;
                case "02":
                    menu_cp_jpd.WindowText = "Film2";
                    break;
                case "03":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                     || dynamcFlag)
                    {
                        menu_cp_jpd.WindowText = "BT.709";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "Standard";
                    }
                    break;
                case "04":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750))
                    {
                        menu_cp_jpd.WindowText = "Cinema1";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                            || dynamcFlag)
                    {
                        menu_cp_jpd.WindowText = "Cinema";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "Cinema1";
                    }
                    break;
                case "05":
                    menu_cp_jpd.WindowText = "Cinema2";
                    break;
                case "06":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750))
                    {
                        menu_cp_jpd.WindowText = "Anime1";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550))
                    {
                        menu_cp_jpd.WindowText = "Animation";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                            || dynamcFlag)
                    {
                        menu_cp_jpd.WindowText = "Anime.";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "Animation";
                    }
                    break;
                case "07":
                    menu_cp_jpd.WindowText = "Anime2";
                    break;
                case "08":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75) 
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750) 
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                        || dynamcFlag)
                    {
                        menu_cp_jpd.WindowText = "Video";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550))
                    {
                        menu_cp_jpd.WindowText = "Natural";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "Video";
                    }
                    break;
                case "09":
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                    {
                        menu_cp_jpd.WindowText = "Vivid";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1))
                    {
                        menu_cp_jpd.WindowText = "x.v.Color";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "x.v.Color";
                    }
                    break;
                case "0A":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                    {
                        menu_cp_jpd.WindowText = "HDR";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "AdobeRGB";
                    }
                    break;
                case "0B":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                        || dynamcFlag)
                    {
                        if (Program.mainCtrl.OkVersionKai)
                        {
                            menu_cp_jpd.WindowText = "BT.2020（Wide）";
                        }
                        else
                        {
                            menu_cp_jpd.WindowText = "BT.2020";
                        }
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "Stage";
                    }
                    break;
                case "0C":
                    menu_cp_jpd.WindowText = "3D Cinema";
                    break;
                case "0D":
                    menu_cp_jpd.WindowText = "THX";
                    break;
                case "0E":
                    menu_cp_jpd.WindowText = profile_name[0];
                    break;
                case "0F":
                    menu_cp_jpd.WindowText = profile_name[1];
                    break;
                case "10":
                    menu_cp_jpd.WindowText = profile_name[2];
                    break;
                case "11":
                    menu_cp_jpd.WindowText = profile_name[3];
                    break;
                case "12":	
                    menu_cp_jpd.WindowText = "Pana_PQ_HL";
                    break;
                case "13":
                    menu_cp_jpd.WindowText = "Film3";
                    break;

                case "14":
                    menu_cp_jpd.WindowText = "3D Video";
                    break;
                case "15":
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                    {
                        menu_cp_jpd.WindowText = "3D Anime";
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550) 
                            || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1))
                    {
                        menu_cp_jpd.WindowText = "3D Animation";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "3D Animation";
                    }
                    break;
                case "16":
                    menu_cp_jpd.WindowText = "3D Photo";
                    break;
                case "1E":
                    menu_cp_jpd.WindowText = "3D Film";
                    break;
                case "1F":
                    menu_cp_jpd.WindowText = "3D Stage";
                    break;
                case "20":
                    menu_cp_jpd.WindowText = "3D THX";
                    break;
                case "21":
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) 
                     || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                     || dynamcFlag)
                    {
                        menu_cp_jpd.WindowText = "DCI";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "Reference";
                    }
                    break;
                case "22":
                    menu_cp_jpd.WindowText = "Pana_PQ_BL";
                    break;
                case "24":
                    if (IsistOnly)
                    {
                        menu_cp_jpd.WindowText = "BT.2020（Normal）";
                    }
                    else
                    {
                        menu_cp_jpd.WindowText = "BT.2020";
                    }
                    break;
                case "25":
                    menu_cp_jpd.WindowText = "Off（Wide）";
                    break;
                case "26":
                    menu_cp_jpd.WindowText = "Auto";
                    break;
                default:
                    menu_cp_jpd.WindowText = "-";
                    break;
            }

            // Both Menu_text controls are repainted with the new text.
            menu_pm_jpd.Invalidate();
            menu_cp_jpd.Invalidate();

            // Only User1-User6 (0C..11) count as user modes. mode_type is the user number, and
            // pm_flag gates picture data import and export.
            switch (strPMode)
            {
                case "00":
                case "01":
                case "02":
                case "03":
                case "04":
                case "05":
                case "06":
                case "07":
                case "08":
                case "09":
                case "0A":
                case "0B":
                    mode_type = 0;
                    pm_flag = false;
                    break;
                case "0C":
                    mode_type = 1;
                    pm_flag = true;
                    break;
                case "0D":
                    mode_type = 2;
                    pm_flag = true;
                    break;
                case "0E":
                    mode_type = 3;
                    pm_flag = true;
                    break;
                case "0F":
                    mode_type = 4;
                    pm_flag = true;
                    break;
                case "10":
                    mode_type = 5;
                    pm_flag = true;
                    break;
                case "11":
                    mode_type = 6;
                    pm_flag = true;
                    break;
                case "12":
                case "14":
                case "15":
                case "16":
                case "17":
                case "18":
                case "19":
                    mode_type = 0;
                    pm_flag = false;
                    break;
                default:
                    mode_type = 0;
                    pm_flag = false;
                    break;
            }
            // cp_flag is the second gate for export_jpd in onEnabled. For example, Film1 (01)
            // gives false and Standard/BT.709 (03) gives true; custom slots 0E-11 give true.
            switch (strCP)
            {
                case "00":
                case "01":
                case "02":
                    cp_flag = false;
                    break;
                case "03":
                case "04":
                case "05":
                case "06":
                case "07":
                case "08":
                case "09":
                case "0A":
                case "0B":
                case "0C":
                case "14":
                case "15":
                case "16":
                case "21":
                    cp_flag = true;
                    break;
                case "12":
                    cp_flag = true;
                    break;
                case "0D":
                case "20":
                    cp_flag = false;
                    break;

                case "0E":
                case "0F":
                case "10":
                case "11":
                    cp_flag = true;
                    break;
                case "13":
                    cp_flag = false;
                    break;

                case "1E":
                    cp_flag = false;
                    break;
                case "1F":
                    cp_flag = true;
                    break;
                case "22":
                    cp_flag = true;
                    break;
                case "24":
                    cp_flag = true;
                    break;
                case "25":
                    cp_flag = false;
                    break;
                case "26":
                    cp_flag = true;
                    break;
                default:
                    cp_flag = false;
                    break;
            }

            // Warnings apply only on the picture data screen (ie_type 0 or 1). A non-user picture
            // mode always shows str_warning9, and a user mode with a false cp_flag shows
            // str_warning8. When both flags are true, or on the other screens, the warning is
            // hidden only if onFocusHelp is on.
            if ((ie_type == 0) || (ie_type == 1))
            {
                if (pm_flag)
                {
                    if (cp_flag)
                    {
                        if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
                        if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
                    }
                    else
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning8");
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Resources.button40_a;
                        if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
                    }
                }
                else
                {
                    warning_help.Text = Program.mainCtrl.rm.GetString("str_warning9");
                    warning_help.Visible = true;
                    help_icon.BackgroundImage = Resources.button40_a;
                    help_icon.Visible = true;
                }
            }
            else
            {
                if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
                if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
            }
        }

        /// <summary>
        /// The reverse of setOSDVal: turns the labels shown in the two menus back into
        /// two-character codes in adjParam, ready for setPctAdjParam. An unknown picture mode label
        /// becomes 0C (User1) and an unknown colour profile label becomes 03. Labels that differ by
        /// family, such as Stage, HDR and HDR10, map to the same code.
        /// </summary>
        public void getOSDVal()
        {
            String strPMode = menu_pm_jpd.WindowText;
            switch (strPMode)
            {
                case "Film":
                    Program.mainCtrl.adjParam.pictureMode = param00;
                    break;
                case "Cinema":
                    Program.mainCtrl.adjParam.pictureMode = param01;
                    break;
                case "Animation":
                    Program.mainCtrl.adjParam.pictureMode = param02;
                    break;
                case "Natural":
                    Program.mainCtrl.adjParam.pictureMode = param03;
                    break;
                case "Stage":
                case "HDR":
                case "HDR10":
                    Program.mainCtrl.adjParam.pictureMode = param04;
                    break;
                case "-":
                    Program.mainCtrl.adjParam.pictureMode = param05;
                    break;
                case "THX":
                    Program.mainCtrl.adjParam.pictureMode = param06;
                    break;
                case "isf-Day":
                    Program.mainCtrl.adjParam.pictureMode = param07;
                    break;
                case "isf-Night":
                    Program.mainCtrl.adjParam.pictureMode = param08;
                    break;
                case "THX-Bright":
                    Program.mainCtrl.adjParam.pictureMode = param09;
                    break;
                case "THX-Dark":
                    Program.mainCtrl.adjParam.pictureMode = param0A;
                    break;
                case "3D":
                case "Frame Adapt HDR":
                case "Frame Adapt HDR 1":
                    Program.mainCtrl.adjParam.pictureMode = param0B;
                    break;
                case "User1":
                    Program.mainCtrl.adjParam.pictureMode = param0C;
                    break;
                case "User2":
                    Program.mainCtrl.adjParam.pictureMode = param0D;
                    break;
                case "User3":
                    Program.mainCtrl.adjParam.pictureMode = param0E;
                    break;
                case "User4":
                    Program.mainCtrl.adjParam.pictureMode = param0F;
                    break;
                case "User5":
                    Program.mainCtrl.adjParam.pictureMode = param10;
                    break;
                case "User6":
                    Program.mainCtrl.adjParam.pictureMode = param11;
                    break;
                case "Photo":
                    Program.mainCtrl.adjParam.pictureMode = param12;
                    break;
                case "HLG":
                    Program.mainCtrl.adjParam.pictureMode = param14;
                    break;
                case "HDR10+":
                    Program.mainCtrl.adjParam.pictureMode = param15;
                    break;
                case "Pana PQ":
                    Program.mainCtrl.adjParam.pictureMode = param16;
                    break;
                case "FILMMAKER MODE":
                    Program.mainCtrl.adjParam.pictureMode = param17;
                    break;
                case "Frame Adapt HDR 2":
                    Program.mainCtrl.adjParam.pictureMode = param18;
                    break;
                case "Frame Adapt HDR 3":
                    Program.mainCtrl.adjParam.pictureMode = param19;
                    break;
                default:
                    Program.mainCtrl.adjParam.pictureMode = param0C;
                    break;
            }
            String strCP = menu_cp_jpd.WindowText;
            switch (strCP)
            {
                case "Off":
                case "Off(Normal)":
                    Program.mainCtrl.adjParam.colorProfile = param00;
                    break;
                case "Film1":
                    Program.mainCtrl.adjParam.colorProfile = param01;
                    break;
                case "Film2":
                    Program.mainCtrl.adjParam.colorProfile = param02;
                    break;
                case "Standard":
                case "BT.709":
                    Program.mainCtrl.adjParam.colorProfile = param03;
                    break;
                case "Cinema1":
                case "Cinema":
                    Program.mainCtrl.adjParam.colorProfile = param04;
                    break;
                case "Cinema2":
                    Program.mainCtrl.adjParam.colorProfile = param05;
                    break;
                case "Anime":
                case "Anime1":
                case "Animation":
                case "Anime.":
                    Program.mainCtrl.adjParam.colorProfile = param06;
                    break;
                case "Anime2":
                    Program.mainCtrl.adjParam.colorProfile = param07;
                    break;
                case "Video":
                case "Natural":
                    Program.mainCtrl.adjParam.colorProfile = param08;
                    break;
                case "Vivid":
                case "x.v.Color":
                    Program.mainCtrl.adjParam.colorProfile = param09;
                    break;
                case "AdobeRGB":
                case "HDR":
                    Program.mainCtrl.adjParam.colorProfile = param0A;
                    break;
                case "Stage":
                case "BT.2020(Wide)":
                    Program.mainCtrl.adjParam.colorProfile = param0B;
                    break;
                case "3D Cinema":
                    Program.mainCtrl.adjParam.colorProfile = param0C;
                    break;
                case "THX":
                    Program.mainCtrl.adjParam.colorProfile = param0D;
                    break;
                case "Film3":
                    Program.mainCtrl.adjParam.colorProfile = param13;
                    break;
                case "3D Video":
                    Program.mainCtrl.adjParam.colorProfile = param14;
                    break;
                case "3D Anime":
                case "3D Animation":
                    Program.mainCtrl.adjParam.colorProfile = param15;
                    break;
                case "3D Photo":
                    Program.mainCtrl.adjParam.colorProfile = param16;
                    break;
                case "3D Film":
                    Program.mainCtrl.adjParam.colorProfile = param1E;
                    break;
                case "3D Stage":
                    Program.mainCtrl.adjParam.colorProfile = param1F;
                    break;
                case "3D THX":
                    Program.mainCtrl.adjParam.colorProfile = param20;
                    break;
                case "Reference":
                case "DCI":
                    Program.mainCtrl.adjParam.colorProfile = param21;
                    break;

                case "Pana_PQ_HL":
                    Program.mainCtrl.adjParam.colorProfile = param12;
                    break;
                case "Pana_PQ_BL":
                    Program.mainCtrl.adjParam.colorProfile = param22;
                    break;
                case "BT.2020(Normal)":
                case "BT.2020":
                    Program.mainCtrl.adjParam.colorProfile = param24;
                    break;
                case "Off(Wide)":
                    Program.mainCtrl.adjParam.colorProfile = param25;
                    break;
                case "Auto":
                    Program.mainCtrl.adjParam.colorProfile = param26;
                    break;
                default:
                    Program.mainCtrl.adjParam.colorProfile = param03;
                    break;
            }

            // A label equal to a custom slot name overrides the code chosen above, checking slots
            // 1 to 4 in order. If slot 2 is named MyProf, the label MyProf first falls to the
            // default 03 and then becomes 0F. A slot named like a built-in label also wins this
            // way.
            if (strCP != null)
            {
                if (strCP.CompareTo(profile_name[0]) == 0)
                {
                    Program.mainCtrl.adjParam.colorProfile = param0E;
                }
                else if (strCP.CompareTo(profile_name[1]) == 0)
                {
                    Program.mainCtrl.adjParam.colorProfile = param0F;
                }
                else if (strCP.CompareTo(profile_name[2]) == 0)
                {
                    Program.mainCtrl.adjParam.colorProfile = param10;
                }
                else if (strCP.CompareTo(profile_name[3]) == 0)
                {
                    Program.mainCtrl.adjParam.colorProfile = param11;
                }
            }
        }

        /// <summary>
        /// Refills menuList for the menu in item_index. The entries depend on the projector model,
        /// and for newer firmware (OkVersionKai) or ZH/ZM/ZL/ZP also on getAutoTrans_Ctype. Custom
        /// slot names come from profile_name. List 3 offers only slots 1-4, list 4 offers the three
        /// gamma tables, and any other item_index leaves the list empty.
        /// </summary>
        private void setMenulistVal()
        {
            menuList.Items.Clear();
            switch (item_index)
            {
                case 1:
                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700) 
                        || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500))
                    {
                        menuList.Items.AddRange(new object[] { "User1", "User2", "User3", "User4" });
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750) 
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9)
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH)
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) 
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) 
                          || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP))
                    {
                        // With newer firmware, an auto-switch type of 1 limits the user modes to
                        // User1-User3 and any other value to User4-User6. Older firmware lists all
                        // six.
                        if (Program.mainCtrl.OkVersionKai)
                        {
                            int a_type;
                            Program.mainCtrl.getAutoTrans_Ctype(out a_type);
                            if (a_type == 1)
                            {
                                menuList.Items.AddRange(new object[] { "User1", "User2", "User3" });
                            }
                            else
                            {
                                menuList.Items.AddRange(new object[] { "User4", "User5", "User6" });
                            }
                        }
                        else
                        {
                            menuList.Items.AddRange(new object[] { "User1", "User2", "User3", "User4", "User5", "User6" });
                        }
                    }
                    else
                    {
                        menuList.Items.AddRange(new object[] { "User1", "User2", "User3", "User4", "User5" });
                    }
                    break;
                case 2:
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700)
                    {
                        menuList.Items.AddRange(new object[] { "Standard", "Cinema1", "Cinema2", "Anime1", "Anime2", "Video", "AdobeRGB", "Stage", "3D Cinema", "3D Video", "3D Animation", "3D Stage", "3D Photo", "x.v.Color",
                                                                profile_name[0], profile_name[1], profile_name[2], profile_name[3], profile_name[4]});
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500)
                    {
                        menuList.Items.AddRange(new object[] { "Standard", "Cinema", "Animation", "Natural", "Stage", "3D Cinema", "3D Video", "3D Animation", "3D Stage", "x.v.Color", 
                                                                profile_name[0], profile_name[1], profile_name[2], profile_name[3],profile_name[4]});
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750)
                    {
                        menuList.Items.AddRange(new object[] { "Standard", "Cinema1", "Cinema2", "Anime1", "Anime2", "Video", "Reference", "3D Cinema", "3D Video", "3D Animation", "x.v.Color", 
                                                                profile_name[0], profile_name[1], profile_name[2], profile_name[3],profile_name[4], profile_name[5]});
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
                    {
                        menuList.Items.AddRange(new object[] { "Standard", "Cinema", "Animation", "Video", "3D Cinema", "3D Video", "3D Animation", "x.v.Color", 
                                                                profile_name[0], profile_name[1], profile_name[2], profile_name[3],profile_name[4], profile_name[5]});
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "Anime.", "Cinema", "HDR", "Off",
                                                                profile_name[0], profile_name[1], profile_name[2], profile_name[3],profile_name[4], profile_name[5]});
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7))
                    {
                        if (Program.mainCtrl.OkVersionKai)
                        {
                            menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Video", "Anime.", "Cinema", "Off(Wide)", "Off(Normal)",
                                                                    profile_name[0], profile_name[1], profile_name[2], profile_name[3],
                                                                    "Pana_PQ_HL", "Pana_PQ_BL"});
                        }
                        else
                        {
                            menuList.Items.AddRange(new object[] { "BT.709", "BT.2020", "DCI", "Video", "Anime.", "Cinema", "HDR", "Off",
                                                                    profile_name[0], profile_name[1], profile_name[2], profile_name[3],
                                                                    "Pana_PQ_HL", "Pana_PQ_BL"});
                        }
                    }
					else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        if (Program.mainCtrl.OkVersionKai)
                        {
                            menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Video", "Anime.", "Cinema", "Off",
                                                                    profile_name[0], profile_name[1], profile_name[2], profile_name[3],
                                                                    "Pana_PQ_HL", "Pana_PQ_BL"});
                        }
                        else
                        {
                            menuList.Items.AddRange(new object[] { "BT.709", "DCI", "Video", "Cinema", "HDR", "Off",
                                                                    profile_name[0], profile_name[1], profile_name[2], profile_name[3],
                                                                    "Pana_PQ_HL", "Pana_PQ_BL"});

                        }


                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM))
                    {
                        // On ZH and ZM the auto-switch type also changes the colour profile
                        // choices: type 1 adds Video, Anime. and Cinema, and other types add the
                        // two Pana_PQ entries instead.
                        int a_type;
                        Program.mainCtrl.getAutoTrans_Ctype(out a_type);
                        if (a_type == 1)    //ユーザー
                        {
                            menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Video", "Anime.", "Cinema", "Off(Wide)", "Off(Normal)",
                                                                    profile_name[0], profile_name[1], profile_name[2], profile_name[3] });
                        }
                        else
                        {
                            menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020(Wide)", "BT.2020(Normal)", "DCI", "Off(Wide)", "Off(Normal)",
                                                                    profile_name[0], profile_name[1], profile_name[2], profile_name[3],
                                                                    "Pana_PQ_HL", "Pana_PQ_BL"});
                        }
                    }
                    else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP))
                    {
                        int a_type;
                        Program.mainCtrl.getAutoTrans_Ctype(out a_type);
                        if (a_type == 1)    //ユーザー
                        {
                            menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Video", "Anime.", "Cinema", "Off",
                                                                    profile_name[0], profile_name[1], profile_name[2], profile_name[3] });
                        }
                        else
                        {
                            menuList.Items.AddRange(new object[] { "Auto", "BT.709", "BT.2020", "DCI", "Off",
                                                                    profile_name[0], profile_name[1], profile_name[2], profile_name[3],
                                                                    "Pana_PQ_HL", "Pana_PQ_BL"});
                        }
                    }
                    else
                    {
                        menuList.Items.AddRange(new object[] { "Standard", "AdobeRGB", "Video", "Vivid", "Stage", "Anime1", "Anime2", "Cinema1", "Cinema2", "3D Cinema", "3D Video", "3D Anime", 
                                                                profile_name[0], profile_name[1], profile_name[2], profile_name[3],profile_name[4]});
                    }
                    break;
                case 3:
                    // Only the first four slots can be import targets; the index picked plus one
                    // becomes profile_type.
                    menuList.Items.AddRange(new object[] { profile_name[0], profile_name[1], profile_name[2], profile_name[3] });
                    break;
                case 4:
                    menuList.Items.AddRange(new object[] { "Custom1", "Custom2", "Custom3" });
                    break;
            }
        }

        /// <summary>
        /// Copies the picked list entry into the menu that opened the list, then hides the list. A
        /// null selection is stored as a null label.
        /// </summary>
        private void setOSDValue()
        {
            Object listVal = menuList.SelectedItem;

            switch (item_index)
            {
                case 1:
                    menu_pm_jpd.WindowText = (String)listVal;
                    break;
                case 2:
                    menu_cp_jpd.WindowText = (String)listVal;
                    break;
                case 3:
                    menu_cp_prof.WindowText = (String)listVal;
                    break;
                case 4:
                    menu_gt_jgd.WindowText = (String)listVal;
                    break;
            }

            menuList.Visible = false;
        }

        /// <summary>
        /// Runs on osdThread after a picture mode or colour profile is picked. With the screen
        /// disabled and the wait cursor on, it writes the pick into the menu, encodes both menus
        /// through getOSDVal, and sends them with setPctAdjParam. It then waits 500 ms, reads the
        /// values back, recomputes atm_flag and refreshes the labels, so they show what the
        /// projector holds.
        /// </summary>
        private void setupOSD()
        {
            delegateSetOSD delSetOSDValue = new delegateSetOSD(setOSDValue);
            delegateSetOSD delSetOSDVal = new delegateSetOSD(setOSDVal);
            delegateOnEnabled delOnEnabled = new delegateOnEnabled(onEnabled);
            delegateOnWaitCursor delOnWaitCursor = new delegateOnWaitCursor(onWaitCursor);
            delegateShowMessage delShowMsg = new delegateShowMessage(showMessage);
            byte cblack;

            // cblack is 1 when the change came from the colour profile list and 0 for the picture
            // mode list; it is passed to setPctAdjParam.
            switch (item_index)
            {
                case 1:
                    cblack = 0;
                    break;
                case 2:
                    cblack = 1;
                    break;
                default:
                    cblack = 0;
                    break;
            }

            Invoke(delOnEnabled, new object[] { false });
            Invoke(delOnWaitCursor, new object[] { false });
            Invoke(delSetOSDValue);
            getOSDVal();
            Program.mainCtrl.setPctAdjParam(cblack);
            Invoke(delShowMsg);
            Thread.Sleep(500);
            // The read-back after the pause feeds the setOSDVal call at the end.
            Program.mainCtrl.getIEportOSDParam();
            Invoke(delShowMsg);

            bool dynamcFlag = ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) 
                             || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM)  
                             || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) 
                             || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP));
            bool temp_flag = false;
            if (dynamcFlag)
            {
                temp_flag = Program.mainCtrl.hdrAuto_flag;
            }
            else
            {
                temp_flag = Program.mainCtrl.st2084_flag;
            }
            // atm_flag is false only when the HDR flag is on, the HDR type is 2, and MaxCLL or
            // MaxFALL is non-zero. Dynamic models use hdrAuto_flag and take type 2 without asking;
            // the others use st2084_flag and getHDRInfo. Type 2 with MaxCLL 1000 and MaxFALL 0
            // gives false, and both 0 gives true.
            if (temp_flag)  //Auto or HDR10
            {
                int hdrType = 0;
                if (dynamcFlag)
                {
                    hdrType = 2;
                }
                else
                {
                    Program.mainCtrl.getHDRInfo(out hdrType);
                }
                if (hdrType == 2)
                {
                    int maxCll = 0;
                    int maxFall = 0;
                    Program.mainCtrl.getMaxCll(out maxCll);
                    Program.mainCtrl.getMaxFall(out maxFall);

                    if ((maxCll != 0) || (maxFall != 0))
                    {
                        Program.mainCtrl.atm_flag = false;	   //true:　灰色のまま, false: 当初通り
                    }
                    else
                    {
                        Program.mainCtrl.atm_flag = true;	   //true:　灰色のまま, false: 当初通り				
                    }
                }
                else
                {
                    Program.mainCtrl.atm_flag = true;	   //true:　灰色のまま, false: 当初通り
                }
            }
            else
            {
                Program.mainCtrl.atm_flag = true;	   //true:　灰色のまま, false: 当初通り
            }

            // Labels, flags and warnings are refreshed before the screen is re-enabled, so the
            // gates that onEnabled applies reflect the new mode.
            Invoke(delSetOSDVal);
            Invoke(delOnWaitCursor, new object[] { true });
            Invoke(delOnEnabled, new object[] { true });
        }

        /// <summary>
        /// Checks the profile name as the user types. The text is encoded to ASCII and written
        /// back, so Encoding.ASCII replaces each non-ASCII character with '?'. name_flag is true
        /// only for 1 to 10 bytes: Cinema_Room is 11 bytes and shows str_warning12 with name_flag
        /// false.
        /// </summary>
        private void profilename_TextChanged(object sender, System.EventArgs e)
        {
            String newName = profilename.Text;
            byte[] byteData = Encoding.ASCII.GetBytes(newName);
            int size = byteData.GetLength(0);

            profilename.Text = Encoding.ASCII.GetString(byteData);

            //半角英数記号
            bool ret = true;
            byte ch;
            for (int i = 0; i < size; i++)
            {
                ch = byteData[i];
                if (((ch >= 0x30) && (ch <= 0x39)) ||
                    ((ch >= 0x41) && (ch <= 0x5A)) ||
                    ((ch >= 0x5F) && (ch <= 0x7A)))
                {
                    if (ret == true)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = true;
                }
            }

            // Ten bytes is the fixed length of colorProfName, which import_prof_MouseUp fills from
            // this text.
            if ((size > 10) || (size == 0) || (ret == false))
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning12");
                if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
                help_icon.BackgroundImage = Resources.button40_a;
                if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
                name_flag = false;
            }
            else
            {
                if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
                if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
                name_flag = true;
            }
        }
        #endregion
        #region events

        /// <summary>
        /// Prepares the screen on load. It restores a held auto-switch colour profile value, reads
        /// the six custom slot names, reads the OSD values, computes atm_flag as setupOSD does, and
        /// shows the labels. showMessage is called directly after the reads, so the form closes at
        /// once if process_type is not DO.
        /// </summary>
        private void IEport_Load(object sender, System.EventArgs e)
        {
            progress.Visible = false;
            // A colorprofile_before of -1 means nothing is held. Otherwise the value is sent back
            // with setAutoTrans(value, 2) and the marker is cleared.
            if (Program.mainCtrl.colorprofile_before != -1)
            {
                Program.mainCtrl.setAutoTrans(Program.mainCtrl.colorprofile_before, 2);
                Program.mainCtrl.colorprofile_before = -1;
            }

            String profName;
            for (int cnt = 0; cnt < 6; cnt++)
            {
                Program.mainCtrl.getProfileName((byte)(cnt + 1), out profName);
                showMessage();
                // Stored trimmed; setOSDVal, getOSDVal and the menu lists show and compare these
                // trimmed names.
                profile_name[cnt] = profName.Trim();
            }

            Program.mainCtrl.getIEportOSDParam();
            bool dynamcFlag = ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) 
                             || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) 
                             || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) 
                             || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP));
            bool temp_flag = false;
            if (dynamcFlag)
            {
                temp_flag = Program.mainCtrl.hdrAuto_flag;
            }
            else
            {
                temp_flag = Program.mainCtrl.st2084_flag;
            }
            if (temp_flag)  //Auto or HDR10
            {
                int hdrType = 0;

                if (dynamcFlag)
                {
                    hdrType = 2;
                }
                else
                {
                    Program.mainCtrl.getHDRInfo(out hdrType);
                }

                if (hdrType == 2)
                {
                    int maxCll = 0;
                    int maxFall = 0;
                    Program.mainCtrl.getMaxCll(out maxCll);
                    Program.mainCtrl.getMaxFall(out maxFall);

                    if ((maxCll != 0) || (maxFall != 0))
                    {
                        Program.mainCtrl.atm_flag = false;	   //true:　灰色のまま, false: 当初通り
                    }
                    else
                    {
                        Program.mainCtrl.atm_flag = true;	   //true:　灰色のまま, false: 当初通り					
                    }
                }
                else
                {
                    Program.mainCtrl.atm_flag = true;	   //true:　灰色のまま, false: 当初通り					
                }
            }
            else
            {
                Program.mainCtrl.atm_flag = true;	   //true:　灰色のまま, false: 当初通り
            }
            showMessage();
            // setOSDVal can change pm_flag and cp_flag, so the controls are disabled first and
            // re-enabled afterwards with the new gates applied.
            onEnabled(false);
            setOSDVal();
            onEnabled(true);
        }

        /// <summary>
        /// Aborts the workers and the animation, clears the controller's focusForm, and if still
        /// connected returns the projector to CEDIA mode and shuts the network down. It runs on
        /// every close, including those started by showMessage and totop_MouseUp after they have
        /// already aborted the threads.
        /// </summary>
        private void IEport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (getJPDThread != null)
            {
                getJPDThread.Abort();
            }

            if (setJPDThread != null)
            {
                setJPDThread.Abort();
            }

            if (saveProfThread != null)
            {
                saveProfThread.Abort();
            }

            if (progressThread != null)
            {
                progressThread.Abort();
            }

            if (osdThread != null)
            {
                if ((osdThread.ThreadState != ThreadState.Stopped) && (osdThread.ThreadState != ThreadState.Unstarted))
                {
                    osdThread.Abort();
                }
            }

            Program.mainCtrl.focusForm = 0;

            if (Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.setToCEDIA();
                Program.mainCtrl.shutDownNetwork();
            }
        }

        /// <summary>
        /// Two-click handler for colour profile import. The first click opens a .prof file; the
        /// FileOk handler parses it into h_colorProf before ShowDialog returns OK, and the profile
        /// and author names are then shown. The second click needs a target slot and a valid name,
        /// else it shows str_error_9 or str_error_8. It then fills colorProfName, picks the cine
        /// filter and starts doImport_prof.
        /// </summary>
        private void import_prof_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ie_type = 2;
            if (!sw_import_prof)
            {
                if (openColorProfileDialog.ShowDialog().CompareTo(DialogResult.OK) == 0)
                {
                    String prf = Encoding.ASCII.GetString(Program.mainCtrl.h_colorProf.profile_name);
                    String autho = Encoding.ASCII.GetString(Program.mainCtrl.h_colorProf.author);
                    // colorProfName first takes the header name bytes as they are. The second
                    // click overwrites the first ten bytes with the current, possibly edited,
                    // text.
                    colorProfName = Encoding.ASCII.GetBytes(prf);
                    profilename.Text = prf.Trim();
                    author.Text = autho.Trim();
                    swProfImportStatus(true);
                }
            }
            else
            {
                if (prof_flag)
                {
                    if (name_flag)
                    {
                        String swripName = profilename.Text;
                        byte[] sByteName = Encoding.ASCII.GetBytes(swripName);
                        int size = sByteName.GetLength(0);

                        // Pads to ten bytes with spaces (0x20). name_flag limits the text to at
                        // most 10 bytes, so nothing is cut off. For example, Room1 becomes Room1
                        // followed by five spaces.
                        for (int cnt = 0; cnt < 10; cnt++)
                        {
                            if (cnt < size)
                            {
                                colorProfName[cnt] = sByteName[cnt];
                            }
                            else
                            {
                                colorProfName[cnt] = 0x20;
                            }
                        }

                        // A header filter_type of 0 selects param0, and any other value selects
                        // param1.
                        if (Program.mainCtrl.h_colorProf.filter_type[0] == 0)
                        {
                            Program.mainCtrl.adjParam.cineFilter = param0;
                        }
                        else
                        {
                            Program.mainCtrl.adjParam.cineFilter = param1;
                        }

                        preIEport();
                        progress.Location = new Point(PRGS_LOCATE_PD_IM_X, PRGS_LOCATE_PD_IM_Y);
                        saveProfThread = new Thread(new ThreadStart(doImport_prof));
                        saveProfThread.Start();
                        // The animation thread is started once and reused. doneIEport only hides
                        // the progress box, so the loop keeps running while it is hidden.
                        if (progressThread == null)
                        {
                            progressThread = new Thread(new ThreadStart(showProgress));
                            progressThread.Start();
                        }
                    }
                    else
                    {
                        DialogResult result = MessageBox.Show(this,
                                                              Program.mainCtrl.rm.GetString("str_error_8"),
                                                              Program.mainCtrl.rm.GetString("str_title_message1"),
                                                              MessageBoxButtons.OK);
                    }
                }
                else
                {
                    DialogResult result = MessageBox.Show(this,
                                                          Program.mainCtrl.rm.GetString("str_error_9"),
                                                          Program.mainCtrl.rm.GetString("str_title_message1"),
                                                          MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Runs before ShowDialog returns OK. It reads the file into h_ColorProfile and converts
        /// that into the h_colorProf header fields that import_prof_MouseUp reads.
        /// </summary>
        private void openColorProfileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String path = openColorProfileDialog.FileName;

            Program.mainCtrl.openColorProfile(path, ref Program.mainCtrl.h_ColorProfile);
            Program.mainCtrl.changeBytesToHeader(Program.mainCtrl.h_ColorProfile, Program.mainCtrl.h_colorProf);
        }

        /// <summary>
        /// Hover help. The text is always set, but the label and icon appear only when onFocusHelp
        /// is on; the other MouseEnter handlers work the same way with their own text.
        /// </summary>
        private void import_prof_MouseEnter(object sender, System.EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn21");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        /// <summary>
        /// Hides the hover help only when onFocusHelp is on; otherwise any warning shown by other
        /// code stays.
        /// </summary>
        private void import_prof_MouseLeave(object sender, System.EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// Two-click handler for picture data import. It needs a user picture mode (pm_flag) and
        /// otherwise shows str_warning9. The first click opens a .jpd file, checks it against the
        /// current mode on newer firmware, inspects its custom settings, and reveals the matching
        /// checkboxes with Custom1-Custom3 names while hiding export. The second click starts
        /// doImport_jpd.
        /// </summary>
        private void import_jpd_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ie_type = 0;
            string color1 = "Custom1";
            string color2 = "Custom2";
            string color3 = "Custom3";

            if (pm_flag)
            {
                warning_help.Visible = false;
                help_icon.Visible = false;

                if (!sw_import_jpd)
                {
                    if (openPictureDataDialog.ShowDialog().CompareTo(DialogResult.OK) == 0)
                    {
                        // On newer firmware, a file from User1-User3 is accepted only into
                        // User1-User3 and one from User4-User6 only into User4-User6. A file whose
                        // mode is not a user mode (type 0) skips the check. For example, a file
                        // mode of 0F (type 2) with the current mode User2 shows str_error_15, and
                        // the switch stays unloaded.
                        if (Program.mainCtrl.OkVersionKai)
                        {
                            checkPicModeUser();
                            if (cpicmode_type != 0)
                            {
                                if ((menu_pm_jpd.WindowText == "User1") || (menu_pm_jpd.WindowText == "User2") || menu_pm_jpd.WindowText == "User3")
                                {
                                    if (cpicmode_type == 1)
                                    {
                                        pmode_err = false;
                                    }
                                    else
                                    {
                                        pmode_err = true;
                                    }
                                }
                                else if ((menu_pm_jpd.WindowText == "User4") || (menu_pm_jpd.WindowText == "User5") || menu_pm_jpd.WindowText == "User6")
                                {
                                    if (cpicmode_type == 2)
                                    {
                                        pmode_err = false;
                                    }
                                    else
                                    {
                                        pmode_err = true;
                                    }
                                }
                                else
                                {
                                    pmode_err = true;
                                }

                                if (pmode_err)
                                {
                                    pmode_err = false;
                                    string cap = Program.mainCtrl.rm.GetString("str_error_15");
                                    string ttl = Program.mainCtrl.rm.GetString("str_title_message2");
                                    DialogResult result = MessageBox.Show(
                                                    this,
                                                    cap,
                                                    ttl,
                                                    MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }
                        // Custom gamma or custom colour temperature in the file brings up the
                        // str_message6 notice; custom colour management alone does not.
                        checkCustomSetting();
                        if ((cgamma_type != 0) || (ctemp_type != 0))
                        {
                            string cap = Program.mainCtrl.rm.GetString("str_message6");
                            string ttl = Program.mainCtrl.rm.GetString("str_title_message2");
                            DialogResult result = MessageBox.Show(
                                            this,
                                            cap,
                                            ttl,
                                            MessageBoxButtons.OK);
                        }

                        swJPDImportStatus(true);
                        if (cgamma_type != 0)
                        {
                            onCustomGamma.Visible = true;
                            gamma_name.Visible = true;
                            switch (cgamma_type)
                            {
                                case 1:
                                    gamma_name.Text = color1;
                                    break;
                                case 2:
                                    gamma_name.Text = color2;
                                    break;
                                case 3:
                                    gamma_name.Text = color3;
                                    break;
                            }
                        }
                        if (cm_type != 0)
                        {
                            switch (cm_type)
                            {
                                case 1:
                                    cm_name.Text = color1;
                                    break;
                                case 2:
                                    cm_name.Text = color2;
                                    break;
                                case 3:
                                    cm_name.Text = color3;
                                    break;
                            }
                        }
                        if (ctemp_type != 0)
                        {
                            onColorTemp.Visible = true;
                            ctemp_name.Visible = true;
                            switch (ctemp_type)
                            {
                                case 1:
                                    ctemp_name.Text = color1;
                                    break;
                                case 2:
                                    ctemp_name.Text = color2;
                                    break;
                                case 3:
                                    ctemp_name.Text = color3;
                                    break;
                            }
                        }
                        // Export is hidden while an import file is loaded; doneIEport and
                        // initIEport show it again.
                        export_jpd.Visible = false;
                    }
                }
                else
                {
                    preIEport();
                    progress.Location = new Point(PRGS_LOCATE_PD_IM_X, PRGS_LOCATE_PD_IM_Y);
                    setJPDThread = new Thread(new ThreadStart(doImport_jpd));
                    setJPDThread.Start();
                    if (progressThread == null)
                    {
                        progressThread = new Thread(new ThreadStart(showProgress));
                        progressThread.Start();
                    }
                }
            }
            else
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning9");
                warning_help.Visible = true;
                help_icon.BackgroundImage = Resources.button40_a;
                help_icon.Visible = true;
            }
        }

        /// <summary>
        /// Decodes the loaded picture data's gamma, colour management and colour temperature fields
        /// as ASCII. Gamma 4/04, 5/05 and 6/06 map to 1-3, and colour management 1-3 map directly.
        /// Colour temperature A/0A gives 1 and B/0B gives 2; C/0C gives 3, except 0 on ZEUS_Z1, the
        /// NX models and ZH-ZP. Any other value, or a null field, gives 0.
        /// </summary>
        private void checkCustomSetting()
        {
            String pgamma;
            String pctemp;
            String pcm;

            if (Program.mainCtrl.jpd_param.pmgt != null)
            {
                pgamma = Encoding.ASCII.GetString(Program.mainCtrl.jpd_param.pmgt);
            }
            else
            {
                pgamma = "";
            }
            if (Program.mainCtrl.jpd_param.pmcb != null)
            {
                pcm = Encoding.ASCII.GetString(Program.mainCtrl.jpd_param.pmcb);
            }
            else
            {
                pcm = "";
            }
            if (Program.mainCtrl.jpd_param.pmcl != null)
            {
                pctemp = Encoding.ASCII.GetString(Program.mainCtrl.jpd_param.pmcl);
            }
            else
            {
                pctemp = "";
            }

            if ((pgamma == "4") || (pgamma == "04"))
            {
                cgamma_type = 1;
            }
            else if ((pgamma == "5") || (pgamma == "05"))
            {
                cgamma_type = 2;
            }
            else if ((pgamma == "6") || (pgamma == "06"))
            {
                cgamma_type = 3;
            }
            else
            {
                cgamma_type = 0;
            }

            if (pcm == "1")
            {
                cm_type = 1;
            }
            else if (pcm == "2")
            {
                cm_type = 2;
            }
            else if (pcm == "3")
            {
                cm_type = 3;
            }
            else
            {
                cm_type = 0;
            }

            if ((pctemp == "A") || (pctemp == "0A"))
            {
                ctemp_type = 1;
            }
            else if ((pctemp == "B") || (pctemp == "0B"))
            {
                ctemp_type = 2;
            }
            else if ((pctemp == "C") || (pctemp == "0C"))
            {
                if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) 
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) 
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) 
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL)
                  || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP))
                {
                    ctemp_type = 0;
                }
                else
                {
                    ctemp_type = 3;
                }
            }
            else
            {
                ctemp_type = 0;
            }
        }

        /// <summary>
        /// Classifies the picture mode stored in the loaded file for the user-group check in
        /// import_jpd_MouseUp. A null field counts as a non-user mode.
        /// </summary>
        private void checkPicModeUser()
        {
            String pmpm;
            if (Program.mainCtrl.jpd_param.pmpm != null)
            {
                pmpm = Encoding.ASCII.GetString(Program.mainCtrl.jpd_param.pmpm);
            }
            else
            {
                pmpm = "";
            }
            if ((pmpm == "0C") || (pmpm == "0D") || (pmpm == "0E"))
            {
                cpicmode_type = 1;	//User1-User3
            }
            else if ((pmpm == "0F") || (pmpm == "10") || (pmpm == "11"))
            {
                cpicmode_type = 2;	//User4-User6
            }
            else
            {
                cpicmode_type = 0;	//Not User color
            }
        }

        /// <summary>
        /// Runs before ShowDialog returns OK, so the controller has opened the file before
        /// checkPicModeUser and checkCustomSetting read jpd_param.
        /// </summary>
        private void openPictureDataDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String path = openPictureDataDialog.FileName;
            Program.mainCtrl.openPictureData(path);
        }

        /// <summary>
        /// On newer firmware, before a file is loaded, appends str_warning21 or str_warning22 to
        /// the hover text, depending on whether the current mode is in User1-User3 or User4-User6.
        /// </summary>
        private void import_jpd_MouseEnter(object sender, System.EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn19");
            if (Program.mainCtrl.OkVersionKai)
            {
                if (sw_import_jpd == false)
                {
                    if ((menu_pm_jpd.WindowText == "User1") || (menu_pm_jpd.WindowText == "User2") || (menu_pm_jpd.WindowText == "User3"))
                    {
                        warning_help.Text += " ";
                        warning_help.Text += Program.mainCtrl.rm.GetString("str_warning21");
                    }
                    else if ((menu_pm_jpd.WindowText == "User4") || (menu_pm_jpd.WindowText == "User5") || (menu_pm_jpd.WindowText == "User6"))
                    {
                        warning_help.Text += " ";
                        warning_help.Text += Program.mainCtrl.rm.GetString("str_warning22");
                    }
                }
            }
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        private void import_jpd_MouseLeave(object sender, System.EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// Starts picture data export when the current mode is a user mode; initJPDParam runs
        /// before the worker reads into jpd_param. Otherwise a warning is shown: str_warning9 when
        /// cp_flag is true, and str_warning8 when cp_flag is false as well.
        /// </summary>
        private void export_jpd_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ie_type = 1;
            if (pm_flag)
            {
                warning_help.Visible = false;
                help_icon.Visible = false;

                preIEport();
                Program.mainCtrl.initJPDParam();
                progress.Location = new Point(PRGS_LOCATE_PD_EX_X, PRGS_LOCATE_PD_EX_Y);
                getJPDThread = new Thread(new ThreadStart(doExport_jpd));
                getJPDThread.Start();
                if (progressThread == null)
                {
                    progressThread = new Thread(new ThreadStart(showProgress));
                    progressThread.Start();
                }
            }
            else
            {
                if (cp_flag)
                {
                    warning_help.Text = Program.mainCtrl.rm.GetString("str_warning9");
                    warning_help.Visible = true;
                    help_icon.BackgroundImage = Resources.button40_a;
                    help_icon.Visible = true;
                }
                else
                {
                    warning_help.Text = Program.mainCtrl.rm.GetString("str_warning8");
                    warning_help.Visible = true;
                    help_icon.BackgroundImage = Resources.button40_a;
                    help_icon.Visible = true;
                }
            }
        }

        /// <summary>
        /// Writes the exported data to the chosen path. It runs inside displayOpenDialog's
        /// ShowDialog call on the UI thread.
        /// </summary>
        private void savePictureDataDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String path = savePictureDataDialog.FileName;

            Program.mainCtrl.savePictureData(path);
        }

        private void export_jpd_MouseEnter(object sender, System.EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn20");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        private void export_jpd_MouseLeave(object sender, System.EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// Returns to the top menu. During a transfer it asks with OK/Cancel; otherwise it goes
        /// straight on. It aborts the threads and restores the projector as showMessage does, but
        /// shows no error, then shows the top menu and closes the form, which runs
        /// IEport_FormClosing.
        /// </summary>
        private void totop_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!click_flag)
            {
                click_flag = true;
                DialogResult result;

                if (onIEport)
                {
                    result = MessageBox.Show(this,
                                             Program.mainCtrl.rm.GetString("str_message2"),
                                             Program.mainCtrl.rm.GetString("str_title_message1"),
                                             MessageBoxButtons.OKCancel);
                }
                else
                {
                    result = DialogResult.OK;
                }

                if (result.CompareTo(DialogResult.OK) == 0)
                {
                    if (getJPDThread != null)
                    {
                        getJPDThread.Abort();
                    }

                    if (setJPDThread != null)
                    {
                        lock (syncObject)
                        {
                            setJPDThread.Abort();
                        }
                    }

                    if (saveProfThread != null)
                    {
                        lock (syncObject)
                        {
                            saveProfThread.Abort();
                        }
                    }

                    if (setJGDThread != null)
                    {
                        lock (syncObject)
                        {
                            setJGDThread.Abort();
                        }
                        Program.mainCtrl.setToCEDIA();
                    }

                    if (progressThread != null)
                    {
                        progressThread.Abort();
                    }

                    if (osdThread != null)
                    {
                        if ((osdThread.ThreadState != ThreadState.Stopped) && (osdThread.ThreadState != ThreadState.Unstarted))
                        {
                            osdThread.Abort();
                        }
                    }

                    if (Program.mainCtrl.OkNetWork)
                    {
                        Program.mainCtrl.setDynamic_OFF(false);
                        Program.mainCtrl.BackAutoTrans();
                    }

                    Program.topMenu.Visible = true;
                    Program.topMenu.ShowInTaskbar = true;
                    Visible = false;
                    ShowInTaskbar = false;

                    Close();
                }
                else
                {
                    // Cancel re-arms the button.
                    click_flag = false;
                }
            }
        }

        private void totop_MouseEnter(object sender, System.EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn18");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        private void totop_MouseLeave(object sender, System.EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// Flips the tracking flag instead of reading Checked. Both start true and every change
        /// raises this event, so the two stay equal.
        /// </summary>
        private void onCustomGamma_CheckedChanged(object sender, System.EventArgs e)
        {
            if (onGamma)
            {
                onGamma = false;
            }
            else
            {
                onGamma = true;
            }
        }

        /// <summary>
        /// Same toggling as onCustomGamma_CheckedChanged, applied to onColor.
        /// </summary>
        private void onColorManagement_CheckedChanged(object sender, System.EventArgs e)
        {
            if (onColor)
            {
                onColor = false;
            }
            else
            {
                onColor = true;
            }
        }

        /// <summary>
        /// Same toggling, applied to onCTemp, which the picture data workers pass to their allow
        /// check.
        /// </summary>
        private void onColorTemp_CheckedChanged(object sender, System.EventArgs e)
        {
            if (onCTemp)
            {
                onCTemp = false;
            }
            else
            {
                onCTemp = true;
            }
        }

        /// <summary>
        /// Opens menuList for the picture mode. The list is filled, placed and sized at 15 px per
        /// entry (four users give 60 px), and the screen is disabled until
        /// menuList_SelectedIndexChanged handles a pick.
        /// </summary>
        private void menu_pm_jpd_textBase_DClk(object sender, System.EventArgs e)
        {
            item_index = 1;
            setMenulistVal();
            int item_num = menuList.Items.Count;
            menuList.Location = new Point(LIST_LOCATE_PD_PM_X, LIST_LOCATE_PD_PM_Y);
            menuList.Size = new Size(LIST_SIZEX, (LIST_SIZEOFF * item_num));
            menuList.Visible = true;
            onEnabled(false);
        }

        private void menu_cp_jpd_textBase_DClk(object sender, System.EventArgs e)
        {
            item_index = 2;
            setMenulistVal();
            int item_num = menuList.Items.Count;
            menuList.Location = new Point(LIST_LOCATE_PD_CP_X, LIST_LOCATE_PD_CP_Y);
            int lAdd;
            // With newer firmware the labels are longer, such as BT.2020(Normal), so the list is
            // 125 px wide instead of 100 px.
            if (Program.mainCtrl.OkVersionKai)
            {
                lAdd = 35;	//+25 + 10
            }
            else
            {
                lAdd = 10;
            }
            menuList.Size = new Size(LIST_SIZEX + lAdd, (LIST_SIZEOFF * item_num));
            menuList.Visible = true;
            onEnabled(false);
        }

        /// <summary>
        /// Target slot menu: four slot names, 60 px tall.
        /// </summary>
        private void menu_cp_prof_textBase_DClk(object sender, System.EventArgs e)
        {
            item_index = 3;
            setMenulistVal();
            int item_num = menuList.Items.Count;
            menuList.Location = new Point(LIST_LOCATE_CP_CP_X, LIST_LOCATE_CP_CP_Y);
            menuList.Size = new Size(LIST_SIZEX, (LIST_SIZEOFF * item_num));
            menuList.Visible = true;
            onEnabled(false);
        }

        /// <summary>
        /// Acts on the pick for the menu that opened the list. A picture mode or colour profile
        /// pick goes to the projector on a new osdThread running setupOSD, which re-enables the
        /// screen itself. A slot pick stores profile_type as the index plus one (the second entry
        /// gives 2). A gamma pick stores im_gt_type as the index itself (the second entry gives 1).
        /// Both re-enable the screen at once.
        /// </summary>
        private void menuList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (item_index == 1 || item_index == 2)
            {
                osdThread = new Thread(new ThreadStart(setupOSD));
                osdThread.Start();
            }
            else if (item_index == 3)
            {
                profile_type = (byte)(menuList.SelectedIndex + 1);
                prof_flag = true;
                setOSDValue();
                onEnabled(true);
            }
            else if (item_index == 4)
            {
                im_gt_type = (byte)menuList.SelectedIndex;
                im_gt_flag = true;
                setOSDValue();
                onEnabled(true);
            }
            else
            {
                //do nothing
            }
        }

        /// <summary>
        /// Switches between the three groups and sets ie_type to 0, 2 or 4. It then refreshes the
        /// labels and warnings for the new type and resets that type's import switch, dropping any
        /// file loaded for it.
        /// </summary>
        private void target_cbox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            switch (target_cbox.SelectedIndex)
            {
                case 1:
                    picture_data.Visible = false;
                    color_profile.Visible = true;
                    gamma_data.Visible = false;
                    ie_type = 2;
                    break;
                case 2:
                    picture_data.Visible = false;
                    color_profile.Visible = false;
                    gamma_data.Visible = true;
                    ie_type = 4;
                    break;
                case 0:
                default:
                    picture_data.Visible = true;
                    color_profile.Visible = false;
                    gamma_data.Visible = false;
                    ie_type = 0;
                    break;
            }

            setOSDVal();
            initIEport();
        }

        /// <summary>
        /// Gamma table menu: Custom1-Custom3, 45 px tall.
        /// </summary>
        private void menu_gt_jgd_textBase_DClk(object sender, System.EventArgs e)
        {
            item_index = 4;
            setMenulistVal();
            int item_num = menuList.Items.Count;
            menuList.Location = new Point(LIST_LOCATE_GD_GT_X, LIST_LOCATE_GD_GT_Y);
            menuList.Size = new Size(LIST_SIZEX, (LIST_SIZEOFF * item_num));
            menuList.Visible = true;
            onEnabled(false);
        }

        private void import_jgd_MouseEnter(object sender, System.EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn26");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        private void import_jgd_MouseLeave(object sender, System.EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// Two-click handler for gamma data import. The first click clears the gamma parameters and
        /// opens the chosen .jgd file; only a successful openGammaData marks the switch loaded,
        /// otherwise str_error_14 is shown. The second click needs a table picked from the Custom
        /// list (im_gt_flag), else str_error_13, and then starts doImport_jgd.
        /// </summary>
        private void import_jgd_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ie_type = 4;
            if (!sw_import_jgd)
            {
                if (openGammaDataDialog.ShowDialog().CompareTo(DialogResult.OK) == 0)
                {
                    String path = openGammaDataDialog.FileName;
                    Program.mainCtrl.initJGDParam();
                    if (Program.mainCtrl.openGammaData(path))
                    {
                        swJGDImportStatus(true);
                    }
                    else
                    {
                        DialogResult result = MessageBox.Show(this,
                                                          Program.mainCtrl.rm.GetString("str_error_14"),
                                                          Program.mainCtrl.rm.GetString("str_title_message1"),
                                                          MessageBoxButtons.OK);
                    }
                }
            }
            else
            {
                if (im_gt_flag)
                {
                    preIEport();
                    progress.Location = new Point(PRGS_LOCATE_GD_IM_X, PRGS_LOCATE_GD_IM_Y);
                    setJGDThread = new Thread(new ThreadStart(doImport_jgd));
                    setJGDThread.Start();
                    if (progressThread == null)
                    {
                        progressThread = new Thread(new ThreadStart(showProgress));
                        progressThread.Start();
                    }
                }
                else
                {
                    DialogResult result = MessageBox.Show(this,
                                                          Program.mainCtrl.rm.GetString("str_error_13"),
                                                          Program.mainCtrl.rm.GetString("str_title_message1"),
                                                          MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Empty: the gamma file is opened in import_jgd_MouseUp after the dialog returns.
        /// </summary>
        private void openGammaDataDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #endregion
        #region delegates

        /// <summary>
        /// Signatures for the calls that worker threads make onto the UI thread through
        /// Control.Invoke; each one wraps a method of this form.
        /// </summary>
        private delegate void delegateShowMessage();

        private delegate void delegateSetOSD();

        private delegate void delegateOnEnabled(Boolean sw);

        private delegate void delegateOnWaitCursor(Boolean sw);

        private delegate void delegateProgress();

        private delegate void delegateSetProfileName(String str);

        private delegate void delegateDoneImport();

        private delegate void delegateDisplayOpenDialog();
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container on explicit disposal, then lets the base
            // form release its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Designer layout: creates every control, sets positions, fonts and colours, and wires the
        /// event handlers. The three group boxes get separate locations here, which the constructor
        /// then overrides. The three custom-setting checkboxes start checked and hidden, which the
        /// checkbox tracking flags depend on. Each file dialog filter offers its own extension or
        /// all files.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IEport));
            this.Title = new Label();
            this.topLine = new PictureBox();
            this.Wizard = new Label();
            this.totop = new Switch();
            this.help_icon = new PictureBox();
            this.warning_help = new Label();
            this.progress = new PictureBox();
            this.menu_pm_jpd = new Menu_text();
            this.menu_cp_prof = new Menu_text();
            this.picture_data = new GroupBox();
            this.menu_cp_jpd = new Menu_text();
            this.jpd_line2 = new PictureBox();
            this.ctemp_name = new Label();
            this.onColorTemp = new CheckBox();
            this.cm_name = new Label();
            this.gamma_name = new Label();
            this.pd_line = new PictureBox();
            this.onColorManagement = new CheckBox();
            this.onCustomGamma = new CheckBox();
            this.export_jpd = new Switch();
            this.import_jpd = new Switch();
            this.menuList = new ListBox();
            this.color_profile = new GroupBox();
            this.prof_line3 = new PictureBox();
            this.author = new TextBox();
            this.author_name = new Label();
            this.prof_line2 = new PictureBox();
            this.prof_line = new PictureBox();
            this.profilename = new TextBox();
            this.profilename_name = new Label();
            this.import_prof = new Switch();
            this.openColorProfileDialog = new OpenFileDialog();
            this.savePictureDataDialog = new SaveFileDialog();
            this.openPictureDataDialog = new OpenFileDialog();
            this.gamma_data = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.menu_gt_jgd = new Menu_text();
            this.import_jgd = new Switch();
            this.target_cbox = new ComboBox();
            this.openGammaDataDialog = new OpenFileDialog();
            ((ISupportInitialize)(this.topLine)).BeginInit();
            ((ISupportInitialize)(this.help_icon)).BeginInit();
            ((ISupportInitialize)(this.progress)).BeginInit();
            this.picture_data.SuspendLayout();
            ((ISupportInitialize)(this.jpd_line2)).BeginInit();
            ((ISupportInitialize)(this.pd_line)).BeginInit();
            this.color_profile.SuspendLayout();
            ((ISupportInitialize)(this.prof_line3)).BeginInit();
            ((ISupportInitialize)(this.prof_line2)).BeginInit();
            ((ISupportInitialize)(this.prof_line)).BeginInit();
            this.gamma_data.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.BackColor = Color.Transparent;
            this.Title.Font = new Font("Arial", 19F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
            this.Title.ForeColor = Color.WhiteSmoke;
            this.Title.Location = new Point(15, 20);
            this.Title.Name = "Title";
            this.Title.Size = new Size(59, 26);
            this.Title.TabIndex = 55;
            this.Title.Text = "Title";
            this.Title.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // topLine
            // 
            this.topLine.BackColor = Color.LightGray;
            this.topLine.Location = new Point(0, 60);
            this.topLine.Name = "topLine";
            this.topLine.Size = new Size(800, 1);
            this.topLine.TabIndex = 56;
            this.topLine.TabStop = false;
            // 
            // Wizard
            // 
            this.Wizard.AutoSize = true;
            this.Wizard.BackColor = Color.Transparent;
            this.Wizard.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
            this.Wizard.ForeColor = Color.Gainsboro;
            this.Wizard.Location = new Point(20, 70);
            this.Wizard.Name = "Wizard";
            this.Wizard.Size = new Size(45, 14);
            this.Wizard.TabIndex = 57;
            this.Wizard.Text = "Wizard";
            // 
            // totop
            // 
            this.totop.BackColor = Color.Transparent;
            this.totop.BackgroundImage = ((Image)(resources.GetObject("totop.BackgroundImage")));
            this.totop.BackgroundImageLayout = ImageLayout.Center;
            this.totop.Cursor = Cursors.Hand;
            this.totop.Language = Switch.LanguageType.JAPANESE;
            this.totop.Location = new Point(GROUP_LOCATEX, 540);
            this.totop.Name = "totop";
            this.totop.Size = new Size(57, 35);
            this.totop.SwitchType = 5;
            this.totop.TabIndex = 58;
            this.totop.TabStop = false;
            this.totop.MouseEnter += new EventHandler(this.totop_MouseEnter);
            this.totop.MouseLeave += new EventHandler(this.totop_MouseLeave);
            this.totop.MouseUp += new MouseEventHandler(this.totop_MouseUp);
            // 
            // help_icon
            // 
            this.help_icon.BackColor = Color.Transparent;
            this.help_icon.BackgroundImage = Resources.button40_a;
            this.help_icon.BackgroundImageLayout = ImageLayout.Center;
            this.help_icon.Location = new Point(147, 544);
            this.help_icon.Name = "help_icon";
            this.help_icon.Size = new Size(30, 30);
            this.help_icon.TabIndex = 60;
            this.help_icon.TabStop = false;
            this.help_icon.Visible = false;
            // 
            // warning_help
            // 
            this.warning_help.AutoSize = true;
            this.warning_help.BackColor = Color.Transparent;
            this.warning_help.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
            this.warning_help.ForeColor = Color.FromArgb(((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))));
            this.warning_help.Location = new Point(185, 551);
            this.warning_help.Name = "warning_help";
            this.warning_help.Size = new Size(83, 14);
            this.warning_help.TabIndex = 59;
            this.warning_help.Text = "help & warning";
            this.warning_help.TextAlign = ContentAlignment.MiddleLeft;
            this.warning_help.Visible = false;
            // 
            // progress
            // 
            this.progress.BackColor = Color.Transparent;
            this.progress.BackgroundImageLayout = ImageLayout.Center;
            this.progress.Location = new Point(450, 506);
            this.progress.Name = "progress";
            this.progress.Size = new Size(160, 35);
            this.progress.TabIndex = 83;
            this.progress.TabStop = false;
            this.progress.Paint += new PaintEventHandler(this.progress_Paint);
            // 
            // menu_pm_jpd
            // 
            this.menu_pm_jpd.BackColor = Color.Transparent;
            this.menu_pm_jpd.BackgroundImage = ((Image)(resources.GetObject("menu_pm_jpd.BackgroundImage")));
            this.menu_pm_jpd.BackgroundImageLayout = ImageLayout.Center;
            this.menu_pm_jpd.Location = new Point(30, 30);
            this.menu_pm_jpd.MenuType = Menu_text.MenuName.PictureMode;
            this.menu_pm_jpd.Name = "menu_pm_jpd";
            this.menu_pm_jpd.selectIndex = 0;
            this.menu_pm_jpd.Size = new Size(320, 25);
            this.menu_pm_jpd.TabIndex = 84;
            this.menu_pm_jpd.WindowText = null;
            this.menu_pm_jpd.textBase_DClk += new EventHandler(this.menu_pm_jpd_textBase_DClk);
            // 
            // menu_cp_prof
            // 
            this.menu_cp_prof.BackColor = Color.Transparent;
            this.menu_cp_prof.BackgroundImage = ((Image)(resources.GetObject("menu_cp_prof.BackgroundImage")));
            this.menu_cp_prof.BackgroundImageLayout = ImageLayout.Center;
            this.menu_cp_prof.Location = new Point(30, 30);
            this.menu_cp_prof.MenuType = Menu_text.MenuName.ColorProfile;
            this.menu_cp_prof.Name = "menu_cp_prof";
            this.menu_cp_prof.selectIndex = 0;
            this.menu_cp_prof.Size = new Size(320, 25);
            this.menu_cp_prof.TabIndex = 86;
            this.menu_cp_prof.WindowText = null;
            this.menu_cp_prof.textBase_DClk += new EventHandler(this.menu_cp_prof_textBase_DClk);
            // 
            // picture_data
            // 
            this.picture_data.BackColor = Color.Transparent;
            this.picture_data.Controls.Add(this.menu_cp_jpd);
            this.picture_data.Controls.Add(this.jpd_line2);
            this.picture_data.Controls.Add(this.ctemp_name);
            this.picture_data.Controls.Add(this.onColorTemp);
            this.picture_data.Controls.Add(this.cm_name);
            this.picture_data.Controls.Add(this.gamma_name);
            this.picture_data.Controls.Add(this.pd_line);
            this.picture_data.Controls.Add(this.onColorManagement);
            this.picture_data.Controls.Add(this.onCustomGamma);
            this.picture_data.Controls.Add(this.export_jpd);
            this.picture_data.Controls.Add(this.import_jpd);
            this.picture_data.Controls.Add(this.menu_pm_jpd);
            this.picture_data.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.picture_data.ForeColor = Color.FromArgb(((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))));
            this.picture_data.Location = new Point(GROUP_LOCATEX, GROUP_LOCATEY);
            this.picture_data.Name = "picture_data";
            this.picture_data.Size = new Size(730, 200);
            this.picture_data.TabIndex = 87;
            this.picture_data.TabStop = false;
            this.picture_data.Text = " Picture Data  (*.jpd)";
            // 
            // menu_cp_jpd
            // 
            this.menu_cp_jpd.BackColor = Color.Transparent;
            this.menu_cp_jpd.BackgroundImage = ((Image)(resources.GetObject("menu_cp_jpd.BackgroundImage")));
            this.menu_cp_jpd.BackgroundImageLayout = ImageLayout.Center;
            this.menu_cp_jpd.Location = new Point(30, 70);
            this.menu_cp_jpd.MenuType = Menu_text.MenuName.ColorProfile;
            this.menu_cp_jpd.Name = "menu_cp_jpd";
            this.menu_cp_jpd.selectIndex = 0;
            this.menu_cp_jpd.Size = new Size(320, 25);
            this.menu_cp_jpd.TabIndex = 96;
            this.menu_cp_jpd.WindowText = null;
            this.menu_cp_jpd.textBase_DClk += new EventHandler(this.menu_cp_jpd_textBase_DClk);
            // 
            // jpd_line2
            // 
            this.jpd_line2.BackColor = Color.DimGray;
            this.jpd_line2.Location = new Point(418, 105);
            this.jpd_line2.Name = "jpd_line2";
            this.jpd_line2.Size = new Size(300, 1);
            this.jpd_line2.TabIndex = 94;
            this.jpd_line2.TabStop = false;
            // 
            // ctemp_name
            // 
            this.ctemp_name.AutoSize = true;
            this.ctemp_name.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.ctemp_name.Location = new Point(198, 168);
            this.ctemp_name.Name = "ctemp_name";
            this.ctemp_name.Size = new Size(57, 12);
            this.ctemp_name.TabIndex = 93;
            this.ctemp_name.Text = "Custom3";
            this.ctemp_name.Visible = false;
            // 
            // onColorTemp
            // 
            this.onColorTemp.CheckAlign = ContentAlignment.MiddleRight;
            this.onColorTemp.Checked = true;
            this.onColorTemp.CheckState = CheckState.Checked;
            this.onColorTemp.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
            this.onColorTemp.ForeColor = Color.Silver;
            this.onColorTemp.Location = new Point(30, 165);
            this.onColorTemp.Name = "onColorTemp";
            this.onColorTemp.Size = new Size(128, 20);
            this.onColorTemp.TabIndex = 92;
            this.onColorTemp.Text = " Color Temp";
            this.onColorTemp.UseVisualStyleBackColor = true;
            this.onColorTemp.Visible = false;
            this.onColorTemp.CheckedChanged += new EventHandler(this.onColorTemp_CheckedChanged);
            // 
            // cm_name
            // 
            this.cm_name.AutoSize = true;
            this.cm_name.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.cm_name.Location = new Point(198, 143);
            this.cm_name.Name = "cm_name";
            this.cm_name.Size = new Size(57, 12);
            this.cm_name.TabIndex = 91;
            this.cm_name.Text = "Custom2";
            this.cm_name.Visible = false;
            // 
            // gamma_name
            // 
            this.gamma_name.AutoSize = true;
            this.gamma_name.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.gamma_name.Location = new Point(198, 119);
            this.gamma_name.Name = "gamma_name";
            this.gamma_name.Size = new Size(57, 12);
            this.gamma_name.TabIndex = 90;
            this.gamma_name.Text = "Custom1";
            this.gamma_name.Visible = false;
            // 
            // pd_line
            // 
            this.pd_line.BackColor = Color.DimGray;
            this.pd_line.Location = new Point(406, 20);
            this.pd_line.Name = "pd_line";
            this.pd_line.Size = new Size(1, GROUP_LOCATEY);
            this.pd_line.TabIndex = 89;
            this.pd_line.TabStop = false;
            // 
            // onColorManagement
            // 
            this.onColorManagement.CheckAlign = ContentAlignment.MiddleRight;
            this.onColorManagement.Checked = true;
            this.onColorManagement.CheckState = CheckState.Checked;
            this.onColorManagement.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
            this.onColorManagement.ForeColor = Color.Silver;
            this.onColorManagement.Location = new Point(30, 140);
            this.onColorManagement.Name = "onColorManagement";
            this.onColorManagement.Size = new Size(128, 20);
            this.onColorManagement.TabIndex = 88;
            this.onColorManagement.Text = " Color Management";
            this.onColorManagement.UseVisualStyleBackColor = true;
            this.onColorManagement.Visible = false;
            this.onColorManagement.CheckedChanged += new EventHandler(this.onColorManagement_CheckedChanged);
            // 
            // onCustomGamma
            // 
            this.onCustomGamma.CheckAlign = ContentAlignment.MiddleRight;
            this.onCustomGamma.Checked = true;
            this.onCustomGamma.CheckState = CheckState.Checked;
            this.onCustomGamma.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
            this.onCustomGamma.ForeColor = Color.Silver;
            this.onCustomGamma.Location = new Point(30, 115);
            this.onCustomGamma.Name = "onCustomGamma";
            this.onCustomGamma.Size = new Size(128, 20);
            this.onCustomGamma.TabIndex = 87;
            this.onCustomGamma.Text = " Custom Gamma";
            this.onCustomGamma.UseVisualStyleBackColor = true;
            this.onCustomGamma.Visible = false;
            this.onCustomGamma.CheckedChanged += new EventHandler(this.onCustomGamma_CheckedChanged);
            // 
            // export_jpd
            // 
            this.export_jpd.BackColor = Color.Transparent;
            this.export_jpd.BackgroundImage = ((Image)(resources.GetObject("export_jpd.BackgroundImage")));
            this.export_jpd.BackgroundImageLayout = ImageLayout.Center;
            this.export_jpd.Cursor = Cursors.Hand;
            this.export_jpd.Language = Switch.LanguageType.JAPANESE;
            this.export_jpd.Location = new Point(595, 135);
            this.export_jpd.Name = "export_jpd";
            this.export_jpd.Size = new Size(113, 35);
            this.export_jpd.SwitchType = 14;
            this.export_jpd.TabIndex = 86;
            this.export_jpd.MouseEnter += new EventHandler(this.export_jpd_MouseEnter);
            this.export_jpd.MouseLeave += new EventHandler(this.export_jpd_MouseLeave);
            this.export_jpd.MouseUp += new MouseEventHandler(this.export_jpd_MouseUp);
            // 
            // import_jpd
            // 
            this.import_jpd.BackColor = Color.Transparent;
            this.import_jpd.BackgroundImage = ((Image)(resources.GetObject("import_jpd.BackgroundImage")));
            this.import_jpd.BackgroundImageLayout = ImageLayout.Center;
            this.import_jpd.Cursor = Cursors.Hand;
            this.import_jpd.Language = Switch.LanguageType.JAPANESE;
            this.import_jpd.Location = new Point(595, 40);
            this.import_jpd.Name = "import_jpd";
            this.import_jpd.Size = new Size(113, 35);
            this.import_jpd.SwitchType = 13;
            this.import_jpd.TabIndex = 85;
            this.import_jpd.MouseEnter += new EventHandler(this.import_jpd_MouseEnter);
            this.import_jpd.MouseLeave += new EventHandler(this.import_jpd_MouseLeave);
            this.import_jpd.MouseUp += new MouseEventHandler(this.import_jpd_MouseUp);
            // 
            // menuList
            // 
            this.menuList.BackColor = Color.Black;
            this.menuList.BorderStyle = BorderStyle.None;
            this.menuList.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.menuList.ForeColor = Color.DeepSkyBlue;
            this.menuList.FormattingEnabled = true;
            this.menuList.ItemHeight = 15;
            this.menuList.Items.AddRange(new object[] {
            "list"});
            this.menuList.Location = new Point(334, 511);
            this.menuList.Name = "menuList";
            this.menuList.Size = new Size(110, 30);
            this.menuList.TabIndex = 90;
            this.menuList.Visible = false;
            this.menuList.SelectedIndexChanged += new EventHandler(this.menuList_SelectedIndexChanged);
            // 
            // color_profile
            // 
            this.color_profile.BackColor = Color.Transparent;
            this.color_profile.Controls.Add(this.prof_line3);
            this.color_profile.Controls.Add(this.author);
            this.color_profile.Controls.Add(this.author_name);
            this.color_profile.Controls.Add(this.prof_line2);
            this.color_profile.Controls.Add(this.prof_line);
            this.color_profile.Controls.Add(this.profilename);
            this.color_profile.Controls.Add(this.profilename_name);
            this.color_profile.Controls.Add(this.import_prof);
            this.color_profile.Controls.Add(this.menu_cp_prof);
            this.color_profile.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.color_profile.ForeColor = Color.FromArgb(((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))));
            this.color_profile.Location = new Point(26, 300);
            this.color_profile.Name = "color_profile";
            this.color_profile.Size = new Size(730, 200);
            this.color_profile.TabIndex = 88;
            this.color_profile.TabStop = false;
            this.color_profile.Text = " Color Profile (*.prof)";
            // 
            // prof_line3
            // 
            this.prof_line3.BackColor = Color.DimGray;
            this.prof_line3.Location = new Point(20, 105);
            this.prof_line3.Name = "prof_line3";
            this.prof_line3.Size = new Size(360, 1);
            this.prof_line3.TabIndex = 98;
            this.prof_line3.TabStop = false;
            // 
            // author
            // 
            this.author.BackColor = Color.FromArgb(((Int32)(((Byte)(48)))), ((Int32)(((Byte)(48)))), ((Int32)(((Byte)(48)))));
            this.author.BorderStyle = BorderStyle.None;
            this.author.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
            this.author.ForeColor = Color.DeepSkyBlue;
            this.author.Location = new Point(140, 130);
            this.author.MaxLength = 30;
            this.author.Name = "author";
            this.author.ReadOnly = true;
            this.author.Size = new Size(200, 13);
            this.author.TabIndex = 97;
            this.author.TabStop = false;
            this.author.TextAlign = HorizontalAlignment.Center;
            // 
            // author_name
            // 
            this.author_name.AutoSize = true;
            this.author_name.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.author_name.ForeColor = Color.FromArgb(((Int32)(((Byte)(204)))), ((Int32)(((Byte)(204)))), ((Int32)(((Byte)(204)))));
            this.author_name.Location = new Point(33, 131);
            this.author_name.Name = "author_name";
            this.author_name.Size = new Size(50, 12);
            this.author_name.TabIndex = 96;
            this.author_name.Text = " Author";
            // 
            // prof_line2
            // 
            this.prof_line2.BackColor = Color.DimGray;
            this.prof_line2.Location = new Point(418, 105);
            this.prof_line2.Name = "prof_line2";
            this.prof_line2.Size = new Size(300, 1);
            this.prof_line2.TabIndex = 95;
            this.prof_line2.TabStop = false;
            // 
            // prof_line
            // 
            this.prof_line.BackColor = Color.DimGray;
            this.prof_line.Location = new Point(406, 18);
            this.prof_line.Name = "prof_line";
            this.prof_line.Size = new Size(1, GROUP_LOCATEY);
            this.prof_line.TabIndex = 95;
            this.prof_line.TabStop = false;
            // 
            // profilename
            // 
            this.profilename.BackColor = Color.FromArgb(((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))));
            this.profilename.BorderStyle = BorderStyle.None;
            this.profilename.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.profilename.ForeColor = Color.FromArgb(((Int32)(((Byte)(64)))), ((Int32)(((Byte)(64)))), ((Int32)(((Byte)(64)))));
            this.profilename.Location = new Point(202, 73);
            this.profilename.Name = "profilename";
            this.profilename.Size = new Size(136, 16);
            this.profilename.TabIndex = 89;
            this.profilename.TabStop = false;
            this.profilename.TextAlign = HorizontalAlignment.Center;
            this.profilename.TextChanged += new EventHandler(this.profilename_TextChanged);
            // 
            // profilename_name
            // 
            this.profilename_name.AutoSize = true;
            this.profilename_name.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.profilename_name.Location = new Point(30, 73);
            this.profilename_name.Name = "profilename_name";
            this.profilename_name.Size = new Size(99, 14);
            this.profilename_name.TabIndex = 89;
            this.profilename_name.Text = " Profile Name";
            // 
            // import_prof
            // 
            this.import_prof.BackColor = Color.Transparent;
            this.import_prof.BackgroundImage = ((Image)(resources.GetObject("import_prof.BackgroundImage")));
            this.import_prof.BackgroundImageLayout = ImageLayout.Center;
            this.import_prof.Cursor = Cursors.Hand;
            this.import_prof.Language = Switch.LanguageType.JAPANESE;
            this.import_prof.Location = new Point(595, 40);
            this.import_prof.Name = "import_prof";
            this.import_prof.Size = new Size(113, 35);
            this.import_prof.SwitchType = 13;
            this.import_prof.TabIndex = 87;
            this.import_prof.MouseEnter += new EventHandler(this.import_prof_MouseEnter);
            this.import_prof.MouseLeave += new EventHandler(this.import_prof_MouseLeave);
            this.import_prof.MouseUp += new MouseEventHandler(this.import_prof_MouseUp);
            // 
            // openColorProfileDialog
            // 
            this.openColorProfileDialog.DefaultExt = "prof";
            this.openColorProfileDialog.Filter = "\"Color Profile Data (*.prof) |*.prof|All Files|*.*\"";
            this.openColorProfileDialog.Title = "Open Color Profile Data";
            this.openColorProfileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openColorProfileDialog_FileOk);
            // 
            // savePictureDataDialog
            // 
            this.savePictureDataDialog.DefaultExt = "jpd";
            this.savePictureDataDialog.Filter = "\"Picture Data (*.jpd) |*.jpd|All Files|*.*\"";
            this.savePictureDataDialog.Title = "Save Picture Data";
            this.savePictureDataDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.savePictureDataDialog_FileOk);
            // 
            // openPictureDataDialog
            // 
            this.openPictureDataDialog.Filter = "\"Picture Data (*.jpd) |*.jpd|All Files|*.*\"";
            this.openPictureDataDialog.Title = "Open Picture Data";
            this.openPictureDataDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openPictureDataDialog_FileOk);
            // 
            // gamma_data
            // 
            this.gamma_data.BackColor = Color.Transparent;
            this.gamma_data.Controls.Add(this.pictureBox1);
            this.gamma_data.Controls.Add(this.menu_gt_jgd);
            this.gamma_data.Controls.Add(this.import_jgd);
            this.gamma_data.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.gamma_data.ForeColor = Color.FromArgb(((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))));
            this.gamma_data.Location = new Point(20, 400);
            this.gamma_data.Name = "gamma_data";
            this.gamma_data.Size = new Size(730, 105);
            this.gamma_data.TabIndex = 91;
            this.gamma_data.TabStop = false;
            this.gamma_data.Text = " Gamma Data (*.jgd)";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.DimGray;
            this.pictureBox1.Location = new Point(406, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(1, 75);
            this.pictureBox1.TabIndex = 100;
            this.pictureBox1.TabStop = false;
            // 
            // menu_gt_jgd
            // 
            this.menu_gt_jgd.BackColor = Color.Transparent;
            this.menu_gt_jgd.BackgroundImage = ((Image)(resources.GetObject("menu_gt_jgd.BackgroundImage")));
            this.menu_gt_jgd.BackgroundImageLayout = ImageLayout.Center;
            this.menu_gt_jgd.Location = new Point(30, 30);
            this.menu_gt_jgd.MenuType = Menu_text.MenuName.GammaTable;
            this.menu_gt_jgd.Name = "menu_gt_jgd";
            this.menu_gt_jgd.selectIndex = 0;
            this.menu_gt_jgd.Size = new Size(320, 25);
            this.menu_gt_jgd.TabIndex = 99;
            this.menu_gt_jgd.WindowText = null;
            this.menu_gt_jgd.textBase_DClk += new EventHandler(this.menu_gt_jgd_textBase_DClk);
            // 
            // import_jgd
            // 
            this.import_jgd.BackColor = Color.Transparent;
            this.import_jgd.BackgroundImage = ((Image)(resources.GetObject("import_jgd.BackgroundImage")));
            this.import_jgd.BackgroundImageLayout = ImageLayout.Center;
            this.import_jgd.Cursor = Cursors.Hand;
            this.import_jgd.Language = Switch.LanguageType.JAPANESE;
            this.import_jgd.Location = new Point(595, 40);
            this.import_jgd.Name = "import_jgd";
            this.import_jgd.Size = new Size(113, 35);
            this.import_jgd.SwitchType = 13;
            this.import_jgd.TabIndex = 88;
            this.import_jgd.MouseEnter += new EventHandler(this.import_jgd_MouseEnter);
            this.import_jgd.MouseLeave += new EventHandler(this.import_jgd_MouseLeave);
            this.import_jgd.MouseUp += new MouseEventHandler(this.import_jgd_MouseUp);
            // 
            // target_cbox
            // 
            this.target_cbox.BackColor = Color.FromArgb(((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))), ((Int32)(((Byte)(224)))));
            this.target_cbox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.target_cbox.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
            this.target_cbox.ForeColor = Color.FromArgb(((Int32)(((Byte)(64)))), ((Int32)(((Byte)(64)))), ((Int32)(((Byte)(64)))));
            this.target_cbox.FormattingEnabled = true;
            this.target_cbox.Items.AddRange(new object[] {
            "Picture Data (*.jpd)",
            "Color Profile (*.prof)",
            "Gamma Data (*.jgd)"});
            this.target_cbox.Location = new Point(GROUP_LOCATEX, 120);
            this.target_cbox.Name = "target_cbox";
            this.target_cbox.Size = new Size(200, 24);
            this.target_cbox.TabIndex = 92;
            this.target_cbox.SelectedValueChanged += new EventHandler(this.target_cbox_SelectedValueChanged);
            // 
            // openGammaDataDialog
            // 
            this.openGammaDataDialog.Filter = "\"Gamma Data (*.jgd) |*.jgd|All Files|*.*\"";
            this.openGammaDataDialog.Title = "Open Gamma Data";
            this.openGammaDataDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openGammaDataDialog_FileOk);
            // 
            // IEport
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.BackgroundImage = Resources.back;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.menuList);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.gamma_data);
            this.Controls.Add(this.color_profile);
            this.Controls.Add(this.picture_data);
            this.Controls.Add(this.target_cbox);
            this.Controls.Add(this.help_icon);
            this.Controls.Add(this.warning_help);
            this.Controls.Add(this.totop);
            this.Controls.Add(this.Wizard);
            this.Controls.Add(this.topLine);
            this.Controls.Add(this.Title);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IEport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Projector Calibration Software";
            this.FormClosing += new FormClosingEventHandler(this.IEport_FormClosing);
            this.Load += new EventHandler(this.IEport_Load);
            ((ISupportInitialize)(this.topLine)).EndInit();
            ((ISupportInitialize)(this.help_icon)).EndInit();
            ((ISupportInitialize)(this.progress)).EndInit();
            this.picture_data.ResumeLayout(false);
            this.picture_data.PerformLayout();
            ((ISupportInitialize)(this.jpd_line2)).EndInit();
            ((ISupportInitialize)(this.pd_line)).EndInit();
            this.color_profile.ResumeLayout(false);
            this.color_profile.PerformLayout();
            ((ISupportInitialize)(this.prof_line3)).EndInit();
            ((ISupportInitialize)(this.prof_line2)).EndInit();
            ((ISupportInitialize)(this.prof_line)).EndInit();
            this.gamma_data.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
