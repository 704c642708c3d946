/*
 * Lets the user edit settings held on the shared controller Program.mainCtrl, and imports a
 * calibration backup (.cbd) into the projector. Input handlers write each edited value straight
 * into mainCtrl. OK_MouseUp registers the serial number and password and saves, while
 * totop_MouseUp reloads the stored parameters and goes back to the top menu. For an import,
 * openCalibDataFileDialog_FileOk decodes the file header into the sw_* flags and bank numbers, and
 * import_MouseUp probes the projector and starts two threads: doImport writes the data and counts
 * cntStep, and showProgress ticks cntProgress so that progress_Paint can draw a percentage and a
 * dot animation. After each write, doImport calls showMessage through Invoke, which aborts both
 * threads if process_type reports an error; importDone re-enables the buttons when the import
 * finishes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static AppCtrl.AppControl;
using FileIO_Library;
using static Network_Library.CmdProc;

namespace AppCtrl
{
    public partial class settingMenu : Form
    {
        /// <summary>
        /// Worker that runs doImport. It is aborted from showMessage, totop_MouseUp and
        /// settingMenu_FormClosing, with syncObject held in the first two.
        /// </summary>
        private Thread importThread = null;
        /// <summary>
        /// Worker that runs showProgress. Because that method loops forever, the thread ends only
        /// through the Abort calls in importDone, showMessage, totop_MouseUp and FormClosing.
        /// </summary>
        private Thread progressThread = null;
        /// <summary>
        /// Number of write steps done so far. doImport increments it on the import thread, and
        /// progress_Paint reads it on the UI thread to compute the percentage.
        /// </summary>
        private int cntStep;
        /// <summary>
        /// Step total used for the percentage when AppControl.b_leo3_flag is set. It is chosen in
        /// openCalibDataFileDialog_FileOk according to the file format.
        /// </summary>
        private int all_step_LEO3;
        /// <summary>
        /// Every ROM write in doImport runs inside this lock, and showMessage and totop_MouseUp
        /// take it before aborting importThread. An abort is therefore never requested while the
        /// import thread is inside a locked write.
        /// </summary>
        private Object syncObject = new Object();
        /// <summary>
        /// True while doImport is between its start and its normal end. totop_MouseUp uses it to
        /// ask for confirmation and to decide whether projector settings must be restored.
        /// </summary>
        private bool onSave;
        /// <summary>
        /// Animation frame from 0 to 7. showProgress advances it, and progress_Paint chooses which
        /// of the six dots to highlight from it.
        /// </summary>
        private int cntProgress;
        /// <summary>
        /// Length that a registered serial number must have. checkSerialNum uses it both to
        /// recognise filled slots and to accept new input.
        /// </summary>
        private const int SN_CHAR_NUM = 8;
        /// <summary>
        /// Minimum password length. A non-empty password with fewer characters fails
        /// checkNetworkPass.
        /// </summary>
        private const int NP_CHAR_NUM_MIN = 8;
        /// <summary>
        /// Maximum password length. checkSerialNum also uses it as the number of serial-number
        /// slots it scans.
        /// </summary>
        private const int NP_CHAR_NUM_MAX = 10;
        /// <summary>
        /// Quick-gamma step count: 3 channels × 32 indices written by doImport.
        /// </summary>
        private const int P1_STEP_NUM = 96;
        private const int M2_STEP_NUM = 1;
        /// <summary>
        /// Full-gamma plus full-colour total for the 16-bank gamma path: 16 × 96 = 1536 gamma
        /// writes plus 32 colour banks, giving 1568.
        /// </summary>
        private const int IMPORT_STEP_NUM__LEO3 = 1536 + 32;

        /// <summary>
        /// Set by openCalibDataFileDialog_FileOk from the header bank numbers. The
        /// sw_color/sw_gamma pair says whether colour or gamma data is present, and
        /// sw_init_color/sw_init_gamma say whether all banks are written (bank 0) rather than one
        /// chosen bank.
        /// </summary>
        private bool sw_color;
        private bool sw_gamma;
        private bool sw_init_color;
        private bool sw_init_gamma;
        /// <summary>
        /// Bank numbers from the file header. 255 (byte.MaxValue) means no data of that kind, which
        /// is also the state before any file is read.
        /// </summary>
        private byte bankM2_num;
        private byte bankP1_num;
        /// <summary>
        /// Serial number decoded from the backup header. It is compared with the currently
        /// registered serial number to set checkSN.
        /// </summary>
        private string serialNumOfCBD;
        /// <summary>
        /// checkSN and checkFile are results of the last FileOk. import_MouseUp reads them only
        /// after the dialog returns OK.
        /// </summary>
        private bool checkSN;
        private bool checkFile;

        /// <summary>
        /// Creates the form with no file loaded. The flags start false and the banks start at 255,
        /// so progress_Paint falls to the log-only case until a file is read.
        /// </summary>
        public settingMenu()
        {
            InitializeComponent();
            this.onSave = false;
            this.cntProgress = 0;
            this.sw_color = false;
            this.sw_gamma = false;
            this.sw_init_color = false;
            this.sw_init_gamma = false;
            this.bankM2_num = byte.MaxValue;
            this.bankP1_num = byte.MaxValue;

            // The title comes from the shared resource manager, so it follows the language that is
            // current when the form is built; language_box_SelectedIndexChanged updates it later.
            Title.Text = Program.mainCtrl.rm.GetString("str_title_settingMenu");
        }

        /// <summary>
        /// Body of progressThread. Every 150 ms it advances the animation frame and asks the UI
        /// thread to repaint the progress box. It has no exit condition and stops only when the
        /// thread is aborted.
        /// </summary>
        private void showProgress()
        {
            while (true)
            {
                Thread.Sleep(150);

                // The frame cycles 0,1,…,7,0, so each full sweep of the dots takes 8 × 150 = 1200
                // ms.
                cntProgress++;
                if (cntProgress == 8) cntProgress = 0;

                // The repaint is queued on the UI thread, which owns the control; progress_Paint
                // then runs there and reads cntProgress and cntStep.
                progress.BeginInvoke(new MethodInvoker(progress.Invalidate));
            }//while (true)
        }

        /// <summary>
        /// Draws the import progress: the percentage text at x = 110 and six dots. all_step is
        /// chosen from the file flags and the projector type, and it must match the number of
        /// cntStep increments that doImport makes on the same path.
        /// </summary>
        private void progress_Paint(object sender, PaintEventArgs e)
        {
            // Starts at 1 so the division further down never divides by zero when no case matches.
            int all_step = 1;

            //Color and Gamma
            if (sw_init_color && sw_init_gamma) {

                // Full colour plus full gamma. ZEUS_Z1 writes 32 colour banks and 12 gamma banks,
                // so 32 + 12×96 = 1184 (written as 1152+16+16). The NX models write 32 + 16×96 =
                // 1568, and other types write 16 + 1152 = 1168.
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
                {
                    all_step = 1152 + 16 + 16;
                }
                else if(Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                {
                    all_step = IMPORT_STEP_NUM__LEO3;
                }
                else
                {
                    all_step = 1152 + 16;
                }
            }//if(sw_init_color && sw_init_gamma){

            //Color and Quick gamma
            if (sw_init_color && !sw_init_gamma && sw_gamma) {
                // Full colour with quick gamma: 32 colour banks + 96 gamma writes = 128 on these
                // models, or 16 + 96 = 112 on others.
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                {
                    all_step = 128;
                }
                else {
                    all_step = 128 - 16;
                }                
            }//if(sw_init_color && !sw_init_gamma && sw_gamma){

            //Color
            if (sw_init_color && !sw_init_gamma && !sw_gamma) {
                // Full colour only: 32 bank writes on these models, 16 on others.
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                {
                    all_step = 32;
                }
                else
                {
                    all_step = 32 - 16;
                }                
            }//if(sw_init_color && !sw_init_gamma && !sw_gamma){

            //Quick color and Gamma
            if (!sw_init_color && sw_color && sw_init_gamma) {
                // One quick colour step plus full gamma: 1 + 16×96 = 1537 on the NX models, or 1 +
                // 12×96 = 1153 otherwise. A ZEUS_Z1 falls into the 12-bank count.
                if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                {
                    all_step = 1536 + 1;
                }
                else
                {
                    all_step = 1152 + 1;
                }                
            }//if(!sw_init_color && sw_color && sw_init_gamma){

            //Gamma
            if (!sw_init_color && !sw_color && sw_init_gamma) {
                 // Full gamma only: the bank count from doImport times 96 writes per bank.
                 if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                {
                    all_step = 1536;
                }
                else
                {
                    all_step = 1152;
                }                
            }//ifif(!sw_init_color && !sw_color && sw_init_gamma){

            //Quick Color and Quick Gamma
            if (!sw_init_color && !sw_init_gamma && sw_color && sw_gamma) {
                // Quick colour (one step) plus quick gamma (96 steps).
                all_step = 96 + 1;
            }//if(!sw_init_color && !sw_init_gamma && sw_color && sw_gamma){

            //Quick Gamma
            if (!sw_init_color && !sw_init_gamma && !sw_color && sw_gamma) {
                all_step = P1_STEP_NUM;
            }//if(!sw_init_color && !sw_init_gamma && !sw_color && sw_gamma){

            //Quick Color
            if (!sw_init_color && !sw_init_gamma && sw_color && !sw_gamma) {
                // Quick colour makes a single cntStep increment, even on the bank-128 path where
                // four banks are written.
                all_step = 1;
            }//if(!sw_init_color && !sw_init_gamma && sw_color && !sw_gamma){

            //Log only
            if (!sw_init_color && !sw_init_gamma && !sw_color && !sw_gamma) {
                // Log only performs no write, so cntStep stays 0 and the text shows 0%.
                all_step = 1;
            }

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            string str;
            int pos;

            // With b_leo3_flag set, the total comes from all_step_LEO3 (1568 or 97, chosen from
            // the file format) instead of the flag-based all_step.
            if (AppControl.b_leo3_flag)
            {
                // The percentage is rounded by adding 0.5 before Convert.ToInt32. For example,
                // cntStep 10 of 96 gives 10.42 + 0.5 = 10.92, so the value is 11 and the text is "
                // 11%" (width 3, right-aligned, after a leading space).
                pos = Convert.ToInt32(((double)cntStep / (double)all_step_LEO3) * 100.0 + 0.5);
                str = string.Format(" {0,3:D}%", pos);
            }
            else
            {
                 pos = Convert.ToInt32(((double)cntStep / (double)all_step) * 100.0 + 0.5);
                 str = string.Format(" {0,3:D}%", pos);
            }            

            // The brushes and font are created on each paint and disposed at the end, so nothing
            // is kept between repaints.
            SolidBrush sb = new SolidBrush(Color.FromArgb(210, 190, 190));
            Font drawFont = new Font("Arial", 9, FontStyle.Bold);
            g.DrawString(str, drawFont, sb, new PointF(110, 11.5f));

            SolidBrush bc1 = new SolidBrush(Color.FromArgb(224, 224, 224));
            SolidBrush bc2 = new SolidBrush(Color.FromArgb(108, 108, 108));
            SolidBrush bc3 = new SolidBrush(Color.FromArgb(80, 80, 80));

            // Frames 1–6 show the bright dot (bc1) at position frame−1 with a mid-grey tail (bc2)
            // just behind it. Frame 7 leaves only the tail on the last dot, and frame 0 draws all
            // six dark. The dots sit 16 px apart, starting at x = 5.
            if (cntProgress == 1) {
               g.FillEllipse(bc1, 5f, 12.5f, 12f, 12f);

				g.FillEllipse(bc3, 21f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 37f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 53f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 69f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 85f, 12.5f, 12f, 12f);
			} else if (cntProgress == 2){
				g.FillEllipse(bc2, 5f, 12.5f, 12f, 12f);
				g.FillEllipse(bc1, 21f, 12.5f, 12f, 12f);

				g.FillEllipse(bc3, 37f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 53f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 69f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 85f, 12.5f, 12f, 12f);
			} else if (cntProgress == 3) {
				g.FillEllipse(bc3, 5f, 12.5f, 12f, 12f);
				g.FillEllipse(bc2, 21f, 12.5f, 12f, 12f);
				g.FillEllipse(bc1, 37f, 12.5f, 12f, 12f);

				g.FillEllipse(bc3, 53f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 69f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 85f, 12.5f, 12f, 12f);
			} else if (cntProgress == 4) {
				g.FillEllipse(bc3, 5f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 21f, 12.5f, 12f, 12f);
				g.FillEllipse(bc2, 37f, 12.5f, 12f, 12f);
				g.FillEllipse(bc1, 53f, 12.5f, 12f, 12f);

				g.FillEllipse(bc3, 69f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 85f, 12.5f, 12f, 12f);
			} else if (cntProgress == 5) {
				g.FillEllipse(bc3, 5f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 21f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 37f, 12.5f, 12f, 12f);
				g.FillEllipse(bc2, 53f, 12.5f, 12f, 12f);
				g.FillEllipse(bc1, 69f, 12.5f, 12f, 12f);

				g.FillEllipse(bc3, 85f, 12.5f, 12f, 12f);
			} else if (cntProgress == 6) {
				g.FillEllipse(bc3, 5f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 21f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 37f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 53f, 12.5f, 12f, 12f);
				g.FillEllipse(bc2, 69f, 12.5f, 12f, 12f);
				g.FillEllipse(bc1, 85f, 12.5f, 12f, 12f);
			} else if (cntProgress == 7) {
				g.FillEllipse(bc3, 5f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 21f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 37f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 53f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 69f, 12.5f, 12f, 12f);
				g.FillEllipse(bc2, 85f, 12.5f, 12f, 12f);
			} else {
				g.FillEllipse(bc3, 5f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 21f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 37f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 53f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 69f, 12.5f, 12f, 12f);
				g.FillEllipse(bc3, 85f, 12.5f, 12f, 12f);
			}

			// Frees the GDI+ objects made for this paint.
			sb.Dispose();
			drawFont.Dispose();
			bc1.Dispose();
			bc2.Dispose();
			bc3.Dispose();
		}//progress_Paint

        /// <summary>
        /// Used with Invoke so that importDone runs on the UI thread, which owns the buttons and
        /// the progress box.
        /// </summary>
        private delegate void delegateDone();
        /// <summary>
        /// Ends an import from the UI side. It hides the progress box, re-enables the three
        /// switches that import_MouseUp disabled, and stops the animation thread.
        /// </summary>
        private void importDone()
        {
            progress.Visible = false;
            check.Enabled = true;
            OK.Enabled = true;
            import.Enabled = true;

            // Aborting the progress thread stops the invalidate loop. The progress box is already
            // hidden above, so no further frame is shown.
            if (progressThread != null){
                progressThread.Abort();
			}

        }//importDone

        /// <summary>
        /// Body of importThread. It reconnects, puts the projector into the state needed for
        /// writing, writes colour and then gamma data according to the flags from FileOk, restores
        /// the projector, and reports back through Invoke. A failed connection ends early with a
        /// warning.
        /// </summary>
        private void doImport()
        {
            // cntStep is reset so the percentage starts from 0 for this import. onSave marks the
            // import as in progress for totop_MouseUp.
            cntStep = 0;
            onSave = true;
            bool flagImport;


            // Delegates to marshal calls back to the UI thread. Invoke blocks this thread until
            // each call returns.
            delegateDone finish = new delegateDone(importDone);
            delegateShowMessage showMessage = new delegateShowMessage(this.showMessage);
            delegateShowInfoMessage showInfoMessage = new delegateShowInfoMessage(this.showInfoMessage);

            // An exception ends the import inside this try, and the empty catch below then leaves
            // without calling importDone.
            try
            {
                /* [Update Calibration data] - Step 1 */
                Program.mainCtrl.initNetwork(CommandMode.Cedia);

                // import_MouseUp closed its own connection, so this connection is opened again
                // here before any write.
                if (Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.getModelType();

                    //leo3 버전은 여기
                    if (AppControl.b_leo3_flag)
                    {
                        // LEO3 projectors are marked as OkVersionKai here. showMessage and
                        // totop_MouseUp skip the HDR10/HLG picture-mode restore when this is true.
                        Program.mainCtrl.OkVersionKai = true;
                    }

					//NX7인 경우와 LEO3인 경우
					if(Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.NX7 || 
                        Program.mainCtrl.PJ_Type == ProjectorType.NX5  ||
                        AppControl.b_leo3_flag)
                    {
                        // Auto transition is switched off for the NX models and for LEO3 before
                        // writing. BackAutoTrans in step 3, or in the error and exit paths,
                        // switches it back on.
                        Program.mainCtrl.NotAutoTrans();
                    }

                    // On ZEUS_Z1 the dynamic control is switched off only if no value is saved yet
                    // (-1) and the projector reports a non-zero status. That status is saved so
                    // that step 3 and the error paths can put it back.
                    if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
                    {
                        //ON => OFF
                        if (Program.mainCtrl.dynamic_ctrl_status_before == -1)
                        {
                            // Stays 0 if getDynamicCtrlStatus does not set a non-zero value, in
                            // which case nothing is changed or saved.
                            int DynamicCtrlStatus = 0;

                            Program.mainCtrl.getDynamicCtrlStatus(out DynamicCtrlStatus);
                            if (DynamicCtrlStatus != 0)
                            {
                                Program.mainCtrl.setDynamicCtrlStatus(0);
                                Program.mainCtrl.dynamic_ctrl_status_before = DynamicCtrlStatus;

                                Thread.Sleep(50);
                            }
                        }
                    }
                    //NX9以外は直接呼ぶ
                    else if (AppControl.b_leo3_flag)
                    {
                        // For LEO3 the dynamic feature is switched off by direct call; the
                        // matching setDynamic_OFF(false) comes in step 3.
                        Program.mainCtrl.setDynamic_OFF(true);
                    }


                    // Switches to compatible mode, then checks for an error through showMessage
                    // before sending the first N_Comp.
                    Program.mainCtrl.setToCompatible();
                    this.Invoke(showMessage);
                    Program.mainCtrl.sendN_Comp();

                    /* [Update Calibration data] - Step 2-(1) : Color Data */
                    if (sw_color)
                    {
                        if (!sw_init_color)
                        {
                            // Bank 128 means several banks: FileOk filled bankNo_M2_result with up
                            // to four bank numbers. Each pass loads the data for one of them and
                            // writes it into that bank. Slots left at 0 are written too, with bank
                            // 0.
                            if (this.bankM2_num == 128)
                            {
                                // The loop runs four times but makes only one cntStep increment,
                                // which matches the single step progress_Paint counts for quick
                                // colour.
                                for (int wk = 0; wk < 4; wk++)
                                {
                                    Program.mainCtrl.loadM2DataFromResult(wk);
                                    this.bankM2_num = Program.mainCtrl.bankNo_M2;

                                    lock (syncObject)
                                    {
                                        //そのまま書き込む
                                        Program.mainCtrl.importEachM2ToSPIROM(false, this.bankM2_num);
                                    }
                                    this.Invoke(showMessage);
                                }
                            }
                            else
                            {
                                lock (syncObject)
                                {
                                    //そのまま書き込む
                                    Program.mainCtrl.importEachM2ToSPIROM(false, this.bankM2_num);
                                }
                                this.Invoke(showMessage);
                            }

                            // One step for the quick colour write, whether one bank or the
                            // bank-128 set was written.
                            cntStep++;
                        }
                        else
                        {
                            //step:32
                            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                            {
                                // When flagB is set, a single setCMSM2Copy call replaces the
                                // per-bank writes, and cntStep jumps by the full bank count so the
                                // percentage stays consistent.
                                if (Program.mainCtrl.flagB)
                                {
                                    Program.mainCtrl.setCMSM2Copy(true);
                                    this.Invoke(showMessage);

                                    cntStep += 32;
                                }
                                else
                                {
                                    // Writes the 32 colour banks one at a time. Each write is
                                    // followed by an error check, one step and a 20 ms pause.
                                    for (byte bankNo_M2 = 1; bankNo_M2 <= 32; bankNo_M2++)
                                    {
                                        lock (syncObject)
                                        {
                                            Program.mainCtrl.importEachM2ToSPIROM(true, bankNo_M2);
                                        }
                                        this.Invoke(showMessage);

                                        cntStep++;
                                        // A 20 ms pause between bank writes, so 32 banks add at
                                        // least 640 ms of waiting.
                                        Thread.Sleep(20);
                                    }//for (byte bankNo_M2 = 1; bankNo_M2 <= 32; bankNo_M2++)
                                }
                            }//if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
                            else if (AppControl.b_leo3_flag)
                            {
                                // LEO3 writes all 32 banks one by one, with no flagB shortcut.
                                for (byte bankNo_M2 = 1; bankNo_M2 <= 32; bankNo_M2++)
                                {
                                    lock (syncObject)
                                    {
                                        Program.mainCtrl.importEachM2ToSPIROM(true, bankNo_M2);
                                    }
                                    this.Invoke(showMessage);

                                    cntStep++;
                                    Thread.Sleep(20);
                                }//for (byte bankNo_M2 = 1; bankNo_M2 <= 32; bankNo_M2++)
                            }//if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
                            else
                            {
                                // Projector types other than the listed ones have 16 colour banks,
                                // so the count here is 16 and matches the 16 used in
                                // progress_Paint.
                                if (Program.mainCtrl.flagB)
                                {
                                    Program.mainCtrl.setCMSM2Copy(true);
                                    this.Invoke(showMessage);

                                    cntStep += 16;
                                }
                                else
                                {
                                    for (byte bankNo_M2 = 1; bankNo_M2 <= 16; bankNo_M2++)
                                    {
                                        lock (syncObject)
                                        {
                                            Program.mainCtrl.importEachM2ToSPIROM(true, bankNo_M2);
                                        }
                                        this.Invoke(showMessage);

                                        cntStep++;
                                        Thread.Sleep(20);
                                    }//for (byte bankNo_M2 = 1; bankNo_M2 <= 16; bankNo_M2++)
                                }
                            }
                        }
                    }

                    // N_Comp is sent again between the colour part and the gamma part.
                    Program.mainCtrl.sendN_Comp();

                    /* [Update Calibration data] - Step 2-(2) : Gamma Data */
                    if (sw_gamma)
                    {
                        //step:96

                        if (!sw_init_gamma)
                        {
                            // Quick gamma writes 3 channels × 32 indices = 96 entries into the one
                            // bank from the file header, one step each.
                            for (int ch = 0; ch < 3; ch++)
                            {
                                for (ushort index = 0; index < 32; index++)
                                {
                                    lock (syncObject)
                                    {
                                        flagImport = Program.mainCtrl.importEachP1ToSPIROM(ch, index, false, this.bankP1_num);
                                    }
                                    this.Invoke(showMessage);

                                    cntStep++;
                                    System.Threading.Thread.Sleep(20);
                                }//for (ushort index = 0; index < 32; index++)
                            }//for (int ch = 0; ch < 3; ch++)

                        }
                        else
                        {
                            //step:32 & Write(16 or 12)
                            byte LOOP_NUM = (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                                             Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                                             Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                                             AppControl.b_leo3_flag) ? (byte)16 : (byte)12;

                            // Full gamma repeats the 96 writes for each bank from 1 to LOOP_NUM.
                            // That gives 16 × 96 = 1536 steps for NX/LEO3 and 12 × 96 = 1152 for
                            // the rest, which are the values used in progress_Paint.
                            for (byte bankNo_P1 = 1; bankNo_P1 <= LOOP_NUM; bankNo_P1++)
                            {
                                for (int ch = 0; ch < 3; ch++)
                                {
                                    for (ushort index = 0; index < 32; index++)
                                    {
                                        lock (syncObject)
                                        {
                                            flagImport = Program.mainCtrl.importEachP1ToSPIROM(ch, index, false, bankNo_P1);
                                        }
                                        this.Invoke(showMessage);

                                        cntStep++;
                                        System.Threading.Thread.Sleep(20);
                                    }//for (ushort index = 0; index < 32; index++)
                                }//for (int ch = 0; ch < 3; ch++)
                            }//for (byte bankNo_P1 = 1; bankNo_P1 <= LOOP_NUM; bankNo_P1++)
                        }
                    }
                    else
                    {
                        //Gamma data is not exist
                        flagImport = true;
                    }

                    /* [Update Calibration data] - Step 3 */
                    Program.mainCtrl.setToCEDIA();

                    //NX9以外は最後に再度呼んで戻す
                    if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
                    {
                        // Puts back the dynamic control status saved in step 1 and resets the
                        // saved value to -1, so a later import reads it again.
                        if (Program.mainCtrl.dynamic_ctrl_status_before != -1)
                        {
                            Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);

                            Program.mainCtrl.dynamic_ctrl_status_before = -1;
                        }
                    }
                    else if (AppControl.b_leo3_flag)
                    {
                        Program.mainCtrl.setDynamic_OFF(false);
                    }

					//NX7인 경우와 LEO3인 경우
					if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.NX7 || 
                        Program.mainCtrl.PJ_Type == ProjectorType.NX5  ||
                        AppControl.b_leo3_flag)
                    {
                        Program.mainCtrl.BackAutoTrans();
                    }

                    // Last error check after everything has been restored. If it passes, the
                    // import counts as complete.
                    this.Invoke(showMessage);
                }
                else
                {
                    // No connection: onSave is cleared, the warning is shown, and the form is
                    // re-enabled. No projector state was changed on this path.
                    this.onSave = false;

                    this.Invoke(showInfoMessage);
                    this.Invoke(finish);
                    return;
                }

                // Normal end: the flag is cleared before the network is closed and importDone
                // runs.
                this.onSave = false;

                Program.mainCtrl.shutDownNetwork();

                this.Invoke(finish);

            }//try
            catch (Exception)
            {
            }
        }//doImport

        /// <summary>
        /// Finds where the entered serial number belongs among the controller's serial slots. A
        /// slot with the same text becomes current. Otherwise, if a slot's length is not 8 and the
        /// input has exactly 8 characters, the input is stored there, made current and marked for
        /// initial calibration data. If no slot matches and none is free, current_num is left
        /// unchanged.
        /// </summary>
        private void checkSerialNum()
        {
            // Scans up to 10 slots (NP_CHAR_NUM_MAX) in order, so the first matching or free slot
            // wins.
            for (int num = 0; num < NP_CHAR_NUM_MAX; num++)
            {
                int serialNumCharNum;

                // Checking for a match before looking for a free slot keeps an already-registered
                // serial number from being stored twice.
                string str = Program.mainCtrl.serial_number[num].ToString();
                serialNumCharNum = str.Length;

                //serial_numberと一致した
                if (str.CompareTo(serialNo.Text) == 0)
                {
                    Program.mainCtrl.current_num = num;
                    break;
                }

                //値がデフォルトの場合
                if (serialNumCharNum != SN_CHAR_NUM)
                {
                    //空きを探す
                    if (serialNo.Text.Length == SN_CHAR_NUM)
                    {
                        // A free slot is used only for input of exactly 8 characters, so a shorter
                        // or longer entry, or the "-" placeholder, is never registered.
                        Program.mainCtrl.serial_number[num] = serialNo.Text;
                        Program.mainCtrl.current_num = num;

                        Program.mainCtrl.onInitCalibData[num] = true;
                        break;
                    }
                }
            }//for (int num = 0; num < NP_CHAR_NUM_MAX; num++)

        }//checkSerialNum()

        /// <summary>
        /// Network PasswordのUIチェック
        /// </summary>
        /// <returns>
        ///     true  = OK
        ///     false = NG
        /// </returns>
        private bool checkNetworkPass()
        {
            // Checks the password text and stores it in slot 0 of network_pass. The outcome goes
            // both into ok_netpass and into the return value; import_MouseUp reads ok_netpass to
            // choose its warning text.
            bool ret_second;

            //初期化
            ret_second = true;


            // 初期化していない場合
            if (networkPass.Text != "-" && networkPass.Text != "")
            {
                // A non-empty entry other than "-" with fewer than 8 characters fails here; for
                // example "abc" with length 3 gives false. Empty text and "-" pass this check.
                if (NP_CHAR_NUM_MIN > networkPass.Text.Length &&
                    networkPass.Text.Length <= NP_CHAR_NUM_MAX){
                    ret_second = false;
                }
            }

            // Only input that passed the length check reaches the slot lookup.
            if (ret_second)
            {
                ret_second = false;
                // This loop runs exactly once, so only slot 0 is used.
                for (int num = 0; 1 > num; num++)
                {
                    int netPassCharNum;

                    // If slot 0 already holds the same text, it counts as a match even when that
                    // text is empty or "-".
                    string str = Program.mainCtrl.network_pass[num].ToString();
                    netPassCharNum = str.Length;

                    //network_passと一致した
                    if (str.CompareTo(networkPass.Text) == 0)
                    {
                        // Matching leaves the stored password unchanged.
                        Program.mainCtrl.current_pass = num;

                        ret_second = true;
                        break;
                    }

                    //値がデフォルトの場合
                    if (NP_CHAR_NUM_MIN <= networkPass.Text.Length &&
                        networkPass.Text.Length <= NP_CHAR_NUM_MAX)
                    {
                        //空きを探す
                        Program.mainCtrl.network_pass[num] = networkPass.Text;
                        // An 8–10 character entry replaces slot 0. Any other length that reaches
                        // this point without matching leaves the result false.
                        Program.mainCtrl.current_pass = num;

                        ret_second = true;
                        break;
                    }
                }//for(int num= 0; 1 > num;num++)
            }

            Program.mainCtrl.ok_netpass = ret_second;

            return ret_second;

        }//checkNetworkPass


        /// <summary>
        /// Runs on the UI thread through Invoke from doImport, after each write. It does nothing
        /// while process_type is 0. A non-zero value stops the import, shows an error, undoes the
        /// projector changes and returns to the top menu.
        /// </summary>
        private delegate void delegateShowMessage();
        private void showMessage()
        {
            if (Program.mainCtrl.process_type != 0)
            {
                // importThread is the thread that is blocked in this Invoke. The lock is taken so
                // the abort cannot land while the import thread holds syncObject.
                if (importThread != null) {
					lock (syncObject) {
						importThread.Abort();
					}
				}

                if (progressThread != null){
					progressThread.Abort();
				}

                DialogResult retDialog;
                // The dialog is modal on this form, so the cleanup below waits until the user
                // confirms the error.
                retDialog = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_1"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);

				//error時に解除
				if(Program.mainCtrl.OkNetWork){ 
					//NX9の場合
					if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
					{
						//戻す
						if (Program.mainCtrl.dynamic_ctrl_status_before != -1)
						{
							Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);

							Program.mainCtrl.dynamic_ctrl_status_before = -1;
						}
					}
					//NX9以外は直接呼ぶ
					else if (AppControl.b_leo3_flag)
					{
						Program.mainCtrl.setDynamic_OFF(false);
					}

					//error時に解除
					//NX7の場合の場合
					if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.NX7 || 
                        Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                    {
                        Program.mainCtrl.BackAutoTrans();

                        //戻す
                        if (Program.mainCtrl.OkVersionKai == false)
                        {
                            if (Program.mainCtrl.hdr10_picturemode_before != -1)
                            {
                                Program.mainCtrl.setHDR10PictureMode(Program.mainCtrl.hdr10_picturemode_before);

                                Program.mainCtrl.hdr10_picturemode_before = -1;
                            }
                            if (Program.mainCtrl.hlg_picturemode_before != -1)
                            {
                                Program.mainCtrl.setHLGPictureMode(Program.mainCtrl.hlg_picturemode_before);

                                Program.mainCtrl.hlg_picturemode_before = -1;
                            }
                        }//if (Program.mainCtrl.OkVersionKai == false)
                    }//if (Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                    else if (AppControl.b_leo3_flag)
                    {
                        Program.mainCtrl.BackAutoTrans();
                    }
                }//if(Program.mainCtrl.OkNetWork){

                // Hands control back to the top menu and closes this form. Closing fires
                // settingMenu_FormClosing, which aborts the threads again and closes the network
                // if it is still open.
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;
                this.Visible = false;
                this.ShowInTaskbar = false;
                this.Close();
            }//if (Program.mainCtrl.process_type != 0)

        }//showMessage()

        /// <summary>
        /// Used with Invoke from doImport when the connection fails.
        /// </summary>
        private delegate void delegateShowInfoMessage();
        private void showInfoMessage()
        {
            DialogResult retDialog;
            retDialog = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_warning1"), Program.mainCtrl.rm.GetString("str_title_message3"), MessageBoxButtons.OK);

        }//showInfoMessage()

        /// <summary>
        /// Copies the saved parameters into the controls. Setting a control's value fires its
        /// change handler, which writes the same value back into mainCtrl, so loading leaves
        /// mainCtrl consistent with the form.
        /// </summary>
        private void settingMenu_Load(object sender, EventArgs e)
        {
            Program.mainCtrl.openInitParameter();

            this.IP_ADRS.IpAdrs = Program.mainCtrl.IP_adrs;
            this.IP_ADRS.getString();
            // Setting Text fires portNo_TextChanged, which parses the number back into portNum.
            this.portNo.Text = string.Format("{0,0:D}", Program.mainCtrl.portNum);
            this.language_box.SelectedIndex = Program.mainCtrl.languageType;
            this.onMessage.Checked = Program.mainCtrl.onFocusHelp;

            // Picks the radio button from the two flags. Checking it fires its handler, which
            // writes the same pair of flags back.
            if (Program.mainCtrl.swGamma && Program.mainCtrl.swColor)
            {
                g_c_rb.Checked = true;
            }
            else if (Program.mainCtrl.swGamma)
            {
                gamma_rb.Checked = true;
            }
            else if (Program.mainCtrl.swColor)
            {
                color_rb.Checked = true;
            }
            else
            {
                log_rb.Checked = true;
            }

            // The combo order (Speed, Normal, Quality) differs from gammaCalibType: type 0 → index
            // 1, type 1 → index 0, type 2 → index 2. gmStep_box_SelectedIndexChanged applies the
            // inverse mapping. Any other value leaves nothing selected.
            switch (Program.mainCtrl.gammaCalibType)
            {
                case 0:
                    gmStep_box.SelectedIndex = 1;
                    break;
                case 1:
                    gmStep_box.SelectedIndex = 0;
                    break;
                case 2:
                    gmStep_box.SelectedIndex = 2;
                    break;
                default:
                    break;
            }//switch (Program.mainCtrl.gammaCalibType)

            this.backup_path.Text = Program.mainCtrl.backup_path;
            // The screen size is shown with one decimal and the viewing distance with two; for
            // example 100 becomes "100.0" and 3 becomes "3.00".
            this.screen_size.Text = string.Format("{0,0:F1}", Program.mainCtrl.screen_size);
            this.viewing_distance.Text = string.Format("{0,0:F2}", Program.mainCtrl.viewing_distance);

            // A null slot is shown as "-". checkSerialNum never registers that text, because it is
            // not 8 characters long.
            string sn = Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            if (sn != null)
            {
                serialNo.Text = Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            }
            else
            {
                serialNo.Text = "-";
            }

            // A stored "-" is replaced by "" in the array. np keeps the old value, but the text
            // box reads the array again, so it shows empty.
            string np = Program.mainCtrl.network_pass[Program.mainCtrl.current_pass];
            if (np == "-")
            {
                Program.mainCtrl.network_pass[Program.mainCtrl.current_pass] = "";
            }

            this.networkPass.UseSystemPasswordChar = true;
            if (np != null)
            {
                networkPass.Text = Program.mainCtrl.network_pass[Program.mainCtrl.current_pass];
            }
            else
            {
                networkPass.Text = "";
            }
        }//settingMenu_Load()

        /// <summary>
        /// Runs for every close, including the ones triggered by OK, totop and showMessage. It
        /// stops both workers, resets focusForm, and if a connection is still marked open, sends
        /// setToCEDIA and shuts the network down.
        /// </summary>
        private void settingMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (importThread != null)
            {
                importThread.Abort();
            }

            if(progressThread != null)
            {
                progressThread.Abort();
            }

            Program.mainCtrl.focusForm = 0;

            if (Program.mainCtrl.OkNetWork == true)
            {
                //step1
                Program.mainCtrl.setToCEDIA();
                Program.mainCtrl.shutDownNetwork();
            }
        }

        /// <summary>
        /// Returns to the top menu without saving. During an import the user must confirm first.
        /// The workers are stopped, projector changes from an import are undone, the connection is
        /// closed, and the stored parameters are reloaded.
        /// </summary>
        private void totop_MouseUp(object sender, MouseEventArgs e)
        {
            DialogResult retDialog;
            // onSave is true only between the start and the normal end of doImport, so outside an
            // import no dialog is shown.
            if (this.onSave)
            {
                retDialog = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_message2"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OKCancel);
            }
            else
            {
                retDialog = DialogResult.OK;
            }

            if (retDialog.CompareTo(DialogResult.OK) == 0)
            {
                // Taking syncObject makes the abort wait until the import thread is outside a
                // locked ROM write.
                if (importThread != null)
                {
                    lock (syncObject)
                    {
                        importThread.Abort();
                    }
                }

                if (progressThread != null)
                {
                    progressThread.Abort();

                }

                //NX9の場合
                if (Program.mainCtrl.OkNetWork == true)
                {



                    //終了時
                    if (this.onSave)
                    {
                        //NX9の場合
                        if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
                        {
                            //戻す
                            if (Program.mainCtrl.dynamic_ctrl_status_before != -1)
                            {
                                Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);

                                Program.mainCtrl.dynamic_ctrl_status_before = -1;
                            }
                        }
                        //NX9以外は直接呼ぶ
                        else  if (AppControl.b_leo3_flag)
                        {
                            Program.mainCtrl.setDynamic_OFF(false);
                        }

                        //NX7の場合
                        if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                            Program.mainCtrl.PJ_Type == ProjectorType.NX7 || 
                            Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                        {
                            Program.mainCtrl.BackAutoTrans();

                            //戻す
                            if (Program.mainCtrl.OkVersionKai == false)
                            {
                                if (Program.mainCtrl.hdr10_picturemode_before != -1)
                                {
                                    Program.mainCtrl.setHDR10PictureMode(Program.mainCtrl.hdr10_picturemode_before);

                                    Program.mainCtrl.hdr10_picturemode_before = -1;
                                }
                                if (Program.mainCtrl.hlg_picturemode_before != -1)
                                {
                                    Program.mainCtrl.setHLGPictureMode(Program.mainCtrl.hlg_picturemode_before);

                                    Program.mainCtrl.hlg_picturemode_before = -1;
                                }
                            }
                        }//if (Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)                        
                        else if (AppControl.b_leo3_flag)
                        {
                            Program.mainCtrl.BackAutoTrans();
                        }
                    }//if (this.onSave)

                    Program.mainCtrl.setToCEDIA();
                    Program.mainCtrl.shutDownNetwork();
                    
                }//if (Program.mainCtrl.OkNetWork == true)

                // Reloads the saved parameters, as settingMenu_Load does, and reapplies the
                // language.
                Program.mainCtrl.openInitParameter();
                Program.mainCtrl.setLanguage();

                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;
                this.Visible = false;
                this.ShowInTaskbar = false;
                this.Close();
            }//if(retDialog.CompareTo(DialogResult.OK) == 0)
            else
            {
                //nothing
            }
        }

        /// <summary>
        /// Shows the help text for this switch. The text is always set, but it appears only when
        /// onFocusHelp is on.
        /// </summary>
        private void totop_MouseEnter(object sender, EventArgs e)
        {
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn22");
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = true;
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = true;
        }

        /// <summary>
        /// Hides the help text when the pointer leaves, whatever its previous state.
        /// </summary>
        private void totop_MouseLeave(object sender, EventArgs e)
        {
            this.warning_help.Visible = false;
            this.help_icon.Visible = false;
        }

        /// <summary>
        /// Saves and leaves. The serial number and password are registered first, so that
        /// saveInitParameter stores their slots and current indices along with the values the
        /// handlers already wrote. The password check's return value is not acted on here; it ends
        /// up only in ok_netpass.
        /// </summary>
        private void OK_MouseUp(object sender, MouseEventArgs e)
        {
            checkSerialNum();
            checkNetworkPass();

            Program.mainCtrl.saveInitParameter();
            Program.topMenu.Visible = true;
            Program.topMenu.ShowInTaskbar = true;
            this.Visible = false;
            this.ShowInTaskbar = false;
            this.Close();
        }

        private void OK_MouseEnter(object sender, EventArgs e)
        {
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn23");
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = true;
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = true;
        }

        private void OK_MouseLeave(object sender, EventArgs e)
        {
            this.warning_help.Visible = false;
            this.help_icon.Visible = false;
        }

        /// <summary>
        /// Starts an import. FileOk has already decoded the chosen file before ShowDialog returns.
        /// The projector is probed for errors and Eco mode; only if those checks pass are the
        /// controls disabled and the progress and import threads started.
        /// </summary>
        private void import_MouseUp(object sender, MouseEventArgs e)
        {
            // The dialog opens in the current backup folder, which path_bt_MouseUp can change.
            this.openCalibDataFileDialog.InitialDirectory = Program.mainCtrl.backup_path;
            DialogResult retInitialFolderDialog = this.openCalibDataFileDialog.ShowDialog();

            // checkFile and checkSN were set by openCalibDataFileDialog_FileOk during ShowDialog.
            if (retInitialFolderDialog.CompareTo(DialogResult.OK) == 0)
            {
                //Check file
                if (!this.checkFile)
                {
                    DialogResult retDialog = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_14"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);
                    return;
                }

                //Check Serial Number
                if (!this.checkSN)
                {
                    // A file from another serial number can still be imported after the user
                    // answers Yes. No cancels without contacting the projector.
                    DialogResult retConfrimDialog = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_message8"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.YesNo);
                    if (retConfrimDialog == DialogResult.No)
                    {//not overwrite                    
                        return;
                    }
                }

                /* [Write Calibration data] - Step 1 */
                Program.mainCtrl.initNetwork(CommandMode.Cedia);
                // This connection is only used to check the projector state. It is closed again
                // before doImport opens its own.
                if (Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.getEcoMode();

                    // A non-zero process_type after getEcoMode is treated as a projector error:
                    // the import stops here and the connection is closed.
                    if (Program.mainCtrl.process_type != 0)
                    {
                        DialogResult retConfrimDialog = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_1"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);

                        Program.mainCtrl.shutDownNetwork();

                        return;
                    }

                    // An import is refused while Eco mode is on. The warning is shown whatever
                    // onFocusHelp is set to.
                    if (Program.mainCtrl.Ecomode == true)
                    {
                        this.warning_help.Text = Program.mainCtrl.rm.GetString("str_warning5");
                        this.warning_help.Visible = true;
                        this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
                        this.help_icon.Visible = true;

                        Program.mainCtrl.shutDownNetwork();
                        return;
                    }//if (Program.mainCtrl.Ecomode == true)

                    Program.mainCtrl.shutDownNetwork();

                }//if (Program.mainCtrl.OkNetWork)                
                else
                {
                    string strKey;

                    // ok_netpass from the last checkNetworkPass chooses between the
                    // password-specific warning and the general connection warning.
                    if (!Program.mainCtrl.ok_netpass)
                    {
                        strKey = "str_warning1_2";
                    }
                    else {
                        strKey = "str_warning1";
                    }

                    this.warning_help.Text = Program.mainCtrl.rm.GetString(strKey);
                    this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
                    this.help_icon.Visible = true;
                    return;
                }

                // Controls that could start a second connection or close the form are disabled
                // until importDone re-enables them.
                this.progress.Visible = true;
                this.check.Enabled = false;
                this.OK.Enabled = false;
                this.import.Enabled = false;

                bool ret = true;

                // The animation thread starts first, so the progress box is already animating when
                // the writes begin.
                this.progressThread = new Thread(new ThreadStart(this.showProgress));
                this.progressThread.Start();

                this.importThread = new Thread(new ThreadStart(this.doImport));
                this.importThread.Start();
            }
            else
            {
                //nothing
            }
        }//import_MouseUp

        /*
        * calibration data read start
        */
        private void openCalibDataFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            // Runs while the open dialog is still showing. It reads the selected file, decodes its
            // header, and records in checkFile and checkSN whether the file could be read and
            // whether its serial number matches the current one. It also sets the sw_* flags, the
            // bank numbers and the LEO3 step total that doImport and progress_Paint use.
            string filename = this.openCalibDataFileDialog.FileName;

            bool ret_checkCaribData;
            // The out flag from checkCaribData chooses the reader. false uses openInitCalibData
            // with the 1568-step total; true uses openCalibData with 16+4+32+32+12+1 = 97 steps.
            FileIO.checkCaribData(filename, out ret_checkCaribData);
            bool ret;

            if (!ret_checkCaribData)
            {
                ret = Program.mainCtrl.openInitCalibData(filename,ref Program.mainCtrl.h_CalibrationData);
                this.all_step_LEO3 = IMPORT_STEP_NUM__LEO3;
            }
            else
            {
                ret = Program.mainCtrl.openCalibData(filename, ref Program.mainCtrl.h_CalibrationData);
                this.all_step_LEO3 = 16 + 4 + 32 + 32 + 12 + 1 ;
            }

            // If the reader fails, checkFile is false and the earlier flags and banks are kept.
            if (!ret)
            {
                this.checkFile = false;
            }
            else
            {
				//ファイルが存在する						
				this.checkFile = true;

				//byte配列からへ変換 
				Program.mainCtrl.changeBytesToHeader(Program.mainCtrl.h_CalibrationData, Program.mainCtrl.h_calibData);

				// Only the first entry of each bank array is used to choose the import mode.
				this.bankM2_num = Program.mainCtrl.h_calibData.m2_bank[0];
				this.bankP1_num = Program.mainCtrl.h_calibData.p1_bank[0];
				// Bytes of the serial number are decoded as ASCII, so the comparison below is an
				// exact string match.
				this.serialNumOfCBD = (new System.Text.ASCIIEncoding()).GetString(Program.mainCtrl.h_calibData.serial_num);

				// Colour bank mapping: 255 means no colour data, 0 means all banks (full colour),
				// 1–32 means one bank (quick colour), 128 means several banks listed in
				// m2_bank_flag, and any other value means no colour data.
				if (this.bankM2_num == byte.MaxValue){
					this.sw_color = false;
                    this.sw_init_color = false;
                }
                else if (this.bankM2_num == 0)
                {
					this.sw_color = true;
                    this.sw_init_color = true;
                }
                else if (1 <= this.bankM2_num && this.bankM2_num <= 32)
                {
					this.sw_color = true;
                    this.sw_init_color = false;
                }
                else
                {
                    // For bank 128 the four flag bytes form one big-endian 32-bit mask, and bit k
                    // stands for bank k+1. Up to four set bits, from lowest to highest, fill
                    // bankNo_M2_result. For example, bytes 00 00 00 05 set bits 0 and 2, which
                    // gives banks 1 and 3, and the last two slots stay 0.
                    if (this.bankM2_num == 128)
					{
						this.sw_color = true;
						this.sw_init_color = false;

						for (int wk = 0; wk < 4; wk++)
						{
							Program.mainCtrl.bankNo_M2_result[wk] = 0;
						}

						int m2_bank_flag = Program.mainCtrl.h_calibData.m2_bank_flag[0] << 24
							| Program.mainCtrl.h_calibData.m2_bank_flag[1] << 16
							| Program.mainCtrl.h_calibData.m2_bank_flag[2] << 8
							| Program.mainCtrl.h_calibData.m2_bank_flag[3];

						int cnt = 0;
						// Scanning stops after the fourth bank found, so further set bits are
						// ignored.
						for (int bankNo = 0; bankNo < 32; bankNo++)
						{
							if ((m2_bank_flag & (0x01 << bankNo)) != 0)
							{
								Program.mainCtrl.bankNo_M2_result[cnt] = (byte)(bankNo + 1);
								cnt++;
								if (cnt == 4)
								{
									break;
								}
							}
						}

					}
                    else
                    {
						this.sw_color = false;
						this.sw_init_color = false;
					}
				}

                // Gamma bank mapping: 255 means no gamma, 0 means all banks (full gamma), 1–16
                // means one bank (quick gamma), and any other value means no gamma.
                if (this.bankP1_num == byte.MaxValue){
					this.sw_gamma = false;
                    this.sw_init_gamma = false;
                }
                else if (this.bankP1_num == 0)
                {
					this.sw_gamma = true;
                    this.sw_init_gamma = true;
                }
                else if (1 <= this.bankP1_num && this.bankP1_num <= 16)
                {
					this.sw_gamma = true;
                    this.sw_init_gamma = false;
                }
                else{
					this.sw_gamma = false;
                    this.sw_init_gamma = false;
                }

                // Compared with the serial number currently selected in mainCtrl, not with the
                // text box. An edit not yet registered by OK_MouseUp does not affect this result.
                if (this.serialNumOfCBD == Program.mainCtrl.serial_number[Program.mainCtrl.current_num])
                {
                    this.checkSN = true;
                }
                else
                {
                    this.checkSN = false;
                }

            }//if(!ret)
        }
        /*
        * calibration data read end
        */
        private void import_MouseEnter(object sender, EventArgs e)
        {
            // Help text for the import switch, shown only when onFocusHelp is on.
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn24");
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = true;
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = true;
        }

        private void import_MouseLeave(object sender, EventArgs e)
        {
            this.warning_help.Visible = false;
            this.help_icon.Visible = false;
        }

        /// <summary>
        /// Runs when the address control's text changes. Any change clears the previous connection
        /// result. A valid address is copied to IP_adrs; an invalid one shows the warning and
        /// leaves IP_adrs at its last valid value.
        /// </summary>
        private void IP_ADRS_changeTextVal(object sender, EventArgs e)
        {
            this.check_status.Text = "";

            string ret;
            // The validity flag comes from the IP_ADRS control itself; no parsing is done here.
            bool correctIPAdrs = this.IP_ADRS.CheckCorrectNum;

            if (correctIPAdrs)
            {
                ret = this.IP_ADRS.IpAdrs;

                Program.mainCtrl.IP_adrs = ret;
                // The warning is hidden only when onFocusHelp is on, while it is shown in every
                // case. With help off, a warning from a bad entry stays visible after the entry is
                // corrected.
                if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = false;
                if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = false;
            }
            else
            {
                this.warning_help.Text = Program.mainCtrl.rm.GetString("str_warning15");
                this.warning_help.Visible = true;
                this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
                this.help_icon.Visible = true;
            }
        }

        /// <summary>
        /// Clears the connection result and copies the port number into portNum when the text
        /// parses as an integer. Any integer Int32.TryParse accepts is stored as it is. Empty or
        /// non-numeric text, such as "", shows the warning and keeps the last valid port.
        /// </summary>
        private void portNo_TextChanged(object sender, EventArgs e)
        {
            this.check_status.Text = "";

            bool correctPortNo;
            int input;
            correctPortNo = Int32.TryParse(this.portNo.Text, out input);

            if (correctPortNo)
            {
                Program.mainCtrl.portNum = input;
                if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = false;
                if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = false;
            }
            else
            {
                this.warning_help.Text = Program.mainCtrl.rm.GetString("str_warning15");
                this.warning_help.Visible = true;
                this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
                this.help_icon.Visible = true;
            }
        }

        /// <summary>
        /// Tests the current settings. The password is checked first, and only a passing password
        /// leads to a connection attempt. The result goes into check_status. The network is shut
        /// down at the end on every path.
        /// </summary>
        private void check_MouseUp(object sender, MouseEventArgs e)
        {
            this.check.Cursor = Cursors.WaitCursor;

            // checkNetworkPass can also store the entered password in slot 0 of network_pass
            // before the connection is made.
            bool ret_checkNetworkPass = checkNetworkPass();

            if (!ret_checkNetworkPass)
            {
                this.check_status.Text = "Password NG";
                this.check_status.ForeColor = Color.Red;
            }
            else
            {
                // The connection uses the IP address and port that the change handlers wrote into
                // mainCtrl.
                Program.mainCtrl.initNetwork(CommandMode.Cedia);

                if (Program.mainCtrl.OkNetWork)
                {
                    // The password field is enabled only when the projector reports LocUS.
                    // Otherwise it is disabled for the rest of this form's life.
                    if (!Program.mainCtrl.LocUS)
                    {
                        networkPass.Enabled = false;
                        Password.Enabled = false;
                    }
                    else
                    {
                        networkPass.Enabled = true;
                        Password.Enabled = true;
                    }

                    this.check_status.Text = "Connect OK";
                    this.check_status.ForeColor = Color.Gainsboro;
                }
                else
                {
                    this.check_status.Text = "Connect NG";
                    this.check_status.ForeColor = Color.Red;
                }
            }//else

			// Runs even when the password failed and no connection was opened.
			Program.mainCtrl.shutDownNetwork();

			this.check.Cursor = Cursors.Default;			
		}

        private void check_MouseEnter(object sender, EventArgs e)
        {
            this.warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn25");
            if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = true;
            this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = true;
        }

        private void check_MouseLeave(object sender, EventArgs e)
        {
            this.warning_help.Visible = false;
            this.help_icon.Visible = false;
        }

        /// <summary>
        /// Applies the chosen language at once. Only the title is reloaded here; the other captions
        /// are set in the designer.
        /// </summary>
        private void language_box_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.mainCtrl.languageType = language_box.SelectedIndex;
            Program.mainCtrl.setLanguage();

            Title.Text = Program.mainCtrl.rm.GetString("str_title_settingMenu");
            Title.Invalidate();

        }

        /// <summary>
        /// Turns the hover help for every switch on this form on or off at once.
        /// </summary>
        private void onMessage_CheckedChanged(object sender, EventArgs e)
        {
            Program.mainCtrl.onFocusHelp = onMessage.Checked;

        }

        /// <summary>
        /// Each radio handler acts only when its button becomes checked. Unchecking the previous
        /// button also fires CheckedChanged, and ignoring that event keeps it from overwriting the
        /// new flags.
        /// </summary>
        private void g_c_rb_CheckedChanged(object sender, EventArgs e)
        {
            if (g_c_rb.Checked)
            {
                Program.mainCtrl.swGamma = true;
                Program.mainCtrl.swColor = true;
            }
        }

        private void gamma_rb_CheckedChanged(object sender, EventArgs e)
        {
            if (gamma_rb.Checked)
            {
                Program.mainCtrl.swGamma = true;
                Program.mainCtrl.swColor = false;
            }
        }

        private void color_rb_CheckedChanged(object sender, EventArgs e)
        {
            if (color_rb.Checked)
            {
                Program.mainCtrl.swGamma = false;
                Program.mainCtrl.swColor = true;
            }
        }

        private void log_rb_CheckedChanged(object sender, EventArgs e)
        {
            if (log_rb.Checked)
            {
                Program.mainCtrl.swGamma = false;
                Program.mainCtrl.swColor = false;
            }
        }

        /// <summary>
        /// Maps the combo index back to gammaCalibType: Speed (0) → 1, Normal (1) → 0, Quality (2)
        /// → 2. This is the inverse of the mapping in settingMenu_Load. A SelectedIndex of -1
        /// changes nothing.
        /// </summary>
        private void gmStep_box_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectInx;

            selectInx = gmStep_box.SelectedIndex;

            switch (selectInx)
            {
                case 0:
                    Program.mainCtrl.gammaCalibType = 1;
                    break;
                case 1:
                    Program.mainCtrl.gammaCalibType = 0;
                    break;
                case 2:
                    Program.mainCtrl.gammaCalibType = 2;
                    break;
                default:
                    break;
            }//switch (selectInx)
        }

        /// <summary>
        /// Parses the text as a double with the current culture. A valid value replaces
        /// screen_size; invalid text shows the warning and keeps the previous value.
        /// </summary>
        private void screen_size_TextChanged(object sender, EventArgs e)
        {
            double result;
            bool flag = Double.TryParse(this.screen_size.Text, out result);

            if (flag)
            {
                Program.mainCtrl.screen_size = result;
                if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = false;
                if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = false;
            }
            else
            {
                this.warning_help.Text = Program.mainCtrl.rm.GetString("str_warning15");
                this.warning_help.Visible = true;
                this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
                this.help_icon.Visible = true;
            }
        }

        private void viewing_distance_TextChanged(object sender, EventArgs e)
        {
            double result;
            bool flag = Double.TryParse(this.viewing_distance.Text, out result);

            if (flag)
            {
                Program.mainCtrl.viewing_distance = result;
                if (Program.mainCtrl.onFocusHelp) this.warning_help.Visible = false;
                if (Program.mainCtrl.onFocusHelp) this.help_icon.Visible = false;
            }
            else
            {
                this.warning_help.Text = Program.mainCtrl.rm.GetString("str_warning15");
                this.warning_help.Visible = true;
                this.help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
                this.help_icon.Visible = true;
            }
        }

        /// <summary>
        /// Sets the backup folder. Cancelling the dialog changes nothing.
        /// </summary>
        private void path_bt_MouseUp(object sender, MouseEventArgs e)
        {
            DialogResult result_folderBrowseDialog;

            result_folderBrowseDialog = folderBrowserDialog.ShowDialog();
            if (result_folderBrowseDialog == DialogResult.OK)
            {
                string folderPath = folderBrowserDialog.SelectedPath;
                backup_path.Text = folderPath;

                // The new folder takes effect at once as the starting folder for import_MouseUp.
                // It is saved with the other settings when OK_MouseUp calls saveInitParameter.
                Program.mainCtrl.backup_path = folderPath;
            }//if (result_folderBrowseDialog == DialogResult.OK)            
        }

    }
}
