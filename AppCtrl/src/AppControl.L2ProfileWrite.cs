/*
 * Writes one 256-byte page of the red, green or blue L2 profile table (l2proRed, l2proGreen,
 * l2proBlue) to a device address over the network command channel, and can read the page back to
 * compare it. writeEachL2ProToSPIROM routes on Program.mainCtrl.PJ_Type: one group of projector
 * types goes to writeEachL2ProToSPIROM_ZEUS, another to writeEachL2ProToSPIROM_LEO3, and every
 * other type uses its own body, which packs two bytes per table entry where the ZEUS body packs
 * four. Both bodies take base addresses from profile_type, fill the page from offset, send setSE1
 * with the page address and then setData with the bytes, and, when asked, read back with getSE1.
 * They share the class's receive state (rcv_flag, rcv_status, returnCode, rcvData, rcvLength) and
 * timeout_timer, and leave error_code and process_type set so the caller can tell how a false
 * return should be handled.
 */
using System;
using static Network_Library.CmdProc;
using System.Threading;
using AppSetingInfoFile;
using System.Timers;
using FileIO_Library;
using Sensor_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// Returns true when the page was written and, if check is set, read back equal; false
        /// otherwise, with process_type telling the caller where to go next (TOP, CLOSE or
        /// RE_BOOT). For the two routed groups it just returns what the chosen variant returns.
        /// offset is the page number within the colour's table, and color 0, 1 and 2 pick red,
        /// green and blue.
        /// </summary>
        public bool writeEachL2ProToSPIROM(int color, ushort offset, bool check, byte profile_type)
        {
            // ZEUS_Z1, NX9, NX7 and NX5 use the four-bytes-per-entry layout.
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 
                || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
            {
                return writeEachL2ProToSPIROM_ZEUS(color, offset, check, profile_type);
            }
            else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM
                || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
            {
                return writeEachL2ProToSPIROM_LEO3(color, offset, check, profile_type);
            }
            else
            {
                // Every projector type not listed above takes this two-bytes-per-entry path.
                bool result;
                ushort adrs;
                ushort adrs_r;
                ushort adrs_g;
                ushort adrs_b;
                // Page buffer: its whole 256 bytes go out with setData and are compared byte for
                // byte on read-back.
                byte[] write_byte = new byte[256];
                // Page size in bytes; it scales offset into a byte position when table indexes are
                // worked out below.
                int write_byte_binumber = 256;
                ushort data;
                // Becomes the return value; it stays true only when a pass finished its write and
                // either skipped or passed the read-back compare.
                bool data_check = true;

                // profile_type picks the three base addresses (red, green, blue) of one profile;
                // the page address is later the colour's base plus offset.
                switch (profile_type)
                {
                    case (byte)1:
                        adrs_r = 0x2098;
                        adrs_g = 0x20BF;
                        adrs_b = 0x20E6;
                        break;
                    case (byte)2:
                        adrs_r = 0x210D;
                        adrs_g = 0x2134;
                        adrs_b = 0x215B;
                        break;
                    case (byte)3:
                        adrs_r = 0x2182;
                        adrs_g = 0x21A9;
                        adrs_b = 0x21D0;
                        break;
                    case (byte)4:
                        adrs_r = 0x21F7;
                        adrs_g = 0x221E;
                        adrs_b = 0x2245;
                        break;
                    case (byte)5:
                        adrs_r = 0x226C;
                        adrs_g = 0x2293;
                        adrs_b = 0x22BA;
                        break;
                    case (byte)6:
                        adrs_r = 0x22E1;
                        adrs_g = 0x2308;
                        adrs_b = 0x232F;
                        break;
                    // Any profile_type other than 1 to 6, including 0, silently writes to profile
                    // 1's addresses.
                    default:
                        adrs_r = 0x2098;
                        adrs_g = 0x20BF;
                        adrs_b = 0x20E6;
                        break;
                }
                // 256byteに分解
                for (int cnt = 0; cnt < write_byte_binumber; cnt++)
                {
                    // Byte cnt of page offset comes from table entry (offset * 256 + cnt) / 2, so
                    // a page holds 128 entries; for offset 1, cnt 0 and 1 both read entry 128, and
                    // cnt 255 reads entry 255.
                    switch (color)
                    {
                        case 0:
                            // Entries at or past L2PROLUT_LENGTH are written as 0, so the last
                            // page of a table is zero-padded instead of indexing past the array.
                            if ((offset * write_byte_binumber + cnt) / 2 < L2PROLUT_LENGTH)
                                data = l2proRed[(offset * write_byte_binumber + cnt) / 2];
                            else
                                data = (ushort)0x0000;
                            break;
                        case 1:
                            if ((offset * write_byte_binumber + cnt) / 2 < L2PROLUT_LENGTH)
                                data = l2proGreen[(offset * write_byte_binumber + cnt) / 2];
                            else
                                data = (ushort)0x0000;
                            break;
                        case 2:
                            if ((offset * write_byte_binumber + cnt) / 2 < L2PROLUT_LENGTH)
                                data = l2proBlue[(offset * write_byte_binumber + cnt) / 2];
                            else
                                data = (ushort)0x0000;
                            break;
                        // An unknown color fills the whole page with zeros, and the address below
                        // becomes 0 as well.
                        default:
                            data = (ushort)0x0000;
                            break;
                    }
                    // Even bytes take the entry's high byte and odd bytes its low byte, so each
                    // entry is stored big-endian; an entry of 0x0ABC lands as 0x0A then 0xBC.
                    if (cnt % 2 == 0)
                    {
                        write_byte[cnt] = (byte)((data & 0xFF00) >> 8);
                    }
                    else
                    {
                        write_byte[cnt] = (byte)(data & 0x00FF);
                    }
                }
                // The address moves by one per page: with offset 3 the red page goes to adrs_r +
                // 3, matching table entries 384 to 511. The sum is cast to ushort, so it wraps
                // above 0xFFFF.
                switch (color)
                {
                    case 0:
                        adrs = (ushort)(adrs_r + offset);
                        break;
                    case 1:
                        adrs = (ushort)(adrs_g + offset);
                        break;
                    case 2:
                        adrs = (ushort)(adrs_b + offset);
                        break;
                    default:
                        // With color outside 0 to 2 the zero-filled page is sent to address 0.
                        adrs = (ushort)0x0000;
                        break;
                }
                // Up to three passes of write plus optional read-back; a pass that ends with
                // data_check true stops the loop, and after three failing passes data_check is
                // false and is returned.
                for (int i = 0; i < 3; i++)
                {
                    // Reset once per pass, not before each try, so a later try starts from
                    // whatever status the previous try left.
                    rcv_status = -1;
                    // Command retry loop; a SUCCESS result forces try_cnt to TRIALNUM so the loop
                    // ends after its increment.
                    for (int try_cnt = 0; try_cnt < TRIALNUM; try_cnt++)
                    {
                        // The timer is started before the command goes out and stopped after the
                        // wait, on both the success and the send-failure path.
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);
                        // setSE1 returning false means the command could not be sent, which is
                        // handled in the else branch as NOT_SETCOMMAND.
                        result = setSE1(adrs);
                        if (result == true)
                        {
                            // Polls every SN_NUM ms until rcv_flag reads false; the loop has no
                            // count of its own and ends only when that flag is cleared.
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (!rcv_flag)
                                {
                                    break;
                                }
                            }
                            // Stop is called only while the timer still runs.
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }
                            // Fixed 300 ms pause after the reply before rcv_status is read.
                            Thread.Sleep(300);
                            switch (rcv_status)
                            {
                                // A plain STATE_SUCCESS here sets NULL, which the dispatch below
                                // turns into CLOSE and a false return without the data stage being
                                // sent.
                                case (int)ReceiveStatus.STATE_SUCCESS:                  //成功
                                    error_code = ErrorCode.NULL;
                                    break;
                                case (int)ReceiveStatus.STATE_ERRORCODE:                //正常受信だがERROR
                                    // Only a LONG_Receiving_ACK, LONG_Received_Over_ACK or
                                    // Normal_OK return code lets the data stage go ahead. Any
                                    // other code counts as a command error and is retried.
                                    if (returnCode.CompareTo(ErrorParam.LONG_Receiving_ACK) == 0  //非同期ですが処理を流す
                                        || returnCode.CompareTo(ErrorParam.LONG_Received_Over_ACK) == 0
                                        || returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                    {
                                        // The data stage gets its own timeout window, started just
                                        // before setData.
                                        timeout_timer.Start();
                                        Thread.Sleep(WAIT_TIME_CMP);
                                        // The full 256-byte page is always sent, including any
                                        // zero padding.
                                        setData(write_byte, 256);  //RAM対応ver3.32ではByte数を256に固定
                                        while (true)
                                        {
                                            Thread.Sleep(SN_NUM);
                                            if (!rcv_flag)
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
                                            // As with the command stage, a plain STATE_SUCCESS
                                            // yields NULL and so ends the method with CLOSE and
                                            // false.
                                            case (int)ReceiveStatus.STATE_SUCCESS:                  //成功
                                                error_code = ErrorCode.NULL;
                                                break;
                                            case (int)ReceiveStatus.STATE_ERRORCODE:                //正常受信だがERROR
                                                // After the data stage, only LONG_Received_Over_ACK
                                                // or Normal_OK counts as success.
                                                // LONG_Receiving_ACK at this point is treated as an
                                                // error.
                                                if (returnCode.CompareTo(ErrorParam.LONG_Received_Over_ACK) == 0  //非同期ですが処理を流す
                                                || returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                                {
                                                    error_code = ErrorCode.SUCCESS;
                                                }
                                                else
                                                {
                                                    error_code = ErrorCode.GET_ERRORCODE;
                                                }
                                                break;
                                            case (int)ReceiveStatus.STATE_TIMEOUT:                  //規定時間内に受信できず
                                                error_code = ErrorCode.TIMEOUT;
                                                break;
                                            case (int)ReceiveStatus.STATE_CLOSED:                   //LANケーブルかかし不良、電源OFFなど
                                                error_code = ErrorCode.DISCONNECT;
                                                break;
                                            default:                                                //搬送データ不良など
                                                error_code = ErrorCode.NOT_RESPONSE;
                                                break;
                                        }
                                    }
                                    else    //error返信あり
                                    {
                                        error_code = ErrorCode.GET_ERRORCODE;
                                    }
                                    break;
                                case (int)ReceiveStatus.STATE_TIMEOUT:                  //規定時間内に受信できず
                                    error_code = ErrorCode.TIMEOUT;
                                    break;
                                case (int)ReceiveStatus.STATE_CLOSED:                   //LANケーブルかかし不良、電源OFFなど
                                    error_code = ErrorCode.DISCONNECT;
                                    break;
                                default:                                                //搬送データ不良など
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
                            error_code = ErrorCode.NOT_SETCOMMAND;      //送信失敗（コマンド→再試行）
                        }
                        // Reaction to the try's result: SUCCESS ends the retry loop, GET_ERRORCODE
                        // and TIMEOUT retry until the last try, connection faults reconnect and
                        // retry, and all other codes return false at once.
                        if (error_code == ErrorCode.SUCCESS )
                        {
                            // Setting try_cnt to TRIALNUM ends the loop on its next check;
                            // process_type DO marks the write as accepted.
                            try_cnt = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)    //error返信あり（コマンドERR→再試行）
                        {
                            // Only the last try gives up; earlier tries fall through and the loop
                            // sends the command again.
                            if (try_cnt == TRIALNUM - 1)
                            {
                                process_type = ProcessType.TOP;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.TIMEOUT)           //規定時間内に受信できず（コマンド、DATA→再試行）
                        {
                            // Same rule as for an error reply: give up with TOP only on the final
                            // try.
                            if (try_cnt == TRIALNUM - 1)
                            {
                                process_type = ProcessType.TOP;
                                return false;
                            }
                        }
                        else if (error_code == ErrorCode.DISCONNECT)        //LANケーブルかかし不良、電源OFFなど（再接続）
                        {
                            // Reconnects up to CONNECT_TRIALNUM times, reading okNetWork after
                            // each attempt. When it succeeds the retry loop moves to its next try;
                            // on the final try the loop simply ends and control goes on to the
                            // check step below.
                            for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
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
                        else if (error_code == ErrorCode.NOT_RESPONSE)      //搬送データ不良など
                        {
                            // A bad or missing reply first shuts the network down, waits
                            // WAIT_TIME, and then reconnects as for a disconnect.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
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
                        else if (error_code == ErrorCode.NULL)              //正常終了
                        {
                            // NULL, from a plain success status, ends the whole operation here
                            // with CLOSE.
                            process_type = ProcessType.CLOSE;              //終了処理へ移行
                            return false;
                        }
                        else if (error_code == ErrorCode.NOT_SETCOMMAND)    //送信失敗（コマンド→再試行）
                        {
                            // A send failure is not retried: the method returns false at once with
                            // TOP.
                            process_type = ProcessType.TOP;
                            return false;
                        }
                        else                                                //想定外
                        {
                            // Any other error_code value ends the operation with CLOSE.
                            process_type = ProcessType.CLOSE;              //終了処理へ移行
                            return false;
                        }
                    }
                    // Read-back step: reads the page at the same address and compares it with
                    // write_byte.
                    if (check == true)
                    {
                        rcv_status = -1;
                        // data_check starts false so that a read-back that never delivers a
                        // matching 256-byte reply leaves it false and the outer loop writes the
                        // page again.
                        data_check = false;
                        // In this loop GET_ERRORCODE and TIMEOUT just move to the next try with no
                        // early return; if every try fails that way the loop ends with data_check
                        // still false.
                        for (int try_cnt = 0; try_cnt < TRIALNUM; try_cnt++)
                        {
                            timeout_timer.Start();
                            Thread.Sleep(WAIT_TIME_CMP);
                            // Reads back the same address the page was written to.
                            result = getSE1(adrs);
                            if (result == true)
                            {
                                while (true)
                                {
                                    Thread.Sleep(SN_NUM);
                                    if (!rcv_flag)
                                    {
                                        break;
                                    }
                                }
                                if (timeout_timer.Enabled)
                                {
                                    timeout_timer.Stop();
                                }
                                Thread.Sleep(300);
                                switch (rcv_status)
                                {
                                    case (int)ReceiveStatus.STATE_SUCCESS:                  //成功
                                        // Copies the first rcvLength bytes of rcvData before
                                        // comparing, so the compare works on its own array.
                                        byte[] rcv_write_byte = new byte[rcvLength];    //比較用
                                        for (int cnt = 0; cnt < rcvLength; cnt++)
                                        {
                                            rcv_write_byte[cnt] = rcvData[cnt];             //格納
                                        }
                                        // The bytes are compared only when exactly 256 came back.
                                        // A reply of any other length leaves data_check false,
                                        // yet still counts as SUCCESS.
                                        if (rcvLength == 256)   //RAM対応ver3.32ではByte数を256に固定
                                        {
                                            data_check = true;
                                            for (int cnt = 0; cnt < 256; cnt++)
                                            {
                                                if (rcv_write_byte[cnt] == write_byte[cnt] && data_check == true)
                                                {
                                                    data_check = true;
                                                }
                                                else
                                                {
                                                    data_check = false;
                                                }
                                            }
                                        }
                                        // SUCCESS is set whether or not the bytes matched, so a
                                        // mismatch ends the read-back tries and the outer loop
                                        // decides whether to rewrite.
                                        error_code = ErrorCode.SUCCESS;
                                        break;
                                    case (int)ReceiveStatus.STATE_ERRORCODE:                //正常受信だがERROR
                                        error_code = ErrorCode.GET_ERRORCODE;
                                        break;
                                    case (int)ReceiveStatus.STATE_TIMEOUT:                  //規定時間内に受信できず
                                        error_code = ErrorCode.TIMEOUT;
                                        break;
                                    case (int)ReceiveStatus.STATE_CLOSED:                   //LANケーブルかかし不良、電源OFFなど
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
                                error_code = ErrorCode.NOT_SETCOMMAND;      //送信失敗（コマンド→再試行）
                            }
                            if (error_code == ErrorCode.SUCCESS)
                            {
                                try_cnt = TRIALNUM;
                                process_type = ProcessType.DO;
                            }
                            else if (error_code == ErrorCode.GET_ERRORCODE)    //error返信あり（コマンドERR→再試行）
                            {
                            }
                            else if (error_code == ErrorCode.TIMEOUT)           //規定時間内に受信できず（コマンド、DATA→再試行）
                            {
                            }
                            else if (error_code == ErrorCode.DISCONNECT)        //LANケーブルかかし不良、電源OFFなど（再接続）
                            {
                                // Same reconnect rule as in the write loop: retry on success,
                                // RE_BOOT and false when every reconnect fails.
                                for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                                {
                                    initNetwork(CommandMode.Compatible);
                                    Thread.Sleep(WAIT_TIME);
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
                            else if (error_code == ErrorCode.NOT_RESPONSE)      //搬送データ不良など
                            {
                                // Shuts the network down and reconnects before the next read-back
                                // try.
                                shutDownNetwork();
                                Thread.Sleep(WAIT_TIME);
                                for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                                {
                                    initNetwork(CommandMode.Compatible);
                                    Thread.Sleep(WAIT_TIME);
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
                            else if (error_code == ErrorCode.NULL)              //正常終了
                            {
                                // The default branch of the read-back switch never yields NULL, so
                                // this branch is reached only if error_code already held NULL from
                                // elsewhere.
                                process_type = ProcessType.CLOSE;              //終了処理へ移行
                                return false;
                            }
                            else if (error_code == ErrorCode.NOT_SETCOMMAND)    //送信失敗（コマンド→再試行）
                            {
                                process_type = ProcessType.TOP;
                                return false;
                            }
                            else                                                //想定外
                            {
                                process_type = ProcessType.CLOSE;              //終了処理へ移行
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // With check off, data_check is set true however the write loop ended, so
                        // the method returns true after the first pass.
                        data_check = true;
                    }

                    // Stops the three-pass loop once a pass counts as good.
                    if (data_check)
                    {
                        break;
                    }
                }
                // false here means three passes ended without a good compare; process_type keeps
                // whatever value the last step set.
                return data_check;
            }
        }

        /// <summary>
        /// Four-bytes-per-entry version for ZEUS_Z1, NX9, NX7 and NX5: each 256-byte page holds 64
        /// table entries, and the send, retry, reconnect and read-back rules are those of the
        /// two-byte path in writeEachL2ProToSPIROM, including the three-pass limit and the meaning
        /// of the false return and process_type.
        /// </summary>
        public bool writeEachL2ProToSPIROM_ZEUS(int color, ushort offset, bool check, byte profile_type)
        {
            bool result;
            ushort adrs;
            ushort adrs_r;
            ushort adrs_g;
            ushort adrs_b;
            byte[] write_byte = new byte[256];
            int write_byte_binumber = 256;
            uint data;
            // Becomes the return value, as in writeEachL2ProToSPIROM.
            bool data_check = true;

            // Base addresses for this layout; the page address is base plus offset, as in the
            // two-byte path.
            switch (profile_type)
            {
                case (byte)1:
                    adrs_r = 0x1C06;
                    adrs_g = 0x1C54;
                    adrs_b = 0x1CA2;
                    break;
                case (byte)2:
                    adrs_r = 0x1CF0;
                    adrs_g = 0x1D3E;
                    adrs_b = 0x1D8C;
                    break;
                case (byte)3:
                    adrs_r = 0x1DDA;
                    adrs_g = 0x1E28;
                    adrs_b = 0x1E76;
                    break;
                case (byte)4:
                    adrs_r = 0x1EC4;
                    adrs_g = 0x1F12;
                    adrs_b = 0x1F60;
                    break;
                case (byte)5:
                    adrs_r = 0x1FAE;
                    adrs_g = 0x1FFC;
                    adrs_b = 0x204A;
                    break;
                case (byte)6:
                    adrs_r = 0x2098;
                    adrs_g = 0x20E6;
                    adrs_b = 0x2134;
                    break;
                // profile_type outside 1 to 6, including 0, falls back to profile 1's addresses.
                default:
                    adrs_r = 0x1C06;
                    adrs_g = 0x1C54;
                    adrs_b = 0x1CA2;
                    break;
            }
            // 256byteに分解
            for (int cnt = 0; cnt < write_byte_binumber; cnt += 4)
            {
                // cnt steps by 4, so entry (offset * 256 + cnt) / 4 fills bytes cnt to cnt + 3;
                // for offset 2 and cnt 8 that is entry (512 + 8) / 4 = 130.
                switch (color)
                {
                    // Multiplying by 0x100 moves the entry up 8 bits, so an entry of 0x1234
                    // becomes 0x123400.
                    case 0:
                        // Entries at or past L2PROLUT_LENGTH, and an unknown color, give 0, so
                        // those four bytes are zero.
                        if ((offset * write_byte_binumber + cnt) / 4 < L2PROLUT_LENGTH)
                            data = ((uint)(l2proRed[(offset * write_byte_binumber + cnt) / 4])) * 0x100;
                        else
                            data = (ushort)0x0000;
                        break;
                    case 1:
                        if ((offset * write_byte_binumber + cnt) / 4 < L2PROLUT_LENGTH)
                            data = ((uint)(l2proGreen[(offset * write_byte_binumber + cnt) / 4])) * 0x100;
                        else
                            data = (ushort)0x0000;
                        break;
                    case 2:
                        if ((offset * write_byte_binumber + cnt) / 4 < L2PROLUT_LENGTH)
                            data = ((uint)(l2proBlue[(offset * write_byte_binumber + cnt) / 4])) * 0x100;
                        else
                            data = 0x00;
                        break;
                    default:
                        data = 0x00;
                        break;
                }
                // The bytes go out high to low: 0x123400 becomes 00 12 34 00. The table entries
                // are converted to ushort in writeEachL2ProToSPIROM, so data never exceeds
                // 0xFFFF00 and this first byte is always 0, whatever MG0_DATA_LENGTH holds.
                write_byte[cnt] = (byte)((data & 0xFF000000) >> MG0_DATA_LENGTH);
                write_byte[cnt + 1] = (byte)((data & 0x00FF0000) >> 16);
                write_byte[cnt + 2] = (byte)((data & 0x0000FF00) >> 8);
                write_byte[cnt + 3] = (byte)((data & 0x000000FF));
            }
            // The page address is the colour's base plus offset, cast to ushort; an unknown color
            // gives address 0.
            switch (color)
            {
                case 0:
                    adrs = (ushort)(adrs_r + offset);
                    break;
                case 1:
                    adrs = (ushort)(adrs_g + offset);
                    break;
                case 2:
                    adrs = (ushort)(adrs_b + offset);
                    break;
                default:
                    adrs = (ushort)0x0000;
                    break;
            }
            // Up to three write-and-verify passes, stopped early when data_check is true.
            for (int i = 0; i < 3; i++)
            {
                // Reset once per pass, not per try.
                rcv_status = -1;
                // Command retry loop; SUCCESS sets try_cnt to TRIALNUM to leave it.
                for (int try_cnt = 0; try_cnt < TRIALNUM; try_cnt++)
                {
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);
                    // A false return means the command was not sent and leads to NOT_SETCOMMAND
                    // below.
                    result = setSE1(adrs);
                    if (result == true)
                    {
                        // Waits in SN_NUM steps until rcv_flag reads false, with no count of its
                        // own.
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (!rcv_flag)
                            {
                                break;
                            }
                        }
                        if (timeout_timer.Enabled)
                        {
                            timeout_timer.Stop();
                        }
                        // Fixed 300 ms pause before rcv_status is read.
                        Thread.Sleep(300);
                        switch (rcv_status)
                        {
                            // A plain success status gives NULL, which below ends the method with
                            // CLOSE and false without sending the data.
                            case (int)ReceiveStatus.STATE_SUCCESS:                  //成功
                                error_code = ErrorCode.NULL;
                                break;
                            case (int)ReceiveStatus.STATE_ERRORCODE:                //正常受信だがERROR
                                // The data stage is sent only after an error-status reply to
                                // setSE1 with a LONG_Receiving_ACK, LONG_Received_Over_ACK
                                // or Normal_OK return code.
                                if (returnCode.CompareTo(ErrorParam.LONG_Receiving_ACK) == 0  //非同期ですが処理を流す
                                    || returnCode.CompareTo(ErrorParam.LONG_Received_Over_ACK) == 0
                                    || returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                {
                                    // The data stage gets its own timeout window before setData.
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);
                                    // Sends the whole 256-byte page, zero padding included.
                                    setData(write_byte, 256);  //RAM対応ver3.32ではByte数を256に固定
                                    while (true)
                                    {
                                        Thread.Sleep(SN_NUM);
                                        if (!rcv_flag)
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
                                        // A plain success status after the data stage also gives
                                        // NULL and so CLOSE.
                                        case (int)ReceiveStatus.STATE_SUCCESS:                  //成功
                                            error_code = ErrorCode.NULL;
                                            break;
                                        case (int)ReceiveStatus.STATE_ERRORCODE:                //正常受信だがERROR
                                            // After the data stage, LONG_Receiving_ACK is not
                                            // accepted. Only LONG_Received_Over_ACK or Normal_OK
                                            // count as success.
                                            if (returnCode.CompareTo(ErrorParam.LONG_Received_Over_ACK) == 0  //非同期ですが処理を流す
                                            || returnCode.CompareTo(ErrorParam.Normal_OK) == 0)
                                            {
                                                error_code = ErrorCode.SUCCESS;
                                            }
                                            else
                                            {
                                                error_code = ErrorCode.GET_ERRORCODE;
                                            }
                                            break;
                                        case (int)ReceiveStatus.STATE_TIMEOUT:                  //規定時間内に受信できず
                                            error_code = ErrorCode.TIMEOUT;
                                            break;
                                        case (int)ReceiveStatus.STATE_CLOSED:                   //LANケーブルかかし不良、電源OFFなど
                                            error_code = ErrorCode.DISCONNECT;
                                            break;
                                        default:                                                //搬送データ不良など
                                            error_code = ErrorCode.NOT_RESPONSE;
                                            break;
                                    }
                                }
                                else    //error返信あり
                                {
                                    error_code = ErrorCode.GET_ERRORCODE;
                                }
                                break;
                            case (int)ReceiveStatus.STATE_TIMEOUT:                  //規定時間内に受信できず
                                error_code = ErrorCode.TIMEOUT;
                                break;
                            case (int)ReceiveStatus.STATE_CLOSED:                   //LANケーブルかかし不良、電源OFFなど
                                error_code = ErrorCode.DISCONNECT;
                                break;
                            default:                                                //搬送データ不良など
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
                        error_code = ErrorCode.NOT_SETCOMMAND;      //送信失敗（コマンド→再試行）
                    }
                    // Same reaction to each error_code as in the two-byte path.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        try_cnt = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)    //error返信あり（コマンドERR→再試行）
                    {
                        // An error reply gives up with TOP only on the final try.
                        if (try_cnt == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)           //規定時間内に受信できず（コマンド、DATA→再試行）
                    {
                        // A timeout gives up with TOP only on the final try.
                        if (try_cnt == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)        //LANケーブルかかし不良、電源OFFなど（再接続）
                    {
                        // Reconnects up to CONNECT_TRIALNUM times; on success the retry loop
                        // continues, and on the final try it ends and control goes on to the check
                        // step.
                        for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                        {
                            initNetwork(CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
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
                    else if (error_code == ErrorCode.NOT_RESPONSE)      //搬送データ不良など
                    {
                        // Shuts the network down and waits before reconnecting.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                        {
                            initNetwork(CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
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
                    else if (error_code == ErrorCode.NULL)              //正常終了
                    {
                        // NULL ends the operation with CLOSE.
                        process_type = ProcessType.CLOSE;              //終了処理へ移行
                        return false;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)    //送信失敗（コマンド→再試行）
                    {
                        // A send failure returns false at once with TOP and is not retried.
                        process_type = ProcessType.TOP;
                        return false;
                    }
                    else                                                //想定外
                    {
                        // Any other error_code value ends the operation with CLOSE.
                        process_type = ProcessType.CLOSE;              //終了処理へ移行
                        return false;
                    }
                }
                // Optional read-back of the same address and byte compare against write_byte.
                if (check == true)
                {
                    rcv_status = -1;
                    // Starts false so that read-back tries that all fail leave the pass counted as
                    // bad.
                    data_check = false;
                    // GET_ERRORCODE and TIMEOUT only move to the next try here; running out of
                    // tries leaves data_check false.
                    for (int try_cnt = 0; try_cnt < TRIALNUM; try_cnt++)
                    {
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);
                        result = getSE1(adrs);
                        if (result == true)
                        {
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (!rcv_flag)
                                {
                                    break;
                                }
                            }
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }
                            Thread.Sleep(300);
                            switch (rcv_status)
                            {
                                case (int)ReceiveStatus.STATE_SUCCESS:                  //成功
                                    // Copies rcvLength bytes of rcvData for the compare.
                                    byte[] rcv_write_byte = new byte[rcvLength];    //比較用
                                    for (int cnt = 0; cnt < rcvLength; cnt++)
                                    {
                                        rcv_write_byte[cnt] = rcvData[cnt];             //格納
                                    }
                                    // The compare runs only for a 256-byte reply. A shorter or
                                    // longer reply still counts as SUCCESS and leaves data_check
                                    // false.
                                    if (rcvLength == 256)   //RAM対応ver3.32ではByte数を256に固定
                                    {
                                        // Only an exact 256-byte reply is compared; any other
                                        // length leaves data_check false while still counting as
                                        // SUCCESS.
                                        data_check = true;
                                        for (int cnt = 0; cnt < 256; cnt++)
                                        {
                                            // A single mismatch keeps data_check false through the
                                            // rest of the 256 bytes.
                                            if (rcv_write_byte[cnt] == write_byte[cnt] && data_check == true)
                                            {
                                                data_check = true;
                                            }
                                            else
                                            {
                                                data_check = false;
                                            }
                                        }
                                    }
                                    // Set whether or not the bytes matched, so a mismatch ends the
                                    // read-back tries and leaves the decision to the outer loop.
                                    error_code = ErrorCode.SUCCESS;
                                    break;
                                case (int)ReceiveStatus.STATE_ERRORCODE:                //正常受信だがERROR
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                                case (int)ReceiveStatus.STATE_TIMEOUT:                  //規定時間内に受信できず
                                    error_code = ErrorCode.TIMEOUT;
                                    break;
                                case (int)ReceiveStatus.STATE_CLOSED:                   //LANケーブルかかし不良、電源OFFなど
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
                            error_code = ErrorCode.NOT_SETCOMMAND;      //送信失敗（コマンド→再試行）
                        }
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            try_cnt = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)    //error返信あり（コマンドERR→再試行）
                        {
                        }
                        else if (error_code == ErrorCode.TIMEOUT)           //規定時間内に受信できず（コマンド、DATA→再試行）
                        {
                        }
                        else if (error_code == ErrorCode.DISCONNECT)        //LANケーブルかかし不良、電源OFFなど（再接続）
                        {
                            // Reconnect before the next read-back try; RE_BOOT and false when
                            // every attempt fails.
                            for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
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
                        else if (error_code == ErrorCode.NOT_RESPONSE)      //搬送データ不良など
                        {
                            // Shuts the network down, waits, then reconnects.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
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
                        else if (error_code == ErrorCode.NULL)              //正常終了
                        {
                            // Reached only if error_code already held NULL, since no read-back
                            // case sets it.
                            process_type = ProcessType.CLOSE;              //終了処理へ移行
                            return false;
                        }
                        else if (error_code == ErrorCode.NOT_SETCOMMAND)    //送信失敗（コマンド→再試行）
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                        else                                                //想定外
                        {
                            process_type = ProcessType.CLOSE;              //終了処理へ移行
                            return false;
                        }
                    }
                }
                else
                {
                    // With check off the pass counts as good however the write loop ended, so the
                    // method returns true after one pass.
                    data_check = true;
                }

                // Leaves the three-pass loop as soon as a pass counts as good.
                if (data_check)
                {
                    break;
                }
            }
            // false after three passes that never compared equal; process_type holds whatever the
            // last step set.
            return data_check;
        }
    }
}
