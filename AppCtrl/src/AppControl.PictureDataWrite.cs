/*
 * Sends picture-adjustment commands to the connected device, retries each one and records the
 * outcome in process_type for the caller to read. Every sender follows the same cycle: start
 * timeout_timer, send the command, poll rcv_flag until it clears, then turn rcv_status and
 * returnCode into an ErrorCode. Success sets process_type to DO. GET_ERRORCODE and TIMEOUT just
 * use up an attempt, DISCONNECT and NOT_RESPONSE reconnect first, and the other outcomes end the
 * call with CLOSE, TOP or RE_BOOT. The PM4 and PM3 writers also read the value back through
 * checkENV, checkJPD or checkJPD_LEO3 before counting a write as done.
 */
using System;
using System.Text;
using Network_Library;
using AppSetingInfoFile;
using FileIO_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// Switches the connection to Compatible mode and then sends the CTM command up to TRIALNUM
        /// times. The command is sent only when process_type is still TOP after the switch. If
        /// every attempt ends in GET_ERRORCODE or TIMEOUT, process_type stays TOP.
        /// </summary>
        public void setGammaCalibResult()
        {
            // Clears the receive status before setToCompatible runs, so that nothing the mode
            // switch leaves behind is read as this command's result.
            rcv_status = -1;

            setToCompatible();

            // setToCompatible can change process_type. Any value other than TOP means the switch
            // did not leave the session ready, so nothing is sent.
            if (process_type != ProcessType.TOP)
            {
                return;
            }
            // Resets the status again, because the mode switch may have set it.
            rcv_status = -1;
            bool e;
            for (int i = 0; i < TRIALNUM; i++)
            {
                // The timer runs for the whole attempt, covering the pre-send wait and the polling
                // loop below. Each branch that follows stops it only if it is still enabled.
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                e = setCTM();
                if (e)
                {
                    do
                    {
                        // Polls in SN_NUM-millisecond steps until rcv_flag clears. Because this is
                        // a do/while, at least one sleep always happens, even when the flag is
                        // already clear. No limit is coded here, so the loop ends only when
                        // rcv_flag becomes false.
                        System.Threading.Thread.Sleep(SN_NUM);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // Maps the receive status to an error code. Here 0 means NULL, 1 means a reply
                    // came back, 2 means timeout and 3 means disconnect. Any other value,
                    // including the initial -1, counts as no response.
                    switch (rcv_status)
                    {
                        case 0:
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            // A reply only counts as success when its return code equals Normal_OK.
                            // Any other code goes round the loop again.
                            if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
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
                    // setCTM reported that the command could not be sent, so the attempt ends
                    // without polling and the timer is stopped here instead.
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting i to TRIALNUM ends the for loop after this pass, so a success is
                    // never sent twice.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else
                {
                    // GET_ERRORCODE and TIMEOUT have empty branches. The loop simply goes on to
                    // the next attempt on the same connection.
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // The gamma path reconnects in Compatible mode, while the other setters
                        // below reconnect in Cedia mode.
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        // If every one of the CONNECT_TRIALNUM reconnects fails, the method gives
                        // up and asks for a reboot instead of sending on a dead link.
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // A device that stopped answering is shut down and waited on before
                        // reconnecting, unlike the disconnect case, which reconnects straight
                        // away.
                        shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        // Status 0 means NULL in the send paths. It ends the session with CLOSE at
                        // once, with no further attempts.
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // Setting TOP after a failed send lets the caller start again from the TOP
                        // state.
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
        }
        //--- PM4 ------
        public void setEnvParam(byte param, bool sw)
        {
            // For the listed projector types, waits before the first send: 3500 ms when the item
            // is PT and 350 ms for any other item. Other types skip this wait.
            if (Program.mainCtrl.PJ_Type == ProjectorType.X700 ||
                Program.mainCtrl.PJ_Type == ProjectorType.X500 ||
                Program.mainCtrl.PJ_Type == ProjectorType.X750 ||
                Program.mainCtrl.PJ_Type == ProjectorType.X550 ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                if (param == (byte)EnvItemType.PT)
                {
                    System.Threading.Thread.Sleep(3500);
                }
                else
                {
                    System.Threading.Thread.Sleep(350);
                }
            }

            // Cleared once before the loop. Later attempts rely on the receive path to overwrite
            // the status.
            rcv_status = -1;
            bool e;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                // Every attempt waits a fixed 100 ms before sending, on top of the one-time delay
                // above.
                System.Threading.Thread.Sleep(100);
                e = setPM4(param, sw);
                if (e)
                {
                    do
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // Same mapping as the gamma path. Status 1 is a success only when returnCode
                    // compares equal to Normal_OK.
                    switch (rcv_status)
                    {
                        case 0:
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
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
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // checkENV makes its own read attempts and can itself reconnect or set
                    // process_type to CLOSE, TOP or RE_BOOT. If it returns false, this loop still
                    // carries on and resends the write.
                    e=checkENV(param, sw);
                    if (e)
                    {
                        // Both the write and the readback succeeded, so the loop ends with
                        // process_type DO. checkENV has already set DO as well.
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else
                    {

                    }
                }
                else
                {
                    // From here the failure handling is the same as in setGammaCalibResult, except
                    // that reconnects use Cedia mode.
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // A send that could not be issued ends the call with TOP and makes no
                        // further attempts.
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
        }
        //--- PM3 ------
        public void setJPD(EnvCmdType cmdType)
		{
			// These three command types return before anything is sent, so process_type stays as
			// it was.
			if (cmdType == EnvCmdType.DR || cmdType == EnvCmdType.DG || cmdType == EnvCmdType.DB)
            {
                return;
            }

            rcv_status = -1;
            bool e;
            for (int i = 0; i < TRIALNUM; i++)
            {
                // The pre-send wait depends on the command: LA, CL and EN wait 2800 ms on every
                // attempt. CM waits 350 ms only on the listed projector types. All other commands
                // send at once.
                timeout_timer.Start();
                if (cmdType == EnvCmdType.LA)
                {
                    System.Threading.Thread.Sleep(2800);
                }
                else if (cmdType == EnvCmdType.CL)
                {
                    System.Threading.Thread.Sleep(2800);
                }
                else if (cmdType == EnvCmdType.EN)
                {
                    System.Threading.Thread.Sleep(2800);
                }
                else if (cmdType == EnvCmdType.CM)
                {
                    if (Program.mainCtrl.PJ_Type == ProjectorType.X700 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.X500 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.X750 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.X550 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                        Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                    {
                        System.Threading.Thread.Sleep(350);
                    }
                }
                else
                {
                }
                // Only the send differs by type. The polling, status mapping and recovery below
                // are shared.
                if (Program.mainCtrl.PJ_Type == ProjectorType.X75)
                {
                    e = setPM3_MK5(cmdType);
                }
                else
                {
                    e = setPM3_MK6(cmdType);
                }
                if (e)
                {
                    do
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                    } while (rcv_flag);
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
                            if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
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
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // A write counts as done only when the readback check also succeeds. Otherwise
                    // the next attempt sends the same command again.
                    e = checkJPD(cmdType);
                    if (e)
                    {
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else
                    {

                    }
                }
                else
                {
                    // GET_ERRORCODE and TIMEOUT use up an attempt. The remaining codes follow the
                    // same reconnect or abort rules as the PM4 path, in Cedia mode.
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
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
        }

        /// <summary>
        /// The LEO3 version of setJPD. It uses a while loop with a manual counter so that some
        /// commands can be skipped with continue and still use up an attempt. DR, DG and DB are
        /// ignored here too.
        /// </summary>
        public void setJPD_LEO3(EnvCmdTypeLEO3 cmdType)
        {
            if (cmdType == EnvCmdTypeLEO3.DR || cmdType == EnvCmdTypeLEO3.DG || cmdType == EnvCmdTypeLEO3.DB)
            {
                return;
            }

            rcv_status = -1;
            bool e;
            // The counter is advanced by hand: at the bottom of the loop, on either skip branch,
            // or by jumping to TRIALNUM on success.
            int i = 0;
			while (i < TRIALNUM)
            {
                timeout_timer.Start();
                // ME and CL wait 2800 ms and LL waits 350 ms before each attempt. Other commands
                // do not wait. The wait and the timer start both happen before the skip checks
                // below.
                if (cmdType == EnvCmdTypeLEO3.ME)
                {
                    System.Threading.Thread.Sleep(2800);
                }
                else if (cmdType == EnvCmdTypeLEO3.CL)
                {
                    System.Threading.Thread.Sleep(2800);
                }
                else if (cmdType == EnvCmdTypeLEO3.LL)
                {
                    System.Threading.Thread.Sleep(350);
                }
                else
                {
                }

                // LP is skipped when b_leo3_lazor_flag and OkVersionLEO3Kai2 are both true, and CV
                // is skipped when they are not both true. So only one of the two is ever sent for
                // a given state. While the condition holds, every pass is used up without sending.
                if((b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2) && (cmdType == EnvCmdTypeLEO3.LP))
                {
                    i++;
                    continue;
                }
                else if(!(b_leo3_lazor_flag && Program.mainCtrl.OkVersionLEO3Kai2) && cmdType == EnvCmdTypeLEO3.CV)
                {
                    i++;
                    continue;
                }
                // Sends the LEO3 command. The polling and status handling that follow match the
                // other setters.
                e = setPM3_LEO3(cmdType);
                if (e)
                {
                    do
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                    } while (rcv_flag);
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
                            if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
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
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // The readback must match before the loop ends. A mismatch falls through to
                    // the increment at the bottom and the write is tried again.
                    e = checkJPD_LEO3(cmdType);
                    if (e)
                    {
                        // After success, i is set to TRIALNUM and the increment below makes it
                        // TRIALNUM+1, which still ends the loop.
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else
                    {

                    }
                }
                else
                {
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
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
                // Only attempts that fall through reach this increment: success, mismatch,
                // GET_ERRORCODE, TIMEOUT, or a reconnect that worked.
                i++;
            }
        }

        /// <summary>
        /// Takes the current picture mode from adjParam and, for modes 0C to 11 only, passes a
        /// zero-based index together with jpd_param.pmux to setPMAdjustName. Nothing happens when
        /// pmux is null or the mode is outside that range.
        /// </summary>
        public void setJPD_AdjustName()
        {
            if (jpd_param.pmux != null)
            {
                // Starts as the empty string, so a null pictureMode goes to the default branch and
                // is ignored.
                string tmpString = "";
                if (Program.mainCtrl.adjParam.pictureMode != null)
                {
                    // The picture mode bytes are read as ASCII text, so two bytes become a
                    // two-character hex string such as "0E".
                    tmpString = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.pictureMode);
                }
                switch (tmpString)
                {
                    case "0C":
                    case "0D":
                    case "0E":
                    case "0F":
                    case "10":
                    case "11":
                        int pmIdx = 0;
                        // Parses the two characters as hex and subtracts 12, so the six modes map
                        // to indexes 0 to 5. For example, "0E" becomes 14 and then 2, and "11"
                        // becomes 17 and then 5.
                        if (Int32.TryParse(tmpString, System.Globalization.NumberStyles.AllowHexSpecifier, null,out pmIdx))
                        {
                            pmIdx = pmIdx - 12;                                    
                        }
                        setPMAdjustName(pmIdx, this.jpd_param.pmux);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads a PM4 item back and compares it with the expected value: envCalcParam when sw is
        /// true, envOriginParam when it is false. It makes up to TRIALNUM-1 read attempts, so a
        /// TRIALNUM of 3 gives two reads. It returns true and sets process_type to DO only on a
        /// match. It returns false on a mismatch after all attempts or on any aborting error.
        /// </summary>
        public bool checkENV(byte cmdType, bool sw)
        {
            bool e;
            bool is_match=false;
            byte[] cmd_para = new byte[2];
            
            // Reset once before the read loop, as in the setters.
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM-1; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);
                e = getPM4(cmdType);
                if (e)
                {
                    do
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // In this read path, status 0 means data arrived and is a success, unlike the
                    // setters, where 0 means NULL. Status 1 always counts as GET_ERRORCODE here,
                    // and returnCode is not checked.
                    switch (rcv_status)
                    {
                        case 0:
                            // Copies only the first rcvLength bytes of rcvData, so the comparison
                            // ignores anything past the received length.
                            byte[] tmp_rcv_data = new byte[rcvLength];
                            for (int x = 0; x < rcvLength; x++)
                            {
                                tmp_rcv_data[x] = rcvData[x];
                            }
                            // Chooses the expected bytes by item. PM, PT, AD, LM and CM each have
                            // a calculated and an original field. Any other item leaves cmd_para
                            // null.
                            switch (cmdType)
                            {
                                case (byte)EnvItemType.PM:
                                    if(sw){
                                        cmd_para = envCalcParam.pictureMode;
                                    }else{
                                        cmd_para = envOriginParam.pictureMode;
                                    }
                                    break;
                                case (byte)EnvItemType.PT:
                                    if (sw)
                                    {
                                        cmd_para = envCalcParam.pictureTone;
                                    }
                                    else
                                    {
                                        cmd_para = envOriginParam.pictureTone;
                                    }
                                    break;
                                case (byte)EnvItemType.AD:
                                    if (sw)
                                    {
                                        cmd_para = envCalcParam.darkLevel;
                                    }
                                    else
                                    {
                                        cmd_para = envOriginParam.darkLevel;
                                    }
                                    break;
                                case (byte)EnvItemType.LM:
                                    if (sw)
                                    {
                                        cmd_para = envCalcParam.brightLevel;
                                    }
                                    else
                                    {
                                        cmd_para = envOriginParam.brightLevel;
                                    }
                                    break;
                                case (byte)EnvItemType.CM:
                                    if (sw)
                                    {
                                        cmd_para = envCalcParam.color;
                                    }
                                    else
                                    {
                                        cmd_para = envOriginParam.color;
                                    }
                                    break;
                                default:
                                    cmd_para = null;
                                    break;
                            }
                            // is_match is overwritten on each successful read, so only the most
                            // recent readback decides the result.
                            if ((ArrayEquals(tmp_rcv_data, cmd_para)))
                            {
                                is_match = true;
                            }
                            else
                            {
                                is_match = false;
                            }
                            // A received reply counts as SUCCESS even when the values differ. The
                            // mismatch is handled by going round the loop again, not by the error
                            // code.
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
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Only a match returns true. A mismatch falls through to the next read without
                    // resending the write.
                    if (is_match)
                    {
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                        return true;
                    }
                    else
                    {
                        
                    }
                }
                else
                {
                    // The failure handling mirrors the setters, with Cedia-mode reconnects, but
                    // each aborting path also returns false to the caller.
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        process_type = ProcessType.CLOSE;
                        return false;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        process_type = ProcessType.TOP;
                        return false;
                    }
                    else
                    {
                        process_type = ProcessType.CLOSE;
                        return false;
                    }
                }
            }
            // Reached when every read attempt ended in a mismatch, GET_ERRORCODE or TIMEOUT, or
            // after a successful reconnect on the last pass. process_type is not changed here.
            return false;

        }
    }
}
