/*
 * Runs the save sequence for a calibration result through the shared Program.mainCtrl object. It
 * first makes sure the network link is up, then goes through up to four stages in a fixed order:
 * burn-in backup, calibration file save, colour write and gamma write. Finally it closes the form.
 * Batches of device writes sit between setToCompatible plus sendN_Comp before and setToCEDIA
 * after, except the single plain colour write, which has no mode switch. Progress is kept in
 * cntStep, and showMessage is invoked on the form's thread after most steps; a skipped stage still
 * advances cntStep by a fixed amount. On one colour branch the code temporarily rewrites the
 * measured colour values and the lamp, filter and aperture bytes to write one corrected M2 table
 * per combination. When that branch runs to its end, it puts the measurements and the lamp and
 * filter bytes back.
 */
namespace AppCtrl
{
    using static AppCtrl.AppControl;
    using Icon_Library;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class resultCalib : Form
    {
        #region Methods

        /// <summary>
        /// The method returns nothing, so its outcome shows only through state on Program.mainCtrl,
        /// the cntStep counter and the form. It can leave early in three places: after a failed
        /// network retry, and after either mode switch in the corrected colour branch when
        /// process_type is not DO. Each early return skips the final close, so the form stays open,
        /// and stages after that point do not run. Only the path that reaches the end invokes
        /// formClose.
        /// </summary>
        private void doSave_LEOCI()
        {
            bool okEachP1Write;
            // Both delegates are built once here and reused for every Invoke below. Control.Invoke
            // runs its target on the thread that owns the form and blocks until it returns. So
            // each showMessage call finishes before the next device command is issued, and the
            // screen reflects cntStep as it stands at that moment.
            delegateFormClose close = new delegateFormClose(this.formClose);
            delegateShowMessage show = new delegateShowMessage(this.showMessage);
            // The link is retried at most once: initNetwork in Cedia command mode, then OkNetWork
            // is read again. If it is still false, process_type is set to RE_BOOT before
            // showMessage is invoked, so the message runs with that state already in place. The
            // method then returns with nothing written, cntStep not yet reset and the form left
            // open.
            if (!Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                if (!Program.mainCtrl.OkNetWork)
                {
                    Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                    base.Invoke(show);
                    return;
                }
            }
            // cntStep is reset only once the link is known to be up, so every call that gets past
            // the check counts from zero. A full run adds 32 for burn-in, then 1, 9 or 17 for
            // colour, then 96 for gamma. For example, a non-NX5 projector on the corrected colour
            // branch ends at 32 + 17 + 96 = 145, and an NX5 on the plain branch ends at 32 + 1 +
            // 96 = 129.
            cntStep = 0;

            Program.mainCtrl.writeCmsM2calcType(true, true);        // make Dicom(S-gamma:off) On
            // This fixed 50 ms pause separates the calc-type write above from the burn-in or
            // colour commands that follow. It is unconditional, so it also happens when every
            // later stage is skipped and the method goes straight to the aperture step and close.
            System.Threading.Thread.Sleep(50);

            //Burn-In initialize
            if (Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num])
            {
                // The burn-in backup runs only while the onInitCalibData flag for current_num is
                // set. The order is compatible mode, showMessage, sendN_Comp, 32 backups, then
                // CEDIA mode again. All backups therefore happen inside compatible mode, and
                // saveInitCalibFile is called only after the mode has been switched back.
                Program.mainCtrl.setToCompatible();
                base.Invoke(show);
                Program.mainCtrl.sendN_Comp();
                // 0x20 is 32, and the loop passes indices 0 to 31 to backUpM2ToFile one at a time.
                // Each index is followed by showMessage, one cntStep and a 20 ms sleep, so this
                // loop alone spends at least 640 ms sleeping. It adds exactly 32 to the counter.
                for (int i = 0; i < 0x20; i++)
                {
                    Program.mainCtrl.backUpM2ToFile(i);
                    base.Invoke(show);
                    cntStep++;
                    System.Threading.Thread.Sleep(20);
                }
                // setToCEDIA is called only after the last of the 32 backups, and the showMessage
                // after it runs with the mode already back. saveInitCalibFile comes next, so it
                // runs outside compatible mode.
                Program.mainCtrl.setToCEDIA();
                base.Invoke(show);
                this.saveInitCalibFile();
                // The flag is cleared right after saveInitCalibFile, so a later call for the same
                // current_num skips this block unless the flag is set again elsewhere.
                // saveInitParameter is called only after the flag has changed.
                Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num] = false;
                Program.mainCtrl.saveInitParameter();
            }
            else
            {
                // Skipping burn-in still adds 32 to cntStep, the same count the backup loop would
                // add. Progress values for the later stages are therefore the same whichever path
                // was taken here.
                cntStep += 0x20;
            }

