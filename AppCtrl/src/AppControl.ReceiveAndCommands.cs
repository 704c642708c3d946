/*
 * Runs request-and-reply exchanges with a device through LANCtrl, and moves measurement arrays
 * between fields and files through FileIO. Each send helper checks LANCtrl's command mode, fills
 * the shared ctrlCmd, sends it and sets rcv_flag. The private handlers RecieveData,
 * ProcessErrorCode, ProcessTimeout and ProcessDisConnect record rcv_status 0 to 3 and then clear
 * the flag, and offRcvFlag clears it with no status. Callers such as getModelName_Comp start
 * timeout_timer, send, poll until rcv_flag is false, then read rcv_status and rcvData to pick a
 * retry, a reconnect or the next process_type. Matching save and open methods pass the same arrays
 * to FileIO.
 */
using System;
using System.Security.Policy;
using System.Text;
using Network_Library;
using FileIO_Library;
using System.Timers;
using System.Windows.Forms;
using AppSetingInfoFile;
using System.Threading;

namespace AppCtrl
{
    public partial class AppControl
    {

        //---
        public bool saveCalibLog(string path, byte[] header)
        {
            // Passes the six measurement arrays to FileIO in a fixed order: GR, GG, GB, then CX,
            // CY, CZ. FileIO's success flag is returned unchanged.
            bool stat = FileIO.SaveCaribLog(path, header, measureVal_GR, measureVal_GG, measureVal_GB,
                                        measureVal_CX, measureVal_CY, measureVal_CZ);
            return stat;
        }
        //---
        public bool saveCalibData(string path, byte[] header)
        {
            bool stat;
            // Chooses which array to write. When the first entry of m2_bank in the main
            // controller's h_calibData equals HEADER_LENGTH, dataM2_result is saved; otherwise the
            // working dataM2 is saved. The header and p1 arrays are the same in both branches.
            if (Program.mainCtrl.h_calibData.m2_bank[0] == HEADER_LENGTH)
            {
                stat = FileIO.SaveCaribData(path, header, p1Red, p1Green, p1Blue, dataM2_result);
            }
            else
            {
                stat = FileIO.SaveCaribData(path, header, p1Red, p1Green, p1Blue, dataM2);
            }
            return stat;
        }

        public bool saveInitCalibData(string path, byte[] header)
        {
            bool stat;
            // Writes dataM2_init in place of dataM2, with the same p1 arrays. openInitCalibData
            // loads into this same field.
            stat = FileIO.SaveCaribData(path, header, p1Red, p1Green, p1Blue, dataM2_init);
            return stat;
        }

        //---
        public bool openCalibData(string path, ref byte[] header)
        {
            // FileIO fills header, the p1 arrays and dataM2_result through ref parameters, so
            // these fields may be replaced by whatever arrays FileIO assigns to them.
            bool stat = FileIO.OpenCaribData(path, ref header, ref p1Red, ref p1Green, ref p1Blue, ref dataM2_result);

            // The copy runs whatever stat is. Both dataM2 and dataM2_result need at least nine
            // elements, or this loop throws IndexOutOfRangeException.
            for (int i = 0; i < 9; i++)
            {
                dataM2[i] = dataM2_result[i];
            }

            return stat;
        }

        public bool openInitCalibData(string path, ref byte[] header)
        {
            // Loads into dataM2_init only. dataM2 and dataM2_result keep their current contents.
            bool stat = FileIO.OpenCaribData(path, ref header, ref p1Red, ref p1Green, ref p1Blue, ref dataM2_init);
            return stat;
        }

