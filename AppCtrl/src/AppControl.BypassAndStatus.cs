/*
 * Sends projector bypass reset commands and reads picture-status values over the LAN link, each
 * through the same send, wait and retry loop. Each public method starts timeout_timer, calls a
 * sender that fills the shared ctrlCmd, polls until rcv_flag drops, and maps rcv_status onto
 * error_code. error_code then either sets process_type (DO, RE_BOOT, CLOSE or TOP) or leads to
 * another try, up to TRIALNUM tries. setBypass and resetBypass switch the link to Compatible mode,
 * send N_Comp, run the model-specific bypass routine and then call setToCEDIA; the bypass routines
 * reconnect in Compatible mode. The get methods call setToCEDIA first, reconnect in Cedia mode,
 * and parse the reply bytes as a hexadecimal number into their out parameter, while the senders
 * shown here build a command only when the link reports CEDIA mode.
 */
using System;
using System.Media;

namespace AppCtrl
{
    public partial class AppControl
    {
        #region AutoFocus Funcs
        //********************************************************************
        //lens compensation mode2 off(Reset Bypass ver.2.00)
        public void resetCTCBypass()
        {
            // Restores the value saved in c11_18_dat by sending it with setC01, with up to
            // TRIALNUM tries, and leaves the outcome in error_code and process_type. If no saved
            // value is marked valid, it returns at once and sends nothing.
            bool cmdFlag;

            // Default first argument to setC01, kept unless the projector type is one of the four
            // checked below.
            UInt16 gainMG02 = MG0_DATA_LENGTH;
            // First setC01 argument used instead for ZEUS_Z1, NX9, NX7 and NX5.
            UInt16 FL = 0x0070;

            UInt16 max_gain = gainMG02;

            // Picks the first setC01 argument by model. For example, an NX7 sends FL (0x0070), and
            // any type not listed sends MG0_DATA_LENGTH.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                max_gain = FL;
            else
                max_gain = gainMG02;
            // Without a valid saved value there is nothing to restore, so the method returns
            // before touching rcv_status, the timer or the network; process_type and error_code
            // keep their previous values.
            if (!c11_18_valid)
                return;
            // The valid flag is cleared before the send, so the saved value is used by one call
            // only. A second call stops at the guard above, even if this call fails all its tries.
            c11_18_valid = false;
            // The saved value itself, sent as the second setC01 argument on every try.
            UInt16 gainMG00 = c11_18_dat;

            //********************************************************************
            //********************************************************************
            //off status
            rcv_status = -1;
            // Each pass is one send attempt. SUCCESS ends the loop by pushing i to TRIALNUM, while
            // GET_ERRORCODE, TIMEOUT and a reconnect that works go straight to the next pass. If
            // every pass ends in a retry, the loop runs out and process_type is not assigned here,
            // so callers must read error_code. Example with a TRIALNUM of 3: TIMEOUT, then
            // DISCONNECT with a working reconnect, then SUCCESS gives process_type DO.
            for (int i = 0; i < TRIALNUM; i++)
            {
                // The timer runs across the pre-send pause and the reply wait of this attempt, and
                // is stopped below once the wait is over.
                timeout_timer.Start();
                // Pause of WAIT_TIME_CMP ms before each send, including the first.
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                // A false result skips the reply wait and becomes NOT_SETCOMMAND.
                cmdFlag = setC01((UInt16)max_gain, gainMG00);

                if (cmdFlag)
                {
                    // Polls every SN_NUM ms until rcv_flag is false. The loop has no count or time
                    // limit of its own and ends only when rcv_flag is cleared; only then is
                    // rcv_status read.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    // Stopped only if still running, so each attempt's Start begins from a stopped
                    // timer.
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    // rcv_status was set to -1 before the loop. If nothing has set it when the
                    // wait ends, -1 falls to the default branch and counts as NOT_RESPONSE, which
                    // leads to a reconnect.
                    switch (rcv_status)
                    {
                        // For this set command, status 0 is not treated as success. It maps to
                        // NULL, which ends the method with CLOSE; the get methods treat the same
                        // status as a data reply.
                        case 0: //(正常終了）応答キャプチャー処理中。正常受信
                            error_code = ErrorCode.NULL;
                            break;
                        case 1: //（正常終了）正常受信
                            // The frame arrived, but only a Normal_OK return code counts as
                            // success. Any other code is retried without reconnecting.
                            if (returnCode == Network_Library.CmdProc.ErrorParam.Normal_OK)   // Return Code正常,
                                error_code = ErrorCode.SUCCESS;
                            else
                                error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        // A timeout is retried on the same connection, without reconnecting.
                        case 2: //（異常終了）タイムアウト．プロジェクター無し
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        // A dropped connection goes to the reconnect branch below, which does not
                        // shut the link down first.
                        case 3: //（異常終了）接続断
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        // Busy and any unknown status share NOT_RESPONSE, which shuts the link
                        // down before reconnecting.
                        case 4: //Busy
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // A refused send skips the reply wait and ends the method with TOP below.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting i to TRIALNUM makes the loop condition false, so no further attempt
                    // follows a success.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                    continue;
                else if (error_code == ErrorCode.TIMEOUT)
                    continue;
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // A dropped link is reopened in Compatible mode without a shutdown first, with
                    // up to CONNECT_TRIALNUM tries of WAIT_TIME each.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    // If all CONNECT_TRIALNUM reconnects fail, the method gives up with RE_BOOT.
                    // If one works, the same command is sent again on the next pass, and that pass
                    // still counts against TRIALNUM.
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The link is shut down and left idle for WAIT_TIME before the reopen tries.
                    // With a CONNECT_TRIALNUM of 3 and every reopen failing, that is four
                    // WAIT_TIME pauses before RE_BOOT.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NULL)
                {
                    // A status-0 reply ends this method at once with CLOSE, even with tries left.
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A send that was not accepted is not retried; the method returns with TOP.
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }
        //********************************************************************

        //********************************************************************
        //lens compensation mode2 off(Reset Bypass ver.2.00)
        public void resetCTCBypass_Leo3()
        {
            // Turns the bypass off for the ZH, ZM, ZL and ZP models by sending fixed values
            // through setD01. Unlike resetCTCBypass, it needs no saved value and sends on every
            // call; its error handling is the same.
            bool cmdFlag;

            // Fixed value passed to setD01 as the second argument, through Test_mode_status.
            int T_Shift = 0x180;
            int Test_mode_status;
            // Third setD01 argument, zero on every call.
            byte Dynamic_Contrast = 0x00;

            Test_mode_status = T_Shift;
            //********************************************************************
            //off status
            rcv_status = -1;
            // Same retry and reconnect handling as resetCTCBypass: up to TRIALNUM sends, with
            // Compatible mode reconnects.
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                // All three arguments are constants, so every attempt sends the same command:
                // 0x00, 0x180 and 0x00.
                cmdFlag = setD01(0x00, Test_mode_status, Dynamic_Contrast);

                if (cmdFlag)
                {
                    // Same poll as in resetCTCBypass. It waits, with no limit of its own, until
                    // rcv_flag is false.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    // The mapping matches resetCTCBypass, so a status-1 reply whose return code is
                    // not Normal_OK is retried, not accepted.
                    switch (rcv_status)
                    {
                        // Status 0 again ends the method with CLOSE rather than success.
                        case 0: //(正常終了）応答キャプチャー処理中。正常受信
                            error_code = ErrorCode.NULL;
                            break;
                        case 1: //（正常終了）正常受信
                            if (returnCode == Network_Library.CmdProc.ErrorParam.Normal_OK)   // Return Code正常,
                                error_code = ErrorCode.SUCCESS;
                            else
                                error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2: //（異常終了）タイムアウト．プロジェクター無し
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3: //（異常終了）接続断
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        case 4: //Busy
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // On SUCCESS, process_type becomes DO and the loop ends. resetBypass then calls
                // setToCEDIA whatever the outcome.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                    continue;
                else if (error_code == ErrorCode.TIMEOUT)
                    continue;
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnects in Compatible mode, which is the mode the bypass commands are
                    // sent in.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Busy or unknown status: the link is shut down, left for WAIT_TIME, and
                    // reopened in Compatible mode with up to CONNECT_TRIALNUM tries.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // Not retried: a refused setD01 call ends the method with TOP.
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }
        //********************************************************************

        public void setBypass()
        {
            // The link is switched to Compatible mode before anything is sent, and setToCEDIA is
            // called at the end.
            setToCompatible();
            // N_Comp goes out after the mode switch and before the bypass command.
            Program.mainCtrl.sendN_Comp();
            // ZH, ZM, ZL and ZP take the _Leo3 routine. Every other type, including ZEUS_Z1 and
            // the NX models, takes the general one.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                setCTCBypass_Leo3();
            else
                setCTCBypass();
            // Reached on every path, including after a RE_BOOT or CLOSE return, because the bypass
            // routines return normally rather than throwing.
            setToCEDIA();
        }
        /// <summary>
        /// Counterpart of setBypass that undoes the bypass, with the same mode switches and model
        /// split but calling the reset routines.
        /// </summary>
        public void resetBypass()
        {
            setToCompatible();
            Program.mainCtrl.sendN_Comp();
            // For models outside ZH, ZM, ZL and ZP, resetCTCBypass sends only if a saved value is
            // marked valid. Otherwise this call does the mode switches and N_Comp and sends no
            // bypass command.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                resetCTCBypass_Leo3();
            else
                resetCTCBypass();
            // Called on every path, so the get methods and senders that follow find the link
            // switched to CEDIA.
            setToCEDIA();
        }
        #endregion

        #region LAN_Comm Funcs
        /// <summary>
        /// Queues a read of the DC item under the PM command. It returns true once the command is
        /// handed to LANCtrl, not once a reply arrives; the caller waits for the reply by polling
        /// rcv_flag.
        /// </summary>
        private bool getDC()
        {
            // Sends only while the link is in CEDIA mode. In any other mode nothing is sent, and
            // false tells the caller to end with TOP.
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1 = DC;
                // A read carries no value, so param2 is null.
                byte[] param2 = null;
                //***** Command Status *****
                ctrlCmd.cmd = PM;
                // ctrlCmd is one shared field reused by every sender here, so each sender sets all
                // of its fields before sending.
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                // b_set false marks this as a query; the set variants below pass true.
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                // The command's own timeout uses the library's six-second setting, separate from
                // timeout_timer.
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);
                // rcv_flag is raised after the send, and the caller's poll loop waits until it
                // drops.
                rcv_flag = true;
                return true;
            }
            else
            {
                // rcv_flag is lowered on refusal, so nothing waits for a reply to a command that
                // was never sent.
                rcv_flag = false;
                return false;
            }
        }
        /// <summary>
        /// Sends a set of the DI item under PM, with status as a hex-text parameter. The CEDIA-only
        /// rule and rcv_flag handling are the same as in getDC.
        /// </summary>
        private bool setDI(int status)
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1 = DI;
                byte[] param2 = new byte[1];
                // status becomes uppercase hex text with at least one digit and no padding: 5
                // gives "5", 10 gives "A" and 26 gives "1A", which is two bytes.
                string val = String.Format("{0,0:X1}", status);
                // The text's ASCII bytes replace the one-byte array above, so the length of param2
                // follows the digit count.
                param2 = System.Text.Encoding.ASCII.GetBytes(val);
                //***** Command Status *****
                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                // b_set true marks this as a set command.
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);
                rcv_flag = true;
                return true;
            }
            else
            {
                rcv_flag = false;
                return false;
            }
        }
        /// <summary>
        /// Built like setDI, but writes the DC item that getDC reads.
        /// </summary>
        private bool setDC(int status)
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1 = DC;
                byte[] param2 = new byte[1];
                // Example: status 12 is sent as the single ASCII character "C".
                string val = String.Format("{0,0:X1}", status);
                param2 = System.Text.Encoding.ASCII.GetBytes(val);
                //***** Command Status *****
                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);
                rcv_flag = true;
                return true;
            }
            else
            {
                rcv_flag = false;
                return false;
            }
        }
        /// <summary>
        /// Sets the HD item under the IS command instead of PM, with the same hex-text value and
        /// CEDIA-only rule.
        /// </summary>
        private bool setISHD(int status)
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1 = HD;
                byte[] param2 = new byte[1];
                // Example: status 3 goes out as "3", and status 16 as the two characters "10".
                string val = String.Format("{0,0:X1}", status);
                param2 = System.Text.Encoding.ASCII.GetBytes(val);
                //***** Command Status *****
                ctrlCmd.cmd = IS;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);
                rcv_flag = true;
                return true;
            }
            else
            {
                rcv_flag = false;
                return false;
            }
        }
        /// <summary>
        /// Sets the HL item under IS and is otherwise built like setISHD.
        /// </summary>
        private bool setISHL(int status)
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1 = HL;
                byte[] param2 = new byte[1];
                string val = String.Format("{0,0:X1}", status);
                param2 = System.Text.Encoding.ASCII.GetBytes(val);
                //***** Command Status *****
                ctrlCmd.cmd = IS;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);
                rcv_flag = true;
                return true;
            }
            else
            {
                rcv_flag = false;
                return false;
            }
        }
        /// <summary>
        /// Sets the FS item under IS and is otherwise built like setISHD.
        /// </summary>
        private bool setISFS(int status)
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1 = FS;
                byte[] param2 = new byte[1];
                string val = String.Format("{0,0:X1}", status);
                param2 = System.Text.Encoding.ASCII.GetBytes(val);
                //***** Command Status *****
                ctrlCmd.cmd = IS;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);
                rcv_flag = true;
                return true;
            }
            else
            {
                rcv_flag = false;
                return false;
            }
        }

        /// <summary>
        /// Reads the DC item through getDC and returns it in status. status stays 0 unless a
        /// status-0 reply arrives, so callers also see 0 on timeout, failed reconnect or a refused
        /// send; error_code and process_type tell these cases apart.
        /// </summary>
        public void getDynamicCtrlStatus(out int status)
        {
            status = 0;

            // getDC refuses to send in any mode but CEDIA, so the switch comes first. Nothing here
            // switches the link back afterwards.
            setToCEDIA();
            // Reset once, before the first attempt.
            rcv_status = -1;
            bool cmdFlag;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                // Fixed 100 ms pause before each send, not WAIT_TIME_CMP as in the bypass
                // routines.
                System.Threading.Thread.Sleep(100);
                cmdFlag = getDC();

                if (cmdFlag)
                {
                    // Same SN_NUM poll as the bypass routines, ending only when rcv_flag is false.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        case 0: //(正常終了）応答キャプチャー処理中。正常受信
                            // For a read, status 0 carries the reply, and the first rcvLength
                            // bytes of rcvData are copied out.
                            byte[] data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                data[j] = rcvData[j];
                            }
                            // The reply bytes are decoded as ASCII text.
                            string strData = System.Text.Encoding.ASCII.GetString(data);
                            int val;
                            // AllowHexSpecifier reads bare hex digits with no 0x prefix, sign or
                            // surrounding whitespace: "1" gives 1, and both "0A" and "A" give 10.
                            bool rtn = int.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier,
                                null, out val);
                            // Text that does not parse, such as an empty reply when rcvLength is
                            // 0, becomes 0 and still counts as SUCCESS.
                            if (rtn == false)
                                val = 0x00;
                            // status is written only here, so earlier failed attempts leave it at
                            // 0.
                            status = val;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        // Unlike the bypass routines, a read does not treat status 1 as success;
                        // the read is tried again.
                        case 1: //（正常終了）正常受信
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2: //（異常終了）タイムアウト．プロジェクター無し
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3: //（異常終了）接続断
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        case 4: //Busy
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // No reply wait follows a refused send, so the timer started above is stopped
                    // here, and the method then ends with TOP.
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                    continue;
                else if (error_code == ErrorCode.TIMEOUT)
                    continue;
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnects in Cedia mode, not Compatible mode, because these
                    // reads run under CEDIA.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Busy or unknown status: shut down, wait WAIT_TIME, then reopen in
                    // Cedia mode.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }
        /// <summary>
        /// Returns the parsed reply to the getISHD query in status, with the same retry, reconnect
        /// and zero-default rules as getDynamicCtrlStatus.
        /// </summary>
        public void getHDR10PictureMode(out int status)
        {
            status = 0;

            // CEDIA mode is set first because the senders shown here build a command only in that
            // mode.
            setToCEDIA();
            rcv_status = -1;
            bool cmdFlag;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);
                // A false result skips the wait and ends the method with TOP.
                cmdFlag = getISHD();

                if (cmdFlag)
                {
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        case 0: //(正常終了）応答キャプチャー処理中。正常受信
                            byte[] data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                data[j] = rcvData[j];
                            }
                            // Example: a reply of the two bytes "1F" decodes to the text "1F" and
                            // parses to 31.
                            string strData = System.Text.Encoding.ASCII.GetString(data);
                            int val;
                            bool rtn = int.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier,
                                null, out val);
                            // A parse failure gives 0, the same value as the default set at the
                            // start.
                            if (rtn == false)
                                val = 0x00;
                            status = val;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        // A status-1 reply is tried again on the same connection, like a timeout.
                        case 1: //（正常終了）正常受信
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2: //（異常終了）タイムアウト．プロジェクター無し
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3: //（異常終了）接続断
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        case 4: //Busy
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                    continue;
                else if (error_code == ErrorCode.TIMEOUT)
                    continue;
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Dropped link: up to CONNECT_TRIALNUM reopen attempts in Cedia mode, each
                    // followed by WAIT_TIME. A success retries the read; a failure returns with
                    // RE_BOOT.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The link is shut down and left for WAIT_TIME before the reopen attempts
                    // start.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A refused send is not retried, so the method returns TOP with status still
                    // 0.
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }
        /// <summary>
        /// Same read pattern for the getISHL query, with the parsed hex reply placed in status.
        /// </summary>
        public void getHLGPictureMode(out int status)
        {
            // Returned as is unless a status-0 reply is parsed.
            status = 0;

            setToCEDIA();
            rcv_status = -1;
            bool cmdFlag;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);
                cmdFlag = getISHL();

                if (cmdFlag)
                {
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        // Example: a reply of "2" gives status 2. A carriage return after the
                        // digit would make the parse fail and give 0, because AllowHexSpecifier on
                        // its own permits no trailing whitespace.
                        case 0: //(正常終了）応答キャプチャー処理中。正常受信
                            byte[] data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                data[j] = rcvData[j];
                            }
                            string strData = System.Text.Encoding.ASCII.GetString(data);
                            int val;
                            bool rtn = int.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier,
                                null, out val);
                            if (rtn == false)
                                val = 0x00;
                            status = val;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        case 1: //（正常終了）正常受信
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        // A timeout uses up one of the TRIALNUM tries and is retried without
                        // reconnecting.
                        case 2: //（異常終了）タイムアウト．プロジェクター無し
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3: //（異常終了）接続断
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        case 4: //Busy
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // With the timer stopped, process_type becomes TOP below and the method
                    // returns.
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                    continue;
                else if (error_code == ErrorCode.TIMEOUT)
                    continue;
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Busy or unknown status: full shutdown, a WAIT_TIME pause, then Cedia
                    // reconnect attempts.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }
        /// <summary>
        /// Same loop for the getISFS query; on success, status holds the parsed hex reply.
        /// </summary>
        public void getFilmmakerModeSetting(out int status)
        {
            status = 0;

            // The switch to CEDIA happens once, before the loop. Reconnects below reopen in Cedia
            // mode, so later tries stay in that mode.
            setToCEDIA();
            rcv_status = -1;
            bool cmdFlag;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);
                cmdFlag = getISFS();

                if (cmdFlag)
                {
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        // The reply is the first rcvLength bytes of rcvData. With rcvLength 0 the
                        // copy is empty, so status ends up 0 together with SUCCESS.
                        case 0: //(正常終了）応答キャプチャー処理中。正常受信
                            byte[] data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                data[j] = rcvData[j];
                            }
                            string strData = System.Text.Encoding.ASCII.GetString(data);
                            int val;
                            bool rtn = int.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier,
                                null, out val);
                            if (rtn == false)
                                val = 0x00;
                            status = val;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        case 1: //（正常終了）正常受信
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2: //（異常終了）タイムアウト．プロジェクター無し
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        // A dropped connection leads to Cedia reconnects without a prior shutdown.
                        case 3: //（異常終了）接続断
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        case 4: //Busy
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // Stopping the timer here matters because no reply wait follows on this path.
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // Success sets DO and ends the loop, with the parsed value already in status.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                    continue;
                else if (error_code == ErrorCode.TIMEOUT)
                    continue;
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Shut down first, then wait WAIT_TIME, then make up to CONNECT_TRIALNUM Cedia
                    // reopen attempts.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A refused send is not retried; the method ends with TOP.
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }
        /// <summary>
        /// Reads HDR info with getIFHR. It has the same loop, with Cedia mode reconnects
        /// and a 0 default.
        /// </summary>
        public void getHDRInfo(out int status)
        {
            status = 0;

            // As in the other reads, the mode switch comes before rcv_status is reset and the loop
            // starts.
            setToCEDIA();
            rcv_status = -1;
            bool cmdFlag;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);
                // getIFHR is the query sent on each attempt, and a false result ends the method
                // with TOP.
                cmdFlag = getIFHR();

                if (cmdFlag)
                {
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    switch (rcv_status)
                    {
                        // Example: a reply of "00" parses to 0, the same as the default, so only
                        // error_code SUCCESS and process_type DO show that a reply came.
                        case 0: //(正常終了）応答キャプチャー処理中。正常受信
                            byte[] data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                data[j] = rcvData[j];
                            }
                            string strData = System.Text.Encoding.ASCII.GetString(data);
                            int val;
                            bool rtn = int.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier,
                                null, out val);
                            if (rtn == false)
                                val = 0x00;
                            status = val;
                            error_code = ErrorCode.SUCCESS;
                            break;
                        case 1: //（正常終了）正常受信
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2: //（異常終了）タイムアウト．プロジェクター無し
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3: //（異常終了）接続断
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        case 4: //Busy
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // On success, process_type is DO and the loop stops. After TRIALNUM retried
                // failures the loop ends with process_type unassigned and status 0.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                    continue;
                else if (error_code == ErrorCode.TIMEOUT)
                    continue;
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Shutdown plus a WAIT_TIME pause before reconnecting, as for Busy in the
                    // other reads.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                    else
                        continue;
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // Returns TOP with status 0 when getIFHR does not send.
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }


        #endregion

    }
}