            //Send File
            if (Program.mainCtrl.swColor || Program.mainCtrl.swGamma)
            {
                // The burn-in block above sets this flag to false, so on a pass through that block
                // this check passes unless saveInitParameter sets the flag again. When burn-in was
                // skipped the flag was already false. Either way saveCalibFile is normally reached
                // whenever colour or gamma is switched on, and it never runs when both are off.
                if (!Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num])
                {
                    this.saveCalibFile();
                }
            }

            //Color
            if (Program.mainCtrl.swColor)
            {
                // The corrected branch needs both OkVersionKai and a first gammaCalibResult byte
                // equal to 0x31. Otherwise the single plain writeM2ToSPIROM further down is used.
                // Only the corrected branch touches the measurement arrays and the lamp, filter
                // and aperture bytes, and only it runs one write per combination.
                if (Program.mainCtrl.OkVersionKai && Program.mainCtrl.adjParam.gammaCalibResult[0] == 0x31)
                {
                    int type_x;
                    // m holds a 3 by 3 matrix in row order: m[0..2] is the first row, m[3..5] the
                    // second and m[6..8] the third. The switch fills it for each combination, and
                    // the mixing loop further down reads it.
                    double[] m = new double[9];
                    // target_x, target_y and target_z keep the measurements as they were on entry.
                    // Each combination is computed from these and not from measureVal_C*, so
                    // corrections do not pile up from one combination to the next. They are also
                    // the values copied back after the loop.
                    double[] target_x = new double[4];
                    double[] target_y = new double[4];
                    double[] target_z = new double[4];

                    // Only four entries are copied, so measureVal_CX, measureVal_CY and
                    // measureVal_CZ must each have at least four elements. The mixing loop and the
                    // copy-back also index up to entry 3.
                    for (int j = 0; j < 4; j++)
                    {
                        target_x[j] = Program.mainCtrl.measureVal_CX[j];
                        target_y[j] = Program.mainCtrl.measureVal_CY[j];
                        target_z[j] = Program.mainCtrl.measureVal_CZ[j];
                    }
                    string lamp_old;
                    byte[] lampPowerByte;
                    // These hold copies of the original arrays so they can be assigned back after
                    // the loop. A null array gives an empty string here, which matches none of the
                    // four cases below.
                    if (Program.mainCtrl.adjParam.lampPower != null)
                    {
                        // ASCII decoding gives one character per byte, so a one-byte lampPower
                        // holding 0x31 reads as "1". Any lampPower that is not exactly one byte
                        // gives a string that none of the four cases below match.
                        lamp_old = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
                        // Clone returns a new array with the same bytes. The writes to
                        // lampPower[0] inside the loop go into the array still held by adjParam,
                        // not into this copy, so the copy keeps the value from before the loop.
                        lampPowerByte = (byte[])Program.mainCtrl.adjParam.lampPower.Clone();
                    }
                    else
                    {
                        lamp_old = "";
                        lampPowerByte = null;
                    }
                    string cine_old;
                    byte[] cineFilterByte;
                    if (Program.mainCtrl.adjParam.cineFilter != null)
                    {
                        // A two-byte cineFilter holding 0x30 then 0x31 reads as "01". Arrays of
                        // any other length give strings that none of the four cases match.
                        cine_old = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
                        cineFilterByte = (byte[])Program.mainCtrl.adjParam.cineFilter.Clone();
                    }
                    else
                    {
                        cine_old = "";
                        cineFilterByte = null;
                    }
                    // A missing array gets a blank one for the loop to fill; the null is put back
                    // after the loop.
                    if (Program.mainCtrl.adjParam.lampPower == null)
                    {
                        // One byte is enough here because the loop only ever writes lampPower[0].
                        Program.mainCtrl.adjParam.lampPower = new byte[1];
                    }
                    if (Program.mainCtrl.adjParam.cineFilter == null)
                    {
                        // Two bytes are needed because the loop writes cineFilter[1].
                        // cineFilter[0] is never written in this method, so a blank array keeps 0
                        // there, while a supplied array keeps its own first byte throughout the
                        // loop.
                        Program.mainCtrl.adjParam.cineFilter = new byte[2];
                    }
                    // type_x encodes the current setting as the lamp digit plus twice the filter's
                    // last digit. "0" with "00" gives 0, "1" with "00" gives 1, "0" with "01"
                    // gives 2, and "1" with "01" gives 3. For example, lampPower "1" with
                    // cineFilter "01" selects table 3. Any other pair, including the empty strings
                    // from null arrays, falls through to 0.
                    if ((lamp_old == "0") && (cine_old == "00"))
                    {
                        type_x = 0;
                    }
                    else if ((lamp_old == "1") && (cine_old == "00"))
                    {
                        type_x = 1;
                    }
                    else if ((lamp_old == "0") && (cine_old == "01"))
                    {
                        type_x = 2;
                    }
                    else if ((lamp_old == "1") && (cine_old == "01"))
                    {
                        type_x = 3;
                    }
                    else
                    {
                        // The fallback shares table 0 with the "0" and "00" case. An unrecognised
                        // lamp or filter setting is therefore corrected as if it were lamp "0"
                        // with filter "00".
                        type_x = 0;
                    }
                    // Compatible mode must be active before the M2 writes. A non-DO process_type
                    // after the switch aborts the stage before anything is written.
                    Program.mainCtrl.setToCompatible();	// Control Calc value
                    // By this point lampPower and cineFilter may already be the blank arrays
                    // allocated above. This return leaves them in adjParam as they are, adds
                    // nothing to cntStep and skips the gamma stage and close.
                    if (Program.mainCtrl.process_type != ProcessType.DO)
                    {
                        return;
                    }
                    // sendN_Comp comes after the mode switch and the process_type check, the same
                    // order of switch then sendN_Comp that the burn-in and gamma stages use.
                    Program.mainCtrl.sendN_Comp();
                    int size_x = 0;
                    // An NX5 runs only combinations 0 to 7, and all of those keep cineFilter[1] at
                    // 0x30. The second half of each table, where cineFilter[1] is 0x31, is written
                    // only for other projector types. 0x10 is 16.
                    if (Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                    {
                        size_x = 8;
                    }
                    else
                    {
                        size_x = 0x10;
                    }
                    // The loop index picks one combination. Index / 4 gives the lamp and filter
                    // pair in the same order as type_x: 0 is lamp 0x30 with filter 0x30, 1 is
                    // 0x31/0x30, 2 is 0x30/0x31 and 3 is 0x31/0x31. Index % 4 picks the aperture
                    // pattern. Remainder 0 sets all four aperture bytes to 0x30. Remainders 1 to 3
                    // set bytes 0 to 2 to 70 and byte 3 to 0x43, 0x38 or 0x34. For example, index
                    // 9 is lamp 0x30, filter 0x31, aperture 70, 70, 70, 0x43.
                    for (int lamp = 0; lamp < size_x; lamp++)
                    {
                        // The four tables share that index layout and differ only in their
                        // matrices. In each table the identity matrix sits at index 4 * type_x,
                        // the combination that matches the lamp and filter setting that selected
                        // the table. That combination is written with its measurements unchanged.
                        if (type_x == 0)
                        {
                            // Every case sets the same six bytes and all nine entries of m.
                            // Nothing from the previous combination carries into the next one,
                            // apart from cineFilter[0], which no case touches.
                            switch (lamp)
                            {
                                case 0:
                                    // 0x30 and 0x31 are the byte values of the ASCII digits "0"
                                    // and "1", the same bytes the lamp_old and cine_old checks
                                    // decode. After this write lampPower reads as "0".
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    // lensAperture must already hold at least four bytes, because
                                    // it is neither checked for null nor allocated in this method.
                                    // Its earlier bytes are overwritten here with no copy kept,
                                    // and only the aperture_before step at the end of the method
                                    // assigns lensAperture again.
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    // This is the identity matrix, so the mixing loop passes each
                                    // point through unchanged. For example, X = 2, Y = 3, Z = 4
                                    // gives a new X of 2*1 + 3*0 + 4*0 = 2.
                                    m[0] = 1.0;
                                    m[1] = 0.0;
                                    m[2] = 0.0;
                                    m[3] = 0.0;
                                    m[4] = 1.0;
                                    m[5] = 0.0;
                                    m[6] = 0.0;
                                    m[7] = 0.0;
                                    m[8] = 1.0;
                                    break;

                                case 1:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    // Worked mixing for this matrix with X = 1, Y = 0, Z = 0: the
                                    // new X is 1*1.012 + 0*(-0.003) + 0*(-0.005) = 1.012, the new
                                    // Y is 1*0.01 = 0.01 and the new Z is 1*0.001 = 0.001. So
                                    // m[0..2] is what a pure X input turns into.
                                    m[0] = 1.012;
                                    m[1] = 0.01;
                                    m[2] = 0.001;
                                    m[3] = -0.003;
                                    m[4] = 0.993;
                                    // -0.0 is negative zero. In the products and sums below it
                                    // acts as 0, so this entry adds nothing to the mixed values.
                                    m[5] = -0.0;
                                    m[6] = -0.005;
                                    m[7] = -0.002;
                                    m[8] = 0.983;
                                    break;

                                case 2:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.04;
                                    m[1] = 0.03;
                                    m[2] = 0.002;
                                    m[3] = -0.013;
                                    m[4] = 0.979;
                                    m[5] = -0.001;
                                    m[6] = -0.013;
                                    m[7] = -0.005;
                                    m[8] = 0.966;
                                    break;

                                case 3:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.06;
                                    m[1] = 0.046;
                                    m[2] = 0.002;
                                    m[3] = -0.022;
                                    m[4] = 0.968;
                                    m[5] = -0.002;
                                    m[6] = -0.017;
                                    m[7] = -0.008;
                                    m[8] = 0.956;
                                    break;

                                case 4:
                                    // From index 4 the lamp byte changes to 0x31 while the filter
                                    // byte stays 0x30. The aperture pattern starts again at all
                                    // 0x30.
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 1.118;
                                    m[1] = 0.063;
                                    m[2] = -0.001;
                                    m[3] = -0.07;
                                    m[4] = 0.954;
                                    m[5] = 0.004;
                                    m[6] = -0.022;
                                    m[7] = -0.007;
                                    m[8] = 0.973;
                                    break;

                                case 5:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.126;
                                    m[1] = 0.071;
                                    m[2] = -0.001;
                                    m[3] = -0.071;
                                    m[4] = 0.949;
                                    m[5] = 0.003;
                                    m[6] = -0.027;
                                    m[7] = 0.009;
                                    m[8] = 0.953;
                                    break;

                                case 6:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.147;
                                    m[1] = 0.088;
                                    m[2] = 0.0;
                                    m[3] = -0.078;
                                    m[4] = 0.937;
                                    m[5] = 0.002;
                                    m[6] = -0.034;
                                    m[7] = -0.012;
                                    m[8] = 0.937;
                                    break;

                                case 7:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.176;
                                    m[1] = 0.109;
                                    m[2] = 0.002;
                                    m[3] = -0.092;
                                    m[4] = 0.922;
                                    m[5] = 0.002;
                                    m[6] = -0.04;
                                    m[7] = -0.015;
                                    m[8] = 0.927;
                                    break;

                                case 8:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    // From index 8 the filter byte becomes 0x31 and the lamp byte
                                    // goes back to 0x30. This half of the table is reached only
                                    // when size_x is 16.
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 1.33;
                                    m[1] = 0.124;
                                    m[2] = 0.016;
                                    m[3] = -0.244;
                                    m[4] = 0.901;
                                    m[5] = -0.028;
                                    m[6] = -0.001;
                                    m[7] = -0.002;
                                    m[8] = 1.249;
                                    break;

                                case 9:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.36;
                                    m[1] = 0.143;
                                    m[2] = 0.018;
                                    m[3] = -0.259;
                                    m[4] = 0.887;
                                    m[5] = -0.029;
                                    m[6] = -0.008;
                                    m[7] = -0.005;
                                    m[8] = 1.234;
                                    break;

                                case 10:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.399;
                                    m[1] = 0.17;
                                    m[2] = 0.019;
                                    m[3] = -0.28;
                                    m[4] = 0.868;
                                    m[5] = -0.031;
                                    m[6] = -0.014;
                                    m[7] = -0.008;
                                    m[8] = 1.234;
                                    break;

                                case 11:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.44;
                                    m[1] = 0.196;
                                    m[2] = 0.021;
                                    m[3] = -0.302;
                                    m[4] = 0.849;
                                    m[5] = -0.032;
                                    m[6] = -0.02;
                                    m[7] = -0.011;
                                    m[8] = 1.232;
                                    break;

                                case 12:
                                    // Indices 12 to 15 set both bytes to 0x31, the last of the
                                    // four lamp and filter pairs, with the same four aperture
                                    // patterns as before.
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 1.487;
                                    m[1] = 0.207;
                                    m[2] = 0.016;
                                    m[3] = -0.334;
                                    m[4] = 0.839;
                                    m[5] = -0.026;
                                    m[6] = -0.03;
                                    m[7] = -0.011;
                                    m[8] = 1.217;
                                    break;

                                case 13:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.507;
                                    m[1] = 0.222;
                                    m[2] = 0.017;
                                    m[3] = -0.343;
                                    m[4] = 0.829;
                                    m[5] = -0.027;
                                    m[6] = -0.035;
                                    m[7] = -0.013;
                                    m[8] = 1.204;
                                    break;

                                case 14:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.551;
                                    m[1] = 0.251;
                                    m[2] = 0.02;
                                    m[3] = -0.366;
                                    m[4] = 0.808;
                                    m[5] = -0.029;
                                    m[6] = -0.042;
                                    m[7] = -0.017;
                                    m[8] = 1.2;
                                    break;

                                case 15:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.589;
                                    m[1] = 0.276;
                                    m[2] = 0.022;
                                    m[3] = -0.386;
                                    m[4] = 0.79;
                                    m[5] = -0.031;
                                    m[6] = -0.048;
                                    m[7] = -0.02;
                                    m[8] = 1.2;
                                    break;
                            }
                        }
                        else if (type_x == 1)
                        {
                            // This is the table for lamp "1" with filter "00". Its identity entry
                            // is at index 4, where the lamp byte is 0x31 and the filter byte 0x30,
                            // matching the setting that selected it.
                            switch (lamp)
                            {
                                case 0:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 0.891;
                                    m[1] = -0.059;
                                    m[2] = 0.001;
                                    m[3] = 0.066;
                                    m[4] = 1.044;
                                    m[5] = -0.004;
                                    m[6] = 0.021;
                                    m[7] = 0.006;
                                    m[8] = 1.028;
                                    break;

                                case 1:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 0.902;
                                    m[1] = -0.049;
                                    m[2] = 0.002;
                                    m[3] = 0.063;
                                    m[4] = 1.038;
                                    m[5] = -0.004;
                                    m[6] = 0.016;
                                    m[7] = 0.004;
                                    m[8] = 1.011;
                                    break;

                                case 2:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 0.927;
                                    m[1] = -0.03;
                                    m[2] = 0.003;
                                    m[3] = 0.054;
                                    m[4] = 1.025;
                                    m[5] = -0.005;
                                    m[6] = 0.009;
                                    m[7] = 0.001;
                                    m[8] = 0.993;
                                    break;

                                case 3:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 0.945;
                                    m[1] = -0.016;
                                    m[2] = 0.004;
                                    m[3] = 0.046;
                                    m[4] = 1.014;
                                    m[5] = -0.005;
                                    m[6] = 0.004;
                                    m[7] = -0.001;
                                    m[8] = 0.983;
                                    break;

                                case 4:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    // This entry is the identity because index 4 reproduces the
                                    // setting that selected table 1. It is the counterpart of
                                    // index 0 in table 0.
                                    m[0] = 1.0;
                                    m[1] = 0.0;
                                    m[2] = 0.0;
                                    m[3] = 0.0;
                                    m[4] = 1.0;
                                    m[5] = 0.0;
                                    m[6] = 0.0;
                                    m[7] = 0.0;
                                    m[8] = 1.0;
                                    break;

                                case 5:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.007;
                                    m[1] = 0.007;
                                    m[2] = 0.0;
                                    m[3] = -0.0;
                                    m[4] = 0.995;
                                    m[5] = -0.0;
                                    m[6] = -0.005;
                                    m[7] = -0.002;
                                    m[8] = 0.98;
                                    break;

                                case 6:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.026;
                                    m[1] = 0.023;
                                    m[2] = 0.001;
                                    m[3] = -0.006;
                                    m[4] = 0.984;
                                    m[5] = -0.001;
                                    m[6] = -0.011;
                                    m[7] = -0.005;
                                    m[8] = 0.964;
                                    break;

                                case 7:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.053;
                                    m[1] = 0.043;
                                    m[2] = 0.003;
                                    m[3] = -0.018;
                                    m[4] = 0.97;
                                    m[5] = -0.001;
                                    m[6] = -0.017;
                                    m[7] = -0.008;
                                    m[8] = 0.953;
                                    break;

                                case 8:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 1.2;
                                    m[1] = 0.058;
                                    m[2] = 0.018;
                                    m[3] = -0.168;
                                    m[4] = 0.948;
                                    m[5] = -0.033;
                                    m[6] = 0.026;
                                    m[7] = 0.006;
                                    m[8] = 1.285;
                                    break;

                                case 9:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.227;
                                    m[1] = 0.076;
                                    m[2] = 0.019;
                                    m[3] = -0.181;
                                    m[4] = 0.935;
                                    m[5] = -0.034;
                                    m[6] = 0.019;
                                    m[7] = 0.004;
                                    m[8] = 1.269;
                                    break;

                                case 10:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.264;
                                    m[1] = 0.101;
                                    m[2] = 0.02;
                                    m[3] = -0.201;
                                    m[4] = 0.917;
                                    m[5] = -0.036;
                                    m[6] = 0.014;
                                    m[7] = 0.001;
                                    m[8] = 1.27;
                                    break;

                                case 11:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.301;
                                    m[1] = 0.125;
                                    m[2] = 0.022;
                                    m[3] = -0.221;
                                    m[4] = 0.899;
                                    m[5] = -0.037;
                                    m[6] = 0.008;
                                    m[7] = -0.002;
                                    m[8] = 1.268;
                                    break;

                                case 12:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 1.345;
                                    m[1] = 0.135;
                                    m[2] = 0.018;
                                    m[3] = -0.251;
                                    m[4] = 0.89;
                                    m[5] = -0.031;
                                    m[6] = -0.002;
                                    m[7] = -0.001;
                                    m[8] = 1.252;
                                    break;

                                case 13:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.363;
                                    m[1] = 0.149;
                                    m[2] = 0.019;
                                    m[3] = -0.259;
                                    m[4] = 0.88;
                                    m[5] = -0.031;
                                    m[6] = -0.006;
                                    m[7] = -0.004;
                                    m[8] = 1.239;
                                    break;

                                case 14:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.404;
                                    m[1] = 0.177;
                                    m[2] = 0.021;
                                    m[3] = -0.28;
                                    m[4] = 0.86;
                                    m[5] = -0.034;
                                    m[6] = -0.013;
                                    m[7] = -0.007;
                                    m[8] = 1.235;
                                    break;

                                case 15:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.439;
                                    m[1] = 0.2;
                                    m[2] = 0.023;
                                    m[3] = -0.299;
                                    m[4] = 0.843;
                                    m[5] = -0.035;
                                    m[6] = -0.018;
                                    m[7] = -0.01;
                                    m[8] = 1.235;
                                    break;
                            }
                        }
                        else if (type_x == 2)
                        {
                            // This is the table for lamp "0" with filter "01", and its identity
                            // entry is at index 8.
                            switch (lamp)
                            {
                                case 0:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 0.735;
                                    m[1] = -0.1;
                                    m[2] = -0.012;
                                    m[3] = 0.198;
                                    m[4] = 1.083;
                                    m[5] = 0.022;
                                    m[6] = 0.0;
                                    m[7] = 0.001;
                                    m[8] = 0.801;
                                    break;

                                case 1:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 0.745;
                                    m[1] = -0.091;
                                    m[2] = -0.011;
                                    m[3] = 0.197;
                                    m[4] = 1.078;
                                    m[5] = 0.021;
                                    m[6] = -0.004;
                                    m[7] = -0.0;
                                    m[8] = 0.787;
                                    break;

                                case 2:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 0.766;
                                    m[1] = -0.075;
                                    m[2] = -0.01;
                                    m[3] = 0.191;
                                    m[4] = 1.067;
                                    m[5] = 0.02;
                                    m[6] = -0.01;
                                    m[7] = -0.003;
                                    m[8] = 0.773;
                                    break;

                                case 3:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 0.782;
                                    m[1] = -0.062;
                                    m[2] = -0.009;
                                    m[3] = 0.186;
                                    m[4] = 1.058;
                                    m[5] = 0.02;
                                    m[6] = -0.014;
                                    m[7] = -0.005;
                                    m[8] = 0.765;
                                    break;

                                case 4:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 0.829;
                                    m[1] = -0.049;
                                    m[2] = -0.013;
                                    m[3] = 0.145;
                                    m[4] = 1.045;
                                    m[5] = 0.025;
                                    m[6] = -0.018;
                                    m[7] = -0.004;
                                    m[8] = 0.779;
                                    break;

                                case 5:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 0.835;
                                    m[1] = -0.042;
                                    m[2] = -0.012;
                                    m[3] = 0.146;
                                    m[4] = 1.041;
                                    m[5] = 0.024;
                                    m[6] = -0.021;
                                    m[7] = -0.006;
                                    m[8] = 0.764;
                                    break;

                                case 6:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 0.852;
                                    m[1] = -0.029;
                                    m[2] = -0.011;
                                    m[3] = 0.142;
                                    m[4] = 1.032;
                                    m[5] = 0.023;
                                    m[6] = -0.027;
                                    m[7] = -0.008;
                                    m[8] = 0.751;
                                    break;

                                case 7:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 0.875;
                                    m[1] = -0.011;
                                    m[2] = -0.01;
                                    m[3] = 0.133;
                                    m[4] = 1.02;
                                    m[5] = 0.023;
                                    m[6] = -0.032;
                                    m[7] = -0.011;
                                    m[8] = 0.743;
                                    break;

                                case 8:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    // Index 8 is lamp 0x30 with filter 0x31, the setting that
                                    // selected table 2, so its measurements pass through
                                    // unchanged. Because an NX5 stops at index 7, an NX5 on this
                                    // table writes no identity combination.
                                    m[0] = 1.0;
                                    m[1] = 0.0;
                                    m[2] = 0.0;
                                    m[3] = 0.0;
                                    m[4] = 1.0;
                                    m[5] = 0.0;
                                    m[6] = 0.0;
                                    m[7] = 0.0;
                                    m[8] = 1.0;
                                    break;

                                case 9:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.023;
                                    m[1] = 0.016;
                                    m[2] = 0.001;
                                    m[3] = -0.011;
                                    m[4] = 0.989;
                                    m[5] = -0.001;
                                    m[6] = -0.006;
                                    m[7] = -0.002;
                                    m[8] = 0.988;
                                    break;

                                case 10:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.055;
                                    m[1] = 0.037;
                                    m[2] = 0.002;
                                    m[3] = -0.026;
                                    m[4] = 0.974;
                                    m[5] = -0.003;
                                    m[6] = -0.011;
                                    m[7] = -0.005;
                                    m[8] = 0.988;
                                    break;

                                case 11:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.087;
                                    m[1] = 0.058;
                                    m[2] = 0.004;
                                    m[3] = -0.041;
                                    m[4] = 0.958;
                                    m[5] = -0.004;
                                    m[6] = -0.016;
                                    m[7] = -0.008;
                                    m[8] = 0.986;
                                    break;

                                case 12:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 1.125;
                                    m[1] = 0.068;
                                    m[2] = 0.0;
                                    m[3] = -0.067;
                                    m[4] = 0.95;
                                    m[5] = 0.002;
                                    m[6] = -0.024;
                                    m[7] = -0.007;
                                    m[8] = 0.974;
                                    break;

                                case 13:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.141;
                                    m[1] = 0.079;
                                    m[2] = 0.001;
                                    m[3] = -0.073;
                                    m[4] = 0.942;
                                    m[5] = 0.001;
                                    m[6] = -0.028;
                                    m[7] = -0.009;
                                    m[8] = 0.964;
                                    break;

                                case 14:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.176;
                                    m[1] = 0.103;
                                    m[2] = 0.003;
                                    m[3] = -0.089;
                                    m[4] = 0.925;
                                    m[5] = -0.001;
                                    m[6] = -0.034;
                                    m[7] = -0.012;
                                    m[8] = 0.961;
                                    break;

                                case 15:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.206;
                                    m[1] = 0.124;
                                    m[2] = 0.005;
                                    m[3] = -0.104;
                                    m[4] = 0.91;
                                    m[5] = -0.003;
                                    m[6] = -0.038;
                                    m[7] = -0.015;
                                    m[8] = 0.961;
                                    break;
                            }
                        }
                        else if (type_x == 3)
                        {
                            // This is the table for lamp "1" with filter "01", and its identity
                            // entry is at index 12.
                            switch (lamp)
                            {
                                case 0:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 0.638;
                                    m[1] = -0.157;
                                    m[2] = -0.012;
                                    m[3] = 0.254;
                                    m[4] = 1.129;
                                    m[5] = 0.021;
                                    m[6] = 0.018;
                                    m[7] = 0.006;
                                    m[8] = 0.822;
                                    break;

                                case 1:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 0.646;
                                    m[1] = -0.149;
                                    m[2] = -0.011;
                                    m[3] = 0.253;
                                    m[4] = 1.124;
                                    m[5] = 0.02;
                                    m[6] = 0.014;
                                    m[7] = 0.004;
                                    m[8] = 0.808;
                                    break;

                                case 2:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 0.665;
                                    m[1] = -0.134;
                                    m[2] = -0.01;
                                    m[3] = 0.248;
                                    m[4] = 1.114;
                                    m[5] = 0.019;
                                    m[6] = 0.008;
                                    m[7] = 0.002;
                                    m[8] = 0.794;
                                    break;

                                case 3:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 0.679;
                                    m[1] = -0.122;
                                    m[2] = -0.01;
                                    m[3] = 0.243;
                                    m[4] = 1.105;
                                    m[5] = 0.019;
                                    m[6] = 0.004;
                                    m[7] = -0.0;
                                    m[8] = 0.786;
                                    break;

                                case 4:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 0.724;
                                    m[1] = -0.109;
                                    m[2] = -0.013;
                                    m[3] = 0.204;
                                    m[4] = 1.093;
                                    m[5] = 0.024;
                                    m[6] = 0.001;
                                    m[7] = 0.001;
                                    m[8] = 0.799;
                                    break;

                                case 5:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 0.729;
                                    m[1] = -0.104;
                                    m[2] = -0.012;
                                    m[3] = 0.205;
                                    m[4] = 1.089;
                                    m[5] = 0.023;
                                    m[6] = -0.003;
                                    m[7] = -0.0;
                                    m[8] = 0.784;
                                    break;

                                case 6:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 0.744;
                                    m[1] = -0.091;
                                    m[2] = -0.011;
                                    m[3] = 0.202;
                                    m[4] = 1.081;
                                    m[5] = 0.022;
                                    m[6] = -0.008;
                                    m[7] = -0.003;
                                    m[8] = 0.77;
                                    break;

                                case 7:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 0.765;
                                    m[1] = -0.075;
                                    m[2] = -0.01;
                                    m[3] = 0.194;
                                    m[4] = 1.069;
                                    m[5] = 0.022;
                                    m[6] = -0.012;
                                    m[7] = -0.005;
                                    m[8] = 0.762;
                                    break;

                                case 8:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    m[0] = 0.885;
                                    m[1] = -0.063;
                                    m[2] = -0.0;
                                    m[3] = 0.062;
                                    m[4] = 1.048;
                                    m[5] = -0.002;
                                    m[6] = 0.022;
                                    m[7] = 0.006;
                                    m[8] = 1.027;
                                    break;

                                case 9:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 0.907;
                                    m[1] = -0.048;
                                    m[2] = 0.001;
                                    m[3] = 0.053;
                                    m[4] = 1.038;
                                    m[5] = -0.003;
                                    m[6] = 0.016;
                                    m[7] = 0.004;
                                    m[8] = 1.014;
                                    break;

                                case 10:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 0.935;
                                    m[1] = -0.028;
                                    m[2] = 0.002;
                                    m[3] = 0.039;
                                    m[4] = 1.023;
                                    m[5] = -0.005;
                                    m[6] = 0.012;
                                    m[7] = 0.002;
                                    m[8] = 1.014;
                                    break;

                                case 11:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x30;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 0.964;
                                    m[1] = -0.009;
                                    m[2] = 0.004;
                                    m[3] = 0.024;
                                    m[4] = 1.008;
                                    m[5] = -0.006;
                                    m[6] = 0.008;
                                    m[7] = -0.001;
                                    m[8] = 1.012;
                                    break;

                                case 12:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 0x30;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x30;
                                    // Index 12 is the identity for table 3. Like the identity at
                                    // index 8 in table 2, it lies in the half of the table that an
                                    // NX5 never runs.
                                    m[0] = 1.0;
                                    m[1] = 0.0;
                                    m[2] = 0.0;
                                    m[3] = 0.0;
                                    m[4] = 1.0;
                                    m[5] = 0.0;
                                    m[6] = 0.0;
                                    m[7] = 0.0;
                                    m[8] = 1.0;
                                    break;

                                case 13:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x43;
                                    m[0] = 1.014;
                                    m[1] = 0.011;
                                    m[2] = 0.001;
                                    m[3] = -0.006;
                                    m[4] = 0.992;
                                    m[5] = -0.001;
                                    m[6] = -0.004;
                                    m[7] = -0.002;
                                    m[8] = 0.99;
                                    break;

                                case 14:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x38;
                                    m[0] = 1.046;
                                    m[1] = 0.033;
                                    m[2] = 0.003;
                                    m[3] = -0.02;
                                    m[4] = 0.976;
                                    m[5] = -0.003;
                                    m[6] = -0.009;
                                    m[7] = -0.005;
                                    m[8] = 0.986;
                                    break;

                                case 15:
                                    Program.mainCtrl.adjParam.lampPower[0] = 0x31;
                                    Program.mainCtrl.adjParam.cineFilter[1] = 0x31;
                                    Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                    Program.mainCtrl.adjParam.lensAperture[3] = 0x34;
                                    m[0] = 1.073;
                                    m[1] = 0.052;
                                    m[2] = 0.005;
                                    m[3] = -0.034;
                                    m[4] = 0.962;
                                    m[5] = -0.004;
                                    m[6] = -0.013;
                                    m[7] = -0.007;
                                    m[8] = 0.987;
                                    break;
                            }
                        }
                        // The mixing treats each point as a row vector [X Y Z] multiplied by the 3
                        // by 3 matrix m. Output column rgb uses m[rgb], m[rgb + 3] and m[rgb + 6];
                        // rgb 0 writes the new X, 1 the new Y and 2 the new Z. For example, with
                        // table 0 index 2 and X = Y = Z = 1, the new X is 1.04 - 0.013 - 0.013 =
                        // 1.014.
                        for (int rgb = 0; rgb < 3; rgb++)
                        {
                            // Only entries 1 to 3 are transformed. Entry 0 of each measureVal
                            // array keeps its value from entry through every combination.
                            for (int num = 1; num < 4; num++)
                            {
                                // Reading from target_* rather than measureVal_C* is needed
                                // because measureVal_CX[num] is overwritten on the rgb 0 pass. The
                                // rgb 1 and 2 passes still need the original X for the same point.
                                double value1 = target_x[num] * m[rgb];
                                double value2 = target_y[num] * m[rgb + 3];
                                double value3 = target_z[num] * m[rgb + 6];
                                if (rgb == 0)
                                {
                                    Program.mainCtrl.measureVal_CX[num] = ((value1 + value2) + value3);
                                }
                                else if (rgb == 1)
                                {
                                    Program.mainCtrl.measureVal_CY[num] = ((value1 + value2) + value3);
                                }
                                else if (rgb == 2)
                                {
                                    Program.mainCtrl.measureVal_CZ[num] = ((value1 + value2) + value3);
                                }
                            }
                        }
                        // makeM2Data is called only after this combination's measurements and
                        // lamp, filter and aperture bytes are all in place. The ROM write follows
                        // it, once per combination.
                        Program.mainCtrl.makeM2Data();
                        // The lock covers only the ROM write. showMessage, the counter and the
                        // next combination's setup all run outside it.
                        lock (this.syncObject)
                        {
                            Program.mainCtrl.writeM2ToSPIROM_RtA();	// update write on
                        }
                        base.Invoke(show);
                        // This adds one step per combination: 8 on an NX5 and 16 otherwise.
                        cntStep++;
                    }
                    // Mode goes back to CEDIA after the last combination. A non-DO process_type
                    // here returns before the originals below are put back.
                    Program.mainCtrl.setToCEDIA();	//Dicom
                    if (Program.mainCtrl.process_type != ProcessType.DO)
                    {
                        return;
                    }
                    // All four entries are restored from the copies, including entry 0, which the
                    // loop never changed.
                    for (int num = 0; num < 4; num++)
                    {
                        Program.mainCtrl.measureVal_CX[num] = target_x[num];
                        Program.mainCtrl.measureVal_CY[num] = target_y[num];
                        Program.mainCtrl.measureVal_CZ[num] = target_z[num];
                    }
                    // The saved copies are assigned back to adjParam.
                    Program.mainCtrl.adjParam.lampPower = lampPowerByte;
                    Program.mainCtrl.adjParam.cineFilter = cineFilterByte;
                    // The reset flag is cleared here, after the copy-back, on the corrected
                    // branch, and after the single write on the plain branch. The early returns
                    // above leave it unchanged.
                    Program.mainCtrl.spi_m2data_reset_flag = false;
                    // This final step makes the corrected branch count size_x + 1: 9 on an NX5 and
                    // 17 otherwise.
                    cntStep++;
                }
                else
                {
                    // On the plain branch there is one writeM2ToSPIROM under the lock. There is no
                    // mode switch, no makeM2Data call and no change to the measurements, and the
                    // branch counts as a single step.
                    lock (this.syncObject)
                    {
                        Program.mainCtrl.writeM2ToSPIROM();		//update write on
                    }
                    base.Invoke(show);
                    Program.mainCtrl.spi_m2data_reset_flag = false;
                    cntStep++;
                }
            }
            else
            {
                // Skipping colour adds one step, the same as the plain branch but not the 9 or 17
                // of the corrected branch. Final totals therefore differ between those paths.
                cntStep++;
            }

            //Gamma
            if (Program.mainCtrl.swGamma)
            {
                // Gamma uses the same order as burn-in: compatible mode, showMessage, sendN_Comp,
                // the writes, then CEDIA. It goes straight on to sendN_Comp without reading
                // process_type after the switch.
                Program.mainCtrl.setToCompatible();	//needed
                base.Invoke(show);
                Program.mainCtrl.sendN_Comp();
                // Three channels times 32 entries gives 96 writes. Each write is followed by
                // showMessage, one step and a 20 ms sleep, so this stage spends at least 1.92 s
                // sleeping.
                for (int rgb = 0; rgb < 3; rgb++)
                {
                    // num is a ushort, so the increment is cast back, because ushort plus int
                    // yields int in C#. The loop covers entries 0 to 31 of the channel.
                    for (ushort num = 0; num < 32; num = (ushort)(num + 1))
                    {
                        lock (this.syncObject)
                        {
                            // okEachP1Write keeps only the result of the last entry written.
                            okEachP1Write = Program.mainCtrl.writeEachP1ToSPIROM(rgb, num, false);
                        }
                        base.Invoke(show);
                        cntStep++;
                        System.Threading.Thread.Sleep(20);
                    }
                }
                // CEDIA is set once after all 96 writes, not after each channel.
                Program.mainCtrl.setToCEDIA();	//dicom
                base.Invoke(show);
            }
            else
            {
                // When gamma is skipped, okEachP1Write is set to true.
                okEachP1Write = true;
                // 0x60 is 96, the step count of the gamma loop above. Skipping gamma therefore
                // leaves the final cntStep the same as a run that wrote it.
                cntStep += 0x60;
            }

            //complete
            if (Program.mainCtrl.aperture_before != null)
            {
                // A saved aperture is written back with code 5 (lens aperture) and then cleared,
                // so it is restored only once.
                Program.mainCtrl.adjParam.lensAperture = Program.mainCtrl.aperture_before;
                // setPctAdjParam is called once lensAperture already holds the saved array. This
                // assignment also replaces any aperture bytes the corrected colour loop left in
                // adjParam.
                Program.mainCtrl.setPctAdjParam(5);
                Program.mainCtrl.aperture_before = null;
            }
            // close is invoked only here, so formClose runs only on the path that reaches the end
            // of the method.
            base.Invoke(close);
        }
        #endregion

    }
}
