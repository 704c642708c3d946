using System;
using System.Text;
using System.Timers;

using System.Globalization;
using System.Threading;
using Network_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        //***********************************************
        // 通信用制御コマンド
        //***********************************************

        /// <summary>
        /// 画面背景色(Back Color)の取得要求を送信する処理
        /// </summary>
        private Boolean getDSBC()
        {
            // Only a CEDIA command mode sends anything; in any other mode nothing goes out and
            // false is returned, which getBackColor turns into NOT_SETCOMMAND and ProcessType.TOP
            // without a retry.
            if (LANCtrl.GetCommandMode() == CEDIA)
            {
                // A get request carries BC as its first parameter and a null second parameter, and
                // b_set false below marks it as a query rather than a set.
                byte[] cmd = BC;
                byte[] par = null;

                // ctrlCmd is a shared field, so every member is assigned before each send instead
                // of relying on values left over from an earlier command.
                ctrlCmd.cmd = DS;
                ctrlCmd.param1 = cmd;
                ctrlCmd.param2 = par;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0x00;
                ctrlCmd.receive_data_length = 0x00;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

                // Every sender in this file sets ParamNum to 1 on LANCtrl just before its
                // SendCommand call.
                LANCtrl.ParamNum = 1;

                LANCtrl.SendCommand(ctrlCmd);

                // rcv_flag true tells the caller's polling loop that a reply is outstanding; that
                // loop leaves only when it reads false.
                rcv_flag = true;

                return true;
            }
            else
            {
                // Cleared so that no caller waits on a reply for a command that was never sent.
                rcv_flag = false;

                return false;
            }
        }

        /// <summary>
        /// 画面背景色(Back Color)を取得する処理
        /// 戻り値 0：ブルー 1:黒
        /// </summary>
        /// <param name="status"></param>
        public void getBackColor(out int status)
        {
            #region 初期設定

            // status stays 0 unless an attempt succeeds, so every failure, including all TRIALNUM
            // attempts running out, also returns 0; callers have to look at error_code or
            // process_type to tell a real 0 reply from a failure.
            status = 0;

            // Switches to CEDIA mode first because getDSBC sends only in that mode.
            setToCEDIA();

            // rcv_status is reset once here, not per attempt; a value of -1 falls to the default
            // branch of the switch and becomes NOT_RESPONSE.
            rcv_status = -1;

            #endregion

            bool _bool;

            int i = 0;

            #region 画面背景色の情報を取得する処理

            // One pass per attempt: SUCCESS forces i to TRIALNUM to leave, GET_ERRORCODE and
            // TIMEOUT simply go round again, and the other codes reconnect or return.
            for (i = 0; i < TRIALNUM; i++)
            {
                // The timer is started before the 100 ms pause and the send, so its interval
                // covers the whole exchange.
                timeout_timer.Start();

                Thread.Sleep(100);

                _bool = getDSBC();

                if (_bool == true)
                {
                    // Polls every SN_NUM ms with no count limit; leaving depends entirely on
                    // rcv_flag being cleared, and nothing in this method clears it after a send.
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);

                        if (rcv_flag == false)
                            break;
                    }

                    // System.Timers.Timer.Start does not restart a timer that is already running,
                    // so stopping it here lets the next attempt's Start begin a full new interval.
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    // Only rcv_status values 0 to 3 have their own case; anything else, including
                    // the -1 set before the loop, gives NOT_RESPONSE.
                    switch (rcv_status)
                    {
                        case 0://正常受信
                            byte[] respons;
                            // Copies exactly rcvLength bytes from the shared rcvData buffer into a
                            // new array before decoding them.
                            respons = new byte[rcvLength];
                            for (int k = 0; k < rcvLength; k++)
                            {
                                respons[k] = rcvData[k];
                            }
                            
                            //16進数として取得
                            string respons_STATUS = System.Text.Encoding.ASCII.GetString(respons);
                            int result;
                            // The reply is read as ASCII hex digits: "1" parses to 1 and "0A" to
                            // 10; AllowHexSpecifier accepts no "0x" prefix or sign, and an empty
                            // reply (rcvLength 0) fails to parse.
                            bool _Bool = Int32.TryParse(respons_STATUS, NumberStyles.AllowHexSpecifier, null, out result);

                            // A reply that is not valid hex is reported as 0 and still counts as
                            // SUCCESS.
                            if (_Bool == false)
                            {
                                result = 0;
                            }

                            status = result;

                            error_code = ErrorCode.SUCCESS;

                            break;

                        case 1://エラーコード受信
                            error_code = ErrorCode.GET_ERRORCODE;

                            break;

                        case 2://応答なしタイムアウト
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3://切断
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default://応答なし
                            error_code = ErrorCode.NOT_RESPONSE;

                            break;

                    }//スイッチ(rcv_status)

                }

                else
                {
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                #endregion

                #region 処理結果
                // With i set to TRIALNUM, the loop's i++ ends the loop after this pass, and the
                // method returns with status already set.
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
                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        // Reconnection here uses Cedia mode, the mode the request needs;
                        // the next attempt calls getDSBC again, which only sends when the command
                        // mode is CEDIA, otherwise it ends with NOT_SETCOMMAND.
                        initNetwork(CmdProc.CommandMode.Cedia);

                        // Each reconnect try waits 250 ms before okNetWork is read, so
                        // CONNECT_TRIALNUM failed tries cost at least CONNECT_TRIALNUM × 250 ms.
                        Thread.Sleep(250);

                        if (okNetWork == true)
                            break;
                    }

                    // If no try set okNetWork, RE_BOOT is recorded and the method returns with
                    // status 0; after a good reconnect the outer loop moves to its next attempt,
                    // and if this was the last one the method ends with error_code still
                    // DISCONNECT.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;

                        return;
                    }
                }

                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // NOT_RESPONSE shuts the network down and waits 250 ms before reconnecting,
                    // whereas DISCONNECT goes straight to the reconnect tries.
                    shutDownNetwork();

                    Thread.Sleep(250);

                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        initNetwork(CmdProc.CommandMode.Cedia);

                        Thread.Sleep(250);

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
                    // The mode check in getDSBC failed even after setToCEDIA, so the method gives
                    // up at once with TOP rather than retrying.
                    process_type = ProcessType.TOP;

                    return;
                }

                else
                {
                    process_type = ProcessType.CLOSE;

                    return;
                }
                #endregion
            }//i

        }

        /// <summary>
        /// 画面背景色(Back Color)の設定要求を送信する処理
        /// </summary>
        /// <param name="status"></param>
        private Boolean setDSBC(int status)
        {
            // Same CEDIA-only gate as getDSBC; on false the caller records NOT_SETCOMMAND.
            if (LANCtrl.GetCommandMode() == CEDIA)
            {
                byte[] cmd = BC;
                byte[] par = new byte[1];

                // status is formatted as uppercase hex with at least one digit: 1 gives "1", 10
                // gives "A", 255 gives "FF", and a negative value gives eight digits, e.g. -1
                // gives "FFFFFFFF".
                string parStr = String.Format("{0,0:X1}", status);

                // The ASCII bytes of that text replace the one-byte array allocated above, so the
                // parameter is as long as the digit count.
                par = System.Text.Encoding.ASCII.GetBytes(parStr);

                ctrlCmd.cmd = DS;
                ctrlCmd.param1 = cmd;
                ctrlCmd.param2 = par;
                // b_set true marks this as a set command, unlike the query built by getDSBC with
                // the same DS and BC.
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0x00;
                ctrlCmd.receive_data_length = 0x00;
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

        /// <summary>
        /// 設定したデータを基に画面背景色(Back Color)を設定する処理
        /// </summary>
        /// <param name="status">背景色の進数の数字を10進数にしたもの</param>
        public void setBackColor(int status)
        {
            #region 初期設定

            // Switches to CEDIA mode before the loop because setDSBC sends only in that mode.
            setToCEDIA();

            // As in getBackColor, -1 set once here maps to NOT_RESPONSE through the switch's
            // default.
            rcv_status = -1;

            #endregion

            bool _bool;

            int i = 0;

            #region 画面背景色を設定する処理

            for (i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();

                // Pauses WAIT_TIME_CMP ms after starting the timer, where getBackColor pauses a
                // fixed 100 ms.
                Thread.Sleep(WAIT_TIME_CMP);

                _bool = setDSBC(status);

                if (_bool == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);

                        if (rcv_flag == false)
                            break;
                    }

                    // Stopping a still-running timer lets the next attempt's Start time a full
                    // fresh interval.
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    switch (rcv_status)
                    {
                        // For a set command an ACK is mapped to NULL, which closes the process
                        // below, while a NACK with Normal_OK counts as SUCCESS.
                        case 0://ACK：受信

                            error_code = ErrorCode.NULL;

                            break;

                        case 1://NACK：受信

                            // Only Normal_OK is accepted as success; any other NACK code is
                            // retried as GET_ERRORCODE.
                            if (returnCode == CmdProc.ErrorParam.Normal_OK)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }

                            break;

                        case 2://応答なしタイムアウト
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3://切断
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default://応答なし
                            error_code = ErrorCode.NOT_RESPONSE;

                            break;

                    }//スイッチ(rcv_status)

                }

                else
                {
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                #endregion

                #region 処理結果
                // SUCCESS here can only come from a NACK carrying Normal_OK; the loop ends with
                // process_type DO.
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
                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        // As in the get path, reconnection for the set path uses Cedia mode.
                        initNetwork(CmdProc.CommandMode.Cedia);

                        // Each reconnect try is followed by a 250 ms pause before okNetWork is
                        // checked.
                        Thread.Sleep(250);

                        if (okNetWork == true)
                            break;
                    }

                    // All reconnect tries failed: RE_BOOT is recorded and no further attempt is
                    // made.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;

                        return;
                    }
                }

                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // An unanswered command closes the network before the Cedia reconnect tries.
                    shutDownNetwork();

                    Thread.Sleep(250);

                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        initNetwork(CmdProc.CommandMode.Cedia);

                        Thread.Sleep(250);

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
                    // Reached when the device answered with ACK, mapped to NULL above: the method
                    // returns with CLOSE and does not retry.
                    process_type = ProcessType.CLOSE;

                    return;
                }

                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // The mode check in setDSBC failed even after setToCEDIA, so the method
                    // returns at once with TOP.
                    process_type = ProcessType.TOP;

                    return;
                }

                else
                {
                    process_type = ProcessType.CLOSE;

                    return;
                }
                #endregion
            }//i

        }

        /// <summary>
        /// Reads one byte, at offset startAdrs (57), out of the block returned for getSE1 and hands
        /// it back in flag, which stays 0 if no attempt succeeds. Unlike the colour methods it does
        /// not call setToCEDIA first, and its reconnects use Compatible mode; otherwise it follows
        /// the same retry and ErrorCode chain.
        /// </summary>
        public void getP1BankFlag(out byte flag)
        {
            #region 初期設定

            flag = 0;

            #endregion

            bool _bool;

            ushort maxLen = 0;

            // m_Data and the local rcvLength are both 256; the local hides the class field
            // rcvLength, so the copy below always takes 256 bytes from rcvData whatever the reply
            // length was.
            byte[] m_Data = new byte[256];
            int rcvLength = 256;
            // getSE1 is given 0x3f00 (16128), while only the first 256 bytes of what comes back
            // are read.
            maxLen = 0x3f00;
            // Offset of the flag byte inside m_Data; it has to stay below 256 to index the copied
            // block.
            ushort startAdrs = 57;

            rcv_status = -1;

            int i = 0;

            #region P1情報を取得処理

            for (i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();

                Thread.Sleep(WAIT_TIME_CMP);

                // getSE1's return decides between waiting for a reply and NOT_SETCOMMAND, as with
                // the other senders.
                _bool = getSE1(maxLen);

                if (_bool == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);

                        if (rcv_flag == false)
                            break;
                    }

                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    // A further 300 ms pause follows the wait and the timer stop, before rcvData
                    // is read.
                    Thread.Sleep(300);

                    switch (rcv_status)
                    {
                        case 0://ACK：受信

                            byte[] respons;
                            respons = new byte[rcvLength];
                            // Copies a fixed 256 bytes from the shared buffer into m_Data.
                            for (int k = 0; k < rcvLength; k++)
                            {
                                m_Data[k] = rcvData[k];
                            }

                            // Only the byte at index 57 is returned; the rest of the copied block
                            // is discarded.
                            flag = m_Data[startAdrs];

                            error_code = ErrorCode.SUCCESS;

                            break;

                        case 1://NACK：受信
                            error_code = ErrorCode.GET_ERRORCODE;

                            break;

                        case 2://応答なしタイムアウト
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3://切断
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default://応答なし
                            error_code = ErrorCode.NOT_RESPONSE;

                            break;

                    }//スイッチ(rcv_status)

                }

                else
                {
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                #endregion

                #region 処理結果
                // SUCCESS ends the loop with flag already set and process_type DO.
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
                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        // Reconnects in Compatible mode, unlike the Cedia reconnects of the
                        // colour, latency and command-mode methods.
                        initNetwork(CmdProc.CommandMode.Compatible);

                        Thread.Sleep(250);

                        if (okNetWork == true)
                            break;
                    }

                    // No reconnect succeeded: RE_BOOT, and flag is returned as 0.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;

                        return;
                    }
                }

                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // NOT_RESPONSE shuts the network down and waits before the Compatible
                    // reconnect tries.
                    shutDownNetwork();

                    Thread.Sleep(250);

                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible);

                        Thread.Sleep(250);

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
                    // getSE1 returned false, so nothing was sent; the method returns with TOP and
                    // flag 0.
                    process_type = ProcessType.TOP;

                    return;
                }

                else
                {
                    process_type = ProcessType.CLOSE;

                    return;
                }
                #endregion
            }//i
        }

        /// <summary>
        /// Read-modify-write of the flag byte: reads the 256-byte block through getSE1 as
        /// getP1BankFlag does, replaces byte 57 with flag, then sends setSE1 and, when the device
        /// answers LONG_Receiving_ACK, sends the block through setData. The single true return is
        /// at the end; every early exit returns false with process_type set.
        /// </summary>
        public bool setP1BankFlag(byte flag)
        {
            bool _bool;

            ushort maxLen = 0;

            // m_Data holds the block between the read and the write; everything the read copied
            // into it, except byte 57, is sent back unchanged through setData.
            byte[] m_Data = new byte[256];
            int rcvLength = 256;
            maxLen = 0x3f00;
            ushort startAdrs = 57;

            rcv_status = -1;

            int i = 0;

            #region P1情報を取得処理
            // Read loop, the same as in getP1BankFlag apart from returning false on its early
            // exits.
            for (i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();

                Thread.Sleep(WAIT_TIME_CMP);

                _bool = getSE1(maxLen);

                if (_bool == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);

                        if (rcv_flag == false)
                            break;
                    }

                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    Thread.Sleep(300);

                    switch (rcv_status)
                    {
                        case 0://ACK：受信

                            byte[] respons;
                            respons = new byte[rcvLength];
                            for (int k = 0; k < rcvLength; k++)
                            {
                                // The copy is kept whole here; the flag byte is replaced only
                                // after the read loop has succeeded.
                                m_Data[k] = rcvData[k];
                            }

                            error_code = ErrorCode.SUCCESS;

                            break;

                        case 1://NACK：受信
                            error_code = ErrorCode.GET_ERRORCODE;

                            break;

                        case 2://応答なしタイムアウト
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3://切断
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default://応答なし
                            error_code = ErrorCode.NOT_RESPONSE;

                            break;

                    }//スイッチ(rcv_status)

                }

                else
                {
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                #endregion

                #region 処理結果
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting i to TRIALNUM ends the read loop so the write can start.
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
                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        // Reconnects in Compatible mode, as in getP1BankFlag.
                        initNetwork(CmdProc.CommandMode.Compatible);

                        Thread.Sleep(250);

                        if (okNetWork == true)
                            break;
                    }

                    if (okNetWork == false)
                    {
                        // Reconnecting failed during the read, so nothing is written and the
                        // method reports false with RE_BOOT.
                        process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }

                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // An unanswered read closes the network before the Compatible reconnect tries.
                    shutDownNetwork();

                    Thread.Sleep(250);

                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible);

                        Thread.Sleep(250);

                        if (okNetWork == true)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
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
                    // getSE1 returned false, so the read never went out; the method returns false
                    // with TOP.
                    process_type = ProcessType.TOP;
                    return false;
                }

                else
                {
                    process_type = ProcessType.CLOSE;
                    return false;
                }
                #endregion
            }//i

            // The read loop can also end without SUCCESS, after GET_ERRORCODE or TIMEOUT on every
            // attempt or a reconnect that succeeded on the last attempt; then nothing is written,
            // and process_type becomes TOP.
            if (error_code != ErrorCode.SUCCESS)
            {
                process_type = ProcessType.TOP;

                return false;
            }

            //取得した値を基に設定する

            m_Data[startAdrs] = flag;

            // Reset again so that the write loop's first switch sees -1, not the read's final
            // status, if nothing updates it.
            rcv_status = -1;

            #region P1情報を設定する処理
            // Write loop: unlike the loops above, GET_ERRORCODE and TIMEOUT on the final attempt
            // (i == TRIALNUM - 1) return false with TOP instead of just letting the loop end.
            for (i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();

                Thread.Sleep(WAIT_TIME_CMP);

                // setSE1 gets the same maxLen as the read did; m_Data itself is passed only to
                // setData below.
                _bool = setSE1(maxLen);

                if (_bool == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);

                        if (rcv_flag == false)
                            break;
                    }

                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    // The same 300 ms pause as in the read loop comes before rcv_status is
                    // examined.
                    Thread.Sleep(300);

                    switch (rcv_status)
                    {
                        case 0://ACK：受信

                            // A plain ACK to setSE1 maps to NULL, which ends the method with CLOSE
                            // and false.
                            error_code = ErrorCode.NULL;

                            break;

                        case 1://NACK：受信

                            if (returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK)
                            {
                                //=========================================================
                                //NACK:098fの対応 setSE1(AppControl.MAX_LEN)を行い、処理中の場合には
                                //p1BankFlagをもう一度保存用のbyte配列に格納し、setData()を実行する。
                                //=========================================================

                                timeout_timer.Start();

                                // The timer, stopped after the setSE1 reply, was started again for
                                // this second exchange before the pause.
                                Thread.Sleep(WAIT_TIME_CMP);

                                // Sends all 256 bytes of m_Data, including the new flag at index
                                // 57, then waits on rcv_flag in the same way as after the other
                                // sends.
                                setData(m_Data, 256);

                                while (true)
                                {
                                    Thread.Sleep(SN_NUM);

                                    if (rcv_flag == false)
                                        break;
                                }

                                if (timeout_timer.Enabled == true)
                                    timeout_timer.Stop();

                                // rcv_status now holds the setData reply; its result overwrites
                                // error_code and goes through the same outcome chain as a direct
                                // setSE1 reply.
                                switch (rcv_status)
                                {
                                    case 0://ACK：受信

                                        error_code = ErrorCode.NULL;

                                        break;

                                    case 1://NACK：受信

                                        // On the setData reply, LONG_Received_Over_ACK is accepted
                                        // as success, while a plain ACK maps to NULL and closes.
                                        if (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK)
                                        {
                                            error_code = ErrorCode.SUCCESS;
                                        }
                                        else
                                        {
                                            error_code = ErrorCode.GET_ERRORCODE;
                                        }

                                        break;

                                    case 2://応答なしタイムアウト
                                        error_code = ErrorCode.TIMEOUT;

                                        break;

                                    case 3://切断
                                        error_code = ErrorCode.DISCONNECT;

                                        break;

                                    default://応答なし
                                        error_code = ErrorCode.NOT_RESPONSE;

                                        break;

                                }//スイッチ(rcv_status)

                            }
                            else
                            {
                                // Any NACK code other than LONG_Receiving_ACK is GET_ERRORCODE,
                                // retried until the last attempt.
                                error_code = ErrorCode.GET_ERRORCODE;
                            }

                            break;

                        case 2://応答なしタイムアウト
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3://切断
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default://応答なし
                            error_code = ErrorCode.NOT_RESPONSE;

                            break;

                    }//スイッチ(rcv_status)

                }

                else
                {
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                #endregion

                #region 処理結果
                if (error_code == ErrorCode.SUCCESS)
                {
                    // SUCCESS comes only from the setData reply carrying LONG_Received_Over_ACK;
                    // it ends the loop and leads to the true return.
                    i = TRIALNUM;

                    process_type = ProcessType.DO;

                }

                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    // On the last attempt GET_ERRORCODE gives TOP and false; earlier attempts
                    // resend setSE1, and setData sends the same m_Data again.
                    if (i == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;

                        return false;
                    }
                }

                else if (error_code == ErrorCode.TIMEOUT)
                {
                    // A timeout is retried in the same way, except on the final attempt, which
                    // returns false with TOP.
                    if (i == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;

                        return false;
                    }
                }

                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        // Reconnects in Compatible mode before the next write attempt.
                        initNetwork(CmdProc.CommandMode.Compatible);

                        Thread.Sleep(250);

                        if (okNetWork == true)
                            break;
                    }

                    if (okNetWork == false)
                    {
                        // No reconnect succeeded: RE_BOOT and false, with the new flag possibly
                        // unwritten.
                        process_type = ProcessType.RE_BOOT;

                        return false;
                    }
                }

                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // NOT_RESPONSE shuts the network down and waits 250 ms before reconnecting.
                    shutDownNetwork();

                    Thread.Sleep(250);

                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible);

                        Thread.Sleep(250);

                        if (okNetWork == true)
                        {
                            break;
                        }
                    }

                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;

                        return false;
                    }
                }

                else if (error_code == ErrorCode.NULL)
                {
                    // NULL here comes from an ACK to either setSE1 or setData; the method returns
                    // false with CLOSE.
                    process_type = ProcessType.CLOSE;

                    return false;
                }

                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // setSE1 returned false, so the write was never sent; the method returns false
                    // with TOP.
                    process_type = ProcessType.TOP;

                    return false;
                }

                else
                {
                    process_type = ProcessType.CLOSE;

                    return false;
                }

                #endregion
            }//i

            // Reached once the write loop ends without an early return, as when SUCCESS sets i to
            // TRIALNUM.
            return true;
        }


        //************************************************
        // レイテンシ切替要求を送信する処理
        //************************************************
        private Boolean setLL(int status)
        {
            // Sends only in CEDIA mode; otherwise it returns false with rcv_flag cleared and
            // nothing sent.
            if (LANCtrl.GetCommandMode() == CEDIA)
            {
                byte[] cmd = LL;
                byte[] par;

                // status becomes uppercase hex with at least one digit, so 0 gives "0" and 1 gives
                // "1".
                string parStr = String.Format("{0,0:X1}", status);

                par = System.Text.Encoding.ASCII.GetBytes(parStr);

                // Shares the PM command with setCMD; only param1, LL here and CM there, differs
                // between the two.
                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = cmd;

                ctrlCmd.param2 = par;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0x00;
                ctrlCmd.receive_data_length = 0x00;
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


        /// <summary>
        /// Latencyステータスを設定する処理を行う
        /// 引数が0の時はLatency_redruce,1の時はLatemcyに設定する処理
        /// </summary>
        /// <param name="status"></param>
        public void setLowLatencyStatus(int status)
        {
            // No setToCEDIA call comes first, unlike setBackColor, so in another mode setLL
            // returns false and the first attempt ends in NOT_SETCOMMAND with TOP.
            rcv_status = -1;

            Boolean _bool;

            int i = 0;

            #region Latencyデータを設定する処理
            for (i = 0; i < TRIALNUM; i++)
            {
                // Timer started before the 100 ms pause so that its interval spans the send and
                // the wait.
                timeout_timer.Start();

                Thread.Sleep(100);


                _bool = setLL(status);

                if (_bool == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);

                        // Leaves only when rcv_flag reads false; there is no count limit on this
                        // poll.
                        if (rcv_flag == false)
                            break;
                    }

                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    switch (rcv_status)
                    {
                        case 0://ACK：受信

                            // ACK maps to NULL and a NACK with Normal_OK to SUCCESS, the same
                            // mapping as setBackColor.
                            error_code = ErrorCode.NULL;

                            break;

                        case 1://NACK：受信

                            if (returnCode == CmdProc.ErrorParam.Normal_OK)
                            {
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }

                            break;

                        case 2://応答なしタイムアウト
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3://切断
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default://応答なし
                            error_code = ErrorCode.NOT_RESPONSE;

                            break;

                    }//スイッチ(rcv_status)

                }

                else
                {
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                #endregion

                #region 処理結果

                // SUCCESS ends the loop with process_type DO.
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
                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        // Reconnects in Cedia mode, the mode setLL needs to send.
                        initNetwork(CmdProc.CommandMode.Cedia);

                        Thread.Sleep(250);

                        if (okNetWork == true)
                            break;
                    }

                    if (okNetWork == false)
                    {
                        // All reconnect tries failed: RE_BOOT and an immediate return.
                        process_type = ProcessType.RE_BOOT;

                        return;
                    }
                }

                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // NOT_RESPONSE shuts the network down and pauses before the reconnect tries.
                    shutDownNetwork();

                    Thread.Sleep(250);

                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        initNetwork(CmdProc.CommandMode.Cedia);

                        Thread.Sleep(250);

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
                    // An ACK ends the method with CLOSE and no retry.
                    process_type = ProcessType.CLOSE;

                    return;
                }

                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // setLL did not send because the mode was not CEDIA; the method returns with
                    // TOP.
                    process_type = ProcessType.TOP;

                    return;
                }

                else
                {
                    process_type = ProcessType.CLOSE;

                    return;
                }
                #endregion
            }//i
        }

        //************************************************
        // SISCF16-02-1604005_通信-DDC-信号制御_CMD制御コード割付表_仕様書.xlsx-2（2016/04/05）
        //External Pettern Test Signal Request / HDMIテスト信号入力要求
        //Transmitter (TMDS Clock is Up)→Transmitter SiI852
        //機能
        // HDMIテスト信号入力を要求して、
        //内部テスト信号生成、テスト情報解析、パターン切り替え処理を行います。
        //************************************************
        private Boolean setSSTP(int pattern)
        {
            // Same CEDIA-only gate as the other senders; false means nothing was sent and rcv_flag
            // is cleared.
            if (LANCtrl.GetCommandMode() == CEDIA)
            {
                byte[] cmd = TP;
                byte[] par = new byte[1];

                // pattern is sent as at least two uppercase hex digits: 5 gives "05", 26 gives
                // "1A", 300 gives "12C".
                string parStr = String.Format("{0,0:X2}", pattern);

                par = System.Text.Encoding.ASCII.GetBytes(parStr);

                //外部テスト信号を設定する 
                ctrlCmd.cmd = SS;
                // TP goes in param1 and the pattern digits in param2 under the SS command set
                // above; b_set marks it as a set.
                ctrlCmd.param1 = cmd;
                ctrlCmd.param2 = par;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0x00;
                ctrlCmd.receive_data_length = 0x00;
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

        /// <summary>
        /// Sends PM with CM as param1 and status as hex digits, only in CEDIA mode; it matches
        /// setLL apart from param1 and returns whether the command was sent.
        /// </summary>
        private Boolean setCMD(int status)
        {
            if (LANCtrl.GetCommandMode() == CEDIA)
            {
                byte[] cmd = CM;
                byte[] par = new byte[1];

                // Formatted as at least one uppercase hex digit: 0 gives "0", 1 gives "1", 15
                // gives "F".
                string parStr = String.Format("{0,0:X1}", status);

                par = System.Text.Encoding.ASCII.GetBytes(parStr);

                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = cmd;

                ctrlCmd.param2 = par;
                ctrlCmd.b_set = true;
                ctrlCmd.data_transmit_times = 0x00;
                ctrlCmd.receive_data_length = 0x00;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

                LANCtrl.ParamNum = 1;

                LANCtrl.SendCommand(ctrlCmd);

                // Raised after the send so that a caller's polling loop waits for the reply.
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
        /// 現在のCommandモードがPIF(ノーマルモード)かCEDIA_CHARACTER_DUPLEX_CABLE_RELAY_MODE(CEDIAモード)かを取得する処理
        /// 戻り値　0:ノーマルモード  1:CEADIAモード
        /// </summary>
        /// <param name="status"></param>
        public void getCMDStatus(out int status)
        {
            #region 初期設定

            // status stays 0 unless an attempt succeeds, so any failure also reports 0; error_code
            // and process_type tell the cases apart.
            status = 0;

            // Switches to CEDIA mode first, since the sender used below is checked against that
            // mode.
            setToCEDIA();

            // Reset once before the loop; -1 would map to NOT_RESPONSE through the switch's
            // default.
            rcv_status = -1;

            #endregion

            bool _bool;

            int i = 0;

            #region コマンドモードの情報を取得する処理

            for (i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();

                Thread.Sleep(100);

                // getPM(4) is the sender for this query; as with getDSBC, a false return becomes
                // NOT_SETCOMMAND.
                _bool = getPM(4);

                if (_bool == true)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);

                        if (rcv_flag == false)
                            break;
                    }

                    // Stopping a still-running timer lets the next attempt's Start time a fresh
                    // interval.
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    switch (rcv_status)
                    {
                        case 0://正常受信
                            byte[] respons;
                            // Copies exactly rcvLength bytes from rcvData before decoding them as
                            // text.
                            respons = new byte[rcvLength];
                            for (int k = 0; k < rcvLength; k++)
                            {
                                respons[k] = rcvData[k];
                            }

                            //16進数として取得
                            string respons_STATUS = System.Text.Encoding.ASCII.GetString(respons);
                            int result;
                            // Parsed as hex in the same way as the colour reply: "0" gives 0, "1"
                            // gives 1, "0A" gives 10.
                            bool _Bool = Int32.TryParse(respons_STATUS, NumberStyles.AllowHexSpecifier, null, out result);

                            if (_Bool == false)
                            {
                                // Text that is not valid hex is reported as 0 and still counts as
                                // SUCCESS.
                                result = 0;
                            }

                            status = result;

                            error_code = ErrorCode.SUCCESS;

                            break;

                        case 1://エラーコード受信
                            error_code = ErrorCode.GET_ERRORCODE;

                            break;

                        case 2://応答なしタイムアウト
                            error_code = ErrorCode.TIMEOUT;

                            break;

                        case 3://切断
                            error_code = ErrorCode.DISCONNECT;

                            break;

                        default://応答なし
                            error_code = ErrorCode.NOT_RESPONSE;

                            break;

                    }//スイッチ(rcv_status)

                }

                else
                {
                    if (timeout_timer.Enabled == true)
                        timeout_timer.Stop();

                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                #endregion

                #region 処理結果
                // SUCCESS ends the loop with status set and process_type DO.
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
                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        // Reconnects in Cedia mode, so the next attempt passes the CEDIA check.
                        initNetwork(CmdProc.CommandMode.Cedia);

                        Thread.Sleep(250);

                        if (okNetWork == true)
                            break;
                    }

                    // All reconnect tries failed: RE_BOOT, and status is returned as 0.
                    if (okNetWork == false)
                    {
                        process_type = ProcessType.RE_BOOT;

                        return;
                    }
                }

                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    // NOT_RESPONSE shuts the network down and waits 250 ms before the Cedia
                    // reconnect tries.
                    shutDownNetwork();

                    Thread.Sleep(250);

                    //切断された場合は、再接続
                    for (int k = 0; k < CONNECT_TRIALNUM; k++)
                    {
                        initNetwork(CmdProc.CommandMode.Cedia);

                        Thread.Sleep(250);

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
                    // The mode check failed even after setToCEDIA, so the method returns at once
                    // with TOP.
                    process_type = ProcessType.TOP;

                    return;
                }

                else
                {
                    process_type = ProcessType.CLOSE;

                    return;
                }
                #endregion
            }//i

        }
    }
}
