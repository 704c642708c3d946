/*
 * Writes and reads blocks of 16-bit words kept in the shared arrays dataM0, dataM1, dataM2 and
 * dataM2_backup, and steps through a fixed table of calibration pattern levels. writeMatrixToSAX
 * and readMatrixFromSAX choose a routine by Program.mainCtrl.PJ_Type: one model group uses base
 * addresses 0x34, 0x37 and 0x40, another splits each word into two bytes sent through setD01, and
 * any other type uses 0x24, 0x27 and 0x30. A transfer calls setToCompatible, stops unless
 * process_type is still DO, calls sendN_Comp, moves one register per step inside a bounded retry
 * loop, and finishes with setToCEDIA. After each send the code polls rcv_flag until it clears,
 * then reads rcv_status, returnCode, rcvData and rcvLength, and leaves the outcome in error_code
 * and process_type (DO, TOP, CLOSE or RE_BOOT) for the caller.
 */
using System.Text;
using System.Net.Sockets;
using System.Threading;
using Network_Library;
using static Network_Library.CmdProc;
namespace AppCtrl
{
    public partial class AppControl
    {
        #region "cebtrol method"
        /// <summary>
        /// Shows the pattern for one calibration step and returns the number tied to that step.
        /// Steps 0 to 5 set one or two of the three levels to 0xFFF and the rest to 0. Step 6 sets
        /// all three to 0. Steps 7 to 13 climb in equal 0x200 steps; for example, step 9 sets 0x600
        /// (1536) on all three. Step 14 sets 0xFFF on all three. The return value is 2 for most
        /// steps, 4 for steps 6 and 7, and 3 for steps 8 and 9.
        /// </summary>
        public double logCalib(int step)
        {
            //ブラック完全無点灯
            switch (step)
            {
                case 0:
                    setSaxPatternLevel(0xFFF, 0, 0);
                    // process_type is checked only after the level call. If it is anything other
                    // than DO, the step returns 0 in place of its table value, so a return of 0
                    // marks a step that did not finish with process_type at DO.
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 1:
                    setSaxPatternLevel(0, 0xFFF, 0);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 2:
                    setSaxPatternLevel(0, 0, 0xFFF);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 3:
                    setSaxPatternLevel(0, 0xFFF, 0xFFF);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 4:
                    setSaxPatternLevel(0xFFF, 0, 0xFFF);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 5:
                    setSaxPatternLevel(0xFFF, 0xFFF, 0);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                // All-zero levels on every channel. This step and the first grey step (0x200)
                // return 4, the largest value in the table.
                case 6:
                    setSaxPatternLevel(0, 0, 0);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 4;
                case 7:
                    setSaxPatternLevel(0x200, 0x200, 0x200); // 512
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 4;
                // The grey ramp rises by 0x200 per step. 0x400 and 0x600 return 3, and 0x800
                // through 0xFFF return 2.
                case 8:
                    setSaxPatternLevel(0x400, 0x400, 0x400); // 1024
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 3;
                case 9:
                    setSaxPatternLevel(0x600, 0x600, 0x600); // 1536
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 3;
                case 10:
                    setSaxPatternLevel(0x800, 0x800, 0x800); // 2048
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 11:
                    setSaxPatternLevel(0xA00, 0xA00, 0xA00); // 2560
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 12:
                    setSaxPatternLevel(0xC00, 0xC00, 0xC00); // 3072
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 13:
                    setSaxPatternLevel(0xE00, 0xE00, 0xE00); // 3584
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 14:
                    // 0xFFF is the top of the 12-bit range used throughout. It is not 0x1000,
                    // which would be the next step of the 0x200 ramp.
                    setSaxPatternLevel(0xFFF, 0xFFF, 0xFFF);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                // A step outside 0 to 14 sends no pattern and skips the process_type check. It
                // always returns 4, never 0, even when process_type is not DO.
                default:
                    return 4;

            }
        }

