/*
 * Writes one 256-byte block of a colour's P1 table (p1Red, p1Green or p1Blue) to the projector's
 * SPI ROM and, when asked, reads it back to confirm it. importEachP1ToSPIROM chooses a routine by
 * Program.mainCtrl.PJ_Type. The ZEUS routine and the fallback path run the same steps: map num to
 * three base addresses, pack 128 words big-endian into a byte buffer, send the address with setSE1
 * and then the buffer with setData, and optionally read it back with getSE1 and compare. Each
 * exchange starts timeout_timer and waits for the shared rcv_flag to read false. It then reads
 * rcv_status, returnCode, rcvData and rcvLength, which these methods only read apart from
 * resetting rcv_status. Results go out through error_code and process_type as well as the return
 * value, and lost connections are rebuilt with initNetwork before retrying.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using System.Timers;
using System.Threading;
using FileIO_Library;
using Network_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        //------------ PROM用CSB転送
        //指定色のCSBをE2PRMに転送する。引数は 0:RED 1:GREEN 2:BLUE
        //転送完了まで待つ
        public bool importEachP1ToSPIROM(int color, ushort offset, bool check, byte num)
        {
            // Projector families are checked in order. NX9, NX7, NX5 and ZEUS_Z1 pass all four
            // arguments unchanged to importEachP1ToSPIROM_ZEUS, and its result becomes this
            // method's result.
            if ((Program.mainCtrl.PJ_Type == ProjectorType.NX9) || (Program.mainCtrl.PJ_Type == ProjectorType.NX7) || (Program.mainCtrl.PJ_Type == ProjectorType.NX5) || (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1))
            {
                return importEachP1ToSPIROM_ZEUS(color, offset, check, num);
            }
            else if ((Program.mainCtrl.PJ_Type == ProjectorType.ZH) || (Program.mainCtrl.PJ_Type == ProjectorType.ZM) || (Program.mainCtrl.PJ_Type == ProjectorType.ZL) || (Program.mainCtrl.PJ_Type == ProjectorType.ZP))
            {
                // ZH, ZM, ZL and ZP use importEachP1ToSPIROM_LEO3 instead. Any other PJ_Type falls
                // through to the inline sequence below, which performs the same steps as
                // importEachP1ToSPIROM_ZEUS.
                return importEachP1ToSPIROM_LEO3(color, offset, check, num);
            }
            else
            {
                // ad is the SPI ROM address sent to setSE1 and getSE1. g, g_ and g__ are the base
                // addresses for colours 0, 1 and 2 of the selected slot.
                ushort ad;
                ushort g;
                ushort g_;
                ushort g__;

                // data holds one 256-byte block built from 128 sixteen-bit table entries.
                // dataLength is also the byte count passed to setData.
                byte[] data = new byte[256];
                int dataLength = 256;

                ushort tb;
                byte num_;
                // num is 1-based. num 0 returns false at once without setting error_code or
                // process_type, so callers see whatever those fields held before.
                if (num > 0)
                {
                    num_ = (byte)(num - 1);
                }
                else
                {
                    return false;
                }
                // cmp carries the read-back result out of each round. It stays true when check is
                // false.
                bool cmp = true;

                // num_ 0 to 15 (num 1 to 16) picks three bases 0x20 apart, and each slot starts
                // 0x60 after the previous one. For example, num 2 gives 0x2d30, 0x2d50 and 0x2d70.
                switch (num_)
                {
                    case 0:
                        g = 0x2cd0;
                        g_ = 0x2cf0;
                        g__ = 0x2d10;
                        break;
                    case 1:
                        g = 0x2d30;
                        g_ = 0x2d50;
                        g__ = 0x2d70;
                        break;
                    case 2:
                        g = 0x2d90;
                        g_ = 0x2db0;
                        g__ = 0x2dd0;
                        break;
                    case 3:
                        g = 0x2df0;
                        g_ = 0x2e10;
                        g__ = 0x2e30;
                        break;
                    case 4:
                        g = 0x2e50;
                        g_ = 0x2e70;
                        g__ = 0x2e90;
                        break;
                    case 5:
                        g = 0x2eb0;
                        g_ = 0x2ed0;
                        g__ = 0x2ef0;
                        break;
                    case 6:
                        g = 0x2f10;
                        g_ = 0x2f30;
                        g__ = 0x2f50;
                        break;
                    case 7:
                        g = 0x2f70;
                        g_ = 0x2f90;
                        g__ = 0x2fb0;
                        break;
                    case 8:
                        g = 0x2fd0;
                        g_ = 0x2ff0;
                        g__ = 0x3010;
                        break;
                    case 9:
                        g = 0x3030;
                        g_ = 0x3050;
                        g__ = 0x3070;
                        break;
                    case 10:
                        g = 0x3090;
                        g_ = 0x30b0;
                        g__ = 0x30d0;
                        break;
                    case 11:
                        g = 0x30f0;
                        g_ = 0x3110;
                        g__ = 0x3130;
                        break;
                    case 12:
                        g = 0x3150;
                        g_ = 0x3170;
                        g__ = 0x3190;
                        break;
                    case 13:
                        g = 0x31b0;
                        g_ = 0x31d0;
                        g__ = 0x31f0;
                        break;
                    case 14:
                        g = 0x3210;
                        g_ = 0x3230;
                        g__ = 0x3250;
                        break;
                    case 15:
                        g = 0x3270;
                        g_ = 0x3290;
                        g__ = 0x32b0;
                        break;
                    // num 17 or more lands here with every base at 0, and the check below turns
                    // that into NOT_SETCOMMAND.
                    default:
                        g = 0;
                        g_ = 0;
                        g__ = 0;
                        break;
                }
                // Only the default case leaves a zero base, so this rejects an out-of-range slot
                // before any byte is packed or sent. process_type is left unchanged.
                if ((g == 0) || (g_ == 0) || (g__ == 0))
                {
                    error_code = ErrorCode.NOT_SETCOMMAND;
                    return false;
                }


                // Block offset covers table entries offset*128 through offset*128+127, because i/2
                // picks the entry and bytes i and i+1 share one word. With offset 2, bytes 0 and 1
                // both come from entry 512/2 = 513/2 = 256. offset*256 is computed as int, so it
                // cannot wrap for any ushort offset.
                for (int i = 0; i < dataLength; i++)
                {
                    switch (color)
                    {
                        case 0:
                            tb = p1Red[(offset * 256 + i) / 2];
                            break;
                        case 1:
                            tb = p1Green[(offset * 256 + i) / 2];
                            break;
                        case 2:
                            tb = p1Blue[(offset * 256 + i) / 2];
                            break;
                        // Any colour other than 0, 1 or 2 packs zeros into the whole block.
                        default:
                            tb = 0;
                            break;
                    }
                    // Even positions take the high byte and odd positions the low byte, so each
                    // word goes out big-endian: 0x12AB becomes 0x12 then 0xAB.
                    if ((i % 2) == 0)
                    {
                        data[i] = (byte)((tb & 0xff00) >> 8);
                    }
                    else
                    {
                        data[i] = (byte)(tb & 0x00ff);
                    }
                }

                // The address advances by one per block. Colour 1 with num 1 and offset 3 gives
                // 0x2cf0 + 3 = 0x2cf3. An unknown colour gives address 0 rather than an error.
                switch (color)
                {
                    case 0:
                        ad = (ushort)(g + offset);
                        break;
                    case 1:
                        ad = (ushort)(g_ + offset);
                        break;
                    case 2:
                        ad = (ushort)(g__ + offset);
                        break;
                    default:
                        ad = 0;
                        break;
                }

                // Up to three rounds of write plus optional read-back. Any communication failure
                // inside a round ends the method, and another round runs only when the read-back
                // did not match.
                for (int i = 0; i < 3; i++)
                {
                    // rcv_status is reset once per round, before the attempts rather than before
                    // each one.
                    rcv_status = -1;
                    // Write attempts: at most TRIALNUM tries to send the address and then the
                    // block.
                    for (int j = 0; j < TRIALNUM; j++)
                    {
                        // The timer starts before the command goes out. Below it is stopped only
                        // if it is still enabled.
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);
                        //指令送信
                        //E2PROMにデータを転送する

                        bool ok;
                        // setSE1 sends the target address. A false return means the command could
                        // not be issued, which ends the method through NOT_SETCOMMAND below.
                        ok = setSE1(ad);
                        if (ok)
                        {
                            // Busy-waits in SN_NUM steps until rcv_flag reads false. These methods
                            // never write rcv_flag, and the loop has no other exit.
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (!rcv_flag) break;
                            }
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }

                            // A fixed 300 ms pause follows the reply before rcv_status is read.
                            Thread.Sleep(300);

                            // For the address command, rcv_status 1 is the reply carrying
                            // returnCode. 0 becomes NULL, which closes the process below; 2 is a
                            // timeout, 3 is a disconnect, and anything else, including the initial
                            // -1, counts as no response.
                            switch (rcv_status)
                            {
                                case 0:
                                    error_code = ErrorCode.NULL;
                                    break;
                                case 1:
                                    // Any of the three acknowledgements lets the block follow. Any
                                    // other returnCode becomes GET_ERRORCODE and the block is not
                                    // sent.
                                    if ((returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK) || (returnCode == CmdProc.ErrorParam.Normal_OK) || (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK))
                                    {
                                        if (returnCode == CmdProc.ErrorParam.Normal_OK)
                                        {
                                        }
                                        //指令送信

                                        timeout_timer.Start();
                                        Thread.Sleep(WAIT_TIME_CMP);
                                        // The 256 packed bytes go out after their own
                                        // WAIT_TIME_CMP delay, with the timer restarted for this
                                        // second exchange. Only rcv_status afterwards decides the
                                        // outcome.
                                        setData(data, dataLength);

                                        while (true)
                                        {
                                            Thread.Sleep(SN_NUM);
                                            if(!rcv_flag) break;
                                        }

                                        if (timeout_timer.Enabled)
                                        {
                                            timeout_timer.Stop();
                                        }

                                        // rcv_status now reflects the reply to the data block. It
                                        // maps to the same codes as for the address command, with
                                        // no 300 ms pause first.
                                        switch (rcv_status)
                                        {
                                            case 0:
                                                error_code = ErrorCode.NULL;
                                                break;
                                            case 1:
                                                // After the data goes out, only Normal_OK or
                                                // LONG_Received_Over_ACK counts as success.
                                                // LONG_Receiving_ACK, which was accepted before the
                                                // data, becomes GET_ERRORCODE at this point.
                                                if ((returnCode == CmdProc.ErrorParam.Normal_OK) || (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK))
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
                                        // The address command was answered with a code other than
                                        // the three acknowledgements.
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
                            // When setSE1 fails, the timer started for this attempt is stopped
                            // before NOT_SETCOMMAND is recorded.
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }

                        // Setting j to TRIALNUM makes the loop condition false after the
                        // increment, so no further write attempt runs. process_type DO marks the
                        // write as done.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            j = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // A rejected command or data block is retried. Only the last of
                            // TRIALNUM failures gives up, with process_type TOP.
                            if (j == TRIALNUM - 1)
                            {
                                //DO処理不成功　→　ループを抜けて終了
                                process_type = ProcessType.TOP;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            // Timeouts are retried under the same rule.
                            if (j == TRIALNUM - 1)
                            {
                                //DO処理不成功　→　ループを抜けて終了
                                process_type = ProcessType.TOP;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {
                            // On disconnect, the connection is rebuilt in Compatible mode up to
                            // CONNECT_TRIALNUM times, WAIT_TIME apart, stopping as soon as
                            // okNetWork is true. The next attempt then resends from the address
                            // command.
                            for (int k = 0; k < CONNECT_TRIALNUM; k++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
                                System.Threading.Thread.Sleep(WAIT_TIME);
                                if (okNetWork)
                                    break;
                            }
                            // If no reconnect succeeded, RE_BOOT tells the caller a restart is
                            // needed.
                            if (!okNetWork)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // With no response at all, the old connection is shut down first and
                            // the code waits WAIT_TIME before the same reconnect loop.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int k = 0; k < CONNECT_TRIALNUM; k++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
                                System.Threading.Thread.Sleep(WAIT_TIME);
                                if (okNetWork)
                                    break;
                            }
                            if (!okNetWork)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.NULL)
                        {
                            // rcv_status 0 from either write step leads here and stops everything
                            // with CLOSE.
                            process_type = ProcessType.CLOSE;
                            return false;
                        }
                        else if (error_code == ErrorCode.NOT_SETCOMMAND)
                        {
                            // setSE1 refused the command, so the method gives up with TOP.
                            process_type = ProcessType.TOP;
                            return false;
                        }
                        else
                        {
                            // Any other code also closes.
                            process_type = ProcessType.CLOSE;
                            return false;
                        }
                    }
                    // A successful reconnect on the last attempt leaves error_code as DISCONNECT
                    // or NOT_RESPONSE after the loop runs out. This check turns that case into TOP
                    // and false.
                    if (error_code != ErrorCode.SUCCESS)
                    {
                        process_type = ProcessType.TOP;
                        return false;
                    }
                    // The read-back runs only when check is true. Otherwise the round counts as
                    // matched.
                    if (check)
                    {
                        //GET
                        cmp = true;
                        // Read-back attempts use their own TRIALNUM budget and a fresh rcv_status.
                        rcv_status = -1;
                        for (int j = 0; j < TRIALNUM; j++)
                        {
                            timeout_timer.Start();
                            Thread.Sleep(WAIT_TIME_CMP);
                            //指令受信
                            //E2PROMからデータを受信する

                            bool ok;
                            // getSE1 requests the block at the same address that was just written.
                            ok = getSE1(ad);
                            if (ok)
                            {
                                while (true)
                                {
                                    Thread.Sleep(SN_NUM);
                                    if (!rcv_flag) break;
                                }
                                if (timeout_timer.Enabled)
                                {
                                    timeout_timer.Stop();
                                }

                                Thread.Sleep(300);

                                // For the read request the meanings shift: rcv_status 0 means data
                                // arrived in rcvData and rcvLength, and 1 means the projector
                                // answered with an error code.
                                switch (rcv_status)
                                {
                                    case 0:
                                        // Exactly rcvLength bytes are copied out of the shared
                                        // receive buffer before comparing. An empty reply gives an
                                        // empty array.
                                        byte[] data_r = new byte[rcvLength];
                                        for (int k = 0; k < rcvLength; k++)
                                        {
                                            data_r[k] = rcvData[k];
                                        }
                                        // Bytes are compared only when exactly 256 came back. Any
                                        // other length makes cmp false, so the block is written
                                        // again.
                                        if (rcvLength != 256) cmp = false;
                                        if (rcvLength == 256)
                                        {
                                            // データ比較
                                            for (int ii = 0; ii < 256; ii++)
                                            {
                                                // Once a byte differs, cmp stays false for the rest
                                                // of the loop, so it ends true only when all 256
                                                // bytes match.
                                                if ((data_r[ii] == data[ii]) && (cmp == true))
                                                {
                                                    cmp = true;
                                                }
                                                else
                                                {
                                                    cmp = false;
                                                }
                                            }
                                        }

                                        // The read counts as SUCCESS whether or not the bytes
                                        // matched. The match result lives only in cmp.
                                        error_code = ErrorCode.SUCCESS;
                                        break;
                                    case 1:
                                        //処理　エラーコード
                                        error_code = ErrorCode.GET_ERRORCODE;
                                        break;
                                    case 2:
                                        error_code = ErrorCode.TIMEOUT;
                                        break;
                                    case 3:
                                        error_code = ErrorCode.DISCONNECT;
                                        break;
                                    default:
                                        // Network Error　→　接続の再確立　→　再送処理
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

                            // A completed read ends the read-back attempts. An error code or
                            // timeout simply tries again with no early return on the last try,
                            // unlike the write attempts.
                            if (error_code == ErrorCode.SUCCESS)
                            {
                                j = TRIALNUM;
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
                                // Disconnect handling matches the write phase: reconnect up to
                                // CONNECT_TRIALNUM times, or give up with RE_BOOT.
                                for (int k = 0; k < CONNECT_TRIALNUM; k++)
                                {
                                    initNetwork(CmdProc.CommandMode.Compatible);
                                    System.Threading.Thread.Sleep(WAIT_TIME);
                                    if (okNetWork)
                                        break;
                                }
                                if (!okNetWork)
                                {
                                    process_type = ProcessType.RE_BOOT;
                                    return false;
                                }
                            }
                            else if (error_code == ErrorCode.NOT_RESPONSE)
                            {
                                // No response: shut the network down, wait, then run the same
                                // reconnect loop.
                                shutDownNetwork();
                                Thread.Sleep(WAIT_TIME);
                                for (int k = 0; k < CONNECT_TRIALNUM; k++)
                                {
                                    initNetwork(CmdProc.CommandMode.Compatible);
                                    System.Threading.Thread.Sleep(WAIT_TIME);
                                    if (okNetWork)
                                        break;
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
                                // A read request that could not be issued ends with TOP.
                                process_type = ProcessType.TOP;
                                return false;
                            }
                            else
                            {
                                process_type = ProcessType.CLOSE;
                                return false;
                            }
                        }
                        // Read-back attempts that never completed a read end here with TOP. This
                        // covers an error code, a timeout, or a reconnect on the last try.
                        if (error_code != ErrorCode.SUCCESS)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else
                    {
                        // Without read-back the write alone counts as success, so the first round
                        // returns true.
                        cmp = true;
                    }

                    // A matching read-back ends the rounds. A mismatch writes and reads the same
                    // block again.
                    if (cmp)
                    {
                        break;
                    }
                }
                // After three mismatching rounds this returns false while error_code is SUCCESS
                // and process_type is DO. That is how a content mismatch differs from a
                // communication failure, which sets another code.
                return cmp;
            }
        }



        /// <summary>
        /// ZEUS、NewLine.
        /// </summary>
        public bool importEachP1ToSPIROM_ZEUS(int color, ushort offset, bool check, byte num)
        {
            // These play the same roles as in the fallback of importEachP1ToSPIROM: ad is the
            // target address, and g, g_ and g__ are the per-colour bases of one slot.
            ushort ad;
            ushort g;
            ushort g_;
            ushort g__;

            // Each call moves only one 256-byte block, chosen by offset.
            byte[] data = new byte[256];
            int dataLength = 256;

            ushort tb;
            byte num_;
            // num 0 fails here before anything is sent. Unlike an out-of-range num, it leaves
            // error_code untouched.
            if (num > 0)
            {
                num_ = (byte)(num - 1);
            }
            else
            {
                return false;
            }
            bool cmp = true;

            // Each slot's bases are 0x20 apart. num 16 (num_ 15) gives 0x3270, 0x3290 and 0x32b0,
            // the last entries in the switch.
            switch (num_)
            {
                case 0:
                    g = 0x2cd0;
                    g_ = 0x2cf0;
                    g__ = 0x2d10;
                    break;
                case 1:
                    g = 0x2d30;
                    g_ = 0x2d50;
                    g__ = 0x2d70;
                    break;
                case 2:
                    g = 0x2d90;
                    g_ = 0x2db0;
                    g__ = 0x2dd0;
                    break;
                case 3:
                    g = 0x2df0;
                    g_ = 0x2e10;
                    g__ = 0x2e30;
                    break;
                case 4:
                    g = 0x2e50;
                    g_ = 0x2e70;
                    g__ = 0x2e90;
                    break;
                case 5:
                    g = 0x2eb0;
                    g_ = 0x2ed0;
                    g__ = 0x2ef0;
                    break;
                case 6:
                    g = 0x2f10;
                    g_ = 0x2f30;
                    g__ = 0x2f50;
                    break;
                case 7:
                    g = 0x2f70;
                    g_ = 0x2f90;
                    g__ = 0x2fb0;
                    break;
                case 8:
                    g = 0x2fd0;
                    g_ = 0x2ff0;
                    g__ = 0x3010;
                    break;
                case 9:
                    g = 0x3030;
                    g_ = 0x3050;
                    g__ = 0x3070;
                    break;
                case 10:
                    g = 0x3090;
                    g_ = 0x30b0;
                    g__ = 0x30d0;
                    break;
                case 11:
                    g = 0x30f0;
                    g_ = 0x3110;
                    g__ = 0x3130;
                    break;
                case 12:
                    g = 0x3150;
                    g_ = 0x3170;
                    g__ = 0x3190;
                    break;
                case 13:
                    g = 0x31b0;
                    g_ = 0x31d0;
                    g__ = 0x31f0;
                    break;
                case 14:
                    g = 0x3210;
                    g_ = 0x3230;
                    g__ = 0x3250;
                    break;
                case 15:
                    g = 0x3270;
                    g_ = 0x3290;
                    g__ = 0x32b0;
                    break;
                // num 17 or more reaches this default.
                default:
                    g = 0;
                    g_ = 0;
                    g__ = 0;
                    break;
            }
            // A zero base only comes from the default case. The method returns false with
            // NOT_SETCOMMAND and sends nothing.
            if ((g == 0) || (g_ == 0) || (g__ == 0))
            {
                error_code = ErrorCode.NOT_SETCOMMAND;
                return false;
            }


            // The entry index is (offset*256 + i)/2, computed in int, so offset 1 reads entries
            // 128 to 255 of the chosen colour table.
            for (int i = 0; i < dataLength; i++)
            {
                switch (color)
                {
                    case 0:
                        tb = p1Red[(offset * 256 + i) / 2];
                        break;
                    case 1:
                        tb = p1Green[(offset * 256 + i) / 2];
                        break;
                    case 2:
                        tb = p1Blue[(offset * 256 + i) / 2];
                        break;
                    // Colours outside 0 to 2 produce an all-zero block.
                    default:
                        tb = 0;
                        break;
                }
                // Byte pairs go high byte first: a word 0x0102 gives data[i] = 0x01 and data[i+1]
                // = 0x02.
                if ((i % 2) == 0)
                {
                    data[i] = (byte)((tb & 0xff00) >> 8);
                }
                else
                {
                    data[i] = (byte)(tb & 0x00ff);
                }
            }

            // Colour 2 with num 3 and offset 5 gives 0x2dd0 + 5 = 0x2dd5. Other colours give 0.
            switch (color)
            {
                case 0:
                    ad = (ushort)(g + offset);
                    break;
                case 1:
                    ad = (ushort)(g_ + offset);
                    break;
                case 2:
                    ad = (ushort)(g__ + offset);
                    break;
                default:
                    ad = 0;
                    break;
            }

            // At most three write rounds, repeated only while the read-back disagrees.
            for (int i = 0; i < 3; i++)
            {
                // Cleared once per round, before the attempts.
                rcv_status = -1;
                // Each attempt first sends the address and, only if that is acknowledged, the
                // data.
                for (int j = 0; j < TRIALNUM; j++)
                {
                    // The timer runs from before the address command until the reply wait below
                    // finishes.
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);
                    //指令送信
                    //E2PROMにデータを転送する

                    bool ok;
                    // Sends ad. False means no command went out.
                    ok = setSE1(ad);
                    if (ok)
                    {
                        // Polls every SN_NUM until rcv_flag reads false. Nothing else bounds this
                        // loop.
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (!rcv_flag) break;
                        }
                        if (timeout_timer.Enabled)
                        {
                            timeout_timer.Stop();
                        }

                        // Fixed 300 ms settle time before the status is read.
                        Thread.Sleep(300);

                        // In the reply to the address, 1 is the normal case and is checked further
                        // through returnCode.
                        switch (rcv_status)
                        {
                            case 0:
                                error_code = ErrorCode.NULL;
                                break;
                            case 1:
                                // LONG_Receiving_ACK is accepted here as permission to send the
                                // block, along with Normal_OK and LONG_Received_Over_ACK.
                                if ((returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK) || (returnCode == CmdProc.ErrorParam.Normal_OK) || (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK))
                                {
                                    if (returnCode == CmdProc.ErrorParam.Normal_OK)
                                    {
                                    }
                                    //指令送信

                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);
                                    // The block is sent in one setData call of dataLength bytes,
                                    // after a second timer start and delay.
                                    setData(data, dataLength);

                                    // The same open-ended wait on rcv_flag, this time for the data
                                    // reply.
                                    while (true)
                                    {
                                        Thread.Sleep(SN_NUM);
                                        if (!rcv_flag) break;
                                    }

                                    if (timeout_timer.Enabled)
                                    {
                                        timeout_timer.Stop();
                                    }

                                    // Unlike the address step, there is no 300 ms pause before
                                    // this status is read.
                                    switch (rcv_status)
                                    {
                                        case 0:
                                            error_code = ErrorCode.NULL;
                                            break;
                                        case 1:
                                            // Only Normal_OK or LONG_Received_Over_ACK after the
                                            // data counts as success. LONG_Receiving_ACK at this
                                            // point does not.
                                            if ((returnCode == CmdProc.ErrorParam.Normal_OK) || (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK))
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
                                    // A returnCode outside the accepted three skips the data send
                                    // for this attempt.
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
                        // Stops the timer started for this attempt, since no reply will be
                        // awaited.
                        if (timeout_timer.Enabled)
                        {
                            timeout_timer.Stop();
                        }
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }

                    // j = TRIALNUM makes the loop condition false after the increment, so no
                    // further write attempt runs.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        j = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // Error codes are retried. The last failing attempt returns false with
                        // TOP.
                        if (j == TRIALNUM - 1)
                        {
                            //DO処理不成功　→　ループを抜けて終了
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        // Timeouts follow the same retry rule.
                        if (j == TRIALNUM - 1)
                        {
                            //DO処理不成功　→　ループを抜けて終了
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // A successful reconnect does not return. The loop goes on to the next
                        // attempt, which starts again from setSE1.
                        for (int k = 0; k < CONNECT_TRIALNUM; k++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                                break;
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // No response: the network is closed first, then the code waits and tries
                        // to reconnect.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int k = 0; k < CONNECT_TRIALNUM; k++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                                break;
                        }
                        // All reconnects failed, so RE_BOOT tells the caller a restart is needed.
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        // NULL from either write step stops with CLOSE.
                        process_type = ProcessType.CLOSE;
                        return false;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // setSE1 refused the command, so the method gives up with TOP.
                        process_type = ProcessType.TOP;
                        return false;
                    }
                    else
                    {
                        // Fallback for any other code.
                        process_type = ProcessType.CLOSE;
                        return false;
                    }
                }
                // This is reached with a non-success code only when the last attempt ended in a
                // successful reconnect.
                if (error_code != ErrorCode.SUCCESS)
                {
                    process_type = ProcessType.TOP;
                    return false;
                }
                // The read-back runs only when check is set.
                if (check)
                {
                    //GET
                    cmp = true;
                    // The read-back attempts start with a fresh status.
                    rcv_status = -1;
                    for (int j = 0; j < TRIALNUM; j++)
                    {
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);
                        //指令受信
                        //E2PROMからデータを受信する

                        bool ok;
                        // getSE1 asks for the block at ad, the address just written.
                        ok = getSE1(ad);
                        if (ok)
                        {
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (!rcv_flag) break;
                            }
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }

                            Thread.Sleep(300);

                            // Here rcv_status 0 is the data reply, with rcvData and rcvLength
                            // filled; 1 is an error reply.
                            switch (rcv_status)
                            {
                                case 0:
                                    // rcvLength bytes are copied. An empty reply gives an empty
                                    // array, and the length check then sets cmp false.
                                    byte[] data_r = new byte[rcvLength];
                                    for (int k = 0; k < rcvLength; k++)
                                    {
                                        data_r[k] = rcvData[k];
                                    }
                                    // A reply that is not 256 bytes long is not compared, and the
                                    // round does not count as verified.
                                    if (rcvLength != 256) cmp = false;
                                    if (rcvLength == 256)
                                    {
                                        // データ比較
                                        for (int ii = 0; ii < 256; ii++)
                                        {
                                            // The && with cmp makes a single differing byte stick,
                                            // so cmp ends true only if every byte matched.
                                            if ((data_r[ii] == data[ii]) && (cmp == true))
                                            {
                                                cmp = true;
                                            }
                                            else
                                            {
                                                cmp = false;
                                            }
                                        }
                                    }

                                    // A read is a success even when the bytes differ. cmp alone
                                    // records the match.
                                    error_code = ErrorCode.SUCCESS;
                                    break;
                                case 1:
                                    //処理　エラーコード
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                                case 2:
                                    error_code = ErrorCode.TIMEOUT;
                                    break;
                                case 3:
                                    error_code = ErrorCode.DISCONNECT;
                                    break;
                                default:
                                    // Network Error　→　接続の再確立　→　再送処理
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

                        // A read ends the read-back attempts. Error codes and timeouts just retry,
                        // and once the attempts run out the check after the loop returns false.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            j = TRIALNUM;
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
                            // Same reconnect loop as in the write phase.
                            for (int k = 0; k < CONNECT_TRIALNUM; k++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
                                System.Threading.Thread.Sleep(WAIT_TIME);
                                if (okNetWork)
                                    break;
                            }
                            if (!okNetWork)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // Shuts the network down before reconnecting.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int k = 0; k < CONNECT_TRIALNUM; k++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
                                System.Threading.Thread.Sleep(WAIT_TIME);
                                if (okNetWork)
                                    break;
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
                            // getSE1 could not issue the request, so the method ends with TOP.
                            process_type = ProcessType.TOP;
                            return false;
                        }
                        else
                        {
                            process_type = ProcessType.CLOSE;
                            return false;
                        }
                    }
                    // No read-back attempt completed a read.
                    if (error_code != ErrorCode.SUCCESS)
                    {
                        process_type = ProcessType.TOP;
                        return false;
                    }
                }
                else
                {
                    // No check was requested, so the write is enough.
                    cmp = true;
                }

                // Stops after a matching round. A mismatch repeats the write and the read.
                if (cmp)
                {
                    break;
                }
            }
            // True when the write succeeded and either no check was asked or a read-back matched.
            // False after three mismatches, with error_code still SUCCESS.
            return cmp;
        }
    }
}
