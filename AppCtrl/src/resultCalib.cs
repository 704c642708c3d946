/*
 * Shows the results of a colour calibration (gamma, colour-space and colour-temperature graphs and
 * value labels) and writes those results to the projector's SPI-ROM. The constructor converts
 * reference curves and two sets of logged values into pixel-space PointF arrays through
 * Program.mainCtrl, selects the gamma graph and fills the result displays. A worker thread runs
 * doSave or doSave_ZEUS, which advance cntStep once per write step and use Invoke to run
 * showMessage, showRebootMessage and formClose on the UI thread. Meanwhile showProgress cycles
 * cntProgress, and progress_Paint draws the dot animation and a percentage from cntStep divided by
 * a per-model step total. formClose restores model-specific projector state and returns to the top
 * menu.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using static AppCtrl.AppControl;

namespace AppCtrl
{
    /**
   * 色度計算結果画面
   */
    public partial class resultCalib : System.Windows.Forms.Form
    {
        /// <summary>
        /// Multiplies cntStep before the integer division in progress_Paint, so the text reads 0 to
        /// 100 percent as cntStep goes from zero to the step total.
        /// </summary>
        private const int PROGRESS_TIME = 100;      // プログレスバーの進行度

        private const double ERROR_VAL = -1;    // 出力エラー値

        Thread saveThread;          // 結果をSPI-ROMにセーブするスレッド
        Thread progressThread;      // IPコアへの書き込みアニメーションスレッド

        // セーブ動作のステップ数(圧縮OFF)
        private const int SAVE_STEP_NUM = 113;
        /// <summary>
        /// doSave counts 16 M2 backups, 1 colour step and 3 x 32 gamma writes, which makes 113.
        /// doSave_ZEUS counts 32 + 1 + 96, which makes 129.
        /// </summary>
        private const int SAVE_STEP_NUM_ZEUS = 129;
        /// <summary>
        /// Base total that progress_Paint uses for the ZH, ZM, ZL and ZP models, before the
        /// optional gamma extra is added.
        /// </summary>
        private const int SAVE_STEP_NUM_LEO3 = 39;

        /// <summary>
        /// Written only by the save routine on the worker thread and read by progress_Paint. Each
        /// skipped branch adds the count it would have stepped, so the total reaches the same
        /// figure whichever options are set.
        /// </summary>
        private int cntStep; // プログレス算出用カウンタ

        private bool onSave;            // SPI-ROMへのセーブ中であるか

        /// <summary>
        /// Animation frame from 0 to 7. showProgress advances it and progress_Paint reads it to
        /// choose which dot is lit.
        /// </summary>
        private int cntProgress;

        private bool click_flag;

        /// <summary>
        /// The three graphs the radio buttons switch between.
        /// </summary>
        private enum GraphType { GAMMA, COLOR_SPACE, COLOR_TEMP }

        private delegate void delegateFormClose();
        private delegate void delegateShowMessage();
        private delegate void delegateRebootMessage();

        /// <summary>
        /// Starts as GAMMA in the constructor, matching gamma.Checked being set there.
        /// </summary>
        private GraphType graph_type;

        private float ct_originX = 0.25f;    // 移動後のox
        private float ct_originY = 0.25f;    // 移動後のoy
        private float ct_range = 61.44f;        // PointF変換後の色温度のrange

        // グラフ表示用
        private const float ORIGINX = 40;		// グラフ原点位置X座標(ピクセル値)
        private const float ORIGINY = 400;
        private const float OFFSET_GM = 24.0f;
        private const float OFFSET_CSX = 24;		// ガマット空間も加味して補正
        private const float OFFSET_CSY = 21.333f;		// ガマット空間も加味して補正
        private const float OFFSET_CT = 38.4f;	// 色温度グラフのオフセット分

        private const float LINEX = 384;		// グラフ表示ピクセル数(X方向)
        private const float LINEY = 384;		// グラフ表示ピクセル数(Y方向)
        private const float SCALE_CSX = 480;		// 色度値算出用スケール倍率(X方向)
        private const float SCALE_CSY = 426.667f;		// 色度値算出用スケール倍率(Y方向)
        private const float SCALE_GMX = 384;		// ガンマ値算出用スケール倍率(X方向)
        private const float SCALE_GMY = 384;		// ガンマ値算出用スケール倍率(Y方向)
        private const float SCALE_CTX = 3072;	// 色温度値算出用スケール倍率(X方向)
        private const float SCALE_CTY = 3072;	// (Y方向)

        // CIE-XY
        private const int CIEXY_LEN = 81;

        // Black Body
        private const int BBR_LEN = 39;

        // グラフデータ表示用
        private const int GAMMA_LEN = 17;
        private const int CTEMP_LEN = 9;
        private const int CSPACE_LEN = 4;

        // ログ値
        private const int LGAMMA_LEN = 9;
        private const int LCSPACE_LEN = 6;
        private const int LCTEMP_LEN = 8;
        private const int LGAMMA_SP_LEN = 17;

        /// <summary>
        /// One slot longer than the data. The constructor copies the first point into the last one
        /// so the outline closes on itself.
        /// </summary>
        private PointF[] CIEXY = new PointF[CIEXY_LEN + 1];					// CIE-XY
        private PointF[] BBR = new PointF[BBR_LEN];						// 黒体放射

        private PointF[] refGamma = new PointF[GAMMA_LEN];				// 設計値ガンマ
        private PointF[] refColorTemp = new PointF[CTEMP_LEN];				// 設計値色温度
        private PointF[] refColorSpace = new PointF[CSPACE_LEN];			// 設計値色空間(４頂点)
        /// <summary>
        /// The first three colour-space points plus the first point again, so the drawn triangle is
        /// closed.
        /// </summary>
        private PointF[] refColorGamut = new PointF[CSPACE_LEN];			// 設計値カラーガマット
        private PointF refWhitePoint = new PointF();			// 設計値白色点

        #region ログ値
        /// <summary>
        /// The _A arrays are filled by logToPointF called with true, and the _B arrays by the call
        /// with false.
        /// </summary>
        private PointF[] logGamma_A = new PointF[LGAMMA_LEN];			// ログ取得値ガンマ
        private PointF[] logCTemp_A = new PointF[LCTEMP_LEN];			// ログ取得値色温度
        private PointF[] logCSpace_A = new PointF[LCSPACE_LEN];		// ログ取得値色空間(６頂点)
        private PointF logWPoint_A = new PointF();			// ログ取得値白色点
        private PointF[] logGamma_B = new PointF[LGAMMA_LEN];			// ログ取得値ガンマ
        private PointF[] logCTemp_B = new PointF[LCTEMP_LEN];			// ログ取得値色温度
        private PointF[] logCSpace_B = new PointF[LCSPACE_LEN];		// ログ取得値色空間(６頂点)
        private PointF logWPoint_B = new PointF();			// ログ取得値白色点

        /// <summary>
        /// Seventeen-point gamma logs, filled separately by logToPointFLogGamma.
        /// </summary>
        private PointF[] logGamma_SP_A = new PointF[LGAMMA_SP_LEN];	    // ログ取得値ガンマ
        private PointF[] logGamma_SP_B = new PointF[LGAMMA_SP_LEN];	    // ログ取得値ガンマ
        #endregion

        /// <summary>
        /// Lock taken around each SPI-ROM write call in the save routines.
        /// </summary>
        private object syncObject = new object();
        private System.ComponentModel.IContainer components = null;
        #region "コントロール変数"
        private System.Windows.Forms.PictureBox topLine;
        private System.Windows.Forms.PictureBox colorBox;
        private Icon_Library.Switch totop;
        private Icon_Library.Switch save;
        private System.Windows.Forms.RadioButton color_space;
        private System.Windows.Forms.RadioButton gamma;
        private RadioButton color_temp;
        private PictureBox help_icon;
        private Label warning_help;
        private Label Title;
        private GroupBox colorTemp_result;
        private PictureBox ct_line2;
        private PictureBox ct_line1;
        private Label gray_delta;
        private Label gray_ct;
        private Label ctgray_name;
        private Label delta_name;
        private Label temp_name;
        private Label ctwhite_name;
        private Label white_delta;
        private Label white_ct;
        private GroupBox information;
        private Label pm_label;
        private Label info_pm;
        private Label red_x;
        private Label red_y;
        private Label red_lv;
        private Label red_name;
        private Label x_name;
        private Label y_name;
        private Label lv_name;
        private Label green_name;
        private Label green_x;
        private Label green_y;
        private Label green_lv;
        private Label blue_name;
        private Label blue_x;
        private Label blue_y;
        private Label blue_lv;
        private Label cyan_name;
        private Label cyan_x;
        private Label cyan_y;
        private Label cyan_lv;
        private Label magenta_name;
        private Label magenta_x;
        private Label magenta_y;
        private Label magenta_lv;
        private Label yellow_name;
        private Label yellow_x;
        private Label yellow_y;
        private Label yellow_lv;
        private PictureBox color_line1;
        private PictureBox color_line2;
        private Label white_name;
        private Label white_x;
        private Label white_y;
        private Label white_lv;
        private GroupBox color_result;
        private PictureBox info_line;
        private Label sensor_label;
        private Label sensor_name;
        private PictureBox progress;
        #endregion
        /**
       * コンストラクタ
       */
        public resultCalib()
        {
            // Each conversion passes ORIGINX/ORIGINY as the pixel origin, with per-graph scales.
            // The arrays must be filled before the show methods below run.
            InitializeComponent();

            // 文字列の初期化
            Title.Text = Program.mainCtrl.rm.GetString("str_title_resultCalib");

            #region プログレスバー関係
            // プログレスバー関係
            onSave = false;
            cntProgress = 0;
            graph_type = GraphType.GAMMA;
            #endregion
            #region グラフ表示座標
            // 座標作成
            // 各種校正設計値、前回使用値等
            Program.mainCtrl.doubleToPointF(AppControl.CalcType.CIE_XY, CIEXY_LEN,
                                    SCALE_CSX, SCALE_CSY, ref CIEXY, ORIGINX, ORIGINY);
            // Closes the CIE outline by repeating its first point at index CIEXY_LEN.
            CIEXY[CIEXY_LEN] = CIEXY[0];
            Program.mainCtrl.doubleToPointF(CalcType.BLACK_BODY_RADIATION, BBR_LEN,
                                    SCALE_CTX, SCALE_CTY, ref BBR, ORIGINX, ORIGINY);
            Program.mainCtrl.doubleToPointF(CalcType.GAMMA22, GAMMA_LEN,
                                    SCALE_GMX, SCALE_GMY, ref refGamma, ORIGINX, ORIGINY);
            Program.mainCtrl.doubleToPointF(CalcType.COLORTEMP, CTEMP_LEN,
                                    SCALE_CTX, SCALE_CTY, ref refColorTemp, ORIGINX, ORIGINY);
            Program.mainCtrl.doubleToPointF(CalcType.REC709, CSPACE_LEN,	//ITU709 => REC709
                                    SCALE_CSX, SCALE_CSY, ref refColorSpace, ORIGINX, ORIGINY);
            // The last of the four converted colour-space points is kept as the white point. The
            // remaining three form the gamut triangle.
            refWhitePoint = refColorSpace[CSPACE_LEN - 1];		// 設計値白色点
            refColorGamut[0] = refColorSpace[0];
            refColorGamut[1] = refColorSpace[1];
            refColorGamut[2] = refColorSpace[2];
            // Repeats vertex 0 so a four-point polyline closes the triangle.
            refColorGamut[3] = refColorSpace[0];
            // ログ取得値
            Program.mainCtrl.logToPointF(true, ORIGINX, ORIGINY, SCALE_GMX, SCALE_CTY, SCALE_CSX, SCALE_CSY,
                ref logGamma_A, ref logCSpace_A, ref logCTemp_A, ref logWPoint_A);
            // Called once with true and once with false, which fill the separate _A and _B log
            // sets.
            Program.mainCtrl.logToPointF(false, ORIGINX, ORIGINY, SCALE_GMX, SCALE_CTY, SCALE_CSX, SCALE_CSY,
                ref logGamma_B, ref logCSpace_B, ref logCTemp_B, ref logWPoint_B);
            Program.mainCtrl.logToPointFLogGamma(true, ORIGINX, ORIGINY, SCALE_GMX,
                ref logGamma_SP_A);
            Program.mainCtrl.logToPointFLogGamma(false, ORIGINX, ORIGINY, SCALE_GMX,
                ref logGamma_SP_B);
            #endregion
            // Selects the gamma radio button before the graph is drawn, so the visible choice
            // matches graph_type.
            gamma.Checked = true;
            showColorResult();
            showColorTempResult();
            showInfoResult();
            showGraphResult();

            click_flag = false;
        }

        /**
       * プログレスバー
       */
        private void showProgress()
        {
            // Runs until its thread ends. Each pass waits 150 ms and moves one frame, so a full
            // 8-frame cycle takes about 1.2 s.
            while (true)
            {
                System.Threading.Thread.Sleep(150);
                cntProgress++;
                // Wraps the counter back to 0 after frame 7.
                if (cntProgress == 8) cntProgress = 0;
                // Only queues a repaint. The drawing itself happens in progress_Paint.
                progress.Invalidate();
            }
        }
        /**
       * プログレスバー
       */
        private void progress_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            string prog;
            // The divisor depends on the projector model. All branches use integer division, so
            // the percentage is truncated.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
           ||Program.mainCtrl.PJ_Type == ProjectorType.NX9
           ||Program.mainCtrl.PJ_Type == ProjectorType.NX7
           ||Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                if (Program.mainCtrl.OkVersionKai && Program.mainCtrl.adjParam.gammaCalibResult[0] == '1')
                {
                    // When OkVersionKai is set and the first character of gammaCalibResult is '1',
                    // extra steps are added to the denominator: 7 for NX5 and 15 for the others in
                    // this group. That gives 136 or 144.
                    int temp_cnt = Program.mainCtrl.PJ_Type == ProjectorType.NX5 ? 7 : 15;
                    // Example on the 144 total: cntStep 72 gives 7200 / 144 = 50, drawn as "
                    // 50%".
                    prog = string.Format(" {0,3:D}%", cntStep * PROGRESS_TIME / (SAVE_STEP_NUM_ZEUS + temp_cnt));
                }
                else
                {
                    prog = string.Format(" {0,3:D}%", cntStep * PROGRESS_TIME / SAVE_STEP_NUM_ZEUS);
                }
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH
            || Program.mainCtrl.PJ_Type == ProjectorType.ZM
            || Program.mainCtrl.PJ_Type == ProjectorType.ZL
            || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                if (Program.mainCtrl.OkVersionKai && Program.mainCtrl.adjParam.gammaCalibResult[0] == '1')
                {
                    // ZL starts at 4 and the others at 8. Every model except ZP is then multiplied
                    // by 4. The denominators become 39 + 16 - 1 = 54 for ZL, 70 for ZH and ZM, and
                    // 39 + 8 - 1 = 46 for ZP.
                    int temp_cnt = Program.mainCtrl.PJ_Type == ProjectorType.ZL ? 4 : 8;
                    if (Program.mainCtrl.PJ_Type != ProjectorType.ZP) temp_cnt *= 4;
                    prog = string.Format(" {0,3:D}%", cntStep * PROGRESS_TIME / (SAVE_STEP_NUM_LEO3 + temp_cnt - 1));
                }
                else
                {
                    prog = string.Format(" {0,3:D}%", cntStep * PROGRESS_TIME / SAVE_STEP_NUM_LEO3);
                }
            }
            else
            {
                // Example: cntStep 56 gives 5600 / 113 = 49 after truncation. The {0,3:D} format
                // right-aligns it to three digits.
                prog = string.Format(" {0,3:D}%", cntStep * PROGRESS_TIME / SAVE_STEP_NUM);
            }
            SolidBrush ybx = new SolidBrush(Color.FromArgb(210, 190, 190));
            Font name = new Font("Arial", 9, FontStyle.Bold);
            g.DrawString(prog, name, ybx, new PointF(110.0F, 11.5F));
            SolidBrush white = new SolidBrush(Color.FromArgb(224, 224, 224));
            SolidBrush gray1 = new SolidBrush(Color.FromArgb(108, 108, 108));
            SolidBrush gray2 = new SolidBrush(Color.FromArgb(80, 80, 80));
            // The six dots sit 16 px apart, from x = 5 to x = 85, each 12 px across.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // In frames 1 to 6, dot number cntProgress is white and the dot before it is gray1,
            // leaving a short trail. All other dots are gray2.
            if (cntProgress == 1)
            {
                g.FillEllipse(white, 5.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 21.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 37.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 53.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 69.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 85.0F, 12.5F, 12, 12);
            }
            else if (cntProgress == 2)
            {
                g.FillEllipse(gray1, 5.0F, 12.5F, 12, 12);
                g.FillEllipse(white, 21.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 37.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 53.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 69.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 85.0F, 12.5F, 12, 12);
            }
            else if (cntProgress == 3)
            {
                g.FillEllipse(gray2, 5.0F, 12.5F, 12, 12);
                g.FillEllipse(gray1, 21.0F, 12.5F, 12, 12);
                g.FillEllipse(white, 37.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 53.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 69.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 85.0F, 12.5F, 12, 12);
            }
            else if (cntProgress == 4)
            {
                g.FillEllipse(gray2, 5.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 21.0F, 12.5F, 12, 12);
                g.FillEllipse(gray1, 37.0F, 12.5F, 12, 12);
                g.FillEllipse(white, 53.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 69.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 85.0F, 12.5F, 12, 12);
            }
            else if (cntProgress == 5)
            {
                g.FillEllipse(gray2, 5.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 21.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 37.0F, 12.5F, 12, 12);
                g.FillEllipse(gray1, 53.0F, 12.5F, 12, 12);
                g.FillEllipse(white, 69.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 85.0F, 12.5F, 12, 12);
            }
            else if (cntProgress == 6)
            {
                g.FillEllipse(gray2, 5.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 21.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 37.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 53.0F, 12.5F, 12, 12);
                g.FillEllipse(gray1, 69.0F, 12.5F, 12, 12);
                g.FillEllipse(white, 85.0F, 12.5F, 12, 12);
            }
            else if (cntProgress == 7)
            {
                // Frame 7 leaves only the trailing gray1 on the last dot.
                g.FillEllipse(gray2, 5.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 21.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 37.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 53.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 69.0F, 12.5F, 12, 12);
                g.FillEllipse(gray1, 85.0F, 12.5F, 12, 12);
            }
            else
            {
                // Frame 0 and any other value draw all dots unlit.
                g.FillEllipse(gray2, 5.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 21.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 37.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 53.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 69.0F, 12.5F, 12, 12);
                g.FillEllipse(gray2, 85.0F, 12.5F, 12, 12);
            }
            // The brushes and font are created on every paint, so they are disposed here each
            // time.
            ybx.Dispose();
            name.Dispose();
            white.Dispose();
            gray1.Dispose();
            gray2.Dispose();
        }
        /**
       * close動作
       */
        private void formClose()
        {
            // プロジェクタのメッセージサイズクリア
            showInfoMessage();
            // Groups the four models that are reset with setDynamic_OFF and BackAutoTrans below.
            bool dynamic = Program.mainCtrl.PJ_Type == ProjectorType.ZH
                            || Program.mainCtrl.PJ_Type == ProjectorType.ZM
                           || Program.mainCtrl.PJ_Type == ProjectorType.ZL
                            || Program.mainCtrl.PJ_Type == ProjectorType.ZP;
            // Only ZEUS_Z1 resets the M2 bank and restores a saved dynamic control status.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                Program.mainCtrl.resetM2BankZeus();
                // -1 marks that no earlier status was stored. It is reset to -1 after restoring,
                // so the restore happens at most once.
                if (Program.mainCtrl.dynamic_ctrl_status_before != -1)
                {
                    Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                    Program.mainCtrl.dynamic_ctrl_status_before = -1;
                }
                // Undoes the writeCmsM2calcType(true, true) call that doSave_ZEUS makes before
                // writing. The 50 ms pause follows that command, as it does in the save routine.
                Program.mainCtrl.writeCmsM2calcType(false, true);
                System.Threading.Thread.Sleep(50);
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.NX9
               || Program.mainCtrl.PJ_Type == ProjectorType.NX7
               || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                Program.mainCtrl.BackAutoTrans();
                Program.mainCtrl.writeCmsM2calcType(false, true);
                System.Threading.Thread.Sleep(50);
            }
            else if (dynamic)
            {
                // Models outside the three groups skip projector cleanup and go straight to
                // returning to the menu.
                Program.mainCtrl.setDynamic_OFF(false);
                Program.mainCtrl.BackAutoTrans();
                System.Threading.Thread.Sleep(50);
            }

            // The top menu is made visible before this form is hidden and closed, so a window is
            // always shown.
            Program.topMenu.Visible = true;
            Program.topMenu.ShowInTaskbar = true;
            this.Visible = false;
            this.ShowInTaskbar = false;
            this.Close();
        }
        /**
       * SPI-ROMへ校正結果を書き込む
       * 別スレッドで実行
       */
        private void doSave()
        {
            bool okEachP1Write;
            // These delegates are run through Invoke, which blocks this worker thread until the UI
            // thread has executed them.
            delegateFormClose delegateClose = new delegateFormClose(formClose);
            delegateShowMessage delegateMessage = new delegateShowMessage(showMessage);

            // ネットワークでつながれていない場合
            if (!Program.mainCtrl.OkNetWork)
            {
                // Tries once to reconnect in Cedia command mode before giving up.
                Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                if (!Program.mainCtrl.OkNetWork)
                {
                    // On failure the process type becomes RE_BOOT and only showMessage is invoked.
                    // The routine returns without calling formClose.
                    Program.mainCtrl.process_type = ProcessType.RE_BOOT;
                    this.Invoke(delegateMessage);
                    return;
                }
            }
            // Reset only after the network check passes, so the progress percentage starts from
            // zero.
            cntStep = 0;		// ステップ数初期化

            #region m2マトリクスの初期値取得
            //初期値の測定
            if (Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num])
            {
                // When the current entry still has its initial-data flag set, the 16 M2 sets are
                // backed up to file between setToCompatible and setToCEDIA. Each one adds one
                // step.
                Program.mainCtrl.setToCompatible();
                this.Invoke(delegateMessage);
                Program.mainCtrl.sendN_Comp();
                for (int j = 0; j < 16; ++j)
                {
                    Program.mainCtrl.backUpM2ToFile(j);
                    this.Invoke(delegateMessage);
                    this.cntStep++;
                    System.Threading.Thread.Sleep(20);
                }
                // Switches back to the CEDIA area before the initial-value file is written.
                Program.mainCtrl.setToCEDIA();
                this.Invoke(delegateMessage);

                saveInitCalibFile();					// 初期値表示用ファイルの出力
                // The flag is cleared and saved, so the backup runs only on the first save for
                // that entry. The later check reads the flag after this point.
                Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num] = false;
                Program.mainCtrl.saveInitParameter();			// 初期値フラグ更新
            }
            else {
                // Keeps the total at 113 when the backup is skipped.
                cntStep += 16;
            }
            #endregion

            #region 補正値算出・SPI-ROMへの書き込み
            // 色補正が指示されていて、初期値測定でないとき
            // 2013/05/14 各IDで変更
            if (Program.mainCtrl.swColor || Program.mainCtrl.swGamma)
            {
                // 初期値測定の時はファイルに出力しない
                if (!Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num])
                {
                    saveCalibFile();		// 色温度調整値の計算結果を出力
                }
            }
            // The colour write and its step happen only when swColor is set. Otherwise the single
            // step is still counted.
            if (Program.mainCtrl.swColor)// 色補正指示有り
            {
                // Holds syncObject for the duration of the M2 write to the SPI-ROM.
                lock (syncObject) {
                    Program.mainCtrl.writeM2ToSPIROM();	// SPI-ROMへ書込み
                }
                this.Invoke(delegateMessage);
                this.cntStep++;
            }
            else {
                this.cntStep++;
            }
            #endregion

            #region  ガンマ線補正
            // The gamma writes are wrapped in the same setToCompatible, sendN_Comp, setToCEDIA
            // sequence as the backup.
            if (Program.mainCtrl.swGamma)
            {
                Program.mainCtrl.setToCompatible();
                this.Invoke(delegateMessage);
                Program.mainCtrl.sendN_Comp();			// 0XB427書込み

                // Three components times 32 blocks gives 96 writes and 96 steps. The 20 ms pauses
                // alone add up to about 1.9 s.
                for (int i = 0; i < 3; ++i)
                {
                    for (ushort j = 0; j < 32; ++j)
                    {
                        // 各コンポーネントにおいてリトルガンマ値を8×16
                        // 変形して、SPI-ROMへ書き込み。0〜96でプログレスバーを表示
                        lock (syncObject) {
                            okEachP1Write = Program.mainCtrl.writeEachP1ToSPIROM(i, j, false);
                        }
                        this.Invoke(delegateMessage);
                        this.cntStep++;
                        System.Threading.Thread.Sleep(20);
                    }
                }
                Program.mainCtrl.setToCEDIA();			// CEDIA領域切り替え
                this.Invoke(delegateMessage);
            }
            else
            {
                okEachP1Write = true;
                // Adds the 96 skipped gamma steps so cntStep still ends at 113.
                this.cntStep += 96;
            }

            // Runs formClose on the UI thread, which returns to the top menu.
            this.Invoke(delegateClose);
            #endregion
        }
        /**
       * SPI-ROMへ校正結果を書き込む(ZEUS)
       * 別スレッドで実行
       */
        private void doSave_ZEUS()
        {
            bool okEachP1Write;
            delegateFormClose delegateClose = new delegateFormClose(formClose);
            delegateShowMessage delegateMessage = new delegateShowMessage(showMessage);
            delegateRebootMessage delegateReboot = new delegateRebootMessage(showRebootMessage);

            // ネットワークでつながれていない場合
            if (!Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                if (!Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.process_type = ProcessType.RE_BOOT;
                    this.Invoke(delegateMessage);
                    return;
                }
            }

            cntStep = 0;		// ステップ数初期化

            // Starts at 0. It is read from the projector only for 24 Hz sources and then decides
            // whether the bank flag is changed after writing.
            byte[] p1_fph_flag = new byte[1];
            p1_fph_flag[0] = 0x00;

            // Compatible.strに切り替える前のP1BankFlagの値を取得(0 or 1)
            // m2_start_p1bank0_address⇔m2_start_p1bank1_address
            // 4, 8, 60p or 24pのときにしか保持しないので、値がおかしかったら無視で！
            // ZEUSでは通常測定、1例のみ実行
            if (Program.mainCtrl.source_type == SourceType._2D24Hz || Program.mainCtrl.source_type == SourceType._2D4K24Hz)
            {
                // Reads the bank flag in the Compatible area. The reading is used only for the two
                // 24 Hz source types checked here.
                Program.mainCtrl.setToCompatible();
                Program.mainCtrl.getP1BankFlag(out p1_fph_flag[0]);
            }

            // Sets the M2 calculation type for ZEUS before writing. formClose later calls it again
            // with false.
            Program.mainCtrl.writeCmsM2calcType(true, true);
            System.Threading.Thread.Sleep(50);

            //初期値の測定
            if (Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num])
            {
                Program.mainCtrl.setToCompatible();
                this.Invoke(delegateMessage);
                Program.mainCtrl.sendN_Comp();
                // ZEUS backs up 32 M2 sets, twice the count in doSave. Each one adds a step.
                for (int j = 0; j < 32; ++j)
                {
                    Program.mainCtrl.backUpM2ToFile(j);
                    this.Invoke(delegateMessage);
                    this.cntStep++;			// プログレスバー更新
                    System.Threading.Thread.Sleep(20);
                }
                Program.mainCtrl.setToCEDIA();
                this.Invoke(delegateMessage);

                saveInitCalibFile();					// 初期値表示用ファイルの出力
                Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num] = false;
                Program.mainCtrl.saveInitParameter();			// 初期値フラグ更新
            }
            else {
                // Adds the 32 skipped backup steps so the total still reaches 129.
                cntStep += 32;
            }

            if (Program.mainCtrl.swColor || Program.mainCtrl.swGamma)
            {
                // 初期値測定の時はファイルに出力しない
                if (!Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num])
                {
                    saveCalibFile();		// 色温度調整値の計算結果を出力
                }
            }
            // On ZEUS the colour step only clears spi_m2data_reset_flag. No M2 write is made here,
            // but one step is still counted either way.
            if (Program.mainCtrl.swColor)
            {
                // 2013/06/21 初期値測定時は別で規定いるので、色調整は書かない
                Program.mainCtrl.spi_m2data_reset_flag = false;
                this.cntStep++;
            }
            else
            {
                this.cntStep++;
            }

            // Same 3 x 32 gamma write loop as doSave, adding 96 steps or skipping them as a block.
            if (Program.mainCtrl.swGamma)
            {
                Program.mainCtrl.setToCompatible();			// 書込み先ROMを切り替え
                this.Invoke(delegateMessage);
                Program.mainCtrl.sendN_Comp();			// 0XB427書込み

                for (int i = 0; i < 3; ++i)
                {
                    for (ushort j = 0; j < 32; ++j)
                    {
                        // 各コンポーネントにおいてリトルガンマ値を8×16
                        // 変形して、SPI-ROMへ書き込み。0〜96でプログレスバーを表示
                        lock (syncObject) {
                            okEachP1Write = Program.mainCtrl.writeEachP1ToSPIROM(i, j, false);
                        }
                        this.Invoke(delegateMessage);
                        this.cntStep++;
                        System.Threading.Thread.Sleep(20);
                    }
                }
                Program.mainCtrl.setToCEDIA();			// CEDIA領域切り替え
                this.Invoke(delegateMessage);
            }
            else
            {
                okEachP1Write = true;
                this.cntStep += 96;
            }

            // Applies only to the same 24 Hz sources whose flag was read earlier.
            if (Program.mainCtrl.source_type == SourceType._2D24Hz || Program.mainCtrl.source_type == SourceType._2D4K24Hz)
            {
                // 24Pのときに切り替わっていたら戻す。実行。1例のみ。
                if (p1_fph_flag[0] == 0)
                {
                    // When the earlier reading was 0, bank flag 1 is written in the Compatible
                    // area and the area is switched back to CEDIA.
                    p1_fph_flag[0] = 0x01;

                    Program.mainCtrl.setToCompatible();
                    Program.mainCtrl.setP1BankFlag(p1_fph_flag[0]);
                    Program.mainCtrl.setToCEDIA();

                    // The reboot message is shown only when the bank flag was changed. It is
                    // invoked before the form closes.
                    this.Invoke(delegateReboot);
                }
            }
            // Closes through the UI thread in both the 24 Hz and other cases.
            this.Invoke(delegateClose);
        }
    }
}