        /// <summary>
        /// Uses the same step table and return values as logCalib, but each level is set through
        /// setSaxPatternLevel_leo3. The two tables must be changed together to keep the step
        /// meaning the same for both paths.
        /// </summary>
        public double logCalib_leo3(int step)
        {
            //ブラック完全無点灯
            switch (step)
            {
                case 0:
                    setSaxPatternLevel_leo3(0xFFF, 0, 0);
                    // As in logCalib, a process_type other than DO after the level call turns the
                    // step's value into 0.
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 1:
                    setSaxPatternLevel_leo3(0, 0xFFF, 0);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 2:
                    setSaxPatternLevel_leo3(0, 0, 0xFFF);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 3:
                    setSaxPatternLevel_leo3(0, 0xFFF, 0xFFF);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 4:
                    setSaxPatternLevel_leo3(0xFFF, 0, 0xFFF);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 5:
                    setSaxPatternLevel_leo3(0xFFF, 0xFFF, 0);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 6:
                    setSaxPatternLevel_leo3(0, 0, 0);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 4;
                case 7:
                    setSaxPatternLevel_leo3(0x200, 0x200, 0x200); // 512
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 4;
                case 8:
                    setSaxPatternLevel_leo3(0x400, 0x400, 0x400); // 1024
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 3;
                case 9:
                    setSaxPatternLevel_leo3(0x600, 0x600, 0x600); // 1536
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 3;
                case 10:
                    setSaxPatternLevel_leo3(0x800, 0x800, 0x800); // 2048
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 11:
                    setSaxPatternLevel_leo3(0xA00, 0xA00, 0xA00); // 2560
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 12:
                    setSaxPatternLevel_leo3(0xC00, 0xC00, 0xC00); // 3072
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 13:
                    setSaxPatternLevel_leo3(0xE00, 0xE00, 0xE00); // 3584
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                case 14:
                    setSaxPatternLevel_leo3(0xFFF, 0xFFF, 0xFFF);
                    if (process_type != ProcessType.DO)
                        return 0;
                    return 2;
                // Out-of-range steps send nothing and return 4, as in logCalib.
                default:
                    return 4;

            }
        }
        /// <summary>
        /// Copies one block of words from the arrays to the projector's registers. type 0 sends 3
        /// words from dataM0. type 1 sends 9 words from dataM1. type 2 sends 9 words from dataM2,
        /// or from dataM2_backup when backup is true. On return, process_type is DO if every word
        /// was accepted; otherwise it holds the state set by the first step that gave up.
        /// </summary>
        public void writeMatrixToSAX(int type, bool backup)
        {
            // Picks the register layout by model. The ZEUS_Z1 and NX group, and the ZH, ZM, ZL and
            // ZP group, each have their own routine. Every other type falls through to the
            // 0x24/0x27/0x30 layout below.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == ProjectorType.NX9 || Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                writeMatrixToSAX_ZEUS(type, backup);
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM || Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                writeMatrixToSAX_LEO3(type, backup);
            else
            {
                // Compatible mode must be entered before sendN_Comp and the writes. If it leaves
                // process_type other than DO, nothing else is sent and setToCEDIA is not called.
                setToCompatible();
                if (process_type != ProcessType.DO)
                    return;
                Program.mainCtrl.sendN_Comp();

                bool result;
                int times = 0;
                // type 0 is three words. types 1 and 2, and any other value, are nine words each.
                switch (type)
                {
                    case 0:
                        times = 3;
                        break;
                    case 1:
                        times = 9;
                        break;
                    case 2:
                        times = 9;
                        break;
                    default:
                        times = 9;
                        break;
                }
                // i indexes both the source array and the address offset, so the source array
                // needs at least times entries.
                for (int i = 0; i < times; i++)
                {
                    ushort adrs, data;
                    switch (type)
                    {
                        case 0:
                            data = dataM0[i];
                            // Example: type 0 writes 0x24 to 0x26, type 1 writes 0x27 to 0x2F, and
                            // type 2 writes 0x30 to 0x38. The three blocks sit back to back in one
                            // address range.
                            adrs = (ushort)(0x24 + i);
                            break;
                        case 1:
                            data = dataM1[i];
                            adrs = (ushort)(0x27 + i);
                            break;
                        case 2:
                            // backup only changes the source array. The target addresses 0x30
                            // onward are the same for both.
                            if (backup)
                            {
                                data = dataM2_backup[i];
                            }
                            else
                            {
                                data = dataM2[i];
                            }
                            adrs = (ushort)(0x30 + i);
                            break;
                        default:
                            // Any type other than 0, 1 or 2 writes dataM2 to the type 2 addresses
                            // and ignores backup.
                            data = dataM2[i];
                            adrs = (ushort)(0x30 + i);
                            break;

                    }
                    // -1 matches none of the status cases below. If the wait ends with rcv_status
                    // still -1, the attempt is classed as NOT_RESPONSE. The reset happens once per
                    // register, not once per attempt.
                    rcv_status = -1;
                    // At most TRIALNUM attempts per register. A success forces the counter to
                    // TRIALNUM so the loop ends and the next register starts.
                    for (int j = 0; j < TRIALNUM; j++)
                    {
                        // The timer starts before the delay and the send, so the delay and the
                        // reply wait both fall inside its running time.
                        timeout_timer.Start();
                        // 受信データは 3キャリッジリターン(ODH) AD,AD,AD・・・ODH
                        Thread.Sleep(WAIT_TIME_CMP);
                        result = setC01(adrs, data);            //スペース[SP](20H) を除いた4文字

                        if (result)
                        {
                            // Polls rcv_flag every 10 ms. Nothing in this method clears the flag,
                            // so the wait depends on it being cleared elsewhere in the class.
                            while (true)
                            {
                                Thread.Sleep(10);
                                if (!rcv_flag)
                                    break;
                            }
                            // The timer is stopped after the wait, and also when the send fails.
                            // This keeps it from running on into the next attempt or register.
                            if (timeout_timer.Enabled)
                                timeout_timer.Stop();
                            switch (rcv_status)
                            {

                                // For a write, status 0 is treated as an empty reply and ends the
                                // session with CLOSE; only status 1 with a Normal_OK return code
                                // counts as accepted.
                                case 0x00:
                                    error_code = ErrorCode.NULL;
                                    break;
                                case 0x01:
                                    if (returnCode == ErrorParam.Normal_OK)
                                        error_code = ErrorCode.SUCCESS;
                                    else
                                        error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                                case 0x02:
                                    error_code = ErrorCode.TIMEOUT;
                                    break;
                                case 0x03:
                                    error_code = ErrorCode.DISCONNECT;
                                    break;
                                default:
                                    error_code = ErrorCode.NOT_RESPONSE;
                                    break;
                            }
                        }
                        else
                        {
                            if (timeout_timer.Enabled)
                                timeout_timer.Stop();
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }
                        // On success, process_type is set back to DO so that states from earlier
                        // failed attempts do not remain.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            j = TRIALNUM; process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // An error code from the projector is retried. Only on the last
                            // attempt does the method give up, set TOP, and skip the remaining
                            // registers and setToCEDIA.
                            if (j == TRIALNUM - 1)
                            { process_type = ProcessType.TOP; return; }
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            // A timeout is handled the same way as an error code: it is retried
                            // until the last attempt, then TOP.
                            if (j == TRIALNUM - 1)
                            { process_type = ProcessType.TOP; return; }
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {
                            // On disconnect, reconnection is tried up to CONNECT_TRIALNUM times in
                            // compatible mode, waiting WAIT_TIME after each try. If it succeeds,
                            // the loop moves on to the next attempt for the same register.
                            for (int r = 0; r < CONNECT_TRIALNUM; r++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork) { break; }
                            }
                            // If every reconnection try fails, the method sets RE_BOOT and ends
                            // the whole transfer.
                            if (!okNetWork)
                            { process_type = ProcessType.RE_BOOT; return; }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // No response first closes the existing connection and waits, then
                            // reconnects with the same bounded loop used for a disconnect.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int r = 0; r < CONNECT_TRIALNUM; r++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork) { break; }
                            }
                            if (!okNetWork)
                            { process_type = ProcessType.RE_BOOT; return; }
                        }
                        else if (error_code == ErrorCode.NULL)
                        { process_type = ProcessType.CLOSE; return; }
                        else if (error_code == ErrorCode.NOT_SETCOMMAND)
                        { process_type = ProcessType.TOP; return; }
                        else
                        { process_type = ProcessType.CLOSE; return; }
                    }
                }

