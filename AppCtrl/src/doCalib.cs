/*
 * Runs one projector calibration inside this window and shows its progress while it runs. When the
 * form loads, it starts a worker thread with one of five routines, chosen by
 * Program.mainCtrl.PJ_Type. A second thread animates the progress box every 200 ms. The routine
 * steps the shared status field from 0 to 4: before-log, gamma measurement, colour measurement,
 * calculation and sending, after-log. At 5 it opens resultCalib and closes this form. Readings go
 * from mainCtrl.getValue through X_val, Y_val and Z_val into mainCtrl arrays, and every log line
 * and dialog reaches the UI thread through Control.Invoke. The worker invokes showMessage after
 * most projector commands, and a -1 reading invokes showErrorMessage; those two, the Stop button
 * and the back button abort the threads and put back the projector settings that earlier phases
 * saved in the *_before fields.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.IO;

namespace AppCtrl
{
    public partial class doCalib : Form
    {
        /// <summary>
        /// Top-left corner of the progress box while status is 0 or 1. It equals the location the
        /// designer gives the box, and changeStatusLocation moves it down from here by OFFFSET for
        /// each later phase, so status 4 puts its top at 75 + 3 × 110 = 405.
        /// </summary>
        const int PROGRESS_X = 220;
        const int PROGRESS_Y = 75;
        const int STATUS_X = 218;
        const int STATUS_Y = 198;

        /// <summary>
        /// Vertical distance between the four phase rows. progress_label_Paint draws its labels at
        /// y 42, 152, 262 and 372 and its pointer triangles at the same 110-pixel spacing, so
        /// moving the progress box by this amount per phase keeps it level with the highlighted
        /// row.
        /// </summary>
        const int OFFFSET = 110;

        /* Gamma step */
        private int status;              // 0: start, 1: Gamma 2: Color 3: Gamma / Color calc 4: finish
        /// <summary>
        /// Progress count inside the current phase only. Each phase sets it back to 0, and
        /// progress_Paint divides it by that phase's maximum. A phase that skips its work adds the
        /// count it would have reached, for example stepGamma * 3 when gamma is off, so the
        /// percentage still ends at 100 before the next phase starts.
        /// </summary>
        private int cntStep;           // Step count
        /// <summary>
        /// Gamma steps measured per colour. The constructor gives 20, doCalib_Load replaces that
        /// from gammaCalibType, and when phase 1 measures gamma it overwrites the value again with
        /// what startCalib returns. progress_Paint uses stepGamma * 3 as the phase-1 maximum, so 20
        /// steps give a 60-step bar and 30 readings show 50 %.
        /// </summary>
        private int stepGamma;          // Gamma step
        /// <summary>
        /// True once a calibration thread has been started, either by doCalib_Load or by the Stop
        /// button. Stop_MouseUp reads it to choose between aborting the run and starting a new one,
        /// and Stop_MouseEnter picks the matching help text from it.
        /// </summary>
        private bool calibStart_Stop;
        /// <summary>
        /// Animation frame, cycling 0 to 6. showProgress advances it every 200 ms, and
        /// progress_Paint uses it to choose which of the six dots to draw or highlight.
        /// </summary>
        private int cntProgress;
        /// <summary>
        /// Progress steps in the gamma half of phase 3: three makeP1Data calls plus 3 colours × 32
        /// writeEachLutToSAX calls, 3 + 96 = 99. When gamma is off, the phase adds this count in
        /// one go so the bar still reaches its maximum.
        /// </summary>
        private const int GAMMA_CALC_STEP = 99;
        /// <summary>
        /// Progress steps in the colour half of phase 3: makeM2Data, two readMatrixFromSAX calls,
        /// makeM0Data and two writeMatrixToSAX calls, six in all. The count is added at once when
        /// colour is off, so 99 + 6 = 105 is reached either way.
        /// </summary>
        private const int COLOR_CALC_STEP = 6;
        /// <summary>
        /// This is the number of 256-byte blocks in one colour's P1 table (4096 entries of 2
        /// bytes), the offsets writeEachLutToSAX takes for type 2.
        /// </summary>
        private enum T_CODE_SPAN { MEAS = 32 }

        /// <summary>
        /// Wait in milliseconds at the start of phase 0, after the picture settings are logged and
        /// before setBypass is sent.
        /// </summary>
        private const int START_WAIT_TIME = 5000;
        /// <summary>
        /// Pause in milliseconds between showing a pattern and reading the sensor in some gamma and
        /// colour loops. Other loops use 200 ms there, or no pause at all.
        /// </summary>
        private const int MEASURE_WAIT_TIME = 10;

        /// <summary>
        /// Set when the back button is released, so a second release is ignored while the
        /// confirmation dialog is open. It is cleared only when the user cancels; OK closes the
        /// form, so the flag never needs clearing on that path.
        /// </summary>
        bool click_flag;

        private const int Coeff_SpyderX = 4;

        /// <summary>
        /// Worker running one of the DoCalib routines. It is aborted by Stop, by the back button,
        /// by showMessage, by a successful sensor retry in showErrorMessage and by
        /// doCalib_FormClosing.
        /// </summary>
        private Thread calibThread;
        /// <summary>
        /// Worker running showProgress. Its loop has no exit condition, so the thread ends only
        /// through one of the Abort calls, the last of them in doCalib_FormClosing.
        /// </summary>
        private Thread progressThread;

        /// <summary>
        /// Set to 1 when phase 0 found low latency on and switched it off. restoreLowLatency writes
        /// it back and clears it; 0 means there is nothing to restore.
        /// </summary>
        int ll_status_before = 0;
        /// <summary>
        /// Command status, read in phase 0 only when low latency was on. A non-zero value means the
        /// status was switched off and must be written back by restoreLowLatency; 0 means nothing
        /// to restore.
        /// </summary>
        int cmd_status_before = 0;

        /// <summary>
        /// Register passed to getCMSRegister in phase 0 to read the current test pattern, and to
        /// setCMSRegister at the end of the run or on abort to put it back.
        /// </summary>
        private ushort TEST_PATTERN_ZEUS = 0x0028;

        /// <summary>
        /// Saved test pattern, with -1 meaning nothing is saved. Saved values come from a ushort,
        /// so they lie in 0..65535 and can never be taken for the -1 marker. Each restore writes
        /// the value back and then sets the field to -1 again.
        /// </summary>
        private int test_pattern_status_before = -1;

        /// <summary>
        /// Saved lamp power or LD current, parsed from hex text, with -1 meaning nothing is saved.
        /// The colour phase and the abort paths format it back to hex text, write it into adjParam,
        /// send it and set the field to -1.
        /// </summary>
        private int lamp_power_status_before = -1;

        /// <summary>
        /// Register set to 1 at the start of phase 0 in the ZEUS and LEO CI routines, and to 0 when
        /// phase 4 ends or when an abort path restores ZEUS or NX projectors.
        /// </summary>
        private ushort VP_CALIB_FLAG_ZEUS = 0x0016;

        /// <summary>
        /// Held on the worker around writeEachLutToSAX and writeM2ToSPIROM, and on the UI thread
        /// around calibThread.Abort() in the button and message handlers. Because those handlers
        /// must take the lock first, an abort requested during one of these writes waits until the
        /// write has returned.
        /// </summary>
        private object syncObject = new object();

        /// <summary>
        /// Initialize
        /// </summary>
        public doCalib()
        {
            // Builds the designer controls, sets the localized title and puts every counter and
            // flag into its idle state. No thread starts here; the calibration begins in
            // doCalib_Load.
            InitializeComponent();

            Title.Text = Program.mainCtrl.rm.GetString("str_title_doCalib");

            status = 0;

            cntStep = 0;

            cntProgress = 0;

            // Default of 20 steps per colour. progress_Paint uses it until doCalib_Load sets the
            // value for the chosen gamma type.
            stepGamma = 20;

            calibStart_Stop = false;

            click_flag = false;

        }

        /// <summary>
        /// Current phase, 0 to 5. Reading it shows where the run is. Setting it changes which case
        /// the worker's loop runs on its next pass, and what the two paint handlers draw.
        /// </summary>
        public int statusCalib
        {
            get { return status; }
            set { status = value; }
        }

        #region delegate method

        /// <summary>
        /// Delegate types for Control.Invoke. The worker thread must not touch controls directly,
        /// so each log line, dialog and form change is wrapped in one of these and run on the UI
        /// thread. Invoke is synchronous: the worker stays blocked until the wrapped method
        /// returns, so log lines appear in the order they were sent.
        /// </summary>
        private delegate void delegateChangeStatusLocation();
        private delegate void delegateCloseThisForm();
        private delegate void delegateColorLogToText(int step, double value_x, double value_y, double value_z);
        private delegate void delegateGammaLogToText(int color, int step, double value);
        private delegate void delegateLogLogToText(int step, double value_x, double value_y, double value_z);
        private delegate void delegateMeasureIt(double sec, AppControl.measureType type);
        private delegate void delegateMessageToText(string str_message);
        private delegate bool delegateOnMeasureFlag();
        private delegate void delegateShowErrorMessage();
        private delegate void delegateShowMessage();

        /// <summary>
        /// Appends one gamma reading. step is 0-based and printed 1-based with two digits; the
        /// value is printed with four integer digits and three decimals. For example, step 0 with
        /// value 12.5 gives " Step  01: -&gt;   Value :  0012.500".
        /// </summary>
        private void gammaLogToText(int color, int step, double value)
        {
            string log_line = String.Format(" Step  {0,0:D2}: ->   Value :  {1, 6:0000.000}\r\n", step + 1, value);
            Log.AppendText(log_line);

        }

        /// <summary>
        /// Appends one colour measurement as a name line followed by an X, Y, Z line. Steps 0 to 3
        /// are labelled White, Red, Green and Blue, the order in which the colour loops measure.
        /// Any other step gets a single space and no line break, so the values follow it on the
        /// same line.
        /// </summary>
        private void colorLogToText(int step, double value_x, double value_y, double value_z)
        {
            string color_str;
            switch (step)
            {
                case 0:
                    color_str = " White\r\n";
                    break;
                case 1:
                    color_str = " Red\r\n";
                    break;
                case 2:
                    color_str = " Green\r\n";
                    break;
                case 3:
                    color_str = " Blue\r\n";
                    break;
                default:
                    color_str = " ";
                    break;
            }

                // Each value prints as 0000.000, four integer digits and three decimals, so 1.5
                // becomes 0001.500. The width of 7 is smaller than the eight characters this
                // produces, so it adds no padding.
                string log_line = String.Format("    X :    {0, 7:0000.000},    Y :    {1, 7:0000.000},    Z :    {2, 7:0000.000}\r\n", value_x, value_y, value_z);
            Log.AppendText(color_str + log_line);

        }

        /// <summary>
        /// Appends one patch of the before-log or after-log. The step number picks the label: 0 to
        /// 5 are full red, green, blue, cyan, magenta and yellow, 7 to 13 are grey in 12.5 % steps,
        /// and 14 is full white. Step 6 has no label and, below, no values, so nothing at all is
        /// appended for it, although it is still measured.
        /// </summary>
        private void logLogToText(int step, double value_x, double value_y, double value_z)
        {
            string msg;
            switch (step)
            {
                case 0:
                    msg = " Red\t(100.0%) ->";
                    break;
                case 1:
                    msg = " Green\t(100.0%) ->";
                    break;
                case 2:
                    msg = " Blue\t(100.0%) ->";
                    break;
                case 3:
                    msg = " Cyan\t(100.0%) ->";
                    break;
                case 4:
                    msg = " Magenta\t(100.0%) ->";
                    break;
                case 5:
                    msg = " Yellow\t(100.0%) ->";
                    break;
                case 7:
                    msg = " Gray\t(  12.5%) ->";
                    break;
                case 8:
                    msg = " Gray\t(  25.0%) ->";
                    break;
                case 9:
                    msg = " Gray\t(  37.5%) ->";
                    break;
                case 10:
                    msg = " Gray\t(  50.0%) ->";
                    break;
                case 11:
                    msg = " Gray\t(  62.5%) ->";
                    break;
                case 12:
                    msg = " Gray\t(  75.0%) ->";
                    break;
                case 13:
                    msg = " Gray\t(  87.5%) ->";
                    break;
                case 14:
                    msg = " White\t(100.0%) ->";
                    break;
                default:
                    msg = "";
                    break;
            }

            // Converts XYZ to chromaticity, x = X / (X+Y+Z) and y = Y / (X+Y+Z), with luminance
            // taken as Y. For example, X 2, Y 2, Z 4 give a sum of 8, so x is 0.250, y is 0.250
            // and Lv prints as 0002.00.
            double chr_x, chr_y, chr_Y;
            // A sum of zero or less would divide by zero or give meaningless ratios. A reading the
            // routines clamped to all zeros lands here, and such a patch is shown as x 0, y 0, Lv
            // 0.
            if (value_x + value_y + value_z > 0.0)
            {
                chr_x = value_x / (value_x + value_y + value_z);
                chr_y = value_y / (value_x + value_y + value_z);
                chr_Y = value_y;
            }
            else
            {
                chr_x = 0;
                chr_y = 0;
                chr_Y = 0;
            }
            string str_xyl;
            // Step 6 gets an empty value string to match its empty label.
            if (step != 6)
            {
                // x and y are printed in seven characters with three decimals, and Lv as 0000.00,
                // so a Y of 2 prints as 0002.00.
                str_xyl = String.Format("  x :{0, 7:F3},  y :{1, 07:F3},  Lv :  {2, 6:0000.00}\r\n", chr_x, chr_y, chr_Y);
            }
            else
            {
                str_xyl = "";
            }

            Log.AppendText(msg + str_xyl);

        }

        /// <summary>
        /// Appends raw text with no formatting of its own. Callers include their own line breaks,
        /// and "**" progress marks are appended with none, so the marks build up on one line.
        /// </summary>
        private void messageToText(string str_message)
        {
            Log.AppendText(str_message);
        }

        /// <summary>
        /// Moves the progress box to the row of the current phase. Status 0 and 1 share the first
        /// row; 2, 3 and 4 move the box down by 1, 2 and 3 times OFFFSET. Any other status, such as
        /// 5 after the run, leaves the box where it is.
        /// </summary>
        private void changeStatusLocation()
        {
            switch (status)
            {
                case 0:
                    progress.Location = new Point(PROGRESS_X, PROGRESS_Y);
                    break;
                case 1:
                    progress.Location = new Point(PROGRESS_X, PROGRESS_Y);
                    break;
                case 2:
                    progress.Location = new Point(PROGRESS_X, PROGRESS_Y + OFFFSET);
                    break;
                case 3:
                    progress.Location = new Point(PROGRESS_X, PROGRESS_Y + OFFFSET * 2);
                    break;
                case 4:
                    progress.Location = new Point(PROGRESS_X, PROGRESS_Y + OFFFSET * 3);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Animation loop on its own thread. Every 200 ms it asks the UI thread to reposition the
        /// box, advances the frame through 0..6 and then invalidates both painted controls.
        /// progress_Paint and progress_label_Paint then redraw with the new frame and whatever
        /// status the worker has reached.
        /// </summary>
        private void showProgress()
        {
            delegateChangeStatusLocation delegateChangeStatusLocation = new delegateChangeStatusLocation(changeStatusLocation);

            while (true)
            {
                // Invoke blocks until the UI thread has moved the box, so the repaint requested
                // below sees the new location.
                this.Invoke(delegateChangeStatusLocation);

                System.Threading.Thread.Sleep(200);
                cntProgress++;
                // Wraps after 6, so the frame count runs 0, 1, …, 6, 0: seven frames, or 1.4 s per
                // cycle at 200 ms each.
                if (cntProgress == 7) cntProgress = 0;

                progress.Invalidate();
                progress_label.Invalidate();
            }

        }

        /// <summary>
        /// Draws the percentage and the dot animation inside the progress box for the current
        /// status. It runs on the UI thread each time showProgress invalidates the box, and reads
        /// status, cntStep, stepGamma and cntProgress as the two worker threads leave them.
        /// </summary>
        private void progress_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            gr.SmoothingMode = SmoothingMode.HighQuality;

            // Largest cntStep each phase reaches, matching how the routines count. Phase 0 is 15
            // log patches, or 1 when both switches are off. Phase 2 is 40 on ZEUS (4 LD current
            // passes × 10 steps), 47 with the laser flag (4 steps of forcing LD current and
            // waiting, the 40, and 3 waiting steps after), and otherwise 4 colour levels. Phase 3
            // is 99 on ZEUS or with the laser flag, otherwise 99 + 6.
            int step_max;
            switch (status)
            {
                case 0:
                    if (Program.mainCtrl.swGamma || Program.mainCtrl.swColor)
                    {
                        step_max = 15;
                    }
                    else
                    {
                        step_max = 1;
                    }
                    break;
                case 1:
                    step_max = stepGamma * 3;
                    break;
                case 2:
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        step_max = 40;
                    }
                    else if (AppControl.b_leo3_lazor_flag)
                    {
                        step_max = 47;
                    }
                    else
                    {
                        step_max = 4;
                    }
                    break;
                case 3:
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 ||
                        AppControl.b_leo3_lazor_flag)
                    {
                        step_max = GAMMA_CALC_STEP;
                    }
                    else
                    {
                        step_max = GAMMA_CALC_STEP + COLOR_CALC_STEP;
                    }

                    break;
                case 4:
                    step_max = 15;
                    break;
                default:
                    step_max = 1;
                    break;
            }

            Font digit_font;
            // Integer percentage, cntStep * 100 / step_max, right-aligned in three characters. For
            // 7 of 15 log patches, 700 / 15 = 46 with the remainder dropped, shown as "  46%".
            // After the run cntStep is set to 1 and status 5 falls to the default maximum of 1,
            // which shows 100 %.
            string digit_str = string.Format(" {0,3:D}%", ((cntStep * 100) / step_max));
            SolidBrush digit_brush = new SolidBrush(Color.FromArgb(210, 190, 190));
            digit_font = new Font("Arial", 9, System.Drawing.FontStyle.Bold);
            gr.DrawString(digit_str, digit_font, digit_brush, new PointF(40, 115));


            // Six brushes, one per dot position. The colour set depends on the phase: pastel hues
            // for 0, 2 and 4, a grey ramp from dark to white for 1, and for 3 a bright grey in rd1
            // for the moving dot and a dark grey in rd2 for the rest.
            SolidBrush rd1 = null;
            SolidBrush rd2 = null;
            SolidBrush rd3 = null;
            SolidBrush rd4 = null;
            SolidBrush rd5 = null;
            SolidBrush rd6 = null;
            switch (status)
            {
                case 0:
                    rd1 = new SolidBrush(Color.FromArgb(224, 160, 160));
                    rd2 = new SolidBrush(Color.FromArgb(224, 224, 160));
                    rd3 = new SolidBrush(Color.FromArgb(160, 224, 160));
                    rd4 = new SolidBrush(Color.FromArgb(160, 224, 224));
                    rd5 = new SolidBrush(Color.FromArgb(160, 160, 224));
                    rd6 = new SolidBrush(Color.FromArgb(224, 160, 224));
                    break;
                case 1:
                    rd1 = new SolidBrush(Color.FromArgb(96, 96, 96));
                    rd2 = new SolidBrush(Color.FromArgb(128, 128, 128));
                    rd3 = new SolidBrush(Color.FromArgb(160, 160, 160));
                    rd4 = new SolidBrush(Color.FromArgb(192, 192, 192));
                    rd5 = new SolidBrush(Color.FromArgb(204, 204, 204));
                    rd6 = new SolidBrush(Color.FromArgb(255, 255, 255));
                    break;
                case 2:
                    rd1 = new SolidBrush(Color.FromArgb(224, 160, 160));
                    rd2 = new SolidBrush(Color.FromArgb(224, 224, 160));
                    rd3 = new SolidBrush(Color.FromArgb(160, 224, 160));
                    rd4 = new SolidBrush(Color.FromArgb(160, 224, 224));
                    rd5 = new SolidBrush(Color.FromArgb(160, 160, 224));
                    rd6 = new SolidBrush(Color.FromArgb(224, 160, 224));
                    break;
                case 3:
                    rd1 = new SolidBrush(Color.FromArgb(224, 224, 224));
                    rd2 = new SolidBrush(Color.FromArgb(96, 96, 96));
                    rd3 = new SolidBrush(Color.FromArgb(224, 224, 224));
                    rd4 = new SolidBrush(Color.FromArgb(128, 128, 128));
                    rd5 = new SolidBrush(Color.FromArgb(128, 128, 128));
                    rd6 = new SolidBrush(Color.FromArgb(128, 128, 128));
                    break;
                case 4:
                    rd1 = new SolidBrush(Color.FromArgb(224, 160, 160));
                    rd2 = new SolidBrush(Color.FromArgb(224, 224, 160));
                    rd3 = new SolidBrush(Color.FromArgb(160, 224, 160));
                    rd4 = new SolidBrush(Color.FromArgb(160, 224, 224));
                    rd5 = new SolidBrush(Color.FromArgb(160, 160, 224));
                    rd6 = new SolidBrush(Color.FromArgb(224, 160, 224));
                    break;
                default:
                    rd1 = new SolidBrush(Color.FromArgb(224, 224, 224));
                    rd2 = new SolidBrush(Color.FromArgb(224, 224, 224));
                    rd3 = new SolidBrush(Color.FromArgb(224, 224, 224));
                    rd4 = new SolidBrush(Color.FromArgb(224, 224, 224));
                    rd5 = new SolidBrush(Color.FromArgb(224, 224, 224));
                    rd6 = new SolidBrush(Color.FromArgb(224, 224, 224));
                    break;
            }


            // Phases 1 and 2 draw a growing chain: frame k shows the first k dots from left to
            // right, so frame 0 shows none and frame 6 shows all six. The dots grow from 7.5 to 14
            // pixels, and each rectangle is placed so its centre sits at y 60, for example 53 + 14
            // / 2 = 60. The single | on two bools evaluates both sides and gives the same result
            // as ||.
            if (status == 1 | status == 2)
            {
                if (cntProgress != 0)
                {
                    gr.FillEllipse(rd1, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                    if (cntProgress != 1)
                    {
                        gr.FillEllipse(rd2, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                        if (cntProgress != 2)
                        {
                            gr.FillEllipse(rd3, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                            if (cntProgress != 3)
                            {
                                gr.FillEllipse(rd4, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                                if (cntProgress != 4)
                                {
                                    gr.FillEllipse(rd5, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                                    if (cntProgress != 5)
                                    {
                                        gr.FillEllipse(rd6, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (status == 3)
            {

                // Phase 3 draws all six dots in the dark brush, with the one at position
                // cntProgress in the bright brush, so the highlight walks along the row once per
                // cycle. Frame 0 leaves every dot dark.
                if (cntProgress == 1)
                {
                    gr.FillEllipse(rd1, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                    gr.FillEllipse(rd2, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                    gr.FillEllipse(rd2, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                    gr.FillEllipse(rd2, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                    gr.FillEllipse(rd2, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                    gr.FillEllipse(rd2, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                }
                else if (cntProgress == 2)
                {
                    gr.FillEllipse(rd2, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                    gr.FillEllipse(rd1, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                    gr.FillEllipse(rd2, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                    gr.FillEllipse(rd2, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                    gr.FillEllipse(rd2, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                    gr.FillEllipse(rd2, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                }
                else if (cntProgress == 3)
                {
                    gr.FillEllipse(rd2, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                    gr.FillEllipse(rd2, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                    gr.FillEllipse(rd1, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                    gr.FillEllipse(rd2, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                    gr.FillEllipse(rd2, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                    gr.FillEllipse(rd2, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                }
                else if (cntProgress == 4)
                {
                    gr.FillEllipse(rd2, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                    gr.FillEllipse(rd2, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                    gr.FillEllipse(rd2, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                    gr.FillEllipse(rd1, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                    gr.FillEllipse(rd2, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                    gr.FillEllipse(rd2, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                }
                else if (cntProgress == 5)
                {
                    gr.FillEllipse(rd2, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                    gr.FillEllipse(rd2, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                    gr.FillEllipse(rd2, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                    gr.FillEllipse(rd2, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                    gr.FillEllipse(rd1, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                    gr.FillEllipse(rd2, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                }
                else if (cntProgress == 6)
                {
                    gr.FillEllipse(rd2, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                    gr.FillEllipse(rd2, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                    gr.FillEllipse(rd2, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                    gr.FillEllipse(rd2, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                    gr.FillEllipse(rd2, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                    gr.FillEllipse(rd1, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                }
                else
                {
                    gr.FillEllipse(rd2, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                    gr.FillEllipse(rd2, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                    gr.FillEllipse(rd2, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                    gr.FillEllipse(rd2, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                    gr.FillEllipse(rd2, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                    gr.FillEllipse(rd2, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                }
            }
            else if (status == 0 | status == 4)
            {
                // Phases 0 and 4 draw a single dot at position cntProgress in that position's
                // colour, so one dot hops along the row. Frame 0 draws nothing.
                if (cntProgress == 1)
                {
                    gr.FillEllipse(rd1, new RectangleF(20, 56.25f, 7.5f, 7.5f));
                }
                else if (cntProgress == 2)
                {
                    gr.FillEllipse(rd2, new RectangleF(31.5f, 55.75f, 8.5f, 8.5f));
                }
                else if (cntProgress == 3)
                {
                    gr.FillEllipse(rd3, new RectangleF(44.0f, 55.25f, 9.5f, 9.5f));
                }
                else if (cntProgress == 4)
                {
                    gr.FillEllipse(rd4, new RectangleF(57.5f, 54.5f, 11.0f, 11.0f));
                }
                else if (cntProgress == 5)
                {
                    gr.FillEllipse(rd5, new RectangleF(72.5f, 53.75f, 12.5f, 12.5f));
                }
                else if (cntProgress == 6)
                {
                    gr.FillEllipse(rd6, new RectangleF(89.0f, 53.0f, 14.0f, 14.0f));
                }
            }


            // Each paint creates its own font and brushes, so each is disposed here. Every branch
            // of the brush switch assigns all six brushes, so none of them is null at this point.
            digit_brush.Dispose();

            digit_font.Dispose();

            rd1.Dispose();
            rd2.Dispose();
            rd3.Dispose();
            rd4.Dispose();
            rd5.Dispose();
            rd6.Dispose();
        }

        /// <summary>
        /// Draws the four phase names down the left side, with a translucent triangle pointing at
        /// the current one. The current name is drawn upright in orange and the rest in italic
        /// grey. Status 0 draws only " Log " in the first row, where the before-log is being taken.
        /// Status 5 and any other value draw all four names in grey with no triangle.
        /// </summary>
        private void progress_label_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            gr.SmoothingMode = SmoothingMode.HighQuality;

            string ml1 = " Gamma ";
            string ml2 = " Color ";
            string ml3 = " Data ";
            string ml4 = " Log ";

            Font font_it = new Font("Arial", 20, System.Drawing.FontStyle.Italic);
            Font font_not_it = new Font("Arial", 20);
            SolidBrush sd1 = new SolidBrush(Color.FromArgb(204, 160, 160, 160));
            SolidBrush act = new SolidBrush(Color.FromArgb(255, 240, 160, 0));
            SolidBrush pl = new SolidBrush(Color.FromArgb(64, 192, 192, 192));

            switch (status)
            {
                case 0:
                    // Triangle with its tip at x 180 and an 80-pixel base centred on the row. Rows
                    // are 110 apart, so the phase 2 triangle spans y 130 to 210 and the phase 3
                    // triangle spans 240 to 320.
                    PointF[] polygon0 = { new PointF(5, 20), new PointF(180, 60), new PointF(5, 100) };
                    gr.FillPolygon(pl, polygon0);

                    gr.DrawString(ml4, font_it, sd1, new PointF(20, 42));

                    break;
                case 1:
                    PointF[] polygon1 = { new PointF(5, 20), new PointF(180, 60), new PointF(5, 100) };
                    gr.FillPolygon(pl, polygon1);

                    gr.DrawString(ml1, font_not_it, act, new PointF(5, 42));
                    gr.DrawString(ml2, font_it, sd1, new PointF(10, 152));
                    gr.DrawString(ml3, font_it, sd1, new PointF(15, 262));
                    gr.DrawString(ml4, font_it, sd1, new PointF(20, 372));
                    break;
                case 2:
                    PointF[] polygon2 = { new PointF(5, 130), new PointF(180, 170), new PointF(5, 210) };
                    gr.FillPolygon(pl, polygon2);

                    gr.DrawString(ml1, font_it, sd1, new PointF(5, 42));
                    gr.DrawString(ml2, font_not_it, act, new PointF(10, 152));
                    gr.DrawString(ml3, font_it, sd1, new PointF(15, 262));
                    gr.DrawString(ml4, font_it, sd1, new PointF(20, 372));
                    break;
                case 3:
                    PointF[] polygon3 = { new PointF(5, 240), new PointF(180, 280), new PointF(5, 320) };
                    gr.FillPolygon(pl, polygon3);

                    gr.DrawString(ml1, font_it, sd1, new PointF(5, 42));
                    gr.DrawString(ml2, font_it, sd1, new PointF(10, 152));
                    gr.DrawString(ml3, font_not_it, act, new PointF(15, 262));
                    gr.DrawString(ml4, font_it, sd1, new PointF(20, 372));
                    break;
                case 4:
                    PointF[] polygon4 = { new PointF(5, 350), new PointF(180, 390), new PointF(5, 430) };
                    gr.FillPolygon(pl, polygon4);

                    gr.DrawString(ml1, font_it, sd1, new PointF(5, 42));
                    gr.DrawString(ml2, font_it, sd1, new PointF(10, 152));
                    gr.DrawString(ml3, font_it, sd1, new PointF(15, 262));
                    gr.DrawString(ml4, font_not_it, act, new PointF(20, 372));
                    break;
                default:
                    gr.DrawString(ml1, font_it, sd1, new PointF(5, 42));
                    gr.DrawString(ml2, font_it, sd1, new PointF(10, 152));
                    gr.DrawString(ml3, font_it, sd1, new PointF(15, 262));
                    gr.DrawString(ml4, font_it, sd1, new PointF(20, 372));
                    break;
            }

            font_it.Dispose();
            font_not_it.Dispose();

            sd1.Dispose();
            act.Dispose();
            pl.Dispose();

        }

        /// <summary>
        /// Forwards to mainCtrl.getValue. The routines call getValue themselves and then read the
        /// reading back from X_val, Y_val and Z_val.
        /// </summary>
        private void measureIt(double sec, AppControl.measureType type)
        {
            Program.mainCtrl.getValue(sec, type);
        }

        /// <summary>
        /// Writes back the command status and low latency saved in phase 0, then clears both. The
        /// command status goes first, with a 1 s pause before low latency: the reverse of the
        /// order they were switched off in.
        /// </summary>
        private void restoreLowLatency()
        {
            if (cmd_status_before != 0)
            {
                Program.mainCtrl.setCMDStatus(cmd_status_before);
                cmd_status_before = 0;
            }
            System.Threading.Thread.Sleep(1000);
            if (ll_status_before != 0)
            {
                Program.mainCtrl.setLowLatencyStatus(ll_status_before);
                ll_status_before = 0;
            }
        }

        /// <summary>
        /// Runs on the UI thread at the end of a run: shows the result window with its taskbar
        /// entry, then hides this form and closes it. Closing raises doCalib_FormClosing, which
        /// aborts both worker threads; the routine that invoked this breaks out of its loop right
        /// after the Invoke.
        /// </summary>
        private void closeThisForm()
        {
            resultCalib resForm = new resultCalib();
            resForm.ShowInTaskbar = true;
            resForm.Visible = true;

            this.Visible = false;
            this.ShowInTaskbar = false;

            this.Close();
        }

        #endregion

        #region Calib process

        /// <summary>
        /// Default routine, used for every projector type the other four routines do not claim. The
        /// loop runs one case per pass, increments status after each and stops at 5. Phases 1 to 3
        /// check swGamma and swColor themselves; when a part is off they log a skip and add its
        /// step count so the bar still fills. mainCtrl holds all the data: log_before and log_after
        /// for the 15 log patches, measureVal_G* for gamma and measureVal_C* for the four colour
        /// levels.
        /// </summary>
        private void DoCalib()
        {
            double ret;
            string log_message;

            // Each delegate binds one UI method so the worker can hand it to this.Invoke. The
            // object[] passed with each Invoke must match the delegate's parameters in count and
            // type; a mismatch fails at run time, not at compile time.
            delegateGammaLogToText delegateGammaLogToText = new delegateGammaLogToText(gammaLogToText);
            delegateColorLogToText delegateColorLogToText = new delegateColorLogToText(colorLogToText);
            delegateLogLogToText delegateLogLogToText = new delegateLogLogToText(logLogToText);
            delegateMessageToText delegateMessageToText = new delegateMessageToText(messageToText);
            delegateShowMessage delegateShowMessage = new delegateShowMessage(showMessage);
            delegateShowErrorMessage delegateShowErrorMessage = new delegateShowErrorMessage(showErrorMessage);
            delegateMeasureIt delegateMeasureIt = new delegateMeasureIt(measureIt);
            delegateCloseThisForm delegateCloseThisForm = new delegateCloseThisForm(closeThisForm);

            //now gamma correct type
            bool equal_gamma_now;
            // When the colour profile is Custom1 to Custom6, the start log prints " - " for colour
            // temperature and gamma instead of the OSD values. This flag is computed once, before
            // the loop, and is used only for that log text.
            if (Program.mainCtrl.osdName.colorProfile == "Custom1")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom2")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom3")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom4")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom5")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom6")
                equal_gamma_now = true;
            else
                equal_gamma_now = false;


            // One pass per phase. status is a field shared with the paint handlers, which read it
            // to choose what to draw, so the progress box follows each phase as soon as status is
            // incremented.
            while (true)
            {
                switch (status)
                {
                    // Phase 0 logs a header with the start time and the picture settings. Then, if
                    // gamma or colour is on, it measures the 15 log patches before anything on the
                    // projector is changed by the calibration.
                    case 0:
                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Start Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n start time :";
                        // DateTime.Now is formatted as year/month/day and 24-hour time. In .NET
                        // custom formats, "/" and ":" are replaced by the current culture's date
                        // and time separators.
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n  Picture Mode\t: ";
                        log_message += Program.mainCtrl.osdName.pictureMode;
                        log_message += "\r\n  Color Profile\t: ";
                        log_message += Program.mainCtrl.osdName.colorProfile;
                        log_message += "\r\n  Color Temp.\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.colorTemp;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n  Gamma \t\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.gamma;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n\r\n  Serial No. \t: ";
                        // serial_number is indexed by current_num, the projector this run works
                        // on. saveCalibMessage uses the same entry to name the log file.
                        log_message += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        // On these types the routine waits START_WAIT_TIME and sends setBypass
                        // before measuring. The same list gets resetDDR at the end of phase 2, and
                        // resetDDR plus resetBypass when status reaches 5.
                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                        {
                            Thread.Sleep(START_WAIT_TIME);
                            Program.mainCtrl.setBypass();
                        }


                        // The 15 before-patches are measured only when at least one of gamma and
                        // colour is on. Otherwise a single step is counted against a maximum of 1,
                        // so the bar reads 100 % and the loop goes straight on to phase 1.
                        if (Program.mainCtrl.swGamma || Program.mainCtrl.swColor)
                        {

                            log_message = "\r\n\r\n >>>> Log before calibration \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep = 0;

                            // A running adjust pattern is switched off before the SAX pattern is
                            // set. The showMessage call after it ends the whole run if
                            // mainCtrl.process_type has become non-zero.
                            if (Program.mainCtrl.OnDDAdjustPattern)
                            {
                                Program.mainCtrl.setAdjustPattern(0);
                                this.Invoke(delegateShowMessage);
                            }

                            // The source type picks the arguments of setSaxPattern. 2D sources, HD
                            // or 4K at 60 or 24 Hz, use 0; 3D 24 Hz uses 2; 3D 60 Hz uses 4; each
                            // of these passes true. Any other source gets 0 with false. Phase 4
                            // repeats the same mapping so both logs use the same pattern.
                            if (Program.mainCtrl.source_type == AppControl.SourceType._2D60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D24Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K24Hz)
                            {
                                Program.mainCtrl.setSaxPattern(0, true);
                            }
                            else if (Program.mainCtrl.source_type == AppControl.SourceType._3D24Hz)
                            {
                                Program.mainCtrl.setSaxPattern(2, true);
                            }
                            else if (Program.mainCtrl.source_type == AppControl.SourceType._3D60Hz)
                            {
                                Program.mainCtrl.setSaxPattern(4, true);
                            }
                            else
                            {
                                Program.mainCtrl.setSaxPattern(0, false);
                            }
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // setToCompatible comes before the patch readings and setToCEDIA after
                            // them. The measuring blocks in these routines are bracketed by this
                            // pair, and the end-of-run and abort paths call setToCEDIA again.
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });


                            // Fifteen patches, numbered as logLogToText labels them.
                            // logCalib(step) shows the patch and returns the double that is handed
                            // to getValue as its first argument.
                            for (int step = 0; step < 15; step++)
                            {
                                ret = Program.mainCtrl.logCalib(step);
                                this.Invoke(delegateShowMessage);

                                Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                // -1 in Y_val marks a failed reading. It has to be tested before
                                // the clamping below, which would turn it into 0 and hide it.
                                // showErrorMessage then runs synchronously on the UI thread.
                                if (-1 == Program.mainCtrl.Y_val)
                                {
                                    this.Invoke(delegateShowErrorMessage);
                                }

                                // Negative readings are clamped to 0 so they cannot produce
                                // negative stored values or negative chromaticity sums in the log.
                                if (Program.mainCtrl.X_val < 0)
                                    Program.mainCtrl.X_val = 0;
                                if (Program.mainCtrl.Y_val < 0)
                                    Program.mainCtrl.Y_val = 0;
                                if (Program.mainCtrl.Z_val < 0)
                                    Program.mainCtrl.Z_val = 0;

                                // Raw readings are divided by 1000 before storing, so an X_val of
                                // 2500 becomes 2.5. Row 0 holds X, row 1 holds Y and row 2 holds
                                // Z, with one column per patch.
                                Program.mainCtrl.log_before[0,
                                        step] = Program.mainCtrl.X_val / 1000.0;

                                Program.mainCtrl.log_before[1,
                                        step] = Program.mainCtrl.Y_val / 1000.0;

                                Program.mainCtrl.log_before[2,
                                        step] = Program.mainCtrl.Z_val / 1000.0;
                                // The logged values are read back from the array, so the log shows
                                // exactly what was stored.
                                this.Invoke(delegateLogLogToText, new object[] { step,
                                        Program.mainCtrl.log_before[0, step],
                                        Program.mainCtrl.log_before[1, step],
                                        Program.mainCtrl.log_before[2, step]
                                 });

                                // One step per patch, reaching the phase-0 maximum of 15 after the
                                // last one.
                                cntStep++;
                            }


                            // CEDIA mode goes back on and the SAX pattern off, each followed by a
                            // showMessage check.
                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            
                            Program.mainCtrl.setSaxPattern(0, false);
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            // Nothing is measured. One step against a maximum of 1 fills the bar.
                            cntStep++;
                        }

                        break;
                    // Phase 1: when gamma is on, startCalib prepares the projector and returns the
                    // step count, and then red, green and blue are each measured stepGamma times.
                    case 1:
                        if (Program.mainCtrl.swGamma)
                        {
                            //Data measure
                            log_message = "\r\n\r\n >>>> Gamma Calibration \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep = 0;

                            Thread.Sleep(500);
                            // The returned count replaces the value set by doCalib_Load.
                            // progress_Paint's maximum of stepGamma * 3 follows it while the phase
                            // runs, and the loops below run to this count.
                            stepGamma = Program.mainCtrl.startCalib();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = String.Format("\r\n gamma step : {0, 0:D2}\r\n", stepGamma);
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // Colours run in the order 0 red, 1 green, 2 blue, each preceded by
                            // its own heading in the log.
                            for (int color = 0; color < 3; color++)
                            {
                                if (color == 0)
                                {
                                    log_message = "\r\n <  Start Red  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else if (color == 1)
                                {
                                    log_message = "\r\n <  Start Green  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else
                                {
                                    log_message = "\r\n <  Start Blue  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }

                                // gammaCalib(color, step) shows one gamma patch and returns the
                                // value passed to getValue.
                                for (int step = 0; step < stepGamma; step++)
                                {
                                    ret = Program.mainCtrl.gammaCalib(color, step);
                                    this.Invoke(delegateShowMessage);

                                    Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }

                                    if (Program.mainCtrl.X_val < 0)
                                        Program.mainCtrl.X_val = 0;
                                    if (Program.mainCtrl.Y_val < 0)
                                        Program.mainCtrl.Y_val = 0;
                                    if (Program.mainCtrl.Z_val < 0)
                                        Program.mainCtrl.Z_val = 0;

                                    // Picks which channel is kept for each colour. With getValType
                                    // set, red keeps X, green keeps Y and blue keeps Z; otherwise
                                    // every colour keeps Y. Either way the value is divided by
                                    // 1000, so an X_val of 480 for red becomes 0.48.
                                    switch (color)
                                    {
                                        case 0:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.X_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        case 1:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        case 2:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Z_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        default:
                                            break;
                                    }

                                    // Reads back the value just stored for the current colour, so
                                    // the log line shows the stored figure.
                                    double get_value;
                                    switch (color)
                                    {
                                        case 0:
                                            get_value = Program.mainCtrl.measureVal_GR[step];
                                            break;
                                        case 1:
                                            get_value = Program.mainCtrl.measureVal_GG[step];
                                            break;
                                        case 2:
                                            get_value = Program.mainCtrl.measureVal_GB[step];
                                            break;
                                        default:
                                            get_value = 0;
                                            break;
                                    }
                                    this.Invoke(delegateGammaLogToText, new object[] { color, step, get_value });

                                    // One step per reading, reaching stepGamma * 3 after the last
                                    // blue step.
                                    cntStep++;
                                }

                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Gamma \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // Skipping adds the whole phase's count, so the bar jumps to 100 % for
                            // this phase. stepGamma here is still the value from doCalib_Load,
                            // because startCalib is called only when gamma is on.
                            cntStep += (stepGamma * 3);
                        }
                        break;
                    // Phase 2: when colour is on, measures the four colour levels, logged as
                    // White, Red, Green and Blue. stopCalib then runs whether or not colour was
                    // measured.
                    case 2:

                        if (Program.mainCtrl.swColor)
                        {
                            log_message = "\r\n\r\n >>>> Color Calibration \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep = 0;

                            Thread.Sleep(500);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // COLOR_MEASUREVAL is printed in hex with at least two digits, so 200
                            // prints as 0xC8.
                            log_message = String.Format("\r\n color signal level : 0x{0, 0:X2}\r\n", Program.mainCtrl.COLOR_MEASUREVAL);
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n <  Start Color  >\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });


                            // colorCalib(step) shows level step and returns the value for
                            // getValue. The results go into measureVal_CX, CY and CZ at the same
                            // index, divided by 1000.
                            for (int step = 0; step < 4; step++)
                            {
                                ret = Program.mainCtrl.colorCalib(step);
                                this.Invoke(delegateShowMessage);

                                Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                if (-1 == Program.mainCtrl.Y_val)
                                {
                                    this.Invoke(delegateShowErrorMessage);
                                }

                                if (Program.mainCtrl.X_val < 0)
                                    Program.mainCtrl.X_val = 0;
                                if (Program.mainCtrl.Y_val < 0)
                                    Program.mainCtrl.Y_val = 0;
                                if (Program.mainCtrl.Z_val < 0)
                                    Program.mainCtrl.Z_val = 0;

                                Program.mainCtrl.measureVal_CX[step] = Program.mainCtrl.X_val / 1000.0;
                                Program.mainCtrl.measureVal_CY[step] = Program.mainCtrl.Y_val / 1000.0;
                                Program.mainCtrl.measureVal_CZ[step] = Program.mainCtrl.Z_val / 1000.0;
                                this.Invoke(delegateColorLogToText, new object[] { step, Program.mainCtrl.measureVal_CX[step], Program.mainCtrl.measureVal_CY[step], Program.mainCtrl.measureVal_CZ[step] });

                                cntStep++;
                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Color \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // The four levels are counted as done so the bar reaches its maximum
                            // of 4.
                            cntStep += 4;
                        }

                        // stopCalib runs here whether colour was measured or skipped, followed by
                        // a showMessage check.
                        Program.mainCtrl.stopCalib();
                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        // These types also get resetDDR here, once all measuring for the run is
                        // over.
                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                        {
                            Program.mainCtrl.resetDDR();
                        }

                        break;

                    // Phase 3 turns the measurements into correction data and sends it. The gamma
                    // part makes P1 data per colour and writes 32 LUT blocks per colour in
                    // compatible mode. The colour part makes M2 data, reads two matrices, makes M0
                    // data and writes two matrices. Each part counts its steps, or adds its
                    // constant when it is off.
                    case 3:
                        // Both parts add to the same counter, so when both run the phase ends at
                        // 99 + 6 = 105.
                        cntStep = 0;

                        if (Program.mainCtrl.swGamma)
                        {
                            //make data
                            log_message = "\r\n\r\n >>>> Gamma Calculation \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Thread.Sleep(500);

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // One makeP1Data per colour, 0 red to 2 blue, each logged as "**".
                            for (int color = 0; color < 3; color++)
                            {
                                Program.mainCtrl.makeP1Data(color);
                                cntStep++;

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n\r\n >>>> Send gamma data to projector \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // Switches to compatible mode for the transfer, and back to CEDIA once
                            // all 96 block writes are done.
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);

                            Program.mainCtrl.sendN_Comp();
                            log_message = " >>>>\r\n";

                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // 3 colours × 32 blocks = 96 writes, each followed by a showMessage
                            // check and one progress step, with "**" after each colour.
                            for (int color = 0; color < 3; color++)
                            {
                                for (int step = 0; step < (int)T_CODE_SPAN.MEAS; step++)
                                {
                                    // The lock keeps an abort from the UI thread, which takes the
                                    // same lock, from landing in the middle of one LUT write.
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.writeEachLutToSAX(2, false, color, step);
                                    }
                                    this.Invoke(delegateShowMessage);

                                    cntStep++;
                                }

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            // Adds the 99 gamma steps at once when gamma is off.
                            cntStep += GAMMA_CALC_STEP;
                        }

                        if (Program.mainCtrl.swColor)
                        {
                            //make data
                            log_message = "\r\n\r\n >>>> Color Calculation \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Thread.Sleep(500);

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // The sequence is makeM2Data, readMatrixFromSAX(2, true),
                            // readMatrixFromSAX(1, false) and makeM0Data. Each counts one step and
                            // prints "**", and the three projector calls are each followed by a
                            // showMessage check.
                            Program.mainCtrl.makeM2Data();
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            
                            Program.mainCtrl.readMatrixFromSAX(2, true);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.readMatrixFromSAX(1, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.makeM0Data();
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            //send
                            log_message = "\r\n\r\n >>>> Send color data to projector \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Thread.Sleep(500);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // writeMatrixToSAX with 2 and then 0, bringing the colour part to six
                            // steps.
                            Program.mainCtrl.writeMatrixToSAX(2, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            
                            Program.mainCtrl.writeMatrixToSAX(0, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            // Adds the six colour steps at once when colour is off.
                            cntStep += COLOR_CALC_STEP;
                        }

                        break;

                    // Phase 4 measures the 15 log patches again into log_after after a long wait.
                    // It uses the same source-based pattern and the same compatible/CEDIA bracket
                    // as phase 0, and then prints the finish banner. It runs even when both gamma
                    // and colour are off.
                    case 4:
                        //check status after
                        log_message = "\r\n\r\n >>>> Log after calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(60 * 1000);    // after 60 sec

                        if (Program.mainCtrl.source_type == AppControl.SourceType._2D60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D24Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K24Hz)
                        {
                            Program.mainCtrl.setSaxPattern(0, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else if (Program.mainCtrl.source_type == AppControl.SourceType._3D24Hz)
                        {
                            Program.mainCtrl.setSaxPattern(2, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else if (Program.mainCtrl.source_type == AppControl.SourceType._3D60Hz)
                        {
                            Program.mainCtrl.setSaxPattern(4, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else
                        {
                            Program.mainCtrl.setSaxPattern(0, false);
                            this.Invoke(delegateShowMessage);
                        }

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        Program.mainCtrl.setToCompatible();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message }); 

                        // Same 15 patches and the same scaling as the before-log, so log_before
                        // and log_after line up column by column.
                        for (int step = 0; step < 15; step++)
                        {
                            ret = Program.mainCtrl.logCalib(step);
                            this.Invoke(delegateShowMessage);

                            Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                            if (-1 == Program.mainCtrl.Y_val)
                            {
                                this.Invoke(delegateShowErrorMessage);
                            }

                            if (Program.mainCtrl.X_val < 0)
                                Program.mainCtrl.X_val = 0;
                            if (Program.mainCtrl.Y_val < 0)
                                Program.mainCtrl.Y_val = 0;
                            if (Program.mainCtrl.Z_val < 0)
                                Program.mainCtrl.Z_val = 0;

                            Program.mainCtrl.log_after[0,
                                    step] = Program.mainCtrl.X_val / 1000.0;

                            Program.mainCtrl.log_after[1,
                                    step] = Program.mainCtrl.Y_val / 1000.0;

                            Program.mainCtrl.log_after[2,
                                    step] = Program.mainCtrl.Z_val / 1000.0;

                            this.Invoke(delegateLogLogToText, new object[] { step,
                                    Program.mainCtrl.log_after[0, step],
                                    Program.mainCtrl.log_after[1, step],
                                    Program.mainCtrl.log_after[2, step]
                            });
                            cntStep++;
                        }

                        Program.mainCtrl.setToCEDIA();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        
                        // The SAX pattern is switched off after the after-log, with a showMessage
                        // check.
                        Program.mainCtrl.setSaxPattern(0, false);
                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n\r\n finish time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Finish Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        break;
                    default:
                        break;
                }

                // Advances to the next phase after each case, whether the case did its work or
                // skipped it.
                status++;

                //complete calibration
                if (status == 5)
                {
                    // Status 5 uses a maximum of 1, so setting the count to 1 makes the bar read
                    // 100 % while the form closes.
                    cntStep = 1;

                    // A one-second pause before the final DDR and bypass resets and before the
                    // result window opens.
                    Thread.Sleep(1000);
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        Program.mainCtrl.resetDDR();
                        Program.mainCtrl.resetBypass();
                    }
                    // Opens the result window on the UI thread; the break below ends the loop and
                    // with it the worker thread.
                    this.Invoke(delegateCloseThisForm);
                    break;
                }

            }
        }

        /// <summary>
        /// Calibration for ZEUS
        /// </summary>
        private void DoCalib_ZEUS()
        {
            // Differs from DoCalib in several phases. Phase 0 always waits and sends setBypass,
            // turns low latency and command status off, sets the calibration flag register, saves
            // the test pattern and dynamic control, and sets the M2 calculation type. Phase 1
            // always calls startCalib. Phase 2 measures four colour levels at each of four LD
            // current steps and computes, writes and saves colour data each time. Phase 3 handles
            // gamma only, and phase 4 undoes the phase-0 changes.
            double ret;
            string log_message;

            delegateGammaLogToText delegateGammaLogToText = new delegateGammaLogToText(gammaLogToText);
            delegateColorLogToText delegateColorLogToText = new delegateColorLogToText(colorLogToText);
            delegateLogLogToText delegateLogLogToText = new delegateLogLogToText(logLogToText);
            delegateMessageToText delegateMessageToText = new delegateMessageToText(messageToText);
            delegateShowMessage delegateShowMessage = new delegateShowMessage(showMessage);
            delegateShowErrorMessage delegateShowErrorMessage = new delegateShowErrorMessage(showErrorMessage);
            delegateMeasureIt delegateMeasureIt = new delegateMeasureIt(measureIt);
            delegateCloseThisForm delegateCloseThisForm = new delegateCloseThisForm(closeThisForm);

            //now gamma correct type
            bool equal_gamma_now;
            if (Program.mainCtrl.osdName.colorProfile == "Custom1")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom2")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom3")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom4")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom5")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom6")
                equal_gamma_now = true;
            else
                equal_gamma_now = false;


            while (true)
            {
                switch (status)
                {
                    case 0:
                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Start Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n start time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n  Picture Mode\t: ";
                        log_message += Program.mainCtrl.osdName.pictureMode;
                        log_message += "\r\n  Color Profile\t: ";
                        log_message += Program.mainCtrl.osdName.colorProfile;
                        log_message += "\r\n  Color Temp.\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.colorTemp;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n  Gamma \t\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.gamma;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n\r\n  Serial No. \t: ";
                        log_message += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        // ZEUS always waits START_WAIT_TIME and sends setBypass, with no type
                        // check.
                        Thread.Sleep(START_WAIT_TIME);
                        Program.mainCtrl.setBypass();

                        //取得
                        if (Program.mainCtrl.adjParam.lowLatency != null && System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lowLatency) == "1")
                        {
                            // Low latency counts as on when adjParam.lowLatency decodes as ASCII
                            // to exactly "1"; a null array skips the whole block and leaves
                            // ll_status_before at 0.
                            ll_status_before = 1;
                            // Low latency goes off first. After a 3 s pause the command status is
                            // read and, if it is non-zero, switched off as well. restoreLowLatency
                            // later undoes the two in reverse order.
                            Program.mainCtrl.setLowLatencyStatus(0);
                            System.Threading.Thread.Sleep(3000);

                            Program.mainCtrl.getCMDStatus(out cmd_status_before);
                            if (cmd_status_before != 0)
                            {
                                Program.mainCtrl.setCMDStatus(0);
                            }
                        }

                        // 50 ms pauses separate the register accesses that follow: the calibration
                        // flag register is set to 1 and the current test pattern is read back.
                        System.Threading.Thread.Sleep(50);

                        // VP_CALIB_FLAG register
                        Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x01, true);

                        System.Threading.Thread.Sleep(50);

                        ushort retv;
                        Program.mainCtrl.getCMSRegister(TEST_PATTERN_ZEUS, out retv);

                        // Stored as int so -1 can mean "not saved"; every ushort value fits
                        // without clashing with it.
                        test_pattern_status_before = retv;

                        // dynamic_ctrl_status_before lives in mainCtrl, with -1 meaning nothing
                        // saved. The current state is read only when nothing is saved yet, and it
                        // is stored, with the feature switched off, only when it is non-zero. A
                        // value saved by an earlier run that was not restored is therefore kept.
                        if (-1 == Program.mainCtrl.dynamic_ctrl_status_before)
                        {
                            int retint;
                            Program.mainCtrl.getDynamicCtrlStatus(out retint);
                            if (retint != 0)
                            {
                                Program.mainCtrl.setDynamicCtrlStatus(0);
                                Program.mainCtrl.dynamic_ctrl_status_before = retint;
                            }
                        }
                        // Paired with writeCmsM2calcType(false, true) in phase 4 and in the abort
                        // paths for ZEUS.
                        Program.mainCtrl.writeCmsM2calcType(true, true);    // true:Computation  true:Projector

                        System.Threading.Thread.Sleep(50);


                        if (Program.mainCtrl.swGamma || Program.mainCtrl.swColor)
                        {

                            log_message = "\r\n\r\n >>>> Log before calibration \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep = 0;

                            if (Program.mainCtrl.OnDDAdjustPattern)
                            {
                                Program.mainCtrl.setAdjustPattern(0);
                                this.Invoke(delegateShowMessage);
                            }

                            if (Program.mainCtrl.source_type == AppControl.SourceType._2D60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D24Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K24Hz)
                            {
                                Program.mainCtrl.setSaxPattern(0, true);
                            }
                            else if (Program.mainCtrl.source_type == AppControl.SourceType._3D24Hz)
                            {
                                Program.mainCtrl.setSaxPattern(2, true);
                            }
                            else if (Program.mainCtrl.source_type == AppControl.SourceType._3D60Hz)
                            {
                                Program.mainCtrl.setSaxPattern(4, true);
                            }
                            else
                            {
                                Program.mainCtrl.setSaxPattern(0, false);
                            }
                            this.Invoke(delegateShowMessage);

                            // Two-second pause after the pattern change, before compatible mode
                            // and the first reading.
                            System.Threading.Thread.Sleep(2000);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });


                            for (int step = 0; step < 15; step++)
                            {
                                ret = Program.mainCtrl.logCalib(step);
                                this.Invoke(delegateShowMessage);

                                // 200 ms between showing each patch and reading it, a pause
                                // DoCalib does not have.
                                System.Threading.Thread.Sleep(200);

                                Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                if (-1 == Program.mainCtrl.Y_val)
                                {
                                    this.Invoke(delegateShowErrorMessage);
                                }

                                if (Program.mainCtrl.X_val < 0)
                                    Program.mainCtrl.X_val = 0;
                                if (Program.mainCtrl.Y_val < 0)
                                    Program.mainCtrl.Y_val = 0;
                                if (Program.mainCtrl.Z_val < 0)
                                    Program.mainCtrl.Z_val = 0;

                                // Same storage as DoCalib: divided by 1000, rows X, Y and Z, one
                                // column per patch.
                                Program.mainCtrl.log_before[0,
                                        step] = Program.mainCtrl.X_val / 1000.0;

                                Program.mainCtrl.log_before[1,
                                        step] = Program.mainCtrl.Y_val / 1000.0;

                                Program.mainCtrl.log_before[2,
                                        step] = Program.mainCtrl.Z_val / 1000.0;
                                this.Invoke(delegateLogLogToText, new object[] { step,
                                        Program.mainCtrl.log_before[0, step],
                                        Program.mainCtrl.log_before[1, step],
                                        Program.mainCtrl.log_before[2, step]
                                 });

                                cntStep++;
                            }


                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.setSaxPattern(0, false);
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep++;
                        }

                        break;
                    // Unlike DoCalib, startCalib runs even when gamma is off, so the skip below
                    // adds three times the count it returned.
                    case 1:
                        //Data measure
                        log_message = "\r\n\r\n >>>> Gamma Calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);
                        stepGamma = Program.mainCtrl.startCalib();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = String.Format("\r\n gamma step : {0, 0:D2}\r\n", stepGamma);
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        if (Program.mainCtrl.swGamma)
                        {
                            for (int color = 0; color < 3; color++)
                            {
                                if (color == 0)
                                {
                                    log_message = "\r\n <  Start Red  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else if (color == 1)
                                {
                                    log_message = "\r\n <  Start Green  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else
                                {
                                    log_message = "\r\n <  Start Blue  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }

                                for (int step = 0; step < stepGamma; step++)
                                {
                                    ret = Program.mainCtrl.gammaCalib(color, step);
                                    this.Invoke(delegateShowMessage);

                                    Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }

                                    if (Program.mainCtrl.X_val < 0)
                                        Program.mainCtrl.X_val = 0;
                                    if (Program.mainCtrl.Y_val < 0)
                                        Program.mainCtrl.Y_val = 0;
                                    if (Program.mainCtrl.Z_val < 0)
                                        Program.mainCtrl.Z_val = 0;

                                    switch (color)
                                    {
                                        case 0:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.X_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        case 1:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        case 2:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Z_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        default:
                                            break;
                                    }

                                    double get_value;
                                    switch (color)
                                    {
                                        case 0:
                                            get_value = Program.mainCtrl.measureVal_GR[step];
                                            break;
                                        case 1:
                                            get_value = Program.mainCtrl.measureVal_GG[step];
                                            break;
                                        case 2:
                                            get_value = Program.mainCtrl.measureVal_GB[step];
                                            break;
                                        default:
                                            get_value = 0;
                                            break;
                                    }
                                    this.Invoke(delegateGammaLogToText, new object[] { color, step, get_value });

                                    cntStep++;
                                }

                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Gamma \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep += (stepGamma * 3);
                        }
                        break;
                    // Phase 2 for ZEUS runs four LD current passes. Each pass measures four colour
                    // levels, computes M2 and M0 data, writes M2 with writeM2ToSPIROM, saves the
                    // result and seeds white balance. At 4 + 4 + 1 + 1 steps per pass, the phase
                    // reaches 40.
                    case 2:

                        //Data measure
                        log_message = "\r\n\r\n >>>> Color Calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        log_message = String.Format("\r\n color signal level : 0x{0, 0:X2}\r\n", Program.mainCtrl.COLOR_MEASUREVAL);
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Program.mainCtrl.spi_m2data_reset_flag = false;

                        if (Program.mainCtrl.swColor)
                        {
                            log_message = "\r\n <  Start Color  >\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // backupM2BankZeus runs before any colour change. The ZEUS abort paths
                            // call resetM2BankZeus.
                            Program.mainCtrl.backupM2BankZeus();

                            // Lamp power is saved only when nothing is saved yet, so a value left
                            // by an earlier run is kept. A null lampPower leaves nothing saved,
                            // and the restore after the passes is then skipped.
                            if (lamp_power_status_before == -1 && Program.mainCtrl.adjParam.lampPower != null)
                            {
                                string strLampPower = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);

                                int retint = 0;
                                // The text is parsed as hexadecimal, so "A" gives 10 and "1F"
                                // gives 31. Text that does not parse is saved as 0.
                                if (!int.TryParse(strLampPower, System.Globalization.NumberStyles.AllowHexSpecifier, null, out retint))
                                {
                                    retint = 0;
                                }
                                lamp_power_status_before = retint;
                            }

                            // For the passes, lampPower is set to the single ASCII byte '1' and
                            // sent with setPctAdjParam(6). The same index 6 sends the saved value
                            // back afterwards.
                            Program.mainCtrl.adjParam.lampPower = new byte[] { 0x31 };
                            Program.mainCtrl.setPctAdjParam(6);

                            // Four passes, lampPowerNumber 0 to 3, each selected with
                            // changeLDCurrentStep; step 4 is selected after the loop.
                            for (int lampPowerNumber = 0; lampPowerNumber < 4; lampPowerNumber++)
                            {
                                log_message = "\r\n\r\n >>>> Change LD Current \r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                Program.mainCtrl.changeLDCurrentStep(lampPowerNumber, true);

                                for (int colorSignalLevel = 0; colorSignalLevel < 4; colorSignalLevel++)
                                {

                                    log_message = "\r\n\r\n >>>> Color Calibration \r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });

                                    // Compatible mode is set again before each level is shown.
                                    Program.mainCtrl.setToCompatible();

                                    ret = Program.mainCtrl.colorCalib(colorSignalLevel);
                                    this.Invoke(delegateShowMessage);

                                    Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }

                                    if (Program.mainCtrl.X_val < 0)
                                        Program.mainCtrl.X_val = 0;
                                    if (Program.mainCtrl.Y_val < 0)
                                        Program.mainCtrl.Y_val = 0;
                                    if (Program.mainCtrl.Z_val < 0)
                                        Program.mainCtrl.Z_val = 0;

                                    // The four colour arrays are indexed by level only, so each
                                    // pass overwrites the previous pass's values. makeM2Data and
                                    // saveM2DataResult run inside the pass, before the next pass
                                    // overwrites them.
                                    Program.mainCtrl.measureVal_CX[colorSignalLevel] = Program.mainCtrl.X_val / 1000.0;
                                    Program.mainCtrl.measureVal_CY[colorSignalLevel] = Program.mainCtrl.Y_val / 1000.0;
                                    Program.mainCtrl.measureVal_CZ[colorSignalLevel] = Program.mainCtrl.Z_val / 1000.0;
                                    this.Invoke(delegateColorLogToText, new object[] { colorSignalLevel,
                                        Program.mainCtrl.measureVal_CX[colorSignalLevel], 
                                        Program.mainCtrl.measureVal_CY[colorSignalLevel], 
                                        Program.mainCtrl.measureVal_CZ[colorSignalLevel] });

                                    cntStep++;
                                }


                                // Same four-step calculation as DoCalib's phase 3, run once per
                                // pass, with a showMessage check after each projector call.
                                log_message = "\r\n\r\n >>>> Color Calculation \r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Thread.Sleep(500);
                                log_message = "\r\n status  ";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.makeM2Data();
                                cntStep++;
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                Program.mainCtrl.readMatrixFromSAX(2, true);
                                this.Invoke(delegateShowMessage);
                                cntStep++;
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.readMatrixFromSAX(1, false);
                                this.Invoke(delegateShowMessage);
                                cntStep++;
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.makeM0Data();
                                this.Invoke(delegateShowMessage);
                                cntStep++;
                                log_message = "**\r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                //send
                                log_message = "\r\n\r\n >>>> Send color data to projector \r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Thread.Sleep(500);
                                log_message = " >>>>\r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                log_message = "\r\n status  ";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                // Each pass gets its own LD current value from
                                // convertLDCurrentValue: pass 0 uses 1.5, pass 1 uses 2.0, pass 2
                                // uses 1.2 and pass 3 uses 0.9. The result goes into
                                // adjParam.ldCurrent before the ROM write, so each written M2 set
                                // carries its own current.
                                int ldCurrentValue;
                                switch (lampPowerNumber)
                                {
                                    case 0:

                                        Program.mainCtrl.convertLDCurrentValue(1.5, out ldCurrentValue);
                                        break;

                                    case 1:

                                        Program.mainCtrl.convertLDCurrentValue(2.0, out ldCurrentValue);
                                        break;

                                    case 2:
                                        Program.mainCtrl.convertLDCurrentValue(1.2, out ldCurrentValue);
                                        break;

                                    case 3:
                                    default:
                                        Program.mainCtrl.convertLDCurrentValue(0.9, out ldCurrentValue);
                                        break;
                                }

                                Program.mainCtrl.adjParam.ldCurrent = ldCurrentValue;
                                // Locked so that an abort from the UI thread waits for the ROM
                                // write to finish.
                                lock (syncObject)
                                {
                                    Program.mainCtrl.writeM2ToSPIROM();
                                }

                                // saveM2DataResult receives the pass number, so each pass is saved
                                // under its own index.
                                Program.mainCtrl.saveM2DataResult(lampPowerNumber);

                                cntStep++;
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                //制御してM2データのコピー
                                int iDUT_r, iDUT_g, iDUT_b;
                                // Reads three colour sensor values for input 0; they seed the
                                // white balance of this pass's bank.
                                Program.mainCtrl.getColorSensorStatus(0, out iDUT_r, out iDUT_g, out iDUT_b);
                                int bank;
                                // Maps pass number to bank: 0 → 1, 1 → 0, 2 → 2, 3 → 3.
                                switch (lampPowerNumber)
                                {
                                    case 0:
                                        bank = 1;
                                        break;

                                    case 1:
                                        bank = 0;
                                        break;

                                    case 2:
                                        bank = 2;
                                        break;

                                    case 3:
                                    default:
                                        bank = 3;
                                        break;
                                }

                                // One setWhiteBalanceInitialValue call per channel, 0, 1 and 2 for
                                // the r, g and b values read above, all into the same bank. The
                                // three calls count as one progress step.
                                Program.mainCtrl.setWhiteBalanceInitialValue(0, bank, 0, iDUT_r);
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.setWhiteBalanceInitialValue(0, bank, 1, iDUT_g);
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.setWhiteBalanceInitialValue(0, bank, 2, iDUT_b);
                                cntStep++;

                                log_message = "**\r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                            }

                            // After the passes, LD current step 4 is selected and reloadCMSData is
                            // called before lamp power is restored.
                            log_message = "\r\n\r\n >>>> Change LD Current \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.changeLDCurrentStep(4, true);

                            Program.mainCtrl.reloadCMSData();

                            // The saved value goes back as hex text with at least one digit, so 10
                            // becomes "A". It is sent with index 6, and -1 then marks it as
                            // restored.
                            if (lamp_power_status_before != -1)
                            {
                                byte[] lampPower = new byte[1];
                                string strLampPower = String.Format("{0,0:X1}", lamp_power_status_before);
                                Program.mainCtrl.adjParam.lampPower = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                                Program.mainCtrl.setPctAdjParam(6);

                                lamp_power_status_before = -1;
                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Color \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // Skipping adds 16 measurement steps and 24 calculation, write and
                            // white-balance steps, the full 40 of the four passes.
                            cntStep += 16;
                            cntStep += 24;
                        }

                        Program.mainCtrl.stopCalib();
                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        // resetDDR always runs here on ZEUS, after stopCalib and its check.
                        Program.mainCtrl.resetDDR();
                        break;

                    // Only gamma is computed here; colour data was computed and written during
                    // each pass of phase 2.
                    case 3:
                        cntStep = 0;

                        if (Program.mainCtrl.swGamma)
                        {
                            //make data
                            log_message = "\r\n\r\n >>>> Gamma Calculation \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Thread.Sleep(500);

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            for (int color = 0; color < 3; color++)
                            {
                                Program.mainCtrl.makeP1Data(color);
                                cntStep++;

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n\r\n >>>> Send gamma data to projector \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);

                            Program.mainCtrl.sendN_Comp();
                            log_message = " >>>>\r\n";

                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            for (int color = 0; color < 3; color++)
                            {
                                for (int step = 0; step < (int)T_CODE_SPAN.MEAS; step++)
                                {
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.writeEachLutToSAX(2, false, color, step);
                                    }
                                    this.Invoke(delegateShowMessage);
                                    // A 20 ms pause between LUT block writes, which DoCalib does
                                    // not have.
                                    Thread.Sleep(20);

                                    cntStep++;
                                }

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep += GAMMA_CALC_STEP;
                        }

                        break;

                    // Phase 4 for ZEUS waits only 500 ms before the after-log. It then undoes
                    // phase 0's changes in this order: flag register to 0, test pattern, dynamic
                    // control, M2 calculation type, low latency.
                    case 4:
                        //check status after
                        log_message = "\r\n\r\n >>>> Log after calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);

                        if (Program.mainCtrl.source_type == AppControl.SourceType._2D60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D24Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K24Hz)
                        {
                            Program.mainCtrl.setSaxPattern(0, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else if (Program.mainCtrl.source_type == AppControl.SourceType._3D24Hz)
                        {
                            Program.mainCtrl.setSaxPattern(2, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else if (Program.mainCtrl.source_type == AppControl.SourceType._3D60Hz)
                        {
                            Program.mainCtrl.setSaxPattern(4, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else
                        {
                            Program.mainCtrl.setSaxPattern(0, false);
                            this.Invoke(delegateShowMessage);
                        }

                        System.Threading.Thread.Sleep(2000);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        Program.mainCtrl.setToCompatible();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });


                        for (int step = 0; step < 15; step++)
                        {
                            ret = Program.mainCtrl.logCalib(step);
                            this.Invoke(delegateShowMessage);

                            System.Threading.Thread.Sleep(200);

                            Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                            if (-1 == Program.mainCtrl.Y_val)
                            {
                                this.Invoke(delegateShowErrorMessage);
                            }

                            if (Program.mainCtrl.X_val < 0)
                                Program.mainCtrl.X_val = 0;
                            if (Program.mainCtrl.Y_val < 0)
                                Program.mainCtrl.Y_val = 0;
                            if (Program.mainCtrl.Z_val < 0)
                                Program.mainCtrl.Z_val = 0;

                            Program.mainCtrl.log_after[0,
                                    step] = Program.mainCtrl.X_val / 1000.0;

                            Program.mainCtrl.log_after[1,
                                    step] = Program.mainCtrl.Y_val / 1000.0;

                            Program.mainCtrl.log_after[2,
                                    step] = Program.mainCtrl.Z_val / 1000.0;

                            this.Invoke(delegateLogLogToText, new object[] { step,
                                    Program.mainCtrl.log_after[0, step],
                                    Program.mainCtrl.log_after[1, step],
                                    Program.mainCtrl.log_after[2, step]
                            });
                            cntStep++;
                        }

                        Program.mainCtrl.setToCEDIA();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Program.mainCtrl.setSaxPattern(0, false);

                        // VP_CALIB_FLAG register
                        Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x00, true);
                        // Restores the test pattern only when one was saved, then marks it as
                        // restored.
                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setCMSRegister(TEST_PATTERN_ZEUS, (ushort)test_pattern_status_before, true);
                            test_pattern_status_before = -1;
                        }
                        // Puts dynamic control back only if a non-zero value was saved, then marks
                        // it as restored.
                        if (-1 != Program.mainCtrl.dynamic_ctrl_status_before)
                        {
                            Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                            Program.mainCtrl.dynamic_ctrl_status_before = -1;
                        }
                        Program.mainCtrl.writeCmsM2calcType(false, true);
                        // restoreLowLatency sleeps 1 s between its two writes, on this worker
                        // thread.
                        restoreLowLatency();

                        System.Threading.Thread.Sleep(50);


                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n\r\n finish time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Finish Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        break;
                    default:
                        break;
                }

                status++;

                //complete calibration
                if (status == 5)
                {
                    cntStep = 1;

                    Thread.Sleep(1000);

                    // ZEUS always gets resetDDR and resetBypass at the end, with no type check.
                    Program.mainCtrl.resetDDR();
                    Program.mainCtrl.resetBypass();

                    this.Invoke(delegateCloseThisForm);
                    break;
                }
            }
        }

        /// <summary>
        /// Calibration for LEO CI
        /// </summary>
        private void DoCalib_LEOCI()
        {
            // Started for NX9, NX7 and NX5. Like ZEUS, it sets the calibration flag and saves the
            // test pattern. It keeps DoCalib's single-pass colour phase and the colour calculation
            // in phase 3. Before-log and gamma readings are scaled by 4, and
            // NotAutoTrans/BackAutoTrans are sent when OkVersionKai is false. On systems where
            // OkVersionKai is true, only the first before-log patch is checked for a -1 reading.
            double ret;
            string log_message;

            delegateGammaLogToText delegateGammaLogToText = new delegateGammaLogToText(gammaLogToText);
            delegateColorLogToText delegateColorLogToText = new delegateColorLogToText(colorLogToText);
            delegateLogLogToText delegateLogLogToText = new delegateLogLogToText(logLogToText);
            delegateMessageToText delegateMessageToText = new delegateMessageToText(messageToText);
            delegateShowMessage delegateShowMessage = new delegateShowMessage(showMessage);
            delegateShowErrorMessage delegateShowErrorMessage = new delegateShowErrorMessage(showErrorMessage);
            delegateMeasureIt delegateMeasureIt = new delegateMeasureIt(measureIt);
            delegateCloseThisForm delegateCloseThisForm = new delegateCloseThisForm(closeThisForm);

            //Kai System
            bool IsKaiSystem = Program.mainCtrl.OkVersionKai;

            // For ZEUS and the NX types the flag is false, so the OSD colour temperature and gamma
            // are always logged. Only other types go through the Custom profile check.
            bool equal_gamma_now;
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
            {
                equal_gamma_now = false;
            }
            else
            {
                //now gamma correct type
                if (Program.mainCtrl.osdName.colorProfile == "Custom1")
                    equal_gamma_now = true;
                else if (Program.mainCtrl.osdName.colorProfile == "Custom2")
                    equal_gamma_now = true;
                else if (Program.mainCtrl.osdName.colorProfile == "Custom3")
                    equal_gamma_now = true;
                else if (Program.mainCtrl.osdName.colorProfile == "Custom4")
                    equal_gamma_now = true;
                else if (Program.mainCtrl.osdName.colorProfile == "Custom5")
                    equal_gamma_now = true;
                else if (Program.mainCtrl.osdName.colorProfile == "Custom6")
                    equal_gamma_now = true;
                else
                    equal_gamma_now = false;
            }


            while (true)
            {
                switch (status)
                {
                    case 0:
                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Start Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n start time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n  Picture Mode\t\t: ";
                        log_message += Program.mainCtrl.osdName.pictureMode;
                        log_message += "\r\n  Color Profile\t\t: ";
                        log_message += Program.mainCtrl.osdName.colorProfile;
                        log_message += "\r\n  Color Temp.\t\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.colorTemp;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n  Gamma \t\t\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.gamma;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        // This routine also logs the gammaCalibResult OSD text.
                        log_message += "\r\n  Gamma Calib. Result\t: ";
                        log_message += Program.mainCtrl.osdName.gammaCalibResult;
                        log_message += "\r\n\r\n  Serial No. \t\t: ";
                        log_message += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                        {
                            Thread.Sleep(START_WAIT_TIME);
                            Program.mainCtrl.setBypass();
                        }

                        // 50 ms pauses separate the flag write, the test-pattern read and the
                        // calculation-type write.
                        System.Threading.Thread.Sleep(50);

                        // VP_CALIB_FLAG register
                        Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x01, true);

                        System.Threading.Thread.Sleep(50);

                        //TestPattern退避
                        ushort retv;
                        Program.mainCtrl.getCMSRegister(TEST_PATTERN_ZEUS, out retv);

                        test_pattern_status_before = retv;


                        // For the NX types without OkVersionKai, NotAutoTrans is sent here and
                        // BackAutoTrans in phase 4. The abort paths for these types send
                        // BackAutoTrans either way.
                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                        {
                            if (false == Program.mainCtrl.OkVersionKai)
                            {
                                Program.mainCtrl.NotAutoTrans();
                            }
                        }

                        Program.mainCtrl.writeCmsM2calcType(true, true);    // true:Computation  true:Projector

                        System.Threading.Thread.Sleep(50);

                        //取得
                        if (Program.mainCtrl.adjParam.lowLatency != null && System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lowLatency) == "1")
                        {
                            // Low latency is switched off here after the calculation type is set,
                            // later than in the ZEUS routine; otherwise it works the same way.
                            ll_status_before = 1;
                            Program.mainCtrl.setLowLatencyStatus(0);
                            System.Threading.Thread.Sleep(3000);

                            Program.mainCtrl.getCMDStatus(out cmd_status_before);
                            if (cmd_status_before != 0)
                            {
                                Program.mainCtrl.setCMDStatus(0);
                            }
                        }

                        if (Program.mainCtrl.swGamma || Program.mainCtrl.swColor)
                        {
                            log_message = "\r\n\r\n >>>> Log before calibration \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep = 0;

                            if (Program.mainCtrl.OnDDAdjustPattern)
                            {
                                Program.mainCtrl.setAdjustPattern(0);
                                this.Invoke(delegateShowMessage);
                            }

                            if (Program.mainCtrl.source_type == AppControl.SourceType._2D60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D24Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K24Hz)
                            {
                                Program.mainCtrl.setSaxPattern(0, true);
                            }
                            else if (Program.mainCtrl.source_type == AppControl.SourceType._3D24Hz)
                            {
                                Program.mainCtrl.setSaxPattern(2, true);
                            }
                            else if (Program.mainCtrl.source_type == AppControl.SourceType._3D60Hz)
                            {
                                Program.mainCtrl.setSaxPattern(4, true);
                            }
                            else
                            {
                                Program.mainCtrl.setSaxPattern(0, false);
                            }
                            this.Invoke(delegateShowMessage);

                            System.Threading.Thread.Sleep(2000);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });


                            for (int step = 0; step < 15; step++)
                            {
                                ret = Program.mainCtrl.logCalib(step);
                                this.Invoke(delegateShowMessage);

                                System.Threading.Thread.Sleep(200);

                                Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                //Kai
                                if (IsKaiSystem)
                                {
                                    // With IsKaiSystem, only the first patch is checked for a -1
                                    // reading; otherwise every patch is checked.
                                    if (step == 0)
                                    {
                                        if (-1 == Program.mainCtrl.Y_val)
                                        {
                                            this.Invoke(delegateShowErrorMessage);
                                        }
                                    }
                                }
                                else
                                {
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }
                                }

                                // The clamping still runs after the check, so an unchecked -1 on a
                                // Kai system is stored as 0.
                                if (Program.mainCtrl.X_val < 0)
                                    Program.mainCtrl.X_val = 0;
                                if (Program.mainCtrl.Y_val < 0)
                                    Program.mainCtrl.Y_val = 0;
                                if (Program.mainCtrl.Z_val < 0)
                                    Program.mainCtrl.Z_val = 0;

                                // Before-log values are multiplied by 4 after the division by
                                // 1000, so an X_val of 250 is stored as 1.0. The after-log in
                                // phase 4 is stored without this factor.
                                Program.mainCtrl.log_before[0,
                                        step] = (Program.mainCtrl.X_val / 1000.0) * 4.0;

                                Program.mainCtrl.log_before[1,
                                        step] = (Program.mainCtrl.Y_val / 1000.0) * 4.0;

                                Program.mainCtrl.log_before[2,
                                        step] = (Program.mainCtrl.Z_val / 1000.0) * 4.0;
                                this.Invoke(delegateLogLogToText, new object[] { step,
                                        Program.mainCtrl.log_before[0, step],
                                        Program.mainCtrl.log_before[1, step],
                                        Program.mainCtrl.log_before[2, step]
                                 });

                                cntStep++;
                            }


                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // Compatible mode and setSaxPatternLevel(0, 0, 0) come before the SAX
                            // pattern is switched off.
                            Program.mainCtrl.setToCompatible();
                            Program.mainCtrl.setSaxPatternLevel(0, 0, 0);   // parameter not change

                            Program.mainCtrl.setSaxPattern(0, false);
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep++;
                        }

                        break;
                    case 1:
                        //Data measure
                        log_message = "\r\n\r\n >>>> Gamma Calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);
                        stepGamma = Program.mainCtrl.startCalib();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = String.Format("\r\n gamma step : {0, 0:D2}\r\n", stepGamma);
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        if (Program.mainCtrl.swGamma)
                        {
                            for (int color = 0; color < 3; color++)
                            {
                                if (color == 0)
                                {
                                    log_message = "\r\n <  Start Red  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else if (color == 1)
                                {
                                    log_message = "\r\n <  Start Green  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else
                                {
                                    log_message = "\r\n <  Start Blue  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }

                                for (int step = 0; step < stepGamma; step++)
                                {
                                    ret = Program.mainCtrl.gammaCalib(color, step);
                                    this.Invoke(delegateShowMessage);

                                    // 10 ms between showing a gamma patch and reading it.
                                    Thread.Sleep(MEASURE_WAIT_TIME);

                                    Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                    //Kai
                                    if (!IsKaiSystem)
                                    {
                                        // Gamma readings are checked for -1 only when IsKaiSystem
                                        // is false; on Kai systems none of them is checked.
                                        if (-1 == Program.mainCtrl.Y_val)
                                        {
                                            this.Invoke(delegateShowErrorMessage);
                                        }
                                    }

                                    if (Program.mainCtrl.X_val < 0)
                                        Program.mainCtrl.X_val = 0;
                                    if (Program.mainCtrl.Y_val < 0)
                                        Program.mainCtrl.Y_val = 0;
                                    if (Program.mainCtrl.Z_val < 0)
                                        Program.mainCtrl.Z_val = 0;

                                    switch (color)
                                    {
                                        case 0:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.X_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.Y_val / 1000.0;
                                            // Gamma readings are scaled by 4 too, so a Y_val of
                                            // 150 gives 0.15 × 4 = 0.6.
                                            Program.mainCtrl.measureVal_GR[step] *= 4.0;
                                            break;
                                        case 1:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            Program.mainCtrl.measureVal_GG[step] *= 4.0;
                                            break;
                                        case 2:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Z_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Y_val / 1000.0;
                                            Program.mainCtrl.measureVal_GB[step] *= 4.0;
                                            break;
                                        default:
                                            break;
                                    }

                                    double get_value;
                                    switch (color)
                                    {
                                        case 0:
                                            get_value = Program.mainCtrl.measureVal_GR[step];
                                            break;
                                        case 1:
                                            get_value = Program.mainCtrl.measureVal_GG[step];
                                            break;
                                        case 2:
                                            get_value = Program.mainCtrl.measureVal_GB[step];
                                            break;
                                        default:
                                            get_value = 0;
                                            break;
                                    }
                                    this.Invoke(delegateGammaLogToText, new object[] { color, step, get_value });

                                    cntStep++;
                                }

                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Gamma \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep += (stepGamma * 3);
                        }
                        break;
                    case 2:

                        //Data measure
                        log_message = "\r\n\r\n >>>> Color Calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        log_message = String.Format("\r\n color signal level : 0x{0, 0:X2}\r\n", Program.mainCtrl.COLOR_MEASUREVAL);
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        if (Program.mainCtrl.swColor)
                        {
                            log_message = "\r\n <  Start Color  >\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            //最後のレンズのアパーチャが7になっているので、それを戻す
                            //レンズ絞り0
                            if (Program.mainCtrl.OkVersionKai)
                            {
                                // The lens aperture is handled only with OkVersionKai and when the
                                // first byte of gammaCalibResult is ASCII '1'.
                                if (Program.mainCtrl.adjParam.gammaCalibResult[0] == 0x31)
                                {
                                    //レンズ絞り取得
                                    if (Program.mainCtrl.adjParam.lensAperture != null)
                                    {
                                        log_message = " Lens Aperture => 0 \r\n";
                                        this.Invoke(delegateMessageToText, new object[] { log_message });

                                        // If neither of the first two aperture bytes is ASCII '0',
                                        // the current array is kept in aperture_before and a
                                        // four-byte "0000" array is sent with setPctAdjParam(5).
                                        // showErrorMessage and the back button send
                                        // aperture_before back for the NX types.
                                        if (Program.mainCtrl.adjParam.lensAperture[0] != 0x30 && Program.mainCtrl.adjParam.lensAperture[1] != 0x30)
                                        {
                                            Program.mainCtrl.aperture_before = Program.mainCtrl.adjParam.lensAperture;

                                            byte[] lensAperture = new byte[] { 0x30, 0x30, 0x30, 0x30 };
                                            Program.mainCtrl.adjParam.lensAperture = lensAperture;
                                            Program.mainCtrl.setPctAdjParam(5);
                                        }
                                    }
                                }
                            }

                            for (int step = 0; step < 4; step++)
                            {
                                ret = Program.mainCtrl.colorCalib(step);
                                this.Invoke(delegateShowMessage);

                                // 10 ms between showing a level and reading it; on Kai systems the
                                // -1 check below is skipped.
                                Thread.Sleep(MEASURE_WAIT_TIME);

                                Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                //Kai
                                if (!IsKaiSystem)
                                {
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }
                                }

                                if (Program.mainCtrl.X_val < 0)
                                    Program.mainCtrl.X_val = 0;
                                if (Program.mainCtrl.Y_val < 0)
                                    Program.mainCtrl.Y_val = 0;
                                if (Program.mainCtrl.Z_val < 0)
                                    Program.mainCtrl.Z_val = 0;

                                Program.mainCtrl.measureVal_CX[step] = Program.mainCtrl.X_val / 1000.0;
                                Program.mainCtrl.measureVal_CY[step] = Program.mainCtrl.Y_val / 1000.0;
                                Program.mainCtrl.measureVal_CZ[step] = Program.mainCtrl.Z_val / 1000.0;
                                this.Invoke(delegateColorLogToText, new object[] { step, Program.mainCtrl.measureVal_CX[step], Program.mainCtrl.measureVal_CY[step], Program.mainCtrl.measureVal_CZ[step] });

                                cntStep++;
                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Color \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // Same four skipped levels as DoCalib, matching the phase-2 maximum of
                            // 4 for these types.
                            cntStep += 4;
                        }

                        Program.mainCtrl.stopCalib();
                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                        {
                            Program.mainCtrl.resetDDR();
                        }
                        break;

                    // Phase 3 computes gamma and colour as DoCalib does, with a 20 ms pause after
                    // each LUT block.
                    case 3:
                        cntStep = 0;

                        if (Program.mainCtrl.swGamma)
                        {
                            //make data
                            log_message = "\r\n\r\n >>>> Gamma Calculation \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Thread.Sleep(500);

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            for (int color = 0; color < 3; color++)
                            {
                                Program.mainCtrl.makeP1Data(color);
                                cntStep++;

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n\r\n >>>> Send gamma data to projector \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);

                            Program.mainCtrl.sendN_Comp();
                            log_message = " >>>>\r\n";

                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            for (int color = 0; color < 3; color++)
                            {
                                for (int step = 0; step < (int)T_CODE_SPAN.MEAS; step++)
                                {
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.writeEachLutToSAX(2, false, color, step);
                                    }
                                    this.Invoke(delegateShowMessage);
                                    Thread.Sleep(20);

                                    cntStep++;
                                }

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep += GAMMA_CALC_STEP;
                        }

                        if (Program.mainCtrl.swColor)
                        {
                            //make data
                            log_message = "\r\n\r\n >>>> Color Calculation \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Thread.Sleep(500);

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.makeM2Data();
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            
                            Program.mainCtrl.readMatrixFromSAX(2, true);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            
                            Program.mainCtrl.readMatrixFromSAX(1, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.makeM0Data();
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            //send
                            log_message = "\r\n\r\n >>>> Send color data to projector \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Thread.Sleep(500);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.writeMatrixToSAX(2, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.writeMatrixToSAX(0, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep += COLOR_CALC_STEP;
                        }

                        break;

                    case 4:
                        //check status after
                        log_message = "\r\n\r\n >>>> Log after calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        // The 60 s wait applies only to ZEUS; other types wait 500 ms before the
                        // after-log.
                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                        {
                            Thread.Sleep(60 * 1000);    // after 60 sec
                        }
                        else
                        {
                            Thread.Sleep(500);
                        }

                        if (Program.mainCtrl.source_type == AppControl.SourceType._2D60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D24Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K60Hz
                                || Program.mainCtrl.source_type == AppControl.SourceType._2D4K24Hz)
                        {
                            Program.mainCtrl.setSaxPattern(0, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else if (Program.mainCtrl.source_type == AppControl.SourceType._3D24Hz)
                        {
                            Program.mainCtrl.setSaxPattern(2, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else if (Program.mainCtrl.source_type == AppControl.SourceType._3D60Hz)
                        {
                            Program.mainCtrl.setSaxPattern(4, true);
                            this.Invoke(delegateShowMessage);
                        }
                        else
                        {
                            Program.mainCtrl.setSaxPattern(0, false);
                            this.Invoke(delegateShowMessage);
                        }

                        System.Threading.Thread.Sleep(2000);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        Program.mainCtrl.setToCompatible();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });


                        for (int step = 0; step < 15; step++)
                        {
                            ret = Program.mainCtrl.logCalib(step);
                            this.Invoke(delegateShowMessage);

                            System.Threading.Thread.Sleep(200);

                            Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                            //Kai
                            if (!IsKaiSystem)
                            {
                                if (-1 == Program.mainCtrl.Y_val)
                                {
                                    this.Invoke(delegateShowErrorMessage);
                                }
                            }

                            if (Program.mainCtrl.X_val < 0)
                                Program.mainCtrl.X_val = 0;
                            if (Program.mainCtrl.Y_val < 0)
                                Program.mainCtrl.Y_val = 0;
                            if (Program.mainCtrl.Z_val < 0)
                                Program.mainCtrl.Z_val = 0;

                            Program.mainCtrl.log_after[0,
                                    step] = Program.mainCtrl.X_val / 1000.0;

                            Program.mainCtrl.log_after[1,
                                    step] = Program.mainCtrl.Y_val / 1000.0;

                            Program.mainCtrl.log_after[2,
                                    step] = Program.mainCtrl.Z_val / 1000.0;

                            this.Invoke(delegateLogLogToText, new object[] { step,
                                    Program.mainCtrl.log_after[0, step],
                                    Program.mainCtrl.log_after[1, step],
                                    Program.mainCtrl.log_after[2, step]
                            });
                            cntStep++;
                        }

                        Program.mainCtrl.setToCEDIA();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Program.mainCtrl.setSaxPattern(0, false);

                        // VP_CALIB_FLAG register
                        Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x00, true);
                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setCMSRegister(TEST_PATTERN_ZEUS, (ushort)test_pattern_status_before, true);
                            test_pattern_status_before = -1;
                        }

                        // Paired with NotAutoTrans in phase 0, under the same condition.
                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                        {
                            if (false == Program.mainCtrl.OkVersionKai)
                            {
                                Program.mainCtrl.BackAutoTrans();
                            }
                        }

                        Program.mainCtrl.writeCmsM2calcType(false, true);

                        System.Threading.Thread.Sleep(50);


                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        // Low latency is restored after the calculation type is reset and before
                        // the finish banner.
                        restoreLowLatency();

                        log_message = "\r\n\r\n finish time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Finish Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        break;
                    default:
                        break;
                }

                status++;

                //complete calibration
                if (status == 5)
                {
                    cntStep = 1;

                    Thread.Sleep(1000);
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        Program.mainCtrl.resetDDR();
                        Program.mainCtrl.resetBypass();
                    }
                    this.Invoke(delegateCloseThisForm);
                    break;
                }

            }
        }

        /// <summary>
        /// Calibration for LEO 3 LD
        /// </summary>
        private void DoCalib_LEO3_LD()
        {
            // Started for ZH, ZM and ZL. Uses the _leo3 command variants, saves the test pattern
            // with getTestpattern and restores it with setTestpattern_sstp, switches dynamic off,
            // and writes a DD register when the picture mode's FAHDR value is 1 or 3. The colour
            // phase first forces LD current and waits three minutes, then runs four passes like
            // ZEUS, and if a value was saved, restores lamp power and waits three more minutes. On
            // Kai systems only the first before-log patch, the last gamma reading, the last colour
            // reading and the last after-log patch are checked for -1.
            double ret;
            string log_message;

            delegateGammaLogToText delegateGammaLogToText = new delegateGammaLogToText(gammaLogToText);
            delegateColorLogToText delegateColorLogToText = new delegateColorLogToText(colorLogToText);
            delegateLogLogToText delegateLogLogToText = new delegateLogLogToText(logLogToText);
            delegateMessageToText delegateMessageToText = new delegateMessageToText(messageToText);
            delegateShowMessage delegateShowMessage = new delegateShowMessage(showMessage);
            delegateShowErrorMessage delegateShowErrorMessage = new delegateShowErrorMessage(showErrorMessage);
            delegateMeasureIt delegateMeasureIt = new delegateMeasureIt(measureIt);
            delegateCloseThisForm delegateCloseThisForm = new delegateCloseThisForm(closeThisForm);

            //Kai System
            bool IsKaiSystem = Program.mainCtrl.OkVersionKai;

            // Filled by getPicModeFAHDR twice, in phase 0 and in phase 4, each time after
            // setToCEDIA.
            byte FAHDRSET;

            //now gamma correct type
            bool equal_gamma_now;
            if (Program.mainCtrl.osdName.colorProfile == "Custom1")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom2")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom3")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom4")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom5")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom6")
                equal_gamma_now = true;
            else
                equal_gamma_now = false;


            while (true)
            {
                switch (status)
                {
                    case 0:
                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Start Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n start time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n  Picture Mode\t: ";
                        log_message += Program.mainCtrl.osdName.pictureMode;
                        log_message += "\r\n  Color Profile\t: ";
                        log_message += Program.mainCtrl.osdName.colorProfile;
                        log_message += "\r\n  Color Temp.\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.colorTemp;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n  Gamma \t\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.gamma;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n\r\n  Serial No. \t: ";
                        log_message += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Thread.Sleep(START_WAIT_TIME);
                        Program.mainCtrl.setBypass();

                        //ここで、低遅延モードOFF
                        if (Program.mainCtrl.adjParam.lowLatency != null && System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lowLatency) == "1")
                        {
                            ll_status_before = 1;
                            Program.mainCtrl.setLowLatencyStatus(0);
                            System.Threading.Thread.Sleep(3000);

                            Program.mainCtrl.getCMDStatus(out cmd_status_before);
                            if (cmd_status_before != 0)
                            {
                                Program.mainCtrl.setCMDStatus(0);
                            }

                        }

                        //TestPattern退避
                        ushort retv;
                        // The test pattern is read with getTestpattern here and restored in phase
                        // 4 with setTestpattern_sstp.
                        Program.mainCtrl.getTestpattern(out retv);

                        test_pattern_status_before = retv;

                        // For these types NotAutoTrans is sent only when OkVersionKai is true, the
                        // opposite condition to the LEO CI routine.
                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL)
                        {
                            if (Program.mainCtrl.OkVersionKai)
                            {
                                Program.mainCtrl.NotAutoTrans();
                            }
                        }

                        // Dynamic goes off with setDynamic_OFF(true) and back on with
                        // setDynamic_OFF(false) in phase 4 and in the abort paths for these types.
                        Program.mainCtrl.setDynamic_OFF(true);

                        Program.mainCtrl.setToCEDIA();

                        // When the picture mode reports 1 or 3, this DD register write is done
                        // here and repeated before the after-log in phase 4.
                        Program.mainCtrl.getPicModeFAHDR(out FAHDRSET);

                        //トーンマッピングと、フレームアダプティブON
                        if (FAHDRSET == 1 || FAHDRSET == 3)
                        {
                            Program.mainCtrl.setDDRegister_leo3(0x00, 0x48, 0x7F, true);
                        }

                        System.Threading.Thread.Sleep(50);

                        if (Program.mainCtrl.swGamma || Program.mainCtrl.swColor)
                        {
                            log_message = "\r\n\r\n >>>> Log before calibration \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep = 0;

                            // A running test pattern is turned off before the LEO3 pattern is set.
                            if (Program.mainCtrl.OnDDAdjustPattern)
                            {
                                Program.mainCtrl.setTestpatternOff();
                                this.Invoke(delegateShowMessage);
                            }

                            Program.mainCtrl.setTestPattern_leo3(0x08, 0x00);       //Dot-Dynamic
                            this.Invoke(delegateShowMessage);

                            System.Threading.Thread.Sleep(2000);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });


                            for (int step = 0; step < 15; step++)
                            {
                                // logCalib_leo3 takes the place of logCalib; the values are stored
                                // without the factor of 4.
                                ret = Program.mainCtrl.logCalib_leo3(step);
                                this.Invoke(delegateShowMessage);

                                System.Threading.Thread.Sleep(200);

                                Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                //Kai
                                if (IsKaiSystem)
                                {
                                    // On Kai systems only the first patch is checked.
                                    if (step == 0)
                                    {
                                        if (-1 == Program.mainCtrl.Y_val)
                                        {
                                            this.Invoke(delegateShowErrorMessage);
                                        }
                                    }
                                }
                                else
                                {
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }
                                }

                                if (Program.mainCtrl.X_val < 0)
                                    Program.mainCtrl.X_val = 0;
                                if (Program.mainCtrl.Y_val < 0)
                                    Program.mainCtrl.Y_val = 0;
                                if (Program.mainCtrl.Z_val < 0)
                                    Program.mainCtrl.Z_val = 0;

                                Program.mainCtrl.log_before[0,
                                        step] = Program.mainCtrl.X_val / 1000.0;

                                Program.mainCtrl.log_before[1,
                                        step] = Program.mainCtrl.Y_val / 1000.0;

                                Program.mainCtrl.log_before[2,
                                        step] = Program.mainCtrl.Z_val / 1000.0;
                                this.Invoke(delegateLogLogToText, new object[] { step,
                                        Program.mainCtrl.log_before[0, step],
                                        Program.mainCtrl.log_before[1, step],
                                        Program.mainCtrl.log_before[2, step]
                                 });

                                cntStep++;
                            }


                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // The test pattern goes off after the before-log, with a showMessage
                            // check.
                            Program.mainCtrl.setTestpatternOff();
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep++;
                        }

                        break;
                    case 1:
                        //Data measure
                        log_message = "\r\n\r\n >>>> Gamma Calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);
                        // startCalib_leo3 runs even when gamma is off, so a skip adds three times
                        // its returned count.
                        stepGamma = Program.mainCtrl.startCalib_leo3();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = String.Format("\r\n gamma step : {0, 0:D2}\r\n", stepGamma);
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        if (Program.mainCtrl.swGamma)
                        {
                            for (int color = 0; color < 3; color++)
                            {
                                if (color == 0)
                                {
                                    log_message = "\r\n <  Start Red  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else if (color == 1)
                                {
                                    log_message = "\r\n <  Start Green  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else
                                {
                                    log_message = "\r\n <  Start Blue  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }

                                for (int step = 0; step < stepGamma; step++)
                                {
                                    ret = Program.mainCtrl.gammaCalib_leo3(color, step);
                                    this.Invoke(delegateShowMessage);

                                    Thread.Sleep(200);

                                    Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                    //Kai
                                    if (IsKaiSystem)
                                    {
                                        // On Kai systems only the last step of blue is checked:
                                        // with 20 steps, step 19 of colour 2.
                                        if (step == (stepGamma - 1) && color == 2)
                                        {
                                            if (-1 == Program.mainCtrl.Y_val)
                                            {
                                                this.Invoke(delegateShowErrorMessage);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (-1 == Program.mainCtrl.Y_val)
                                        {
                                            this.Invoke(delegateShowErrorMessage);
                                        }
                                    }

                                    if (Program.mainCtrl.X_val < 0)
                                        Program.mainCtrl.X_val = 0;
                                    if (Program.mainCtrl.Y_val < 0)
                                        Program.mainCtrl.Y_val = 0;
                                    if (Program.mainCtrl.Z_val < 0)
                                        Program.mainCtrl.Z_val = 0;

                                    switch (color)
                                    {
                                        case 0:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.X_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        case 1:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        case 2:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Z_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Y_val / 1000.0;
                                            break;
                                        default:
                                            break;
                                    }

                                    double get_value;
                                    switch (color)
                                    {
                                        case 0:
                                            get_value = Program.mainCtrl.measureVal_GR[step];
                                            break;
                                        case 1:
                                            get_value = Program.mainCtrl.measureVal_GG[step];
                                            break;
                                        case 2:
                                            get_value = Program.mainCtrl.measureVal_GB[step];
                                            break;
                                        default:
                                            get_value = 0;
                                            break;
                                    }
                                    this.Invoke(delegateGammaLogToText, new object[] { color, step, get_value });

                                    cntStep++;
                                }

                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Gamma \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep += (stepGamma * 3);
                        }
                        break;
                    case 2:

                        //Data measure
                        log_message = "\r\n\r\n >>>> Color Calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        log_message = String.Format("\r\n color signal level : 0x{0, 0:X2}\r\n", Program.mainCtrl.COLOR_MEASUREVAL);
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Program.mainCtrl.spi_m2data_reset_flag = false;

                        if (Program.mainCtrl.swColor)
                        {
                            log_message = "\r\n <  Start Color  >\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // backupM2BankLeo3 saves the M2 bank before anything in the colour
                            // phase changes it.
                            Program.mainCtrl.backupM2BankLeo3();

                            //最後のレンズのアパーチャが7になっているので、それを戻す
                            //レンズ絞り0
                            if (Program.mainCtrl.adjParam.gammaCalibResult[0] == 0x31)
                            {
                                //レンズ絞り取得
                                if (Program.mainCtrl.adjParam.lensAperture != null)
                                {
                                    log_message = " Lens Aperture => 0 \r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });

                                    // If neither of the first two aperture bytes is ASCII '0', the
                                    // aperture is kept in aperture_before and set to "0000" with
                                    // setPctAdjParam(5). Unlike the LEO CI and LP routines, this
                                    // block has no OkVersionKai check.
                                    if (Program.mainCtrl.adjParam.lensAperture[0] != 0x30 && Program.mainCtrl.adjParam.lensAperture[1] != 0x30)
                                    {
                                        Program.mainCtrl.aperture_before = Program.mainCtrl.adjParam.lensAperture;

                                        byte[] lensAperture = new byte[] { 0x30, 0x30, 0x30, 0x30 };
                                        Program.mainCtrl.adjParam.lensAperture = lensAperture;
                                        Program.mainCtrl.setPctAdjParam(5);
                                    }
                                }
                            }

                            // With the laser flag and OkVersionLEO3Kai2, the saved value comes
                            // from ldCurrentLEO3Kai2; otherwise it comes from lampPower. Either
                            // text is parsed as hex, with unparseable text saved as 0. The
                            // matching branch after the passes writes the value back into the same
                            // field.
                            if (AppControl.b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2)
                            {
                                if (Program.mainCtrl.adjParam.ldCurrentLEO3Kai2 != null)
                                {
                                    string legPower = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.ldCurrentLEO3Kai2);
                                    int retint = 0;
                                    if (!int.TryParse(legPower, System.Globalization.NumberStyles.AllowHexSpecifier, null, out retint))
                                    {
                                        retint = 0;
                                    }
                                    lamp_power_status_before = retint;
                                }
                            }
                            else
                            {
                                if (Program.mainCtrl.adjParam.lampPower != null)
                                {
                                    string strLampPower = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
                                    int retint = 0;
                                    if (!int.TryParse(strLampPower, System.Globalization.NumberStyles.AllowHexSpecifier, null, out retint))
                                    {
                                        retint = 0;
                                    }
                                    lamp_power_status_before = retint;
                                }
                            }

                            log_message = "\r\n\r\n >>>> Change LD Current \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // This step and the three one-minute waits below count 4 steps before
                            // the passes begin.
                            cntStep++;

                            int k2result;
                            // The value convertLDCurrentValue gives for 2.2 is forced on every LD
                            // with setForceAllLDCurrent before the waits.
                            Program.mainCtrl.convertLDCurrentValue(2.2, out k2result);
                            Program.mainCtrl.setForceAllLDCurrent(k2result);

                            log_message = "*";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // Three 60 s sleeps, each followed by a progress step and a "*", keep
                            // the worker here for three minutes in all.
                            System.Threading.Thread.Sleep(60 * 1000);
                            cntStep++;
                            log_message = "*";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            System.Threading.Thread.Sleep(60 * 1000);
                            cntStep++;
                            log_message = "*";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            System.Threading.Thread.Sleep(60 * 1000);
                            cntStep++;


                            // Four passes as on ZEUS, using the _leo3 LD current and colour calls.
                            for(int lampPowerNumber = 0; lampPowerNumber<4;lampPowerNumber++)
                            {
                                //ここでLight Power変更
                                log_message = "\r\n\r\n >>>> Change LD Current \r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                Program.mainCtrl.changeLDCurrentStep_leo3(lampPowerNumber, true);

                                for (int colorSignalLevel = 0; colorSignalLevel < 4; colorSignalLevel++)
                                {

                                    log_message = "\r\n\r\n >>>> Color Calibration \r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });

                                    Program.mainCtrl.setToCompatible();

                                    ret = Program.mainCtrl.colorCalib_Leo3(colorSignalLevel);
                                    this.Invoke(delegateShowMessage);

                                    Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                    //Kai
                                    if (IsKaiSystem)
                                    {
                                        //最後に4なので、そこだけ
                                        if (lampPowerNumber == 3 && colorSignalLevel == 3)
                                        {
                                            // On Kai systems only the last level of the last pass
                                            // is checked.
                                            if (-1 == Program.mainCtrl.Y_val)
                                            {
                                                this.Invoke(delegateShowErrorMessage);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (-1 == Program.mainCtrl.Y_val)
                                        {
                                            this.Invoke(delegateShowErrorMessage);
                                        }
                                    }

                                    if (Program.mainCtrl.X_val < 0)
                                        Program.mainCtrl.X_val = 0;
                                    if (Program.mainCtrl.Y_val < 0)
                                        Program.mainCtrl.Y_val = 0;
                                    if (Program.mainCtrl.Z_val < 0)
                                        Program.mainCtrl.Z_val = 0;

                                    Program.mainCtrl.measureVal_CX[colorSignalLevel] = Program.mainCtrl.X_val / 1000.0;
                                    Program.mainCtrl.measureVal_CY[colorSignalLevel] = Program.mainCtrl.Y_val / 1000.0;
                                    Program.mainCtrl.measureVal_CZ[colorSignalLevel] = Program.mainCtrl.Z_val / 1000.0;
                                    this.Invoke(delegateColorLogToText, new object[] { colorSignalLevel,
                                        Program.mainCtrl.measureVal_CX[colorSignalLevel], 
                                        Program.mainCtrl.measureVal_CY[colorSignalLevel], 
                                        Program.mainCtrl.measureVal_CZ[colorSignalLevel] });

                                    // When gammaCalibResult starts with ASCII '1', each pass's
                                    // four readings are also kept in the RtA_LD arrays, indexed by
                                    // pass and level, because the one-level arrays are overwritten
                                    // by the next pass.
                                    if (Program.mainCtrl.adjParam.gammaCalibResult[0] == 0x31)
                                    {
                                        Program.mainCtrl.measureVal_CX_RtA_LD[lampPowerNumber, colorSignalLevel] = Program.mainCtrl.measureVal_CX[colorSignalLevel];
                                        Program.mainCtrl.measureVal_CY_RtA_LD[lampPowerNumber, colorSignalLevel] = Program.mainCtrl.measureVal_CY[colorSignalLevel];
                                        Program.mainCtrl.measureVal_CZ_RtA_LD[lampPowerNumber, colorSignalLevel] = Program.mainCtrl.measureVal_CZ[colorSignalLevel];
                                    }

                                    cntStep++;
                                }

                                log_message = "\r\n\r\n >>>> Color Calculation \r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Thread.Sleep(500);

                                log_message = "\r\n status  ";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.makeM2Data();
                                cntStep++;
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                Program.mainCtrl.readMatrixFromSAX(2, true);
                                this.Invoke(delegateShowMessage);
                                cntStep++;
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.readMatrixFromSAX(1, false);
                                this.Invoke(delegateShowMessage);
                                cntStep++;
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.makeM0Data();
                                this.Invoke(delegateShowMessage);
                                cntStep++;
                                log_message = "**\r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                //send
                                log_message = "\r\n\r\n >>>> Send color data to projector \r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Thread.Sleep(500);
                                log_message = " >>>>\r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                log_message = "\r\n status  ";
                                this.Invoke(delegateMessageToText, new object[] { log_message });


                                // LD current value per pass: pass 0 uses 2.0, pass 1 uses 2.5,
                                // pass 2 uses 1.5 and pass 3 uses 1.0.
                                int k2;
                                switch(lampPowerNumber)
                                {
                                    case 0:
                                        Program.mainCtrl.convertLDCurrentValue(2.0, out k2);
                                        break;
                                
                                    case 1:
                                        Program.mainCtrl.convertLDCurrentValue(2.5, out k2);
                                        break;
                                
                                    case 2:
                                        Program.mainCtrl.convertLDCurrentValue(1.5, out k2);
                                        break;
                                
                                    case 3:
                                    default:
                                        Program.mainCtrl.convertLDCurrentValue(1.0, out k2);
                                        break;
                                }

                                Program.mainCtrl.adjParam.ldCurrent = k2;
                                lock (syncObject)
                                {
                                    Program.mainCtrl.writeM2ToSPIROM();
                                }

                                Program.mainCtrl.saveM2DataResult(lampPowerNumber);

                                cntStep++;
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                //制御してM2データのコピー
                                int iDUT_r, iDUT_g, iDUT_b;
                                Program.mainCtrl.getColorSensorStatus(0, out iDUT_r, out iDUT_g, out iDUT_b);
                                int bank;
                                // Same pass-to-bank mapping as ZEUS: 0 → 1, 1 → 0, 2 → 2, 3 → 3.
                                switch(lampPowerNumber)
                                {
                                    case 0:
                                        bank = 1;
                                        break;
                                
                                    case 1:
                                        bank = 0;
                                        break;

                                    case 2:
                                        bank = 2;
                                        break;
                                
                                    case 3:
                                    default:
                                        bank = 3;
                                        break;
                                }

                                Program.mainCtrl.setWhiteBalanceInitialValue(0, bank, 0, iDUT_r);
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.setWhiteBalanceInitialValue(0, bank, 1, iDUT_g);
                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                                Program.mainCtrl.setWhiteBalanceInitialValue(0, bank, 2, iDUT_b);
                                cntStep++;

                                log_message = "**\r\n";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n\r\n >>>> Change LD Current \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.changeLDCurrentStep_leo3(4, true);

                            Program.mainCtrl.reloadCMSData();

                            // The saved value is written back as hex text: four digits into
                            // ldCurrentLEO3Kai2 with setPctAdjParam(9), so 300 becomes "012C", or
                            // at least one digit into lampPower with index 6. Three more
                            // one-minute waits then bring the count to 47.
                            if (lamp_power_status_before != -1)
                            {
                                if (AppControl.b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2)
                                {
                                    string strLampPower = String.Format("{0,0:X4}", lamp_power_status_before);
                                    Program.mainCtrl.adjParam.ldCurrentLEO3Kai2 = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                                    Program.mainCtrl.setPctAdjParam(9);
                                }
                                else
                                {
                                    string strLampPower = String.Format("{0,0:X1}", lamp_power_status_before);
                                    Program.mainCtrl.adjParam.lampPower = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                                    Program.mainCtrl.setPctAdjParam(6);
                                }

                                lamp_power_status_before = -1;

                                log_message = "*";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                System.Threading.Thread.Sleep(60 * 1000);
                                cntStep++;
                                log_message = "*";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                System.Threading.Thread.Sleep(60 * 1000);
                                cntStep++;
                                log_message = "*";
                                this.Invoke(delegateMessageToText, new object[] { log_message });

                                System.Threading.Thread.Sleep(60 * 1000);
                                cntStep++;

                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Color \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            // Skipping adds the 40 steps of the four passes.
                            cntStep += 16;
                            cntStep += 24;
                        }

                        // stopCalib ends the measuring. Unlike ZEUS, no resetDDR follows here.
                        Program.mainCtrl.stopCalib();
                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        break;

                    // Phase 3 first calls setTestPattern_leo3 with 0x00, 0x00, then computes gamma
                    // only; colour was written during each pass of phase 2.
                    case 3:
                        Program.mainCtrl.setTestPattern_leo3(0x00, 0x00);

                        cntStep = 0;

                        if (Program.mainCtrl.swGamma)
                        {
                            //make data
                            log_message = "\r\n\r\n >>>> Gamma Calculation \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Thread.Sleep(500);

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            for (int color = 0; color < 3; color++)
                            {
                                Program.mainCtrl.makeP1Data(color);
                                cntStep++;

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n\r\n >>>> Send gamma data to projector \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);

                            Program.mainCtrl.sendN_Comp();
                            log_message = " >>>>\r\n";

                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            for (int color = 0; color < 3; color++)
                            {
                                for (int step = 0; step < (int)T_CODE_SPAN.MEAS; step++)
                                {
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.writeEachLutToSAX(2, false, color, step);
                                    }
                                    this.Invoke(delegateShowMessage);
                                    Thread.Sleep(20);

                                    cntStep++;
                                }

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep += GAMMA_CALC_STEP;
                        }

                        break;

                    case 4:
                        //check status after
                        log_message = "\r\n\r\n >>>> Log after calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);

                        // Same LEO3 pattern as the before-log, followed by 2 s before compatible
                        // mode and the first reading.
                        Program.mainCtrl.setTestPattern_leo3(0x08, 0x00);   //Dot-Dynamic
                        this.Invoke(delegateShowMessage);

                        System.Threading.Thread.Sleep(2000);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        Program.mainCtrl.setToCompatible();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Program.mainCtrl.setToCEDIA();

                        Program.mainCtrl.getPicModeFAHDR(out FAHDRSET);

                        //トーンマッピングと、フレームアダプティブON
                        if (FAHDRSET == 1 || FAHDRSET == 3)
                        {
                            Program.mainCtrl.setDDRegister_leo3(0x00, 0x48, 0x7F, true);
                        }

                        for (int step = 0; step < 15; step++)
                        {
                            ret = Program.mainCtrl.logCalib_leo3(step);
                            this.Invoke(delegateShowMessage);

                            System.Threading.Thread.Sleep(200);

                            Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                            //Kai
                            if (IsKaiSystem)
                            {
                                // On Kai systems only the last patch, 14, is checked.
                                if (step == 14)
                                {
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }
                                }
                            }
                            else
                            {
                                if (-1 == Program.mainCtrl.Y_val)
                                {
                                    this.Invoke(delegateShowErrorMessage);
                                }
                            }

                            if (Program.mainCtrl.X_val < 0)
                                Program.mainCtrl.X_val = 0;
                            if (Program.mainCtrl.Y_val < 0)
                                Program.mainCtrl.Y_val = 0;
                            if (Program.mainCtrl.Z_val < 0)
                                Program.mainCtrl.Z_val = 0;

                            Program.mainCtrl.log_after[0,
                                    step] = Program.mainCtrl.X_val / 1000.0;

                            Program.mainCtrl.log_after[1,
                                    step] = Program.mainCtrl.Y_val / 1000.0;

                            Program.mainCtrl.log_after[2,
                                    step] = Program.mainCtrl.Z_val / 1000.0;

                            this.Invoke(delegateLogLogToText, new object[] { step,
                                    Program.mainCtrl.log_after[0, step],
                                    Program.mainCtrl.log_after[1, step],
                                    Program.mainCtrl.log_after[2, step]
                            });
                            cntStep++;
                        }

                        Program.mainCtrl.setToCEDIA();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        // End of the run: test pattern off, saved pattern restored, dynamic back
                        // on, low latency restored, and then the log is saved.
                        Program.mainCtrl.setTestpatternOff();

                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setTestpattern_sstp(test_pattern_status_before);
                            test_pattern_status_before = -1;
                        }

                        Program.mainCtrl.setDynamic_OFF(false);

                        System.Threading.Thread.Sleep(50);


                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        restoreLowLatency();

                        log_message = "\r\n\r\n finish time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Finish Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        // saveCalibMessage runs after the finish banner is printed, so the saved
                        // text includes it.
                        saveCalibMessage();

                        break;
                    default:
                        break;
                }

                status++;

                //complete calibration
                if (status == 5)
                {
                    cntStep = 1;

                    Thread.Sleep(1000);
                    
                    //Progressのスレッドは消さないでしておく
                    Program.mainCtrl.resetDDR();

                    //ここはLEO3
                    Program.mainCtrl.resetBypass();

                    this.Invoke(delegateCloseThisForm);
                    break;
                }

            }
        }

        /// <summary>
        /// Calibration for LEO 3 LP
        /// </summary>
        private void DoCalib_LEO3_LP()
        {
            // Started for ZP. Follows LEO3_LD for phase 0 and the after-log. It sends NotAutoTrans
            // whenever OkVersionKai is true, scales before-log and gamma readings by 4, measures
            // the four colour levels once with no LD current passes, and computes both gamma and
            // colour in phase 3 as DoCalib does.
            double ret;
            string log_message;

            delegateGammaLogToText delegateGammaLogToText = new delegateGammaLogToText(gammaLogToText);
            delegateColorLogToText delegateColorLogToText = new delegateColorLogToText(colorLogToText);
            delegateLogLogToText delegateLogLogToText = new delegateLogLogToText(logLogToText);
            delegateMessageToText delegateMessageToText = new delegateMessageToText(messageToText);
            delegateShowMessage delegateShowMessage = new delegateShowMessage(showMessage);
            delegateShowErrorMessage delegateShowErrorMessage = new delegateShowErrorMessage(showErrorMessage);
            delegateMeasureIt delegateMeasureIt = new delegateMeasureIt(measureIt);
            delegateCloseThisForm delegateCloseThisForm = new delegateCloseThisForm(closeThisForm);

            //Kai System
            bool IsKaiSystem = Program.mainCtrl.OkVersionKai;

            byte FAHDRSET;

            //now gamma correct type
            bool equal_gamma_now;
            if (Program.mainCtrl.osdName.colorProfile == "Custom1")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom2")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom3")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom4")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom5")
                equal_gamma_now = true;
            else if (Program.mainCtrl.osdName.colorProfile == "Custom6")
                equal_gamma_now = true;
            else
                equal_gamma_now = false;


            while (true)
            {
                switch (status)
                {
                    case 0:
                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Start Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n start time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n  Picture Mode\t\t: ";
                        log_message += Program.mainCtrl.osdName.pictureMode;
                        log_message += "\r\n  Color Profile\t\t: ";
                        log_message += Program.mainCtrl.osdName.colorProfile;
                        log_message += "\r\n  Color Temp.\t\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.colorTemp;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n  Gamma \t\t\t: ";
                        if (!equal_gamma_now)
                        {
                            log_message += Program.mainCtrl.osdName.gamma;
                        }
                        else
                        {
                            log_message += " - ";
                        }
                        log_message += "\r\n  Gamma Calib. Result\t: ";
                        log_message += Program.mainCtrl.osdName.gammaCalibResult;
                        log_message += "\r\n\r\n  Serial No. \t\t: ";
                        log_message += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Thread.Sleep(START_WAIT_TIME);
                        Program.mainCtrl.setBypass();

                        //ここで、低遅延モードOFF
                        if (Program.mainCtrl.adjParam.lowLatency != null && System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lowLatency) == "1")
                        {
                            ll_status_before = 1;
                            Program.mainCtrl.setLowLatencyStatus(0);
                            System.Threading.Thread.Sleep(3000);

                            Program.mainCtrl.getCMDStatus(out cmd_status_before);
                            if (cmd_status_before != 0)
                            {
                                Program.mainCtrl.setCMDStatus(0);
                            }

                        }

                        //TestPattern退避
                        ushort retv;
                        Program.mainCtrl.getTestpattern(out retv);

                        test_pattern_status_before = retv;

                        // NotAutoTrans is sent when OkVersionKai is true, with no type check.
                        if (Program.mainCtrl.OkVersionKai)
                        {
                            Program.mainCtrl.NotAutoTrans();
                        }

                        Program.mainCtrl.setDynamic_OFF(true);

                        Program.mainCtrl.setToCEDIA();

                        Program.mainCtrl.getPicModeFAHDR(out FAHDRSET);

                        //トーンマッピングと、フレームアダプティブON
                        if (FAHDRSET == 1 || FAHDRSET == 3)
                        {
                            Program.mainCtrl.setDDRegister_leo3(0x00, 0x48, 0x7F, true);
                        }

                        System.Threading.Thread.Sleep(50);

                        if (Program.mainCtrl.swGamma || Program.mainCtrl.swColor)
                        {
                            log_message = "\r\n\r\n >>>> Log before calibration \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep = 0;

                            if (Program.mainCtrl.OnDDAdjustPattern)
                            {
                                Program.mainCtrl.setTestpatternOff();
                                this.Invoke(delegateShowMessage);
                            }

                            Program.mainCtrl.setTestPattern_leo3(0x08, 0x00);       //Dot-Dynamic
                            this.Invoke(delegateShowMessage);

                            System.Threading.Thread.Sleep(2000);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });


                            for (int step = 0; step < 15; step++)
                            {
                                ret = Program.mainCtrl.logCalib_leo3(step);
                                this.Invoke(delegateShowMessage);

                                System.Threading.Thread.Sleep(200);

                                Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                //Kai
                                if (IsKaiSystem)
                                {
                                    if (step == 0)
                                    {
                                        if (-1 == Program.mainCtrl.Y_val)
                                        {
                                            this.Invoke(delegateShowErrorMessage);
                                        }
                                    }
                                }
                                else
                                {
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }
                                }

                                if (Program.mainCtrl.X_val < 0)
                                    Program.mainCtrl.X_val = 0;
                                if (Program.mainCtrl.Y_val < 0)
                                    Program.mainCtrl.Y_val = 0;
                                if (Program.mainCtrl.Z_val < 0)
                                    Program.mainCtrl.Z_val = 0;

                                // Before-log values are scaled by 4 here as in the LEO CI routine;
                                // the after-log is not.
                                Program.mainCtrl.log_before[0,
                                        step] = (Program.mainCtrl.X_val / 1000.0) * 4.0;

                                Program.mainCtrl.log_before[1,
                                        step] = (Program.mainCtrl.Y_val / 1000.0) * 4.0;

                                Program.mainCtrl.log_before[2,
                                        step] = (Program.mainCtrl.Z_val / 1000.0) * 4.0;
                                this.Invoke(delegateLogLogToText, new object[] { step,
                                        Program.mainCtrl.log_before[0, step],
                                        Program.mainCtrl.log_before[1, step],
                                        Program.mainCtrl.log_before[2, step]
                                 });

                                cntStep++;
                            }


                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            // Both the LEO3 test pattern and the SAX pattern are switched off
                            // after the before-log.
                            Program.mainCtrl.setTestpatternOff();

                            Program.mainCtrl.setSaxPattern(0, false);
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep++;
                        }

                        break;
                    case 1:
                        //Data measure
                        log_message = "\r\n\r\n >>>> Gamma Calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);
                        stepGamma = Program.mainCtrl.startCalib_leo3();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = String.Format("\r\n gamma step : {0, 0:D2}\r\n", stepGamma);
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        if (Program.mainCtrl.swGamma)
                        {
                            for (int color = 0; color < 3; color++)
                            {
                                if (color == 0)
                                {
                                    log_message = "\r\n <  Start Red  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else if (color == 1)
                                {
                                    log_message = "\r\n <  Start Green  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }
                                else
                                {
                                    log_message = "\r\n <  Start Blue  >\r\n";
                                    this.Invoke(delegateMessageToText, new object[] { log_message });
                                }

                                for (int step = 0; step < stepGamma; step++)
                                {
                                    ret = Program.mainCtrl.gammaCalib_leo3(color, step);
                                    this.Invoke(delegateShowMessage);

                                    // 10 ms between a gamma patch and its reading, where LEO3_LD
                                    // waits 200 ms.
                                    Thread.Sleep(MEASURE_WAIT_TIME);

                                    Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                    //Kai
                                    if (IsKaiSystem)
                                    {
                                        if (step == (stepGamma - 1) && color == 2)
                                        {
                                            if (-1 == Program.mainCtrl.Y_val)
                                            {
                                                this.Invoke(delegateShowErrorMessage);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (-1 == Program.mainCtrl.Y_val)
                                        {
                                            this.Invoke(delegateShowErrorMessage);
                                        }
                                    }

                                    if (Program.mainCtrl.X_val < 0)
                                        Program.mainCtrl.X_val = 0;
                                    if (Program.mainCtrl.Y_val < 0)
                                        Program.mainCtrl.Y_val = 0;
                                    if (Program.mainCtrl.Z_val < 0)
                                        Program.mainCtrl.Z_val = 0;

                                    switch (color)
                                    {
                                        case 0:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.X_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GR[step] = Program.mainCtrl.Y_val / 1000.0;
                                            // Gamma readings are multiplied by 4 after the
                                            // division by 1000.
                                            Program.mainCtrl.measureVal_GR[step] *= 4.0;
                                            break;
                                        case 1:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GG[step] = Program.mainCtrl.Y_val / 1000.0;
                                            Program.mainCtrl.measureVal_GG[step] *= 4.0;
                                            break;
                                        case 2:
                                            if (Program.mainCtrl.getValType)
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Z_val / 1000.0;
                                            else
                                                Program.mainCtrl.measureVal_GB[step] = Program.mainCtrl.Y_val / 1000.0;
                                            Program.mainCtrl.measureVal_GB[step] *= 4.0;
                                            break;
                                        default:
                                            break;
                                    }

                                    double get_value;
                                    switch (color)
                                    {
                                        case 0:
                                            get_value = Program.mainCtrl.measureVal_GR[step];
                                            break;
                                        case 1:
                                            get_value = Program.mainCtrl.measureVal_GG[step];
                                            break;
                                        case 2:
                                            get_value = Program.mainCtrl.measureVal_GB[step];
                                            break;
                                        default:
                                            get_value = 0;
                                            break;
                                    }
                                    this.Invoke(delegateGammaLogToText, new object[] { color, step, get_value });

                                    cntStep++;
                                }

                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Gamma \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep += (stepGamma * 3);
                        }
                        break;
                    case 2:

                        //Data measure
                        log_message = "\r\n\r\n >>>> Color Calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        Thread.Sleep(500);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        log_message = String.Format("\r\n color signal level : 0x{0, 0:X2}\r\n", Program.mainCtrl.COLOR_MEASUREVAL);
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        if (Program.mainCtrl.swColor)
                        {
                            log_message = "\r\n <  Start Color  >\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            //最後のレンズのアパーチャが7になっているので、それを戻す
                            //レンズ絞り0
                            if (Program.mainCtrl.OkVersionKai)
                            {
                                if (Program.mainCtrl.adjParam.gammaCalibResult[0] == 0x31)
                                {
                                    //レンズ絞り取得
                                    if (Program.mainCtrl.adjParam.lensAperture != null)
                                    {
                                        log_message = " Lens Aperture => 0 \r\n";
                                        this.Invoke(delegateMessageToText, new object[] { log_message });

                                        if (Program.mainCtrl.adjParam.lensAperture[0] != 0x30 && Program.mainCtrl.adjParam.lensAperture[1] != 0x30)
                                        {
                                            Program.mainCtrl.aperture_before = Program.mainCtrl.adjParam.lensAperture;

                                            byte[] lensAperture = new byte[] { 0x30, 0x30, 0x30, 0x30 };
                                            Program.mainCtrl.adjParam.lensAperture = lensAperture;
                                            Program.mainCtrl.setPctAdjParam(5);
                                        }
                                    }
                                }
                            }

                            // A single run over the four levels, each in compatible mode, with no
                            // LD current changes.
                            for (int colorSignalLevel = 0; colorSignalLevel < 4; colorSignalLevel++)
                            {
                                Program.mainCtrl.setToCompatible();

                                ret = Program.mainCtrl.colorCalib_Leo3(colorSignalLevel);
                                this.Invoke(delegateShowMessage);

                                Thread.Sleep(MEASURE_WAIT_TIME);

                                Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                                //Kai
                                if (IsKaiSystem)
                                {
                                    // On Kai systems only level 3 is checked for -1.
                                    if (colorSignalLevel == 3)
                                    {
                                        if (-1 == Program.mainCtrl.Y_val)
                                        {
                                            this.Invoke(delegateShowErrorMessage);
                                        }
                                    }
                                }
                                else
                                {
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }
                                }

                                if (Program.mainCtrl.X_val < 0)
                                    Program.mainCtrl.X_val = 0;
                                if (Program.mainCtrl.Y_val < 0)
                                    Program.mainCtrl.Y_val = 0;
                                if (Program.mainCtrl.Z_val < 0)
                                    Program.mainCtrl.Z_val = 0;

                                Program.mainCtrl.measureVal_CX[colorSignalLevel] = Program.mainCtrl.X_val / 1000.0;
                                Program.mainCtrl.measureVal_CY[colorSignalLevel] = Program.mainCtrl.Y_val / 1000.0;
                                Program.mainCtrl.measureVal_CZ[colorSignalLevel] = Program.mainCtrl.Z_val / 1000.0;
                                this.Invoke(delegateColorLogToText, new object[] { colorSignalLevel,
                            Program.mainCtrl.measureVal_CX[colorSignalLevel], 
                            Program.mainCtrl.measureVal_CY[colorSignalLevel], 
                            Program.mainCtrl.measureVal_CZ[colorSignalLevel] });

                                cntStep++;
                            }
                        }
                        else
                        {
                            log_message = "\r\n >>>> Skip Color \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            cntStep += 4;
                        }

                        Program.mainCtrl.stopCalib();
                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        break;

                    // Sets the LEO3 test pattern with 0x00, 0x00 first, then computes both gamma
                    // and colour, adding the constant of each part that is off.
                    case 3:
                        Program.mainCtrl.setTestPattern_leo3(0x00, 0x00);

                        cntStep = 0;

                        if (Program.mainCtrl.swGamma)
                        {
                            //make data
                            log_message = "\r\n\r\n >>>> Gamma Calculation \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Thread.Sleep(500);

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            for (int color = 0; color < 3; color++)
                            {
                                Program.mainCtrl.makeP1Data(color);
                                cntStep++;

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n\r\n >>>> Send gamma data to projector \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCompatible();
                            this.Invoke(delegateShowMessage);

                            Program.mainCtrl.sendN_Comp();
                            log_message = " >>>>\r\n";

                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            for (int color = 0; color < 3; color++)
                            {
                                for (int step = 0; step < (int)T_CODE_SPAN.MEAS; step++)
                                {
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.writeEachLutToSAX(2, false, color, step);
                                    }
                                    this.Invoke(delegateShowMessage);
                                    Thread.Sleep(20);

                                    cntStep++;
                                }

                                log_message = "**";
                                this.Invoke(delegateMessageToText, new object[] { log_message });
                            }

                            log_message = "\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.setToCEDIA();
                            this.Invoke(delegateShowMessage);

                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep += GAMMA_CALC_STEP;
                        }

                        if (Program.mainCtrl.swColor)
                        {
                            //make data
                            log_message = "\r\n\r\n >>>> Color Calculation \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Thread.Sleep(500);

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                            Program.mainCtrl.makeM2Data();
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.readMatrixFromSAX(2, true);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.readMatrixFromSAX(1, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.makeM0Data();
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            //send
                            log_message = "\r\n\r\n >>>> Send color data to projector \r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Thread.Sleep(500);
                            log_message = " >>>>\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            log_message = "\r\n status  ";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.writeMatrixToSAX(2, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**";
                            this.Invoke(delegateMessageToText, new object[] { log_message });

                            Program.mainCtrl.writeMatrixToSAX(0, false);
                            this.Invoke(delegateShowMessage);
                            cntStep++;
                            log_message = "**\r\n";
                            this.Invoke(delegateMessageToText, new object[] { log_message });
                        }
                        else
                        {
                            cntStep += COLOR_CALC_STEP;
                        }

                        // An extra 500 ms pause at the end of phase 3.
                        Thread.Sleep(500);

                        break;

                    case 4:
                        //check status after
                        log_message = "\r\n\r\n >>>> Log after calibration \r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        cntStep = 0;

                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                        {
                            Thread.Sleep(60 * 1000);    // after 60 sec
                        }
                        else
                        {
                            Thread.Sleep(500);
                        }

                        Program.mainCtrl.setTestPattern_leo3(0x08, 0x00);   //Dot-Dynamic
                        this.Invoke(delegateShowMessage);

                        System.Threading.Thread.Sleep(2000);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });
                        Program.mainCtrl.setToCompatible();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Program.mainCtrl.setToCEDIA();

                        Program.mainCtrl.getPicModeFAHDR(out FAHDRSET);

                        //トーンマッピングと、フレームアダプティブON
                        if (FAHDRSET == 1 || FAHDRSET == 3)
                        {
                            Program.mainCtrl.setDDRegister_leo3(0x00, 0x48, 0x7F, true);
                        }

                        for (int step = 0; step < 15; step++)
                        {
                            ret = Program.mainCtrl.logCalib_leo3(step);
                            this.Invoke(delegateShowMessage);

                            System.Threading.Thread.Sleep(200);

                            Program.mainCtrl.getValue(ret, AppControl.measureType.BACK_XYZ);
                            // On Kai systems only patch 14 is checked; otherwise every patch is.
                            if (IsKaiSystem)
                            {
                                if (step == 14)
                                {
                                    if (-1 == Program.mainCtrl.Y_val)
                                    {
                                        this.Invoke(delegateShowErrorMessage);
                                    }
                                }
                            }
                            else
                            {
                                if (-1 == Program.mainCtrl.Y_val)
                                {
                                    this.Invoke(delegateShowErrorMessage);
                                }
                            }

                            if (Program.mainCtrl.X_val < 0)
                                Program.mainCtrl.X_val = 0;
                            if (Program.mainCtrl.Y_val < 0)
                                Program.mainCtrl.Y_val = 0;
                            if (Program.mainCtrl.Z_val < 0)
                                Program.mainCtrl.Z_val = 0;

                            Program.mainCtrl.log_after[0,
                                    step] = Program.mainCtrl.X_val / 1000.0;

                            Program.mainCtrl.log_after[1,
                                    step] = Program.mainCtrl.Y_val / 1000.0;

                            Program.mainCtrl.log_after[2,
                                    step] = Program.mainCtrl.Z_val / 1000.0;

                            this.Invoke(delegateLogLogToText, new object[] { step,
                                    Program.mainCtrl.log_after[0, step],
                                    Program.mainCtrl.log_after[1, step],
                                    Program.mainCtrl.log_after[2, step]
                            });
                            cntStep++;
                        }

                        Program.mainCtrl.setToCEDIA();
                        this.Invoke(delegateShowMessage);
                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        Program.mainCtrl.setTestpatternOff();

                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setTestpattern_sstp(test_pattern_status_before);
                            test_pattern_status_before = -1;
                        }

                        Program.mainCtrl.setDynamic_OFF(false);

                        System.Threading.Thread.Sleep(50);


                        this.Invoke(delegateShowMessage);

                        log_message = " >>>>\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        restoreLowLatency();

                        log_message = "\r\n\r\n finish time :";
                        log_message += System.DateTime.Now.ToString(" yyyy/MM/dd  HH:mm:ss \r\n");
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "                                Finish Calibration";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        log_message = "\r\n**************************************************\r\n";
                        this.Invoke(delegateMessageToText, new object[] { log_message });

                        saveCalibMessage();

                        break;
                    default:
                        break;
                }

                status++;

                //complete calibration
                if (status == 5)
                {
                    cntStep = 1;

                    Thread.Sleep(1000);
                    
                    //Progressのスレッドは消さないでしておく
                    Program.mainCtrl.resetDDR();

                    Program.mainCtrl.resetBypass();

                    this.Invoke(delegateCloseThisForm);
                    break;
                }

            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Called through Invoke after most projector commands. When mainCtrl.process_type is 0 it
        /// does nothing. Otherwise it aborts both threads. If the network is up, it switches off
        /// any pattern still on, resets DDR and bypass, undoes the type-specific changes, and then
        /// sets CEDIA and shuts the network down. Finally it shows an error, brings back the top
        /// menu and closes this form.
        /// </summary>
        private void showMessage()
        {
            if (0 != (int)Program.mainCtrl.process_type)
            {
                DialogResult dia;
                // Taken under syncObject so the abort cannot interrupt a LUT or ROM write.
                if (calibThread != null)
                {
                    lock (syncObject)
                    {
                        calibThread.Abort();
                    }
                }
                if (progressThread != null)
                {
                    progressThread.Abort();
                }

                // The projector is restored only while the network connection is up; otherwise
                // only the dialog and form changes below run.
                if (Program.mainCtrl.OkNetWork == true)
                {
                    // Each On*Pattern flag marks a pattern that is still on, and each pattern is
                    // turned off with its own command.
                    if (Program.mainCtrl.OnReonInternalPattern)
                    {
                        Program.mainCtrl.setTestPattern(0);
                    }
                    if (Program.mainCtrl.OnDDAdjustPattern)
                    {
                        Program.mainCtrl.setAdjustPattern(0);
                    }
                    if (Program.mainCtrl.OnSAXPattern)
                    {
                        Program.mainCtrl.setSaxPattern(0, false);
                    }

                    // X750 and X550, and ZEUS and the NX types, each get resetDDR followed by
                    // resetBypass.
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
                    {
                        Program.mainCtrl.resetDDR();
                        Program.mainCtrl.resetBypass();
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1
                        || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        Program.mainCtrl.resetDDR();
                        Program.mainCtrl.resetBypass();
                    }

                    // ZEUS: resets the M2 bank and clears the calibration flag, then restores the
                    // test pattern, lamp power, low latency and dynamic control saved earlier, and
                    // finally the M2 calculation type.
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        Program.mainCtrl.resetM2BankZeus();

                        // VP_CALIB_FLAG register
                        Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x00, true);

                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setCMSRegister(TEST_PATTERN_ZEUS, (ushort)test_pattern_status_before, true);
                            test_pattern_status_before = -1;
                        }

                        if (lamp_power_status_before != -1)
                        {
                            byte[] lampPower = new byte[1];
                            string strLampPower = String.Format("{0,0:X1}", lamp_power_status_before);
                            Program.mainCtrl.adjParam.lampPower = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                            Program.mainCtrl.setPctAdjParam(6);
                            lamp_power_status_before = -1;
                        }
                        restoreLowLatency();
                        if (-1 != Program.mainCtrl.dynamic_ctrl_status_before)
                        {
                            Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                            Program.mainCtrl.dynamic_ctrl_status_before = -1;
                        }
                        Program.mainCtrl.writeCmsM2calcType(false, true);    // true:Computation  true:Projector
                        System.Threading.Thread.Sleep(50);


                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        // NX types: clears the calibration flag, restores the test pattern, sends
                        // BackAutoTrans and resets the calculation type.
                        Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x00, true);

                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setCMSRegister(TEST_PATTERN_ZEUS, (ushort)test_pattern_status_before, true);
                            test_pattern_status_before = -1;
                        }


                        //値を元に戻す
                        Program.mainCtrl.BackAutoTrans();

                        Program.mainCtrl.writeCmsM2calcType(false, true);    // true:Computation  true:Projector
                        System.Threading.Thread.Sleep(50);
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                    {
                        // LEO3 types: turns the test pattern off and restores the saved one,
                        // writes lamp power or Kai2 LD current back in the format it was read,
                        // switches dynamic back on, sends BackAutoTrans and resets the calculation
                        // type.
                        Program.mainCtrl.setTestpatternOff();

                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setTestpattern_sstp(test_pattern_status_before);
                            test_pattern_status_before = -1;
                        }

                        if (lamp_power_status_before != -1)
                        {
                            if (AppControl.b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2)
                            {
                                string strLampPower = String.Format("{0,0:X4}", lamp_power_status_before);
                                Program.mainCtrl.adjParam.ldCurrentLEO3Kai2 = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                                Program.mainCtrl.setPctAdjParam(9);
                            }
                            else
                            {
                                string strLampPower = String.Format("{0,0:X1}", lamp_power_status_before);
                                Program.mainCtrl.adjParam.lampPower = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                                Program.mainCtrl.setPctAdjParam(6);
                            }

                            lamp_power_status_before = -1;
                        }

                        Program.mainCtrl.setDynamic_OFF(false);

                        //値を元に戻す
                        Program.mainCtrl.BackAutoTrans();

                        Program.mainCtrl.writeCmsM2calcType(false, true);    // true:Computation  true:Projector
                        System.Threading.Thread.Sleep(50);

                    }

                    // The last two steps while the network is up: CEDIA mode, then the network is
                    // shut down.
                    Program.mainCtrl.setToCEDIA();
                    Program.mainCtrl.shutDownNetwork();
                }

                // The error is shown only after the projector is restored; the dialog offers OK
                // only.
                dia = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_1"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);

                // focusForm 0 and showing topMenu hand control back to the top menu before this
                // form is hidden and closed.
                Program.mainCtrl.focusForm = 0;
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;

                this.Visible = false;
                this.ShowInTaskbar = false;
                this.Close();
            }
        }

        /// <summary>
        /// Runs when a reading returns -1. It shuts the sensor down and asks Retry or Cancel. A
        /// Retry that reconnects aborts the threads and resets the form to idle, waiting for Start.
        /// A Retry that cannot reconnect, or a Cancel, shows another message, restores the
        /// projector much as showMessage does and returns to the top menu.
        /// </summary>
        private void showErrorMessage()
        {
            AppControl.SensorType st = Program.mainCtrl.sensor_type;
            Program.mainCtrl.shutDownSensor();

            DialogResult dia = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_2_2"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.RetryCancel);
            if (dia == DialogResult.Retry)
            {
                // sensor_type is saved before shutDownSensor and put back before initSensor, so
                // the reconnect uses the type the run started with.
                Program.mainCtrl.sensor_type = st;
                Program.mainCtrl.initSensor();
                // Reconnected: the same reset as the Stop button, and the return keeps the form
                // open. The user presses Start to run again from status 0.
                if (Program.mainCtrl.OkConnectSensor)
                {
                    if (calibThread != null)
                    {
                        lock (syncObject)
                        {
                            calibThread.Abort();
                        }
                    }
                    if (progressThread != null)
                    {
                        progressThread.Abort();
                    }
                    progress.Location = new Point(PROGRESS_X, PROGRESS_Y);
                    calibStart_Stop = false;
                    status = 0;
                    Log.Clear();
                    warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn8_2");
                    Stop.SwitchType = (int)Icon_Library.Switch.EnterButtonSubType.Start;
                    Stop.changeImageType(Icon_Library.Switch.ImageType.CsEnableBrush);
                    return;
                }
                else
                {
                    // Failed reconnect: a message is shown, then the same restore-and-exit path as
                    // Cancel follows.
                    DialogResult dia_s = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_4"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);
                }
            }
            else
            {
                // Cancel: a message is shown, then the projector is restored and the form closes.
                DialogResult dia2 = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_3"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);
            }

            if (Program.mainCtrl.OkNetWork == true)
            {
                if (Program.mainCtrl.OnReonInternalPattern)
                {
                    Program.mainCtrl.setTestPattern(0);
                }
                if (Program.mainCtrl.OnDDAdjustPattern)
                {
                    Program.mainCtrl.setAdjustPattern(0);
                }
                if (Program.mainCtrl.OnSAXPattern)
                {
                    Program.mainCtrl.setSaxPattern(0, false);
                }

                // Here the LEO3 types also get resetBypass, in a branch of their own.
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
                {
                    Program.mainCtrl.resetDDR();
                    Program.mainCtrl.resetBypass();
                }
                else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1
                    || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                {
                    Program.mainCtrl.resetDDR();
                    Program.mainCtrl.resetBypass();
                }
                else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                {
                    Program.mainCtrl.resetBypass();
                }

                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                {
                    Program.mainCtrl.resetM2BankZeus();

                    // VP_CALIB_FLAG register
                    Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x00, true);

                    if (test_pattern_status_before != -1)
                    {
                        Program.mainCtrl.setCMSRegister(TEST_PATTERN_ZEUS, (ushort)test_pattern_status_before, true);
                        test_pattern_status_before = -1;
                    }

                    if (lamp_power_status_before != -1)
                    {
                        byte[] lampPower = new byte[1];
                        string strLampPower = String.Format("{0,0:X1}", lamp_power_status_before);
                        Program.mainCtrl.adjParam.lampPower = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                        Program.mainCtrl.setPctAdjParam(6);

                        lamp_power_status_before = -1;
                    }
                    restoreLowLatency();
                    if (-1 != Program.mainCtrl.dynamic_ctrl_status_before)
                    {
                        Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                        Program.mainCtrl.dynamic_ctrl_status_before = -1;
                    }

                    Program.mainCtrl.writeCmsM2calcType(false, true);    // true:Computation  true:Projector
                    System.Threading.Thread.Sleep(50);

                }
                else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                {
                    Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x00, true);
                    if (test_pattern_status_before != -1)
                    {
                        Program.mainCtrl.setCMSRegister(TEST_PATTERN_ZEUS, (ushort)test_pattern_status_before, true);
                        test_pattern_status_before = -1;
                    }

                    //値を元に戻す
                    Program.mainCtrl.BackAutoTrans();

                    Program.mainCtrl.writeCmsM2calcType(false, true);    // true:Computation  true:Projector

                    //レンズ板
                    if (Program.mainCtrl.aperture_before != null)
                    {
                        // The aperture saved in the colour phase is sent back with
                        // setPctAdjParam(5) and then cleared.
                        Program.mainCtrl.adjParam.lensAperture = Program.mainCtrl.aperture_before;
                        Program.mainCtrl.setPctAdjParam(5);
                        Program.mainCtrl.aperture_before = null;
                    }

                    System.Threading.Thread.Sleep(50);
                }
                else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                {
                    Program.mainCtrl.setTestpatternOff();

                    if (test_pattern_status_before != -1)
                    {
                        Program.mainCtrl.setTestpattern_sstp(test_pattern_status_before);
                        test_pattern_status_before = -1;
                    }

                    if (lamp_power_status_before != -1)
                    {
                        if (AppControl.b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2)
                        {
                            string strLampPower = String.Format("{0,0:X4}", lamp_power_status_before);
                            Program.mainCtrl.adjParam.ldCurrentLEO3Kai2 = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                            Program.mainCtrl.setPctAdjParam(9);
                        }
                        else
                        {
                            string strLampPower = String.Format("{0,0:X1}", lamp_power_status_before);
                            Program.mainCtrl.adjParam.lampPower = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                            Program.mainCtrl.setPctAdjParam(6);
                        }

                        lamp_power_status_before = -1;
                    }

                    Program.mainCtrl.setDynamic_OFF(false);

                    //値を元に戻す
                    Program.mainCtrl.BackAutoTrans();

                    System.Threading.Thread.Sleep(50);

                }

                // The network check is repeated before setToCEDIA and shutDownNetwork.
                if (Program.mainCtrl.OkNetWork == true)
                {
                    Program.mainCtrl.setToCEDIA();
                    Program.mainCtrl.shutDownNetwork();
                }
            }


            Program.mainCtrl.focusForm = 0;
            Program.topMenu.Visible = true;
            Program.topMenu.ShowInTaskbar = true;

            this.Visible = false;
            this.ShowInTaskbar = false;
            this.Close();
        }

        /// <summary>
        /// Back button. Asks for confirmation, with its own message while status is 3. On OK it
        /// aborts the run, restores the projector much as showErrorMessage does and returns to the
        /// top menu; on Cancel it re-enables the button.
        /// </summary>
        private void totop_MouseUp(object sender, MouseEventArgs e)
        {
            // Ignores releases while an earlier confirmation is still pending.
            if (click_flag)
                return;

            click_flag = true;

            DialogResult dia;
            if (status != 3)
            {
                dia = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_message3"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OKCancel);
            }
            else
            {
                dia = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_message4"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OKCancel);
            }


            // CompareTo returns 0 only when the result is OK.
            if (dia.CompareTo(DialogResult.OK) == 0)
            {
                if (calibThread != null)
                {
                    lock (syncObject)
                    {
                        calibThread.Abort();
                    }
                }

                if (progressThread != null)
                {
                    progressThread.Abort();
                }

                if (Program.mainCtrl.OkNetWork == true)
                {
                    // For the LEO3 types the pattern flags are cleared without sending commands;
                    // setTestpatternOff below turns their pattern off.
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                    {
                        Program.mainCtrl.OnReonInternalPattern = false;
                        Program.mainCtrl.OnDDAdjustPattern = false;
                        Program.mainCtrl.OnSAXPattern = false;
                    }
                    else
                    {
                        if (Program.mainCtrl.OnReonInternalPattern)
                        {
                            Program.mainCtrl.setTestPattern(0);
                        }
                        if (Program.mainCtrl.OnDDAdjustPattern)
                        {
                            Program.mainCtrl.setAdjustPattern(0);
                        }
                        if (Program.mainCtrl.OnSAXPattern)
                        {
                            Program.mainCtrl.setSaxPattern(0, false);
                        }
                    }

                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550)
                    {
                        Program.mainCtrl.resetDDR();
                        Program.mainCtrl.resetBypass();
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1
                        || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        Program.mainCtrl.resetDDR();
                        Program.mainCtrl.resetBypass();
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                    {
                        Program.mainCtrl.resetBypass();
                    }

                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        Program.mainCtrl.resetM2BankZeus();

                        // VP_CALIB_FLAG register
                        Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x00, true);

                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setCMSRegister(TEST_PATTERN_ZEUS, (ushort)test_pattern_status_before, true);
                            test_pattern_status_before = -1;
                        }

                        if (lamp_power_status_before != -1)
                        {
                            byte[] lampPower = new byte[1];
                            string strLampPower = String.Format("{0,0:X1}", lamp_power_status_before);
                            Program.mainCtrl.adjParam.lampPower = System.Text.Encoding.ASCII.GetBytes(strLampPower);
                            Program.mainCtrl.setPctAdjParam(6);
                            lamp_power_status_before = -1;

                        }
                        restoreLowLatency();
                        if (-1 != Program.mainCtrl.dynamic_ctrl_status_before)
                        {
                            Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                            Program.mainCtrl.dynamic_ctrl_status_before = -1;
                        }
                        Program.mainCtrl.writeCmsM2calcType(false, true);    // true:Computation  true:Projector
                        System.Threading.Thread.Sleep(50);

                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        Program.mainCtrl.setCMSRegister(VP_CALIB_FLAG_ZEUS, 0x00, true);
                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setCMSRegister(TEST_PATTERN_ZEUS, (ushort)test_pattern_status_before, true);
                            test_pattern_status_before = -1;
                        }

                        //値を元に戻す
                        Program.mainCtrl.BackAutoTrans();

                        Program.mainCtrl.writeCmsM2calcType(false, true);    // true:Computation  true:Projector

                        //レンズ板
                        if (Program.mainCtrl.aperture_before != null)
                        {
                            Program.mainCtrl.adjParam.lensAperture = Program.mainCtrl.aperture_before;
                            Program.mainCtrl.setPctAdjParam(5);
                            Program.mainCtrl.aperture_before = null;
                        }

                        System.Threading.Thread.Sleep(50);
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                    {
                        Program.mainCtrl.setTestpatternOff();

                        if (test_pattern_status_before != -1)
                        {
                            Program.mainCtrl.setTestpattern_sstp(test_pattern_status_before);
                            test_pattern_status_before = -1;
                        }

                        Program.mainCtrl.setDynamic_OFF(false);

                        //値を元に戻す
                        Program.mainCtrl.BackAutoTrans();

                        System.Threading.Thread.Sleep(50);

                    }

                    if (Program.mainCtrl.OkNetWork == true)
                    {
                        Program.mainCtrl.setToCEDIA();
                        Program.mainCtrl.shutDownNetwork();
                    }
                }

                Program.mainCtrl.focusForm = 0;
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;

                this.Visible = false;
                this.ShowInTaskbar = false;
                this.Close();
            }
            else
            {
                // Cancel leaves the run going and lets the button be used again.
                click_flag = false;
            }
        }

        /// <summary>
        /// The help text is set every time, but the text and icon are shown only when onFocusHelp
        /// is set.
        /// </summary>
        private void totop_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn7");
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = true;
            this.help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = true;
        }

        private void totop_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = false;
        }

        /// <summary>
        /// Stop button, which also serves as Start. It is ignored while status is 3. While a run is
        /// going, it aborts both threads, resets status, log and progress box, and turns the button
        /// into Start. Otherwise it starts the routine for the projector type, chosen as in
        /// doCalib_Load, plus a new progress thread, and turns the button into Stop.
        /// </summary>
        private void Stop_MouseUp(object sender, MouseEventArgs e)
        {
            if (status != 3)
            {
                if (calibStart_Stop)
                {
                    if (calibThread != null)
                    {
                        lock (syncObject)
                        {
                            calibThread.Abort();
                        }
                    }
                    if (progressThread != null)
                    {
                        progressThread.Abort();
                    }
                    progress.Location = new Point(PROGRESS_X, PROGRESS_Y);
                    calibStart_Stop = false;
                    // Back to 0, so the next start begins with the before-log.
                    status = 0;
                    Log.Clear();
                    warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn8_2");
                    Stop.SwitchType = (int)Icon_Library.Switch.EnterButtonSubType.Start;
                    Stop.changeImageType(Icon_Library.Switch.ImageType.CsEnableBrush);
                }
                else
                {
                    // Same type-to-routine choice as doCalib_Load: ZEUS_Z1, NX9/NX7/NX5, ZH/ZM/ZL,
                    // ZP, and DoCalib for the rest.
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                    {
                        calibThread = new Thread(new ThreadStart(DoCalib_ZEUS));
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                    {
                        //leoとは別
                        calibThread = new Thread(new ThreadStart(DoCalib_LEOCI));
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL)
                    {
                        calibThread = new Thread(new ThreadStart(DoCalib_LEO3_LD));
                    }
                    else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                    {
                        calibThread = new Thread(new ThreadStart(DoCalib_LEO3_LP));
                    }
                    else
                    {
                        calibThread = new Thread(new ThreadStart(DoCalib));
                    }
                    // The calibration thread is started before the progress thread here, the
                    // reverse of doCalib_Load.
                    calibThread.Start();
                    progressThread = new Thread(new ThreadStart(showProgress));
                    progressThread.Start();
                    calibStart_Stop = true;
                    warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn8_1");
                    Stop.SwitchType = (int)Icon_Library.Switch.EnterButtonSubType.Stop;
                    Stop.changeImageType(Icon_Library.Switch.ImageType.CsEnableBrush);
                }
            }
        }

        private void Stop_MouseEnter(object sender, EventArgs e)
        {
            if (calibStart_Stop)
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn8_1");
            }
            else
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn8_2");
            }
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = true;
            this.help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = true;
        }

        private void Stop_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = false;
        }
        #endregion

        /// <summary>
        /// Closing ends both workers, including the endless progress loop. It runs for every close,
        /// including those the handlers above trigger themselves.
        /// </summary>
        private void doCalib_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (calibThread != null)
            {
                calibThread.Abort();
            }

            if (progressThread != null)
            {
                progressThread.Abort();
            }
        }

        /// <summary>
        /// Sets stepGamma, prepares mainCtrl with initCalib, starts the progress thread and then
        /// the routine for the projector type, so the calibration begins as soon as the form loads.
        /// </summary>
        private void doCalib_Load(object sender, EventArgs e)
        {
            // Gamma type to steps per colour: full gives 20, light 9, moderate 33, and any other
            // type 17.
            if (Program.mainCtrl.gammaCalibType == (int)AppControl.GAMMA_CALIB_TYPE.CALIB_FULL)
            {
                stepGamma = 20;
            }
            else if (Program.mainCtrl.gammaCalibType == (int)AppControl.GAMMA_CALIB_TYPE.CALIB_LIGHT)
            {
                stepGamma = 9;
            }
            else if (Program.mainCtrl.gammaCalibType == (int)AppControl.GAMMA_CALIB_TYPE.CALIB_MODERATE)
            {
                stepGamma = 33;
            }
            else
            {
                stepGamma = 17;
            }
            Program.mainCtrl.initCalib();
            progressThread = new Thread(new ThreadStart(showProgress));
            progressThread.Start();

            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
            {
                calibThread = new Thread(new ThreadStart(DoCalib_ZEUS));
            }
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
            {
                //leoとは別
                calibThread = new Thread(new ThreadStart(DoCalib_LEOCI));
            }
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL)
            {
                calibThread = new Thread(new ThreadStart(DoCalib_LEO3_LD));
            }
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
            {
                calibThread = new Thread(new ThreadStart(DoCalib_LEO3_LP));
            }
            else
            {
                calibThread = new Thread(new ThreadStart(DoCalib));
            }

            calibThread.Start();

            // Marks the run as started, so the button acts as Stop.
            calibStart_Stop = true;
        }

        /// <summary>
        /// save calibration message
        /// </summary>
        private void saveCalibMessage()
        {
            // The marker path is the AppData folder, then str_logPath, then "writelog", joined
            // with no separators added, so the resource text must supply them.
            string strFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            strFolder += Properties.Resources.str_logPath;

            const string FILE_DIR = "writelog";
            strFolder += FILE_DIR;

            // Log name: backup folder, serial number, picture mode, then a stamp made of the year,
            // "-", month and day, "-", hour and minute, with each part after the year padded to
            // two digits, ending in ".log".
            string backup_path = Program.mainCtrl.backup_path + @"\";
            backup_path += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            backup_path += @"_";
            backup_path += Program.mainCtrl.osdName.pictureMode;
            backup_path += @"_";
            backup_path += String.Format("{0,0:D2}-{1,0:D2}{2,0:D2}-{3,0:D2}{4,0:D2}", System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute);
            backup_path += ".log";

            FileStream fs = null;
            StreamWriter w = null;

            // record file initialize
            try
            {
                // File.Exists is true only for a file, not a folder, so the log is written only
                // when a file exists at the marker path.
                if (File.Exists(strFolder))
                {
                    // FileMode.Create replaces an existing file of the same name, so two runs in
                    // the same minute for the same serial number and picture mode keep only the
                    // last log.
                    fs = new FileStream(backup_path, System.IO.FileMode.Create);
                    w = new StreamWriter(fs);
                    w.WriteLine(Log.Text);

                    // After a normal close, both references are set to null so the finally block
                    // does not close them a second time.
                    w.Close();
                    w = null;
                    fs.Close();
                    fs = null;
                }
            }
            catch
            {
            }
            finally
            {
                // Any exception is swallowed, so a failed write never stops the run from
                // finishing. The finally block closes whatever the try left open.
                if (w != null)
                {
                    w.Close();
                }

                if (fs != null)
                {
                    fs.Close();
                }
            }

        }
    }
}
