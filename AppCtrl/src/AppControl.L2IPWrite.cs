/*
 * Writes colour tables and a version stamp into the device's SPI ROM over the network link, one
 * 256-byte block per exchange. For a block write, setSE1 sends a command chosen by profile, colour
 * and block offset; the block goes out through setData only after a LONG_Receiving_ACK reply, and
 * a LONG_Received_Over_ACK reply marks success. Replies reach these methods only through shared
 * fields (rcv_flag, rcv_status, returnCode, rcvData, rcvLength), which every exchange here resets
 * or polls. The outcome of each exchange is mapped to error_code, which decides between retrying,
 * reconnecting with shutDownNetwork and initNetwork, or returning false with process_type set to
 * TOP, CLOSE or RE_BOOT. An optional readback through getSE1 compares the ROM contents with the
 * block and repeats the write up to three times.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using Network_Library;
using System.Threading;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;

// アプリケーション制御クラス
namespace AppCtrl
{
    public partial class AppControl
    {
        #region 各色ごとにL2_PROをSPI-ROMに書き込む
        /// <summary>
        /// Writes block number offset of the L2 profile table for one colour (0 red, 1 green, 2
        /// blue) under the chosen profile, then optionally reads it back. It returns true when the
        /// write succeeded and, if check is set, the readback matched. It returns false after three
        /// mismatched rounds or on any fatal outcome, and process_type then tells the caller what
        /// to do next. Any other colour value sends command 0 with an all-zero block.
        /// </summary>
        public bool writeEachL2ProToSPIROM_LEO3(int color, ushort offset, bool check, byte profile_type)
        {
            bool check_flag;
            ushort cmd;
            ushort cmd2;
            ushort cmd3;

            // The block is always 256 bytes and holds four bytes per table entry, so it carries 64
            // entries: offset n covers entries n*64 to n*64+63.
            byte[] data = new byte[256]; // 書き込むデータ

            int max_len = 256;
            // Holds both the readback comparison result and the method's return value; when check
            // is false it is set to true after each write round.
            bool data_flag = true;

            // cmd, cmd2 and cmd3 are the red, green and blue base commands for the profile, and
            // the block offset is added to them later. Profiles 0 and 1 and any unknown value
            // share one set of bases.
            switch (profile_type)
            {
                case (byte)0: // Default
                    cmd = 3542;
                    cmd2 = 3620;
                    cmd3 = 3698;
                    break;

                case (byte)1: // Std
                    cmd = 3542;
                    cmd2 = 3620;
                    cmd3 = 3698;
                    break;

                case (byte)2: // Bright
                    cmd = 3776;
                    cmd2 = 3854;
                    cmd3 = 3932;
                    break;

                case (byte)3: // Vivid
                    cmd = 4010;
                    cmd2 = 4088;
                    cmd3 = 4166;
                    break;

                case (byte)4: // LT
                    cmd = 4244;
                    cmd2 = 4322;
                    cmd3 = 4400;
                    break;

                case (byte)5: // Natural
                    cmd = 4478;
                    cmd2 = 4556;
                    cmd3 = 4634;
                    break;

                case (byte)6: // Cinema
                    cmd = 4712;
                    cmd2 = 4790;
                    cmd3 = 4868;
                    break;

                default:
                    cmd = 3542;
                    cmd2 = 3620;
                    cmd3 = 3698;
                    break;
            }

            // Packs one table entry into every 4 bytes. i steps 0, 4, …, 252 and the entry index
            // is (offset*256 + i)/4; for example, offset 2 and i 8 give entry 130.
            for (int i = 0; i < max_len; i = i + 4)
            {
                uint temp_data;
                switch (color)
                {
                    // RED
                    case 0:
                        // Entries at or beyond L2PROLUT_LENGTH are packed as zero, so a last block
                        // that runs past the end of the table is still sent at full size.
                        if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                        {
                            // The table value is multiplied by 256 before packing, which shifts it
                            // up one byte. A value of 3 becomes 0x300, so the entry's bytes i+2
                            // and i+3 read 03 00.
                            temp_data = (uint)(l2proRed[(offset * 256 + i) / 4] * 256);
                        }
                        else
                        {
                            temp_data = (uint)0;
                        }
                        break;

                    // GREEN
                    case 1:
                        if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                        {
                            temp_data = (uint)(l2proGreen[(offset * 256 + i) / 4] * 256);
                        }
                        else
                        {
                            temp_data = (uint)0;
                        }
                        break;

                    // BLUE
                    case 2:
                        if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                        {
                            temp_data = (uint)(l2proBlue[(offset * 256 + i) / 4] * 256);
                        }
                        else
                        {
                            temp_data = (uint)0;
                        }
                        break;

                    default:
                        // An unknown colour leaves every entry zero, so the whole block is zeros.
                        temp_data = (uint)0;
                        break;
                }

                // Byte i+0 takes the masked top byte shifted right by MG0_DATA_LENGTH. Bytes i+1
                // to i+3 take bits 23–16, 15–8 and 7–0, high byte first.
                data[i + 0] = (byte)((temp_data & 0xFF000000) >> MG0_DATA_LENGTH);
                data[i + 1] = (byte)((temp_data & 0x00FF0000) >> 16);
                data[i + 2] = (byte)((temp_data & 0x0000FF00) >> 8);
                data[i + 3] = (byte)((temp_data & 0x000000FF));
            }

            // The final command is the colour's base plus the block offset. For example, profile
            // 2, green and offset 5 give 3854 + 5 = 3859. An unknown colour sends command 0.
            switch (color)
            {
                // RED
                case 0:
                    cmd = (ushort)(cmd + offset);
                    break;

                // GREEN
                case 1:
                    cmd = (ushort)(cmd2 + offset);
                    break;

                // BLUE
                case 2:
                    cmd = (ushort)(cmd3 + offset);
                    break;

                default:
                    cmd = 0;
                    break;
            }

            // Allows up to three write rounds. The loop stops early when data_flag is true, which
            // happens at once without check, or when the readback matches.
            for (int k = 0; k < 3; k++)
            {
                // rcv_status is reset once before the attempts, not for each attempt, so each
                // reply handler's value simply overwrites the previous one.
                rcv_status = -1; // 初期化
                // One attempt sends the command and, if the device accepts it, the data. A success
                // forces i to TRIALNUM so that no further attempt is made.
                for (int i = 0; i < this.TRIALNUM; i++)
                {
                    // TCP/IP受信タイマスタート
                    timeout_timer.Start();
                    // The timeout timer is started before the WAIT_TIME_CMP pause, so the pause
                    // counts against the reply timeout.
                    Thread.Sleep(WAIT_TIME_CMP);

                    // setSE1 sends the write command for this block. A false result means sending
                    // failed, and the branch below then ends the method with TOP.
                    check_flag = this.setSE1(cmd); // コマンド送信

                    if (check_flag == true)
                    {
                        // Polls every 10 ms until rcv_flag reads false. The loop has no exit of
                        // its own, so it depends on rcv_flag being cleared outside this method.
                        while (true)
                        {
                            Thread.Sleep(10);
                            if (rcv_flag == false) { break; }
                        }

                        // TCP/IP受信タイマストップ
                        if (timeout_timer.Enabled == true)
                        {
                            // Enabled is checked first because the timer may already be off when
                            // the wait ends.
                            timeout_timer.Stop();
                        }

                        // Waits a further 300 ms before rcv_status and returnCode are read.
                        Thread.Sleep(300);

                        // Only status 1 can lead on to the data phase. Status 0 becomes NULL,
                        // which ends the method with CLOSE. Statuses 2 and 3 become TIMEOUT and
                        // DISCONNECT, and any other value, including an untouched -1, becomes
                        // NOT_RESPONSE.
                        switch (rcv_status)
                        {
                            case 0:
                                this.error_code = ErrorCode.NULL;
                                break;

                            case 1:
                                // LONG_Receiving_ACK means the device is ready to take the block.
                                // Any other parameter code is treated as a rejection and retried.
                                if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                {
                                    // TCP/IP受信タイマスタート
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);

                                    // Sends all 256 bytes of the packed block; this is reached
                                    // only after LONG_Receiving_ACK has answered the command.
                                    this.setData(data, 256); // データを設定する

                                    // Uses the same 10 ms polling wait as for the command, this
                                    // time for the reply to the data.
                                    while (true)
                                    {
                                        Thread.Sleep(10);
                                        if (rcv_flag == false) { break; }
                                    }

                                    // TCP/IP受信タイマストップ
                                    if (timeout_timer.Enabled == true)
                                    {
                                        timeout_timer.Stop();
                                    }

                                    // The reply to the data decides the attempt. Statuses 0, 2, 3
                                    // and others map the same way as for the command reply.
                                    switch (rcv_status)
                                    {
                                        case 0:
                                            this.error_code = ErrorCode.NULL;
                                            break;

                                        case 1:
                                            // After the data, only LONG_Received_Over_ACK counts as
                                            // success. LONG_Receiving_ACK here is treated as an
                                            // error and the whole command is retried.
                                            if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0)
                                            {
                                                error_code = ErrorCode.SUCCESS;
                                            }
                                            else
                                            {
                                                error_code = ErrorCode.GET_ERRORCODE;
                                            }
                                            break;

                                        case 2:
                                            error_code = ErrorCode.TIMEOUT; // タイムアウト
                                            break;

                                        case 3:
                                            error_code = ErrorCode.DISCONNECT; // 切断
                                            break;

                                        default:
                                            error_code = ErrorCode.NOT_RESPONSE; // 未確定
                                            break;
                                    }
                                }
                                else
                                {
                                    error_code = ErrorCode.GET_ERRORCODE; // Paramエラー受信
                                }
                                break;

                            case 2:
                                error_code = ErrorCode.TIMEOUT; // タイムアウト
                                break;

                            case 3:
                                error_code = ErrorCode.DISCONNECT; // 切断
                                break;

                            default:
                                error_code = ErrorCode.NOT_RESPONSE; // 未確定
                                break;
                        }
                    }
                    else
                    {
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }

                        // NOT_SETCOMMAND is never retried; the handling below returns false with
                        // TOP on the first failed send.
                        error_code = ErrorCode.NOT_SETCOMMAND; // コマンド送信失敗
                    }

                    // SUCCESS ends the attempts. GET_ERRORCODE and TIMEOUT retry until the last of
                    // TRIALNUM attempts. DISCONNECT and NOT_RESPONSE reconnect and then retry.
                    // NULL, NOT_SETCOMMAND and any other code return false at once.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        // Setting i to TRIALNUM makes the loop condition fail after the increment,
                        // so the method moves on to the readback.
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // 失敗回数が上限
                        if (i == TRIALNUM - 1)
                        {
                            // For example, with TRIALNUM at 3, attempts 0 and 1 fall through to
                            // another try, and attempt 2 returns false here.
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        // 失敗回数が上限
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // 再接続試行開始！
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            // Reconnects up to CONNECT_TRIALNUM times, waiting WAIT_TIME after
                            // each try and stopping at the first try that leaves okNetWork true. A
                            // successful reconnect goes on to the next attempt of the same
                            // command.
                            initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                            Thread.Sleep(WAIT_TIME);

                            if (okNetWork == true)
                            {
                                break;
                            }
                        }

                        // 再接続試行終了！

                        if (okNetWork == false)
                        {
                            // No reconnect worked, so the method gives up with RE_BOOT without
                            // trying further attempts.
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // 通信オブジェクトの遮断
                        shutDownNetwork();
                        // The connection is shut down and given WAIT_TIME before the same
                        // reconnect loop that DISCONNECT uses.
                        Thread.Sleep(WAIT_TIME);

                        // 再接続試行開始！
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                            Thread.Sleep(WAIT_TIME);

                            if (okNetWork == true)
                            {
                                break;
                            }
                        }

                        // 再接続試行終了！

                        if (okNetWork == false)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        // A NULL outcome, from status 0 after the command or the data, is not
                        // retried and ends with CLOSE.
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

                // The readback asks for the block with getSE1 using the same command number and
                // compares the reply with data byte by byte.
                if (check == true)
                {
                    // data_flag starts false, so a readback that never succeeds counts as a
                    // mismatch and leads to another write round.
                    data_flag = false;
                    rcv_status = -1; // 初期化
                    // rcv_status is again reset once for the whole readback loop.
                    for (int i = 0; i < TRIALNUM; i++)
                    {
                        // TCP/IP受信タイマスタート
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);

                        // The read uses the same command number as the write, so the same profile,
                        // colour and offset select the block.
                        check_flag = this.getSE1(cmd); // コマンド送信

                        if (check_flag == true)
                        {
                            while (true)
                            {
                                Thread.Sleep(10);
                                if (rcv_flag == false) { break; }
                            }

                            // TCP/IP受信タイマストップ
                            if (timeout_timer.Enabled == true)
                            {
                                timeout_timer.Stop();
                            }

                            Thread.Sleep(300);

                            switch (rcv_status)
                            {
                                case 0:
                                    // Copies rcvLength bytes out of the shared rcvData before the
                                    // next exchange can overwrite them.
                                    byte[] data_b = new byte[rcvLength];
                                    for (int j = 0; j < rcvLength; j++)
                                    {
                                        data_b[j] = rcvData[j];
                                    }

                                    // A reply whose length is not exactly 256 bytes is not
                                    // compared, so data_flag stays false.
                                    if (rcvLength == 256)
                                    {
                                        data_flag = true;
                                        for (int j = 0; j < 256; j++)
                                        {
                                            // The non-short-circuit & still visits every byte, but
                                            // once one byte differs, data_flag stays false. For
                                            // example, a mismatch at byte 10 keeps it false
                                            // through byte 255.
                                            if (data_b[j] == data[j] & data_flag == true)
                                            {
                                                data_flag = true;
                                            }
                                            else
                                            {
                                                data_flag = false;
                                            }
                                        }
                                    }
                                    // SUCCESS only means the read went through, even when the
                                    // bytes differ; the match result is kept only in data_flag.
                                    this.error_code = ErrorCode.SUCCESS;
                                    break;

                                case 1:
                                    // For a read, a parameter code reply is counted as an error
                                    // and simply retried.
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;

                                case 2:
                                    error_code = ErrorCode.TIMEOUT; // タイムアウト
                                    break;

                                case 3:
                                    error_code = ErrorCode.DISCONNECT; // 切断
                                    break;

                                default:
                                    error_code = ErrorCode.NOT_RESPONSE; // 未確定
                                    break;
                            }
                        }
                        else
                        {
                            if (timeout_timer.Enabled == true)
                            {
                                timeout_timer.Stop();
                            }
                            error_code = ErrorCode.NOT_SETCOMMAND; // コマンド送信失敗
                        }

                        // Unlike in the write loop, GET_ERRORCODE and TIMEOUT never return here.
                        // After TRIALNUM failed reads the loop ends with data_flag false, which
                        // starts another write round.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            // Ends the readback attempts once a reply has been received and
                            // compared.
                            i = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // 再試行
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            // 再試行
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {
                            // 再接続試行開始！
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                                Thread.Sleep(WAIT_TIME);

                                if (okNetWork == true)
                                {
                                    break;
                                }
                            }

                            // 再接続試行終了！

                            if (okNetWork == false)
                            {
                                // A failed reconnect during readback is treated like one during
                                // the write and ends with RE_BOOT.
                                process_type = ProcessType.RE_BOOT;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // 通信オブジェクトの遮断
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);

                            // 再接続試行開始！
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                                Thread.Sleep(WAIT_TIME);

                                if (okNetWork == true)
                                {
                                    break;
                                }
                            }

                            // 再接続試行終了！

                            if (okNetWork == false)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.NULL)
                        {
                            // NULL, NOT_SETCOMMAND and unknown codes end the readback in the same
                            // way as in the write loop.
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
                else
                {
                    // Without check no readback is done, so the first successful write round ends
                    // the method with true.
                    data_flag = true;
                }

                // A match ends the rounds; a mismatch writes the same block again, up to three
                // rounds in total.
                if (data_flag == true)
                {
                    break;
                }
            }

            // After three mismatched rounds this is false while process_type is still DO from the
            // last successful exchange, so only the return value shows the mismatch.
            return data_flag;
        }

        /// <summary>
        /// Reads the 256-byte block at command 0x3F00. If its first four bytes hold a value below
        /// 10 03 10 01, it writes that stamp back and leaves the other 252 bytes as read. It
        /// returns true when no write is needed or the write succeeded, and false with process_type
        /// set otherwise.
        /// </summary>
        public bool writeVersionToSPIROM()
        {
            bool check_flag;
            ushort cmd;

            // Holds the block as read and, after the stamp is patched in, the block that is
            // written back.
            byte[] getData = new byte[256]; // 読み込むデータ

            // Sets how many bytes are copied from rcvData on a successful read.
            int datLen = 256;

            // The same command number selects the block for both the read through getSE1 and the
            // write through setSE1.
            cmd = 0x3F00;

            rcv_status = -1; // 初期化
            // GET_ERRORCODE and TIMEOUT are retried here without returning early; after TRIALNUM
            // failures, the check after the loop deals with the leftover error code.
            for (int i = 0; i < this.TRIALNUM; i++)
            {
                // TCP/IP受信タイマスタート
                this.timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);

                // Requests the stored block; the reply arrives in rcvData through the shared
                // receive state.
                check_flag = this.getSE1(cmd); // コマンド送信

                if (check_flag == true)
                {
                    while (true)
                    {
                        Thread.Sleep(10);
                        if (rcv_flag == false) { break; }
                    }

                    // TCP/IP受信タイマストップ
                    if (this.timeout_timer.Enabled == true)
                    {
                        this.timeout_timer.Stop();
                    }

                    Thread.Sleep(300);


                    // rcv_status is read through the class name here, so it is a static field
                    // shared by all instances.
                    switch (AppControl.rcv_status)
                    {
                        case 0:
                            // Copies a fixed datLen bytes from rcvData and does not look at
                            // rcvLength.
                            for (int j = 0; j < datLen; j++)
                            {
                                getData[j] = rcvData[j];
                            }
                            this.error_code = ErrorCode.SUCCESS;
                            break;

                        case 1:
                            this.error_code = ErrorCode.GET_ERRORCODE;
                            break;

                        case 2:
                            this.error_code = ErrorCode.TIMEOUT; // タイムアウト
                            break;

                        case 3:
                            this.error_code = ErrorCode.DISCONNECT; // 切断
                            break;

                        default:
                            this.error_code = ErrorCode.NOT_RESPONSE; // 未確定
                            break;
                    }
                }
                else
                {
                    if (this.timeout_timer.Enabled == true)
                    {
                        this.timeout_timer.Stop();
                    }
                    this.error_code = ErrorCode.NOT_SETCOMMAND; // コマンド送信失敗
                }

                if (this.error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    // A successful read sets DO and ends the loop; the version check follows.
                    this.process_type = ProcessType.DO;
                }
                else if (this.error_code == ErrorCode.GET_ERRORCODE)
                {
                    // 再試行
                }
                else if (this.error_code == ErrorCode.TIMEOUT)
                {
                    // 再試行
                }
                else if (this.error_code == ErrorCode.DISCONNECT)
                {
                    // 再接続試行開始！
                    for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                    {
                        this.initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                        Thread.Sleep(WAIT_TIME);

                        if (this.okNetWork == true)
                        {
                            break;
                        }
                    }

                    // 再接続試行終了！

                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }
                else if (this.error_code == ErrorCode.NOT_RESPONSE)
                {
                    // 通信オブジェクトの遮断
                    this.shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);

                    // 再接続試行開始！
                    for (int j = 0; j < this.CONNECT_TRIALNUM; j++)
                    {
                        this.initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                        Thread.Sleep(WAIT_TIME);

                        if (this.okNetWork == true)
                        {
                            break;
                        }
                    }

                    // 再接続試行終了！

                    if (this.okNetWork == false)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }
                else if (this.error_code == ErrorCode.NULL)
                {
                    this.process_type = ProcessType.CLOSE;
                    return false;
                }
                else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    this.process_type = ProcessType.TOP;
                    return false;
                }
                else
                {
                    this.process_type = ProcessType.CLOSE;
                    return false;
                }
            }

            // Any read loop that did not end in SUCCESS returns false with TOP here, including one
            // whose last attempt ended in a successful reconnect.
            if (this.error_code != ErrorCode.SUCCESS)
            {
                this.process_type = ProcessType.TOP;
                return false;
            }

            int tempVER;
            int maxVER = 0x100310;
            bool data_flag;
            // The first three bytes form a 24-bit number with the high byte first. For example, 10
            // 03 0F gives 0x10030F, which is below maxVER (0x100310), so the stamp is written.
            tempVER = (int)(getData[0] * 0x10000 + getData[1] * 0x100 + getData[2]);
            if (tempVER < maxVER)
            {
                data_flag = true;
            }
            else if (tempVER > maxVER)
            {
                data_flag = false;
            }
            else
            {
                // When the first three bytes equal 10 03 10, byte 3 decides: 00 leads to a write,
                // while 01 or more means nothing is written and the method returns true.
                if (getData[3] < 0x01)
                {
                    data_flag = true;
                }
                else
                {
                    data_flag = false;
                }
            }

            // Only the first four bytes change, and the rest of the read block is written back
            // unchanged.
            if (data_flag == true)
            {
                getData[0] = 0x10;
                getData[1] = 0x03;
                getData[2] = 0x10;
                getData[3] = 0x01;

                // The write follows the same handshake as the block writers: command,
                // LONG_Receiving_ACK, data, then LONG_Received_Over_ACK. It runs for a single
                // round with no readback.
                rcv_status = -1; // 初期化
                for (int i = 0; i < TRIALNUM; i++)
                {
                    // TCP/IP受信タイマスタート
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);

                    // Sends the write command with the same number used for the read.
                    check_flag = this.setSE1(cmd); // コマンド送信

                    if (check_flag == true)
                    {
                        while (true)
                        {
                            Thread.Sleep(10);
                            if (rcv_flag == false) { break; }
                        }

                        // TCP/IP受信タイマストップ
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }

                        Thread.Sleep(300);

                        // As in the block writers, only status 1 carrying LONG_Receiving_ACK
                        // allows the data to be sent, and status 0 ends the method with CLOSE.
                        switch (rcv_status)
                        {
                            case 0:
                                error_code = ErrorCode.NULL;
                                break;

                            case 1:
                                if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                {
                                    // TCP/IP受信タイマスタート
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);

                                    // Sends the patched block: the four stamp bytes followed by
                                    // the remaining 252 bytes as read.
                                    this.setData(getData, 256); // データを設定する

                                    while (true)
                                    {
                                        Thread.Sleep(10);
                                        if (rcv_flag == false) { break; }
                                    }

                                    // TCP/IP受信タイマストップ
                                    if (timeout_timer.Enabled == true)
                                    {
                                        timeout_timer.Stop();
                                    }

                                    // Only LONG_Received_Over_ACK after the data counts as
                                    // SUCCESS; the other statuses map as for the command reply.
                                    switch (rcv_status)
                                    {
                                        case 0:
                                            error_code = ErrorCode.NULL;
                                            break;

                                        case 1:
                                            // Only LONG_Received_Over_ACK after the data counts as
                                            // success. LONG_Receiving_ACK causes another full
                                            // attempt.
                                            if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0)
                                            {
                                                error_code = ErrorCode.SUCCESS;
                                            }
                                            else
                                            {
                                                error_code = ErrorCode.GET_ERRORCODE;
                                            }
                                            break;

                                        case 2:
                                            error_code = ErrorCode.TIMEOUT; // タイムアウト
                                            break;

                                        case 3:
                                            error_code = ErrorCode.DISCONNECT; // 切断
                                            break;

                                        default:
                                            error_code = ErrorCode.NOT_RESPONSE; // 未確定
                                            break;
                                    }
                                }
                                else
                                {
                                    error_code = ErrorCode.GET_ERRORCODE; // Paramエラー受信
                                }
                                break;

                            case 2:
                                error_code = ErrorCode.TIMEOUT; // タイムアウト
                                break;

                            case 3:
                                error_code = ErrorCode.DISCONNECT; // 切断
                                break;

                            default:
                                error_code = ErrorCode.NOT_RESPONSE; // 未確定
                                break;
                        }
                    }
                    else
                    {
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }

                        error_code = ErrorCode.NOT_SETCOMMAND; // コマンド送信失敗
                    }

                    // Handles outcomes as in the block writer: SUCCESS ends the loop,
                    // GET_ERRORCODE and TIMEOUT give up with TOP on the last attempt, and
                    // reconnect failures give RE_BOOT.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // 失敗回数が上限
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        // 失敗回数が上限
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // 再接続試行開始！
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                            Thread.Sleep(WAIT_TIME);

                            if (okNetWork == true)
                            {
                                break;
                            }
                        }

                        // 再接続試行終了！

                        if (okNetWork == false)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // 通信オブジェクトの遮断
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);

                        // 再接続試行開始！
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                            Thread.Sleep(WAIT_TIME);

                            if (okNetWork == true)
                            {
                                break;
                            }
                        }

                        // 再接続試行終了！

                        if (okNetWork == false)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        // NULL, NOT_SETCOMMAND and unknown codes end the write with false and no
                        // retry.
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
            // Returns true both when the stored value was already at or above the stamp and when
            // the stamp write ended in SUCCESS.
            return true;
        }

        #endregion

        #region 各色ごとにL2_OUTPUT_IPをSPI-ROMに書き込む

        /// <summary>
        /// Writes block number offset of the L2 output table for one colour and profile. It uses
        /// the same command, data, retry and readback rules as the L2 profile writer, but packs two
        /// bytes per entry and uses other command bases.
        /// </summary>
        public bool writeEachL2IPToSPIROM(int color, ushort offset, bool check, byte profile_type)
        {
            // The condition is true when the type is ZEUS_Z1, NX9, NX7 or NX5; those types go to
            // writeEachL2IPToSPIROM_ZEUS with the same arguments, and its result is returned. The
            // type is read from Program.mainCtrl, not from this instance.
            if (!(Program.mainCtrl.PJ_Type != AppControl.ProjectorType.ZEUS_Z1 && Program.mainCtrl.PJ_Type != AppControl.ProjectorType.NX9 && Program.mainCtrl.PJ_Type != AppControl.ProjectorType.NX7) || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
            {
                return writeEachL2IPToSPIROM_ZEUS(color, offset, check, profile_type);
            }

            bool check_flag;
            ushort cmd;
            ushort cmd2;
            ushort cmd3;

            // With two bytes per entry, the 256-byte block holds 128 entries, so offset n covers
            // entries n*128 to n*128+127.
            byte[] data = new byte[256]; // 書き込むデータ

            int max_len = 256;
            // Holds the current 16-bit entry, from which the high or low byte is taken depending
            // on whether i is even or odd.
            ushort data_16;
            bool data_flag = true;

            // cmd, cmd2 and cmd3 are the red, green and blue bases for the profile. Profiles 0 and
            // 1 and any unknown value share one set.
            switch (profile_type)
            {
                case (byte)0: // Default
                    cmd = 10288;
                    cmd2 = 10320;
                    cmd3 = 10352;
                    break;

                case (byte)1: // Std
                    cmd = 10288;
                    cmd2 = 10320;
                    cmd3 = 10352;
                    break;

                case (byte)2: // Bright
                    cmd = 10384;
                    cmd2 = 10416;
                    cmd3 = 10448;
                    break;

                case (byte)3: // Vivid
                    cmd = 10480;
                    cmd2 = 10512;
                    cmd3 = 10544;
                    break;

                case (byte)4: // LT
                    cmd = 10576;
                    cmd2 = 10608;
                    cmd3 = 10640;
                    break;

                case (byte)5: // Natural
                    cmd = 10672;
                    cmd2 = 10704;
                    cmd3 = 10736;
                    break;

                case (byte)6: // Cinema
                    cmd = 10768;
                    cmd2 = 10800;
                    cmd3 = 10832;
                    break;

                default:
                    cmd = 10288;
                    cmd2 = 10320;
                    cmd3 = 10352;
                    break;
            }

            // Each entry is read twice: at an even i for its high byte and at the next odd i for
            // its low byte. The index is (offset*256 + i)/2, so offset 1 and i 5 give the low byte
            // of entry 130.
            for (int i = 0; i < max_len; i++)
            {
                switch (color)
                {
                    // RED
                    case 0:
                        // The index is not checked against a table length here, so each colour
                        // table must hold at least offset*128 + 128 entries for the chosen offset.
                        data_16 = (ushort)l2ipRed[(offset * 256 + i) / 2];
                        break;

                    // GREEN
                    case 1:
                        data_16 = (ushort)l2ipGreen[(offset * 256 + i) / 2];
                        break;

                    // BLUE
                    case 2:
                        data_16 = (ushort)l2ipBlue[(offset * 256 + i) / 2];
                        break;

                    default:
                        // An unknown colour packs zeros, so the whole block is zeros.
                        data_16 = 0;
                        break;
                }

                // The high byte comes first: entry 0x1234 puts 0x12 at the even position and 0x34
                // at the odd one.
                if (i % 2 == 0)
                {
                    data[i] = (byte)((data_16 & 0xFF00) >> 8);
                }
                else
                {
                    data[i] = (byte)(data_16 & 0x00FF);
                }
            }

            // The command is the colour's base plus the offset. For example, profile 4, blue and
            // offset 3 give 10640 + 3 = 10643. An unknown colour sends command 0.
            switch (color)
            {
                // RED
                case 0:
                    cmd = (ushort)(cmd + offset);
                    break;

                // GREEN
                case 1:
                    cmd = (ushort)(cmd2 + offset);
                    break;

                // BLUE
                case 2:
                    cmd = (ushort)(cmd3 + offset);
                    break;

                default:
                    cmd = 0;
                    break;
            }

            // Allows up to three write rounds; the loop stops after the first round when check is
            // false or when the readback matches.
            for (int k = 0; k < 3; k++)
            {
                // rcv_status is reset once per round, not per attempt.
                rcv_status = -1; // 初期化
                for (int i = 0; i < this.TRIALNUM; i++)
                {
                    // TCP/IP受信タイマスタート
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);

                    // setSE1 sends the write command for this block. A send failure returns false
                    // with TOP and is not retried.
                    check_flag = this.setSE1(cmd); // コマンド送信

                    if (check_flag == true)
                    {
                        // Polls every 10 ms until rcv_flag reads false; the wait depends on the
                        // flag being cleared outside this method.
                        while (true)
                        {
                            Thread.Sleep(10);
                            if (rcv_flag == false) { break; }
                        }

                        // TCP/IP受信タイマストップ
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }

                        // Waits a further 300 ms before the reply status is read.
                        Thread.Sleep(300);

                        // Status 0 becomes NULL and ends the method with CLOSE; only status 1 with
                        // LONG_Receiving_ACK leads on to the data.
                        switch (rcv_status)
                        {
                            case 0:
                                this.error_code = ErrorCode.NULL;
                                break;

                            case 1:
                                // LONG_Receiving_ACK lets the block follow. Any other code is a
                                // rejection and retried up to TRIALNUM times.
                                if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                {
                                    // TCP/IP受信タイマスタート
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);

                                    // Sends the 256 packed bytes after the command has been
                                    // accepted.
                                    this.setData(data, 256); // データを設定する

                                    while (true)
                                    {
                                        Thread.Sleep(10);
                                        if (rcv_flag == false) { break; }
                                    }

                                    // TCP/IP受信タイマストップ
                                    if (timeout_timer.Enabled == true)
                                    {
                                        timeout_timer.Stop();
                                    }

                                    // The reply to the data decides the attempt; statuses other
                                    // than 1 map as for the command reply.
                                    switch (rcv_status)
                                    {
                                        case 0:
                                            this.error_code = ErrorCode.NULL;
                                            break;

                                        case 1:
                                            // Only LONG_Received_Over_ACK after the data is
                                            // success. LONG_Receiving_ACK triggers another attempt.
                                            if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0)
                                            {
                                                error_code = ErrorCode.SUCCESS;
                                            }
                                            else
                                            {
                                                error_code = ErrorCode.GET_ERRORCODE;
                                            }
                                            break;

                                        case 2:
                                            error_code = ErrorCode.TIMEOUT; // タイムアウト
                                            break;

                                        case 3:
                                            error_code = ErrorCode.DISCONNECT; // 切断
                                            break;

                                        default:
                                            error_code = ErrorCode.NOT_RESPONSE; // 未確定
                                            break;
                                    }
                                }
                                else
                                {
                                    error_code = ErrorCode.GET_ERRORCODE; // Paramエラー受信
                                }
                                break;

                            case 2:
                                error_code = ErrorCode.TIMEOUT; // タイムアウト
                                break;

                            case 3:
                                error_code = ErrorCode.DISCONNECT; // 切断
                                break;

                            default:
                                error_code = ErrorCode.NOT_RESPONSE; // 未確定
                                break;
                        }
                    }
                    else
                    {
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }

                        // NOT_SETCOMMAND ends the method with TOP in the handling below.
                        error_code = ErrorCode.NOT_SETCOMMAND; // コマンド送信失敗
                    }

                    // Outcome handling matches the L2 profile writer: retry GET_ERRORCODE and
                    // TIMEOUT until the last attempt, reconnect on DISCONNECT and NOT_RESPONSE,
                    // and return at once on the rest.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        // Ends the attempts after a successful write so the optional readback can
                        // run.
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // 失敗回数が上限
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        // 失敗回数が上限
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // 再接続試行開始！
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            // Tries up to CONNECT_TRIALNUM reconnects; if none sets okNetWork, the
                            // method returns false with RE_BOOT.
                            initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                            Thread.Sleep(WAIT_TIME);

                            if (okNetWork == true)
                            {
                                break;
                            }
                        }

                        // 再接続試行終了！

                        if (okNetWork == false)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // 通信オブジェクトの遮断
                        shutDownNetwork();
                        // The connection is shut down and given WAIT_TIME before reconnecting.
                        Thread.Sleep(WAIT_TIME);

                        // 再接続試行開始！
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                            Thread.Sleep(WAIT_TIME);

                            if (okNetWork == true)
                            {
                                break;
                            }
                        }

                        // 再接続試行終了！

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
                        process_type = ProcessType.TOP;
                        return false;
                    }
                    else
                    {
                        process_type = ProcessType.CLOSE;
                        return false;
                    }
                }

                // Reads the block back with getSE1 using the same command and compares it with
                // data.
                if (check == true)
                {
                    // Starts as a mismatch, so failing every read attempt leads to another write
                    // round.
                    data_flag = false;
                    rcv_status = -1; // 初期化
                    for (int i = 0; i < TRIALNUM; i++)
                    {
                        // TCP/IP受信タイマスタート
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);

                        check_flag = this.getSE1(cmd); // コマンド送信

                        if (check_flag == true)
                        {
                            while (true)
                            {
                                Thread.Sleep(10);
                                if (rcv_flag == false) { break; }
                            }

                            // TCP/IP受信タイマストップ
                            if (timeout_timer.Enabled == true)
                            {
                                timeout_timer.Stop();
                            }

                            Thread.Sleep(300);

                            switch (rcv_status)
                            {
                                case 0:
                                    // Copies rcvLength bytes out of the shared rcvData before the
                                    // next exchange can replace them.
                                    byte[] data_b = new byte[rcvLength];
                                    for (int j = 0; j < rcvLength; j++)
                                    {
                                        data_b[j] = rcvData[j];
                                    }

                                    // Only a reply of exactly 256 bytes is compared; any other
                                    // length leaves data_flag false.
                                    if (rcvLength == 256)
                                    {
                                        data_flag = true;
                                        for (int j = 0; j < 256; j++)
                                        {
                                            // The non-short-circuit & still checks every byte, but
                                            // a single differing byte keeps data_flag false to the
                                            // end.
                                            if (data_b[j] == data[j] & data_flag == true)
                                            {
                                                data_flag = true;
                                            }
                                            else
                                            {
                                                data_flag = false;
                                            }
                                        }
                                    }
                                    // The read succeeded; whether the data matched is recorded
                                    // only in data_flag.
                                    this.error_code = ErrorCode.SUCCESS;
                                    break;

                                case 1:
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;

                                case 2:
                                    error_code = ErrorCode.TIMEOUT; // タイムアウト
                                    break;

                                case 3:
                                    error_code = ErrorCode.DISCONNECT; // 切断
                                    break;

                                default:
                                    error_code = ErrorCode.NOT_RESPONSE; // 未確定
                                    break;
                            }
                        }
                        else
                        {
                            if (timeout_timer.Enabled == true)
                            {
                                timeout_timer.Stop();
                            }
                            error_code = ErrorCode.NOT_SETCOMMAND; // コマンド送信失敗
                        }

                        // GET_ERRORCODE and TIMEOUT are retried without returning, so running out
                        // of read attempts counts as a mismatch rather than an error.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            i = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // 再試行
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            // 再試行
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {
                            // 再接続試行開始！
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                                Thread.Sleep(WAIT_TIME);

                                if (okNetWork == true)
                                {
                                    break;
                                }
                            }

                            // 再接続試行終了！

                            if (okNetWork == false)
                            {
                                // A failed reconnect during readback ends with RE_BOOT, as in the
                                // write loop.
                                process_type = ProcessType.RE_BOOT;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // 通信オブジェクトの遮断
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);

                            // 再接続試行開始！
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible); // 通信オブジェクトの初期化
                                Thread.Sleep(WAIT_TIME);

                                if (okNetWork == true)
                                {
                                    break;
                                }
                            }

                            // 再接続試行終了！

                            if (okNetWork == false)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.NULL)
                        {
                            // NULL, NOT_SETCOMMAND and unknown codes end the readback with false.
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
                else
                {
                    // Without check no readback is done, and the round counts as matched.
                    data_flag = true;
                }

                // A match, or the absence of check, ends the rounds; otherwise the same block is
                // written again.
                if (data_flag == true)
                {
                    break;
                }
            }

            // False only after three rounds whose readback did not match; process_type is then
            // still DO from the last successful exchange.
            return data_flag;
        }

        #endregion
    }
}