                //入力３系統の行列値読込みの途中でプロジェクタ側の文字バッファがフル状態になってしまい
                //以降の通信ができなくなる問題を回避する為、入力のコンパチから抜けるコマンドを実行する
                setToCEDIA();
                if (process_type != ProcessType.DO)
                    return;

            }
        }
        /// <summary>
        /// Same flow as the default layout of writeMatrixToSAX, but for the ZEUS_Z1 and NX models,
        /// whose blocks start at 0x34, 0x37 and 0x40. Each word still goes through setC01 and the
        /// same retry, reconnect and process_type rules.
        /// </summary>
        public void writeMatrixToSAX_ZEUS(int type, bool backup)
        {
            // If compatible mode fails, the method returns before any write and before setToCEDIA.
            setToCompatible();
            if (process_type != ProcessType.DO)
                return;
            Program.mainCtrl.sendN_Comp();

            bool result;
            int times = 0;
            switch (type)
            {
                case 0:
                    times = 3;
                    break;
                case 1:
                    times = 9;
                    break;
                case 2:
                    times = 9;
                    break;
                default:
                    times = 9;
                    break;
            }
            for (int i = 0; i < times; i++)
            {
                ushort adrs, data;
                switch (type)
                {
                    case 0:
                        data = dataM0[i];
                        // Example: type 0 writes 0x34 to 0x36 and type 1 writes 0x37 to 0x3F.
                        adrs = (ushort)(0x34 + i);
                        break;
                    case 1:
                        data = dataM1[i];
                        adrs = (ushort)(0x37 + i);
                        break;
                    case 2:
                        if (backup)
                        {
                            data = dataM2_backup[i];
                        }
                        else
                        {
                            data = dataM2[i];
                        }
                        // type 2 writes 0x40 to 0x48. backup only selects dataM2_backup as the
                        // source.
                        adrs = (ushort)(0x40 + i);
                        break;
                    default:
                        data = dataM2[i];
                        adrs = (ushort)(0x40 + i);
                        break;

                }
                // Reset once per register. A status still at -1 after the wait counts as
                // NOT_RESPONSE.
                rcv_status = -1;
                for (int j = 0; j < TRIALNUM; j++)
                {
                    timeout_timer.Start();
                    // 受信データは 3キャリッジリターン(ODH) AD,AD,AD・・・ODH
                    Thread.Sleep(WAIT_TIME_CMP);
                    result = setC01(adrs, data);            //スペース[SP](20H) を除いた4文字

                    if (result)
                    {
                        // Waits in 10 ms steps until rcv_flag is cleared outside this method.
                        while (true)
                        {
                            Thread.Sleep(10);
                            if (!rcv_flag)
                                break;
                        }
                        if (timeout_timer.Enabled)
                            timeout_timer.Stop();
                        // For this write, status 1 succeeds only when returnCode is Normal_OK.
                        // Status 0 ends the transfer with CLOSE.
                        switch (rcv_status)
                        {

                            case 0x00:
                                error_code = ErrorCode.NULL;
                                break;
                            case 0x01:
                                if (returnCode == ErrorParam.Normal_OK)
                                    error_code = ErrorCode.SUCCESS;
                                else
                                    error_code = ErrorCode.GET_ERRORCODE;
                                break;
                            case 0x02:
                                error_code = ErrorCode.TIMEOUT;
                                break;
                            case 0x03:
                                error_code = ErrorCode.DISCONNECT;
                                break;
                            default:
                                error_code = ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        if (timeout_timer.Enabled)
                            timeout_timer.Stop();
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                    // Success ends the attempts for this register and resets process_type to DO.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        j = TRIALNUM; process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        if (j == TRIALNUM - 1)
                        { process_type = ProcessType.TOP; return; }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        if (j == TRIALNUM - 1)
                        { process_type = ProcessType.TOP; return; }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // A successful reconnect lets the retry loop continue with its next
                        // attempt for the same address.
                        for (int r = 0; r < CONNECT_TRIALNUM; r++)
                        {
                            initNetwork(CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork) { break; }
                        }
                        if (!okNetWork)
                        { process_type = ProcessType.RE_BOOT; return; }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // Closes the connection before reconnecting, unlike the disconnect case,
                        // which reconnects directly.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int r = 0; r < CONNECT_TRIALNUM; r++)
                        {
                            initNetwork(CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork) { break; }
                        }
                        if (!okNetWork)
                        { process_type = ProcessType.RE_BOOT; return; }
                    }
                    else if (error_code == ErrorCode.NULL)
                    { process_type = ProcessType.CLOSE; return; }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    { process_type = ProcessType.TOP; return; }
                    else
                    { process_type = ProcessType.CLOSE; return; }
                }
            }

            //入力３系統の行列値読込みの途中でプロジェクタ側の文字バッファがフル状態になってしまい
            //以降の通信ができなくなる問題を回避する為、入力のコンパチから抜けるコマンドを実行する
            setToCEDIA();
            if (process_type != ProcessType.DO)
                return;
        }

        /// <summary>
        /// Write path for the ZH, ZM, ZL and ZP models. Each 16-bit word is sent as two single
        /// bytes through setD01: the high byte first, then the low byte, at consecutive addresses.
        /// The byte arrays ending in _leo3 are filled as a side effect. Retry, reconnect and
        /// process_type handling match the other write routines.
        /// </summary>
        public void writeMatrixToSAX_LEO3(int type, bool backup)
        {
            bool result;
            // Unit number 0 is passed to every setD01 call in this transfer.
            byte unitNum = 0x00;
            setToCompatible();
            if (process_type != ProcessType.DO)
                return;
            Program.mainCtrl.sendN_Comp();

            int times = 0;
            switch (type)
            {
                case 0:
                    times = 3;
                    break;
                case 1:
                    times = 9;
                    break;
                case 2:
                    times = 9;
                    break;
                default:
                    times = 9;
                    break;
            }

            // The word count is doubled to a byte count. Example: type 0 becomes 6 byte writes and
            // type 1 becomes 18.
            times *= 2;
            int adrs;
            byte data;

            // j is the word index. It advances only after the low byte, so the two bytes at i = 2n
            // and 2n+1 both come from word n.
            int j = 0;
            for (int i = 0; i < times; i++)
            {
                switch (type)
                {
                    case 0:
                        if (i % 2 == 0)
                        {
                            // Example: if dataM0[0] is 0x1234, then i = 0 stores and sends 0x12
                            // and i = 1 sends 0x34. j then moves to dataM0[1].
                            dataM0_leo3[i] = (byte)(dataM0[j] >> 8);
                        }
                        else
                        {
                            dataM0_leo3[i] = (byte)(dataM0[j] & 0xFF);
                            j++;
                        }
                        data = dataM0_leo3[i];
                        // The address is the block start plus the byte index, so word n lands at
                        // start + 2n and start + 2n + 1.
                        adrs = (M0_START_ADRS_LEO3 + i);
                        break;
                    case 1:
                        if (i % 2 == 0)
                        {
                            dataM1_leo3[i] = (byte)(dataM1[j] >> 8);
                        }
                        else
                        {
                            dataM1_leo3[i] = (byte)(dataM1[j] & 0xFF);
                            j++;
                        }
                        data = dataM1_leo3[i];
                        adrs = (M1_START_ADRS_LEO3 + i);
                        break;
                    case 2:
                        if (backup)
                        {
                            // With backup, the bytes come from dataM2_backup and go to
                            // dataM2_backup_leo3. They still go to the M2 addresses.
                            if (i % 2 == 0)
                            {
                                dataM2_backup_leo3[i] = (byte)(dataM2_backup[j] >> 8);
                            }
                            else
                            {
                                dataM2_backup_leo3[i] = (byte)(dataM2_backup[j] & 0xFF);
                                j++;
                            }
                            data = dataM2_backup_leo3[i];
                        }
                        else
                        {
                            if (i % 2 == 0)
                            {
                                dataM2_leo3[i] = (byte)(dataM2[j] >> 8);
                            }
                            else
                            {
                                dataM2_leo3[i] = (byte)(dataM2[j] & 0xFF);
                                j++;
                            }
                            data = dataM2_leo3[i];
                        }
                        adrs = (M2_START_ADRS_LEO3 + i);
                        break;
                    default:
                        // Any type other than 0, 1 or 2 splits dataM2 and writes it to the M2
                        // addresses, ignoring backup.
                        if (i % 2 == 0)
                        {
                            dataM2_leo3[i] = (byte)(dataM2[j] >> 8);
                        }
                        else
                        {
                            dataM2_leo3[i] = (byte)(dataM2[j] & 0xFF);
                            j++;
                        }
                        data = dataM2_leo3[i];
                        adrs = (ushort)(M2_START_ADRS_LEO3 + i);
                        break;

                }
                // Reset once per byte. -1 after the wait falls to NOT_RESPONSE.
                rcv_status = -1;
                // The attempt counter is k because j is already the word index for the whole
                // transfer.
                for (int k = 0; k < TRIALNUM; k++)
                {
                    // The timer runs through the delay, the send and the reply wait.
                    timeout_timer.Start();
                    // 受信データは 3キャリッジリターン(ODH) AD,AD,AD・・・ODH
                    Thread.Sleep(WAIT_TIME_CMP);
                    // setD01 takes the unit number, the address and a single byte, not the 16-bit
                    // word that setC01 takes.
                    result = setD01(unitNum, adrs, data);            //スペース[SP](20H) を除いた4文字

                    if (result)
                    {
                        while (true)
                        {
                            Thread.Sleep(10);
                            if (!rcv_flag)
                                break;
                        }
                        if (timeout_timer.Enabled)
                            timeout_timer.Stop();
                        // Uses the same status mapping as the setC01 writes: status 1 with
                        // Normal_OK is success, and status 0 leads to CLOSE.
                        switch (rcv_status)
                        {

                            case 0x00:
                                error_code = ErrorCode.NULL;
                                break;
                            case 0x01:
                                if (returnCode == ErrorParam.Normal_OK)
                                    error_code = ErrorCode.SUCCESS;
                                else
                                    error_code = ErrorCode.GET_ERRORCODE;
                                break;
                            case 0x02:
                                error_code = ErrorCode.TIMEOUT;
                                break;
                            case 0x03:
                                error_code = ErrorCode.DISCONNECT;
                                break;
                            default:
                                error_code = ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        if (timeout_timer.Enabled)
                            timeout_timer.Stop();
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                    // Success ends the attempts for this byte and resets process_type to DO.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        k = TRIALNUM; process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        if (k == TRIALNUM - 1)
                        { process_type = ProcessType.TOP; return; }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        if (k == TRIALNUM - 1)
                        { process_type = ProcessType.TOP; return; }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // Reconnects in compatible mode. A success retries the same byte.
                        for (int r = 0; r < CONNECT_TRIALNUM; r++)
                        {
                            initNetwork(CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork) { break; }
                        }
                        if (!okNetWork)
                        { process_type = ProcessType.RE_BOOT; return; }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // Closes and reconnects. If no reconnect attempt succeeds, the method sets
                        // RE_BOOT and the remaining bytes are not sent.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int r = 0; r < CONNECT_TRIALNUM; r++)
                        {
                            initNetwork(CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork) { break; }
                        }
                        if (!okNetWork)
                        { process_type = ProcessType.RE_BOOT; return; }
                    }
                    else if (error_code == ErrorCode.NULL)
                    { process_type = ProcessType.CLOSE; return; }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    { process_type = ProcessType.TOP; return; }
                    else
                    { process_type = ProcessType.CLOSE; return; }
                }
            }

            //入力３系統の行列値読込みの途中でプロジェクタ側の文字バッファがフル状態になってしまい
            //以降の通信ができなくなる問題を回避する為、入力のコンパチから抜けるコマンドを実行する
            setToCEDIA();
            if (process_type != ProcessType.DO)
                return;
        }
        /// <summary>
        /// Reads one block of registers back into the arrays; it is the reverse of
        /// writeMatrixToSAX. type 0 fills dataM0[0..2] and type 1 fills dataM1[0..8]. type 2 fills
        /// dataM2 or, when backup is true, dataM2_backup. Array entries whose register was never
        /// read successfully keep their earlier values.
        /// </summary>
        public void readMatrixFromSAX(int type, bool backup)
        {
            // Uses the same model dispatch as writeMatrixToSAX: the ZEUS_Z1 and NX group, the
            // ZH/ZM/ZL/ZP group, and the 0x24/0x27/0x30 layout for all others.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == ProjectorType.NX9 || Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                readMatrixFromSAX_ZEUS(type, backup);
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM || Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                readMatrixFromSAX_LEO3(type, backup);
            else
            {
                // As in writes, compatible mode has to succeed before sendN_Comp and any read.
                setToCompatible();
                if (process_type != ProcessType.DO)
                    return;
                Program.mainCtrl.sendN_Comp();

                bool result;
                ushort data;
                int times = 0;
                switch (type)
                {
                    case 0:
                        times = 3;
                        break;
                    case 1:
                        times = 9;
                        break;
                    case 2:
                        times = 9;
                        break;
                    default:
                        times = 9;
                        break;
                }
                for (int i = 0; i < times; i++)
                {
                    ushort adrs;
                    switch (type)
                    {
                        case 0:
                            // Uses the same addresses as the matching write: type 0 reads 0x24 to
                            // 0x26, type 1 reads 0x27 to 0x2F, and types 2 and others read 0x30 to
                            // 0x38.
                            adrs = (ushort)(0x24 + i);
                            break;
                        case 1:
                            adrs = (ushort)(0x27 + i);
                            break;
                        case 2:
                            adrs = (ushort)(0x30 + i);
                            break;
                        default:
                            adrs = (ushort)(0x30 + i);
                            break;

                    }
                    // Reset once per register. A status still at -1 after polling is classed as
                    // NOT_RESPONSE.
                    rcv_status = -1;
                    for (int j = 0; j < TRIALNUM; j++)
                    {
                        timeout_timer.Start();
                        // The pre-send delay here is a fixed 50 ms, not WAIT_TIME_CMP as in the
                        // writes.
                        Thread.Sleep(50);
                        result = getC01(adrs);            //比色計経由
                        if (result)
                        {
                            // Waits in 10 ms steps until rcv_flag is cleared elsewhere in the
                            // class.
                            while (true)
                            {
                                Thread.Sleep(10);
                                if (!rcv_flag)
                                    break;
                            }
                            if (timeout_timer.Enabled)
                                timeout_timer.Stop();
                            // For a read, status 0 means data arrived and is the only success.
                            // Status 1 is always an error here, and returnCode is not checked.
                            switch (rcv_status)
                            {

                                case 0x00:
                                    // 受信データが ADの場合
                                    byte[] buf = new byte[rcvLength];
                                    // Copies exactly rcvLength bytes from rcvData, so rcvData must
                                    // hold at least that many bytes.
                                    for (int k = 0; k < rcvLength; k++)
                                    {
                                        buf[k] = rcvData[k];
                                    }
                                    // The reply is text holding the register value as hexadecimal
                                    // digits.
                                    string value = System.Text.Encoding.ASCII.GetString(buf);
                                    // 取得データの16進 → 10進
                                    bool conv = ushort.TryParse(value, System.Globalization.NumberStyles.AllowHexSpecifier, null, out data);

                                    // With AllowHexSpecifier alone, the text must be bare hex
                                    // digits. A 0x prefix, a sign, whitespace or a value above
                                    // FFFF makes the parse fail, and 0 is stored. Example: "0FA0"
                                    // becomes 0x0FA0, which is 4000.
                                    if (!conv)
                                    {
                                        data = 0x0000;
                                    }
                                    // The stored index is i, matching the address offset. A type
                                    // other than 0, 1 or 2 stores into dataM2 and ignores backup.
                                    switch (type)
                                    {
                                        case 0:
                                            dataM0[i] = data;
                                            break;
                                        case 1:
                                            dataM1[i] = data;
                                            break;
                                        case 2:
                                            if (backup)
                                            {
                                                dataM2_backup[i] = data;
                                            }
                                            else
                                            {
                                                dataM2[i] = data;
                                            }
                                            break;
                                        default:
                                            dataM2[i] = data;
                                            break;

                                    }
                                    error_code = ErrorCode.SUCCESS;
                                    break;
                                case 0x01:
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                                case 0x02:
                                    error_code = ErrorCode.TIMEOUT;
                                    break;
                                case 0x03:
                                    error_code = ErrorCode.DISCONNECT;
                                    break;
                                default:
                                    error_code = ErrorCode.NOT_RESPONSE;
                                    break;
                            }
                        }

                        else
                        {
                            if (timeout_timer.Enabled)
                                timeout_timer.Stop();
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }
                        // Success ends the attempts for this register and resets process_type to
                        // DO.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            j = TRIALNUM; process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE || error_code == ErrorCode.TIMEOUT)
                        {
                            // 受信エラー
                            if (j == TRIALNUM - 1)
                            { process_type = ProcessType.TOP; return; }
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {
                            // On disconnect, the method reconnects up to CONNECT_TRIALNUM times
                            // and then retries the same address. It sets RE_BOOT if no reconnect
                            // works.
                            for (int r = 0; r < CONNECT_TRIALNUM; r++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork) { break; }
                            }
                            if (!okNetWork)
                            { process_type = ProcessType.RE_BOOT; return; }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // When there is no response, the old connection is shut down before
                            // reconnecting.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int r = 0; r < CONNECT_TRIALNUM; r++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork) { break; }
                            }
                            if (!okNetWork)
                            { process_type = ProcessType.RE_BOOT; return; }
                        }
                        else if (error_code == ErrorCode.NULL)
                        { process_type = ProcessType.CLOSE; return; }
                        else if (error_code == ErrorCode.NOT_SETCOMMAND)
                        { process_type = ProcessType.TOP; return; }
                        else
                        { process_type = ProcessType.CLOSE; return; }
                    }
                }

                //入力３系統の行列値読込みの途中でプロジェクタ側の文字バッファがフル状態になってしまい
                //以降の通信ができなくなる問題を回避する為、入力のコンパチから抜けるコマンドを実行する
                setToCEDIA();
                if (process_type != ProcessType.DO)
                    return;

            }
        }
        /// <summary>
        /// Read path for the ZEUS_Z1 and NX models. It mirrors the default read layout, but its
        /// blocks start at 0x34, 0x37 and 0x40. Each register is fetched with getC01, decoded from
        /// ASCII hex into the matching array, and retried under the same rules.
        /// </summary>
        public void readMatrixFromSAX_ZEUS(int type, bool backup)
        {
            // If compatible mode fails, no read happens and the arrays keep their values.
            setToCompatible();
            if (process_type != ProcessType.DO)
                return;
            Program.mainCtrl.sendN_Comp();

            bool result;
            ushort data;
            int times = 0;
            switch (type)
            {
                case 0:
                    times = 3;
                    break;
                case 1:
                    times = 9;
                    break;
                case 2:
                    times = 9;
                    break;
                default:
                    times = 9;
                    break;
            }
            for (int i = 0; i < times; i++)
            {
                ushort adrs;
                switch (type)
                {
                    case 0:
                        // Example: type 0 reads 0x34 to 0x36, type 1 reads 0x37 to 0x3F, and types
                        // 2 and others read 0x40 to 0x48.
                        adrs = (ushort)(0x34 + i);
                        break;
                    case 1:
                        adrs = (ushort)(0x37 + i);
                        break;
                    case 2:
                        adrs = (ushort)(0x40 + i);
                        break;
                    default:
                        adrs = (ushort)(0x40 + i);
                        break;

                }
                // Reset once per register so that a reply that never sets a status is classed as
                // NOT_RESPONSE.
                rcv_status = -1;
                for (int j = 0; j < TRIALNUM; j++)
                {
                    timeout_timer.Start();
                    // Uses a fixed 50 ms delay before each getC01, the same as the default read
                    // layout.
                    Thread.Sleep(50);
                    result = getC01(adrs);            //比色計経由
                    if (result)
                    {
                        while (true)
                        {
                            Thread.Sleep(10);
                            if (!rcv_flag)
                                break;
                        }
                        if (timeout_timer.Enabled)
                            timeout_timer.Stop();
                        // Status 0 carries the data and counts as success. Status 1 is treated as
                        // an error code.
                        switch (rcv_status)
                        {

                            case 0x00:
                                // 受信データが ADの場合
                                byte[] buf = new byte[rcvLength];
                                // rcvLength sets how many received bytes are decoded. rcvData must
                                // be at least that long.
                                for (int k = 0; k < rcvLength; k++)
                                {
                                    buf[k] = rcvData[k];
                                }
                                string value = System.Text.Encoding.ASCII.GetString(buf);
                                // 取得データの16進 → 10進
                                bool conv = ushort.TryParse(value, System.Globalization.NumberStyles.AllowHexSpecifier, null, out data);

                                // A reply that is not bare hex digits, or that is larger than
                                // FFFF, parses as a failure and is stored as 0.
                                if (!conv)
                                {
                                    data = 0x0000;
                                }
                                // The target array follows type, and backup only matters for type
                                // 2. Other type values write into dataM2.
                                switch (type)
                                {
                                    case 0:
                                        dataM0[i] = data;
                                        break;
                                    case 1:
                                        dataM1[i] = data;
                                        break;
                                    case 2:
                                        if (backup)
                                        {
                                            dataM2_backup[i] = data;
                                        }
                                        else
                                        {
                                            dataM2[i] = data;
                                        }
                                        break;
                                    default:
                                        dataM2[i] = data;
                                        break;

                                }
                                error_code = ErrorCode.SUCCESS;
                                break;
                            case 0x01:
                                error_code = ErrorCode.GET_ERRORCODE;
                                break;
                            case 0x02:
                                error_code = ErrorCode.TIMEOUT;
                                break;
                            case 0x03:
                                error_code = ErrorCode.DISCONNECT;
                                break;
                            default:
                                error_code = ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }

                    else
                    {
                        if (timeout_timer.Enabled)
                            timeout_timer.Stop();
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                    // Success ends the attempts for this register and puts process_type back to
                    // DO.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        j = TRIALNUM; process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE || error_code == ErrorCode.TIMEOUT)
                    {
                        // 受信エラー
                        if (j == TRIALNUM - 1)
                        { process_type = ProcessType.TOP; return; }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // Reconnects in compatible mode up to CONNECT_TRIALNUM times. A success
                        // lets the next attempt re-read the same address.
                        for (int r = 0; r < CONNECT_TRIALNUM; r++)
                        {
                            initNetwork(CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork) { break; }
                        }
                        if (!okNetWork)
                        { process_type = ProcessType.RE_BOOT; return; }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // Closes the connection first, then reconnects. If every attempt fails,
                        // the method sets RE_BOOT and skips setToCEDIA.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int r = 0; r < CONNECT_TRIALNUM; r++)
                        {
                            initNetwork(CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork) { break; }
                        }
                        if (!okNetWork)
                        { process_type = ProcessType.RE_BOOT; return; }
                    }
                    else if (error_code == ErrorCode.NULL)
                    { process_type = ProcessType.CLOSE; return; }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    { process_type = ProcessType.TOP; return; }
                    else
                    { process_type = ProcessType.CLOSE; return; }
                }
            }

            //入力３系統の行列値読込みの途中でプロジェクタ側の文字バッファがフル状態になってしまい
            //以降の通信ができなくなる問題を回避する為、入力のコンパチから抜けるコマンドを実行する
            setToCEDIA();
            if (process_type != ProcessType.DO)
                return;

        }

        #endregion


    }
}