        public void initJPDParam()
        {
            // Every field assigned below ends up null. Code that reads jpd_param after this call
            // must handle null until those fields are assigned again.
            jpd_param.pmpm = null;
            jpd_param.pman = null;
            jpd_param.pmdi = null;
            jpd_param.pmpr = null;
            jpd_param.pmcl = null;
            jpd_param.pmcc = null;
            jpd_param.pmgr = null;
            jpd_param.pmgg = null;
            jpd_param.pmgb = null;
            jpd_param.pmor = null;
            jpd_param.pmog = null;
            jpd_param.pmob = null;
            jpd_param.pmgt = null;
            jpd_param.pmfw = null;
            jpd_param.pmfr = null;
            jpd_param.pmfg = null;
            jpd_param.pmfb = null;
            jpd_param.pmcn = null;
            jpd_param.pmbr = null;
            jpd_param.pmco = null;
            jpd_param.pmti = null;
            jpd_param.pmrn = null;
            jpd_param.pmmn = null;
            jpd_param.pmbn = null;
            jpd_param.pmgc = null;
            jpd_param.pmgf = null;
            jpd_param.pmdr = null;
            jpd_param.pmdg = null;
            jpd_param.pmdb = null;
            jpd_param.pmrw = null;
            jpd_param.pmrr = null;
            jpd_param.pmrg = null;
            jpd_param.pmrb = null;
            jpd_param.pmkw = null;
            jpd_param.pmkr = null;
            jpd_param.pmkg = null;
            jpd_param.pmkb = null;
            jpd_param.pmcb = null;
            jpd_param.pmar = null;
            jpd_param.pmao = null;
            jpd_param.pmay = null;
            jpd_param.pmag = null;
            jpd_param.pmac = null;
            jpd_param.pmab = null;
            jpd_param.pmam = null;
            jpd_param.pmhr = null;
            jpd_param.pmho = null;
            jpd_param.pmhy = null;
            jpd_param.pmhg = null;
            jpd_param.pmhc = null;
            jpd_param.pmhb = null;
            jpd_param.pmhm = null;
            jpd_param.pmsr = null;
            jpd_param.pmso = null;
            jpd_param.pmsy = null;
            jpd_param.pmsg = null;
            jpd_param.pmsc = null;
            jpd_param.pmsb = null;
            jpd_param.pmsm = null;
            jpd_param.pmlr = null;
            jpd_param.pmlo = null;
            jpd_param.pmly = null;
            jpd_param.pmlg = null;
            jpd_param.pmlc = null;
            jpd_param.pmlb = null;
            jpd_param.pmlm = null;
            jpd_param.pmcm = null;
            jpd_param.pmcd = null;
            jpd_param.pmla = null;
            jpd_param.pmlp = null;
            jpd_param.pmcv = null;

            jpd_param.pmma = null;
            jpd_param.pmus = null;
            jpd_param.pmrp = null;
            jpd_param.pmen = null;
            jpd_param.pmdy = null;

            jpd_param.pmst = null;
            jpd_param.pmme = null;
            jpd_param.pmgm = null;
            jpd_param.pmll = null;
            jpd_param.pmtm = null;
            jpd_param.pmtl = null;
            jpd_param.pmdc = null;
            jpd_param.pmbn = null;
            jpd_param.pmqn = null;
        }
        //---
        public void initJGDParam()
        {
            // Sets the red, blue and green fields of jgd_param to null, in the same way
            // initJPDParam clears its fields.
            jgd_param.red = null;
            jgd_param.blue = null;
            jgd_param.green = null;

        }
        //---

