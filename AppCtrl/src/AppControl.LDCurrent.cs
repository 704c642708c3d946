/*
 * Sends register writes, all-LD current writes and reads, color sensor reads and white balance
 * initial value writes to a device over LANCtrl, each wrapped in the same retry and reconnect
 * loop. Each of the six looping methods first calls setToCompatible. Then, for up to TRIALNUM
 * trials, it starts timeout_timer, has a builder fill the shared ctrlCmd and send it, and sleeps
 * in 10 ms steps until rcv_flag goes false. The reply is read from the shared fields rcv_status,
 * returnCode, rcvLength and rcvData, mapped to error_code and then to process_type, which is the
 * only result a caller sees. Pure helpers convert LD current values to and from the device's code
 * and an OSD figure, and two step routines use them to drive the current through timed two-stage
 * changes.
 */
using System;
using System.Linq;
using System.Text;

namespace AppCtrl
{
    /// <summary>
    /// set get register
    /// </summary>
    public partial class AppControl
    {
        /// <summary>
        /// CMS register set
        /// </summary>
        /// <param name="adrs"></param>
        /// <param name="data"></param>
        /// <param name="toCedia"></param>
        public void setCMSRegister(UInt16 adrs, UInt16 data, bool toCedia = true)
        {
            // Switches to compatible mode first, because the builders in this file send only when
            // LANCtrl reports COMPATIBLE and return false otherwise. process_type carries the
            // outcome: DO on success, CLOSE, TOP or RE_BOOT on the early returns, and its previous
            // value when every trial ends in a retry.
            setToCompatible();

            //receive init
            rcv_status = (int)ReceiveStatus.STATE_NONE;

            bool get_res;
            // Each trial sends once and waits for the reply. Setting i to TRIALNUM is how success
            // leaves the loop. GET_ERRORCODE, TIMEOUT and a successful reconnect fall through to
            // the next trial, and every other outcome returns from the method.
            for (int i = 0; i < TRIALNUM; i++)
            {
                //time out par 
                timeout_timer.Start();
                // The timer is started before this pause and the send, so WAIT_TIME_CMP already
                // counts against the timer's period before the command goes out.
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                //send command
                get_res = setC01(adrs, data);

                //receive judge
                if (get_res == true)
                {
                    //waiting
                    do
                    {
                        // Polls every 10 ms, and the do-while sleeps at least once even if
                        // rcv_flag is already false. The wait ends only when rcv_flag is cleared
                        // while this thread sleeps, and by then rcv_status holds the status the
                        // switch below reads.
                        System.Threading.Thread.Sleep(10);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }

                    //receive status judge
                    switch (rcv_status)
                    {
                        // A plain STATE_SUCCESS status maps to ErrorCode.NULL. The error handling
                        // below turns that into CLOSE and returns.
                        case (int)ReceiveStatus.STATE_SUCCESS:
                            error_code = ErrorCode.NULL;
                            break;
                        // For a set command, a STATE_ERRORCODE reply whose returnCode equals the
                        // default ErrorParam counts as success. Any other code is retried.
                        case (int)ReceiveStatus.STATE_ERRORCODE:
                            if (returnCode.CompareTo(default(Network_Library.CmdProc.ErrorParam)) == 0)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        // STATE_CLOSED means the connection itself dropped, so the DISCONNECT
                        // branch reconnects directly without a shutDownNetwork first.
                        case (int)ReceiveStatus.STATE_CLOSED:
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        // Any other status, including STATE_NONE if rcv_status was never updated,
                        // is NOT_RESPONSE, which takes the heaviest recovery path of shutdown plus
                        // reconnect.
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // setC01 returned false, so no reply is awaited and this trial ends below with
                    // process_type TOP.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                //error process
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    // DO tells the caller the write was accepted. The loop then ends because i was
                    // set to TRIALNUM, and control reaches the toCedia switch.
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //retry
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    //retry
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // Reconnects in Compatible mode, up to CONNECT_TRIALNUM attempts. Each
                        // attempt waits WAIT_TIME before okNetWork is checked.
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);

                        // The first attempt that leaves okNetWork true ends the reconnect loop.
                        // The outer loop then moves on to its next trial, so a reconnect uses up
                        // the current trial only.
                        if (okNetWork == true)
                        {
                            break;
                        }
                    }

                    // After CONNECT_TRIALNUM failed reconnects the method gives up with RE_BOOT
                    // and returns without switching back through setToCEDIA.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Unlike a closed connection, a missing or unexpected reply first tears the
                    // link down and waits WAIT_TIME, then reconnects with the same bounded loop as
                    // the DISCONNECT branch.
                    shutDownNetwork();

                    System.Threading.Thread.Sleep(WAIT_TIME);

                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);

                        if (okNetWork == true)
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
                    // A refused send ends the method at once with TOP. No retry or reconnect is
                    // tried, and setToCEDIA is skipped.
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }

