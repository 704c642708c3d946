/*
 * Sets projector test patterns, their levels and profile names. Most methods first switch the link
 * to compatible mode with setToCompatible, send one command, poll the static rcv_flag until it
 * clears, and then map the static rcv_status and returnCode onto error_code. Timeouts and error
 * replies are retried up to TRIALNUM times. A disconnect or a missing reply rebuilds the link up
 * to CONNECT_TRIALNUM times, and other failures set process_type to CLOSE, TOP or RE_BOOT and
 * return. setAdjustPattern and setSaxPattern (or setSaxPattern_leo3) set onDDAdjustPattern and
 * onSAXPattern, which the matching level setters check before writing. The _leo3 methods write
 * registers directly through getDDRegister_leo3 and setDDRegister_leo3 and have no retry loop.
 */
using System.Text;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// Sends setZE0(param). On an accepted reply it records in onDDAdjustPattern whether param
        /// was nonzero, and setAdjustPatternLevel checks that flag. The outcome is left in
        /// error_code and process_type rather than returned, so callers read those fields after the
        /// call.
        /// </summary>
        public void setAdjustPattern(byte param)
        {
            this.setToCompatible();
            // If process_type is not DO after setToCompatible, the method returns before sending
            // anything, and error_code and onDDAdjustPattern keep their earlier values.
            if (this.process_type != AppControl.ProcessType.DO)
            {
                return;
            }
            // Called once before the retry loop, not once per trial.
            Program.mainCtrl.sendN_Comp();
            // Reset once, before the first trial only. No case below matches -1, so if nothing
            // changes it, the switch yields NOT_RESPONSE.
            AppControl.rcv_status = -1;
            // Allows at most TRIALNUM sends. Success ends the loop by setting i to TRIALNUM: with
            // TRIALNUM 3 and success at i = 0, i becomes 3, the increment makes it 4, and the
            // condition fails. A reconnect also uses up a trial, so a disconnect on the last trial
            // is followed by no further send.
            for (int i = 0; i < this.TRIALNUM; i++)
            {
                // Started before the pause and the send, so the whole wait for a reply is timed.
                this.timeout_timer.Start();
                // The WAIT_TIME_CMP pause comes before every send, the first one included.
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // A false return means the command was not sent. That maps to NOT_SETCOMMAND,
                // which ends the method with process_type TOP.
                bool ret = this.setZE0(param);
                if (ret)
                {
                    // Polls every SN_NUM ms until rcv_flag is false. The body runs at least once,
                    // so each trial waits at least SN_NUM ms even when the flag is already clear.
                    do
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                    }
                    while (AppControl.rcv_flag);
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }
                    // Status 0 gives NULL. Status 1 means a reply arrived, and returnCode then
                    // decides between SUCCESS and GET_ERRORCODE. Status 2 gives TIMEOUT, 3 gives
                    // DISCONNECT, and any other value gives NOT_RESPONSE.
                    switch (AppControl.rcv_status)
                    {
                        case 0:
                            this.error_code = AppControl.ErrorCode.NULL;
                            break;
                        case 1:
                            if (this.returnCode == 0)
                            {
                                // The flag changes only on an accepted reply: param 0 clears it,
                                // and any other value, such as 1 or 255, sets it.
                                if (param != 0)
                                {
                                    this.onDDAdjustPattern = true;
                                }
                                else
                                {
                                    this.onDDAdjustPattern = false;
                                }
                                this.error_code = AppControl.ErrorCode.SUCCESS;
                            }
                            else
                            {
                                this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case 2:
                            this.error_code = AppControl.ErrorCode.TIMEOUT;
                            break;
                        case 3:
                            this.error_code = AppControl.ErrorCode.DISCONNECT;
                            break;
                        default:
                            this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }
                    this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }
                // On SUCCESS the loop stops and process_type stays DO.
                if (this.error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = this.TRIALNUM;
                    this.process_type = AppControl.ProcessType.DO;
                }
                else
                {
                    // GET_ERRORCODE and TIMEOUT go straight to the next trial without touching the
                    // link.
                    if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                    {
                        continue;
                    }
                    if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                    {
                        continue;
                    }
                    if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                    {
                        // Calls initNetwork in Compatible mode up to CONNECT_TRIALNUM times,
                        // waiting WAIT_TIME after each call, and stops at the first call that
                        // leaves okNetWork true. The outer loop then sends the command again if
                        // trials remain.
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        // If every reconnect attempt failed, process_type becomes RE_BOOT and the
                        // method returns without calling setToCEDIA.
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code != AppControl.ErrorCode.NOT_RESPONSE)
                    {
                        // Reached for codes other than SUCCESS, GET_ERRORCODE, TIMEOUT, DISCONNECT
                        // and NOT_RESPONSE. NULL ends with CLOSE and NOT_SETCOMMAND with TOP, and
                        // each path returns at once.
                        if (this.error_code == AppControl.ErrorCode.NULL)
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                        if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                        {
                            this.process_type = AppControl.ProcessType.TOP;
                            return;
                        }
                        this.process_type = AppControl.ProcessType.CLOSE;
                        return;
                    }
                    else
                    {
                        // For NOT_RESPONSE the current link is closed with shutDownNetwork and
                        // WAIT_TIME passes before the same reconnect loop used for DISCONNECT.
                        this.shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        // The same rule as for DISCONNECT: RE_BOOT and return if no reconnect
                        // succeeded.
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                }
            }
            // Reached when the loop finishes, either by success or after TRIALNUM failed trials.
            // In the second case error_code holds the last trial's result.
            this.setToCEDIA();
        }

        /// <summary>
        /// Sends red, green and blue with setZE1 while an adjust pattern is on. It does nothing
        /// unless an earlier setAdjustPattern call succeeded with a nonzero param. It calls neither
        /// setToCompatible, sendN_Comp nor setToCEDIA, so it runs in whatever mode the link is
        /// already in. It follows the same retry and reconnect rules.
        /// </summary>
        public void setAdjustPatternLevel(byte red, byte green, byte blue)
        {
            // This early return leaves error_code and process_type untouched.
            if (!this.onDDAdjustPattern)
            {
                return;
            }
            AppControl.rcv_status = -1;
            // Success ends the loop with i = TRIALNUM, as in setAdjustPattern.
            for (int i = 0; i < this.TRIALNUM; i++)
            {
                this.timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // Each level is one byte, 0 to 255, and is passed on without any change here.
                bool ret = this.setZE1(red, green, blue);
                if (ret)
                {
                    do
                    {
                        // Waits until rcv_flag clears, at least one SN_NUM pause per trial.
                        System.Threading.Thread.Sleep(SN_NUM);
                    }
                    while (AppControl.rcv_flag);
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }
                    // Same status mapping as setAdjustPattern, except that success changes no
                    // flag.
                    switch (AppControl.rcv_status)
                    {
                        case 0:
                            this.error_code = AppControl.ErrorCode.NULL;
                            break;
                        case 1:
                            if (this.returnCode == 0)
                            {
                                this.error_code = AppControl.ErrorCode.SUCCESS;
                            }
                            else
                            {
                                this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case 2:
                            this.error_code = AppControl.ErrorCode.TIMEOUT;
                            break;
                        case 3:
                            this.error_code = AppControl.ErrorCode.DISCONNECT;
                            break;
                        default:
                            this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // NOT_SETCOMMAND ends the method below with process_type TOP.
                    this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }
                if (this.error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = this.TRIALNUM;
                    this.process_type = AppControl.ProcessType.DO;
                }
                else
                {
                    // Error replies and timeouts only use up a trial.
                    if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                    {
                        continue;
                    }
                    if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                    {
                        continue;
                    }
                    if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                    {
                        // Rebuilds the link in Compatible mode. The level command is resent only
                        // if the outer loop has trials left.
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code != AppControl.ErrorCode.NOT_RESPONSE)
                    {
                        // NULL leads to CLOSE and NOT_SETCOMMAND to TOP, and both return
                        // immediately.
                        if (this.error_code == AppControl.ErrorCode.NULL)
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                        if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                        {
                            this.process_type = AppControl.ProcessType.TOP;
                            return;
                        }
                        this.process_type = AppControl.ProcessType.CLOSE;
                        return;
                    }
                    else
                    {
                        // No reply: the link is shut down first, then rebuilt up to
                        // CONNECT_TRIALNUM times.
                        this.shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a pattern on or off with one setC01 write of a pattern code st to register s. On
        /// ZEUS_Z1, NX9, NX7 and NX5 a setCMSRegister step comes first. onSAXPattern follows only
        /// an accepted reply and gates setSaxPatternLevel. When turning off, for those four types
        /// with input disabled, the back colour read at the start is written back at the end if it
        /// was 0.
        /// </summary>
        public void setSaxPattern(int type, bool swOn)
        {
            // Stays 0 when swOn is true, because only the off path reads it.
            int backColor = 0;
            // reg_other is the pattern register for projectors outside the ZEUS_Z1/NX group, and
            // reg_nx is the one used for that group.
            ushort reg_other = 10;
            ushort reg_nx = 40;
            // Read before setToCompatible, while the link is still in its earlier mode.
            if (!swOn)
            {
                Program.mainCtrl.getBackColor(out backColor);
            }
            this.setToCompatible();
            if (this.process_type != AppControl.ProcessType.DO)
            {
                return;
            }
            Program.mainCtrl.sendN_Comp();
            // For these four types register 356 is written first, followed by a 100 ms pause.
            // Turning on with type 0, 2 or 4 writes 0, type 1, 3, 5 or an unknown type writes
            // nothing, and turning off writes 2.
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
            {
                // cm holds the same 356 that the on path passes as a literal.
                ushort cm = 356;
                if (swOn)
                {
                    switch (type)
                    {
                        case 0:
                            this.setCMSRegister(356, 0, false);
                            System.Threading.Thread.Sleep(100);
                            break;
                        case 1:
                            break;
                        case 2:
                            this.setCMSRegister(356, 0, false);
                            System.Threading.Thread.Sleep(100);
                            break;
                        default:
                            // Types 3 and 5 and unknown types also arrive here, but only type 4
                            // writes.
                            if (type == 4)
                            {
                                this.setCMSRegister(356, 0, false);
                                System.Threading.Thread.Sleep(100);
                            }
                            break;
                    }
                }
                else
                {
                    this.setCMSRegister(cm, 2, false);
                    System.Threading.Thread.Sleep(100);
                }
            }
            // s and st are set on every path below. s depends on the projector group, and st
            // depends on the type, with 0 for unknown types. For example, type 3 gives 19 in the
            // group and 53 elsewhere.
            ushort s;
            byte st;
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
            {
                // In the group, even types 0, 2 and 4 give 17, and odd types 1, 3 and 5 give 19.
                s = reg_nx;
                switch (type)
                {
                    case 0:
                        st = 17;
                        break;
                    case 1:
                        st = 19;
                        break;
                    case 2:
                        st = 17;
                        break;
                    case 3:
                        st = 19;
                        break;
                    case 4:
                        st = 17;
                        break;
                    case 5:
                        st = 19;
                        break;
                    default:
                        st = 0;
                        break;
                }
            }
            else
            {
                // Outside the group each of the six types has its own code, rising from 17 to 61.
                s = reg_other;
                switch (type)
                {
                    case 0:
                        st = 17;
                        break;
                    case 1:
                        st = 21;
                        break;
                    case 2:
                        st = 49;
                        break;
                    case 3:
                        st = 53;
                        break;
                    case 4:
                        st = 57;
                        break;
                    case 5:
                        st = 61;
                        break;
                    default:
                        st = 0;
                        break;
                }
            }
            // Turning off replaces the type's code for every type and projector: 0 when
            // EnableInput is true, 3 otherwise.
            if (!swOn)
            {
                if (Program.mainCtrl.EnableInput)
                {
                    st = 0;
                }
                else
                {
                    st = 3;
                }
            }
            // Reset once, before the write loop starts.
            AppControl.rcv_status = -1;
            for (int i = 0; i < this.TRIALNUM; i++)
            {
                this.timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // A single register write. Its bool return only says whether the write was sent;
                // the reply itself is judged through rcv_status.
                bool ret = this.setC01(s, st);
                if (ret)
                {
                    do
                    {
                        // Sleeps in SN_NUM steps until the reply handling clears rcv_flag.
                        System.Threading.Thread.Sleep(SN_NUM);
                    }
                    while (AppControl.rcv_flag);
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }
                    switch (AppControl.rcv_status)
                    {
                        case 0:
                            this.error_code = AppControl.ErrorCode.NULL;
                            break;
                        case 1:
                            if (this.returnCode == 0)
                            {
                                // Set only after returnCode 0, so a failed write leaves the
                                // earlier state for setSaxPatternLevel to check.
                                if (swOn)
                                {
                                    this.onSAXPattern = true;
                                }
                                else
                                {
                                    this.onSAXPattern = false;
                                }
                                this.error_code = AppControl.ErrorCode.SUCCESS;
                            }
                            else
                            {
                                this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case 2:
                            this.error_code = AppControl.ErrorCode.TIMEOUT;
                            break;
                        case 3:
                            this.error_code = AppControl.ErrorCode.DISCONNECT;
                            break;
                        default:
                            this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }
                // Success stops the retries with process_type DO.
                if (this.error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = this.TRIALNUM;
                    this.process_type = AppControl.ProcessType.DO;
                }
                else
                {
                    if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                    {
                        continue;
                    }
                    if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                    {
                        continue;
                    }
                    // A lost link is rebuilt, and the same st is then written again on the next
                    // trial.
                    if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                    {
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        // If no reconnect worked, the result is RE_BOOT. The 2000 ms pause,
                        // setToCEDIA and the back-colour step are all skipped.
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code != AppControl.ErrorCode.NOT_RESPONSE)
                    {
                        // NULL and any remaining code give CLOSE, and NOT_SETCOMMAND gives TOP.
                        if (this.error_code == AppControl.ErrorCode.NULL)
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                        if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                        {
                            this.process_type = AppControl.ProcessType.TOP;
                            return;
                        }
                        this.process_type = AppControl.ProcessType.CLOSE;
                        return;
                    }
                    else
                    {
                        // No response: the link is torn down, WAIT_TIME passes, and reconnecting
                        // starts.
                        this.shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                }
            }
            // A 2000 ms pause after the loop, then the switch back with setToCEDIA. Every early
            // return above skips both.
            System.Threading.Thread.Sleep(2000);
            this.setToCEDIA();
            // Applies only to the four types, only when turning off with input disabled, and only
            // if the value read at the start was 0. So setBackColor always receives 0 here.
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
            {
                if (!swOn)
                {
                    if (!Program.mainCtrl.EnableInput)
                    {
                        if (backColor == 0)
                        {
                            Program.mainCtrl.setBackColor(backColor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Register form of setSaxPattern. Instead of setC01 and a retry loop, it changes bit 0 of
        /// register 131 in bank 0 with getDDRegister_leo3 and setDDRegister_leo3. onSAXPattern is
        /// set from swOn before the write, whatever the write's outcome.
        /// </summary>
        public void setSaxPattern_leo3(int type, bool swOn)
        {
            // Filled only when turning off; otherwise it stays 0.
            int backColor = 0;
            if (!swOn)
            {
                Program.mainCtrl.getBackColor(out backColor);
            }
            this.setToCompatible();
            // As in setSaxPattern, nothing is written unless setToCompatible leaves process_type
            // at DO.
            if (this.process_type != AppControl.ProcessType.DO)
            {
                return;
            }
            Program.mainCtrl.sendN_Comp();
            byte bit = 0;
            // For types 0 to 5 the bit is the type's parity: even types give 0 and odd types give
            // 1. Any other type gives 0.
            switch (type)
            {
                case 0:
                    bit = 0;
                    break;
                case 1:
                    bit = 1;
                    break;
                case 2:
                    bit = 0;
                    break;
                case 3:
                    bit = 1;
                    break;
                case 4:
                    bit = 0;
                    break;
                case 5:
                    bit = 1;
                    break;
                default:
                    bit = 0;
                    break;
            }
            int reg = 131;
            // Turning off with input disabled calls setTestPattern_common(0), and bit keeps the
            // type's value. With input enabled, bit is forced to 0.
            if (!swOn)
            {
                this.onSAXPattern = false;
                if (!Program.mainCtrl.EnableInput)
                {
                    this.setTestPattern_common(0);
                }
                else
                {
                    bit = 0;
                }
            }
            else
            {
                this.onSAXPattern = true;
            }
            // bit is 0 or 1 on every path above, and the mask keeps the OR below limited to bit 0.
            bit &= 1;
            byte bank = 0;
            byte dT = 0;
            // Read-modify-write keeps bits 1 to 7. For example, a read of 55 with bit = 0 gives 54,
            // and with bit = 1 it stays 55.
            this.getDDRegister_leo3(bank, reg, out dT);
            dT &= 254;
            dT |= bit;
            this.setDDRegister_leo3(bank, reg, dT, true);
            // The same 2000 ms pause and setToCEDIA as setSaxPattern. After setToCompatible
            // succeeds there is no early return, so both always run.
            System.Threading.Thread.Sleep(2000);
            this.setToCEDIA();
            // The restore covers only ZH, ZM and ZL. As in setSaxPattern, it writes only when the
            // value read was 0, so it writes 0.
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL)
            {
                if (!swOn)
                {
                    if (!Program.mainCtrl.EnableInput)
                    {
                        if (backColor == 0)
                        {
                            Program.mainCtrl.setBackColor(backColor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the red, green and blue levels with setC01 to three registers, or to six for 3D
        /// sources, each with its own retry loop. Register numbers come from the ZEUS_Z1/NX group
        /// table (42 to 47) or from the other table (11 to 16).
        /// </summary>
        public void setSaxPatternLevel(ushort red, ushort green, ushort blue)
        {
            // The first set (R1, G1, B1) is written for every source. The second set (R2, G2, B2)
            // is written only for 3D sources.
            ushort regR1 = 11;
            ushort regG1 = 12;
            ushort regB1 = 13;
            ushort regR2 = 14;
            ushort regG2 = 15;
            ushort regB2 = 16;
            ushort regR1_nx = 42;
            ushort regG1_nx = 43;
            ushort regB1_nx = 44;
            ushort regR2_nx = 45;
            ushort regG2_nx = 46;
            ushort regB2_nx = 47;
            // setToCompatible runs before the onSAXPattern check, and process_type is not checked
            // after it.
            this.setToCompatible();
            if (!this.onSAXPattern)
            {
                return;
            }
            int count;
            // _3D24Hz and _3D60Hz write six registers, so the same red, green and blue go to both
            // sets. Other sources write three.
            if (this.source_type == AppControl.SourceType._3D24Hz || this.source_type == AppControl.SourceType._3D60Hz)
            {
                count = 6;
            }
            else
            {
                count = 3;
            }
            // n selects both register and channel: 0, 1 and 2 are R1, G1 and B1, and 3, 4 and 5
            // are R2, G2 and B2.
            for (int n = 0; n < count; n++)
            {
                ushort s;
                ushort x;
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
                {
                    switch (n)
                    {
                        case 0:
                            s = regR1_nx;
                            // Keeps the low 12 bits, 0 to 4095. For example, red 5000 gives 5000 &
                            // 4095 = 904.
                            x = (ushort)(red & 4095);
                            break;
                        case 1:
                            s = regG1_nx;
                            x = (ushort)(green & 4095);
                            break;
                        case 2:
                            s = regB1_nx;
                            x = (ushort)(blue & 4095);
                            break;
                        case 3:
                            s = regR2_nx;
                            x = (ushort)(red & 4095);
                            break;
                        case 4:
                            s = regG2_nx;
                            x = (ushort)(green & 4095);
                            break;
                        case 5:
                            s = regB2_nx;
                            x = (ushort)(blue & 4095);
                            break;
                        // n never goes above 5 here, so this branch only gives s and x definite
                        // values.
                        default:
                            s = regG1_nx;
                            x = 0;
                            break;
                    }
                }
                else
                {
                    switch (n)
                    {
                        case 0:
                            s = regR1;
                            x = (ushort)(red & 4095);
                            break;
                        case 1:
                            s = regG1;
                            x = (ushort)(green & 4095);
                            break;
                        case 2:
                            s = regB1;
                            x = (ushort)(blue & 4095);
                            break;
                        case 3:
                            s = regR2;
                            x = (ushort)(red & 4095);
                            break;
                        case 4:
                            s = regG2;
                            x = (ushort)(green & 4095);
                            break;
                        case 5:
                            s = regB2;
                            x = (ushort)(blue & 4095);
                            break;
                        default:
                            s = regG1;
                            x = 0;
                            break;
                    }
                }
                // Reset per register, so each write starts its own status check.
                AppControl.rcv_status = -1;
                // Each register gets up to TRIALNUM trials before the loop moves on to the next
                // register.
                for (int i = 0; i < this.TRIALNUM; i++)
                {
                    this.timeout_timer.Start();
                    System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                    // x is the masked level for the register s chosen above.
                    bool ret = this.setC01(s, x);
                    if (ret)
                    {
                        do
                        {
                            System.Threading.Thread.Sleep(SN_NUM);
                        }
                        while (AppControl.rcv_flag);
                        if (this.timeout_timer.Enabled)
                        {
                            this.timeout_timer.Stop();
                        }
                        // Same mapping as the other write methods: status 1 with returnCode 0
                        // counts as success.
                        switch (AppControl.rcv_status)
                        {
                            case 0:
                                this.error_code = AppControl.ErrorCode.NULL;
                                break;
                            case 1:
                                if (this.returnCode == 0)
                                {
                                    this.error_code = AppControl.ErrorCode.SUCCESS;
                                }
                                else
                                {
                                    this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                                }
                                break;
                            case 2:
                                this.error_code = AppControl.ErrorCode.TIMEOUT;
                                break;
                            case 3:
                                this.error_code = AppControl.ErrorCode.DISCONNECT;
                                break;
                            default:
                                this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        if (this.timeout_timer.Enabled)
                        {
                            this.timeout_timer.Stop();
                        }
                        this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                    }
                    if (this.error_code == AppControl.ErrorCode.SUCCESS)
                    {
                        i = this.TRIALNUM;
                        this.process_type = AppControl.ProcessType.DO;
                    }
                    else
                    {
                        // Error replies and timeouts retry the same register.
                        if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                        {
                            continue;
                        }
                        if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                        {
                            continue;
                        }
                        if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                        {
                            for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                            {
                                this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                                System.Threading.Thread.Sleep(WAIT_TIME);
                                if (this.okNetWork)
                                {
                                    break;
                                }
                            }
                            // Returning here abandons the remaining registers, so some channels
                            // may already hold the new level while others keep the old one.
                            if (!this.okNetWork)
                            {
                                this.process_type = AppControl.ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (this.error_code != AppControl.ErrorCode.NOT_RESPONSE)
                        {
                            if (this.error_code == AppControl.ErrorCode.NULL)
                            {
                                this.process_type = AppControl.ProcessType.CLOSE;
                                return;
                            }
                            // NOT_SETCOMMAND gives TOP, and NULL and any other code give CLOSE,
                            // dropping the rest of the registers.
                            if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                            {
                                this.process_type = AppControl.ProcessType.TOP;
                                return;
                            }
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                        else
                        {
                            // No response: shut down, wait WAIT_TIME, then reconnect and retry
                            // this register.
                            this.shutDownNetwork();
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                            {
                                this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                                System.Threading.Thread.Sleep(WAIT_TIME);
                                if (this.okNetWork)
                                {
                                    break;
                                }
                            }
                            if (!this.okNetWork)
                            {
                                this.process_type = AppControl.ProcessType.RE_BOOT;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Register form of setSaxPatternLevel. Each level is split into a high nibble and a low
        /// byte and written to a register pair in bank 0 with setDDRegister_leo3. There is no retry
        /// loop and no reply check, and only ZH, ZM, ZL and ZP get real values.
        /// </summary>
        public void setSaxPatternLevel_leo3(ushort red, ushort green, ushort blue)
        {
            // As in setSaxPatternLevel, the mode switch comes first and onSAXPattern gates the
            // writes.
            this.setToCompatible();
            if (!this.onSAXPattern)
            {
                return;
            }
            int count;
            // 3D sources write both register sets; other sources write only R, G and B of the
            // first set.
            if (this.source_type == AppControl.SourceType._3D24Hz || this.source_type == AppControl.SourceType._3D60Hz)
            {
                count = 6;
            }
            else
            {
                count = 3;
            }
            byte bank = 0;
            // The pair bases are two apart: 1930, 1932 and 1934 for R, G and B of the first set,
            // and 1936, 1938 and 1940 for the second. Each pair uses the base for the high nibble
            // and base + 1 for the low byte.
            int reg = 1930;
            int reg2 = 1932;
            int reg3 = 1934;
            int reg4 = 1936;
            int reg5 = 1938;
            int reg6 = 1940;
            for (int n = 0; n < count; n++)
            {
                // These defaults hold when the projector is not ZH, ZM, ZL or ZP: reg7 stays reg2
                // and both bytes stay 0, so every pass writes 0 to 1933 and 1932.
                int reg7 = reg2;
                byte data = 0;
                byte data2 = 0;
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                {
                    switch (n)
                    {
                        case 0:
                            reg7 = reg;
                            // Splits a 12-bit level. Red 1443 gives high (1443 >> 8) & 15 = 5 and
                            // low 1443 & 255 = 163, since 5 × 256 + 163 = 1443. Bits above 11 drop
                            // out: 5000 gives 3 and 136, which is 904, the same result as the 4095
                            // mask in setSaxPatternLevel.
                            data = (byte)((red >> 8) & 15);
                            data2 = (byte)(red & 255);
                            break;
                        case 1:
                            reg7 = reg2;
                            data = (byte)((green >> 8) & 15);
                            data2 = (byte)(green & 255);
                            break;
                        case 2:
                            reg7 = reg3;
                            data = (byte)((blue >> 8) & 15);
                            data2 = (byte)(blue & 255);
                            break;
                        case 3:
                            reg7 = reg4;
                            data = (byte)((red >> 8) & 15);
                            data2 = (byte)(red & 255);
                            break;
                        case 4:
                            reg7 = reg5;
                            data = (byte)((green >> 8) & 15);
                            data2 = (byte)(green & 255);
                            break;
                        case 5:
                            reg7 = reg6;
                            data = (byte)((blue >> 8) & 15);
                            data2 = (byte)(blue & 255);
                            break;
                        default:
                            reg7 = reg2;
                            data = 0;
                            data2 = 0;
                            break;
                    }
                }
                // The low byte goes to reg7 + 1 before the high nibble goes to reg7.
                this.setDDRegister_leo3(bank, reg7 + 1, data2, true);
                this.setDDRegister_leo3(bank, reg7, data, true);
            }
        }

        /// <summary>
        /// Reads the name of profile profile_num with getZ3B and decodes the received bytes as
        /// ASCII. Callers get "-" unless a reply with status 0 arrives within the trials.
        /// </summary>
        public void getProfileName(byte profile_num, out string profile_name)
        {
            // Set first so that every return path, including the early one and used-up trials,
            // yields "-".
            profile_name = "-";
            this.setToCompatible();
            if (this.process_type != AppControl.ProcessType.DO)
            {
                return;
            }
            // Sent once, after the mode switch and before the first getZ3B.
            Program.mainCtrl.sendN_Comp();
            AppControl.rcv_status = -1;
            for (int i = 0; i < this.TRIALNUM; i++)
            {
                this.timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // A false return means the request was not sent, which leads to TOP.
                bool ret = this.getZ3B(profile_num);
                if (ret)
                {
                    do
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                    }
                    while (AppControl.rcv_flag);
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }
                    // For this read, status 0 carries the data and counts as success, and status 1
                    // becomes GET_ERRORCODE without a returnCode check. The write methods treat
                    // these two statuses differently.
                    switch (AppControl.rcv_status)
                    {
                        case 0:
                            {
                                // Copies the first rcvLength bytes of rcvData, so rcvLength 0
                                // gives an empty string. Bytes above 127 decode to '?' under
                                // Encoding.ASCII.
                                byte[] name = new byte[this.rcvLength];
                                for (int k = 0; k < this.rcvLength; k++)
                                {
                                    name[k] = this.rcvData[k];
                                }
                                profile_name = Encoding.ASCII.GetString(name);
                                this.error_code = AppControl.ErrorCode.SUCCESS;
                                break;
                            }
                        case 1:
                            this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            this.error_code = AppControl.ErrorCode.TIMEOUT;
                            break;
                        case 3:
                            this.error_code = AppControl.ErrorCode.DISCONNECT;
                            break;
                        default:
                            this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }
                    this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }
                // On success profile_name holds the decoded text and the loop ends.
                if (this.error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = this.TRIALNUM;
                    this.process_type = AppControl.ProcessType.DO;
                }
                else
                {
                    if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                    {
                        continue;
                    }
                    if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                    {
                        continue;
                    }
                    // A lost link is rebuilt and the read is retried on the next trial, if one
                    // remains.
                    if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                    {
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code != AppControl.ErrorCode.NOT_RESPONSE)
                    {
                        // Status 0 is success in this method, so NULL is not produced here. This
                        // branch therefore handles NOT_SETCOMMAND as TOP and anything else as
                        // CLOSE.
                        if (this.error_code == AppControl.ErrorCode.NULL)
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                        if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                        {
                            this.process_type = AppControl.ProcessType.TOP;
                            return;
                        }
                        this.process_type = AppControl.ProcessType.CLOSE;
                        return;
                    }
                    else
                    {
                        // No response: the link is shut down and rebuilt before the next read.
                        this.shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                }
            }
            // Reached on success or after all trials, and in both cases it returns to CEDIA mode.
            this.setToCEDIA();
        }

        /// <summary>
        /// Writes the profile_name bytes for profile profile_num with setZ3B. The bytes are passed
        /// as given, with no length or encoding step here. It uses the same status mapping and
        /// retry rules as setAdjustPattern.
        /// </summary>
        public void setProfileName(byte profile_num, byte[] profile_name)
        {
            this.setToCompatible();
            if (this.process_type != AppControl.ProcessType.DO)
            {
                return;
            }
            // Called once before the write loop, as in the other methods here.
            Program.mainCtrl.sendN_Comp();
            AppControl.rcv_status = -1;
            for (int i = 0; i < this.TRIALNUM; i++)
            {
                this.timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // The name bytes are handed to setZ3B unchanged on each trial.
                bool ret = this.setZ3B(profile_num, profile_name);
                if (ret)
                {
                    do
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                    }
                    while (AppControl.rcv_flag);
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }
                    // Status 1 with returnCode 0 is the only success. Status 0 becomes NULL and
                    // ends the method with CLOSE.
                    switch (AppControl.rcv_status)
                    {
                        case 0:
                            this.error_code = AppControl.ErrorCode.NULL;
                            break;
                        case 1:
                            if (this.returnCode == 0)
                            {
                                this.error_code = AppControl.ErrorCode.SUCCESS;
                            }
                            else
                            {
                                this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case 2:
                            this.error_code = AppControl.ErrorCode.TIMEOUT;
                            break;
                        case 3:
                            this.error_code = AppControl.ErrorCode.DISCONNECT;
                            break;
                        default:
                            this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }
                    this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }
                if (this.error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = this.TRIALNUM;
                    this.process_type = AppControl.ProcessType.DO;
                }
                else
                {
                    // Error replies and timeouts resend the same name.
                    if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                    {
                        continue;
                    }
                    if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                    {
                        continue;
                    }
                    // On a disconnect, the outer loop writes again only if the reconnect succeeds
                    // and trials remain.
                    if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                    {
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code != AppControl.ErrorCode.NOT_RESPONSE)
                    {
                        if (this.error_code == AppControl.ErrorCode.NULL)
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                        if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                        {
                            this.process_type = AppControl.ProcessType.TOP;
                            return;
                        }
                        this.process_type = AppControl.ProcessType.CLOSE;
                        return;
                    }
                    else
                    {
                        // No response: shutDownNetwork, a WAIT_TIME pause, then up to
                        // CONNECT_TRIALNUM reconnects.
                        this.shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                }
            }
            // Returns to CEDIA mode whether the write succeeded or the trials ran out. The early
            // returns inside the loop skip this call.
            this.setToCEDIA();
        }
    }
}
