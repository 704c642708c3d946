/*
 * Sends projector commands over the LANCtrl link in CEDIA command mode, blocks until each reply
 * arrives, and turns the outcome into error_code and process_type for the caller. Private builder
 * methods fill the shared ctrlCmd, send it, and raise rcv_flag. The public methods call
 * setToCEDIA, then retry up to TRIALNUM times: start timeout_timer, call a builder, sleep-poll
 * until rcv_flag drops, and read rcv_status, returnCode, rcvData and rcvLength. Depending on the
 * outcome they stop, retry quietly, reconnect, or return with CLOSE, TOP or RE_BOOT. The get
 * methods only fill their out values when a reply carries data; otherwise those values keep the
 * defaults set on entry.
 */
namespace AppCtrl
{
    using System;
    using System.Text;

    public partial class AppControl
    {
        /// <summary>
        /// Sends one set command built by setCMD(status), with the retry and reconnect handling
        /// shared by every public method below. On success it leaves process_type at DO. On failure
        /// it leaves process_type at CLOSE, TOP or RE_BOOT, or unchanged once all trials are spent
        /// on GET_ERRORCODE or TIMEOUT.
        /// </summary>
        public void setCMDStatus(int status)
        {
            // The double negation reduces to "PJ_Type is ZH, ZM, ZL or ZP". Any other projector
            // type skips this block and goes straight to sending.
            if (!(Program.mainCtrl.PJ_Type != ProjectorType.ZH
                && Program.mainCtrl.PJ_Type != ProjectorType.ZM
                && Program.mainCtrl.PJ_Type != ProjectorType.ZL)
                || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                Program.mainCtrl.getInputType_LEO3();
                // cmdfreq_flag is read right after getInputType_LEO3 returns. When it is true the
                // method exits before setToCEDIA, so nothing is sent and error_code and
                // process_type keep whatever values they already had.
                if (Program.mainCtrl.cmdfreq_flag)
                {
                    return;
                }
            }

            // Every builder first checks that LANCtrl reports the CEDIA command mode and refuses
            // to send otherwise, so the mode is switched before the first trial.
            setToCEDIA();
            // -1 matches no case in the switch below, so if nothing updates rcv_status during the
            // exchange the outcome falls to default and becomes NOT_RESPONSE. It is reset once
            // here, not at the start of each trial.
            rcv_status = -1; //-1 参照なし
            // Example with TRIALNUM = 3: two TIMEOUT outcomes followed by SUCCESS send the command
            // three times. Three TIMEOUT outcomes end the loop with process_type untouched by this
            // call.
            for (int i = 0; i < TRIALNUM; i++)
            {
                // The timer starts before the pause and the send, so the time spent in the sleep
                // counts toward the same timeout window as the reply wait.
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // setCMD returns false when it does not send. That path skips the reply wait and
                // becomes NOT_SETCOMMAND below.
                bool temp = setCMD(status);
                if (temp)
                {//送信成功
                    // The only way out of this loop is rcv_flag becoming false. The flag is
                    // checked every 10 ms, so the thread blocks for the whole exchange.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(10);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    // The timer may already have stopped itself by the time the reply arrives, so
                    // it is only stopped here when it is still running.
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // For this set command, rcv_status 1 with a Normal_OK return code is the only
                    // success. Status 0 maps to ErrorCode.NULL and ends with CLOSE, unlike the get
                    // methods, where status 0 means data arrived.
                    switch (rcv_status)
                    {
                        case 0:
                            error_code = ErrorCode.NULL;
                            break;

                        case 1:
                            if (this.returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;

                        // Status 2 and status 3 are told apart because they are handled
                        // differently below: TIMEOUT simply retries, while DISCONNECT first tries
                        // to rebuild the connection. Any other value, including the initial -1,
                        // becomes NOT_RESPONSE.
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
                { //送信失敗
                    // The timer was started before the send attempt, so it is stopped here too,
                    // even though nothing went out.
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // Each error_code picks one action. SUCCESS ends the loop. GET_ERRORCODE and
                // TIMEOUT fall through to the next trial. DISCONNECT and NOT_RESPONSE reconnect
                // and then retry. NULL and NOT_SETCOMMAND return at once.
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting i to TRIALNUM makes the loop's i++ push it past the bound. Example
                    // with TRIALNUM = 3 on the first trial: i becomes 3, then 4, and 4 < 3 is
                    // false, so no further send happens.
                    i = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //set側コントロール不能
                }
                else if ((error_code == ErrorCode.TIMEOUT))
                {//応答なし
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Up to CONNECT_TRIALNUM calls to initNetwork, each followed by WAIT_TIME
                    // before okNetWork is checked. The first success stops the attempts, and the
                    // outer loop then resends on its next trial.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // The outer loop is left only when every reconnection attempt failed. RE_BOOT
                    // then tells the caller the link could not be restored.
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //強制的にネットワーク再切断再接続
                    shutDownNetwork();
                    // NOT_RESPONSE first tears the connection down and waits WAIT_TIME, then runs
                    // the same bounded reconnection as DISCONNECT.
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    // A reply with status 0 is final for this set command. The method returns
                    // CLOSE without using any remaining trials.
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A refused send means the command mode was not CEDIA even after setToCEDIA.
                    // TOP is returned at once rather than retrying.
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                { //その他の接続不能
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }

        /// <summary>
        /// Set TestPattern_Off
        /// </summary>
        public void setTestpatternOff()
        {
            // This uses the same trial, wait and recovery sequence as setCMDStatus, but with no
            // projector-type check, so every call reaches the network.
            setToCEDIA();
            rcv_status = -1; //-1 参照なし
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // setSSTP(0) is sent on each trial. A false result means the command mode check
                // failed and leads to TOP.
                bool temp = setSSTP(0);
                if (temp)
                {//送信成功
                    // The wait has no exit other than rcv_flag turning false, polled every 10 ms.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(10);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    // The timer is stopped only when still running, because it may already have
                    // stopped itself before the reply was seen.
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // Success again needs status 1 with Normal_OK; status 0 leads to CLOSE.
                    switch (rcv_status)
                    {
                        case 0:
                            error_code = ErrorCode.NULL;
                            break;

                        case 1:
                            if (this.returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;

                        // TIMEOUT and GET_ERRORCODE lead to another trial with no reconnection.
                        // DISCONNECT and NOT_RESPONSE trigger the reconnect branches below.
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
                { //送信失敗
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // Success sets DO and pushes i to TRIALNUM so no further setSSTP is sent.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //set側コントロール不能
                }
                else if ((error_code == ErrorCode.TIMEOUT))
                {//応答なし
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnection is bounded by CONNECT_TRIALNUM. If okNetWork is still false
                    // afterwards, the method returns RE_BOOT.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //強制的にネットワーク再切断再接続
                    shutDownNetwork();
                    // The fixed WAIT_TIME pause after shutDownNetwork comes before the first
                    // initNetwork attempt.
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                { //その他の接続不能
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }

        /// <summary>
        /// PM制御UX設定：[GET]
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        private bool getPMUx(int no)
        {
            // Builds and sends a PM get request for one of six slots. It returns true only after
            // SendCommand has been called in CEDIA mode.
            if (LANCtrl.GetCommandMode().CompareTo(this.CEDIA) == 0)
            {
                byte[] param;
                // no selects a slot parameter: 0 gives U1, 5 gives U6. Any value outside 0 to 5,
                // for example -1 or 7, falls back to U1.
                switch (no)
                {
                    case 0:
                        param = U1;
                        break;

                    case 1:
                        param = U2;
                        break;

                    case 2:
                        param = U3;
                        break;

                    case 3:
                        param = U4;
                        break;

                    case 4:
                        param = U5;
                        break;

                    case 5:
                        param = U6;
                        break;

                    default:
                        param = U1;
                        break;
                }
                byte[] param2 = null;

                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = param;
                ctrlCmd.param2 = param2;
                // b_set false marks this as a read. setPMUx builds the same frame with b_set true.
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 1;
                // The expected reply length of 10 matches the ten-byte default name that
                // getPMAdjustName prepares.
                ctrlCmd.receive_data_length = 10;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;

                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd); // ｺﾏﾝﾄﾞ送信

                // rcv_flag is raised after the send. The caller's poll loop then blocks until the
                // flag is cleared.
                rcv_flag = true;
                return true;
            }
            else
            { //コマンド形式がCEDIA以外
                // In any other command mode nothing is sent, and rcv_flag is set false so no
                // caller waits. The false return becomes NOT_SETCOMMAND.
                rcv_flag = false;
                return false;
            }
        }

        /// <summary>
        /// PM制御UX設定：[SET]
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        private bool setPMUx(int no, byte[] name)
        {
            // This is the set counterpart of getPMUx, with the same slot mapping. It only opens
            // the exchange; the name bytes follow through setData in setPMAdjustName.
            if (LANCtrl.GetCommandMode().CompareTo(this.CEDIA) == 0)
            {
                byte[] param;
                // Out-of-range no again maps to U1, so slots 0 to 5 are the only distinct targets.
                switch (no)
                {
                    case 0:
                        param = U1;
                        break;

                    case 1:
                        param = U2;
                        break;

                    case 2:
                        param = U3;
                        break;

                    case 3:
                        param = U4;
                        break;

                    case 4:
                        param = U5;
                        break;

                    case 5:
                        param = U6;
                        break;

                    default:
                        param = U1;
                        break;
                }
                // param2 stays null, so this frame carries only the PM command and the slot
                // parameter.
                byte[] param2 = null;

                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = param;
                ctrlCmd.param2 = param2;
                // b_set true turns the same PM and slot frame into a write request.
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 1;
                ctrlCmd.receive_data_length = 10;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;

                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd); // ｺﾏﾝﾄﾞ送信

                rcv_flag = true;
                return true;
            }
            else
            { //コマンド形式がCEDIA以外
                rcv_flag = false;
                return false;
            }
        }

        /// <summary>
        /// PM制御UX 名称取得
        /// </summary>
        /// <param name="no"></param>
        /// <param name="name"></param>
        public void getPMAdjustName(int no, out byte[] name)
        {
            // name gets a ten-byte default before any network traffic, so a caller sees this
            // default whenever no status-0 reply arrives.
            name = new byte[] { 0x55, 0x73, 0x65, 0x72, 0x31, 0x20, 0x20, 0x20, 0x20, 0x20 };
            // The fifth byte is offset by the slot number. Example: no = 2 turns 0x31 into 0x33.
            // The cast keeps only the low eight bits of no, and an out-of-range no still changes
            // this byte even though getPMUx then queries U1.
            name[4] += (byte)no;

            setToCEDIA();
            rcv_status = -1; //-1 参照なし
            // Each trial resends the get request. After each trial the same outcome dispatch as
            // the set methods decides whether to stop, retry or reconnect.
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                // This get method pauses a fixed 100 ms before each send, where the set methods
                // use WAIT_TIME_CMP.
                System.Threading.Thread.Sleep(100);
                bool temp = getPMUx(no);
                if (temp)
                {//送信成功
                    while (true)
                    {
                        System.Threading.Thread.Sleep(10);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // For this get, status 0 carries the slot name in rcvData. Status 1 is treated
                    // as a device error code whatever returnCode holds.
                    switch (rcv_status)
                    {
                        case 0:
                            // rcvLength bytes are copied into a new array, so the returned name is
                            // not tied to rcvData. Its length follows rcvLength, not the ten-byte
                            // default; with rcvLength 0 the caller gets an empty array.
                            byte[] temp_data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                temp_data[j] = rcvData[j];
                            }
                            name = temp_data;
                            error_code = ErrorCode.SUCCESS;
                            break;

                        case 1:
                            // A status-1 reply here becomes GET_ERRORCODE, which leads to a retry
                            // and leaves name at its default or at a value from an earlier
                            // successful trial.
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
                { //送信失敗
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // A name has been read, so the loop ends with DO.
                    i = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //set側コントロール不能
                }
                else if ((error_code == ErrorCode.TIMEOUT))
                {//応答なし
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnect attempts are bounded. If they all fail, the method returns RE_BOOT
                    // and name keeps the default.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //強制的にネットワーク再切断再接続
                    shutDownNetwork();
                    // The forced shutdown and pause come before the bounded reconnect attempts.
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // TOP is returned when getPMUx refused to send outside CEDIA mode.
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                { //その他の接続不能
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }

        /// <summary>
        /// PM制御UX 名称設定
        /// </summary>
        /// <param name="no"></param>
        /// <param name="name"></param>
        public void setPMAdjustName(int no, byte[] name)
        {
            // With a null name the method returns before setToCEDIA. No command is sent and
            // process_type and error_code are left as they were.
            if (name == null)
            {
                return;
            }
            // Only exactly ten bytes are accepted, the same length the get side asks for. Nine or
            // eleven bytes return silently with no state change.
            if (name.Length != 10)
            {
                return;
            }

            setToCEDIA();
            rcv_status = -1; //-1 参照なし
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // Phase one sends the slot selector as a write. The reply decides whether the ten
                // name bytes may follow.
                bool temp = setPMUx(no, name);
                if (temp)
                {//送信成功
                    while (true)
                    {
                        System.Threading.Thread.Sleep(10);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    switch (rcv_status)
                    {
                        case 0:
                            error_code = ErrorCode.NULL;
                            break;

                        case 1:
                            // The first phase accepts LONG_Receiving_ACK and LONG_Received_Over_ACK
                            // as well as Normal_OK as leave to go on. The name bytes are then sent
                            // by setData as a second exchange on the same trial.
                            if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 ||
                                returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 ||
                                returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
                            {
                                // The timer is restarted for phase two, so the name transfer gets
                                // its own timeout window rather than the remainder of phase one's.
                                timeout_timer.Start();
                                setData(name, name.Length);
                                // A second poll on rcv_flag waits for the reply to the data
                                // transfer before rcv_status is read again.
                                while (true)
                                {
                                    System.Threading.Thread.Sleep(10);
                                    if (rcv_flag == false)
                                    {
                                        break;
                                    }
                                }
                                if (timeout_timer.Enabled)
                                {
                                    timeout_timer.Stop();
                                }
                                // error_code for this trial comes from phase two. A successful
                                // first phase followed by a phase-two timeout still counts as
                                // TIMEOUT and retries.
                                switch (rcv_status)
                                {
                                    case 0:
                                        error_code = ErrorCode.NULL;
                                        break;

                                    case 1:
                                        // The second phase counts the same three return codes as
                                        // success, so LONG_Receiving_ACK or LONG_Received_Over_ACK
                                        // still ends with process_type DO.
                                        if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 ||
                                            returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 ||
                                            returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
                                        {
                                            error_code = ErrorCode.SUCCESS;
                                        }
                                        else
                                        {
                                            error_code = ErrorCode.GET_ERRORCODE;
                                        }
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
                                // Any other return code from phase one is a device refusal. The
                                // trial becomes GET_ERRORCODE, and the next trial restarts from
                                // phase one with the selector.
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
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
                { //送信失敗
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // A retry after any failed phase resends both the selector and the name, because
                // every trial starts again at setPMUx.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //set側コントロール不能
                }
                else if ((error_code == ErrorCode.TIMEOUT))
                {//応答なし
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnection failure returns RE_BOOT, so the name may not have been written.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //強制的にネットワーク再切断再接続
                    shutDownNetwork();
                    // After shutDownNetwork and WAIT_TIME, the same bounded reconnection runs
                    // before the next two-phase trial.
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                { //その他の接続不能
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }

        /// <summary>
        /// PM制御:AF [GET]
        /// </summary>
        /// <returns></returns>
        private bool getPMAF()
        {
            // Builds a PM read with the AF parameter and no data part. It refuses to send outside
            // CEDIA mode.
            if (LANCtrl.GetCommandMode().CompareTo(this.CEDIA) == 0)
            {
                byte[] param = AF;
                byte[] param2 = null;

                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = param;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                // Unlike the Ux slot requests, both the transmit count and the expected reply
                // length are 0 here.
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;

                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd); // ｺﾏﾝﾄﾞ送信

                // rcv_flag is raised so getAutoTrans_Cpro blocks until the reply is handled.
                rcv_flag = true;
                return true;
            }
            else
            { //コマンド形式がCEDIA以外
                rcv_flag = false;
                return false;
            }
        }

        /// <summary>
        /// PM自動入力切替 AF
        /// </summary>
        /// <param name="value"></param>
        public void getAutoTrans_Cpro(out int value)
        {
            // value is 0 unless a status-0 reply is parsed, so every failure path hands the caller
            // 0.
            value = 0x00;

            setToCEDIA();
            rcv_status = -1; //-1 参照なし
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);
                bool temp = getPMAF();
                if (temp)
                {//送信成功
                    while (true)
                    {
                        System.Threading.Thread.Sleep(10);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    switch (rcv_status)
                    {
                        case 0:
                            // Status 0 carries the setting as ASCII hex text in rcvData. The first
                            // rcvLength bytes are copied out before decoding.
                            byte[] temp_data = new byte[rcvLength];
                            int swk;
                            string sTemp;
                            bool ret;

                            for (int j = 0; j < rcvLength; j++)
                            {
                                temp_data[j] = rcvData[j];
                            }
                            // ASCII decoding turns any byte above 0x7F into '?'. Such a string
                            // then fails the parse below.
                            sTemp = System.Text.Encoding.ASCII.GetString(temp_data);
                            // The text is read as bare hex without a prefix or surrounding spaces.
                            // Example: "1F" gives 31 and "0A" gives 10. Eight digits with the top
                            // bit set, such as "FFFFFFFF", give a negative int (-1).
                            ret = int.TryParse(sTemp, System.Globalization.NumberStyles.AllowHexSpecifier, null, out swk);
                            // Empty text, non-hex characters or more than eight digits make
                            // TryParse fail. value then becomes 0 rather than an error.
                            if (!ret) { swk = 0; }
                            value = swk;
                            // The exchange counts as SUCCESS even when the text did not parse, so
                            // a returned 0 can mean either a real 0 or unreadable data.
                            error_code = ErrorCode.SUCCESS;
                            break;

                        case 1:
                            // Status 1 means the device answered with an error code. The trial
                            // retries and value stays 0.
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
                { //送信失敗
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // A parsed reply ends the loop. A later trial never overwrites value once it
                    // is set.
                    i = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //set側コントロール不能
                }
                else if ((error_code == ErrorCode.TIMEOUT))
                {//応答なし
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // If every reconnect attempt fails, RE_BOOT is returned and value stays 0.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //強制的にネットワーク再切断再接続
                    shutDownNetwork();
                    // A forced shutdown and fixed pause come before the bounded reconnect loop.
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // TOP is returned when getPMAF refused to send outside CEDIA mode.
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                { //その他の接続不能
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }

        /// <summary>
        /// PM制御:AT [GET]
        /// </summary>
        /// <returns></returns>
        private bool getPMAT()
        {
            // This is the same read as getPMAF but with the AT parameter. It sends only in CEDIA
            // mode.
            if (LANCtrl.GetCommandMode().CompareTo(this.CEDIA) == 0)
            {
                byte[] param = AT;
                byte[] param2 = null;

                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = param;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                // Zero transmit count and zero expected length, as for the AF read.
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;

                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd); // ｺﾏﾝﾄﾞ送信

                rcv_flag = true;
                return true;
            }
            else
            { //コマンド形式がCEDIA以外
                rcv_flag = false;
                return false;
            }
        }

        /// <summary>
        /// PM自動入力切替 AT
        /// </summary>
        /// <param name="value"></param>
        public void getAutoTrans_Ctype(out int value)
        {
            // The default 0 is what the caller receives on every path that does not parse a
            // status-0 reply.
            value = 0x00;

            setToCEDIA();
            rcv_status = -1; //-1 参照なし
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);
                bool temp = getPMAT();
                if (temp)
                {//送信成功
                    while (true)
                    {
                        System.Threading.Thread.Sleep(10);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    switch (rcv_status)
                    {
                        case 0:
                            // The reply is copied from rcvData and decoded exactly like the AF
                            // reply in getAutoTrans_Cpro.
                            byte[] temp_data = new byte[rcvLength];
                            int swk;
                            string sTemp;
                            bool ret;

                            for (int j = 0; j < rcvLength; j++)
                            {
                                temp_data[j] = rcvData[j];
                            }
                            sTemp = System.Text.Encoding.ASCII.GetString(temp_data);
                            // The text is parsed as bare hex. Example: "03" gives 3. Spaces or
                            // non-hex characters fail the parse and give 0.
                            ret = int.TryParse(sTemp, System.Globalization.NumberStyles.AllowHexSpecifier, null, out swk);
                            if (!ret) { swk = 0; }
                            value = swk;
                            // SUCCESS is set even if the parse failed, so 0 here is ambiguous.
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
                { //送信失敗
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // A parsed reply ends the retries with DO.
                    i = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //set側コントロール不能
                }
                else if ((error_code == ErrorCode.TIMEOUT))
                {//応答なし
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // The bounded reconnect either lets the next trial resend AT or ends with
                    // RE_BOOT.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //強制的にネットワーク再切断再接続
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                { //その他の接続不能
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }

        /// <summary>
        /// PM制御:AF,AT [SET]
        /// </summary>
        /// <returns></returns>
        private bool setPM_Auto(int status, int cmd)
        {
            // Builds a PM write whose data part is the status rendered as uppercase ASCII hex. The
            // parameter and the digit width depend on cmd.
            if (LANCtrl.GetCommandMode().CompareTo(this.CEDIA) == 0)
            {
                byte[] param;
                byte[] param2;
                // Only cmd == 1 selects CT. Any other value, including 0 or 2, selects PR.
                if (cmd == 1)
                {
                    param = CT;
                    // X1 gives at least one hex digit. Example: 10 becomes "A" and 26 becomes
                    // "1A". A negative status prints as its eight-digit two's complement, such as
                    // "FFFFFFF6" for -10.
                    string msg = $"{status:X1}";            //1byte Hex print
                    param2 = Encoding.ASCII.GetBytes(msg);  //ascii code trans
                }
                else
                {
                    param = PR;
                    // X2 pads to at least two digits. Example: 10 becomes "0A", while 300 still
                    // becomes "12C" because the width is a minimum, not a cap.
                    string msg = $"{status:X2}";            //2byte Hex print
                    param2 = Encoding.ASCII.GetBytes(msg);  //ascii code trans
                }

                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = param;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = true;
                // As with the AF and AT reads, the transmit count and expected reply length are 0,
                // and the value travels in param2.
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;

                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd); // ｺﾏﾝﾄﾞ送信

                rcv_flag = true;
                return true;
            }
            else
            { //コマンド形式がCEDIA以外
                rcv_flag = false;
                return false;
            }
        }

        /// <summary>
        /// NULL まとめて送信すべきコマンドセットを送信することで
        /// 結果格納領域のデータを初期化する
        /// </summary>
        /// <returns></returns>
        private bool setNULL()
        {
            if (LANCtrl.GetCommandMode().CompareTo(this.CEDIA) == 0)
            {
                byte[] param = null;
                byte[] param2 = null;

                // The NULL command goes out as a write with neither parameter. In any other
                // command mode it is not sent and the method returns false.
                ctrlCmd.cmd = NULL;
                ctrlCmd.param1 = param;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;

                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd); // ｺﾏﾝﾄﾞ送信

                rcv_flag = true;
                return true;
            }
            else
            { //コマンド形式がCEDIA以外
                rcv_flag = false;
                return false;
            }
        }

        /// <summary>
        /// PM自動入力切替
        /// </summary>
        /// <param name="status"></param>
        public void setAutoTrans(int status, int cmd)
        {
            // This is the public wrapper around setPM_Auto, with the same trial, poll and recovery
            // sequence as setCMDStatus. status and cmd are passed unchanged on every trial.
            setToCEDIA();
            rcv_status = -1; //-1 参照なし
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                // A fixed 100 ms pause is used here instead of WAIT_TIME_CMP.
                System.Threading.Thread.Sleep(100);

                //Set Command
                bool temp = setPM_Auto(status, cmd);
                // A false result means setPM_Auto found a command mode other than CEDIA. The trial
                // becomes NOT_SETCOMMAND and the method returns TOP.
                if (temp)
                {//送信成功
                    while (true)
                    {
                        System.Threading.Thread.Sleep(10);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        // The timer is stopped only when still running, because it may already
                        // have stopped itself before the reply was seen.
                        timeout_timer.Stop();
                    }
                    // The same outcome mapping as setCMDStatus: only status 1 with Normal_OK counts
                    // as success, and status 0 ends with CLOSE.
                    switch (rcv_status)
                    {
                        case 0:
                            error_code = ErrorCode.NULL;
                            break;

                        case 1:
                            if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                // Any return code other than Normal_OK becomes GET_ERRORCODE, and
                                // the same value is written again on the next trial.
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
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
                { //送信失敗
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Once the write is acknowledged, no further trials run and process_type
                    // becomes DO.
                    i = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //set側コントロール不能
                }
                else if ((error_code == ErrorCode.TIMEOUT))
                {//応答なし
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // A dropped link is rebuilt up to CONNECT_TRIALNUM times. If that fails, the
                    // method returns RE_BOOT without retrying the write.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //強制的にネットワーク再切断再接続
                    shutDownNetwork();
                    // NOT_RESPONSE tears the link down and pauses before reconnecting, then
                    // retries the write on the next trial.
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //ネットワーク再接続
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    // A status-0 reply ends the write attempt with CLOSE and no further trials.
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                { //その他の接続不能
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }
    }
}