        public void getModelName_Comp()
        {
            // rcv_status is set to -1 before the first attempt. If a wait ends without any handler
            // setting a status, the switch below reaches its default branch and the attempt counts
            // as NOT_RESPONSE.
            rcv_status = -1;
            bool state = false;

            // Each pass is one attempt. Success sets i to TRIALNUM to leave the loop.
            // GET_ERRORCODE and TIMEOUT retry at once. DISCONNECT and NOT_RESPONSE reconnect first
            // and then retry. If every attempt fails with a retryable code, the loop ends with
            // process_type unchanged and error_code holding the last failure.
            for (int i = 0; i < TRIALNUM; i++)
            {
                // The timer starts before the send, so the bound on the wait counts from here. The
                // WAIT_TIME_CMP pause spaces out consecutive commands.
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);

                // getZ0A returns false without sending when the link is not in compatible mode.
                // That case becomes NOT_SETCOMMAND below.
                state = getZ0A();

                if (state)
                {
                    // Busy-waits in steps of SN_NUM milliseconds until a handler or offRcvFlag
                    // clears rcv_flag. Each handler sets rcv_status before it clears the flag, so
                    // the status read after this loop is already current.
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                            break;
                    }

                    // The timer is stopped only if it is still running, so a timer that has
                    // already fired is left as it is.
                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();

                    switch (rcv_status)
                    {
                        // Status 0 means RecieveData stored a reply in rcvData and rcvLength.
                        case 0:
                            //******************
                            modelName = new byte[NAME_LENGTH];
                            // The name is always NAME_LENGTH bytes long. A longer reply is cut to
                            // its first NAME_LENGTH bytes.
                            if (rcvLength > NAME_LENGTH)
                            {
                                for (int j = 0; j < NAME_LENGTH; j++)
                                    modelName[j] = rcvData[j];
                            }
                            else
                            {
                                // A reply of NAME_LENGTH bytes or fewer is copied and the rest is
                                // padded with 0x20 spaces. For example, with NAME_LENGTH 8 and
                                // rcvLength 5, bytes 0 to 4 come from rcvData and bytes 5 to 7
                                // become 0x20.
                                for (int j = 0; j < NAME_LENGTH; j++)
                                {
                                    if (j < rcvLength)
                                        modelName[j] = rcvData[j];
                                    else
                                        modelName[j] = 0x20;

                                }
                            }
                            //*****************
                            h_colorProf.model_name = modelName;
                            h_calibData.model_name = modelName;
                            h_calibLog.model_name = modelName;
                            //*****************
                            error_code = ErrorCode.SUCCESS;
                            break;
                        case 1:
                            // Status 1 comes from ProcessErrorCode, which has already stored the
                            // reported code in returnCode.
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case 2:
                            // Status 2 comes from ProcessTimeout.
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case 3:
                            // Status 3 comes from ProcessDisConnect, which has already closed the
                            // link and cleared okNetWork.
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:
                            // Any other status lands here, including the initial -1 left when only
                            // offRcvFlag ended the wait.
                            error_code = ErrorCode.NOT_RESPONSE;//failed
                            break;

                    }
                }
                else
                {
                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();

                    // Nothing was sent, so there is no reply to wait for. The timer is stopped and
                    // the attempt is marked NOT_SETCOMMAND.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting the counter to TRIALNUM ends the for loop after this pass, just as a
                    // break would.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                    continue;
                else if (error_code == ErrorCode.TIMEOUT)
                    continue;
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // ProcessDisConnect already closed the link, so this branch only reconnects.
                    // It tries up to CONNECT_TRIALNUM times, WAIT_TIME apart, and stops as soon as
                    // okNetWork reads true.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }
                    // If no reconnect worked, the method gives up with RE_BOOT. Otherwise the
                    // outer loop goes on to its next attempt.
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Here the link may still be open, so it is shut down and given WAIT_TIME
                    // before reconnecting in the same way as the DISCONNECT branch.
                    shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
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
                    // A send refused because of the command mode returns at once with TOP; it is
                    // not retried.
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


        public void sendN_Comp()
        {
            // For the ZH, ZM, ZL and ZP projector types, the method returns without sending
            // anything.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZH)
            {
                return;
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZM)
            {
                return;
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZL)
            {
                return;
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                return;
            }
            else
            {
                // Uses the same send-and-wait pattern as getModelName_Comp. Here, though,
                // rcv_status is not examined, and error_code is written only when sendN refuses to
                // send.
                rcv_status = -1;
                bool state = false;
                for (int i = 0; i < TRIALNUM; i++)
                {
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);

                    state = sendN();

                    if (state)
                    {
                        while (true)
                        {
                            // Polls in SN_NUM steps until a handler or offRcvFlag clears rcv_flag.
                            Thread.Sleep(SN_NUM);
                            if (!rcv_flag)
                                break;
                        }
                        if (timeout_timer.Enabled)
                            timeout_timer.Stop();
                    }
                    else
                    {
                        if (timeout_timer.Enabled)
                            timeout_timer.Stop();

                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                }
            }
        }
        //--------
        public bool checkDynamicIris()
        {
            // Queries first, then decodes the main controller's adjParam.dynamicIris bytes as
            // ASCII text.
            getLensApertureStatus();
            string val = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.dynamicIris);
            // This is an exact string match. Only the one-character text "0" (byte 0x30) gives
            // true; "00", "1" or "0" with padding all give false.
            switch (val)
            {

                case "0":
                    return true;
                default:
                    return false;
            }
        }
        //--------
        public bool checkDynamicCTRL()
        {
            int val = 0;

            // getDynamicCtrlStatus supplies val through an out parameter. True is returned only
            // when val is 0.
            getDynamicCtrlStatus(out val);
            int to_int = val;

            switch (to_int)
            {
                case 0:
                    return true;
                default:
                    return false;
            }
        }

