/*
 * Manages the link to the device through LANCtrl. It opens and closes the connection, switches
 * between COMPATIBLE and CEDIA command modes, and queries the model, firmware version and
 * test-pattern state. Each query follows one pattern: start timeout_timer, pause, send a command,
 * sleep in a loop until rcv_flag drops, stop the timer, then map rcv_status to an ErrorCode and
 * that code to process_type. Failures that mean the link is gone lead to up to CONNECT_TRIALNUM
 * calls to initNetwork, and if none succeeds process_type becomes RE_BOOT. okNetWork,
 * checkComMode, rcv_status, rcv_flag, error_code and process_type are instance state shared by all
 * these methods. getModelType and getModelName run their query between setToCompatible and
 * setToCEDIA, and check process_type for DO after each step.
 */
using System;
using System.Text;
using Network_Library;
using System.Net.Sockets;
using System.Threading;
using System.Timers;

using System.Windows.Forms;

namespace AppCtrl
{
    public partial class AppControl
    {

        /// <summary>
        /// ネットワークを初期化
        /// </summary>
        public void initNetwork(Network_Library.CmdProc.CommandMode mode)
        {
            // okNetWork guards the whole method: while it is true nothing is reconnected, so a
            // caller that wants a fresh link calls shutDownNetwork first.
            if (okNetWork)
            {
                return;
            }

            Network_Library.CmdProc.Result result = default(Network_Library.CmdProc.Result);
            // LocUS selects the path. When it is false, a plain Connect is tried first and the
            // password connect only as a fallback. Once the password connect has succeeded LocUS
            // is true, and later calls go straight to Connect_pass.
            if (LocUS == false)
            {//USモード以外
                result = LANCtrl.Connect(IP_adrs, portNum);
                if (result.CompareTo(CmdProc.Result.CON_OK) == 0)
                {
                    // Callbacks are registered only after a CON_OK result; a failed attempt
                    // registers nothing.
                    LANCtrl.SetReceiveDataCallback(new Network_Library.CmdProc.SendReceiveDataToApp(RecieveData));
                    LANCtrl.SetErrorCallback(new Network_Library.CmdProc.SendErrorCodeToApp(ProcessErrorCode));
                    LANCtrl.SetDisConnectCallback(new Network_Library.CmdProc.SendDisConnectToApp(ProcessDisConnect));
                    LANCtrl.SetTimeOutCallback(new Network_Library.CmdProc.SendTimeOutToApp(ProcessTimeout));
                    LANCtrl.SetCommandMode(mode);
                    // LocUS is already false on this path; the assignment records that the plain
                    // connect, not the password one, made the link.
                    LocUS = false;
                    // checkComMode true means the link is in CEDIA mode, as setCEDIA and
                    // setCompatible leave it: setToCompatible returns early when it is false, and
                    // setToCEDIA returns early when it is true.
                    if (mode == Network_Library.CmdProc.CommandMode.Cedia)
                    {
                        checkComMode = true;
                    }
                    else if (mode == Network_Library.CmdProc.CommandMode.Compatible)
                    {
                        checkComMode = false;
                    }



                    // okNetWork becomes true only here and in the password branch; the reconnect
                    // loops in the other methods break as soon as they see it.
                    okNetWork = true;
                }
                else if (result.CompareTo(CmdProc.Result.CON_NG) == 0)
                {
                    // CON_NG and every other non-OK result leave okNetWork false; of these, only
                    // CON_NOTRES ends the method before the password connect is tried.
                    okNetWork = false;
                }
                else
                {
                    okNetWork = false;
                }

                if (okNetWork == true)
                {//通信できればUS試験は不能
                    return;
                }
                if (result.CompareTo(CmdProc.Result.CON_NOTRES) == 0)
                {//IPが不正であれば、通電検査を行わない
                    return;
                }
                // The DC_INITDONETIME ms pause separates the failed plain connect from the
                // password attempt that follows.
                Thread.Sleep(DC_INITDONETIME);
            }


            // Unless ok_netpass is set on Program.mainCtrl, the password path is skipped entirely
            // and okNetWork stays false.
            if (Program.mainCtrl.ok_netpass == false)
            {
                return;
            }

            // The password is network_pass at index current_pass on Program.mainCtrl, so the
            // caller chooses which entry is tried; each call makes one attempt.
            result = LANCtrl.Connect_pass(IP_adrs, portNum, Program.mainCtrl.network_pass[Program.mainCtrl.current_pass]);

            if (result.CompareTo(CmdProc.Result.CON_OK) == 0)
            {

                LANCtrl.SetReceiveDataCallback(new Network_Library.CmdProc.SendReceiveDataToApp(RecieveData));
                LANCtrl.SetErrorCallback(new Network_Library.CmdProc.SendErrorCodeToApp(ProcessErrorCode));
                LANCtrl.SetDisConnectCallback(new Network_Library.CmdProc.SendDisConnectToApp(ProcessDisConnect));
                LANCtrl.SetTimeOutCallback(new Network_Library.CmdProc.SendTimeOutToApp(ProcessTimeout));
                // Unlike the plain branch, LocUS is set before SetCommandMode. Setting it true
                // makes the next initNetwork skip the plain Connect.
                LocUS = true;
                LANCtrl.SetCommandMode(mode);
                // checkComMode mirrors the requested mode, so setToCompatible and setToCEDIA can
                // tell which switch is still needed; a mode that is neither Cedia nor Compatible
                // leaves it unchanged.
                if (mode == Network_Library.CmdProc.CommandMode.Cedia)
                {
                    checkComMode = true;
                }
                else if (mode == Network_Library.CmdProc.CommandMode.Compatible)
                {
                    checkComMode = false;
                }

                okNetWork = true;
            }
            else if (result.CompareTo(CmdProc.Result.CON_NG) == 0)
            {
                // As in the plain branch, a failure registers no callbacks and leaves LocUS
                // unchanged.
                okNetWork = false;
            }
            else
            {
                okNetWork = false;
            }


        }//public void initNetwork()




