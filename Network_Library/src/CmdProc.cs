/*
 * Runs a command-and-reply exchange with a remote device over either a TCP connection or a serial
 * port, using one of two framings, Cedia or Compatible. A caller fills a CommandParam and passes
 * it to SendCommand, which stores it in the shared s_Param, builds a frame for the current Mode
 * and writes it through WriteFunc. Replies arrive on the serial DataReceived event or on the
 * WorkerProcClient read thread, are stitched together by CommandProcess or CommandProcess_Cedia,
 * and are classified by CommandProc or CommandProc_Cedia; these tell the application through four
 * callback events, and the application then pulls bytes with GetData. recdataTimer bounds the wait
 * for a reply, and confirmTimer sends keep-alive queries while confirm_flag says no command is
 * pending. A connection must be opened with Connect, Connect_pass or Connect232C first, because
 * every frame builder returns without sending while bl_established is false.
 */
using System;
using System.Net.Sockets;
using System.Timers;
using System.IO;
using System.Text;
using System.Threading;
using System.IO.Ports;

namespace Network_Library
{
    /// <summary>
    /// One instance serves one link at a time: the TCP client or serial port, both timers and all
    /// reassembly state are instance fields shared by the caller thread, the receive thread and the
    /// timer threads.
    /// </summary>
    public class CmdProc
    {
        /// <summary>
        /// 设置连接命令模式（Cedia：新模式，Compatible：兼容模式）
        /// </summary>
        public enum CommandMode
        {
            /// <summary>
            /// Cedia is the constructor's default; its frames are a 3-byte head, a 2-byte command,
            /// parameters and a 0x0A terminator, while Compatible frames are a 3-byte head, a
            /// 3-byte command, space-separated parameters and a 0x0D terminator.
            /// </summary>
            Cedia = 0,
            Compatible = 1,
        }

        /// <summary>
        /// ERROR信息
        /// </summary>
        public enum ErrorParam
        {
            /// <summary>
            /// Codes passed to cbSendErrorCode; Normal_OK and the two LONG_ values come from ACK
            /// counting in CommandProc and CommandProc_Cedia, while the A-values are chosen by
            /// matching the three ASCII characters at offset 3 of a 7-byte Compatible error reply.
            /// A02 is also raised for a normal reply when data_transmit_times is not 0 to 3.
            /// </summary>
            Normal_OK = 0,
            LONG_Receiving_ACK = 1,
            LONG_Received_Over_ACK = 2,
            A00 = 3,
            A01 = 4,
            A02 = 5,
            A03 = 6,
            A04 = 7,
            A05 = 8,
            A06 = 9,
            A0C = 10,
            A0D = 11,
            A0E = 12,
            A84 = 13,
        }

        /// <summary>
        /// 超时
        /// </summary>
        public enum TimeOutType
        {
            /// <summary>
            /// Values are milliseconds, cast straight into recdataTimer.Interval by SendCommand, so
            /// Timeout_480Sec gives a 480000 ms reply window.
            /// </summary>
            Timeout_6Sec = 6000,
            Timeout_10Sec = 10000,
            Timeout_30Sec = 30000,
            Timeout_480Sec = 480000,
        }

        /// <summary>
        /// 链接操作返回码
        /// </summary>
        public enum Result
        {
            /// <summary>
            /// Connect's wait loop keeps spinning while result is CON_NULL and leaves on CON_OK,
            /// CON_NG, CON_CLOSED or CON_TIMEOUT; CON_NOTRES is returned only when the TcpClient
            /// constructor throws.
            /// </summary>
            CON_NULL = 0,
            CON_OK = 1,
            CON_NG = 2,
            CON_CLOSED = 3,
            CON_TIMEOUT = 4,
            CON_NOTRES = 5,
        }

        /// <summary>
        /// 操作参数构造体
        /// </summary>
        public struct CommandParam
        {
            /// <summary>
            /// The frame builders copy 3 bytes of cmd in Compatible mode and 2 in Cedia mode, so a
            /// shorter array makes Array.Copy throw. Which builder runs depends on param1 and
            /// param2: both null means no parameter, only param2 null means one, otherwise two.
            /// </summary>
            public byte[] cmd;
            public byte[] param1;
            public byte[] param2;
            /// <summary>
            /// Selects the set head (first byte 0x21) or the get head (first byte 0x3F); that first
            /// byte is later remembered in cdBufInst_Comp or cdBufInst_Cedia and steers reply
            /// handling.
            /// </summary>
            public bool b_set;
            /// <summary>
            /// 0 means a single reply; 1 a single long payload; 2 a two-part exchange in 256-byte
            /// halves; 3 a variant handled differently for a 0x21 or a 0x3F head.
            /// receive_data_length is the exact byte count that reassembly waits for.
            /// </summary>
            public int data_transmit_times;
            public int receive_data_length;
            public TimeOutType timeout;
            /// <summary>
            /// When set in Compatible mode, the first reply carries the payload length as four hex
            /// ASCII digits after the 5-byte response head, and the payload starts at offset 10;
            /// serial reception then waits a fixed 100 ms instead of polling.
            /// </summary>
            public bool log_rcv_flg;
        }

        /// <summary>
        /// 异常类型事件（app系统功能，收到异常码）
        /// </summary>
        /// <param name="code">异常码</param>
        public delegate void SendErrorCodeToApp(ErrorParam code);

        /// <summary>
        /// 发送数据事件(app系统功能，收到长度接收剩余数据)
        /// </summary>
        /// <param name="length">长度</param>
        public delegate void SendReceiveDataToApp(int length);

        /// <summary>
        /// 超时事件(app系统功能，发生超时)
        /// </summary>
        public delegate void SendTimeOutToApp();

        /// <summary>
        /// 断开连接事件(app系统功能，断开连接)
        /// </summary>
        public delegate void SendDisConnectToApp();

        //接收数据事件
        public event SendReceiveDataToApp cbReceiveData;

        //断开连接事件
        public event SendDisConnectToApp cbDisConnect;

        //超时事件
        public event SendTimeOutToApp cbTimeOut;

        //异常码事件
        public event SendErrorCodeToApp cbSendErrorCode;