            //switching?
            if (toCedia == true)
            {
                // Reached after success, or after TRIALNUM trials that all ended in retries; in
                // that case process_type still holds its value from before the call. Passing
                // toCedia as false leaves compatible mode in place for the caller.
                setToCEDIA();
            }
        }

        /// <summary>
        /// DD register set leo3
        /// </summary>
        /// <param name="color"></param>
        /// <param name="adrs"></param>
        /// <param name="data"></param>
        /// <param name="toCedia"></param>
        public void setDDRegister_leo3(byte color, int adrs, byte data, bool toCedia = true)
        {
            // Runs the same trial, wait and recovery sequence as setCMSRegister, with setD01
            // sending color, adrs and data. The outcome is reported only through process_type.
            setToCompatible();

            //receive init
            rcv_status = (int)ReceiveStatus.STATE_NONE;

            bool get_res;
            for (int i = 0; i < TRIALNUM; i++)
            {
                //time out par 
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                //send command
                get_res = setD01(color, adrs, data);

                //receive judge
                if (get_res == true)
                {
                    //waiting
                    do
                    {
                        // The same 10 ms poll on rcv_flag; rcv_status is judged only after the
                        // flag clears.
                        System.Threading.Thread.Sleep(10);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }

                    //receive status judge
                    switch (rcv_status)
                    {
                        // STATE_SUCCESS maps to NULL here as well, which ends the method with
                        // CLOSE rather than DO.
                        case (int)ReceiveStatus.STATE_SUCCESS:
                            error_code = ErrorCode.NULL;
                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:
                            if (returnCode.CompareTo(default(Network_Library.CmdProc.ErrorParam)) == 0)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                //error process
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Ends the retry loop. It is only reached from a STATE_ERRORCODE reply equal to
                    // the default ErrorParam.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //retry
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    //retry
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // Each reconnect requests Compatible command mode, the mode the builders
                        // in this file need before they will send, so the next trial can go out.
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);

                        if (okNetWork == true)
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
                    // Resets the link with shutDownNetwork and a WAIT_TIME pause before the
                    // reconnect attempts begin.
                    shutDownNetwork();

                    System.Threading.Thread.Sleep(WAIT_TIME);

                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);

                        if (okNetWork == true)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        // RE_BOOT is the result when no reconnect succeeded within
                        // CONNECT_TRIALNUM attempts.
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

            //switching?
            if (toCedia == true)
            {
                // Every early return skips this line. It is reached after DO, or after all trials
                // retried without success.
                setToCEDIA();
            }
        }



        /// <summary>
        /// whole LD current set
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool setZAL(int data)
        {
            // Builds and sends the all-LD current write. The command is sent and rcv_flag raised
            // only in COMPATIBLE command mode, and that raised flag is what makes the caller's
            // wait loop block.
            if (LANCtrl.GetCommandMode() == COMPATIBLE)
            {
                //create ascii code data for buffer memory.
                byte[] par1 = new byte[4];
                // data becomes uppercase hex with at least four digits: 182 gives "00B6", which is
                // sent as the four ASCII bytes of that text. Values above 0xFFFF give more digits,
                // and a negative value gives eight, such as -1 giving "FFFFFFFF". The new byte[4]
                // above is replaced by the encoded array.
                string decstr;

                //convert
                decstr = string.Format("{0,0:X4}", data);

                //to ascii
                par1 = Encoding.ASCII.GetBytes(decstr);
                // The write carries a single parameter, so param2 is null and ParamNum is 1.
                byte[] par2 = null;

                //command set
                ctrlCmd.cmd = ZAL;
                // ctrlCmd is shared by every builder, so each field is assigned here. Any field
                // left unassigned would keep the previous command's value.
                ctrlCmd.param1 = par1;
                ctrlCmd.param2 = par2;
                ctrlCmd.b_set = true;
                // A set expects no data block back, so transmit times and receive length are both
                // zero, under the Timeout_6Sec setting.
                ctrlCmd.data_transmit_times = 0x00;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;

                //send command
                LANCtrl.SendCommand(ctrlCmd);

                // Raised after SendCommand returns, so the caller's do-while waits from here until
                // the flag is cleared.
                rcv_flag = true;

                return true;
            }
            else
            {
                // Outside COMPATIBLE mode nothing is sent and the flag is cleared. The false
                // result makes setForceAllLDCurrent record NOT_SETCOMMAND and return with TOP.
                rcv_flag = false;
                return false;
            }
        }


        /// <summary>
        /// whole LD current OSD get
        /// </summary>
        /// <returns></returns>
        private bool getZAL()
        {
            // The read form of the ZAL command. It has the same header fields as setZAL but no
            // parameters, and getForceAllLDCurrent decodes the reply payload from rcvData.
            if (LANCtrl.GetCommandMode() == COMPATIBLE)
            {
                byte[] par1 = null;
                byte[] par2 = null;

                //command set
                ctrlCmd.cmd = ZAL;
                ctrlCmd.param1 = par1;
                ctrlCmd.param2 = par2;
                // b_set false marks this as a query. ParamNum is still set to 1 although both
                // parameters are null.
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0x00;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;

                //send command
                LANCtrl.SendCommand(ctrlCmd);

                // As in setZAL, raising the flag after SendCommand makes the caller wait for the
                // reply.
                rcv_flag = true;

                return true;
            }
            else
            {
                // With no command sent, the flag is cleared so no wait starts, and false leads the
                // caller to NOT_SETCOMMAND.
                rcv_flag = false;
                return false;
            }
        }


        #region LD power
        /// <summary>
        /// set whole LD current
        /// </summary>
        public void setForceAllLDCurrent(int data)
        {
            // Writes data as the all-LD current code through setZAL inside the shared trial loop.
            // changeLDCurrentStep passes codes from convertLDCurrentValue. Unlike setCMSRegister,
            // this method has no option to stay in compatible mode once the loop completes.
            setToCompatible();
            //receive init
            rcv_status = (int)ReceiveStatus.STATE_NONE;
            bool get_res;

            for (int i = 0; i < TRIALNUM; i++)
            {
                //time out par 
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                //send command
                get_res = setZAL(data);

                //receive judge
                if (get_res == true)
                {
                    //waiting
                    do
                    {
                        System.Threading.Thread.Sleep(10);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }

                    //receive status judge
                    switch (rcv_status)
                    {
                        case (int)ReceiveStatus.STATE_SUCCESS:
                            error_code = ErrorCode.NULL;
                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:
                            if (returnCode.CompareTo(default(Network_Library.CmdProc.ErrorParam)) == 0)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // When setZAL refuses to send, the timer is stopped here, because the wait
                    // branch that normally stops it is skipped.
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                //error process
                if (error_code == ErrorCode.SUCCESS)
                {
                    //end situation
                    i = TRIALNUM;
                    // Only a STATE_ERRORCODE reply equal to the default ErrorParam reaches DO for
                    // this write. A bare STATE_SUCCESS becomes NULL and ends the method with
                    // CLOSE.
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //retry
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    //retry
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //connect
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);
                        //judge
                        if (okNetWork == true)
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
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);

                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //connect
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);
                        //judge
                        if (okNetWork == true)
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

            //switching
            setToCEDIA();
        }

        /// <summary>
        /// get whole LD current
        /// </summary>
        /// <returns></returns>
        public void getForceAllLDCurrent(out int data)
        {
            //initialization
            data = 0;

            //switching
            setToCompatible();

            // The read proceeds only if process_type is DO after setToCompatible. Otherwise the
            // method returns with data still 0, process_type unchanged and no setToCEDIA.
            if (process_type != ProcessType.DO)
            {
                return;
            }

            //receive init
            rcv_status = (int)ReceiveStatus.STATE_NONE;
            bool get_res;
            for (int i = 0; i < TRIALNUM; i++)
            {
                //time out par 
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                //send command
                get_res = getZAL();

                //receive judge
                if (get_res == true)
                {
                    //waiting
                    do
                    {
                        System.Threading.Thread.Sleep(10);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }

                    //receive status judge
                    switch (rcv_status)
                    {
                        case (int)ReceiveStatus.STATE_SUCCESS:
                            // The reply must be exactly four bytes. Any other length is handled
                            // like an error-code reply and is retried without reconnecting.
                            if (4 == rcvLength)
                            {
                                byte[] pars = new byte[4];
                                int decnum;
                                for (int k = 0; k < rcvLength; k++)
                                {
                                    pars[k] = rcvData[k];
                                }

                                // The four bytes are taken as ASCII hex digits: "00B6" parses to
                                // 182. AllowHexSpecifier alone accepts neither a "0x" prefix nor
                                // surrounding spaces.
                                string str = System.Text.Encoding.ASCII.GetString(pars);
                                bool ck = int.TryParse(str, System.Globalization.NumberStyles.AllowHexSpecifier, null, out decnum);

                                // Text that is not valid hex gives 0, and the trial still counts
                                // as SUCCESS and sets DO.
                                if (ck == false)
                                {
                                    decnum = 0;
                                }

                                data= decnum;
                                // For this read, STATE_SUCCESS with the right length is the
                                // success case, whereas the write methods map STATE_SUCCESS to
                                // NULL.
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:
                            // For a read, any STATE_ERRORCODE reply is a failure and is retried.
                            // Unlike the set methods, there is no default ErrorParam check here.
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                //error process
                if (error_code == ErrorCode.SUCCESS)
                {
                    //end situation
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //retry
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    //retry
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //connect
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);
                        //judge
                        if (okNetWork == true)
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
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);

                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //connect
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);
                        //judge
                        if (okNetWork == true)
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

            //switching
            setToCEDIA();
        }

        /// <summary>
        /// LD current convert decimal from value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="dec"></param>
        /// <returns></returns>
        public ErrorCode convertLDCurrentValue(double value, out int dec)
        {
            //上限で打ち止め
            if (value > 2.80)
            {
                // Clamps the input to 0.00 through 2.80, then maps it onto a line through (2.5,
                // 182) with slope 72.91666666666667 codes per unit and rounds to the nearest
                // integer. Out-of-range input is clamped, never rejected.
                value = 2.80;
            }

            //下限で打ち止め
            if (value < 0)
            {
                value = 0.00;
            }

            //convert
            //y = 72.91666666666667 * (x - 2.5) + 182
            double point = Math.Round(72.91666666666667 * (value - 2.5) + 182);

            //set decimal
            dec = (int)point;

            // Worked values: 2.5 gives 182. 2.8 gives 203.875, which rounds to 204. 1.5 gives
            // 109.08, so 109. 0 gives about -0.29, which rounds to 0. An input such as 3.00 is
            // clamped and yields the same 204 as 2.80. The method always returns SUCCESS.
            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// LD current convert value from decimal
        /// </summary>
        /// <param name="dec"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public ErrorCode convertLDCurrentDecValue(int dec, out double value)
        {
            //convert
            //y = 2.5 * (x /182)

            value = Math.Round(2.5 * dec / 182.0, 2);

            // Maps a code back with a line through the origin, 2.5 * dec / 182, rounded to two
            // decimals. This matches convertLDCurrentValue exactly at 182 but not everywhere: 182
            // gives 2.50 and 204 gives 2.80, while 146 (from 2.00) gives 2.01. The method always
            // returns SUCCESS.
            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// LD current convert OSD from decimal
        /// </summary>
        /// <param name="dec"></param>
        /// <param name="osd"></param>
        /// <returns></returns>
        public ErrorCode convertLDCurrentDecOsd(int dec, out double osd)
        {
            //convert
            //y = (x + 18) / 2.0
            osd = (dec + 18) / 2.0;

            // Adds 18 and halves, with no clamping. 182 gives 100.0, 204 gives 111.0 and 0 gives
            // 9.0, and an odd code gives a .5 result, so 109 gives 63.5. The method always returns
            // SUCCESS.
            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// change LD current for each step
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        public ErrorCode changeLDCurrentStep(int step,bool do_init=true)
        {
            //set value current
            double[,] LD_CURRENT = { { 1.50, 1.50 }, { 2.50, 2.00 }, { 0.80, 1.20 }, { 0.80, 0.90 }, { 2.50,2.50} };
            // Rows are steps 0 to 4. LD_CURRENT holds the first-stage and target currents, and
            // LOGSTEP holds the seconds to sleep after the first stage and after the target is
            // written. Through convertLDCurrentValue the code pairs are 109/109, 182/146, 58/87,
            // 58/65 and 182/182.
            int[,] LOGSTEP = new int[,] { { 0, 30 }, { 30, 10 }, { 20, 10 }, { 20, 10}, {0,10 } };

            // result is never reassigned, so every path past the range check returns SUCCESS. The
            // outcome of each get and set call is left in process_type.
            AppControl.ErrorCode result = ErrorCode.SUCCESS;

            // Only steps above 4 are turned away, with ErrorCode.NULL.
            if (step > 4)
                return ErrorCode.NULL;

            int before, after;

            //convert decimal
            convertLDCurrentValue(LD_CURRENT[step, 0], out before);
            // before and after are device codes, not currents. Each conversion clamps its input
            // and returns SUCCESS, so its result is not checked.
            convertLDCurrentValue(LD_CURRENT[step, 1], out after);

            int current_code;

            //get current value
            getForceAllLDCurrent(out current_code);

            // If the device already reports the target code, nothing is written and no sleep
            // happens. A failed read leaves current_code at 0, which matches no target here
            // because the smallest target code is 65, so the change goes ahead.
            if (after == current_code)
            {
                return ErrorCode.SUCCESS;
            }
            else
            {
                // do_init chooses between the timed two-stage sequence and a single immediate
                // write of the target.
                if (do_init)
                {
                    // Step 1 trace: 182 is written, then a 30 s sleep, then 146 and a 10 s sleep.
                    // For step 0 both codes are 109, so only 109 is written, followed by a 30 s
                    // sleep.
                    if (before != after) // 移動量があるとき
                    {
                        //最初のステップ
                        setForceAllLDCurrent(before);

                        //LDが立ち上がるまでの時間
                        System.Threading.Thread.Sleep((LOGSTEP[step, 0] * 1000));
                    }

                    //メインステップ
                    setForceAllLDCurrent(after);

                    //LDの制御段数分の時間
                    System.Threading.Thread.Sleep((LOGSTEP[step, 1] * 1000));
                }
                else
                {
                    // Without do_init only the target code is written and no sleep follows, so the
                    // call returns as soon as the write loop ends.
                    setForceAllLDCurrent(after);
                }

                return result;
            }
        }


        /// <summary>
        /// change LD current for each step leo3
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        public ErrorCode changeLDCurrentStep_leo3(int step, bool do_init = true)
        {
            //set value current
            double[,] LD_CURRENT = { { 2.20, 2.00 }, { 3.00, 2.50 }, { 0.80, 1.50 }, { 0.80, 1.00 }, { 2.20, 2.20 } };
            // The local LOGSTEP array hides the class member of the same name, so the class value
            // is reached as AppControl.LOGSTEP. Steps 0 and 4 start with 0 s, step 1 starts with
            // 25 s, and step 4 ends with 10 s. Every other entry uses AppControl.LOGSTEP.
            int[,] LOGSTEP = new int[,] { { 0, AppControl.LOGSTEP }, { 25, AppControl.LOGSTEP }, { AppControl.LOGSTEP, AppControl.LOGSTEP }, { AppControl.LOGSTEP, AppControl.LOGSTEP }, { 0, 10 } };

            // As in changeLDCurrentStep, result stays SUCCESS on every path past the range check.
            AppControl.ErrorCode result = ErrorCode.SUCCESS;

            if (step > 4)
                return ErrorCode.NULL;

            int before, after;

            //convert decimal
            convertLDCurrentValue(LD_CURRENT[step, 0], out before);
            // The code pairs here are 160/146, 204/182, 58/109, 58/73 and 160/160. Step 1 asks for
            // 3.00 as its first stage, which is clamped to 2.80 and so gives 204.
            convertLDCurrentValue(LD_CURRENT[step, 1], out after);

            int current_code;

            //get current value
            getForceAllLDCurrent(out current_code);

            // Same skip rule as changeLDCurrentStep. The smallest target code here is 73, so a
            // failed read that leaves 0 never matches.
            if (after == current_code)
            {
                return ErrorCode.SUCCESS;
            }
            else
            {
                if (do_init)
                {
                    // Step 0 trace: 160 is written with a 0 s wait, then 146 followed by
                    // AppControl.LOGSTEP seconds. Step 4 has equal codes, so only 160 is written,
                    // followed by a 10 s sleep.
                    if (before != after) // 移動量があるとき
                    {
                        //最初のステップ
                        setForceAllLDCurrent(before);

                        //LDが立ち上がるまでの時間
                        System.Threading.Thread.Sleep((LOGSTEP[step, 0] * 1000));
                    }

                    //メインステップ
                    setForceAllLDCurrent(after);

                    //LDの制御段数分の時間
                    System.Threading.Thread.Sleep((LOGSTEP[step, 1] * 1000));
                }
                else
                {
                    // Same as the plain step routine: without do_init only the target code is
                    // written and nothing sleeps.
                    setForceAllLDCurrent(after);
                }
                return result;
            }
        }
        #endregion

        /// <summary>
        /// photo sensor data get
        /// </summary>
        /// <returns></returns>
        private bool getZ10(byte target)
        {
            // Builds the sensor read. Targets 0x00 and 0x02 select param00 or param02, and any
            // other target sends a null first parameter.
            if (LANCtrl.GetCommandMode() == COMPATIBLE)
            {
                //send string
                byte[] str;

                switch (target)
                {
                    case 0x00:
                        str = param00;
                        break;
                    case 0x02:
                        str = param02;
                        break;
                    default:
                        str = null;
                        break;
                }

                byte[] null_str = null;

                //command set
                ctrlCmd.cmd = Z10;
                ctrlCmd.param1 = str;
                ctrlCmd.param2 = null_str;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0x01;
                // One data transfer of 16 bytes is requested. getColorSensorStatus checks
                // rcvLength against this same 16 before decoding.
                ctrlCmd.receive_data_length = 16;
                // This command uses Timeout_10Sec, whereas the other commands in this file use
                // Timeout_6Sec.
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_10Sec;
                LANCtrl.ParamNum = 1;

                //send command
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
        /// color sensor data get
        /// </summary>
        /// <param name="target"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        public void getColorSensorStatus(UInt16 target, out int red, out int green, out int blue)
        {

            //output init
            red = green = blue = 0;

            //change compatible mode..
            setToCompatible();

            //receive init
            rcv_status = (int)ReceiveStatus.STATE_NONE;
            // target is cast to a byte for getZ10, which keeps only its low eight bits in the
            // default unchecked context, so 0x0102 selects 0x02. red, green and blue stay 0 unless
            // a full reply is decoded.
            bool get_res;

            for (int i = 0; i < TRIALNUM; i++)
            {
                //time out par 
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                //send command
                get_res = getZ10((byte)target);

                //receive judge
                if (get_res == true)
                {
                    //waiting
                    do
                    {
                        System.Threading.Thread.Sleep(10);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }

                    //receive status judge
                    switch (rcv_status)
                    {
                        case (int)ReceiveStatus.STATE_SUCCESS:
                            // Only a 16-byte reply is decoded. Any other length is treated as no
                            // response, which shuts the link down and reconnects instead of simply
                            // retrying.
                            if (16 == rcvLength)
                            {
                                //relocate data
                                red = (UInt16)(((rcvData[0] << 8) + rcvData[1]));
                                // Each color is a big-endian 16-bit value from consecutive bytes:
                                // red from bytes 0 and 1, green from 2 and 3, blue from 4 and 5.
                                // For example, 0x01 and 0x2C give 300. Bytes 6 to 15 are not read.
                                green = (UInt16)(((rcvData[2] << 8) + rcvData[3]));
                                blue = (UInt16)(((rcvData[4] << 8) + rcvData[5]));
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.NOT_RESPONSE;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                //error process
                if (error_code == ErrorCode.SUCCESS)
                {
                    //end situation
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //retry
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    //retry
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //connect
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);
                        //judge
                        if (okNetWork == true)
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
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);

                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //connect
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);
                        //judge
                        if (okNetWork == true)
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
                    // A refused send returns TOP with red, green and blue still 0 and without
                    // setToCEDIA.
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }

            //switching
            setToCEDIA();
        }

        /// <summary>
        /// set white balance initial key
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="point"></param>
        /// <param name="color"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool setZWI(int bank, int point, int color, int data)
        {
            // Builds the white balance initial value write with two parameters, a packed index and
            // the value. The command is sent only in COMPATIBLE mode, like the other builders.
            if (LANCtrl.GetCommandMode() == COMPATIBLE)
            {
                //create ascii code string for buffer memory.
                byte[] par1 = new byte[2];
                byte[] par2 = new byte[4];
                int index = 0;

                //convert point
                index = bank * 16 + color * 4 + point;
                // bank, color and point are packed as bank*16 + color*4 + point and sent as at
                // least two uppercase hex digits: bank 1, color 2, point 3 gives 27, sent as "1B".
                // Distinct inputs get distinct indexes only while point and color stay within 0 to
                // 3, and an index of 256 or more gives three digits.
                string decstr = string.Format("{0,0:X2}", index);
                // data is sent as at least four uppercase hex digits, so 4095 gives "0FFF".
                string decstr2 = string.Format("{0,0:X4}", data);

                //to ascii
                par1 = Encoding.ASCII.GetBytes(decstr);
                par2 = Encoding.ASCII.GetBytes(decstr2);

                //command set
                ctrlCmd.cmd = ZWI;
                ctrlCmd.param1 = par1;
                ctrlCmd.param2 = par2;
                // As with setZAL, this is a set that expects no data back, under the Timeout_6Sec
                // setting.
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0x00;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;

                //send command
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
        /// set white balance initial value
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="point"></param>
        /// <param name="color"></param>
        /// <param name="data"></param>
        public void setWhiteBalanceInitialValue(int bank, int point, int color, int data)
        {
            //command set
            setToCompatible();

            //receive init
            rcv_status = (int)ReceiveStatus.STATE_NONE;
            // Runs the same trial loop as setForceAllLDCurrent, calling setZWI with the four
            // arguments on each trial. Success sets process_type to DO, and the method ends with
            // setToCEDIA.
            bool get_res;
            for (int i = 0; i < TRIALNUM; i++)
            {
                //time out par 
                timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                //send command
                get_res = setZWI(bank, point, color, data);

                //receive judge
                if (get_res == true)
                {
                    //waiting
                    do
                    {
                        System.Threading.Thread.Sleep(10);
                    } while (rcv_flag);
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }

                    //receive status judge
                    switch (rcv_status)
                    {
                        case (int)ReceiveStatus.STATE_SUCCESS:
                            error_code = ErrorCode.NULL;
                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:
                            // A STATE_ERRORCODE reply equal to the default ErrorParam is the
                            // success case for this write.
                            if (returnCode.CompareTo(default(Network_Library.CmdProc.ErrorParam)) == 0)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // The timer is stopped here because a refused send skips the wait branch that
                    // would otherwise stop it.
                    if (timeout_timer.Enabled == true)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                //error process
                if (error_code == ErrorCode.SUCCESS)
                {
                    //end situation
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //retry
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    //retry
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //connect
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);
                        //judge
                        if (okNetWork == true)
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
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);

                    //connect retry loop
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        //connect
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);

                        System.Threading.Thread.Sleep(WAIT_TIME);
                        //judge
                        if (okNetWork == true)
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

            //switching
            setToCEDIA();
        }
    }
}