        /// <summary>
        /// ネットワークをシャットダウン
        /// </summary>
        public void shutDownNetwork()
        {
            // The link is disconnected only when it is believed open. Clearing okNetWork is what
            // lets the next initNetwork connect again instead of returning at once.
            if (okNetWork)
            {
                LANCtrl.DisConnect();
                okNetWork = false;
            }
        }


        /// <summary>
        /// Switches the link to COMPATIBLE mode. process_type ends as DO on success, RE_BOOT when
        /// reconnects run out, CLOSE or TOP on fatal results, and TOP when every try fails with
        /// GET_ERRORCODE or TIMEOUT.
        /// </summary>
        public void setToCompatible()
        {
            // Any running timeout_timer is stopped first, even when the method then returns early
            // because the mode is already COMPATIBLE.
            if (timeout_timer.Enabled)
            {
                timeout_timer.Stop();
            }
            // checkComMode false means COMPATIBLE is already set. process_type is then left as it
            // was, so a caller testing it for DO sees the result of an earlier step.
            if (checkComMode == false)
            {
                return;
            }
            // rcv_status is reset once, before the loop. If nothing sets it after the command, the
            // default case below turns -1 into NOT_RESPONSE.
            rcv_status = -1;
            // Each trial restarts the timer, waits 100 ms, sends setCompatible and waits for the
            // reply; success sets i to TRIALNUM to end the loop early. Example: with TRIALNUM 3,
            // two timeouts followed by a success give DO on the third pass.
            for (int i = 0; i < TRIALNUM; i++)
            {
                // The timer starts before the 100 ms pause, so that pause counts toward its
                // timeout.
                timeout_timer.Start();
                Thread.Sleep(100);
                setCompatible();
                // The loop sleeps before each check, so every trial waits at least SN_NUM ms. It
                // leaves only when rcv_flag is false, so its length depends on whatever clears
                // that flag.
                while (true)
                {
                    Thread.Sleep(SN_NUM);
                    if (rcv_flag == false)
                    {
                        break;
                    }
                }

                // The timer is stopped after the wait, so each trial's timeout covers only its own
                // pause, send and reply wait.
                if (timeout_timer.Enabled)
                {
                    timeout_timer.Stop();
                }
                // The library's own command mode is checked first: if it already reports
                // COMPATIBLE, the trial counts as success whatever rcv_status holds.
                if (LANCtrl.GetCommandMode() == COMPATIBLE)
                {
                    error_code = ErrorCode.SUCCESS;
                }
                else
                {
                    // rcv_status 0 maps to NULL, 1 depends on returnCode, 2 to TIMEOUT, 3 to
                    // DISCONNECT, and anything else, including the initial -1, to NOT_RESPONSE.
                    switch (rcv_status)
                    {
                        case 0:
                            error_code = ErrorCode.NULL;
                            break;

                        case 1:
                            // A returnCode of Normal_OK counts as success even though the mode
                            // query above did not report COMPATIBLE.
                            if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
                            {
                                checkComMode = false;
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


                // From here error_code decides what happens next. SUCCESS ends the loop,
                // GET_ERRORCODE and TIMEOUT retry, DISCONNECT and NOT_RESPONSE reconnect and then
                // retry, and NULL, NOT_SETCOMMAND or any other code end the method.
                if (error_code == ErrorCode.SUCCESS)
                {
                    checkComMode = false;
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    // Only a failure on the last trial sets TOP; earlier failures just move on to
                    // the next trial with process_type unchanged.
                    if (i == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;
                    }
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    // Same rule as for GET_ERRORCODE: TOP is set only when i is TRIALNUM - 1.
                    if (i == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;
                    }
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {

                    // Up to CONNECT_TRIALNUM reconnects in COMPATIBLE mode, each followed by
                    // WAIT_TIME ms. The first one that sets okNetWork stops this loop, and the
                    // outer trial loop continues.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }

                    // When every reconnect fails, the method returns with RE_BOOT at once and
                    // skips any remaining trials.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // shutDownNetwork clears okNetWork first. Without it, initNetwork would return
                    // at once and the loop below would break on the old true value without
                    // reconnecting.
                    shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }

                }
                else if (error_code == ErrorCode.NULL)
                {
                    // rcv_status 0 ends the method with CLOSE; no further trial is made.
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
                    // Any ErrorCode value not handled above also ends the method with CLOSE.
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }

        }
        /// <summary>
        /// Switches the link to CEDIA mode, mirroring setToCompatible. When checkComMode is already
        /// true it returns at once; otherwise it runs up to TRIALNUM trials of setCEDIA, maps the
        /// outcome to process_type the same way, and reconnects in Cedia mode. The waits differ:
        /// WAIT_TIME_CMP before each send and 300 ms per poll, instead of 100 ms and SN_NUM.
        /// </summary>
        public void setToCEDIA()
        {
            if (timeout_timer.Enabled)
            {
                timeout_timer.Stop();
            }
            // checkComMode true means the link is already in CEDIA mode.
            if (checkComMode == true)
            {
                return;
            }
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                setCEDIA();
                while (true)
                {
                    Thread.Sleep(300);
                    if (rcv_flag == false)
                    {
                        break;
                    }
                }

                if (timeout_timer.Enabled)
                {
                    timeout_timer.Stop();
                }
                // The library's mode is compared with this class's CEDIA field; a match counts as
                // success without looking at rcv_status.
                if (LANCtrl.GetCommandMode() == this.CEDIA)
                {
                    error_code = ErrorCode.SUCCESS;
                }
                else
                {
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


                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting checkComMode true here makes a later setToCEDIA return early and
                    // lets setToCompatible proceed.
                    checkComMode = true;
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    if (i == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;
                    }
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    if (i == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;
                    }
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // The reconnects request Cedia mode, so a successful initNetwork also sets
                        // checkComMode true.
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Same order as in setToCompatible: closing first leaves okNetWork false, so
                    // initNetwork really reconnects.
                    shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }

                }
                else if (error_code == ErrorCode.NULL)
                {
                    // rcv_status 0 ends the method with CLOSE without any further trial.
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
        /// Identifies the model. It switches to COMPATIBLE, calls sendN_Comp on Program.mainCtrl,
        /// sends getZ0A, and from the reply fills modelName and pj_type. It then derives the b_leo3
        /// flags and switches back to CEDIA. A failed mode switch returns before any query is sent.
        /// </summary>
        public void getModelType()
        {
            setToCompatible();
            if (process_type != ProcessType.DO)
            {
                return;
            }

            // sendN_Comp runs once before the retry loop, not on each trial.
            Program.mainCtrl.sendN_Comp();

            rcv_status = -1;
            bool ret;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                // getZ0A reports whether the command could be sent. False skips the wait and
                // becomes NOT_SETCOMMAND, which ends the method with TOP.
                ret = getZ0A();
                if (ret == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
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

                            {
                                // temp holds a copy of the first rcvLength bytes of rcvData; its
                                // first 4 bytes become now_date below.
                                byte[] temp = new byte[rcvLength];
                                for (int t = 0; t < rcvLength; t++)
                                {
                                    temp[t] = rcvData[t];
                                }

                                // modelName is always NAME_LENGTH bytes: a long reply is cut and a
                                // short one is padded with spaces. Example: with NAME_LENGTH 10
                                // and rcvLength 6, bytes 0–5 are copied and bytes 6–9 become ' '.
                                modelName = new byte[NAME_LENGTH];
                                if (NAME_LENGTH <= rcvLength)
                                {
                                    for (int j = 0; j < NAME_LENGTH; j++)
                                    {
                                        modelName[j] = rcvData[j];
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < NAME_LENGTH; j++)
                                    {
                                        if (j < rcvLength)
                                        {
                                            modelName[j] = rcvData[j];
                                        }
                                        else
                                        {
                                            modelName[j] = (byte)' ';
                                        }
                                    }


                                }


                                // All three headers get the same array reference, so a later
                                // change to the model_name bytes of one shows in the others.
                                h_colorProf.model_name = modelName;
                                h_calibData.model_name = modelName;
                                h_calibLog.model_name = modelName;



                                // Each of these fields is turned into a 4-character ASCII string
                                // from its first 4 bytes.
                                string st_date;

                                st_date = System.Text.Encoding.ASCII.GetString(XHH4, 0, 4);
                                string ed_date;
                                ed_date = System.Text.Encoding.ASCII.GetString(XHK1, 0, 4);

                                string etc_date;
                                etc_date = System.Text.Encoding.ASCII.GetString(XHK3, 0, 4);

                                string etc_date2;
                                etc_date2 = System.Text.Encoding.ASCII.GetString(XHK2, 0, 4);

                                string phase_date;
                                phase_date = System.Text.Encoding.ASCII.GetString(XHP1, 0, 4);

                                string phase_date1;
                                phase_date1 = System.Text.Encoding.ASCII.GetString(XHP2, 0, 4);

                                string phase_date2;
                                phase_date2 = System.Text.Encoding.ASCII.GetString(XHP3, 0, 4);

                                string new_st_date;
                                new_st_date = System.Text.Encoding.ASCII.GetString(A0A1, 0, 4);

                                string new_ed_date;
                                new_ed_date = System.Text.Encoding.ASCII.GetString(B2A1, 0, 4);

                                string new_etc_date;
                                new_etc_date = System.Text.Encoding.ASCII.GetString(B2A2, 0, 4);


                                string new_etc_date2;
                                new_etc_date2 = System.Text.Encoding.ASCII.GetString(B2A3, 0, 4);

                                string new_etc_date3;
                                new_etc_date3 = System.Text.Encoding.ASCII.GetString(B5A1, 0, 4);

                                string new_etc_date4;
                                new_etc_date4 = System.Text.Encoding.ASCII.GetString(B5A2, 0, 4);

                                string new_etc_date5;
                                new_etc_date5 = System.Text.Encoding.ASCII.GetString(B5A3, 0, 4);

                                string new_etc_date6;
                                new_etc_date6 = System.Text.Encoding.ASCII.GetString(B5B1, 0, 4);

                                string now_date;
                                // now_date is the first 4 bytes of the reply. The chain below
                                // matches it against B5A1, B5A2, B5A3 and B5B1 in that order, and
                                // the first equal one sets pj_type.
                                now_date = System.Text.Encoding.ASCII.GetString(temp, 0, 4);

                                // CompareTo gives 0 only for equal strings here, so each branch
                                // needs an exact 4-character match. No match leaves okModelType
                                // false and pj_type OTHER.
                                if (now_date.CompareTo(new_etc_date3) == 0)
                                {

                                    okModelType = true;
                                    //機種別で取得　20150706
                                    pj_type = ProjectorType.ZH;
                                }
                                else if (now_date.CompareTo(new_etc_date4) == 0)
                                {
                                    okModelType = true;
                                    //機種別で取得　20150706
                                    pj_type = ProjectorType.ZM;
                                }
                                else if (now_date.CompareTo(new_etc_date5) == 0)
                                {
                                    okModelType = true;
                                    pj_type = ProjectorType.ZL;
                                }
                                else if (now_date.CompareTo(new_etc_date6) == 0)
                                {
                                    okModelType = true;
                                    pj_type = ProjectorType.ZP;
                                }
                                else
                                {
                                    okModelType = false;
                                    pj_type = ProjectorType.OTHER;
                                }

                                // SUCCESS is set whether or not the model matched; an unknown
                                // model is reported through okModelType and pj_type, not through
                                // error_code.
                                error_code = ErrorCode.SUCCESS;
                            }

                            break;

                        case 1:
                            // Every failure case clears okModelType but leaves pj_type as it was.
                            okModelType = false;
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;

                        case 2:
                            okModelType = false;
                            error_code = ErrorCode.TIMEOUT;
                            break;

                        case 3:
                            okModelType = false;
                            error_code = ErrorCode.DISCONNECT;
                            break;

                        default:
                            okModelType = false;
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;

                    }
                }
                else
                {
                    // The timer started for this trial is stopped even though no command went out.
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }


                // In this method GET_ERRORCODE and TIMEOUT do nothing, even on the last trial.
                // After TRIALNUM failed tries process_type keeps the DO left by setToCompatible,
                // and the flags below are still computed from whatever pj_type holds.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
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

                    // The reconnects come back in COMPATIBLE mode, where the query runs, so the
                    // setToCEDIA at the end still switches back.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Closing first clears okNetWork, so each initNetwork below really tries to
                    // connect rather than returning at once.
                    shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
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
           
            //新機種対応 ver.3.00

            b_leo3_flag = (pj_type == ProjectorType.ZH || pj_type == ProjectorType.ZM || pj_type == ProjectorType.ZL)
                        || (pj_type == ProjectorType.ZP) ? true : false;  
            // The three flags nest: b_leo3_flag above covers ZH, ZM, ZL and ZP, this one covers
            // ZH, ZM and ZL, and b_leo3_H_flag covers only ZH and ZM. Because ?: binds more
            // loosely than ||, each whole || chain is evaluated before true or false is chosen.
            b_leo3_lazor_flag = ( pj_type == ProjectorType.ZH || pj_type == ProjectorType.ZM) 
                                || (pj_type == ProjectorType.ZL) ? true : false;
            b_leo3_H_flag = (pj_type == ProjectorType.ZH || pj_type == ProjectorType.ZM) ? true : false;
            // The switch back to CEDIA happens only after the model query; its process_type is
            // what the caller finally sees.
            setToCEDIA();
            if (process_type != ProcessType.DO)
            {
                return;
            }
        }//public void getModelType()

        /// <summary>
        /// Follows the same sequence as getModelType without the model-type check: switch to
        /// COMPATIBLE, call sendN_Comp, query with getZ0A, store the padded model name in the three
        /// headers, then switch back to CEDIA. pj_type, okModelType and the b_leo3 flags are not
        /// touched.
        /// </summary>
        public void getModelName()
        {
            setToCompatible();
            if (process_type != ProcessType.DO)
            {
                return;
            }

            Program.mainCtrl.sendN_Comp();

            rcv_status = -1;
            bool ret;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                ret = getZ0A();
                if (ret == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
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
                            {
                                // Same padding rule as in getModelType: NAME_LENGTH bytes, with
                                // any missing ones filled with spaces.
                                modelName = new byte[NAME_LENGTH];
                                if (NAME_LENGTH <= rcvLength)
                                {
                                    for (int j = 0; j < NAME_LENGTH; j++)
                                    {
                                        modelName[j] = rcvData[j];
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < NAME_LENGTH; j++)
                                    {
                                        if (j < rcvLength)
                                        {
                                            modelName[j] = rcvData[j];
                                        }
                                        else
                                        {
                                            modelName[j] = (byte)' ';
                                        }
                                    }

                                    
                                }
                                h_colorProf.model_name = modelName;
                                h_calibData.model_name = modelName;
                                h_calibLog.model_name = modelName;
                                error_code = ErrorCode.SUCCESS;
                            }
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


                // As in getModelType, GET_ERRORCODE and TIMEOUT only retry; after the last one the
                // loop ends and setToCEDIA still runs.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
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

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // shutDownNetwork first, so okNetWork is false and the reconnect loop cannot
                    // break before trying.
                    shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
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
            // Runs on every path that leaves the loop normally, including after all trials have
            // failed with GET_ERRORCODE or TIMEOUT.
            setToCEDIA();
            if (process_type != ProcessType.DO)
            {
                return;
            }

        }//public void getModelName()

        /// <summary>
        /// Reads the firmware version and sets the feature flags by comparing it against
        /// thresholds. It does not switch the command mode first. A reconnect brings the link back
        /// in CEDIA mode, where the query runs.
        /// </summary>
        public void getVersion()
        {

            // Unlike the model queries there is no mode switch and no sendN_Comp; each trial waits
            // 100 ms and sends getSSV0.
            rcv_status = -1;
            bool ret;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(100);
                ret = getSSV0();
                if (ret == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // okVersionKai and okVersionLEO3Kai are cleared on each trial whose command
                    // went out, before the reply is read. okVersion, okVersionLEO3Kai2 and
                    // okPicMode change only where a branch below sets them.
                    okVersionKai = false;
                    okVersionLEO3Kai = false;
                    switch (rcv_status)
                    {
                        case 0:
                            {
                                // Only the ASCII digits of the reply are kept, packed to the front
                                // of temp, and cnt counts them. Example: reply bytes '1', '.',
                                // '2', '3' give "123" with cnt 3, which parses to 123.
                                byte[] temp = new byte[rcvLength];
                                int cnt = 0;
                                for (int t = 0; t < rcvLength; t++)
                                {
                                    if (('0' <= rcvData[t]) && (rcvData[t] <= '9'))
                                    {
                                        temp[cnt] = rcvData[t];
                                        cnt++;
                                    }
                                }

                                //機種別で分ける　20150706
                                if (Program.mainCtrl.PJ_Type == ProjectorType.NX9
                                    || Program.mainCtrl.PJ_Type == ProjectorType.NX7
                                    || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                                {
                                    //2015vs以前

                                    string ipEn_st;
                                    // The model is taken from Program.mainCtrl.PJ_Type, not from
                                    // this class's pj_type. For NX9, NX7 and NX5 the version is
                                    // compared with up to three thresholds, each the integer in
                                    // the first 3 bytes of its field: EN_V0 sets okVersion, EN_PM
                                    // gates the next step, and EN_K2 sets okVersionKai.
                                    ipEn_st = System.Text.Encoding.ASCII.GetString(EN_V0, 0, 3);

                                    int v_int;
                                    v_int = int.Parse(ipEn_st);

                                    string now_v;
                                    now_v = System.Text.Encoding.ASCII.GetString(temp, 0, cnt);

                                    int n_v;
                                    n_v = int.Parse(now_v);

                                    // Example: if EN_V0 parses to 110 and the reply gives 123,
                                    // okVersion becomes true and the EN_PM check follows. With
                                    // 105, okVersion is false and nothing else is checked.
                                    if (v_int <= n_v)
                                    {
                                        okVersion = true;

                                        string ipEn_st2;
                                        ipEn_st2 = System.Text.Encoding.ASCII.GetString(EN_PM, 0, 3);

                                        int v_int2;
                                        v_int2 = int.Parse(ipEn_st2);

                                        if (v_int2 <= n_v)
                                        {
                                            string ipEn_st3;
                                            ipEn_st3 = System.Text.Encoding.ASCII.GetString(EN_K2, 0, 3);
                                            int v_int3;
                                            v_int3 = int.Parse(ipEn_st3);

                                            if (v_int3 <= n_v)
                                            {
                                                okVersionKai = true;
                                            }

                                            // getPicModeFAHDR is called once the EN_PM threshold
                                            // is met, whether or not EN_K2 is met.
                                            getPicModeFAHDR();

                                        }

                                    }
                                    else
                                    {
                                        okVersion = false;

                                    }
                                }
                                else if ((Program.mainCtrl.PJ_Type == ProjectorType.ZH)
                                    || (Program.mainCtrl.PJ_Type == ProjectorType.ZM)
                                    || (Program.mainCtrl.PJ_Type == ProjectorType.ZL)
                                    || (Program.mainCtrl.PJ_Type == ProjectorType.ZP))
                                {
                                    // For ZH, ZM, ZL and ZP, okVersion and okVersionKai are set
                                    // without any comparison; only the two EN_LEO3 thresholds
                                    // depend on the parsed number.
                                    okVersion = true;
                                    okVersionKai = true;

                                    //新機能向け　対応

                                    string ipEn_st4;
                                    ipEn_st4 = System.Text.Encoding.ASCII.GetString(EN_LEO3_KAI, 0, 3);
                                    int v_int4;
                                    v_int4 = int.Parse(ipEn_st4);

                                    string now_v;
                                    now_v = System.Text.Encoding.ASCII.GetString(temp, 0, cnt);

                                    int n_v;
                                    n_v = int.Parse(now_v);

                                    if (v_int4 <= n_v)
                                    {
                                        okVersionLEO3Kai = true;
                                    }


                                    // The second threshold reuses ipEn_st4 and v_int4 and is
                                    // tested independently of the first, so each of
                                    // okVersionLEO3Kai and okVersionLEO3Kai2 depends only on its
                                    // own threshold.
                                    ipEn_st4 = System.Text.Encoding.ASCII.GetString(EN_LEO3_KAI2, 0, 3);
                                    v_int4 = int.Parse(ipEn_st4);

                                    if (v_int4 <= n_v)
                                    {
                                        okVersionLEO3Kai2 = true;
                                    }

                                    // mm_type starts at 0x00 and, as an out argument, is written
                                    // by getPicModeFAHDR. Any non-zero value clears okPicMode, and
                                    // zero leaves it unchanged.
                                    byte mm_type = 0x00;
                                    getPicModeFAHDR(out mm_type);

                                    if (mm_type != 0x00)
                                    {
                                        okPicMode = false;
                                    }


                                }



                            }
                            // SUCCESS follows any answered case 0, including a model in neither
                            // branch, where only the two flags cleared above have changed.
                            error_code = ErrorCode.SUCCESS;
                            break;

                        case 1:
                            // Failures clear okVersion only; okVersionKai and okVersionLEO3Kai
                            // keep the false set before the switch.
                            okVersion = false;
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;

                        case 2:
                            okVersion = false;
                            error_code = ErrorCode.TIMEOUT;
                            break;

                        case 3:
                            okVersion = false;
                            error_code = ErrorCode.DISCONNECT;
                            break;

                        default:
                            okVersion = false;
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
                    i = TRIALNUM;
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

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // Same reconnect rule as in setToCEDIA: if the link stays down after
                        // CONNECT_TRIALNUM tries, the method ends with RE_BOOT.
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Closing first clears okNetWork, so initNetwork does not return at once.
                    shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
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
        /// Asks with getSSTP whether the test pattern is off and stores the answer in
        /// testpattern_off. It uses the same trial, retry and Cedia-mode reconnect handling as
        /// getVersion, with no mode switch.
        /// </summary>
        public void getTestpatternOff()
        {

            rcv_status = -1;
            bool ret;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(100);
                ret = getSSTP();
                if (ret == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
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
                            {
                                // The whole reply, rcvLength bytes, becomes the string compared
                                // below.
                                byte[] temp = new byte[rcvLength];
                                for (int t = 0; t < rcvLength; t++)
                                {
                                    {
                                        temp[t] = rcvData[t];
                                    }
                                }

                                string ipOFF_st;
                                // Only the first 2 bytes of TP_OFF are used, so a match needs a
                                // reply of exactly 2 bytes equal to them. A 3-byte reply never
                                // matches and gives false.
                                ipOFF_st = System.Text.Encoding.ASCII.GetString(TP_OFF, 0, 2);

                                string now_tp;
                                now_tp = System.Text.Encoding.ASCII.GetString(temp, 0, rcvLength);


                                if (now_tp.CompareTo(ipOFF_st) == 0)
                                {
                                    testpattern_off = true;
                                }
                                else
                                {
                                    testpattern_off = false;
                                }

                                // SUCCESS is set either way; the answer is carried in
                                // testpattern_off.
                                error_code = ErrorCode.SUCCESS;
                            }
                            break;

                        case 1:
                            // A failed query counts as the test pattern being on, so the caller
                            // switches it off.
                            testpattern_off = false;
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;

                        case 2:
                            testpattern_off = false;
                            error_code = ErrorCode.TIMEOUT;
                            break;

                        case 3:
                            testpattern_off = false;
                            error_code = ErrorCode.DISCONNECT;
                            break;

                        default:
                            testpattern_off = false;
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


                // A successful trial ends the loop. GET_ERRORCODE and TIMEOUT leave
                // testpattern_off false and, after the last trial, the method ends with
                // process_type unchanged.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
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

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // Reconnects request Cedia mode; the first success breaks out and the next
                        // trial repeats the query.
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // shutDownNetwork first, so the reconnect attempts below are not skipped by a
                    // stale okNetWork.
                    shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }

                }
                else if (error_code == ErrorCode.NULL)
                {
                    // rcv_status 0 ends the method with CLOSE and leaves testpattern_off as it
                    // was.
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

    }//public class AppControl
}//namespace AppCtrl