        public bool checkColorProfile()
        {
            getColorProfile();

            bool stat = false;
            // The colorProfile bytes of the main controller's adjParam are decoded as ASCII and
            // compared as one whole string.
            string ColorProfileParam = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorProfile);
            // Unlike the other two checks, the special value gives false. Only exactly "09" gives
            // false; every other text, "9" included, gives true.
            switch (ColorProfileParam)
            {
                case "09":
                    stat = false;
                    break;
                default:
                    stat = true;
                    break;
            }
            return stat;
        }


        //-------
        private void offRcvFlag(object sender, ElapsedEventArgs e)
        {
            // Has the System.Timers.Timer Elapsed handler signature. Clearing rcv_flag ends any
            // polling wait even when no reply came, and rcv_status is left as it was.
            if (rcv_flag)
            {
                rcv_flag = false;
            }
        }
        //-------
        private void RecieveData(int length)
        {
            // The reply bytes come from LANCtrl.GetData for the given length. rcvLength records
            // that length for readers such as getModelName_Comp.
            rcvData = new byte[length];
            rcvData = LANCtrl.GetData(length);
            rcvLength = length;
            // Data and status are stored before rcv_flag is cleared, because a waiting loop reads
            // them as soon as it sees the flag false.
            rcv_status = 0;
            rcv_flag = false;
        }
        //--------
        private void ProcessErrorCode(CmdProc.ErrorParam code)
        {
            // returnCode keeps the reported error value. Status 1 tells the waiting caller that an
            // error code arrived instead of data.
            returnCode = code;
            rcv_status = 1;
            rcv_flag = false;
        }
        //--------
        private void ProcessTimeout()
        {
            // Status 2 marks a timeout passed in through this handler. It is kept apart from the
            // -1 left when only offRcvFlag ends a wait.
            rcv_status = 2;
            rcv_flag = false;
        }
        //--------
        private void ProcessDisConnect()
        {
            // The link is closed and okNetWork cleared before the status is published. A caller
            // that sees status 3 therefore finds okNetWork false and starts its reconnect loop
            // from there.
            LANCtrl.DisConnect();
            okNetWork = false;
            rcv_status = 3;
            rcv_flag = false;
        }
        //-------
        public void setCompatible()
        {
            // If the link is already in compatible mode, there is nothing to wait for, so rcv_flag
            // is cleared. Otherwise the mode is switched and rcv_flag is set, so the caller waits
            // until a handler clears it.
            if (LANCtrl.GetCommandMode() == COMPATIBLE)
                rcv_flag = false;
            else
            {
                LANCtrl.SetCommandMode(COMPATIBLE);
                rcv_flag = true;
            }

            // checkComMode is false after a compatible request and true after a CEDIA one, whether
            // or not a switch was needed.
            checkComMode = false;
        }
        //-------
        public void setCEDIA()
        {
            // Works the same way as setCompatible, but for CEDIA mode.
            if (LANCtrl.GetCommandMode() == CEDIA)
                rcv_flag = false;
            else
            {
                LANCtrl.SetCommandMode(CEDIA);
                rcv_flag = true;
            }

            checkComMode = true;
        }
        //-------
        public void setData(byte[] data, int length)
        {
            // Hands the bytes to LANCtrl and raises rcv_flag, so the caller can wait for a handler
            // to clear it.
            LANCtrl.SetData(data, length);
            rcv_flag = true;
        }
        //--------
        private bool getZF6()
        {
            // Sends only in compatible mode. In any other mode nothing is sent, rcv_flag is
            // cleared so no wait follows, and false is returned.
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) == 0)
            {
                byte[] param1 = null;
                byte[] param2 = null;

                // ctrlCmd is one shared field. Every member is assigned here so that no value from
                // the previous command carries over into this one.
                ctrlCmd.cmd = this.ZF6;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
                // ParamNum is set on LANCtrl itself, not on ctrlCmd, before each send.
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);

                // The flag is raised after SendCommand, so the caller's polling loop waits for a
                // handler or offRcvFlag.
                rcv_flag = true;

                return true;
            }
            else
            {
                rcv_flag = false;
                return false;
            }
        }
        //--------
        private bool getZ0A()
        {
            // Works the same way as getZF6, but with Z0A. getModelName_Comp calls this and turns a
            // false return into NOT_SETCOMMAND.
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) == 0)
            {
                byte[] param1 = null;
                byte[] param2 = null;

                ctrlCmd.cmd = this.Z0A;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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
        //---------
        private bool setUED(int param)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) == 0)
            {
                byte[] param1;

                // A param of 0 to 9 selects param0 to param9. Any other value sends a null first
                // parameter.
                switch (param)
                {
                    case 0:
                        param1 = this.param0;
                        break;
                    case 1:
                        param1 = this.param1;
                        break;
                    case 2:
                        param1 = this.param2;
                        break;
                    case 3:
                        param1 = this.param3;
                        break;
                    case 4:
                        param1 = this.param4;
                        break;
                    case 5:
                        param1 = this.param5;
                        break;
                    case 6:
                        param1 = this.param6;
                        break;
                    case 7:
                        param1 = this.param7;
                        break;
                    case 8:
                        param1 = this.param8;
                        break;
                    case 9:
                        param1 = this.param9;
                        break;
                    default:
                        param1 = null;
                        break;
              
                }
                byte[] param2 = null;

                ctrlCmd.cmd = this.UED;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                // b_set is true here, unlike in the query helpers, and the timeout is the same
                // Timeout_6Sec value.
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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
        //---------
        private bool setUEF(int param)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) == 0)
            {
                byte[] param1;

                // Uses the same 0 to 9 mapping as setUED, but sends it with UEF.
                switch (param)
                {
                    case 0:
                        param1 = this.param0;
                        break;
                    case 1:
                        param1 = this.param1;
                        break;
                    case 2:
                        param1 = this.param2;
                        break;
                    case 3:
                        param1 = this.param3;
                        break;
                    case 4:
                        param1 = this.param4;
                        break;
                    case 5:
                        param1 = this.param5;
                        break;
                    case 6:
                        param1 = this.param6;
                        break;
                    case 7:
                        param1 = this.param7;
                        break;
                    case 8:
                        param1 = this.param8;
                        break;
                    case 9:
                        param1 = this.param9;
                        break;
                    default:
                        param1 = null;
                        break;

                }
                byte[] param2 = null;

                ctrlCmd.cmd = this.UEF;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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
        //--------
        private bool setCTM()
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) == 0)
            {
                // adjParam.gammaCalibResult is sent as it stands at call time. If that field is
                // null, a null first parameter goes out.
                byte[] param1 = adjParam.gammaCalibResult;
                byte[] param2 = null;

                ctrlCmd.cmd = this.CTM;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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
        //--------
        private bool getPM(byte paramType)
        {
            // The PM helpers send only in CEDIA mode, the reverse of the compatible-only helpers
            // above. In other modes they clear rcv_flag and return false.
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1;
                // Codes 0 to 6, 8 and 9 are mapped; 7 and any other value fall to the default and
                // send a null first parameter. For 0, the first parameter is PM, the same array
                // used as the command.
                switch (paramType)
                {
                    case 0:
                        param1 = this.PM;
                        break;
                    case 1:
                        param1 = this.PR;
                        break;
                    case 2:
                        param1 = this.CL;
                        break;
                    case 3:
                        param1 = this.GT;
                        break;
                    case 4:
                        param1 = this.CM;
                        break;
                    case 5:
                        param1 = this.LA;
                        break;
                    case 6:
                        param1 = this.LP;
                        break;
                    case 8:
                        param1 = this.CT;
                        break;
                    case 9:
                        param1 = this.CV;
                        break;
                    default:
                        param1 = null;
                        break;
                }
                byte[] param2 = null;

                // Every PM variant sends the PM command as a query with b_set false. Only param1
                // differs between them.
                ctrlCmd.cmd = this.PM;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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
        //--------
        private bool getPMHP()
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                // The first parameter is always HP, sent with the PM command.
                byte[] param1 = this.HP;                
                byte[] param2 = null;

                ctrlCmd.cmd = this.PM;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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
        //--------
        private bool getDI()
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                // The first parameter is always DI, sent with the PM command.
                byte[] param1 = this.DI;
                byte[] param2 = null;

                ctrlCmd.cmd = this.PM;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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

        //--------
        private bool getPM4(byte paramType)
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1;
                // Codes 0 to 4 are mapped. Any other value sends a null first parameter.
                switch (paramType)
                {
                    case 0:
                        param1 = this.PM;
                        break;
                    case 1:
                        param1 = this.FW;
                        break;
                    case 2:
                        param1 = this.KW;
                        break;
                    case 3:
                        param1 = this.RW;
                        break;
                    case 4:
                        param1 = this.CO;
                        break;
                    default:
                        param1 = null;
                        break;
                }

                byte[] param2 = null;

                ctrlCmd.cmd = this.PM;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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

        //--------
        private bool getPM2(byte paramType)
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] param1;
                // paramType is cast to EnvCmdType and looked up in the static CmdParam_PM fields,
                // not in this class's own arrays. A byte with no matching case gives a null first
                // parameter.
                switch ((EnvCmdType)paramType)
                {
                    case EnvCmdType.PM:
                        param1 = CmdParam_PM.PM;
                        break;
                    case EnvCmdType.PR:
                        param1 = CmdParam_PM.PR;
                        break;
                    case EnvCmdType.CL:
                        param1 = CmdParam_PM.CL;
                        break;
                    case EnvCmdType.CC:
                        param1 = CmdParam_PM.CC;
                        break;
                    case EnvCmdType.GR:
                        param1 = CmdParam_PM.GR;
                        break;
                    case EnvCmdType.GG:
                        param1 = CmdParam_PM.GG;
                        break;
                    case EnvCmdType.GB:
                        param1 = CmdParam_PM.GB;
                        break;
                    case EnvCmdType.OR:
                        param1 = CmdParam_PM.OR;
                        break;
                    case EnvCmdType.OG:
                        param1 = CmdParam_PM.OG;
                        break;
                    case EnvCmdType.OB:
                        param1 = CmdParam_PM.OB;
                        break;
                    case EnvCmdType.FW:
                        param1 = CmdParam_PM.FW;
                        break;
                    case EnvCmdType.FR:
                        param1 = CmdParam_PM.FR;
                        break;
                    case EnvCmdType.FG:
                        param1 = CmdParam_PM.FG;
                        break;
                    case EnvCmdType.FB:
                        param1 = CmdParam_PM.FB;
                        break;
                    case EnvCmdType.CN:
                        param1 = CmdParam_PM.CN;
                        break;
                    case EnvCmdType.BR:
                        param1 = CmdParam_PM.BR;
                        break;
                    case EnvCmdType.CO:
                        param1 = CmdParam_PM.CO;
                        break;
                    case EnvCmdType.TI:
                        param1 = CmdParam_PM.TI;
                        break;
                    case EnvCmdType.RN:
                        param1 = CmdParam_PM.RN;
                        break;
                    case EnvCmdType.MN:
                        param1 = CmdParam_PM.MN;
                        break;
                    //---
                    case EnvCmdType.GC:
                        param1 = CmdParam_PM.GC;
                        break;
                    case EnvCmdType.GF:
                        param1 = CmdParam_PM.GF;
                        break;
                    case EnvCmdType.DR:
                        param1 = CmdParam_PM.DR;
                        break;
                    case EnvCmdType.DG:
                        param1 = CmdParam_PM.DG;
                        break;
                    case EnvCmdType.DB:
                        param1 = CmdParam_PM.DB;
                        break;
                    case EnvCmdType.RW:
                        param1 = CmdParam_PM.RW;
                        break;
                    case EnvCmdType.RR:
                        param1 = CmdParam_PM.RR;
                        break;
                    case EnvCmdType.RG:
                        param1 = CmdParam_PM.RG;
                        break;
                    case EnvCmdType.RB:
                        param1 = CmdParam_PM.RB;
                        break;
                    case EnvCmdType.KW:
                        param1 = CmdParam_PM.KW;
                        break;
                    case EnvCmdType.KR:
                        param1 = CmdParam_PM.KR;
                        break;
                    case EnvCmdType.KG:
                        param1 = CmdParam_PM.KG;
                        break;
                    case EnvCmdType.KB:
                        param1 = CmdParam_PM.KB;
                        break;
                    case EnvCmdType.AR:
                        param1 = CmdParam_PM.AR;
                        break;
                    case EnvCmdType.AO:
                        param1 = CmdParam_PM.AO;
                        break;
                    case EnvCmdType.AY:
                        param1 = CmdParam_PM.AY;
                        break;
                    case EnvCmdType.AG:
                        param1 = CmdParam_PM.AG;
                        break;
                    case EnvCmdType.AC:
                        param1 = CmdParam_PM.AC;
                        break;
                    case EnvCmdType.AB:
                        param1 = CmdParam_PM.AB;
                        break;
                    case EnvCmdType.AM:
                        param1 = CmdParam_PM.AM;
                        break;
                    //--
                    case EnvCmdType.HR:
                        param1 = CmdParam_PM.HR;
                        break;
                    case EnvCmdType.HO:
                        param1 = CmdParam_PM.HO;
                        break;
                    case EnvCmdType.HY:
                        param1 = CmdParam_PM.HY;
                        break;
                    case EnvCmdType.HG:
                        param1 = CmdParam_PM.HG;
                        break;
                    case EnvCmdType.HC:
                        param1 = CmdParam_PM.HC;
                        break;
                    case EnvCmdType.HB:
                        param1 = CmdParam_PM.HB;
                        break;
                    case EnvCmdType.HM:
                        param1 = CmdParam_PM.HM;
                        break;
                    //---
                    case EnvCmdType.SR:
                        param1 = CmdParam_PM.SR;
                        break;
                    case EnvCmdType.SO:
                        param1 = CmdParam_PM.SO;
                        break;
                    case EnvCmdType.SY:
                        param1 = CmdParam_PM.SY;
                        break;
                    case EnvCmdType.SG:
                        param1 = CmdParam_PM.SG;
                        break;
                    case EnvCmdType.SC:
                        param1 = CmdParam_PM.SC;
                        break;
                    case EnvCmdType.SB:
                        param1 = CmdParam_PM.SB;
                        break;
                    case EnvCmdType.SM:
                        param1 = CmdParam_PM.SM;
                        break;
                    //--
                    case EnvCmdType.LR:
                        param1 = CmdParam_PM.LR;
                        break;
                    case EnvCmdType.LO:
                        param1 = CmdParam_PM.LO;
                        break;
                    case EnvCmdType.LY:
                        param1 = CmdParam_PM.LY;
                        break;
                    case EnvCmdType.LG:
                        param1 = CmdParam_PM.LG;
                        break;
                    case EnvCmdType.LC:
                        param1 = CmdParam_PM.LC;
                        break;
                    case EnvCmdType.LB:
                        param1 = CmdParam_PM.LB;
                        break;
                    case EnvCmdType.LM:
                        param1 = CmdParam_PM.LM;
                        break;
                    case EnvCmdType.CM:
                        param1 = CmdParam_PM.CM;
                        break;
                    case EnvCmdType.LA:
                        param1 = CmdParam_PM.LA;
                        break;
                    case EnvCmdType.LP:
                        param1 = CmdParam_PM.LP;
                        break;
                    case EnvCmdType.CV:
                        param1 = CmdParam_PM.CV;
                        break;
                    //----
                    case EnvCmdType.RP:
                        param1 = CmdParam_PM.RP;
                        break;
                    case EnvCmdType.EN:
                        param1 = CmdParam_PM.EN;
                        break;
                    case EnvCmdType.DY:
                        param1 = CmdParam_PM.DY;
                        break;
                    //--------
                    case EnvCmdType.ST:
                        param1 = CmdParam_PM.ST;
                        break;
                    case EnvCmdType.ME:
                        param1 = CmdParam_PM.ME;
                        break;
                    case EnvCmdType.GM:
                        param1 = CmdParam_PM.GM;
                        break;
                    case EnvCmdType.LL:
                        param1 = CmdParam_PM.LL;
                        break;
                    case EnvCmdType.TM:
                        param1 = CmdParam_PM.TM;
                        break;
                    case EnvCmdType.TL:
                        param1 = CmdParam_PM.TL;
                        break;
                    default:
                        param1 = null;
                        break;
                }
                //------
                byte[] param2 = null;

                // Uses the same query settings as getPM. Only the source of param1 differs.
                ctrlCmd.cmd = this.PM;
                ctrlCmd.param1 = param1;
                ctrlCmd.param2 = param2;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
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
        }//------

    }
}
