/*
 * Runs query and set exchanges with a projector: reading a hex test-pattern number, setting a test
 * pattern, reading input-enable and eco-mode flags, and classifying the current input signal into
 * a SourceType. Apart from the branch of getInputType that hands off to getInputType_LEO3, each
 * method follows one pattern: start timeout_timer, pause, send a request, poll until rcv_flag is
 * cleared, stop the timer, then turn rcv_status into an ErrorCode. That ErrorCode drives a loop of
 * up to TRIALNUM trials: some failures retry directly, and others reconnect through initNetwork up
 * to CONNECT_TRIALNUM times. Results go to shared fields (error_code, process_type, enableInput,
 * ecomode, source_type, okVersion) rather than return values. Callers must read process_type
 * afterwards to decide the next step.
 */
using System;
using System.Text;
using System.Timers;
using Network_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        #region GetTestPattern
        /// <summary>
        /// Reads the current test pattern number from the device into tp. tp is 0 unless a trial
        /// gets status 0, in which case it holds the parsed reply, or 0 if the reply is not valid
        /// hex. Afterwards process_type tells the caller what to do: DO on success, RE_BOOT if
        /// reconnection failed, TOP if the request could not be sent. When all trials end in
        /// retryable errors, this method does not write process_type and it keeps its prior value.
        /// </summary>
        public void getTestpattern(out UInt16 tp)
        {
            // tp is an out parameter, so it must be assigned on every path, including the early
            // returns below; 0 is what callers see on any failure.
            tp = 0x000;
            // -1 matches none of the status cases, so if no reply ever sets rcv_status, the switch
            // falls to default and the trial counts as NOT_RESPONSE. It is set once here, not at
            // the start of each trial.
            rcv_status = -1;

            // Each pass is one trial. Success ends the loop by pushing i to TRIALNUM, and
            // GET_ERRORCODE and TIMEOUT move straight to the next trial. A disconnect or
            // non-response first reconnects, and a successful reconnect also uses up that trial.
            // For example, with TRIALNUM at 3, a disconnect on trial 1 followed by a good
            // reconnect leaves trials 2 and 3 for the request.
            for (int i = 0; i < TRIALNUM; i++)
            {
                // The timer starts before the pause and the request, so the 100 ms sleep below
                // counts against whatever interval the timer runs.
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);

                // A false return is handled as a failure to send and leads to NOT_SETCOMMAND; a
                // true return leads to waiting on rcv_flag and then reading rcv_status, rcvData
                // and rcvLength.
                bool ok_timing = getSSTP();
                if (ok_timing)
                {
                    // Polls every SN_NUM milliseconds. The loop's only exit is rcv_flag turning
                    // false, which this method never sets, so the wait lasts until code outside
                    // this method clears the flag.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                        {
                            break;
                        }
                    }
                    // Stopping only when still enabled leaves the timer off between trials, so the
                    // next trial's Start begins a fresh interval.
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // rcv_status is mapped as follows: 0 means a data reply, 1 a device error
                    // code, 2 a timeout and 3 a disconnect. Any other value, including the initial
                    // -1, means no response.
                    switch (rcv_status)
                    {
                        case 0:
                            // Copies exactly rcvLength bytes out of the shared receive buffer, so
                            // anything in rcvData beyond rcvLength is ignored. With rcvLength 0
                            // the copy and the string are empty, the parse fails, and tp stays 0.
                            byte[] bRcv_ = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                bRcv_[j] = rcvData[j];
                            }

                            // Decoding uses ASCII, so any byte above 0x7F becomes '?', and the hex
                            // parse below then fails.
                            string sRcv_ = System.Text.Encoding.ASCII.GetString(bRcv_);

                            UInt16 sRcv_16_ = 0x000;
                            // Parses the ASCII reply as hexadecimal: "1A" gives 0x001A (26) and
                            // "FFFF" gives 65535. AllowHexSpecifier alone rejects a 0x prefix,
                            // signs and surrounding whitespace, and "10000" overflows UInt16, so
                            // each of these fails.
                            bool sOk_ = UInt16.TryParse(sRcv_,
                                System.Globalization.NumberStyles.AllowHexSpecifier,
                                null,
                                out sRcv_16_);

                            // TryParse already yields 0 on failure; this assignment states the
                            // fallback outright.
                            if (!sOk_)
                            {
                                sRcv_16_ = 0x000;
                            }

                            tp = sRcv_16_;
                            // Status 0 always counts as success, even when the reply could not be
                            // parsed, so a garbled reply returns tp 0 with SUCCESS instead of
                            // being retried.
                            error_code = ErrorCode.SUCCESS;

                            break;

                        // Status 1 and the other failure statuses clear okVersion as well as
                        // setting error_code; tp stays 0.
                        case 1:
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

                        // The default also covers the initial -1, so a trial with no reply is
                        // handled as NOT_RESPONSE and triggers the shutdown-and-reconnect path.
                        default:
                            okVersion = false;
                            error_code = ErrorCode.NOT_RESPONSE;

                            break;
                    }
                }
                else
                {
                    // The request was not sent, so no reply is awaited, and the timer started at
                    // the top of the trial is stopped here instead.
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // NOT_SETCOMMAND is not retried: below, it sets process_type to TOP and
                    // returns.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                // The dispatch reads the error_code field just set by this trial; whatever is left
                // in that field is also what the caller sees after return.
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting i to TRIALNUM makes the for condition fail after the increment,
                    // ending the loop without a break.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    // Device error codes and timeouts are retried without touching the connection.
                    continue;
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    continue;
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Tries up to CONNECT_TRIALNUM times to rebuild the connection, pausing
                    // WAIT_TIME after each attempt before checking okNetWork; the first true ends
                    // the attempts.
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // Reconnection here uses Cedia mode, as setTestpattern_sstp does;
                        // getInputType reconnects in Compatible mode instead.
                        initNetwork(CmdProc.CommandMode.Cedia);

                        System.Threading.Thread.Sleep(WAIT_TIME);

                        if (okNetWork == true)
                        {
                            break;
                        }
                    }
                    // If every reconnect attempt failed, the method gives up at once with RE_BOOT,
                    // and the remaining trials are not used. If one succeeded, control falls
                    // through to the next trial.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {

                    // A missing response gets a fuller reset than a disconnect: the network is
                    // shut down and the method waits WAIT_TIME before running the same reconnect
                    // sequence.
                    shutDownNetwork();

                    System.Threading.Thread.Sleep(WAIT_TIME);

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(CmdProc.CommandMode.Cedia);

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
                    // NULL ends the sequence with CLOSE and no retry.
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A request that could not be sent sends the caller back to TOP on the first
                    // such trial.
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    // Any ErrorCode not handled above also ends with CLOSE.
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }

        #endregion

        #region SetTestPattern

        /// <summary>
        /// Sends pattern to the device with setSSTP and retries under the same rules as
        /// getTestpattern. Unlike the read methods, success requires status 1 with Normal_OK, and
        /// status 0 leads to CLOSE. Nothing is returned; callers read process_type and error_code.
        /// </summary>
        public void setTestpattern_sstp(int pattern)
        {
            // setToCEDIA runs once before the trials, and its outcome is not checked before
            // sending, unlike getInputType, which tests process_type after setToCompatible.
            setToCEDIA();
            // -1 falls to the default case, NOT_RESPONSE, if no reply updates it.
            rcv_status = -1;

            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                // The pause before each request here is WAIT_TIME_CMP instead of the fixed 100 ms
                // of the read methods, and it also runs while the timer is counting.
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                // pattern is passed through unchanged; a false return means the request was not
                // sent and ends with TOP.
                bool ok_mcu = setSSTP(pattern);

                if (ok_mcu)
                {
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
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
                            // Status 0 is the data-reply status that the read methods treat as
                            // success; for a set it maps to NULL, which sets process_type to CLOSE
                            // without retry.
                            error_code = ErrorCode.NULL;

                            break;

                        case 1:
                            // A set is accepted only as status 1 with returnCode equal to
                            // CmdProc.ErrorParam.Normal_OK. Any other return code counts as
                            // GET_ERRORCODE and is retried.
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
                            // Timeouts and disconnects map as in the read methods; okVersion is
                            // not touched anywhere in this method.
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
                    // Reaching DO here means the device answered with status 1 and Normal_OK.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    continue;
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    continue;
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // Reconnection for a set uses Cedia mode, the same mode used
                        // by the read requests.
                        initNetwork(CmdProc.CommandMode.Cedia);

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

                    // Same shutdown, wait and reconnect sequence as in getTestpattern, in Cedia
                    // mode.
                    shutDownNetwork();

                    System.Threading.Thread.Sleep(WAIT_TIME);

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(CmdProc.CommandMode.Cedia);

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
                    // Reached when a status-0 reply came back, per the mapping above.
                    process_type = ProcessType.CLOSE;
                    return;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // An unsent request returns to TOP immediately; later trials are not
                    // attempted.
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

        #region GetEnableInput

        /// <summary>
        /// Asks the device with getSC whether input is enabled and stores the answer in
        /// enableInput. enableInput is true only when a status-0 reply matches the first byte of
        /// EN_SC exactly, and every failure status sets it false. Retry, reconnect and process_type
        /// handling match getTestpattern. Unlike getEcoMode and setTestpattern_sstp, it does not
        /// call setToCEDIA first.
        /// </summary>
        public void getEnableInput()
        {
            rcv_status = -1;

            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);

                // A false return skips the wait and ends with TOP.
                bool ok_timing = getSC();
                if (ok_timing)
                {
                    while (true)
                    {
                        // Same open-ended poll as in getTestpattern: only rcv_flag turning false
                        // ends it.
                        System.Threading.Thread.Sleep(SN_NUM);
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
                            byte[] bRcv_ = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                bRcv_[j] = rcvData[j];
                            }

                            // Only the first byte of EN_SC is used, turned into a one-character
                            // ASCII string.
                            string sRcv_1 = System.Text.Encoding.ASCII.GetString(EN_SC, 0, 1);
                            // The whole reply becomes the compared string, so a reply of two or
                            // more characters never equals the one-character expected value, even
                            // if it starts with it. An empty reply (rcvLength 0) does not match
                            // either.
                            string sRcv_2 = System.Text.Encoding.ASCII.GetString(bRcv_, 0, rcvLength);

                            // CompareTo returns 0 for equal strings; any other reply, including an
                            // unknown one, reads as disabled.
                            if (sRcv_2.CompareTo(sRcv_1) == 0)
                            {
                                enableInput = true;
                            }
                            else
                            {
                                enableInput = false;
                            }

                            // A reply that does not match is still a successful exchange:
                            // enableInput is false and the loop ends with DO, without retry.
                            error_code = ErrorCode.SUCCESS;

                            break;

                        case 1:
                            // Each failure status forces enableInput to false, so a failed read
                            // never leaves an earlier true in place.
                            enableInput = false;
                            error_code = ErrorCode.GET_ERRORCODE;

                            break;

                        case 2:
                            enableInput = false;
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3:
                            enableInput = false;
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default:
                            enableInput = false;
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
                    continue;
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    continue;
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // Reconnects in Cedia mode, as getTestpattern does.
                        initNetwork(CmdProc.CommandMode.Cedia);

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

                    // Shutdown, wait and reconnect in Cedia mode, as in the other methods outside
                    // getInputType.
                    shutDownNetwork();

                    System.Threading.Thread.Sleep(WAIT_TIME);

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(CmdProc.CommandMode.Cedia);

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

        #region GetEcoMode

        /// <summary>
        /// Reads the eco-mode state with getFU(0x00) and stores it in ecomode, which is true only
        /// when a status-0 reply matches the first byte of ON_EM. Otherwise it is built like
        /// getEnableInput, with setToCEDIA called first as in setTestpattern_sstp.
        /// </summary>
        public void getEcoMode()
        {
            // Runs once before the trials; its result is not checked before sending.
            setToCEDIA();
            rcv_status = -1;

            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);

                // A false return skips the wait and ends with TOP, as in the other methods.
                bool ok_ = getFU(0x00);
                if (ok_)
                {
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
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
                            byte[] bRcv_ = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                bRcv_[j] = rcvData[j];
                            }

                            // The expected reply is the single character formed from the first
                            // byte of ON_EM.
                            string sRcv_1 = System.Text.Encoding.ASCII.GetString(ON_EM, 0, 1);
                            string sRcv_2 = System.Text.Encoding.ASCII.GetString(bRcv_, 0, rcvLength);

                            // An exact whole-string match is needed: a longer or empty reply
                            // leaves ecomode false while still counting as SUCCESS.
                            if (sRcv_2.CompareTo(sRcv_1) == 0)
                            {
                                ecomode = true;
                            }
                            else
                            {
                                ecomode = false;
                            }

                            error_code = ErrorCode.SUCCESS;

                            break;

                        case 1:
                            // Failure statuses set ecomode false, then are retried or lead to a
                            // reconnect like the other reads.
                            ecomode = false;
                            error_code = ErrorCode.GET_ERRORCODE;

                            break;

                        case 2:
                            ecomode = false;
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3:
                            ecomode = false;
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default:
                            ecomode = false;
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
                    continue;
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    continue;
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        // Reconnects in Cedia mode, as the other methods outside getInputType do.
                        initNetwork(CmdProc.CommandMode.Cedia);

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

                    // A missing response shuts the network down and waits before reconnecting, the
                    // same sequence as in the other read methods.
                    shutDownNetwork();

                    System.Threading.Thread.Sleep(WAIT_TIME);

                    for (int j = 0; j < CONNECT_TRIALNUM; j++)
                    {
                        initNetwork(CmdProc.CommandMode.Cedia);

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

        #region GetInputType

        /// <summary>
        /// Classifies the current input signal into source_type. For the ZH, ZM, ZL and ZP
        /// projector types it hands off entirely to getInputType_LEO3. For all other types it calls
        /// setToCompatible and sendN_Comp, then queries the input code with getZ05 in the usual
        /// retry loop. It maps the two-character reply through the large switch and calls
        /// setToCEDIA after the loop.
        /// </summary>
        public void getInputType()
        {
            // PJ_Type is read from the shared Program.mainCtrl object; for these four types
            // nothing else in this method runs.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZL ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                getInputType_LEO3();
            }
            else
            {
                // setToCompatible reports failure through process_type; anything other than DO
                // returns at once, before any query is sent and without calling setToCEDIA.
                setToCompatible();
                if (process_type != ProcessType.DO)
                {
                    return;
                }
                // sendN_Comp runs once before the trials, not per trial, and its result is not
                // checked here.
                Program.mainCtrl.sendN_Comp();

                // -1 means no response if never overwritten, as in the other methods.
                rcv_status = -1;

                for (int i = 0; i < TRIALNUM; i++)
                {
                    timeout_timer.Start();
                    // Uses WAIT_TIME_CMP like the set method, and the pause falls inside the
                    // timer's running time.
                    System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                    // A false return skips the wait and ends with TOP, which returns before the
                    // setToCEDIA call after the loop.
                    bool ok_timing = getZ05();
                    if (ok_timing)
                    {
                        while (true)
                        {
                            System.Threading.Thread.Sleep(SN_NUM);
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
                                byte[] bRcv_ = new byte[rcvLength];
                                for (int j = 0; j < rcvLength; j++)
                                {
                                    bRcv_[j] = rcvData[j];
                                }

                                // The reply text is matched exactly and case-sensitively against
                                // the codes below, so a lowercase "0a" or a padded reply falls to
                                // the default and reads as NOSIG.
                                string sRcv_ = System.Text.Encoding.ASCII.GetString(bRcv_, 0, rcvLength);

                                // Most codes map straight to one SourceType. Four codes (1C, 33,
                                // 9C, B3) depend on flagA: they become a 3D type when it is true
                                // and _OTHER otherwise. FF depends on PJ_Type, and every code not
                                // listed, including an empty reply, becomes NOSIG. All mapped
                                // outcomes, NOSIG included, still count as SUCCESS.
                                switch (sRcv_)
                                {
                                    case "00":          // HD1 WUXGA 60Hz (MISC)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "02":          // HD2 WUXGA 60Hz (MISC)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "04":          // SDI1 WUXGA 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "05":          // SDU WUXGA 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "06":          // SDI2 WUXGA 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "08":          // HDMI1 WUXGA 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "0A":          // HDMI2 WUXGA 24Hz
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "0B":          // SDU 24Hz
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "10":          // HDMI3 WUXGA 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "11":          // USBD 24Hz
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "12":          // HDBT WUXGA VZH VZM 24Hz
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "1A":          // HD1 WUXGA VZH VZM Frame-packing
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "1B":          // HD2 WUXGA VZH VZM Frame-packing
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "1C":          // SDI1 WUXGA VZH VZM Frame-packing
                                        // With flagA set this code becomes _3D24Hz; the
                                        // neighbouring codes 1A, 1B, 1D and 1E stay _OTHER
                                        // regardless of flagA.
                                        if (flagA)
                                        {
                                            source_type = SourceType._3D24Hz;
                                        }
                                        else
                                        {
                                            source_type = SourceType._OTHER;
                                        }
                                        break;

                                    case "1D":          // SDU WUXGA VZH VZM Frame-packing
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "1E":          // SDI2 WUXGA VZH VZM Frame-packing
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "20":          // HD1 SXGA 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "21":          // HD2 SXGA 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "22":          // SDI1 SDI2 1080 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "23":          // SDI1 SDI2 720 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "24":          // HDMI 1080 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "25":          // HDMI 720 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "27":          // SDI1 SDI2 480 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "28":          // HDMI 480 60Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    // Codes 29 to 2C map to _2D60Hz, the same type as the 60Hz
                                    // codes; this switch uses no separate 50Hz type.
                                    case "29":          // SDI1 SDI2 1080 50Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "2A":          // SDI1 SDI2 720 50Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "2B":          // HDMI 1080 50Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "2C":          // HDMI 720 50Hz
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "30":          // HD1 SXGA Frame-packing
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "31":          // HD2 SXGA Frame-packing
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "32":          // SDI1 SDI2 Frame-packing
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "33":          // HDMI Frame-packing
                                        // With flagA set this code becomes _3D60Hz, where 1C gives
                                        // _3D24Hz.
                                        if (flagA)
                                        {
                                            source_type = SourceType._3D60Hz;
                                        }
                                        else
                                        {
                                            source_type = SourceType._OTHER;
                                        }
                                        break;

                                    // Codes 34 to 36 and 40 to 42 all map to _OTHER, the same type
                                    // as the frame-packing codes.
                                    case "34":          // 計測・調整パターンのある入力
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "35":          // 計測・調整パターンのある入力
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "36":          // 計測・調整パターンのある入力
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "40":          // 計測・調整パターンのある入力
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "41":          // 計測・調整パターンのある入力
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "42":          // 計測・調整パターンのある入力
                                        source_type = SourceType._OTHER;
                                        break;

                                    // Codes 50 to 5B form the 4K range: 50, 51, 53, 55, 56, 58 and
                                    // 5A map to _2D4K24Hz, while 52, 54, 57, 59 and 5B map to
                                    // _2D4K60Hz.
                                    case "50":
                                        source_type = SourceType._2D4K24Hz;
                                        break;

                                    case "51":
                                        source_type = SourceType._2D4K24Hz;
                                        break;

                                    case "52":
                                        source_type = SourceType._2D4K60Hz;
                                        break;

                                    case "53":
                                        source_type = SourceType._2D4K24Hz;
                                        break;

                                    case "54":
                                        source_type = SourceType._2D4K60Hz;
                                        break;

                                    case "55":
                                        source_type = SourceType._2D4K24Hz;
                                        break;

                                    case "56":
                                        source_type = SourceType._2D4K24Hz;
                                        break;

                                    case "57":
                                        source_type = SourceType._2D4K60Hz;
                                        break;

                                    case "58":
                                        source_type = SourceType._2D4K24Hz;
                                        break;

                                    case "59":
                                        source_type = SourceType._2D4K60Hz;
                                        break;

                                    case "5A":
                                        source_type = SourceType._2D4K24Hz;
                                        break;

                                    case "5B":
                                        source_type = SourceType._2D4K60Hz;
                                        break;

                                    // 5C and 5D leave the 4K types: 5C maps to _2D24Hz and 5D to
                                    // _2D60Hz. Codes 60 to 64 below follow the same split, with
                                    // 60, 61 and 63 at 24Hz and 62 and 64 at 60Hz.
                                    case "5C":
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "5D":
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "60":
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "61":
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "62":
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "63":
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "64":
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    // Each listed code from 80 to C2 maps the same way as the code
                                    // 80 hex below it: 8A like 0A, 9C like 1C with flagA, B3 like
                                    // 33 with flagA, C0 like 40. No codes A9 to AC are listed, so
                                    // those values fall to NOSIG.
                                    case "80":          // HD1 WUXGA 480p(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "82":          // HD1 WUXGA 582p(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "84":          // SDI1, SDI2 WUXGA 480p(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "85":          // SDI1, SDI2 WUXGA 483p(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "86":          // SDI1, SDI2 WUXGA 576p(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "88":          // HDMI WUXGA 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "8A":          // HDMI WUXGA 24Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "8B":          // SDU WUXGA 24Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "90":          // HDMI3 WUXGA (ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "91":          // USBD WUXGA 24Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "92":          // HDBT WUXGA (ZH, ZM, ZL)
                                        source_type = SourceType._2D24Hz;
                                        break;

                                    case "9A":          // HD1 WUXGA Frame-packing SDI1 WUXGA Packub-packing (ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "9B":          // HD2 WUXGA Frame-packing SDI2 WUXGA Packub-packing (ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "9C":          // SDU WUXGA Frame-packing (ZH, ZM, ZL)
                                        // With flagA this yields _3D24Hz, matching 1C.
                                        if (flagA)
                                        {
                                            source_type = SourceType._3D24Hz;
                                        }
                                        else
                                        {
                                            source_type = SourceType._OTHER;
                                        }
                                        break;

                                    case "9D":
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "9E":          // HDBT WUXGA Frame-packing (ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "A0":          // HDMI WUXGA 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "A1":          // VGA WUXGA 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "A2":          // HD1 input SXGA/XGA 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "A3":          // HD2 input SXGA/XGA 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "A4":          // SDI1 input SXGA/XGA 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "A5":          // SDI2 input SXGA/XGA 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "A7":          // SDU input 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "A8":          // HDCP input 60Hz(ZH, ZM, ZL)
                                        source_type = SourceType._2D60Hz;
                                        break;

                                    case "B0":          // HD1 input SXGA/XGA Frame-packind(ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "B1":          // HD2 input SXGA/XGA Frame-packind(ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "B2":          // SDI1, SDI2 input SXGA/XGA Frame-packind(ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "B3":          // 3G-HDSDI Level A (ZH, ZM, ZL)
                                        if (flagA)
                                        {
                                            source_type = SourceType._3D60Hz;
                                        }
                                        else
                                        {
                                            source_type = SourceType._OTHER;
                                        }                                        
                                        break;

                                    case "B4":          // 計測・調整パターンのある入力
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "B5":          // 計測・調整パターンのある入力(ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    // HDBT-Packing 2014.11.20
                                    case "B6": // HDBT_Packing_45Hz
                                        source_type = SourceType._OTHER;
                                        break;
                                    // HDBT-Packing 2014.11.20

                                    case "C0":          // HD1(SXGA/xGA) SXGA Packub-packing Level A (ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "C1":          // HD2(SXGA/xGA) SXGA Packub-packing Level A (ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    case "C2":          // SDI1, SDI2 (SXGA/xGA) SXGA Packub-packing Level A (ZH, ZM, ZL)
                                        source_type = SourceType._OTHER;
                                        break;

                                    // NX5対応 20131029 WUXGA ME     
                                    case "F0":          // WUXGA ME　CEDIA C1 Place_Holder
                                        // F0 is treated as an ordinary 60Hz 2D signal rather than
                                        // a no-signal code.
                                        source_type = SourceType._2D60Hz;
                                        break;
                                    // NX5対応 20131029                        

                                    case "FE":          // No signal
                                        // FE maps to NOSIG for every projector type that reaches
                                        // this switch; FF does so only for types outside the list
                                        // below.
                                        source_type = SourceType.NOSIG;
                                        break;

                                    case "FF":
                                        // For ZEUS_Z1, NX9, NX7 and NX5, FF is read as a 60Hz 2D
                                        // signal; for every other type reaching this branch it
                                        // means no signal.
                                        if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 ||
                                            Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                                            Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                                            Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                                        {
                                            source_type = SourceType._2D60Hz;
                                        }
                                        else
                                        {
                                            source_type = SourceType.NOSIG;
                                        }
                                        break;

                                    default:
                                        // Any unlisted code, an empty reply or lowercase hex
                                        // digits end as NOSIG, not as an error.
                                        source_type = SourceType.NOSIG;
                                        break;
                                }

                                // Every status-0 reply counts as success once classified, so NOSIG
                                // is a valid result and does not trigger a retry.
                                error_code = ErrorCode.SUCCESS;

                                break;

                            case 1:
                                // The failure statuses set enableInput false; source_type is not
                                // assigned on these paths.
                                enableInput = false;
                                error_code = ErrorCode.GET_ERRORCODE;

                                break;

                            case 2:
                                enableInput = false;
                                error_code = ErrorCode.TIMEOUT;

                                break;

                            case 3:
                                enableInput = false;
                                error_code = ErrorCode.DISCONNECT;

                                break;

                            default:
                                enableInput = false;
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
                        continue;
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        continue;
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            // Reconnects in Compatible mode, matching the compatible-mode query.
                            initNetwork(CmdProc.CommandMode.Compatible);

                            System.Threading.Thread.Sleep(WAIT_TIME);

                            if (okNetWork == true)
                            {
                                break;
                            }
                        }
                        if (okNetWork == false)
                        {
                            // Returning here skips the setToCEDIA call after the loop, as do the
                            // other returns inside this loop.
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {

                        // The shutdown and reconnect here also use Compatible mode, where the
                        // other methods reconnect in Cedia mode.
                        shutDownNetwork();

                        System.Threading.Thread.Sleep(WAIT_TIME);

                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);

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
                        process_type = ProcessType.TOP;
                        return;
                    }
                    else
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                }

                // Reached when a trial succeeded, or when all TRIALNUM trials ended in retryable
                // errors or in a reconnect on the last trial. setToCEDIA runs in both cases, and a
                // failure it reports through process_type returns at once.
                setToCEDIA();
                if (process_type != ProcessType.DO)
                {
                    return;
                }
                // If setToCEDIA left DO but the query never succeeded, process_type becomes CLOSE.
                // For example, with TRIALNUM at 3, three TIMEOUT trials end here with error_code
                // TIMEOUT and CLOSE.
                if (error_code != ErrorCode.SUCCESS)
                {
                    process_type = ProcessType.CLOSE;
                }
            }
        }        
        #endregion
    }
}