        /// <summary>
        /// 确认命令时间定时器超时处理函数
        /// </summary>
        public void confirmtimeout(object source, ElapsedEventArgs e)
        {
            // Stopped first because the timer auto-resets; every branch that wants another round
            // restarts it, either directly or through WriteFunc, which starts it whenever
            // confirm_flag is set.
            confirmTimer.Stop();
            try
            {
                // Waits up to 300 ms for the receive path to signal that a reply was handled, then
                // resets the event so the next waiter blocks again. If resetEvent is closed by
                // DisConnect or was never created, the call throws and the handler reports a
                // disconnect instead.
                resetEvent.WaitOne(300, false);
                resetEvent.Reset();
            }
            catch
            {
                cbDisConnect();
                return;
            }
            // Taking syncObject keeps this tick from interleaving with SendCommand or the serial
            // receive handler, which lock the same object.
            lock (syncObject)
            {
                send_lock = false;
                // Any pending command is dropped before the keep-alive decision, so a late reply
                // finds s_Param cleared and data_transmit_times at 0.
                ResetInfo();
                // Keep-alives go out only while no command awaits its reply.
                if (confirm_flag)
                {
                    if (Mode == CommandMode.Compatible)
                    {
                        // Up to three keep-alive queries are sent, counted by nullCounter, and a
                        // matching reply in CommandProc sets the counter back to 0. Example: with
                        // no answers, ticks send at counter 0, 1 and 2, and the fourth tick sees
                        // 3, resets it to 0 and raises cbTimeOut.
                        if (bl_established == true && nullCounter < 3)
                        {
                            // ResetInfo clears set_time only when a multi-stage transfer was
                            // active, so a count that survives it here is reported as a timeout
                            // before the query goes out.
                            if (0 != set_time)
                            {
                                cbTimeOut();
                            }
                            // Uses the get head; the three command bytes are copied into
                            // cdCmdBuffer_Comp, which is how CommandProc recognises the reply as
                            // the keep-alive answer.
                            CdParam0Send_Comp(cdCmdModelStatus, false);
                            nullCounter++;
                            confirmTimer.Start();
                        }
                        else
                        {
                            nullCounter = 0;
                            cbTimeOut();
                            // With neither a serial port nor a TCP client left, the timer stays
                            // stopped; otherwise the cycle starts over with a fresh counter.
                            if (serial == null && client == null)
                            {

                            }
                            else
                            {
                                confirmTimer.Start();
                            }
                        }
                    }
                    else if (Mode == CommandMode.Cedia)
                    {
                        if (bl_established == true && nullCounter < 3)
                        {
                            // The Cedia keep-alive uses the set head, and its 2 command bytes go
                            // into cdCmdBuffer_Cedia for matching in CommandProc_Cedia.
                            CdParam0Send_Cedia(cdCmdNull_Cedia, true);
                            nullCounter++;
                        }
                        else
                        {
                            nullCounter = 0;
                            cbTimeOut();
                            if (serial == null && client == null)
                            {

                            }
                            else
                            {
                                confirmTimer.Start();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 接收命令超时定时器事件处理函数
        /// </summary>
        public void command_theout(object source, ElapsedEventArgs e)
        {
            // Runs when recdataTimer expires before a reply; it drops the pending command and
            // opens WriteFunc's send gate so the next command can go out.
            send_lock = false;
            ResetInfo();
            // A timeout is reported only when a command was outstanding. Because recdataTimer
            // auto-resets, it is stopped here so the timeout is not reported again; the interval
            // returns to the 6000 ms default and the keep-alive cycle resumes.
            if (!confirm_flag)
            {
                cbTimeOut();
                recdataTimer.Stop();
                recdataTimer.Interval = 6000;

                confirm_flag = true;
                confirmTimer.Start();
            }
            try
            {
                // Releases a sender blocked in WaitOne; exceptions from a closed event are
                // ignored.
                resetEvent.Set();
            }
            catch
            {

            }

        }

        /// <summary>
        /// 重置接收状态
        /// </summary>
        private void ResetInfo()
        {
            // Transfer counters are reset only when a multi-stage transfer was active; reassembly
            // goes back to expecting a first chunk that begins with the reply head.
            if (s_Param.data_transmit_times > 0)
            {
                receive_ACK = true;
                receive_data = false;
                b_P1Send_Over = false;
                get_time_APP = 0;
                get_time_Cedia = 0;
                set_time = 0;
            }
            ClearParamInfo();
        }

        /// <summary>
        /// 清除参数信息
        /// </summary>
        private void ClearParamInfo()
        {
            // b_set keeps its old value, while ParamNum goes back to 1, the value both reply
            // parsers expect for a single returned value.
            lock (syncObject)
            {
                s_Param.cmd = null;
                s_Param.param1 = null;
                s_Param.param2 = null;
                s_Param.data_transmit_times = 0;
                s_Param.receive_data_length = 0;
                s_Param.timeout = TimeOutType.Timeout_6Sec;
                s_Param.log_rcv_flg = false;
                ParamNum = 1;
            }
        }

        /// <summary>
        /// 设置连接命令模式
        /// </summary>
        /// <param name="mode">命令模式</param>
        public void SetCommandMode(CommandMode mode)
        {
            // The mode-change command is framed in the current mode, because Mode is assigned only
            // after SendCommand returns. Example: switching from Compatible to Cedia sends the
            // 3-byte cdCmdCedia with parameter 0x31 through CdParam1Send_Comp. SendCommand takes
            // syncObject again, which the same thread may do.
            if (Mode == mode)
                return;
            lock (syncObject)
            {
                if (mode == CommandMode.Compatible)
                {
                    s_Param.cmd = new byte[] { 0x53, 0x55 };
                    s_Param.param1 = new byte[] { 0x52, 0x53 };
                    s_Param.param2 = new byte[] { 0x31 };
                    s_Param.b_set = true;
                    s_Param.data_transmit_times = 0;
                    s_Param.timeout = TimeOutType.Timeout_6Sec;
                    s_Param.log_rcv_flg = false;
                    SendCommand(s_Param);
                }
                else if (mode == CommandMode.Cedia)
                {
                    byte[] data = new byte[] { 0x31 };
                    s_Param.cmd = cdCmdCedia;
                    s_Param.param1 = data;
                    s_Param.param2 = null;
                    s_Param.b_set = true;
                    s_Param.data_transmit_times = 0;
                    s_Param.timeout = TimeOutType.Timeout_6Sec;
                    s_Param.log_rcv_flg = false;
                    SendCommand(s_Param);
                }
                Mode = mode;
                // Clearing afterwards means the reply to the mode change is classified with
                // data_transmit_times 0.
                ClearParamInfo();
            }
        }

        /// <summary>
        /// 获取连接命令模式
        /// </summary>
        /// <returns>命令模式</returns>
        public CommandMode GetCommandMode()
        {
            return Mode;
        }

        /// <summary>
        /// 强制设置连接命令模式
        /// </summary>
        /// <param name="mode">命令模式</param>
        public void ForceCommandMode(CommandMode mode)
        {
            // Mode is set to the opposite of the target first, so the change command is framed in
            // the other mode no matter what Mode was before. Unlike SetCommandMode it runs even
            // when the target equals the current mode, and it clears send_lock so WriteFunc's gate
            // lets the command through.
            if (mode == CommandMode.Cedia)
                Mode = CommandMode.Compatible;
            else
                Mode = CommandMode.Cedia;
            lock (syncObject)
            {
                send_lock = false;
                if (mode == CommandMode.Compatible)
                {
                    s_Param.cmd = new byte[] { 0x53, 0x55 };
                    s_Param.param1 = new byte[] { 0x52, 0x53 };
                    s_Param.param2 = new byte[] { 0x31 };
                    s_Param.b_set = true;
                    s_Param.data_transmit_times = 0;
                    s_Param.timeout = TimeOutType.Timeout_6Sec;
                    s_Param.log_rcv_flg = false;
                    SendCommand(s_Param);
                }
                else if (mode == CommandMode.Cedia)
                {
                    byte[] data = new byte[] { 0x31 };
                    s_Param.cmd = cdCmdCedia;
                    s_Param.param1 = data;
                    s_Param.param2 = null;
                    s_Param.b_set = true;
                    s_Param.data_transmit_times = 0;
                    s_Param.timeout = TimeOutType.Timeout_6Sec;
                    s_Param.log_rcv_flg = false;
                    SendCommand(s_Param);
                }
                Mode = mode;
                ClearParamInfo();
            }
        }

        /// <summary>
        /// 设置异常事件回调
        /// </summary>
        /// <param name="ProcessError">回调函数</param>
        public void SetErrorCallback(SendErrorCodeToApp ProcessError)
        {
            // Only the first handler is kept, and later calls do nothing while one is registered;
            // the three setters below behave the same way. The class raises these events without
            // checking for subscribers, so each handler must be registered before connecting or
            // sending.
            if (cbSendErrorCode == null)
            {
                cbSendErrorCode += ProcessError;
            }
        }

        /// <summary>
        /// 设置接收数据事件回调
        /// </summary>
        /// <param name="ProcessData">回调函数</param>
        public void SetReceiveDataCallback(SendReceiveDataToApp ProcessData)
        {
            if (cbReceiveData == null)
            {
                cbReceiveData += ProcessData;
            }
        }

        /// <summary>
        /// 设置超时事件回调
        /// </summary>
        /// <param name="ProcessTimeOut">回调函数</param>
        public void SetTimeOutCallback(SendTimeOutToApp ProcessTimeOut)
        {
            if (cbTimeOut == null)
            {
                cbTimeOut += ProcessTimeOut;
            }
        }

        /// <summary>
        /// 设置断开事件回调
        /// </summary>
        /// <param name="ProcessConnect">回调函数</param>
        public void SetDisConnectCallback(SendDisConnectToApp ProcessConnect)
        {
            if (cbDisConnect == null)
            {
                cbDisConnect += ProcessConnect;
            }
        }

        /// <summary>
        /// 接收数据处理（non Cedia）
        /// </summary>
        private void CommandProcess(byte[] rcvData, int rcvSize)
        {
            // Reassembles Compatible replies for multi-stage transfers before CommandProc
            // classifies them. len keeps the bytes gathered so far between calls, and receive_ACK
            // or receive_data says whether the next chunk should begin with the reply head or is a
            // bare continuation. The TCP thread calls this without locking, and the serial handler
            // calls it under syncObject.
            if (0 < s_Param.data_transmit_times)
            {
                // After a 0x21 head no payload is expected, so each chunk is classified directly.
                if (cdBufInst_Comp == 0x21)
                {
                    CommandProc(rcvData, rcvSize);
                    return;
                }
                else
                {
                    // 非'@1 '模式
                    if ((!CompareBytes(rcvData, cdHeadNormalRes_Comp)) && (7 == rcvSize) && (cdTerm_Comp == rcvData[rcvSize - 1]))
                    {
                        //配信多次NG/打滴长度NG
                        CommandProc(rcvData, rcvSize);
                        return;
                    }
                    else
                    {
                        // In stage 3 with a 0x3F head, chunks go straight to CommandProc until the
                        // first part is acknowledged; CommandProc then sets b_P1Send_Over.
                        if (3 == s_Param.data_transmit_times && cdBufInst_Comp == 0x3F && b_P1Send_Over == false)
                        {
                            CommandProc(rcvData, rcvSize);
                            return;
                        }
                        else
                        {
                            // Log-style replies state their own length; the other long replies
                            // rely on the receive_data_length given by the caller.
                            if (true == s_Param.log_rcv_flg)
                            {
                                if (true == receive_ACK)
                                {
                                    // Takes the four hex digits that follow the 5-byte head; for
                                    // example, the ASCII text 0200 gives 512. If they do not
                                    // parse, 4000 is used, which is the value of
                                    // cdLogMaxSize_Comp.
                                    byte[] data_recv = new byte[4];
                                    Array.Copy(rcvData, cdHeadNormalRes_Comp.Length, data_recv, 0, 4);
                                    try
                                    {
                                        string str = Encoding.ASCII.GetString(data_recv);
                                        s_Param.receive_data_length = Convert.ToInt32(str, 16);
                                    }
                                    catch
                                    {
                                        s_Param.receive_data_length = 4000;
                                    }
                                    // The payload follows a 10-byte prefix that holds the head and
                                    // the length digits. A first chunk shorter than 10 bytes makes
                                    // len negative, FitsInBuffer rejects it, and the chunk is
                                    // dropped.
                                    len = rcvSize - 10;
                                    if (!FitsInBuffer(recv_buffer, 0, len))
                                    {
                                        len = 0;
                                        return;
                                    }
                                    if (len != 0)
                                    {
                                        Array.Copy(rcvData, 10, recv_buffer, 0, len);
                                    }
                                    // If the first chunk did not hold the whole payload, reception
                                    // switches to continuation chunks; for example, a length of
                                    // 512 with 300 bytes received leaves len at 300 and waits for
                                    // 212 more.
                                    if (len != s_Param.receive_data_length)
                                    {
                                        receive_data = true;
                                        receive_ACK = false;
                                        return;
                                    }
                                    CommandProc(recv_buffer, len);
                                    return;
                                }
                                else if (true == receive_data)
                                {
                                    // A continuation that would overflow the 4096-byte recv_buffer
                                    // abandons the transfer and goes back to expecting a first
                                    // chunk.
                                    if (!FitsInBuffer(recv_buffer, len, rcvSize))
                                    {
                                        receive_data = false;
                                        receive_ACK = true;
                                        len = 0;
                                        return;
                                    }
                                    Array.Copy(rcvData, 0, recv_buffer, len, rcvSize);
                                    len += rcvSize;
                                    // Completion needs an exact count; a total that passes
                                    // receive_data_length keeps collecting until FitsInBuffer
                                    // fails.
                                    if (len == s_Param.receive_data_length)
                                    {
                                        receive_data = false;
                                        receive_ACK = true;

                                        CommandProc(recv_buffer, len);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                if (true == receive_ACK)
                                {
                                    // Here len is added to rather than assigned, and the payload
                                    // follows the 5-byte normal response; SendCommand set len to
                                    // 0, so a 261-byte first chunk gives 256.
                                    len += (rcvSize - cdNormalRes_Comp.Length);
                                    if (!FitsInBuffer(recv_buffer, 0, len))
                                    {
                                        len = 0;
                                        return;
                                    }
                                    if (len != 0)
                                    {
                                        Array.Copy(rcvData, cdNormalRes_Comp.Length, recv_buffer, 0, len);
                                    }
                                    if (len != s_Param.receive_data_length)
                                    {
                                        receive_data = true;
                                        receive_ACK = false;
                                        return;
                                    }
                                    CommandProc(recv_buffer, len);
                                    // In a two-part read, the first finished half increments
                                    // get_time_APP and stays in collection mode; CommandProc has
                                    // already put len back to 0 for the second half.
                                    if (2 == s_Param.data_transmit_times)
                                    {
                                        get_time_APP++;
                                        receive_data = true;
                                        receive_ACK = false;
                                        return;
                                    }
                                }
                                else if (true == receive_data)
                                {
                                    if (!FitsInBuffer(recv_buffer, len, rcvSize))
                                    {
                                        receive_data = false;
                                        receive_ACK = true;
                                        len = 0;
                                        return;
                                    }
                                    Array.Copy(rcvData, 0, recv_buffer, len, rcvSize);
                                    len += rcvSize;
                                    if (len == s_Param.receive_data_length)
                                    {
                                        receive_data = false;
                                        receive_ACK = true;

                                        // get_time_APP counts finished halves: after the first,
                                        // collection continues; after the second, the state
                                        // returns to ACK and the count returns to 0.
                                        if (2 == s_Param.data_transmit_times)
                                        {
                                            get_time_APP++;
                                            if (get_time_APP == 1)
                                            {
                                                receive_ACK = false;
                                                receive_data = true;
                                            }
                                            else if (get_time_APP == 2)
                                            {
                                                receive_data = false;
                                                receive_ACK = true;
                                                get_time_APP = 0;
                                            }
                                        }
                                        CommandProc(recv_buffer, len);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A single-stage reply is passed whole, terminator included.
                CommandProc(rcvData, rcvSize);
            }
        }

        /// <summary>
        /// 接收数据处理非（non Cedia）
        /// </summary>
        private void CommandProc(byte[] rcvData, int rcvSize)
        {
            // Classifies one complete Compatible reply. Any reply ends the wait, so both timers
            // stop and the send gate opens; at the end the keep-alive cycle restarts unless
            // need_return_ACK says more of the exchange is coming.
            recdataTimer.Stop();
            confirmTimer.Stop();
            send_lock = false;

            // Compared as a six-byte prefix of the received data; its first three bytes equal
            // cdHeadAck_Cedia.
            byte[] cdCmdACK = { 0x06, 0x89, 0x01, 0x53, 0x55, 0x0A };
            // The exact normal response (prefix match and length 5); what it means depends on the
            // transfer stage.
            if (CompareBytes(rcvData, cdNormalRes_Comp) && (rcvSize == cdNormalRes_Comp.Length))
            {
                if (s_Param.data_transmit_times == 0)
                {
                    cbSendErrorCode(ErrorParam.Normal_OK);
                }
                else if (1 == s_Param.data_transmit_times)
                {
                    // Stage 1 counts ACKs in set_time: the first reports LONG_Receiving_ACK, and
                    // the second reports LONG_Received_Over_ACK and ends the transfer.
                    set_time++;
                    if (set_time == 1)
                    {
                        cbSendErrorCode(ErrorParam.LONG_Receiving_ACK);
                    }
                    else if (set_time == 2)
                    {
                        cbSendErrorCode(ErrorParam.LONG_Received_Over_ACK);
                        set_time = 0;
                        ClearParamInfo();
                    }
                }
                else if (2 == s_Param.data_transmit_times)
                {
                    // For stage 2, ACK 1 reports receiving, ACK 2 sends the second 256-byte half
                    // that SetData put into buffer2, and ACK 3 reports completion and clears the
                    // command.
                    set_time++;
                    if (set_time == 1)
                    {
                        cbSendErrorCode(ErrorParam.LONG_Receiving_ACK);
                    }
                    else if (set_time == 2)
                    {
                        WriteFunc(buffer2, 0, buffer2.Length);
                    }
                    else
                    {
                        cbSendErrorCode(ErrorParam.LONG_Received_Over_ACK);
                        set_time = 0;
                        ClearParamInfo();
                    }
                }
                else if (3 == s_Param.data_transmit_times)
                {
                    //当前是写
                    if (cdBufInst_Comp == 0x21)
                    {
                        // Stage 3 after a 0x21 head follows the same three-ACK sequence as stage
                        // 2.
                        set_time++;
                        if (set_time == 1)
                        {
                            cbSendErrorCode(ErrorParam.LONG_Receiving_ACK);
                        }
                        else if (set_time == 2)
                        {
                            WriteFunc(buffer2, 0, buffer2.Length);
                        }
                        else
                        {
                            cbSendErrorCode(ErrorParam.LONG_Received_Over_ACK);
                            set_time = 0;
                            ClearParamInfo();
                        }
                    }
                    else
                    {
                        // Stage 3 after a 0x3F head: the ACK only marks the first part as done,
                        // and need_return_ACK keeps the keep-alive timer off while the data is
                        // still to come.
                        cbSendErrorCode(ErrorParam.LONG_Receiving_ACK);
                        b_P1Send_Over = true;
                        need_return_ACK = true;
                    }
                }
                else
                    cbSendErrorCode(ErrorParam.A02);

            }
            else if ((!CompareBytes(rcvData, cdHeadNormalRes_Comp)) && (rcvSize == 7) && (cdTerm_Comp == rcvData[rcvSize - 1]))	//Error Code Received.
            {
                // A 7-byte reply that does not start with the response head and ends in 0x0D is an
                // error report; bytes 3 to 5 are read as characters and mapped to ErrorParam, and
                // codes not listed raise nothing.
                buffer_common = new byte[3];
                Array.Copy(rcvData, 3, buffer_common, 0, buffer_common.Length);
                string data = "";
                foreach (byte ch in buffer_common)
                {
                    data += Convert.ToChar(ch).ToString();
                }

                switch (data)
                {
                    case "A00":
                        cbSendErrorCode(ErrorParam.A00);
                        break;
                    case "A01":
                        cbSendErrorCode(ErrorParam.A01);
                        break;
                    case "A02":
                        cbSendErrorCode(ErrorParam.A02);
                        break;
                    case "A03":
                        cbSendErrorCode(ErrorParam.A03);
                        break;
                    case "A0C":
                        cbSendErrorCode(ErrorParam.A0C);
                        break;
                    case "A0D":
                        cbSendErrorCode(ErrorParam.A0D);
                        break;
                    case "A0E":
                        cbSendErrorCode(ErrorParam.A0E);
                        break;
                    case "A84":
                        cbSendErrorCode(ErrorParam.A84);
                        break;
                    case "A04":
                        cbSendErrorCode(ErrorParam.A04);
                        break;
                    case "A05":
                        cbSendErrorCode(ErrorParam.A05);
                        break;
                    case "A06":
                        cbSendErrorCode(ErrorParam.A06);
                        break;
                }
            }
            else if (CompareBytes(rcvData, cdHeadNormalRes_Comp) && (cdTerm_Comp == rcvData[rcvSize - 1]))
            {
                //有返回值
                if (ParamNum == 1)
                {
                    // A value reply while no command is pending is taken as the keep-alive answer,
                    // and it sets nullCounter to 0 only if the last command built was the model
                    // status query.
                    if (confirm_flag)
                    {
                        if (CompareBytes(cdCmdBuffer_Comp, cdCmdModelStatus))
                        {
                            nullCounter = 0;
                        }
                    }
                    else
                    {
                        // The value is what lies between the 5-byte head and the terminator; a
                        // 9-byte reply gives 3 bytes. cbReceiveData reports that length, and the
                        // app collects the bytes with GetData.
                        buffer_common = new byte[rcvSize - cdHeadNormalRes_Comp.Length - 1];
                        Array.Copy(rcvData, cdHeadNormalRes_Comp.Length, buffer_common, 0, buffer_common.Length);
                        cbReceiveData(buffer_common.Length);
                    }
                }
                else if (ParamNum == 2)
                {
                    // With ParamNum 2, the four bytes after the head (offsets 5 to 8) are kept,
                    // offset 9 is skipped, and offset 10 becomes the fifth byte.
                    buffer_common = new byte[5];
                    Array.Copy(rcvData, cdHeadNormalRes_Comp.Length, buffer_common, 0, buffer_common.Length - 1);
                    Array.Copy(rcvData, cdHeadNormalRes_Comp.Length + buffer_common.Length - 1 + 1, buffer_common, buffer_common.Length - 1, 1);

                    cbReceiveData(buffer_common.Length);
                }
            }
            //长传数据后正确返回
            else if ((0 < s_Param.data_transmit_times) && (rcvSize == s_Param.receive_data_length))
            {
                // A payload whose size equals receive_data_length during a multi-stage transfer;
                // in stage 1 it is copied to buffer_forApp, reported, and answered with an ACK
                // unless it is a log-style reply.
                if (Mode == CommandMode.Compatible)
                {
                    if (1 == s_Param.data_transmit_times)
                    {
                        Array.Copy(rcvData, 0, buffer_forApp, 0, rcvSize);
                        cbReceiveData(rcvSize);

                        if (!s_Param.log_rcv_flg)
                        {
                            // no_return_ACK makes WriteFunc leave recdataTimer off because no
                            // reply follows this ACK. WriteFunc sets send_lock again, so it is
                            // cleared right after.
                            no_return_ACK = true;
                            WriteFunc(cdCmdACK_Compatible, 0, cdCmdACK_Compatible.Length);
                            no_return_ACK = false;
                        }
                        send_lock = false;
                        ClearParamInfo();
                    }
                    else if (2 == s_Param.data_transmit_times)
                    {
                        // get_time_PJ counts received halves: the first is copied to offset 0 of
                        // buffer512 and answered with an ACK that expects more data, and the
                        // second goes to offset 256, after which 512 bytes are reported and the
                        // exchange ends.
                        get_time_PJ++;
                        if (get_time_PJ == 1)
                        {
                            Array.Copy(rcvData, 0, buffer512, 0, rcvSize);
                            need_return_ACK = true;
                            WriteFunc(cdCmdACK_Compatible, 0, cdCmdACK_Compatible.Length);
                        }
                        else if (get_time_PJ == 2)
                        {
                            Array.Copy(rcvData, 0, buffer512, 256, rcvSize);
                            cbReceiveData(512);
                            need_return_ACK = false;
                            no_return_ACK = true;
                            WriteFunc(cdCmdACK_Compatible, 0, cdCmdACK_Compatible.Length);
                            no_return_ACK = false;
                            send_lock = false;
                            get_time_PJ = 0;
                            ClearParamInfo();
                        }
                    }
                    else if (3 == s_Param.data_transmit_times)
                    {
                        // Copies 256 bytes into buffer_forApp and reports rcvSize; need_return_ACK
                        // is cleared so the keep-alive cycle restarts below.
                        Array.Copy(rcvData, 0, buffer_forApp, 0, 256);
                        cbReceiveData(rcvSize);
                        no_return_ACK = true;
                        WriteFunc(cdCmdACK_Compatible, 0, cdCmdACK_Compatible.Length);
                        no_return_ACK = false;
                        b_P1Send_Over = false;
                        send_lock = false;
                        ClearParamInfo();
                        need_return_ACK = false;
                    }
                    // Only in Compatible mode does a finished long reply set len back to 0.
                    len = 0;
                }
                else
                    cbReceiveData(rcvSize);
            }
            else if (CompareBytes(rcvData, cdCmdACK))
            {
                cbSendErrorCode(ErrorParam.Normal_OK);
                ClearParamInfo();
            }
            else if (CompareBytes(rcvData, cdNormalRes_Comp))
            {
                cbSendErrorCode(ErrorParam.Normal_OK);
                ClearParamInfo();
            }
            else
            {
                cbTimeOut();
            }
            // Zeroes the whole array passed in, which is the caller's read buffer or recv_buffer
            // after reassembly, so old bytes cannot match a later prefix check.
            ClearBuffer(rcvData, rcvData.Length);
            // need_return_ACK holds the keep-alive timer off between parts of one exchange.
            if (false == need_return_ACK)
            {
                confirmTimer.Start();
                confirm_flag = true;
            }
        }

        /// <summary>
        /// 接收数据处理（Cedia）
        /// </summary>
        private void CommandProcess_Cedia(byte[] rcvData, int rcvSize)
        {
            // Cedia counterpart of CommandProcess: the first chunk starts with the 6-byte ACK, and
            // the expected total is iReceiveTotalLength, which SaveForGetDataInfo chose from
            // receive_data_length.
            if (0 < s_Param.data_transmit_times)
            {
                if (cdBufInst_Cedia == 0x21)
                {
                    CommandProc_Cedia(rcvData, rcvSize);
                    return;
                }
                else
                {
                    if (true == receive_ACK)
                    {
                        // Payload follows the 6-byte ACK; a 518-byte first chunk for a 512-byte
                        // body gives len 512 and completes at once.
                        len = len + rcvSize - cdCmdACK_Cedia.Length;


                        // While the total has not been reached, each first chunk restarts
                        // recdataTimer with a 5000 ms window instead of the command's own timeout.
                        if (-1 < len && len != iReceiveTotalLength)
                        {
                            recdataTimer.Stop();
                            recdataTimer.Interval = 5000;
                            recdataTimer.Start();
                        }

                        // recv_buffer_Cedia stays null until SaveForGetDataInfo matches a known
                        // length; until then FitsInBuffer fails for any non-zero len and the chunk
                        // is dropped.
                        if (!FitsInBuffer(recv_buffer_Cedia, 0, len))
                        {
                            len = 0;
                            return;
                        }
                        if (len != 0)
                        {
                            Array.Copy(rcvData, cdCmdACK_Cedia.Length, recv_buffer_Cedia, 0, len);
                        }
                        if (len != iReceiveTotalLength)
                        {
                            receive_data = true;
                            receive_ACK = false;
                            return;
                        }

                        CommandProc_Cedia(recv_buffer_Cedia, len);
                        return;
                    }
                    else if (true == receive_data)
                    {
                        if (!FitsInBuffer(recv_buffer_Cedia, len, rcvSize))
                        {
                            receive_data = false;
                            receive_ACK = true;
                            len = 0;
                            return;
                        }
                        Array.Copy(rcvData, 0, recv_buffer_Cedia, len, rcvSize);
                        len += rcvSize;
                        if (len == iReceiveTotalLength)
                        {
                            // Unlike the Compatible path, the state flips back only after
                            // CommandProc_Cedia returns.
                            CommandProc_Cedia(recv_buffer_Cedia, len);
                            receive_data = false;
                            receive_ACK = true;
                            return;
                        }
                    }
                }
            }
            else
                CommandProc_Cedia(rcvData, rcvSize);
        }

        /// <summary>
        /// 接收数据处理(Cedia)
        /// </summary>
        private void CommandProc_Cedia(byte[] rcvData, int rcvSize)
        {
            // Classifies one complete Cedia reply as a bare ACK, an ACK with a value after it, a
            // plain value response, or a long payload of one of the cdLongBytes sizes.
            recdataTimer.Stop();
            confirmTimer.Stop();
            send_lock = false;


            // A matching ACK head with the terminator at index 5 means the reply begins with a
            // 6-byte ACK; exactly 6 bytes is a bare ACK, and more means a value follows.
            if (CompareBytes(rcvData, cdHeadAck_Cedia) && cdTerm_Cedia == rcvData[cdCmdACK_Cedia.Length - 1])
            {
                if (rcvSize == cdCmdACK_Cedia.Length)
                {
                    // A bare ACK while idle answers the keep-alive if the last command built was
                    // cdCmdNull_Cedia.
                    if (confirm_flag)
                    {
                        if (CompareBytes(cdCmdBuffer_Cedia, cdCmdNull_Cedia))
                        {
                            nullCounter = 0;
                        }
                    }
                    else
                    {
                        if (s_Param.data_transmit_times == 0)
                        {
                            if (cdBufInst_Cedia == 0x21)
                            {
                                cbSendErrorCode(ErrorParam.Normal_OK);
                            }

                        }
                        else if (1 == s_Param.data_transmit_times)
                        {
                            // For a long set, the first ACK reports receiving and the second
                            // reports completion; while get_time_Cedia is 1, the keep-alive timer
                            // stays off at the end of this method.
                            if (cdBufInst_Cedia == 0x21)
                            {
                                get_time_Cedia++;
                                if (get_time_Cedia == 1)
                                {
                                    cbSendErrorCode(ErrorParam.LONG_Receiving_ACK);
                                }
                                else if (get_time_Cedia == 2)
                                {
                                    cbSendErrorCode(ErrorParam.LONG_Received_Over_ACK);
                                    get_time_Cedia = 0;
                                }
                            }

                        }
                    }
                }
                else
                {
                    if (ParamNum == 1)
                    {
                        // The value follows the ACK, a 3-byte head and a 2-byte command, and the
                        // terminator is dropped; a reply of 6+3+2+4+1 = 16 bytes gives 4 value
                        // bytes.
                        buffer_common = new byte[rcvSize - cdCmdACK_Cedia.Length - cdHeadLen_Cedia - cdCmdLen_Cedia - 1];
                        Array.Copy(rcvData, cdCmdACK_Cedia.Length + cdHeadLen_Cedia + cdCmdLen_Cedia, buffer_common, 0, buffer_common.Length);
                        cbReceiveData(buffer_common.Length);
                    }
                }
            }
            else if (CompareBytes(rcvData, cdHeadRes_Cedia) && cdTerm_Cedia == rcvData[rcvSize - 1])
            {
                //有返回值
                // get data
                if (ParamNum == 1)
                {
                    // Same layout without the ACK: 3-byte head, 2-byte command, value, terminator.
                    buffer_common = new byte[rcvSize - cdHeadLen_Cedia - cdCmdLen_Cedia - 1];
                    Array.Copy(rcvData, cdHeadLen_Cedia + cdCmdLen_Cedia, buffer_common, 0, buffer_common.Length);
                    cbReceiveData(buffer_common.Length);
                }
            }

            else if (rcvSize == cdLongBytes512Len || rcvSize == cdLongBytes384Len || rcvSize == cdLongBytes18Len || rcvSize == cdLongBytes10Len || rcvSize == cdLongBytes24Len || rcvSize == cdLongBytes15232Len)
            {
                //长取数据后正确返回
                if (1 == s_Param.data_transmit_times)
                {
                    // The app is told only in stage 1, and it reads the payload from
                    // recv_buffer_Cedia with GetData.
                    cbReceiveData(rcvSize);
                }

                len = 0;
            }
            else if (CompareBytes(rcvData, cdNormalRes_Comp))
            {
                cbSendErrorCode(ErrorParam.Normal_OK);
            }

            ClearBuffer(rcvData, rcvData.Length);
            // A get_time_Cedia of 1 means a long set is between its two ACKs, so the keep-alive
            // cycle waits.
            if (1 != get_time_Cedia)
            {
                confirmTimer.Start();
                confirm_flag = true;
            }
        }

        /// <summary>
        /// 发送数据函数
        /// </summary>
        /// <param name="buffer">数据</param>
        /// <param name="offset">偏移</param>
        /// <param name="size">长度</param>
        private void WriteFunc(byte[] buffer, int offset, int size)
        {
            // While a command is pending, send_lock lets a single write through until a reply or a
            // timeout clears it, and a blocked write returns without notice; keep-alive writes,
            // made while confirm_flag is set, skip the gate.
            if (false == confirm_flag)
            {
                if (true == send_lock)
                {
                    return;
                }
                else
                {
                    send_lock = true;
                }
            }

            // The first byte is remembered when it is a 0x21 or 0x3F head, because reassembly and
            // ACK handling branch on it; it is not updated while set_time or get_time_Cedia is
            // counting, so data written mid-transfer leaves it alone.
            if (Mode == CommandMode.Compatible)
            {
                if ((buffer[0] == 0x21) || (buffer[0] == 0x3F))
                {
                    if (set_time == 0)
                    {
                        cdBufInst_Comp = buffer[0];
                    }
                }
            }
            else
            {
                if ((buffer[0] == 0x21) || (buffer[0] == 0x3F))
                {

                    if (get_time_Cedia == 0)
                    {
                        cdBufInst_Cedia = buffer[0];
                    }

                }

            }
            // On TCP the timers are set before the write, and an IOException from the write is
            // ignored without raising any callback.
            if (true == tcp_flag)
            {
                // client must be non-null and connected here, because GetStream throws otherwise
                // and nothing in this method catches that.
                netStream = client.GetStream();
                if (true == confirm_flag)
                {
                    confirmTimer.Start();
                    recdataTimer.Stop();
                }
                else
                {
                    if (false == no_return_ACK)
                    {
                        confirmTimer.Stop();
                        recdataTimer.Start();
                    }
                }
                try
                {
                    netStream.Write(buffer, offset, size);
                }
                catch (IOException)
                {
                }
            }
            else
            {
                // On serial the timers are set after the write succeeds, and a write timeout is
                // reported through cbTimeOut.
                try
                {
                    serial.Write(buffer, offset, size);
                    if (true == confirm_flag)
                    {
                        confirmTimer.Start();
                        recdataTimer.Stop();
                    }
                    else
                    {
                        if (false == no_return_ACK)
                        {
                            confirmTimer.Stop();
                            recdataTimer.Start();
                        }
                    }
                }
                catch (TimeoutException)
                {
                    cbTimeOut();
                }
            }
        }
        /// <summary>
        /// non CEDIA
        /// </summary>
        private void CdParam0Send_Comp(byte[] cmd, bool b_set)
        {
            // The frame is a 3-byte head, a 3-byte command and the terminator, 7 bytes in all;
            // cdHeadSet_Comp sizes the array, and the get head has the same length.
            if (!bl_established)
                return;
            byte[] param;

            param = new byte[cdHeadSet_Comp.Length + cdCmdLen_Comp + cdTermLen_Comp];
            if (b_set == true)
            {
                Array.Copy(cdHeadSet_Comp, 0, param, 0, cdHeadLen_Comp);
            }
            else
            {
                Array.Copy(cdHeadGet_Comp, 0, param, 0, cdHeadLen_Comp);
            }
            Array.Copy(cmd, 0, param, cdHeadLen_Comp, cdCmdLen_Comp);
            param[param.Length - 1] = cdTerm_Comp;

            // Records the command so a later reply can be matched against it, as the keep-alive
            // check does.
            Array.Copy(cmd, 0, cdCmdBuffer_Comp, 0, 3);

            WriteFunc(param, 0, param.Length);
        }
        /// <summary>
        /// Set by Connect_pass before the worker thread starts; WorkerProcClient.Connect_pass
        /// appends it to its request.
        /// </summary>
        public string netpass;

        /// <summary>
        /// 发送命令(NO Param)
        /// </summary>
        /// <param name="param">参数体</param>
        public void SendCommand(CommandParam param)
        {
            // The same 300 ms handshake as in confirmtimeout, pacing each command against the
            // receive thread.
            try
            {
                resetEvent.WaitOne(300, false);
                resetEvent.Reset();
            }
            catch
            {
                cbDisConnect();
                return;
            }
            lock (syncObject)
            {
                // The struct is copied, but the byte arrays inside it are shared with the caller;
                // reassembly and classification read this copy.
                s_Param = param;
                // set before the send: the answer can stop the timer before the send returns
                recdataTimer.Interval = (int)s_Param.timeout;
                // Clears partial reassembly. Setting confirm_flag to false marks a command as
                // pending, which arms send_lock in WriteFunc and suspends the keep-alive.
                len = 0;
                confirm_flag = false;
                nullCounter = 0;

                if (Mode == CommandMode.Compatible)
                {
                    // A null param1 with a non-null param2 reaches the two-parameter builder and
                    // throws there on param1.Length.
                    if (param.param1 == null && param.param2 == null)
                    {
                        CdParam0Send_Comp(param.cmd, param.b_set);
                    }
                    else if (param.param2 == null)
                    {
                        CdParam1Send_Comp(param.cmd, param.param1, param.b_set);
                    }
                    else
                    {
                        CdParam2Send_Comp(param.cmd, param.param1, param.param2, param.b_set);
                    }
                }
                else
                {
                    if (param.param1 == null && param.param2 == null)
                    {
                        CdParam0Send_Cedia(param.cmd, param.b_set);
                    }
                    else if (param.param2 == null)
                    {
                        CdParam1Send_Cedia(param.cmd, param.param1, param.b_set);
                    }
                    else
                    {
                        CdParam2Send_Cedia(param.cmd, param.param1, param.param2, param.b_set);
                    }
                    // Only Cedia mode prepares a long-reply buffer; Compatible uses the fixed
                    // recv_buffer.
                    SaveForGetDataInfo();
                }
            }
        }
        /// <summary>
        /// non CEDIA
        /// </summary>
        private void CdParam0Send_N_Comp(byte[] cmd, bool b_set)
        {
            // The frame is the first command byte and the 0x0D terminator, 2 bytes; b_set is not
            // read.
            if (!bl_established)
                return;
            byte[] param;

            param = new byte[1 + cdTermLen_Comp];

            // 采用一个字节大小的命令用
            Array.Copy(cmd, 0, param, 0, 1);

            param[param.Length - 1] = cdTerm_Comp;

            Array.Copy(cmd, 0, cdCmdBuffer_Comp, 0, 1);

            WriteFunc(param, 0, param.Length);
        }

        /// <summary>
        /// 发送命令(NO Param)
        /// </summary>
        /// <param name="param">参数体</param>
        public void SendCommand_N(CommandParam param)
        {
            // Like SendCommand, but it always builds the one-byte Compatible frame whatever Mode
            // is, and it leaves len as it was.
            try
            {
                resetEvent.WaitOne(300, false);
                resetEvent.Reset();
            }
            catch
            {
                cbDisConnect();
                return;
            }
            lock (syncObject)
            {
                s_Param = param;
                // set before the send: the answer can stop the timer before the send returns
                recdataTimer.Interval = (int)s_Param.timeout;
                confirm_flag = false;
                nullCounter = 0;

                CdParam0Send_N_Comp(param.cmd, param.b_set);
            }
        }
        /// <summary>
        /// non CEDIA
        /// </summary>
        private void CdParam1Send_Comp(byte[] cmd, byte[] parm1, bool b_set)
        {
            if (!bl_established)
                return;
            byte[] param;

            // Size is 3 head + 3 command + 1 space + parameter + 1 terminator; a 2-byte parameter
            // gives 10 bytes.
            param = new byte[cdHeadSet_Comp.Length + cdCmdLen_Comp + cdSPLen_Comp
                + parm1.Length + cdTermLen_Comp];
            if (b_set == true)
            {
                Array.Copy(cdHeadSet_Comp, 0, param, 0, cdHeadLen_Comp);
            }
            else
            {
                Array.Copy(cdHeadGet_Comp, 0, param, 0, cdHeadLen_Comp);
            }
            Array.Copy(cmd, 0, param, cdHeadLen_Comp, cdCmdLen_Comp);
            param[cdHeadLen_Comp + cdCmdLen_Comp] = cdSpace_Comp;
            Array.Copy(parm1, 0, param, cdHeadLen_Comp + cdCmdLen_Comp + cdSPLen_Comp, parm1.Length);
            param[param.Length - 1] = cdTerm_Comp;

            Array.Copy(cmd, 0, cdCmdBuffer_Comp, 0, 3);

            WriteFunc(param, 0, param.Length);
        }
        /// <summary>
        /// non CEDIA
        /// </summary>
        private void CdParam2Send_Comp(byte[] cmd, byte[] parm1, byte[] parm2, bool b_set)
        {
            if (!bl_established)
                return;
            byte[] param;

            // Each parameter is preceded by a space; 2-byte and 1-byte parameters give
            // 3+3+1+2+1+1+1 = 12 bytes.
            param = new byte[cdHeadSet_Comp.Length + cdCmdLen_Comp + cdSPLen_Comp
                + parm1.Length + cdSPLen_Comp + parm2.Length + cdTermLen_Comp];
            if (b_set == true)
            {
                Array.Copy(cdHeadSet_Comp, 0, param, 0, cdHeadLen_Comp);
            }
            else
            {
                Array.Copy(cdHeadGet_Comp, 0, param, 0, cdHeadLen_Comp);
            }
            Array.Copy(cmd, 0, param, cdHeadLen_Comp, cdCmdLen_Comp);
            param[cdHeadLen_Comp + cdCmdLen_Comp] = cdSpace_Comp;
            Array.Copy(parm1, 0, param, cdHeadLen_Comp + cdCmdLen_Comp + cdSPLen_Comp, parm1.Length);
            param[cdHeadLen_Comp + cdCmdLen_Comp + cdSPLen_Comp + parm1.Length] = cdSpace_Comp;
            Array.Copy(parm2, 0, param, cdHeadLen_Comp + cdCmdLen_Comp + cdSPLen_Comp + parm1.Length + cdSPLen_Comp, parm2.Length);
            param[param.Length - 1] = cdTerm_Comp;

            Array.Copy(cmd, 0, cdCmdBuffer_Comp, 0, 3);

            WriteFunc(param, 0, param.Length);
        }
        /// <summary>
        /// CEDIA
        /// </summary>
        private void CdParam0Send_Cedia(byte[] cmd, bool b_set)
        {
            if (!bl_established)
                return;
            byte[] param;

            // The array is sized from cmd.Length but only 2 command bytes are copied; with a
            // 2-byte command the frame is 6 bytes.
            param = new byte[cdHeadLen_Cedia + cmd.Length + cdTermLen_Comp];
            if (b_set == true)
            {
                Array.Copy(cdHeadSet_Cedia, 0, param, 0, cdHeadLen_Cedia);
            }
            else
            {
                Array.Copy(cdHeadGet_Cedia, 0, param, 0, cdHeadLen_Cedia);
            }
            Array.Copy(cmd, 0, param, cdHeadLen_Cedia, cdCmdLen_Cedia);
            param[param.Length - 1] = cdTerm_Cedia;

            Array.Copy(cmd, 0, cdCmdBuffer_Cedia, 0, 2);

            WriteFunc(param, 0, param.Length);
        }
        /// <summary>
        /// CEDIA
        /// </summary>
        private void CdParam1Send_Cedia(byte[] cmd, byte[] param, bool b_set)
        {
            if (!bl_established)
                return;
            byte[] param2;

            // Cedia puts no separator between command and parameter; a 1-byte parameter gives
            // 3+2+1+1 = 7 bytes.
            param2 = new byte[cdHeadLen_Cedia + cdCmdLen_Cedia
                + param.Length + cdTermLen_Comp];
            if (b_set == true)
            {
                Array.Copy(cdHeadSet_Cedia, 0, param2, 0, cdHeadLen_Cedia);
            }
            else
            {
                Array.Copy(cdHeadGet_Cedia, 0, param2, 0, cdHeadLen_Cedia);
            }
            Array.Copy(cmd, 0, param2, cdHeadLen_Cedia, cdCmdLen_Cedia);
            Array.Copy(param, 0, param2, cdHeadLen_Cedia + cdCmdLen_Cedia, param.Length);
            param2[param2.Length - 1] = cdTerm_Cedia;

            Array.Copy(cmd, 0, cdCmdBuffer_Cedia, 0, 2);

            WriteFunc(param2, 0, param2.Length);
        }
        /// <summary>
        /// CEDIA
        /// </summary>
        private void CdParam2Send_Cedia(byte[] cmd, byte[] param1, byte[] param2, bool b_set)
        {
            if (!bl_established)
                return;
            byte[] param3;

            // Both parameters follow the command directly, with nothing between them.
            param3 = new byte[cdHeadLen_Cedia + cdCmdLen_Cedia
                + param1.Length + param2.Length + cdTermLen_Comp];
            if (b_set == true)
            {
                Array.Copy(cdHeadSet_Cedia, 0, param3, 0, cdHeadLen_Cedia);
            }
            else
            {
                Array.Copy(cdHeadGet_Cedia, 0, param3, 0, cdHeadLen_Cedia);
            }
            Array.Copy(cmd, 0, param3, cdHeadLen_Cedia, cdCmdLen_Cedia);
            Array.Copy(param1, 0, param3, cdHeadLen_Cedia + cdCmdLen_Cedia, param1.Length);
            Array.Copy(param2, 0, param3, cdHeadLen_Cedia + cdCmdLen_Cedia + param1.Length,
                               param2.Length);
            param3[param3.Length - 1] = cdTerm_Cedia;

            Array.Copy(cmd, 0, cdCmdBuffer_Cedia, 0, 2);

            WriteFunc(param3, 0, param3.Length);
        }

        /// <summary>
        /// 根据接收长度准备长数据接收缓存（Cedia）
        /// </summary>
        private void SaveForGetDataInfo()
        {
            // Only the six listed lengths get a fresh buffer of exactly that size; any other value
            // leaves recv_buffer_Cedia and iReceiveTotalLength as they were. For example, 0x180
            // allocates 384 bytes.
            if (cdLongBytes18Len == s_Param.receive_data_length)
            {
                recv_buffer_Cedia = new byte[cdLongBytes18Len];
                iReceiveTotalLength = cdLongBytes18Len;
            }
            else if (cdLongBytes512Len == s_Param.receive_data_length)
            {
                recv_buffer_Cedia = new byte[cdLongBytes512Len];
                iReceiveTotalLength = cdLongBytes512Len;
            }
            else if (cdLongBytes384Len == s_Param.receive_data_length)
            {
                recv_buffer_Cedia = new byte[cdLongBytes384Len];
                iReceiveTotalLength = cdLongBytes384Len;
            }
            else if (cdLongBytes10Len == s_Param.receive_data_length)
            {
                recv_buffer_Cedia = new byte[cdLongBytes10Len];
                iReceiveTotalLength = cdLongBytes10Len;
            }
            else if (cdLongBytes24Len == s_Param.receive_data_length)
            {
                recv_buffer_Cedia = new byte[cdLongBytes24Len];
                iReceiveTotalLength = cdLongBytes24Len;
            }
            else if (cdLongBytes15232Len == s_Param.receive_data_length)
            {
                recv_buffer_Cedia = new byte[cdLongBytes15232Len];
                iReceiveTotalLength = cdLongBytes15232Len;
            }
        }

        /// <summary>
        /// 比较指定长度的两组数据
        /// </summary>
        public bool CompareBytes(byte[] data1, byte[] data2, int length)
        {
            // True only when data2.Length equals length and the first length bytes match; a length
            // of 0 returns false because the loop never runs.
            bool result = false;
            for (int i = 0; i < length; i++)
            {
                if (length != data2.Length || data1[i] != data2[i])
                {
                    break;
                }
                if (i == length - 1)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 比较数据开头是否与常量数据一致
        /// </summary>
        public bool CompareBytes(byte[] data, byte[] const_byte)
        {
            // A prefix test; data must be at least as long as const_byte or the indexing throws,
            // and an empty const_byte returns false.
            bool result = false;
            for (int i = 0; i < const_byte.Length; i++)
            {
                if (data[i] != const_byte[i])
                {
                    break;
                }
                if (i == const_byte.Length - 1)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 比较两组数据开头是否都与常量数据一致
        /// </summary>
        public bool CompareBytes(byte[] data, byte[] data2, byte[] const_byte)
        {
            // Both arrays must begin with const_byte for the result to be true.
            bool result = false;
            for (int i = 0; i < const_byte.Length; i++)
            {
                if (data[i] != const_byte[i] || data2[i] != const_byte[i])
                {
                    break;
                }
                if (i == const_byte.Length - 1)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 从偏移处比较数据是否与常量数据一致
        /// </summary>
        public bool CompareBytesOffset(byte[] data, byte[] const_byte, int offset)
        {
            // Compares const_byte with data starting at offset; offset 5 checks data[5], data[6]
            // and so on.
            bool result = false;
            for (int i = 0; i < const_byte.Length; i++)
            {
                if (data[i + offset] != const_byte[i])
                {
                    break;
                }
                if (i == const_byte.Length - 1)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 从偏移处比较指定长度的数据是否与常量数据一致
        /// </summary>
        public bool CompareBytesOffset(byte[] data, byte[] const_byte, int offset, int length)
        {
            bool result = false;
            // Returns false early when data is shorter than length, and a length of 0 also returns
            // false.
            if (data.Length < length)
            {
                return result;
            }
            for (int i = 0; i < length; i++)
            {
                if (data[i + offset] != const_byte[i])
                {
                    break;
                }
                if (i == length - 1)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        public void ClearBuffer(byte[] buf, int length)
        {
            // length must not exceed buf.Length.
            for (int i = 0; i < length; i++)
            {
                buf[i] = 0;
            }
        }

        /// <summary>
        /// 判断写入区间是否位于缓存范围内
        /// </summary>
        private static bool FitsInBuffer(byte[] buf, int offset, int count)
        {
            // The subtraction form cannot overflow, as offset plus count could. For example, with
            // a 4096-byte buffer, offset 4000 and count 100, 4000 <= 3996 is false; a count of 0
            // fits even a null buffer.
            if (offset < 0 || count < 0)
            {
                return false;
            }
            if (count == 0)
            {
                return true;
            }
            return buf != null && offset <= buf.Length - count;
        }

        /// <summary>
        /// 设置新模式发送数据
        /// </summary>
        /// <param name="data">发送的数据</param>
        /// <param name="Length">长度</param>
        public void SetData(byte[] data, int Length)
        {
            // Writes caller data after a command has opened a transfer; Length must not exceed
            // data.Length.
            byte[] SendData = new byte[Length];
            Array.Copy(data, 0, SendData, 0, Length);
            if (Mode == CommandMode.Compatible)
            {
                // Stage 2 sends the first 256 bytes now and keeps the next 256 in buffer2 for
                // CommandProc to send on the second ACK, so data must hold at least 512 bytes.
                if (2 == s_Param.data_transmit_times)
                {
                    byte[] SendData_P1 = new byte[256];
                    Array.Copy(SendData, 0, SendData_P1, 0, SendData_P1.Length);
                    WriteFunc(SendData_P1, 0, SendData_P1.Length);

                    Array.Copy(SendData, SendData_P1.Length, buffer2, 0, buffer2.Length);
                }
                else if (3 == s_Param.data_transmit_times)
                {
                    if (cdBufInst_Comp == 0x21)
                    {
                        byte[] SendData_P2 = new byte[256];
                        Array.Copy(SendData, 0, SendData_P2, 0, SendData_P2.Length);
                        WriteFunc(SendData_P2, 0, SendData_P2.Length);

                        Array.Copy(SendData, SendData_P2.Length, buffer2, 0, buffer2.Length);
                    }
                    else
                    {
                        // With a stage-3 head other than 0x21, the reply window grows to 10000 ms
                        // before the whole block is written.
                        recdataTimer.Interval = (int)10000;
                        WriteFunc(SendData, 0, SendData.Length);
                    }
                }
                else
                    WriteFunc(SendData, 0, SendData.Length);
            }
            else
            {
                // Cedia data is written whole.
                if (Mode == CommandMode.Cedia)
                    WriteFunc(SendData, 0, SendData.Length);
            }

        }

        /// <summary>
        /// 获取新模式数据
        /// </summary>
        /// <param name="Length">长度</param>
        /// <returns></returns>
        public byte[] GetData(int Length)
        {
            // Returns bytes from the buffer that the current stage filled and zeroes what it
            // copied; Length must not exceed that buffer, and stages not listed return a
            // zero-filled array.
            byte[] getBuf = new byte[Length];
            if (Mode == CommandMode.Compatible)
            {
                if (s_Param.data_transmit_times == 0)
                {
                    Array.Copy(buffer_common, 0, getBuf, 0, Length);
                    ClearBuffer(buffer_common, Length);
                    // Only the single-reply Compatible case clears s_Param here; the other stages
                    // are cleared by CommandProc.
                    ClearParamInfo();
                }
                else if (1 == s_Param.data_transmit_times)
                {
                    Array.Copy(buffer_forApp, 0, getBuf, 0, Length);
                    ClearBuffer(buffer_forApp, Length);
                }
                else if (2 == s_Param.data_transmit_times)
                {
                    Array.Copy(buffer512, 0, getBuf, 0, Length);
                    ClearBuffer(buffer512, Length);
                }
                else if (3 == s_Param.data_transmit_times)
                {
                    Array.Copy(buffer_forApp, 0, getBuf, 0, Length);
                    ClearBuffer(buffer_forApp, Length);
                }
            }
            else if (Mode == CommandMode.Cedia)
            {
                if (s_Param.data_transmit_times == 0)
                {
                    Array.Copy(buffer_common, 0, getBuf, 0, Length);
                    ClearBuffer(buffer_common, Length);
                }
                else if (1 == s_Param.data_transmit_times)
                {
                    Array.Copy(recv_buffer_Cedia, 0, getBuf, 0, Length);
                    ClearBuffer(recv_buffer_Cedia, Length);
                }

            }

            return getBuf;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CmdProc()
        {
            // Starts in Cedia mode. Both timers auto-reset and neither runs until a connection or
            // a send starts one, so their handlers stop them when a single shot is wanted.
            Mode = CommandMode.Cedia;
            ParamNum = 1;
            s_Param.cmd = null;
            s_Param.param1 = null;
            s_Param.param2 = null;
            s_Param.b_set = false;
            s_Param.data_transmit_times = 0;
            s_Param.receive_data_length = 0;
            s_Param.timeout = TimeOutType.Timeout_6Sec;
            s_Param.log_rcv_flg = false;

            confirmTimer.Elapsed += new ElapsedEventHandler(confirmtimeout);
            confirmTimer.AutoReset = true;
            recdataTimer.Elapsed += new ElapsedEventHandler(command_theout);
            recdataTimer.AutoReset = true;
        }

        /// <summary>
        /// 以太网连接函数
        /// </summary>
        /// <param name="IP_Addr">IP</param>
        /// <param name="port">PORT</param>
        /// <returns>链接结果</returns>
        public Result Connect(string IP_Addr, int port)
        {
            // result is written by FinishConnect on the worker thread and is reset first so the
            // loop below sees only the new outcome; resetEvent starts signalled, so the first
            // SendCommand does not wait.
            result = Result.CON_NULL;
            resetEvent = new ManualResetEvent(true);
            // If a client is already connected, nothing happens and CON_NULL is returned.
            if (client == null || !client.Connected)
            {
                try
                {
                    client = new TcpClient(IP_Addr, port);
                }
                catch
                {
                    return Result.CON_NOTRES;
                }
                // The worker runs the handshake and then the read loop on one background thread,
                // and its NoticeResult is routed to FinishConnect.
                WorkerProcClient worker = new WorkerProcClient(this);
                worker.NoticeResult +=
                    new WorkerProcClient.NoticeResultDelegate(FinishConnect);
                worker.Client = client;
                Thread thread = new Thread(new ThreadStart(worker.Connect));
                thread.Name = "NetWorkRecieveThread";
                thread.IsBackground = true;
                thread.Start();

                // Spins until the worker reports; the worker's 3000 ms ConnectTimer supplies
                // CON_TIMEOUT if the device stays silent, and CON_OK starts the keep-alive cycle.
                bool bWaitLoop = true;
                while (bWaitLoop)
                {
                    switch (result)
                    {
                        case Result.CON_OK:
                            bWaitLoop = false;
                            tcp_flag = true;
                            confirm_flag = true;
                            confirmTimer.Start();
                            break;
                        case Result.CON_NG:
                            bWaitLoop = false;
                            break;
                        case Result.CON_CLOSED:
                            bWaitLoop = false;
                            break;
                        case Result.CON_TIMEOUT:
                            bWaitLoop = false;
                            client.Close();
                            client = null;
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 以太网连接函数
        /// </summary>
        /// <param name="IP_Addr">IP</param>
        /// <param name="port">PORT</param>
        /// <param name="pass">password</param>
        /// <returns>连接结果</returns>
        public Result Connect_pass(string IP_Addr, int port, string pass)
        {
            // Same sequence as Connect, but the worker's request carries the password.
            result = Result.CON_NULL;
            resetEvent = new ManualResetEvent(true);
            if (client == null || !client.Connected)
            {
                try
                {
                    client = new TcpClient(IP_Addr, port);
                }
                catch
                {
                    return Result.CON_NOTRES;
                }
                WorkerProcClient worker = new WorkerProcClient(this);
                worker.NoticeResult +=
                    new WorkerProcClient.NoticeResultDelegate(FinishConnect);
                worker.Client = client;
                // Stored before the thread starts, because the worker reads it from this object
                // when building its request.
                netpass = pass;

                Thread thread = new Thread(new ThreadStart(worker.Connect_pass));
                thread.Name = "NetWorkRecieveThread";
                thread.IsBackground = true;
                thread.Start();

                bool bWaitLoop = true;
                while (bWaitLoop)
                {
                    switch (result)
                    {
                        case Result.CON_OK:
                            bWaitLoop = false;
                            tcp_flag = true;
                            confirm_flag = true;
                            confirmTimer.Start();
                            break;
                        case Result.CON_NG:
                            bWaitLoop = false;
                            break;
                        case Result.CON_CLOSED:
                            bWaitLoop = false;
                            break;
                        case Result.CON_TIMEOUT:
                            bWaitLoop = false;
                            client.Close();
                            client = null;
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 串口连接函数
        /// </summary>
        /// <param name="port">串口名</param>
        /// <param name="a_baudrate">波特率</param>
        /// <returns></returns>
        public Result Connect232C(string port, int a_baudrate)
        {
            // Opens the port with 8 data bits, no parity and one stop bit; an already open port
            // returns CON_OK unchanged. No handshake runs, and confirmTimer is not started here.
            resetEvent = new ManualResetEvent(true);
            if (serial == null)
            {
                try
                {
                    serial = new SerialPort(port, a_baudrate, Parity.None, 8, StopBits.One);

                    // Incoming bytes are handled by SerialPort_DataReceived on the port's event
                    // thread.
                    serial.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                    serial.ReadTimeout = TIMEOUT_RS232C;
                    serial.ReadBufferSize = BUFFER_SIZE;
                    serial.WriteBufferSize = BUFFER_SIZE;

                    serial.Open();
                }
                catch
                {
                    // Closes a port that was created but failed to open, and leaves serial null so
                    // a retry creates a new one.
                    if (serial != null)
                    {
                        serial.Close();
                        serial.Dispose();
                    }
                    serial = null;
                    return Result.CON_NG;
                }
                tcp_flag = false;
                bl_established = true;
            }
            return Result.CON_OK;
        }
        /// <summary>
        /// 15264 is the largest long reply, 15232 bytes, plus 32; it sizes both port buffers and
        /// each read buffer in SerialPort_DataReceived.
        /// </summary>
        public const int BUFFER_SIZE = 15264;
        private const int TIMEOUT_RS232C = 15000;

        /// <summary>
        /// serial数据收发事件处理函数
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // DataReceived can fire on part of a message, so the handler waits before one Read
            // takes everything buffered.
            int rcvSize;

            byte[] rcvData;
            rcvData = new byte[BUFFER_SIZE];
            rcvSize = 0;

            if (serial.BytesToRead == 0)
            {
                return;
            }

            if (s_Param.data_transmit_times > 0)
            {
                if (s_Param.log_rcv_flg)
                {
                    System.Threading.Thread.Sleep(100);
                }
                else
                {
                    if (0 == s_Param.receive_data_length)
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(100);

                        int wait_count = 0;
                        // The poll budget grows with the expected length in 20 ms steps: up to 256
                        // bytes waits at most 35 × 20 = 700 ms, up to 512 bytes 1500 ms, up to
                        // 1024 bytes 3000 ms, and beyond that 12000 ms, after the first 100 ms. It
                        // ends early once more than receive_data_length bytes are buffered.
                        if (s_Param.receive_data_length <= 256)
                        {
                            wait_count = 35;
                        }
                        else if (s_Param.receive_data_length <= 512)
                        {
                            wait_count = 75;
                        }
                        else if (s_Param.receive_data_length <= 1024)
                        {
                            wait_count = 150;
                        }
                        else
                        {
                            wait_count = 600;
                        }

                        while ((serial.BytesToRead <= s_Param.receive_data_length) && (0 < wait_count))
                        {
                            System.Threading.Thread.Sleep(20);
                            wait_count--;
                        }
                    }
                }
            }
            else
            {
                System.Threading.Thread.Sleep(100);
            }
            try
            {
                // A timeout maps to cbTimeOut and an IOException to cbDisConnect; any other
                // failure drops the read.
                rcvSize = serial.Read(rcvData, 0, rcvData.Length);
            }
            catch (TimeoutException)
            {
                cbTimeOut();
                return;
            }
            catch (IOException)
            {
                cbDisConnect();
                return;
            }
            catch
            {
                return;
            }

            if (rcvSize > 0)
            {
                // Processing runs under syncObject after a further 10 ms pause, while the TCP read
                // loop calls the same processors without the lock.
                lock (syncObject)
                {
                    System.Threading.Thread.Sleep(10);
                    if (Mode == CommandMode.Cedia)
                    {
                        CommandProcess_Cedia(rcvData, rcvSize);
                    }
                    else if (Mode == CommandMode.Compatible)
                    {
                        CommandProcess(rcvData, rcvSize);
                    }
                }
            }
        }

        /// <summary>
        /// 断开连接函数
        /// </summary>
        public void DisConnect()
        {
            // bl_established is cleared first so the frame builders stop sending, and then
            // transfer state and timers are reset. resetEvent is closed last, so later SendCommand
            // or confirmtimeout calls fall into their catch and report a disconnect until a
            // Connect creates a new event.
            bl_established = false;
            ResetInfo();
            nullCounter = 0;
            confirm_flag = false;
            confirmTimer.Stop();
            len = 0;
            recdataTimer.Stop();
            result = Result.CON_NULL;
            if (true == tcp_flag)
            {
                if (client != null)
                {
                    if (netStream != null)
                    {
                        netStream.Close();
                        netStream = null;
                    }
                    if (client != null)
                    {
                        client.Close();
                        client = null;
                    }
                    tcp_flag = false;
                }
            }
            else
            {
                if (serial != null)
                {
                    serial.Close();
                    serial = null;
                }
            }
            resetEvent.Close();
        }

        /// <summary>
        /// 连接点击回调函数
        /// </summary>
        /// <param name="res">结果</param>
        private void FinishConnect(Result res)
        {
            // Runs on the worker thread, and Connect's wait loop polls the field it sets.
            result = res;
        }

        /// <summary>
        /// 网络连接线程处理函数
        /// </summary>
        public class WorkerProcClient
        {
            /// <summary>
            /// NoticeResult 通知回调函数定义
            /// </summary>
            public delegate void NoticeResultDelegate(Result res);
            /// <summary>
            /// Raised without a null check; CmdProc subscribes FinishConnect before starting the
            /// thread.
            /// </summary>
            public event NoticeResultDelegate NoticeResult;


            private CmdProc _cmdproc;
            private TcpClient _client;

            /// <summary>
            /// Timer 超时处理函数
            /// </summary>
            public void connect_theout(object source, ElapsedEventArgs e)
            {
                // ConnectTimer auto-resets, so this repeats every 3000 ms while no handshake bytes
                // arrive; Connect's loop acts on the first result it sees.
                NoticeResult(Result.CON_TIMEOUT);
            }


            /// <summary>
            /// Timer对象定义
            /// </summary>
            private System.Timers.Timer ConnectTimer = new System.Timers.Timer(3000);
            private const int TCPTIMEOUT = 5000;

            /// <summary>
            /// 构造函数
            /// </summary>
            public WorkerProcClient(CmdProc cmdproc)
            {
                ConnectTimer.Elapsed += new ElapsedEventHandler(connect_theout);
                ConnectTimer.AutoReset = true;
                _cmdproc = cmdproc;
            }
            /// <summary>
            /// 该临界
            /// </summary>
            public TcpClient Client
            {
                get
                {
                    return _client;
                }
                set
                {
                    _client = value;
                }
            }
            /// <summary>
            /// 以太网连接函数
            /// </summary>
            public void ReadWrite()
            {
                // Reads at most 1024 bytes at a time, so long Cedia replies arrive in several
                // chunks for CommandProcess_Cedia to join. After each chunk resetEvent is set so a
                // waiting sender can go on. A zero-byte read or an IOException clears
                // bl_established and raises cbDisConnect.
                byte[] bufRcv;
                int iBytes;

                try
                {
                    NetworkStream netstream = _client.GetStream();
                    bufRcv = new byte[1024];
                    while (true)
                    {
                        try
                        {
                            iBytes = netstream.Read(bufRcv, 0, bufRcv.GetLength(0));
                        }
                        catch (IOException)
                        {
                            iBytes = 0;
                            _cmdproc.bl_established = false;
                            _cmdproc.cbDisConnect();
                            _cmdproc.resetEvent.Set();
                            break;
                        }
                        if (iBytes > 0)
                        {
                            // Process Here!
                            if (_cmdproc.Mode == CommandMode.Compatible)
                                _cmdproc.CommandProcess(bufRcv, iBytes);
                            else
                                _cmdproc.CommandProcess_Cedia(bufRcv, iBytes);
                        }
                        else
                        {
                            _cmdproc.bl_established = false;
                            _cmdproc.cbDisConnect();
                            break;
                        }
                        _cmdproc.resetEvent.Set();
                    }
                    netstream.Close();
                    _client.Close();
                }
                catch
                {
                    _cmdproc.bl_established = false;
                    _cmdproc.cbDisConnect();
                }
            }

            /// <summary>
            /// 连接处理函数
            /// </summary>
            public void Connect()
            {
                // The device sends PJ_OK and the worker answers PJREQ; a following PJACK completes
                // the handshake. PJACK without an earlier PJ_OK, or any other text, reports
                // CON_NG, and each read must equal one of those strings in full.
                string PJ;
                byte[] bufSend;
                byte[] bufRcv;
                int iBytes;
                bool pj_fl = false;

                NetworkStream netstream = _client.GetStream();
                bufRcv = new byte[1024];
                string recstr;

                while (true)
                {
                    try
                    {
                        // The timer runs only while a read is blocked, and it is stopped as soon
                        // as bytes arrive or the read fails.
                        ConnectTimer.Start();

                        iBytes = netstream.Read(bufRcv, 0, bufRcv.GetLength(0));
                    }
                    catch (IOException)
                    {
                        ConnectTimer.Stop();
                        iBytes = 0;
                        NoticeResult(Result.CON_NG);
                        break;
                    }
                    if (iBytes > 0)
                    {
                        ConnectTimer.Stop();
                        recstr = Encoding.ASCII.GetString(bufRcv, 0, iBytes);
                        if (recstr.CompareTo("PJ_OK") == 0)
                        {
                            PJ = "PJREQ";
                            bufSend = Encoding.ASCII.GetBytes(PJ);
                            try
                            {
                                netstream.Write(bufSend, 0, bufSend.GetLength(0));
                            }
                            catch (IOException)
                            {

                            }
                            pj_fl = true;
                        }
                        else if (recstr.CompareTo("PJACK") == 0)
                        {
                            if (pj_fl == true)
                            {
                                _cmdproc.bl_established = true;
                                NoticeResult(Result.CON_OK);
                                // On success this thread stays in ReadWrite for the life of the
                                // connection, and the stream and client are closed when it
                                // returns.
                                ReadWrite();
                                break;
                            }
                            else
                            {
                                NoticeResult(Result.CON_NG);
                                break;
                            }
                        }
                        else
                        {
                            NoticeResult(Result.CON_NG);
                            pj_fl = false;
                            break;
                        }
                    }
                    else
                    {
                        NoticeResult(Result.CON_CLOSED);
                        pj_fl = false;
                        break;
                    }
                }
                netstream.Close();
                _client.Close();

            }

            /// <summary>
            /// 连接处理函数
            /// </summary>
            public void Connect_pass()
            {
                // Same handshake as Connect, except that the answer to PJ_OK is PJREQ_ followed by
                // netpass.
                string PJ;
                byte[] bufSend;
                byte[] bufRcv;
                int iBytes;
                bool pj_fl = false;

                NetworkStream netstream = _client.GetStream();
                bufRcv = new byte[1024];
                string recstr;

                while (true)
                {
                    try
                    {
                        ConnectTimer.Start();

                        iBytes = netstream.Read(bufRcv, 0, bufRcv.GetLength(0));
                    }
                    catch (IOException)
                    {
                        ConnectTimer.Stop();
                        iBytes = 0;
                        NoticeResult(Result.CON_NG);
                        break;
                    }
                    if (iBytes > 0)
                    {
                        ConnectTimer.Stop();
                        recstr = Encoding.ASCII.GetString(bufRcv, 0, iBytes);
                        if (recstr.CompareTo("PJ_OK") == 0)
                        {
                            PJ = "PJREQ_" + _cmdproc.netpass;
                            bufSend = Encoding.ASCII.GetBytes(PJ);
                            try
                            {
                                netstream.Write(bufSend, 0, bufSend.GetLength(0));
                            }
                            catch (IOException)
                            {

                            }
                            pj_fl = true;
                        }
                        else if (recstr.CompareTo("PJACK") == 0)
                        {
                            if (pj_fl == true)
                            {
                                _cmdproc.bl_established = true;
                                NoticeResult(Result.CON_OK);
                                ReadWrite();
                                break;
                            }
                            else
                            {
                                NoticeResult(Result.CON_NG);
                                break;
                            }
                        }
                        else
                        {
                            NoticeResult(Result.CON_NG);
                            pj_fl = false;
                            break;
                        }
                    }
                    else
                    {
                        NoticeResult(Result.CON_CLOSED);
                        pj_fl = false;
                        break;
                    }
                }

                netstream.Close();
                _client.Close();
            }
        }
        #region 全局操作变量定义与操作对象定义

        //全局变量对象定义，使同一时间只有一个线程访问发送接收缓冲
        private object syncObject = new object();

        //连接模式，CEDIA:新模式，Compatible：兼容模式
        private CommandMode _mode;

        //连接模式Get方法
        private CommandMode Mode
        {
            // Also read by the TCP worker thread to choose the reply processor, so a mode change
            // applies from the next chunk.
            get
            {
                return _mode;
            }

            set
            {
                _mode = value;
            }
        }

        //是否发送过确认数据(!confirm_flag = 需要发送确认信号，confirm_flag = 无需发送确认信号)
        private bool confirm_flag = true;
	
	    //参数数量
        private int _paramnum;

        //参数数量 get方法请朋
        public int ParamNum
        {
            // 1 means one returned value, and 2 selects the five-byte extraction in CommandProc;
            // ClearParamInfo sets it back to 1.
            get
            {
                return _paramnum;
            }
            set
            {
                _paramnum = value;
            }
        }
	
	    //确认命令时间定时器对象
        private System.Timers.Timer confirmTimer = new System.Timers.Timer(45000);

        //连续发送确认信号计时,防止一直调用未设置函数进入死循环
        private int nullCounter = 0;

        //接收命令超时定时器对象
        private System.Timers.Timer recdataTimer = new System.Timers.Timer(6000);

        //标识参数对象
        CommandParam s_Param;

        //tcp连接标识参数 
        private bool tcp_flag;

        //发送锁对象
        private bool send_lock;
        
        //链接标识参数
        private bool bl_established;

        //连接结果对象
        private Result result;
        #endregion

        #region 网络连接相关变量
        //内部网络对象定义
        private TcpClient client;

        //内部网络流操作对象
        private NetworkStream netStream;

        //信号处理类
        private ManualResetEvent resetEvent;
        #endregion

        #region 串口连接相关变量
        //内部串口对象定义
        private SerialPort serial;
        #endregion

        #region 新模式变量
        //新命令头
        private byte[] cdHeadSet_Cedia = new byte[] { 0x21, 0x89, 0x01 };//新命令头
        /// <summary>
        /// The Cedia heads share their last two bytes, so only the first byte tells set, get,
        /// response and ACK apart in the 3-byte prefix checks.
        /// </summary>
        private byte[] cdHeadGet_Cedia = new byte[] { 0x3F, 0x89, 0x01 };//新命令头
        private byte[] cdHeadRes_Cedia = new byte[] { 0x40, 0x89, 0x01 };//新命令头
        private byte[] cdHeadAck_Cedia = new byte[] { 0x06, 0x89, 0x01 };//新命令头
        //新命令缓存
        private byte cdBufInst_Cedia;                                    //命令缓存
        /// <summary>
        /// Holds the 2-byte command of the last Cedia frame built, compared in CommandProc_Cedia to
        /// spot the keep-alive answer.
        /// </summary>
        private byte[] cdCmdBuffer_Cedia = new byte[2];
        //Null命令
        private byte[] cdCmdNull_Cedia = new byte[2];                   // Null（空命令）

        //新ACK命令
        private byte[] cdCmdACK_Cedia = { 0x06, 0x89, 0x01, 0x00, 0x00, 0x0A };//ACK命令

        //新命令参数
        private byte[] cdCmdCedia = { 0x55, 0x41, 0x44 };//命令

        //新命令定义相关参数 
        private const int cdHeadLen_Cedia = 3;                      //头长度
        /// <summary>
        /// The number of command bytes copied into every Cedia frame and skipped when a value is
        /// extracted.
        /// </summary>
        private const int cdCmdLen_Cedia = 2;                       //命令长度  
        /// <summary>
        /// 0x3b80 is 15232 bytes, the largest size that SaveForGetDataInfo allocates.
        /// </summary>
        private const int cdLongBytes15232Len = 0x3b80;             //数据体长度
        private const int cdLongBytes512Len = 0x200;                //数据体长度
        private const int cdLongBytes384Len = 0x180;                //数据体长度
        private const int cdLongBytes256Len = 0x100;                //数据体长度
        private const int cdLongBytes24Len = 0x18;                  //数据体长度
        private const int cdLongBytes18Len = 0x12;                  //数据体长度
        private const int cdLongBytes16Len = 0x10;                  //数据体长度
        private const int cdLongBytes10Len = 0x0A;                  //数据体长度
        //end

        //新接收数据处理
        private bool receive_ACK = true;                            //是否接收ACK
        /// <summary>
        /// With receive_ACK, the two states of chunk reassembly in both modes: a first chunk
        /// expected, or a continuation expected.
        /// </summary>
        private bool receive_data = false;                          //是否接收长数据
        private int iReceiveTotalLength;                            //接收数据的总长度
        /// <summary>
        /// Counts the ACKs of a Compatible long transfer and is zeroed when it finishes; while it
        /// is non-zero, WriteFunc keeps cdBufInst_Comp unchanged.
        /// </summary>
        private int set_time = 0;
        /// <summary>
        /// The same role for Cedia long sets.
        /// </summary>
        private int get_time_Cedia = 0;
        /// <summary>
        /// Set around ACK writes that expect no reply, so WriteFunc leaves recdataTimer alone.
        /// </summary>
        private bool no_return_ACK = false;
        /// <summary>
        /// True between parts of a Compatible exchange; it stops CommandProc from restarting the
        /// keep-alive timer.
        /// </summary>
        private bool need_return_ACK = false;
        /// <summary>
        /// Counts the received halves of a stage-2 Compatible read.
        /// </summary>
        private int get_time_PJ = 0;
        /// <summary>
        /// Counts the finished halves during reassembly in CommandProcess.
        /// </summary>
        private int get_time_APP = 0;
        /// <summary>
        /// Set when the first part of a stage-3 get is acknowledged; until then chunks skip
        /// reassembly.
        /// </summary>
        private bool b_P1Send_Over = false;
        /// <summary>
        /// Replaced with a new array for each short value or error code, and read by GetData for
        /// single-reply commands.
        /// </summary>
        private byte[] buffer_common;
        /// <summary>
        /// The Compatible reassembly buffer; payloads over 4096 bytes are abandoned by the
        /// FitsInBuffer checks.
        /// </summary>
        private byte[] recv_buffer = new byte[4096];
        /// <summary>
        /// The second 256-byte half of an outgoing two-part write, sent from CommandProc on the
        /// second ACK.
        /// </summary>
        private byte[] buffer2 = new byte[256];                     //长数据分段发送缓存
        private byte[] recv_buffer_Cedia;                           //接收数据缓存
        /// <summary>
        /// Filled by stages 1 and 3 in Compatible mode and emptied by GetData.
        /// </summary>
        private byte[] buffer_forApp = new byte[4096];              //长数据接收缓存为软件使用
        /// <summary>
        /// Holds both 256-byte halves of a stage-2 read before the app is told there are 512 bytes.
        /// </summary>
        private byte[] buffer512 = new byte[512];                   //长数据接收缓存为软件使用(慎)
        //end
        private const int WaitTime3Sec = 3000;
        private const int WaitTime5Sec = 5000;
        private const int WaitTime10Sec = 10000;
        private const int WaitTime30Sec = 30000;
        /// <summary>
        /// Payload bytes gathered so far in the current reassembly, shared by both modes; it is
        /// reset by SendCommand, DisConnect and the end of a Compatible long reply.
        /// </summary>
        private int len = 0;		

        //发送数据转换处理参数
        private const byte cdSet_Cedia = 0x21;    //命令发送类型（0x21:字符型，0x3f:get，0x40:返回，0x06：ACK ）
        private const byte cdGet_Cedia = 0x3f;    //命令发送类型（0x21:字符型，0x3f:get，0x40:返回，0x06：ACK ）
        private const byte cdRes_Cedia = 0x40;    //命令发送类型（0x21:字符型，0x3f:get，0x40:返回，0x06：ACK ）
        private const byte cdAck_Cedia = 0x06;    //命令发送类型（0x21:字符型，0x3f:get，0x40:返回，0x06：ACK ）
        private const byte cdPJ_Cedia = 0x89;     //PJ
        private const byte cdID_Cedia = 0x01;     //ID
        /// <summary>
        /// Ends every Cedia frame, and reply checks test for it at the last received index.
        /// </summary>
        private const byte cdTerm_Cedia = 0x0a;   //结束符
        #endregion

        #region 老模式变量
        //老命令头
        private byte[] cdHeadSet_Comp = new byte[] { 0x21, 0x31, 0x20 };	//Head(Set)
        /// <summary>
        /// The two Compatible heads differ only in their first byte.
        /// </summary>
        private byte[] cdHeadGet_Comp = new byte[] { 0x3f, 0x31, 0x20 };    //Head(Get)

        // 正常返回 "@1 0\r"
        private byte[] cdNormalRes_Comp = new byte[] { 0x40, 0x31, 0x20, 0x30, 0x0D };
        // Head
        private byte[] cdHeadNormalRes_Comp = new byte[] { 0x40, 0x31, 0x20, 0x30, 0x20 };//命令头

        //老ACK命令
        //"@1 0\r"
        private byte[] cdCmdACK_Compatible = new byte[] { 0x40, 0x31, 0x20, 0x30, 0x0D };

        //老命令缓存
        private byte cdBufInst_Comp;
        /// <summary>
        /// The last 3-byte command sent; CdParam0Send_N_Comp writes only its first byte.
        /// </summary>
        private byte[] cdCmdBuffer_Comp = new byte[3];

        // 机型识别命令
        private byte[] cdCmdModelStatus = new byte[] { 0x5A, 0x30, 0x41 };

        //老命令定义相关参数 
        private const int cdHeadLen_Comp = 3;                            //头长度
        /// <summary>
        /// The number of command bytes copied into every Compatible frame.
        /// </summary>
        private const int cdCmdLen_Comp = 3;                             //命令长度
        private const int cdSPLen_Comp = 1;                              //空格
        private const int cdTermLen_Comp = 1;                            //命令结束长度
        private const int cdErrorTallyLen_Comp = 7;
        private const int cdLampTimeLen5 = 5;
        private const int cdLogSizeLen_Comp = 4;
        private const int cdLogTallyLen_Comp = 10;
        /// <summary>
        /// The value CommandProcess falls back to when a length prefix cannot be parsed.
        /// </summary>
        private const int cdLogMaxSize_Comp = 4000;
        //end param
        #endregion

        #region 命令发送相关参数
        //发送数据转换处理参数
        //准备命令
        private const byte cdSet_Comp = 0x21; //命令发送类型（set(0x21):字符型，get(0x3f):get，r(0x40):返回,ACK(0x06) ）
        private const byte cdGet_Comp = 0x3f; //命令发送类型（set(0x21):字符型，get(0x3f):get，r(0x40):返回,ACK(0x06) ）
        private const byte cdRes_Comp = 0x40; //返回
        // CO: Zone1 =49
        private const byte cdID_Comp = 0x31; //ID
        /// <summary>
        /// Separates the command from each parameter in Compatible frames.
        /// </summary>
        private const byte cdSpace_Comp = 0x20; //空格
        /// <summary>
        /// Ends Compatible frames and error replies, and it is also the last byte of
        /// cdNormalRes_Comp.
        /// </summary>
        private const byte cdTerm_Comp = 0x0d; //结束符
        private const byte cdNormalEnd_Comp = 0x30; //正常结果

      
        #endregion
    }
}
