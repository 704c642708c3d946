/*
 * Runs value reads, register reads and set commands against a networked device, and each one
 * blocks in the same retry loop. The loop selects a command mode, starts timeout_timer, sends one
 * command and sleeps in steps until rcv_flag drops. It then maps rcv_status to error_code, and
 * error_code to process_type. Reads decode the ASCII hex text in rcvData into an out parameter,
 * while sets pass only when returnCode equals ErrorParam.Normal_OK. A DISCONNECT or NOT_RESPONSE
 * triggers up to CONNECT_TRIALNUM reconnect attempts, and RE_BOOT follows if none brings okNetWork
 * up. All methods read and write the class fields rcv_flag, rcv_status, rcvData, rcvLength,
 * returnCode, error_code and process_type, and report only through them and their out values.
 */
using System;
using System.Text;
using FileIO_Library;
using Icon_Library;
using AppSetingInfoFile;
using System.Timers;
using Network_Library;
using static Network_Library.CmdProc;
using System.Windows.Forms;
using Sensor_Library;
using System.Threading;
using System.Globalization;

namespace AppCtrl
{
    public partial class AppControl
    {
        #region IFM取得
        /// <summary>
        /// Reads one value with getIFMC in Cedia mode and returns it through value. value is set to
        /// 0 first and changes only when a reply arrives with rcv_status 0. The outcome is reported
        /// in error_code and process_type, not returned, so a caller must check them: value 0 alone
        /// can't tell a reply of zero from a failure.
        /// </summary>
        public void getMaxCll(out Int32 value)
        {
            value = 0;
            // Cedia mode is selected once, before the first trial. The reconnects below also pass
            // CommandMode.Cedia, so a reconnected link stays in the mode this read was sent in.
            setToCEDIA();
            // -1 matches no case in the reply switch, so a status still at -1 when read maps to
            // NOT_RESPONSE. It is cleared only here and not per trial, so a later trial sees the
            // previous trial's status unless it is written again.
            rcv_status = -1;

            Boolean b_temp;
            // Allows up to TRIALNUM trials. Example with TRIALNUM 3: two TIMEOUT trials do nothing
            // in the second stage, then trial 2 gets status 0, parses the value, sets DO and ends
            // the loop. If every trial ends in GET_ERRORCODE or TIMEOUT, error_code keeps that
            // code and process_type is left as it was before the call.
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                // The timer is started at the top of every trial and stopped after the wait or
                // after a failed send, so one trial's timer does not run on into the next.
                timeout_timer.Start();
                // The IFM reads pause a fixed 100 ms before each send, while the set and register
                // methods pause WAIT_TIME_CMP.
                System.Threading.Thread.Sleep(100);
                // A true return leads to the reply wait below. A false return skips the wait and
                // becomes NOT_SETCOMMAND.
                b_temp = getIFMC();
                if (b_temp == true)
                {
                    // Polls rcv_flag every SN_NUM ms and exits on the first false read. The loop
                    // has no count or deadline of its own, so the calling thread stays blocked
                    // until rcv_flag is cleared elsewhere.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    // Stops timeout_timer only if it is still enabled when the wait ends.
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    // For reads, only status 0 carries data. Statuses 1, 2 and 3 become
                    // GET_ERRORCODE, TIMEOUT and DISCONNECT, and every other value, including -1,
                    // becomes NOT_RESPONSE.
                    switch (rcv_status)
                    {

                        case 0:
                            // Copies exactly rcvLength bytes from rcvData, so rcvLength must not
                            // exceed rcvData's length. A length of 0 yields an empty string, which
                            // fails to parse.
                            Byte[] tmpData = new Byte[rcvLength];
                            Int32 iTemp;
                            String sTemp;
                            Boolean bTest;
                            for (Int32 i = 0; i < rcvLength; i++)
                            {
                                tmpData[i] = rcvData[i];
                            }

                            // The payload is ASCII hex text. For example, the bytes
                            // '0','3','E','8' decode to "03E8", which parses to 1000.
                            sTemp = Encoding.ASCII.GetString(tmpData);
                            // AllowHexSpecifier accepts hex digits only, with no 0x prefix, sign
                            // or spaces. Eight digits with the top bit set come out negative, so
                            // "FFFFFFFF" gives -1, and text too large for Int32 fails.
                            bTest = Int32.TryParse(sTemp, NumberStyles.AllowHexSpecifier, null, out iTemp);
                            // A failed parse sets 0 here, and the reply is still recorded as
                            // SUCCESS on the next lines.
                            if (!bTest)
                                iTemp = 0;
                            value = iTemp;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        case 1:
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                    // When the send returns false, no reply is awaited and the timer is stopped.
                    // NOT_SETCOMMAND then ends the loop with process_type TOP.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // In the second stage, SUCCESS ends the loop. The empty GET_ERRORCODE and TIMEOUT
                // branches let the next trial resend, DISCONNECT and NOT_RESPONSE reconnect first,
                // and the remaining codes leave at once.
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting x to TRIALNUM ends the loop after this pass, because the x++ then
                    // makes it TRIALNUM + 1, which fails the loop test.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Makes up to CONNECT_TRIALNUM reconnect attempts, waiting WAIT_TIME after
                    // each one and stopping at the first that leaves okNetWork true. After a good
                    // reconnect the outer loop goes on to the next trial, which resends if trials
                    // remain.
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        // This read and the set-methods reconnect in Cedia mode, while register
                        // reads reconnect in Compatible mode. Keep the mode matched to the command
                        // when copying this block.
                        initNetwork(CommandMode.Cedia);
                        // okNetWork is read only after this WAIT_TIME pause following each
                        // initNetwork call.
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    // If every attempt fails, process_type becomes RE_BOOT and break leaves the
                    // trial loop, so no further trial is sent.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Unlike DISCONNECT, a missing or unrecognised reply first closes the link and
                    // waits WAIT_TIME before the reconnect attempts begin.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    // Failed reconnects here also end the method with RE_BOOT.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A failed send is neither reconnected nor retried; the method ends at once
                    // with TOP.
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
        #endregion

        #region IFMF取得
        /// <summary>
        /// Reads one value with getIFMF in Cedia mode, in the same flow as getMaxCll. value starts
        /// at 0 and is replaced only by a parsed status 0 reply. For example, "0FA0" gives 4000.
        /// </summary>
        public void getMaxFall(out Int32 value)
        {
            value = 0;
            // Cedia mode is selected once here, and the CommandMode.Cedia reconnects below keep
            // it.
            setToCEDIA();
            // Cleared only once, before the loop. A status still at -1 when the wait ends maps to
            // NOT_RESPONSE.
            rcv_status = -1;

            Boolean b_temp;
            // Success sets x to TRIALNUM to stop. GET_ERRORCODE and TIMEOUT try again, and a trial
            // whose reconnect succeeds also goes on to the next trial.
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                // Restarted for every trial, including trials that follow a reconnect.
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);
                b_temp = getIFMF();
                if (b_temp == true)
                {
                    // Sleeps in SN_NUM steps until rcv_flag drops. rcvData, rcvLength and
                    // rcv_status are read only after this loop ends.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    // Stops the timer only if it is still enabled after the wait.
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    switch (rcv_status)
                    {

                        case 0:
                            // Only rcvLength bytes are copied, so bytes in rcvData beyond that
                            // length are ignored.
                            Byte[] tmpData = new Byte[rcvLength];

                            Int32 iTemp;
                            String sTemp;
                            Boolean bTest;
                            for (Int32 i = 0; i < rcvLength; i++)
                            {
                                tmpData[i] = rcvData[i];
                            }

                            sTemp = Encoding.ASCII.GetString(tmpData);
                            // Unsigned-looking hex fills the Int32 bit pattern: "7FFFFFFF" gives
                            // 2147483647 and "80000000" gives -2147483648.
                            bTest = Int32.TryParse(sTemp, NumberStyles.AllowHexSpecifier, null, out iTemp);
                            // The parse fallback is 0, and the trial still counts as SUCCESS.
                            if (!bTest)
                                iTemp = 0;
                            value = iTemp;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        case 1:
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                    // A false return from getIFMF maps to NOT_SETCOMMAND, which leads to TOP
                    // below.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Forces the loop to end after this successful trial.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnects in Cedia mode up to CONNECT_TRIALNUM times and exits early on the
                    // first attempt that sets okNetWork.
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        // break leaves the trial loop, and with nothing after the loop the method
                        // returns with RE_BOOT.
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The link is closed and given WAIT_TIME before the Cedia reconnect attempts.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // Leaves without retrying when the command could not be handed to the send
                    // routine.
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    // Any code not handled above ends the method with CLOSE.
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
        #endregion

        #region 可変絞りステータス設定
        /// <summary>
        /// Sends setDI with status as given, with no range check here. Nothing is returned; the
        /// outcome is left in error_code and process_type. Only a status reply with returnCode
        /// equal to ErrorParam.Normal_OK counts as success.
        /// </summary>
        public void setDynamicIrisStatus(Int32 status)
        {
            // Cedia mode is selected once. Every trial resends setDI with the same status.
            setToCEDIA();
            // -1 is outside every case, so an unchanged status reads as NOT_RESPONSE after the
            // wait.
            rcv_status = -1;

            Boolean b_temp;
            // Example with TRIALNUM 3 and a returnCode that is never Normal_OK: all three trials
            // resend setDI, error_code ends as GET_ERRORCODE, and process_type keeps its value
            // from before the call.
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                timeout_timer.Start();
                // Set commands pause WAIT_TIME_CMP before each send, not the fixed 100 ms used by
                // the IFM reads.
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                b_temp = setDI(status);
                if (b_temp == true)
                {
                    while (true)
                    {
                        // Blocks in SN_NUM sleeps until rcv_flag is false, with no limit inside
                        // this loop.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    // Set commands map replies differently from reads. Status 0 means NULL and
                    // closes, while status 1 carries a returnCode that decides success.
                    switch (rcv_status)
                    {
                        case 0:
                            // A status 0 reply becomes NULL, and the second stage turns that into
                            // CLOSE with no retry.
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            // Success only when returnCode equals ErrorParam.Normal_OK. Any other
                            // code becomes GET_ERRORCODE, and the command is sent again on the next
                            // trial.
                            if (returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                error_code = ErrorCode.SUCCESS;
                            else
                                error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                    // A false return from setDI means no reply is awaited, and the method ends
                    // with TOP.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // After a successful set, the loop ends and process_type becomes DO.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // On DISCONNECT, up to CONNECT_TRIALNUM reconnects are tried before the next
                    // trial resends setDI.
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        // Set commands reconnect in Cedia mode.
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // A reply with an unknown status first closes the link, then waits WAIT_TIME
                    // before reconnecting.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        // If the link cannot be brought back, RE_BOOT is recorded and no further
                        // trial is made.
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    // NULL, from a status 0 reply, ends the method with CLOSE.
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // NOT_SETCOMMAND leaves with TOP.
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
        #endregion

        #region ダイナミックコントラストステータス設定
        /// <summary>
        /// Sends setDC with status unchanged and no range check, and reports only through
        /// error_code and process_type. Status 0 closes, status 1 succeeds only on
        /// ErrorParam.Normal_OK, and failed sends, disconnects and missing replies are handled as
        /// in setDynamicIrisStatus.
        /// </summary>
        public void setDynamicCtrlStatus(Int32 status)
        {
            // Cedia mode is selected once, and the reconnects below use Cedia too.
            setToCEDIA();
            rcv_status = -1;

            Boolean b_temp;
            // Example with TRIALNUM 2: a TIMEOUT on trial 0, then status 1 with Normal_OK on trial
            // 1, gives SUCCESS and DO after two sends of setDC.
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                timeout_timer.Start();
                // The WAIT_TIME_CMP pause comes before every send, including the first.
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                b_temp = setDC(status);
                if (b_temp == true)
                {
                    while (true)
                    {
                        // Polls until rcv_flag is cleared, and only then reads rcv_status and
                        // returnCode.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    // Stops the timer only if it is still enabled after the wait.
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        case 0:
                            // A status 0 reply to a set command closes the method instead of being
                            // retried.
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            // Only ErrorParam.Normal_OK counts as success. Other codes are retried
                            // until TRIALNUM runs out.
                            if (returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                error_code = ErrorCode.SUCCESS;
                            else
                                error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                    // A failed setDC send skips the reply wait and ends the method with TOP.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Ends the trial loop after the first successful reply.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnects in Cedia mode, waiting WAIT_TIME after each attempt.
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        // Every reconnect attempt failed, so RE_BOOT is set and the loop stops.
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The link is closed and given WAIT_TIME before reconnecting in Cedia mode.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    // CLOSE for a status 0 reply; no retry follows.
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // TOP for a send that returned false.
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
        #endregion

        #region HDR10ピクチャーススモード設定
        /// <summary>
        /// Sends setISHD with status unchanged. Reply handling and Cedia reconnects match
        /// setDynamicIrisStatus.
        /// </summary>
        public void setHDR10PictureMode(Int32 status)
        {
            // Cedia mode for the setISHD command, matched by the Cedia reconnects below.
            setToCEDIA();
            // Any status left as -1 after the wait reads as NOT_RESPONSE.
            rcv_status = -1;

            Boolean b_temp;
            // Each trial resends setISHD with the same status, until SUCCESS, a terminal code or
            // TRIALNUM is reached.
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                b_temp = setISHD(status);
                if (b_temp == true)
                {
                    while (true)
                    {
                        // Sleeps in SN_NUM steps until the reply handler clears rcv_flag.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        case 0:
                            // Status 0 ends the method with CLOSE through NULL.
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            // Only ErrorParam.Normal_OK counts as success. Other codes are retried
                            // on the next trial.
                            if (returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                error_code = ErrorCode.SUCCESS;
                            else
                                error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                    // A false return from setISHD leads to TOP without a wait.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // x jumps to TRIALNUM so the loop exits after this pass.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Up to CONNECT_TRIALNUM Cedia reconnects, stopping at the first success.
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Closes the link and pauses before trying to reconnect.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        // RE_BOOT after every reconnect attempt has failed.
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
        #endregion

        #region HLGピクチャーススモード設定
        /// <summary>
        /// Sends setISHL with status unchanged. Reply handling and Cedia reconnects match
        /// setDynamicIrisStatus.
        /// </summary>
        public void setHLGPictureMode(Int32 status)
        {
            // setISHL is sent in Cedia mode, selected once before the trials.
            setToCEDIA();
            rcv_status = -1;

            Boolean b_temp;
            // Retries on GET_ERRORCODE and TIMEOUT until TRIALNUM trials are used up.
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                // Restarting the timer each trial gives every send its own timing window.
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                b_temp = setISHL(status);
                if (b_temp == true)
                {
                    while (true)
                    {
                        // Blocks until rcv_flag is false, checking every SN_NUM ms.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        case 0:
                            // Status 0 gives NULL, which closes the method without a retry.
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            // Success only when returnCode compares equal to ErrorParam.Normal_OK.
                            // Any other code stays GET_ERRORCODE, and the command is sent again.
                            if (returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                error_code = ErrorCode.SUCCESS;
                            else
                                error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                    // A false return from setISHL ends the method with TOP.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Ends the loop on success.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Cedia reconnect attempts, up to CONNECT_TRIALNUM.
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // A missing reply first closes the link and waits WAIT_TIME before
                    // reconnecting.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    // CLOSE for a status 0 reply.
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
        #endregion

        #region フィルムメーカーピクチャーススモード設定
        /// <summary>
        /// Sends setISFS with status unchanged. Reply handling and Cedia reconnects match
        /// setDynamicIrisStatus.
        /// </summary>
        public void setFilmmakerModeSetting(Int32 status)
        {
            // setISFS is sent in Cedia mode, selected once before the trials.
            setToCEDIA();
            rcv_status = -1;

            Boolean b_temp;
            // Same trial loop as the other set commands. GET_ERRORCODE and TIMEOUT resend, and a
            // good reconnect lets the next trial resend.
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                b_temp = setISFS(status);
                if (b_temp == true)
                {
                    while (true)
                    {
                        // Waits in SN_NUM steps for rcv_flag to clear.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        case 0:
                            // Status 0 maps to NULL and so to CLOSE.
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            // Only ErrorParam.Normal_OK gives SUCCESS. Every other returnCode is
                            // retried while trials remain.
                            if (returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                error_code = ErrorCode.SUCCESS;
                            else
                                error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                    // A false return from setISFS ends the method with TOP and no wait.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Success stops the loop here.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnects in Cedia mode up to CONNECT_TRIALNUM times.
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Closes the link, then waits before the Cedia reconnect attempts.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        // RE_BOOT once all reconnect attempts have failed.
                        process_type = ProcessType.RE_BOOT;
                        break;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
        #endregion

        #region CMSレジスタ取得 COMMON
        /// <summary>
        /// Reads the 16-bit register at adrs with getC01 in Compatible mode and returns it through
        /// data, which stays 0 unless a status 0 reply arrives. Cedia mode is restored at the end
        /// only when the loop runs out or succeeds. The early returns for RE_BOOT, CLOSE and TOP
        /// skip that step and leave Compatible mode selected.
        /// </summary>
        public void getCMSRegister(ushort adrs, out ushort data)
        {
            data = 0;
            // Unlike the Cedia methods, rcv_status is not set to -1 before this loop. The first
            // trial therefore reads whatever status is current when rcv_flag drops.
            setToCompatible();
            Boolean b_temp;
            // Same trial rules as the value reads: SUCCESS stops, GET_ERRORCODE and TIMEOUT resend
            // getC01, and other codes reconnect or return.
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                // Restarted for every trial and stopped after the wait or after a failed send.
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // A true return means a reply is awaited. A false return ends the method with TOP
                // and leaves Compatible mode selected.
                b_temp = getC01(adrs);
                if (b_temp == true)
                {
                    while (true)
                    {
                        // Sleeps in SN_NUM steps until rcv_flag is false, and only then reads
                        // rcvData.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    switch (rcv_status)
                    {

                        case 0:
                            // Copies exactly rcvLength bytes out of rcvData. An empty reply
                            // decodes to an empty string, which fails to parse.
                            Byte[] tmpData = new Byte[rcvLength];
                            String sTemp;
                            UInt16 iTemp;
                            Boolean bTest;
                            for (Int32 i = 0; i < rcvLength; i++)
                            {
                                tmpData[i] = rcvData[i];
                            }

                            sTemp = Encoding.ASCII.GetString(tmpData);
                            iTemp = 0;
                            // Parsed as unsigned 16-bit hex. "FFFF" gives 65535 and "1A2B" gives
                            // 6699, while "10000" overflows and fails.
                            bTest = UInt16.TryParse(sTemp, NumberStyles.AllowHexSpecifier, null, out iTemp);
                            // A failed parse yields 0, and the read still counts as SUCCESS.
                            if (!bTest)
                                iTemp = 0;
                            data = iTemp;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        case 1:
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Ends the loop. Control then reaches the setToCEDIA call after the loop.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnect attempts keep the Compatible mode that this read selected.
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        // return rather than break skips the final setToCEDIA, so the method ends
                        // in Compatible mode with RE_BOOT.
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The link is closed and given WAIT_TIME before the Compatible reconnect
                    // attempts.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        // Also returns early, so Compatible mode stays selected.
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    // A reply with status 0 is handled earlier in the switch, so NULL here ends
                    // the method with CLOSE and skips the mode restore.
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = ProcessType.TOP;
                    // TOP after a failed send, also without restoring Cedia mode.
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
            // Reached after a SUCCESS or after all TRIALNUM trials ended in GET_ERRORCODE, TIMEOUT
            // or a good reconnect. It puts the link back in Cedia mode for the other commands.
            setToCEDIA();
        }
        #endregion

        #region DDレジスタ取得 COMMON
        /// <summary>
        /// Same flow as getCMSRegister, but sends getD01 with color and adrs and returns a single
        /// byte through data. data stays 0 on failure.
        /// </summary>
        public void getDDRegister_leo3(Byte color, Int32 adrs, out Byte data)
        {
            data = 0;
            // Compatible mode is selected for the read and restored to Cedia only on the normal
            // loop exit.
            setToCompatible();
            Boolean b_temp;
            for (Int32 x = 0; x < TRIALNUM; x++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // color and adrs go to getD01 as given, with no range check here.
                b_temp = getD01(color, adrs);
                if (b_temp == true)
                {
                    while (true)
                    {
                        // Polls rcv_flag every SN_NUM ms until it reads false.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        case 0:
                            // Copies rcvLength bytes, which must fit within rcvData.
                            Byte[] tmpData = new Byte[rcvLength];
                            String sTemp;
                            Byte iTemp;
                            Boolean bTest;
                            for (Int32 i = 0; i < rcvLength; i++)
                            {
                                tmpData[i] = rcvData[i];
                            }

                            sTemp = Encoding.ASCII.GetString(tmpData);
                            iTemp = 0;
                            // Byte hex parse: "7F" gives 127 and "FF" gives 255, while "100"
                            // overflows and fails.
                            bTest = Byte.TryParse(sTemp, NumberStyles.AllowHexSpecifier, null, out iTemp);
                            // Overflow or non-hex text leaves data at 0, yet error_code is still
                            // SUCCESS.
                            if (!bTest)
                                iTemp = 0;
                            data = iTemp;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        case 1:
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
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
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Stops the loop after a successful read, so control reaches the mode restore.
                    x = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        // Compatible-mode reconnects, each followed by a WAIT_TIME pause.
                        initNetwork(CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        // The early return leaves the link in Compatible mode with RE_BOOT.
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The link is closed and given WAIT_TIME before the Compatible reconnects.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (Int32 cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                    {
                        initNetwork(CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork == true)
                            break;
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    // CLOSE, returning before Cedia mode is restored.
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = ProcessType.TOP;
                    // TOP after a failed getD01 send, also returning early.
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
            // Restores Cedia mode only on the normal exit from the trial loop.
            setToCEDIA();
        }
        #endregion
    }
}
