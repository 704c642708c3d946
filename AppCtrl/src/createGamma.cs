/*
 * Provides a form for editing a twelve-point gamma curve in one of three custom tables on a
 * projector, through Program.mainCtrl. Choosing a target starts a worker thread that reads the
 * red, green and blue tables into load_data and work_data. The selected colour's column is then
 * copied into graph_data, which the graph drawing, mouse drags and output slider all read and
 * edit. On a graph mouse release, a slider click or a preset choice, setWorkData copies graph_data
 * back into work_data, and saveGammaData sends the selected colour, or all three for White, to the
 * device on a second worker thread. Both workers place their device calls between setToCompatible
 * and setToCEDIA and report back through Invoke, where showMessage closes the form if a call
 * fails. For some projector types, createGamma_Load turns modes off on entry, and the return
 * button or a failure restores them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Sensor_Library;
using AppSetingInfoFile;

namespace AppCtrl
{
    public partial class createGamma : Form
    {
        /// <summary>
        /// Number of control points. gamma_point, each gamma_table row, graph_data and the rows of
        /// load_data and work_data all hold this many values. getCurrentPoint starts its loop at
        /// 11, and graph_data is sized with a literal 12, so both assume this stays 12.
        /// </summary>
        private const int POINT_NUM = 12;

        /// <summary>
        /// Selects which custom table on the device is read or written. Its numeric value is passed
        /// as the table argument of getManualGammaData and setManualGammaData, and listTarget's
        /// index is cast straight to it.
        /// </summary>
        private enum GTargetType
        {
            CUSTOM1 = 0x00,
            CUSTOM2 = 0x01,
            CUSTOM3 = 0x02
        };
        /// <summary>
        /// Starts at CUSTOM1. It changes only in listTarget_SelectedIndexChanged, which also starts
        /// a fresh load for the new table.
        /// </summary>
        private GTargetType target_table;

        /// <summary>
        /// The numeric value of each member is used as a row index into gamma_table, so members and
        /// table rows must stay in the same order.
        /// </summary>
        private enum GCorrectionType
        {
            GCNormal = 0x00,    // Normal
            GC18 = 0x01,        // 1.8
            GC19 = 0x02,        // 1.9
            GC20 = 0x03,        // 2.0
            GC21 = 0x04,        // 2.1
            GC22 = 0x05,        // 2.2
            GC23 = 0x06,        // 2.3
            GC24 = 0x07,        // 2.4
            GC25 = 0x08,        // 2.5
            GC26 = 0x09,        // 2.6
            GCFilm1 = 0x0a,     // Film1
            GCFilm2 = 0x0b,     // Film2
            GCCinema1 = 0x0c,   // Cinema1
            GCCinema2 = 0x0d,   // Cinema2
            GCHDRST2084 = 0x0e, // HDR(ST.2084)
            GCHDRHybridLog = 0x0f,  // HDR(Hybrid Log)
            GCHDR10P = 0x10,    // HDR10+
        };
        /// <summary>
        /// The preset chosen in the correction list. initGraphData reads it to fill graph_data.
        /// Selecting a target or pressing Reset sets it back to the per-type default.
        /// </summary>
        private GCorrectionType target_correction;

        /// <summary>
        /// White edits all three colours at once. Red, Green and Blue select work_data columns 0, 1
        /// and 2 through the switches in setGraphData, setWorkData and doSaveGammaData; the enum
        /// value itself is never used as that index.
        /// </summary>
        private enum GColorType
        {
            White = 0x00,
            Red = 0x01,
            Green = 0x02,
            Blue = 0x03
        };
        /// <summary>
        /// The colour shown and edited. Choosing a target, choosing a preset and pressing Reset all
        /// set it back to White.
        /// </summary>
        private GColorType target_color;

        /// <summary>
        /// Set by the first totop_MouseUp so that a second mouse-up cannot run the restore and
        /// Close sequence again. It is never cleared, because the form closes.
        /// </summary>
        private bool click_flag;
        /// <summary>
        /// Mirrors the state set by enableGraph. While it is false, pbxGraph_Paint returns without
        /// drawing anything.
        /// </summary>
        private bool graph_enable;
        /// <summary>
        /// Index of the point picked by the input slider through getCurrentPoint. That point is
        /// drawn larger, carries point_cursor and is the one the output slider writes.
        /// </summary>
        private int current_point;
        /// <summary>
        /// Index of the point being dragged, or -1 when nothing is held. pbxGraph_MouseDown sets
        /// it, pbxGraph_MouseUp clears it, and timerGraph_Tick moves that point while it is set.
        /// </summary>
        private int mouse_point;
        /// <summary>
        /// Input positions in percent for the twelve control points. These are the X values on the
        /// graph and must stay in ascending order for getCurrentPoint.
        /// </summary>
        private int[] gamma_point = { 5, 10, 15, 20, 30, 40, 50, 60, 70, 80, 90, 95 };

        /// <summary>
        /// One row per GCorrectionType value, indexed by its numeric value, with one output value
        /// (0..1023) per gamma_point column. Rows must stay in enum order.
        /// </summary>
        private UInt16[,] gamma_table = {
     	  //  5%,10%,15%,20%,30%,40%,50%,60%,70%,80%,90%,95%
/*  0   */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* Normal	*/
/*  1   */ { 89, 158, 215, 273, 383, 482, 581, 672, 764, 854, 938, 981 },	/* 1.8		*/
/*  2   */ { 78, 142, 197, 254, 363, 462, 563, 656, 752, 845, 933, 979 },	/* 1.9		*/
/*  3   */ { 68, 128, 181, 236, 344, 444, 545, 641, 740, 837, 929, 977 },	/* 2.0		*/
/*  4   */ { 60, 115, 166, 220, 325, 425, 528, 626, 728, 828, 924, 974 },	/* 2.1		*/
/*  5   */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* 2.2		*/
/*  6   */ { 45,  94, 139, 190, 292, 391, 496, 598, 704, 812, 916, 970 },	/* 2.3		*/
/*  7   */ { 40,  84, 128, 176, 276, 375, 481, 584, 693, 804, 911, 967 },	/* 2.4		*/
/*  8   */ { 35,  76, 117, 164, 261, 360, 466, 571, 682, 796, 907, 965 },	/* 2.5		*/
/*  9   */ { 30,  69, 107, 152, 248, 345, 451, 557, 671, 788, 902, 963 },	/* 2.6		*/
/*  10  */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* Film1	*/
/*  11  */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* Film2	*/
/*  12  */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* Cinema1	*/
/*  13  */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* Cinema2	*/
/*  14  */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* HDR(ST.2084)	*/
/*  15  */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* HDR(Hybrid Log)	*/
/*  16  */ { 52, 104, 152, 204, 308, 408, 512, 612, 716, 820, 920, 972 },	/* HDR10+	*/
};

        /// <summary>
        /// The curve currently on screen, as twelve output values. It is filled from a gamma_table
        /// row by initGraphData or from a work_data column by setGraphData, edited by dragging and
        /// by the output slider, and copied back by setWorkData.
        /// </summary>
        private ushort[] graph_data = new ushort[12];
        /// <summary>
        /// The input axis runs from 0 to 100 percent. It is also the input slider maximum and the X
        /// scale of both conversion helpers.
        /// </summary>
        private const int MAX_X = 100;
        /// <summary>
        /// Full scale of the 10-bit output. It is the output slider maximum, the Y scale of the
        /// conversions, and the height of the fixed top-right anchor drawn in pbxGraph_Paint.
        /// </summary>
        private const int MAX_Y = 1023;

        private const int BOX_MARGIN_X_START = 0;
        private const int BOX_MARGIN_X_END = 0;
        private const int BOX_MARGIN_Y_START = 0;
        private const int BOX_MARGIN_Y_END = 0;
        private const int MOUSE_CHECK_RANGE = 30;

        /// <summary>
        /// True from saveGammaData until doneSaveGammaData. The graph mouse handlers return at once
        /// while it is set.
        /// </summary>
        private bool do_save_flag;
        /// <summary>
        /// Not null while a load is running. loadGammaData uses it to refuse a second load, and
        /// showMessage and createGamma_FormClosing abort the thread through it.
        /// </summary>
        private Thread loadThread;
        /// <summary>
        /// Not null while a save is running. It is the same kind of guard and abort handle as
        /// loadThread, for saves.
        /// </summary>
        private Thread saveThread;

        /// <summary>
        /// Indexed [point, colour], where colour 0, 1 and 2 is red, green and blue. load_data holds
        /// the values read from the device for Reset. work_data holds the edits that are saved or
        /// exported.
        /// </summary>
        private ushort[,] load_data = new ushort[12, 3];
        private ushort[,] work_data = new ushort[12, 3];
        /// <summary>
        /// Width in pixels of the dropped-down target list, and of the correction list for types
        /// outside the 2.2-default group.
        /// </summary>
        private const int LIST_SIZEX = 90;
        /// <summary>
        /// Wider correction list width, used for the eight projector types whose list starts at
        /// 1.8.
        /// </summary>
        private const int LIST_SIZEX_ZEUS = 125;
        /// <summary>
        /// Row height in pixels used to size the drop-down lists: three target items give a list 45
        /// pixels high. It also sets the lists' vertical offset below their menus and the hit-test
        /// tolerance in pbxGraph_MouseDown.
        /// </summary>
        private const int LIST_SIZEOFF = 15;

        /// <summary>
        /// Sets the defaults and fills both data arrays from the default preset. It also configures
        /// the sliders and leaves all editing disabled, because nothing is read from the device
        /// until a target is picked.
        /// </summary>
        public createGamma()
        {
            InitializeComponent();

            target_table = GTargetType.CUSTOM1;

            // This same eight-type check recurs in listTarget_SelectedIndexChanged,
            // setListCorrectionVal, menuCorrection_textBase_DClk,
            // listCorrection_SelectedIndexChanged and swReset_MouseUp. Adding a type means editing
            // every copy.
            if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)) {
                target_correction = GCorrectionType.GC22;
            } else {
                target_correction = GCorrectionType.GCNormal;
            }

            target_color = GColorType.White;

            // Until the device table is loaded, all three colours start from the default preset:
            // 2.2 for the listed projector types and Normal for the others.
            initGraphData(target_correction);
            // load_data also receives the preset, so a Reset made before any successful device
            // read restores the preset values.
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < POINT_NUM; j++) {
                    load_data[j, i] = graph_data[j];
                    work_data[j, i] = graph_data[j];
                }
            }

            // Point 0 matches the initial slider value of 5, which is gamma_point[0]. A
            // mouse_point of -1 means no drag is in progress.
            current_point = 0;
            mouse_point = -1;

            sliderInput.Maximum = MAX_X;
            // The input slider is restricted to the twelve control-point percentages. The output
            // slider covers the 10-bit range 0..1023.
            sliderInput.ValueList = gamma_point;
            // 5 is the first gamma_point entry, so the slider opens on the first control point.
            sliderInput.Value = 5;
            sliderOutput.Maximum = MAX_Y;

            // point_cursor becomes a child of the graph, so the Location set in pbxGraph_Paint is
            // in graph pixel coordinates.
            this.pbxGraph.Controls.Add(this.point_cursor);

            // Both menus show "-" until a target is chosen or a preset is applied.
            menuTarget.WindowText = "-";
            menuCorrection.WindowText = "-";

            // Editing stays disabled until listTarget_SelectedIndexChanged starts a load and
            // doneLoadGammaData re-enables the controls.
            enableAdjust(false);
            enableGraph(false);

            // Title and wizard text come from the resource manager, so they follow the
            // application's language resources.
            Title.Text = Program.mainCtrl.rm.GetString("str_title_createGamma");
            Wizard.Text = Program.mainCtrl.rm.GetString("str_wizard_createGamma");
        }

        // load
        private void loadGammaData()
        {
            // Only one load runs at a time. doneLoadGammaData clears loadThread back to null.
            if (loadThread != null) return;

            // The target menu, return button, adjust group and graph stay disabled for the length
            // of the load. doneLoadGammaData turns them back on.
            menuTarget.Enabled = false;
            totop.Enabled = false;
            enableAdjust(false);
            enableGraph(false);
            this.Cursor = Cursors.WaitCursor;

            // The worker runs doLoadGammaData. It never touches controls directly; everything goes
            // back through Invoke.
            loadThread = new Thread(new ThreadStart(doLoadGammaData));
            loadThread.Start();
        }

        /// <summary>
        /// Used with Invoke so that the worker threads finish their UI updates on the UI thread.
        /// </summary>
        private delegate void delegateDone();
        /// <summary>
        /// Runs on the UI thread through Invoke, both after a normal load and after a non-abort
        /// exception. It shows the current colour's column of work_data and resets the correction
        /// menu to "-", because loaded values are not tied to any preset. It then re-enables
        /// editing.
        /// </summary>
        private void doneLoadGammaData()
        {
            setGraphData();

            // Replacing the items with a single "-" drops any earlier preset selection from the
            // list.
            listCorrection.Items.Clear();
            listCorrection.Items.AddRange(new object[] {
            "-"});
            menuCorrection.WindowText = "-";
            menuCorrection.Invalidate();

            this.pbxGraph.Invalidate();
            // The output slider is moved to the loaded value of whichever point the input slider
            // currently selects.
            this.sliderOutput.Value = graph_data[current_point];
            menuTarget.Enabled = true;
            totop.Enabled = true;
            enableAdjust(true);
            enableGraph(true);
            this.Cursor = Cursors.Arrow;
            // Cleared last, so a new loadGammaData call is accepted only once the UI has been
            // restored.
            loadThread = null;
        }

        /// <summary>
        /// Runs on the load worker thread. Each of the three reads is followed by an Invoke of
        /// showMessage, which checks the result and can end the whole form.
        /// </summary>
        private void doLoadGammaData()
        {
            delegateDone dd = new delegateDone(doneLoadGammaData);
            delegateShowMessage sm = new delegateShowMessage(showMessage);

            try
            {
                // Each device exchange is placed between setToCompatible and setToCEDIA. If an
                // exception occurs, the catch restores CEDIA mode and finishes the load so that
                // loadThread is cleared.
                Program.mainCtrl.setToCompatible();

                    // Receives one colour's values per call. Colours 0, 1 and 2 are requested in
                    // turn and land in the matching work_data column. child is read at indexes 0
                    // to 11, so a reply must hold at least POINT_NUM values.
                    ushort[] child;
                    for (int i = 0; i < 3; i++) {
                        Program.mainCtrl.getManualGammaData((ushort)target_table, (ushort)i, out child);

                        // Checks process_type after each read, before the reply is used. On
                        // failure, showMessage aborts this thread, so the copy below is skipped.
                        this.Invoke(sm);
                        // A null reply keeps the existing values for that colour, which are the
                        // preset values from the constructor or the previous load.
                        if (child != null) {
                            for (int j = 0; j < POINT_NUM; j++) {
                                // Both arrays receive the read values: load_data becomes the Reset
                                // baseline and work_data the editable copy.
                                load_data[j, i] = child[j];
                                work_data[j, i] = child[j];
                            }
                        }
                    }

                Program.mainCtrl.setToCEDIA();

                this.Invoke(dd);
            }
            catch (Exception me) {
                // An abort comes from showMessage or createGamma_FormClosing, which call
                // setToCEDIA themselves where they need to. The worker therefore exits without
                // invoking back into a closing form.
                if (me is ThreadAbortException) return;
                // A failing setToCEDIA is swallowed so that the done callback still runs and
                // loadThread is cleared.
                try { Program.mainCtrl.setToCEDIA(); } catch (Exception) {}
                this.Invoke(dd);
            }
        }

        // save
        private void saveGammaData()
        {
            // Only one save runs at a time. A save requested while another is in progress is
            // dropped, not queued.
            if (saveThread != null) return;

            // Disables every editing control so that user input cannot change work_data or
            // target_color while the worker reads them. The graph itself stays enabled and is
            // guarded by do_save_flag instead.
            menuTarget.Enabled = false;
            menuCorrection.Enabled = false;
            sliderInput.Enabled = false;
            sliderOutput.Enabled = false;
            gboxColor.Enabled = false;
            totop.Enabled = false;
            swReset.Enabled = false;
            swSave.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            // Set before the thread starts, so graph clicks are ignored from this point on.
            do_save_flag = true;
            saveThread = new Thread(new ThreadStart(doSaveGammaData));
            saveThread.Start();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, after a normal save or a non-abort exception. It
        /// re-enables exactly the controls saveGammaData disabled and clears both save guards.
        /// </summary>
        private void doneSaveGammaData()
        {
            menuTarget.Enabled = true;
            menuCorrection.Enabled = true;
            sliderInput.Enabled = true;
            sliderOutput.Enabled = true;
            gboxColor.Enabled = true;
            totop.Enabled = true;
            swReset.Enabled = true;
            swSave.Enabled = true;
            this.Cursor = Cursors.Arrow;
            do_save_flag = false;
            saveThread = null;
        }

        
        /// <summary>
        /// Runs on the save worker thread. It reads target_color and work_data directly, which is
        /// why saveGammaData disables the controls that could change them.
        /// </summary>
        private void doSaveGammaData()
        {
            delegateDone dd = new delegateDone(doneSaveGammaData);
            delegateShowMessage sm = new delegateShowMessage(showMessage);

            try
            {
                // One buffer is reused for every call and refilled from the right work_data column
                // before each setManualGammaData.
                ushort[] dat = new ushort[12];

                Program.mainCtrl.setToCompatible();

                    switch (target_color)
                    {
                        case GColorType.Red:    // R
                            for (int j = 0; j < POINT_NUM; j++) {
                                dat[j] = work_data[j, 0];
                            }
                            Program.mainCtrl.setManualGammaData((ushort)target_table, 0, dat);
                            this.Invoke(sm);
                            break;
                        case GColorType.Green:  // G
                            for (int j = 0; j < POINT_NUM; j++) {
                                dat[j] = work_data[j, 1];
                            }
                            Program.mainCtrl.setManualGammaData((ushort)target_table, 1, dat);
                            this.Invoke(sm);
                            break;
                        case GColorType.Blue:   // B
                            for (int j = 0; j < POINT_NUM; j++) {
                                dat[j] = work_data[j, 2];
                            }
                            Program.mainCtrl.setManualGammaData((ushort)target_table, 2, dat);
                            this.Invoke(sm);
                            break;

                        // White (the default case) sends all three colour tables, one call each,
                        // with a 100 ms pause between them. Red, green and blue send only their
                        // own table.
                        default:    // Color
                            for (int i = 0; i < 3; i++)
                            {
                                for (int j = 0; j < POINT_NUM; j++) {
                                    dat[j] = work_data[j, i];
                                }

                                Program.mainCtrl.setManualGammaData((ushort)target_table, (ushort)i, dat);
                                this.Invoke(sm);
                                System.Threading.Thread.Sleep(100);
                            }
                            break;
                    }

                Program.mainCtrl.setToCEDIA();

                // Returns to the UI thread only after CEDIA mode is restored, so the controls come
                // back after the device exchange is fully finished.
                this.Invoke(dd);
            }
            catch (Exception me) {
                if (me is ThreadAbortException) return;
                try { Program.mainCtrl.setToCEDIA(); } catch (Exception) {}
                this.Invoke(dd);
            }
        }

        private delegate void delegateShowMessage();
        /// <summary>
        /// Invoked after each device read or write. When process_type is DO, it does nothing and
        /// the worker carries on.
        /// </summary>
        private void showMessage()
        {
            bool dynamic;

            // Runs on the UI thread after each device call. A process_type other than DO is
            // treated as a failure. The worker threads are stopped, the projector modes changed on
            // load are restored, and the form closes back to the top menu.
            if (Program.mainCtrl.process_type != AppControl.ProcessType.DO)
            {
                // showMessage is reached through Invoke from the worker itself, so aborting that
                // thread here also aborts the thread waiting in Invoke.
                if (loadThread != null) {
                    loadThread.Abort();
                    Program.mainCtrl.setToCEDIA();
                }

                if (saveThread != null) {
                    saveThread.Abort();
                    Program.mainCtrl.setToCEDIA();
                }

                DialogResult result = MessageBox.Show(this,
                                                      Program.mainCtrl.rm.GetString("str_error_1"),
                                                      Program.mainCtrl.rm.GetString("str_title_message1"),
                                                      MessageBoxButtons.OK);

                // Mode restores are attempted only when the network is usable. This block matches
                // the one in totop_MouseUp, and the two must be changed together.
                if (Program.mainCtrl.OkNetWork)
                {

                    dynamic = (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                              (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                              (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                              (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP);
                    if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) {
                        // The saved status is written back and set to -1, so a later exit path
                        // does not restore it a second time.
                        if (Program.mainCtrl.dynamic_ctrl_status_before != -1) {
                            Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                            Program.mainCtrl.dynamic_ctrl_status_before = -1;
                        }
                    } else {
                        // Pairs with setDynamic_OFF(true) in createGamma_Load. No previous value
                        // is kept for these types.
                        if (dynamic) Program.mainCtrl.setDynamic_OFF(false);
                    }

                    if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)) {
                        if (Program.mainCtrl.OkVersionKai == false) {
                            // Each picture mode is written back only if createGamma_Load saved
                            // one, and is then marked -1 again.
                            if (Program.mainCtrl.hdr10_picturemode_before != -1) {
                                Program.mainCtrl.setHDR10PictureMode(Program.mainCtrl.hdr10_picturemode_before);
                                Program.mainCtrl.hdr10_picturemode_before = -1;
                            }
                            if (Program.mainCtrl.hlg_picturemode_before != -1) {
                                Program.mainCtrl.setHLGPictureMode(Program.mainCtrl.hlg_picturemode_before);
                                Program.mainCtrl.hlg_picturemode_before = -1;
                            }
                        }
                    }
                }

                // The top menu is shown before this form hides. Close then runs
                // createGamma_FormClosing, which calls setToCEDIA and shutDownNetwork when the
                // network is usable.
                Program.mainCtrl.focusForm = 0;
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;
                this.Visible = false;
                this.ShowInTaskbar = false;
                Close();
            }
        }

        /// <summary>
        /// The adjust group and the Reset and Save buttons are always switched together.
        /// </summary>
        private void enableAdjust(bool ena)
        {
            if (ena)
            {
                gboxAdjust.Enabled = true;
                swReset.Enabled = true;
                swSave.Enabled = true;
            }
            else
            {
                gboxAdjust.Enabled = false;
                swReset.Enabled = false;
                swSave.Enabled = false;
            }
        }

        /// <summary>
        /// graph_enable gates painting, and timerGraph drives dragging, so disabling the graph also
        /// stops drag updates.
        /// </summary>
        private void enableGraph(bool ena)
        {
            if (ena)
            {
                graph_enable = true;
                pbxGraph.Enabled = true;
                point_cursor.Visible = true;
                timerGraph.Enabled = true;
            }
            else
            {
                graph_enable = false;
                pbxGraph.Enabled = false;
                point_cursor.Visible = false;
                timerGraph.Enabled = false;
            }
        }

        /// <summary>
        /// Copies row (int)collection of gamma_table into graph_data. For GC22 (row 5), point 6 at
        /// 50% gets 512. It does not touch work_data, so the caller must run setWorkData to keep
        /// the preset.
        /// </summary>
        private void initGraphData(GCorrectionType collection)
        {
            for (int i = 0; i < POINT_NUM; i++)
            {
                graph_data[i] = gamma_table[(int)collection, i];
            }
        }

        /// <summary>
        /// Copies the column for target_color from work_data into graph_data. It is called after a
        /// load, a Reset and each colour switch.
        /// </summary>
        private void setGraphData()
        {
            switch (target_color)
            {
                case GColorType.Red:    // R
                    for (int i = 0; i < POINT_NUM; i++)
                    {
                        graph_data[i] = work_data[i, 0];
                    }
                    break;

                case GColorType.Green:  // G
                    for (int i = 0; i < POINT_NUM; i++)
                    {
                        graph_data[i] = work_data[i, 1];
                    }
                    break;

                case GColorType.Blue:   // B
                    for (int i = 0; i < POINT_NUM; i++)
                    {
                        graph_data[i] = work_data[i, 2];
                    }
                    break;

                // White shows the green column (index 1) as its single curve. This assumes the
                // three columns are equal, which setWorkData keeps true for White by writing the
                // same values into all three.
                default:
                    for (int i = 0; i < POINT_NUM; i++)
                    {
                        graph_data[i] = work_data[i, 1];
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies graph_data into the column or columns for target_color. It must run before
        /// saveGammaData, because the save worker and the file export read work_data, not
        /// graph_data.
        /// </summary>
        private void setWorkData()
        {
            switch (target_color)
            {
                case GColorType.Red:    // R
                    for (int i = 0; i < POINT_NUM; i++)
                    {
                        work_data[i, 0] = graph_data[i];
                    }
                    break;

                case GColorType.Green:  // G
                    for (int i = 0; i < POINT_NUM; i++)
                    {
                        work_data[i, 1] = graph_data[i];
                    }
                    break;

                case GColorType.Blue:   // B
                    for (int i = 0; i < POINT_NUM; i++)
                    {
                        work_data[i, 2] = graph_data[i];
                    }
                    break;

                // White writes the shown curve into all three columns, so editing in White
                // overwrites any separate red, green or blue edits.
                default:
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < POINT_NUM; j++)
                        {
                            work_data[j, i] = graph_data[j];
                        }
                    }
                    break;
            }
        }

        private Point getImagePoint()
        {
            // Cursor.Position is in screen coordinates, which lets the timer tick and the mouse
            // handlers use this without event arguments.
            Point pos = Cursor.Position;
            Point pcl = this.PointToClient(pos);
            Point cp = new Point();

            cp.X = pcl.X - pbxGraph.Location.X - gboxAdjust.Location.X;
            // Flips Y so that 0 is the bottom of the graph, then clamps both axes to the graph
            // box. The offset subtracts the group box position because pbxGraph sits inside
            // gboxAdjust.
            cp.Y = (pbxGraph.Size.Height) - (pcl.Y - pbxGraph.Location.Y - gboxAdjust.Location.Y);

            if (cp.X < 0) cp.X = 0;
            if (cp.X > pbxGraph.Size.Width) cp.X = pbxGraph.Size.Width;
            if (cp.Y < 0) cp.Y = 0;
            if (cp.Y > pbxGraph.Size.Height) cp.Y = pbxGraph.Size.Height;

            return cp;
        }

        private ushort cnvImage2GammaData(Point ip)
        {
            // Scales the graph height to the 0..1023 output range. With the 307-pixel box, y=150
            // gives 150*1023/307 = 499 after integer truncation. getImagePoint clamps y to
            // 0..height, so the result always stays within 0..1023.
            int gd = ip.Y * MAX_Y / pbxGraph.Size.Height;

            return (ushort)gd;
        }

        /// <summary>
        /// Maps a (percent, output) pair to graph pixels with a bottom-left origin, the same origin
        /// getImagePoint returns, for hit-testing. Multiplying before dividing keeps integer
        /// precision: with a 307-pixel height, output 512 gives 512*307/1023 = 153.
        /// </summary>
        private Point cnvGammaData2Image(int gp, int gd)
        {
            Point np = new Point();

            np.X = gp * pbxGraph.Size.Width / MAX_X;
            np.Y = gd * pbxGraph.Size.Height / MAX_Y;

            return np;
        }

        /// <summary>
        /// Gives the same X as cnvGammaData2Image, but the Y used for drawing. For output 512 with
        /// a 307-pixel height, Y is 307 - 153 = 154.
        /// </summary>
        private Point cnvGammaData2DrawPoint(int gp, int gd)
        {
            Point np = new Point();

            np.X = gp * pbxGraph.Size.Width / MAX_X;
            // Draw coordinates use a top-left origin, so the output is subtracted from the height.
            // cnvGammaData2Image keeps the bottom-left origin that is used for hit-testing against
            // getImagePoint.
            np.Y = ((pbxGraph.Size.Height)) - (gd * pbxGraph.Size.Height / MAX_Y);

            return np;
        }

        private int getCurrentPoint()
        {
            int cpnt = 0;
            int val = sliderInput.Value;

            // Finds the highest control point whose input percentage is at or below the slider
            // value. For example, a slider at 33 matches gamma_point[4]=30 and gives index 4. The
            // loop stops at i=1, so any value below 10 gives index 0.
            for (int i = 11; i > 0; i--)
            {
                if (val >= gamma_point[i])
                {
                    cpnt = i;
                    break;
                }
            }

            return cpnt;
        }

        /// <summary>
        /// Runs when the form loads, before any target is chosen, so the projector is already in
        /// its adjusted state when the first read happens.
        /// </summary>
        private void createGamma_Load(object sender, EventArgs e)
        {
            // Only ZH, ZM, ZL and ZP use the plain setDynamic_OFF switch. ZEUS_Z1 saves and
            // restores a status value instead.
            bool dynamic = (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP);

            // On entry, the dynamic control, and the HDR10 and HLG picture modes on NX9, NX7 and
            // NX5, are turned off, and their previous values are saved in the *_before fields. The
            // value -1 means nothing is saved. This lets totop_MouseUp and showMessage restore
            // them exactly once.
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) {
                // A saved value other than -1 is left as it is, so entering again before a restore
                // does not overwrite it with the already-changed status.
                if (Program.mainCtrl.dynamic_ctrl_status_before == -1) {
                    int dynamic_ctrl = 0;
                    Program.mainCtrl.getDynamicCtrlStatus(out dynamic_ctrl);
                    // A status of 0 is left alone and nothing is saved, so the exit paths have
                    // nothing to restore.
                    if (dynamic_ctrl != 0) { /* if off status is not meas */
                        Program.mainCtrl.setDynamicCtrlStatus(0);
                        Program.mainCtrl.dynamic_ctrl_status_before = dynamic_ctrl;
                    }
                }
            } else {
                if (dynamic) Program.mainCtrl.setDynamic_OFF(true);
            }

            if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)) {
                if (Program.mainCtrl.OkVersionKai == false) {
                    if (Program.mainCtrl.hdr10_picturemode_before == -1) {
                        int picturemode = 0;
                        Program.mainCtrl.getHDR10PictureMode(out picturemode);
                        // A mode of 0 is left unchanged and not recorded, matching the
                        // dynamic-status handling above.
                        if (picturemode != 0) {
                            Program.mainCtrl.setHDR10PictureMode(0);
                            Program.mainCtrl.hdr10_picturemode_before = picturemode;
                        }
                    }
                    if (Program.mainCtrl.hlg_picturemode_before == -1) {
                        int picturemode = 0;
                        Program.mainCtrl.getHLGPictureMode(out picturemode);
                        if (picturemode != 0) {
                            Program.mainCtrl.setHLGPictureMode(0);
                            Program.mainCtrl.hlg_picturemode_before = picturemode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every close path, including showMessage and totop_MouseUp. It aborts any worker
        /// still running, then puts the device in CEDIA mode and shuts the network down when it is
        /// usable.
        /// </summary>
        private void createGamma_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (loadThread != null) {
                loadThread.Abort();
            }

            if (saveThread != null) {
                saveThread.Abort();
            }

            Program.mainCtrl.focusForm = 0;
            if (Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.setToCEDIA();
                Program.mainCtrl.shutDownNetwork();
            }
        }
        /// <summary>
        /// Returns to the top menu. It restores the projector modes saved by createGamma_Load, then
        /// shows the top menu and closes this form.
        /// </summary>
        private void totop_MouseUp(object sender, MouseEventArgs e)
        {
            // Repeated mouse-ups on the return button are ignored after the first.
            if (click_flag) return;
            click_flag = true;
            bool dynamic;

            if (Program.mainCtrl.OkNetWork)
            {
                dynamic = (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                          (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                          (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                          (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP);
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) {
                    if (Program.mainCtrl.dynamic_ctrl_status_before != -1) {
                        Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                        Program.mainCtrl.dynamic_ctrl_status_before = -1;
                    }
                } else {
                    if (dynamic) Program.mainCtrl.setDynamic_OFF(false);
                }

                if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)) {
                    if (Program.mainCtrl.OkVersionKai == false) {
                        if (Program.mainCtrl.hdr10_picturemode_before != -1) {
                            Program.mainCtrl.setHDR10PictureMode(Program.mainCtrl.hdr10_picturemode_before);
                            Program.mainCtrl.hdr10_picturemode_before = -1;
                        }
                        if (Program.mainCtrl.hlg_picturemode_before != -1) {
                            Program.mainCtrl.setHLGPictureMode(Program.mainCtrl.hlg_picturemode_before);
                            Program.mainCtrl.hlg_picturemode_before = -1;
                        }
                    }
                }
            }

            // The top menu is shown before this form is hidden, so one of them is always visible.
            Program.topMenu.Visible = true;
            Program.topMenu.ShowInTaskbar = true;
            this.Visible = false;
            this.ShowInTaskbar = false;

            Close();
        }

        /// <summary>
        /// Shows this button's help text and icon, but only when onFocusHelp is on. The text is set
        /// in every case.
        /// </summary>
        private void totop_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn16");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        /// <summary>
        /// Hides the help text and icon again when focus help is on.
        /// </summary>
        private void totop_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// While a point is held (mouse_point is not -1), each tick moves that point to the
        /// cursor's height. The point's X position never changes, so only the output value is
        /// edited.
        /// </summary>
        private void timerGraph_Tick(object sender, EventArgs e)
        {
            if (mouse_point != -1)
            {
                // Because the cursor is polled, a drag keeps following it even outside the graph,
                // and getImagePoint clamps the result to the graph's edges.
                Point cp = getImagePoint();

                ushort rg = cnvImage2GammaData(cp);
                graph_data[mouse_point] = rg;
                // Only graph_data and the slider change here. work_data and the device are updated
                // when the mouse is released.
                sliderOutput.Value = graph_data[mouse_point];
                pbxGraph.Invalidate();
            }
        }

        private void pbxGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks are ignored while a save thread is running, because the save reads work_data.
            if (do_save_flag) return;

            Point cp = getImagePoint();

            for (int i = 0; i < POINT_NUM; i++)
            {
                // Hit-testing uses the bottom-left-origin conversion so that it compares like with
                // like against getImagePoint.
                Point gp = cnvGammaData2Image(gamma_point[i], graph_data[i]);

                // A click selects the first point within ±LIST_SIZEOFF pixels on both axes. When
                // points overlap, the lower index wins.
                if ((gp.X - LIST_SIZEOFF <= cp.X) && (cp.X <= gp.X + LIST_SIZEOFF))
                {
                    if ((gp.Y - LIST_SIZEOFF <= cp.Y) && (cp.Y <= gp.Y + LIST_SIZEOFF))
                    {
                        mouse_point = i;
                        // Both sliders jump to the grabbed point's percentage and output value.
                        sliderInput.Value = gamma_point[mouse_point];
                        sliderOutput.Value = graph_data[mouse_point];
                        break;
                    }
                }
            }
            pbxGraph.Invalidate();
        }

        /// <summary>
        /// Ends a drag, taking the final value from the cursor position at release.
        /// </summary>
        private void pbxGraph_MouseUp(object sender, MouseEventArgs e)
        {
            if (do_save_flag) return;

            // Any mouse-up on the graph, even one that grabbed no point, still rewrites work_data
            // and starts a save below.
            Point cp = getImagePoint();

            if (mouse_point != -1)
            {
                ushort rg = cnvImage2GammaData(cp);
                graph_data[mouse_point] = rg;
                
                sliderOutput.Value = graph_data[mouse_point];
            }
            // Releasing the mouse ends the drag, then the result is written to work_data and sent
            // to the device.
            mouse_point = -1;

            pbxGraph.Invalidate();

            setWorkData();
            saveGammaData();
        }

        /// <summary>
        /// Draws the curve in the selected colour. White is drawn in white.
        /// </summary>
        private void pbxGraph_Paint(object sender, PaintEventArgs e)
        {
            if (!graph_enable) return;

            System.Drawing.Graphics g = e.Graphics;
            // High-quality smoothing anti-aliases the curve and the point dots.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            SolidBrush bh;
            Pen wp;
            switch (target_color)
            {
                case GColorType.Red:    // R
                    bh = new SolidBrush(Color.Red);
                    wp = new Pen(Color.Red, 2);
                    break;

                case GColorType.Green:  // G
                    bh = new SolidBrush(Color.Green);
                    wp = new Pen(Color.Green, 2);
                    break;

                case GColorType.Blue:   // B
                    bh = new SolidBrush(Color.Blue);
                    wp = new Pen(Color.Blue, 2);
                    break;

                default:
                    bh = new SolidBrush(Color.White);
                    wp = new Pen(Color.White, 2);
                    break;
            }

            // Fourteen points: a fixed anchor at (0,0), the twelve adjustable points, then a fixed
            // anchor at (100,1023). The curve always runs from the bottom-left to the top-right
            // corner whatever the user does to the points.
            Point[] pts = new Point[14];
            pts[0] = cnvGammaData2DrawPoint(0, 0);
            pts[13] = cnvGammaData2DrawPoint(100, 1023);

            for (int i = 0; i < POINT_NUM; i++)
            {
                pts[i + 1] = cnvGammaData2DrawPoint(gamma_point[i], graph_data[i]);
                if (current_point == i)
                {
                    // The current point is drawn as a 10-pixel dot and the others as 8-pixel dots.
                    // point_cursor is placed 3 pixels below and right of the current point.
                    g.FillEllipse(bh, (pts[i + 1].X) - 5, (pts[i + 1].Y) - 5, 10, 10);
                    point_cursor.Location = new Point((pts[i + 1].X) + 3, (pts[i + 1].Y) + 3);
                }
                else
                {
                    g.FillEllipse(bh, (pts[i + 1].X) - 4, (pts[i + 1].Y) - 4, 8, 8);
                }
            }

            // A cardinal-spline tension of 0.5 makes DrawCurve pass through every point with
            // moderate rounding between them.
            float ten = 0.5f;
            g.DrawCurve(wp, pts, ten);
            // The brush and pen are created on each paint, so they are disposed here each time.
            bh.Dispose();
            wp.Dispose();
        }

        /// <summary>
        /// Updates the percent label, makes the point under the slider current, and moves the
        /// output slider to that point's value.
        /// </summary>
        private void sliderInput_ValueChanged(object sender, EventArgs e)
        {
            int val = sliderInput.Value;

            labelInputValue.Text = val.ToString() + "%";

            current_point = getCurrentPoint();
            sliderOutput.Value = graph_data[current_point];

            pbxGraph.Invalidate();
        }

        /// <summary>
        /// Writes the slider value into graph_data for the point under the input slider. work_data
        /// and the device change only through the click and mouse-up handlers below.
        /// </summary>
        private void sliderOutput_ValueChanged(object sender, EventArgs e)
        {
            int val = sliderOutput.Value;

            labelOutputValue.Text = val.ToString() + " ";

            // current_point is recomputed from the input slider rather than taken from the field.
            // For example, an input of 33 makes point 4 (30%) the one written.
            current_point = getCurrentPoint();
            graph_data[current_point] = (ushort)sliderOutput.Value;

            pbxGraph.Invalidate();
        }

        /// <summary>
        /// A left click on the output slider commits graph_data to work_data and sends it to the
        /// device.
        /// </summary>
        private void sliderOutput_LeftClick(object sender, EventArgs e)
        {
            setWorkData();
            saveGammaData();
        }

        /// <summary>
        /// A right click commits and sends in the same way as a left click.
        /// </summary>
        private void sliderOutput_RightClick(object sender, EventArgs e)
        {
            setWorkData();
            saveGammaData();
        }

        /// <summary>
        /// Releasing the output slider after a drag commits and sends the final value.
        /// </summary>
        private void sliderOutput_SliderMouseUp(object sender, EventArgs e)
        {
            setWorkData();
            saveGammaData();
        }

        /// <summary>
        /// Shows the chosen entry's text in the target menu and hides the list.
        /// </summary>
        private void setOSDTargetValue()
        {
            object f = listTarget.SelectedItem;
            menuTarget.WindowText = (string)f;
            listTarget.Visible = false;
            menuTarget.Invalidate();
        }
        private void setListTargetVal()
        {
            // The item order must match GTargetType, because the selected index is cast to it.
            listTarget.Items.Clear();
            listTarget.Items.AddRange(new object[] {
            "Custom1", "Custom2", "Custom3"});
        }

        /// <summary>
        /// Opens the target list 230 pixels right of the menu, one LIST_SIZEOFF row per item, and
        /// disables editing until a target is chosen.
        /// </summary>
        private void menuTarget_textBase_DClk(object sender, EventArgs e)
        {
            setListTargetVal();
            int cnt = listTarget.Items.Count;

            listTarget.Location = new System.Drawing.Point(menuTarget.Location.X + 230, menuTarget.Location.Y + LIST_SIZEOFF);
            listTarget.Size = new System.Drawing.Size(LIST_SIZEX, LIST_SIZEOFF * cnt);
            listTarget.Visible = true;

            enableAdjust(false);
            enableGraph(false);
            pbxGraph.Invalidate();
        }

        private void listTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list order Custom1, Custom2, Custom3 matches the GTargetType values 0 to 2.
            target_table = (GTargetType)listTarget.SelectedIndex;
            setOSDTargetValue();

            // The default preset is recorded here but not drawn. The graph shows whatever the load
            // reads from the device.
            if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)) {
                target_correction = GCorrectionType.GC22;
            } else {
                target_correction = GCorrectionType.GCNormal;
            }

            // White makes doneLoadGammaData show column 1 once the load finishes.
            target_color = GColorType.White;

            loadGammaData();
        }

        /// <summary>
        /// Shows the chosen preset's text in the correction menu and hides the list.
        /// </summary>
        private void setOSDCorrectionValue()
        {
            object f = listCorrection.SelectedItem;
            menuCorrection.WindowText = (string)f;
            listCorrection.Visible = false;
            menuCorrection.Invalidate();
        }
        /// <summary>
        /// Fills the correction list. Every string it adds must match a case in
        /// listCorrection_SelectedIndexChanged. The eight-type list has no "Normal", so index 0
        /// there is 1.8, which is why that branch matches by text instead of by index.
        /// </summary>
        private void setListCorrectionVal()
        {
            listCorrection.Items.Clear();
            if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)) {
                listCorrection.Items.AddRange(new object[] {
                "1.8",
                "1.9",
                "2.0",
                "2.1",
                "2.2",
                "2.3",
                "2.4",
                "2.5",
                "2.6"});
            } else {
                string cp;
                if ( Program.mainCtrl.adjParam.colorProfile != null) {
                    // The colour profile bytes are decoded as ASCII so that they can be compared
                    // with the two-character codes below.
                    cp = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorProfile);
                } else {
                    cp = "";
                }

                // The colour profile is compared as ASCII text. "01" and "13" both offer only
                // Film1, and "02" offers only Film2. Any other value, including a null profile
                // that becomes an empty string, gets the Normal and 1.8 to 2.6 list.
                switch (cp) {
                    case "01":  // Film1
                    case "13":
                        listCorrection.Items.AddRange(new object[] { "Film1" });
                        break;
                    case "02": // Film 2
                        listCorrection.Items.AddRange(new object[] { "Film2" });
                        break;
                    default:
                        listCorrection.Items.AddRange(new object[] {
                        "Normal",
                        "1.8",
                        "1.9",
                        "2.0",
                        "2.1",
                        "2.2",
                        "2.3",
                        "2.4",
                        "2.5",
                        "2.6"});
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the correction list and disables editing while it is shown. finCloseCorection
        /// re-enables the controls 200 ms after a preset is chosen.
        /// </summary>
        private void menuCorrection_textBase_DClk(object sender, EventArgs e)
        {
            setListCorrectionVal();
            int cnt = listCorrection.Items.Count;

            listCorrection.Location = new System.Drawing.Point(menuCorrection.Location.X + 230, menuCorrection.Location.Y + LIST_SIZEOFF);
            // The eight projector types get the wider list. All others use LIST_SIZEX.
            if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)) {
                listCorrection.Size = new System.Drawing.Size(LIST_SIZEX_ZEUS, LIST_SIZEOFF * cnt);
            } else {
                listCorrection.Size = new System.Drawing.Size(LIST_SIZEX, LIST_SIZEOFF * cnt);
            }
            listCorrection.Visible = true;

            menuTarget.Enabled = false;
            gboxColor.Enabled = false;
            sliderInput.Enabled = false;
            sliderOutput.Enabled = false;
            pbxGraph.Enabled = false;
            swReset.Enabled = false;
            swSave.Enabled = false;
        }

        /// <summary>
        /// Re-enables exactly the controls disabled in menuCorrection_textBase_DClk. The two lists
        /// must stay in step.
        /// </summary>
        private void finCloseCorection() {
            menuTarget.Enabled = true;
            gboxColor.Enabled = true;
            sliderInput.Enabled = true;
            sliderOutput.Enabled = true;
            pbxGraph.Enabled = true;
            swReset.Enabled = true;
            swSave.Enabled = true;
        }

        private void listCorrection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection (the list cleared) there is no preset to apply.
            if (listCorrection.SelectedIndex < 0) {
                return;
            }
            if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)) {
                // For these types, the preset is chosen by the item text, not by its position in
                // the list.
                object f = listCorrection.SelectedItem;
                string str = (string)f;

                switch (str)
                {
                    case "1.8":
                        target_correction = GCorrectionType.GC18;
                        break;

                    case "1.9":
                        target_correction = GCorrectionType.GC19;
                        break;

                    case "2.0":
                        target_correction = GCorrectionType.GC20;
                        break;

                    case "2.1":
                        target_correction = GCorrectionType.GC21;
                        break;

                    case "2.2":
                        target_correction = GCorrectionType.GC22;
                        break;

                    case "2.3":
                        target_correction = GCorrectionType.GC23;
                        break;

                    case "2.4":
                        target_correction = GCorrectionType.GC24;
                        break;

                    case "2.5":
                        target_correction = GCorrectionType.GC25;
                        break;

                    case "2.6":
                        target_correction = GCorrectionType.GC26;
                        break;

                    case "Cinema 1":
                        target_correction = GCorrectionType.GCCinema1;
                        break;

                    case "Cinema 2":
                        target_correction = GCorrectionType.GCCinema2;
                        break;

                    case "HDR(ST.2084)":
                        target_correction = GCorrectionType.GCHDRST2084;
                        break;

                    case "HDR(Hybrid Log)":
                        target_correction = GCorrectionType.GCHDRHybridLog;
                        break;

                    case "HDR10+":
                        target_correction = GCorrectionType.GCHDR10P;
                        break;

                    // A string with no case, such as "Film1", falls back to 2.2. Cinema and HDR
                    // entries are matched here but never put into the list by
                    // setListCorrectionVal.
                    default:
                        target_correction = GCorrectionType.GC22;
                        break;
                }
            } else {
                string cp;
                if (Program.mainCtrl.adjParam.colorProfile != null) {
                    cp = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorProfile);
                } else {
                    cp = "";
                }

                // For Film profiles, the profile alone decides the preset, whatever item was
                // clicked.
                switch (cp) {
                    case "01": // Film 1
                    case "13":
                        target_correction = GCorrectionType.GCFilm1;
                        break;
                    case "02": // Film 2
                        target_correction = GCorrectionType.GCFilm2;
                        break;

                    default:
                        // In this branch the list index is cast straight to the enum. This only
                        // holds while the default list keeps "Normal" first, followed by 1.8 to
                        // 2.6 in enum order: index 0 is GCNormal, index 5 is GC22.
                        target_correction = (GCorrectionType)listCorrection.SelectedIndex;
                        break;
                }
            }

            setOSDCorrectionValue();
            target_color = GColorType.White;

            // Loads the preset row into graph_data. setWorkData then copies it into all three
            // columns, because target_color is White.
            initGraphData(target_correction);

            // Choosing a preset applies it immediately: White is forced so that all three colours
            // receive the preset, and the result is sent to the device.
            setWorkData();
            saveGammaData();

            pbxGraph.Invalidate();
            // The output slider is moved to the preset value at the current point: with GC22 and
            // the 50% point, that is 512.
            sliderOutput.Value = graph_data[current_point];

            // Re-enables the adjust controls 200 ms later on a worker thread, marshalled back
            // through Invoke because the controls belong to the UI thread. The delay keeps clicks
            // that land while the list closes from reaching the graph or sliders.
            Thread tFinCorrection = new Thread(() =>
            {
                System.Threading.Thread.Sleep(200);

                this.Invoke(new MethodInvoker(() =>
                {

                    finCloseCorection();

                }));
            });
            tFinCorrection.Start();
        }

        /// <summary>
        /// Restores the values last read from the device, or the constructor preset if no read has
        /// succeeded. It resets the correction menu and writes the result back to the device.
        /// </summary>
        private void swReset_MouseUp(object sender, MouseEventArgs e)
        {
                if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1) ||
                    (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9) ||
                    (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7) ||
                    (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) ||
                    (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) ||
                    (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL) ||
                    (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP) ||
                    (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)) {
                    // The default preset is recorded, but the graph comes from load_data, not from
                    // gamma_table.
                    target_correction = GCorrectionType.GC22;
                } else {
                    target_correction = GCorrectionType.GCNormal;
                }
                target_color = GColorType.White;
                // The outer loop does the same copy three times. Each pass restores all three
                // colours from load_data.
                for (int i = 0; i < 3; i++) {
                    for (int j = 0; j < POINT_NUM; j++) {
                        work_data[j, 0] = load_data[j, 0];
                        work_data[j, 1] = load_data[j, 1];
                        work_data[j, 2] = load_data[j, 2];
                    }
                }

            // With White selected, column 1 of the restored data is shown.
            setGraphData();

            listCorrection.Items.Clear();
            listCorrection.Items.AddRange(new object[] {
            "-"});
            menuCorrection.WindowText = "-";
            menuCorrection.Invalidate();

            pbxGraph.Invalidate();
            sliderOutput.Value = graph_data[current_point];

            // Reset writes the loaded values back to the device as well as to the screen.
            saveGammaData();
        }

        private void swReset_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn27");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        private void swReset_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// Only opens the dialog. The export runs in saveFileDialog_FileOk once the user confirms a
        /// file name.
        /// </summary>
        private void swSave_MouseUp(object sender, MouseEventArgs e)
        {
            saveFileDialog.ShowDialog();
        }

        private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs only when the dialog is confirmed, so a cancelled dialog writes nothing.
            string fp = saveFileDialog.FileName;
            ushort[] r = new ushort[POINT_NUM];
            ushort[] g = new ushort[POINT_NUM];
            ushort[] b = new ushort[POINT_NUM];

            // The columns are copied into separate arrays and handed to
            // Program.mainCtrl.saveGammaData, which is the file writer, not this form's device
            // save.
            for (int i = 0; i < POINT_NUM; i++) {
                r[i] = work_data[i, 0];
                g[i] = work_data[i, 1];
                b[i] = work_data[i, 2];
            }

            // Exports the red, green and blue columns of work_data, not the single curve currently
            // on screen.
            Program.mainCtrl.saveGammaData(fp, ref r, ref g, ref b);
        }

        private void swSave_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn28");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        private void swSave_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// Switching colour changes only the display: work_data and the device are untouched, and
        /// graph_data is replaced by the chosen column.
        /// </summary>
        private void swWhite_MouseUp(object sender, MouseEventArgs e)
        {
            target_color = GColorType.White;
            setGraphData();

            pbxGraph.Invalidate();
            sliderOutput.Value = graph_data[current_point];
        }

        /// <summary>
        /// Shows column 0 of work_data. Later edits write only that column.
        /// </summary>
        private void swRed_MouseUp(object sender, MouseEventArgs e)
        {
            target_color = GColorType.Red;
            setGraphData();

            pbxGraph.Invalidate();
            sliderOutput.Value = graph_data[current_point];
        }

        /// <summary>
        /// Shows column 1 of work_data. Later edits write only that column.
        /// </summary>
        private void swGreen_MouseUp(object sender, MouseEventArgs e)
        {
            target_color = GColorType.Green;
            setGraphData();

            pbxGraph.Invalidate();
            sliderOutput.Value = graph_data[current_point];
        }

        /// <summary>
        /// Shows column 2 of work_data. Later edits write only that column.
        /// </summary>
        private void swBlue_MouseUp(object sender, MouseEventArgs e)
        {
            target_color = GColorType.Blue;
            setGraphData();

            pbxGraph.Invalidate();
            sliderOutput.Value = graph_data[current_point];
        }
    }
}
