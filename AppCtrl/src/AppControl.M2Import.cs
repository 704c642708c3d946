/*
 * Moves blocks of nine 16-bit words between this controller and a connected device over the
 * Network_Library link, one numbered slot at a time. A read sends getSE1 for a slot address and
 * waits for the receive side to clear rcv_flag. On a full 256-byte reply it unpacks the first 18
 * bytes, big-endian, into dataM2_init at nine words per slot. A write packs nine words from dataM2
 * or dataM2_init into a zero-padded 256-byte buffer and sends it in two phases, setSE1 for the
 * address and then setData for the bytes. Every exchange shares the fields timeout_timer,
 * rcv_flag, rcv_status, rcvData, rcvLength and returnCode, and maps the reply first to error_code
 * and then to a retry, a reconnect through initNetwork, or a value of process_type. The read takes
 * a 0-based num and fills dataM2_init from num*9, while the writes take a 1-based num and read
 * from (num-1)*9, so reading slot k and then writing with type true and num k+1 sends the same
 * nine words back.
 */
using System;
using System.Threading;
using Network_Library;
using Sensor_Library;
using AppSetingInfoFile;
using FileIO_Library;
using System.Windows.Forms;
using Icon_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        //M2読込み→ファイル書き込み
        public void backUpM2ToFile_LEO3(int num)
        {
            // Both the expected reply length and the size of data_2_bin; a reply of any other
            // length is treated as GET_ERRORCODE and none of it is stored.
            const int addr = 256;  //読込み・書き込み容量[byte]

            bool ret;               //戻り値
            ushort start_addr;      //読込み開始アドレス

            // Filled with a copy of all 256 reply bytes on success; only the first 18 of them also
            // go into dataM2_init.
            byte[] data_2_bin = new byte[addr];

            //---------------------------------------
            //データ読込み開始
            //---------------------------------------
            switch (num)
            {
                // Slot num maps to address 0x48C0 + num, one address per slot: num 0 gives 0x48C0,
                // num 10 gives 0x48CA, num 31 gives 0x48DF.
                case 0:
                    start_addr = 0x48C0;
                    break;
                case 1:
                    start_addr = 0x48C1;
                    break;
                case 2:
                    start_addr = 0x48C2;
                    break;
                case 3:
                    start_addr = 0x48C3;
                    break;
                case 4:
                    start_addr = 0x48C4;
                    break;
                case 5:
                    start_addr = 0x48C5;
                    break;
                case 6:
                    start_addr = 0x48C6;
                    break;
                case 7:
                    start_addr = 0x48C7;
                    break;
                case 8:
                    start_addr = 0x48C8;
                    break;
                case 9:
                    start_addr = 0x48C9;
                    break;
                case 10:
                    start_addr = 0x48CA;
                    break;
                case 11:
                    start_addr = 0x48CB;
                    break;
                case 12:
                    start_addr = 0x48CC;
                    break;
                case 13:
                    start_addr = 0x48CD;
                    break;
                case 14:
                    start_addr = 0x48CE;
                    break;
                case 15:
                    start_addr = 0x48CF;
                    break;
                case 16:
                    start_addr = 0x48D0;
                    break;
                case 17:
                    start_addr = 0x48D1;
                    break;
                case 18:
                    start_addr = 0x48D2;
                    break;
                case 19:
                    start_addr = 0x48D3;
                    break;
                case 20:
                    start_addr = 0x48D4;
                    break;
                case 21:
                    start_addr = 0x48D5;
                    break;
                case 22:
                    start_addr = 0x48D6;
                    break;
                case 23:
                    start_addr = 0x48D7;
                    break;
                case 24:
                    start_addr = 0x48D8;
                    break;
                case 25:
                    start_addr = 0x48D9;
                    break;
                case 26:
                    start_addr = 0x48DA;
                    break;
                case 27:
                    start_addr = 0x48DB;
                    break;
                case 28:
                    start_addr = 0x48DC;
                    break;
                case 29:
                    start_addr = 0x48DD;
                    break;
                case 30:
                    start_addr = 0x48DE;
                    break;
                case 31:
                    start_addr = 0x48DF;
                    break;
                // Values outside 0–31, including negatives, reuse slot 31's address 0x48DF, while
                // dataM2_init is still indexed from num*9 below; unlike the write tables there is
                // no zero sentinel, so no num is turned away before the exchange.
                default:
                    start_addr = 0x48DF;
                    break;
            }

            // Set to -1 once, before the first try; if it is still -1, or holds any value other
            // than 0–3 when read, the default case below turns it into NOT_RESPONSE.
            rcv_status = -1;
            // Each pass sends one read request, with at most TRIALNUM passes. Error replies and
            // timeouts only move on to the next pass and set no process_type, so if every try ends
            // that way the method returns with process_type unchanged.
            for (int ii = 0; ii < TRIALNUM; ii++)
            {
                // The timer is started before the request is sent, so it runs for the whole wait
                // below; afterwards it is stopped only when still Enabled.
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                // getSE1 returning false means the request was not sent; the wait is skipped,
                // error_code becomes NOT_SETCOMMAND, and the loop ends at once with TOP.
                ret = getSE1(start_addr);
                if (ret)
                {
                    // Polls in SN_NUM-millisecond steps until rcv_flag is false. Nothing in this
                    // method clears the flag, so the loop ends only when the receive handling
                    // clears it.
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false) break;
                    }

                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    // A fixed 300 ms pause comes between the end of the wait and the reading of
                    // rcv_status.
                    Thread.Sleep(300);
                    // rcv_status follows the case comments: 0 success, 1 error code returned, 2
                    // timeout, 3 disconnect; anything else is handled as no response.
                    switch (rcv_status)
                    {
                        case 0:     //success
                            // Copies rcvLength bytes out of the shared rcvData buffer, so the
                            // length check and unpacking below work on this reply's bytes.
                            byte[] rcvData1 = new byte[rcvLength];
                            for (int i = 0; i < rcvLength; i++)
                            {
                                rcvData1[i] = rcvData[i];
                            }

                            // Only a reply of exactly 256 bytes is accepted; with any other
                            // rcvLength, dataM2_init is left untouched and the try counts as
                            // GET_ERRORCODE.
                            if (rcvLength == addr)
                            {//256byte読み込み・書き込み
                                for (int i = 0; i < addr; i++)
                                {
                                    // Bytes 0–17 form nine big-endian words stored at num*9
                                    // through num*9+8. The even byte sets the word with a zero low
                                    // byte and the odd byte is then added, so the order matters:
                                    // for num 2, bytes 0x12 and 0x34 at i 0 and 1 give
                                    // dataM2_init[18] = 0x1234.
                                    if (i < 18)
                                    {
                                        if ((i % 2) == 0) dataM2_init[num * 9 + i / 2] = (ushort)((rcvData1[i]) << 8);
                                        else dataM2_init[num * 9 + i / 2] += rcvData1[i];
                                    }
                                    data_2_bin[i] = rcvData1[i];
                                }
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                // A length mismatch is reported with the same code as an error
                                // reply, so it gets the same handling: a plain retry on the next
                                // pass.
                                error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case 1: //getErrorcode
                            error_code = ErrorCode.GET_ERRORCODE;
                            break;

                        case 2: //timeout
                            error_code = ErrorCode.TIMEOUT;
                            break;

                        case 3: //disconnect
                            error_code = ErrorCode.DISCONNECT;
                            break;

                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                //Config.DO以外の場合、処理終了かどうかを判定
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting ii to TRIALNUM makes the loop test fail after the increment: with
                    // TRIALNUM 3 and success on the first pass, ii goes 0 → 3 → 4 and the loop
                    // ends with DO set.
                    ii = TRIALNUM;  //成功であれば、繰り返しから抜ける
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    //再試行
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    //再試行
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //再接続(再試行を繰り返す回数指定)
                    for (int i = 0; i < (Int32)CONNECT_TRIALNUM; i++)
                    {
                        // After a disconnect, up to CONNECT_TRIALNUM reconnects are tried in
                        // Compatible mode, each followed by a WAIT_TIME pause, stopping at the
                        // first one that leaves okNetWork true.
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    // If every reconnect fails, RE_BOOT is set and the read loop is left. If one
                    // succeeds, the loop goes on to its next pass, and when that was the last pass
                    // the method returns with process_type unchanged.
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;  //指定回数失敗したら、再起動画面ヘ
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //再接続(再試行を繰り返す回数指定)
                    shutDownNetwork();
                    // Unlike the disconnect case, shutDownNetwork is called and WAIT_TIME elapses
                    // before the same reconnect loop runs.
                    Thread.Sleep(WAIT_TIME);
                    for (int i = 0; i < (Int32)CONNECT_TRIALNUM; i++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;  //指定回数失敗したら、再起動画面ヘ
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }

                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A request that could not be sent ends the read at once with TOP, without
                    // another try.
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    // Any other error_code ends the read with CLOSE.
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
        
        //M2データ書込み
        public void importEachM2ToSPIROM(bool type, byte num)
        {
            // Chooses the slot-address table by projector type. ZEUS_Z1, NX9, NX7 and NX5 use the
            // 32-slot table from 0x2CA0, and ZH, ZM, ZL and ZP use the 32-slot table from 0x4890.
            // Every other type runs the inline 16-slot version below, which also starts at 0x2CA0.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
                || Program.mainCtrl.PJ_Type == ProjectorType.NX9
                || Program.mainCtrl.PJ_Type == ProjectorType.NX7
                || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                importEachM2ToSPIROM_ZEUS(type, num);
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH
                || Program.mainCtrl.PJ_Type == ProjectorType.ZM
                || Program.mainCtrl.PJ_Type == ProjectorType.ZL
                || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                importEachM2ToSPIROM_LEO3(type, num);
            }
            else
            {
                bool ret;           //戻り値
                ushort start_addr;  //書込み開始アドレス

                // The 256-byte block sent by setData; only bytes 0–17 carry words, and the rest is
                // set to zero below.
                byte[] NULL2 = new byte[256];
                UInt32 M2_CAP = (UInt32)256;//読込み・書き込み容量[byte]

                UInt32 M2size;      //M2書込みデータ数
                ushort m2_tmp;    //M2書込みデータ
                byte num2;

                //---------------------------------------
                //EEPROM → M2 書き込み準備
                //---------------------------------------
                if (num > 0)
                {
                    // num is 1-based, so num2 = num - 1 is the 0-based slot; num 1 gives slot 0.
                    num2 = (byte)(num - 1);
                }
                else
                {
                    // num 0 is not a slot: the method returns before any exchange and leaves
                    // process_type and error_code as they were.
                    return;
                }

                M2size = M2_CAP;

                // Packs nine words into bytes 0–17, high byte first. For num 3 and type true, num2
                // is 2 and dataM2_init[18..26] are used; a word 0xABCD at index 18 becomes byte 0
                // = 0xAB and byte 1 = 0xCD.
                for (int i = 0; i < M2size; i++)
                {
                    if (i < 18)
                    {
                        if (type == false)
                        {
                            // type false always reads the first nine entries of dataM2, whatever
                            // the slot; only the address below depends on num.
                            m2_tmp = dataM2[((i / 2))];
                        }
                        else
                        {
                            m2_tmp = dataM2_init[((i / 2) + num2 * 9)];
                        }

                        if (i % 2 == 0)
                            NULL2[i] = (byte)((m2_tmp & 0xFF00) >> 8);
                        else
                            NULL2[i] = (byte)(m2_tmp & 0x00FF);
                    }
                    else
                    {
                        // Bytes 18–255 are always zero; no reply bytes beyond the first 18 are
                        // kept anywhere this method reads from.
                        NULL2[i] = 0;
                    }
                }
                //---------------------------------------
                //データ書き込み開始
                //---------------------------------------
                switch (num2)
                {

                    // Slot num2 maps to address 0x2CA0 + num2 for 0–15: num 1 gives 0x2CA0 and num
                    // 16 gives 0x2CAF.
                    case 0:
                        start_addr = 0x2CA0;
                        break;
                    case 1:
                        start_addr = 0x2CA1;
                        break;
                    case 2:
                        start_addr = 0x2CA2;
                        break;
                    case 3:
                        start_addr = 0x2CA3;
                        break;
                    case 4:
                        start_addr = 0x2CA4;
                        break;
                    case 5:
                        start_addr = 0x2CA5;
                        break;
                    case 6:
                        start_addr = 0x2CA6;
                        break;
                    case 7:
                        start_addr = 0x2CA7;
                        break;
                    case 8:
                        start_addr = 0x2CA8;
                        break;
                    case 9:
                        start_addr = 0x2CA9;
                        break;
                    case 10:
                        start_addr = 0x2CAA;
                        break;
                    case 11:
                        start_addr = 0x2CAB;
                        break;
                    case 12:
                        start_addr = 0x2CAC;
                        break;
                    case 13:
                        start_addr = 0x2CAD;
                        break;
                    case 14:
                        start_addr = 0x2CAE;
                        break;
                    case 15:
                        start_addr = 0x2CAF;
                        break;
                    // Slots past 15 (num 17 and up) get the 0x0000 sentinel, which is rejected
                    // just below.
                    default:
                        start_addr = 0x0000;
                        break;
                }
                // A rejected slot sets TOP and returns before anything is sent.
                if (start_addr == 0x0000)
                {
                    process_type = ProcessType.TOP;
                    return;
                }

                // Reset once before the first try, as in the read; a value left at -1 or outside
                // 0–3 becomes NOT_RESPONSE.
                rcv_status = -1;
                // Each pass is one two-phase write. Error replies and timeouts are retried until
                // the last of TRIALNUM passes, and a failure on that last pass sets TOP.
                for (int ii = 0; ii < TRIALNUM; ii++)
                {
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);
                    // setSE1 sends only the target address; a false return skips both phases and
                    // ends the write with TOP.
                    ret = setSE1(start_addr);
                    if (ret)
                    {
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (rcv_flag == false) break;
                        }

                        if (timeout_timer.Enabled) timeout_timer.Stop();
                        Thread.Sleep(300);
                        // rcv_status here is the reply to the address phase.
                        switch (rcv_status)
                        {
                            case 0:     //success
                                // A status-0 reply to the address phase becomes NULL, and NULL
                                // ends the loop with CLOSE below; the data bytes are not sent on
                                // this path.
                                error_code = ErrorCode.NULL;
                                break;

                            case 1: //getErrorcode
                                // A write takes two phases. setSE1 sends the target address. A
                                // status-1 reply carrying Normal_OK, LONG_Receiving_ACK or
                                // LONG_Received_Over_ACK counts as accepted, and only then are
                                // the 256 data bytes sent. Any other return code here is treated
                                // as GET_ERRORCODE and goes to the retry rules below.
                                if (returnCode == CmdProc.ErrorParam.Normal_OK ||
                                    returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK ||
                                    returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK)
                                {
                                    // The timer is restarted for the data phase, and setData sends
                                    // all 256 bytes of NULL2. The outcome is judged only from
                                    // rcv_status and returnCode after rcv_flag clears.
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);
                                    setData(NULL2, 256);

                                    while (true)
                                    {
                                        Thread.Sleep(SN_NUM);
                                        if (rcv_flag == false) break;
                                    }

                                    if (timeout_timer.Enabled) timeout_timer.Stop();

                                    // Unlike the address phase, there is no 300 ms pause before
                                    // rcv_status is read here.
                                    switch (rcv_status)
                                    {
                                        case 0:     //success
                                            // Status 0 after the data phase also becomes NULL,
                                            // ending the write with CLOSE.
                                            error_code = ErrorCode.NULL;
                                            break;

                                        case 1: //getErrorcode
                                            // This is the only path that makes a write succeed:
                                            // the data phase must end with status 1 and Normal_OK
                                            // or LONG_Received_Over_ACK. LONG_Receiving_ACK is
                                            // accepted in the address phase but not here.
                                            if (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK ||
                                                returnCode == CmdProc.ErrorParam.Normal_OK)
                                            {
                                                error_code = ErrorCode.SUCCESS;
                                            }
                                            else
                                            {
                                                error_code = ErrorCode.GET_ERRORCODE;
                                            }

                                            break;

                                        case 2: //timeout
                                            error_code = ErrorCode.TIMEOUT;
                                            break;

                                        case 3: //disconnect
                                            error_code = ErrorCode.DISCONNECT;
                                            break;

                                        default:
                                            error_code = ErrorCode.NOT_RESPONSE;
                                            break;
                                    }
                                }
                                else
                                {
                                    error_code = ErrorCode.GET_ERRORCODE;
                                }

                                break;

                            case 2: //timeout
                                error_code = ErrorCode.TIMEOUT;
                                break;

                            case 3: //disconnect
                                error_code = ErrorCode.DISCONNECT;
                                break;

                            default:
                                error_code = ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        if (timeout_timer.Enabled) timeout_timer.Stop();
                        error_code = ErrorCode.NOT_SETCOMMAND;   //送信エラー
                    }

                    //Config.DO以外の場合、処理終了かどうかを判定
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        // ii = TRIALNUM ends the loop after this pass, with DO set; this is the
                        // only route to DO.
                        ii = TRIALNUM;  //成功であれば、繰り返しから抜ける
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // Retried on the next pass unless this was the last one: with TRIALNUM 3,
                        // failures at ii 0 and 1 retry, and a failure at ii 2 sets TOP.
                        if (ii == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            break;   //指定回数失敗したら、トップ画面ヘ戻る
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        // Timeouts follow the same last-pass rule as error replies.
                        if (ii == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            break;   //指定回数失敗したら、トップ画面ヘ戻る
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        //再接続(再試行を繰り返す回数指定)
                        for (int i = 0; i < (Int32)CONNECT_TRIALNUM; i++)
                        {
                            // Reconnect as in the read: up to CONNECT_TRIALNUM initNetwork calls,
                            // each followed by WAIT_TIME, stopping once okNetWork is true.
                            initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork) break;
                        }
                        // If a reconnect succeeds, the loop resends the address on its next pass;
                        // if that was the last pass, the method returns with process_type
                        // unchanged.
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            break;  //指定回数失敗したら、再起動画面ヘ
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        //再接続(再試行を繰り返す回数指定)
                        shutDownNetwork();
                        // The no-response case calls shutDownNetwork and waits WAIT_TIME before
                        // the same reconnect attempts.
                        Thread.Sleep(WAIT_TIME);
                        for (int i = 0; i < (Int32)CONNECT_TRIALNUM; i++)
                        {
                            initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork) break;
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            break;  //指定回数失敗したら、再起動画面ヘ
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        // NULL here means a status-0 reply in either phase, and it ends the write
                        // with CLOSE rather than DO.
                        process_type = ProcessType.CLOSE;
                        break;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // A failed address send ends with TOP and no retry.
                        process_type = ProcessType.TOP;
                        break;
                    }
                    else
                    {
                        // Any other code ends the write with CLOSE.
                        process_type = ProcessType.CLOSE;
                        break;
                    }
                }
            }
        }
        
        //ZEUS系列
        public void importEachM2ToSPIROM_ZEUS(bool type, byte num)
        {


            bool ret;           //戻り値
            ushort start_addr;  //書込み開始アドレス

            // Same block layout as the inline path: nine big-endian words in bytes 0–17, zeros
            // after.
            byte[] NULL2 = new byte[256];
            UInt32 M2_CAP = (UInt32)256;//読込み・書き込み容量[byte]

            UInt32 M2size;      //M2書込みデータ数
            ushort m2_tmp;    //M2書込みデータ
            byte num2;

            //---------------------------------------
            //EEPROM → M2 書き込み準備
            //---------------------------------------
            if (num > 0)
            {
                // num is 1-based and num2 is the 0-based slot; num 0 returns with nothing sent and
                // process_type unchanged.
                num2 = (byte)(num - 1);
            }
            else
            {
                return;
            }

            M2size = M2_CAP;

            // With type true the words come from dataM2_init starting at num2*9, so num 32 (slot
            // 31) reads indices 279–287. With type false, dataM2[0..8] is used for every slot.
            for (int i = 0; i < M2size; i++)
            {
                if (i < 18)
                {
                    if (type == false)
                    {
                        m2_tmp = dataM2[((i / 2))];
                    }
                    else
                    {
                        m2_tmp = dataM2_init[((i / 2) + num2 * 9)];
                    }

                    if (i % 2 == 0)
                        NULL2[i] = (byte)((m2_tmp & 0xFF00) >> 8);
                    else
                        NULL2[i] = (byte)(m2_tmp & 0x00FF);
                }
                else
                {
                    NULL2[i] = 0;
                }
            }
            //---------------------------------------
            //データ書き込み開始
            //---------------------------------------
            switch (num2)
            {

                // This table covers 32 slots at 0x2CA0 + num2 for 0–31. num 17 gives 0x2CB0 and
                // num 32 gives 0x2CBF, addresses that the inline path turns away.
                case 0:
                    start_addr = 0x2CA0;
                    break;
                case 1:
                    start_addr = 0x2CA1;
                    break;
                case 2:
                    start_addr = 0x2CA2;
                    break;
                case 3:
                    start_addr = 0x2CA3;
                    break;
                case 4:
                    start_addr = 0x2CA4;
                    break;
                case 5:
                    start_addr = 0x2CA5;
                    break;
                case 6:
                    start_addr = 0x2CA6;
                    break;
                case 7:
                    start_addr = 0x2CA7;
                    break;
                case 8:
                    start_addr = 0x2CA8;
                    break;
                case 9:
                    start_addr = 0x2CA9;
                    break;
                case 10:
                    start_addr = 0x2CAA;
                    break;
                case 11:
                    start_addr = 0x2CAB;
                    break;
                case 12:
                    start_addr = 0x2CAC;
                    break;
                case 13:
                    start_addr = 0x2CAD;
                    break;
                case 14:
                    start_addr = 0x2CAE;
                    break;
                case 15:
                    start_addr = 0x2CAF;
                    break;
                case 16:
                    start_addr = 0x2CB0;
                    break;
                case 17:
                    start_addr = 0x2CB1;
                    break;
                case 18:
                    start_addr = 0x2CB2;
                    break;
                case 19:
                    start_addr = 0x2CB3;
                    break;
                case 20:
                    start_addr = 0x2CB4;
                    break;
                case 21:
                    start_addr = 0x2CB5;
                    break;
                case 22:
                    start_addr = 0x2CB6;
                    break;
                case 23:
                    start_addr = 0x2CB7;
                    break;
                case 24:
                    start_addr = 0x2CB8;
                    break;
                case 25:
                    start_addr = 0x2CB9;
                    break;
                case 26:
                    start_addr = 0x2CBA;
                    break;
                case 27:
                    start_addr = 0x2CBB;
                    break;
                case 28:
                    start_addr = 0x2CBC;
                    break;
                case 29:
                    start_addr = 0x2CBD;
                    break;
                case 30:
                    start_addr = 0x2CBE;
                    break;
                case 31:
                    start_addr = 0x2CBF;
                    break;
                // num 33 and up get the 0x0000 sentinel and return with TOP before any exchange.
                default:
                    start_addr = 0x0000;
                    break;
            }
            if (start_addr == 0x0000)
            {
                process_type = ProcessType.TOP;
                return;
            }

            // From here the exchange matches the inline path: the address goes out through setSE1
            // and the data through setData, under the same retry and reconnect rules.
            rcv_status = -1;
            for (int ii = 0; ii < TRIALNUM; ii++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                // A false return means the address command was not sent; it becomes NOT_SETCOMMAND
                // and ends with TOP.
                ret = setSE1(start_addr);
                if (ret)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false) break;
                    }

                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    Thread.Sleep(300);
                    switch (rcv_status)
                    {
                        case 0:     //success
                            // A status-0 reply to the address phase yields NULL, which ends the
                            // loop with CLOSE without sending data.
                            error_code = ErrorCode.NULL;
                            break;

                        case 1: //getErrorcode
                            // The same three accepted codes as the inline address check; only they
                            // let the 256 bytes go out, and any other code is retried as
                            // GET_ERRORCODE.
                            if (returnCode == CmdProc.ErrorParam.Normal_OK ||
                                returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK ||
                                returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK)
                            {
                                timeout_timer.Start();
                                Thread.Sleep(WAIT_TIME_CMP);
                                // setData sends all 256 bytes of NULL2 for the slot address chosen
                                // above.
                                setData(NULL2, 256);

                                while (true)
                                {
                                    Thread.Sleep(SN_NUM);

                                    if (rcv_flag == false) break;
                                }

                                if (timeout_timer.Enabled) timeout_timer.Stop();

                                switch (rcv_status)
                                {
                                    case 0:     //success
                                        error_code = ErrorCode.NULL;
                                        break;

                                    case 1: //getErrorcode
                                        // Success needs one of these two codes after the data; a
                                        // LONG_Receiving_ACK at this point counts as an error
                                        // reply and is retried.
                                        if (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK ||
                                            returnCode == CmdProc.ErrorParam.Normal_OK)
                                        {
                                            error_code = ErrorCode.SUCCESS;
                                        }
                                        else
                                        {
                                            error_code = ErrorCode.GET_ERRORCODE;
                                        }

                                        break;

                                    case 2: //timeout
                                        error_code = ErrorCode.TIMEOUT;
                                        break;

                                    case 3: //disconnect
                                        error_code = ErrorCode.DISCONNECT;
                                        break;

                                    default:
                                        error_code = ErrorCode.NOT_RESPONSE;
                                        break;
                                }
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }

                            break;

                        case 2: //timeout
                            error_code = ErrorCode.TIMEOUT;
                            break;

                        case 3: //disconnect
                            error_code = ErrorCode.DISCONNECT;
                            break;

                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;   //送信エラー
                }

                //Config.DO以外の場合、処理終了かどうかを判定
                if (error_code == ErrorCode.SUCCESS)
                {
                    // Success is the only path to DO; ii = TRIALNUM stops further passes.
                    ii = TRIALNUM;  //成功であれば、繰り返しから抜ける
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    // Error replies retry until the last pass, which sets TOP.
                    if (ii == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;
                        break;   //指定回数失敗したら、トップ画面ヘ戻る
                    }
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    if (ii == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;
                        break;   //指定回数失敗したら、トップ画面ヘ戻る
                    }
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //再接続(再試行を繰り返す回数指定)
                    for (int i = 0; i < (Int32)CONNECT_TRIALNUM; i++)
                    {
                        // Reconnect up to CONNECT_TRIALNUM times in Compatible mode; a success
                        // lets the loop resend the address on its next pass.
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        // All reconnects failed, so RE_BOOT is set and the write loop ends.
                        process_type = ProcessType.RE_BOOT;
                        break;  //指定回数失敗したら、再起動画面ヘ
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //再接続(再試行を繰り返す回数指定)
                    shutDownNetwork();
                    // The link is shut down first, then WAIT_TIME passes before reconnecting.
                    Thread.Sleep(WAIT_TIME);
                    for (int i = 0; i < (Int32)CONNECT_TRIALNUM; i++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;  //指定回数失敗したら、再起動画面ヘ
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    // A status-0 reply in either phase lands here and ends with CLOSE.
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // An unsent address command gives TOP, with no retry.
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }

        //LEO系列
        public void importEachM2ToSPIROM_LEO3(bool type, byte num)
        {


            bool ret;           //戻り値
            ushort start_addr;  //書込み開始アドレス

            // The block layout matches the other write paths; only the address table differs.
            byte[] NULL2 = new byte[256];
            UInt32 M2_CAP = (UInt32)256;//読込み・書き込み容量[byte]

            UInt32 M2size;      //M2書込みデータ数
            ushort m2_tmp;    //M2書込みデータ
            byte num2;

            //---------------------------------------
            //EEPROM → M2 書き込み準備
            //---------------------------------------
            if (num > 0)
            {
                // num 1 is slot 0; num 0 returns before anything is built or sent.
                num2 = (byte)(num - 1);
            }
            else
            {
                return;
            }

            M2size = M2_CAP;

            // For num 1 with type true, dataM2_init[0..8] go out, which is where a read with num 0
            // stored them.
            for (int i = 0; i < M2size; i++)
            {
                if (i < 18)
                {
                    if (type == false)
                    {
                        m2_tmp = dataM2[((i / 2))];
                    }
                    else
                    {
                        m2_tmp = dataM2_init[((i / 2) + num2 * 9)];
                    }

                    if (i % 2 == 0)
                        NULL2[i] = (byte)((m2_tmp & 0xFF00) >> 8);
                    else
                        NULL2[i] = (byte)(m2_tmp & 0x00FF);
                }
                else
                {
                    NULL2[i] = 0;
                }
            }
            //---------------------------------------
            //データ書き込み開始
            //---------------------------------------
            switch (num2)
            {

                // Slot addresses run 0x4890 + num2 for 0–31: num 1 gives 0x4890 and num 32 gives
                // 0x48AF. These differ from the 0x48C0-based addresses that backUpM2ToFile_LEO3
                // reads from.
                case 0:
                    start_addr = 0x4890;
                    break;
                case 1:
                    start_addr = 0x4891;
                    break;
                case 2:
                    start_addr = 0x4892;
                    break;
                case 3:
                    start_addr = 0x4893;
                    break;
                case 4:
                    start_addr = 0x4894;
                    break;
                case 5:
                    start_addr = 0x4895;
                    break;
                case 6:
                    start_addr = 0x4896;
                    break;
                case 7:
                    start_addr = 0x4897;
                    break;
                case 8:
                    start_addr = 0x4898;
                    break;
                case 9:
                    start_addr = 0x4899;
                    break;
                case 10:
                    start_addr = 0x489A;
                    break;
                case 11:
                    start_addr = 0x489B;
                    break;
                case 12:
                    start_addr = 0x489C;
                    break;
                case 13:
                    start_addr = 0x489D;
                    break;
                case 14:
                    start_addr = 0x489E;
                    break;
                case 15:
                    start_addr = 0x489F;
                    break;
                case 16:
                    start_addr = 0x48A0;
                    break;
                case 17:
                    start_addr = 0x48A1;
                    break;
                case 18:
                    start_addr = 0x48A2;
                    break;
                case 19:
                    start_addr = 0x48A3;
                    break;
                case 20:
                    start_addr = 0x48A4;
                    break;
                case 21:
                    start_addr = 0x48A5;
                    break;
                case 22:
                    start_addr = 0x48A6;
                    break;
                case 23:
                    start_addr = 0x48A7;
                    break;
                case 24:
                    start_addr = 0x48A8;
                    break;
                case 25:
                    start_addr = 0x48A9;
                    break;
                case 26:
                    start_addr = 0x48AA;
                    break;
                case 27:
                    start_addr = 0x48AB;
                    break;
                case 28:
                    start_addr = 0x48AC;
                    break;
                case 29:
                    start_addr = 0x48AD;
                    break;
                case 30:
                    start_addr = 0x48AE;
                    break;
                case 31:
                    start_addr = 0x48AF;
                    break;
                // num 33 and up get the 0x0000 sentinel and end with TOP.
                default:
                    start_addr = 0x0000;
                    break;
            }
            if (start_addr == 0x0000)
            {
                process_type = ProcessType.TOP;
                return;
            }

            // Reset once before the first pass; the exchange below has the same status handling as
            // the ZEUS write.
            rcv_status = -1;
            for (int ii = 0; ii < TRIALNUM; ii++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                // Address phase: the data is sent only after an accepted status-1 reply.
                ret = setSE1(start_addr);
                if (ret)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false) break;
                    }

                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    Thread.Sleep(300);
                    switch (rcv_status)
                    {
                        case 0:     //success
                            // Status 0 here skips the data phase and ends with CLOSE through NULL.
                            error_code = ErrorCode.NULL;
                            break;

                        case 1: //getErrorcode
                            if (returnCode == CmdProc.ErrorParam.Normal_OK ||
                                returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK ||
                                returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK)
                            {
                                timeout_timer.Start();
                                Thread.Sleep(WAIT_TIME_CMP);
                                // Data phase for the slot address sent above, all 256 bytes of
                                // NULL2.
                                setData(NULL2, 256);

                                while (true)
                                {
                                    Thread.Sleep(SN_NUM);

                                    if (rcv_flag == false) break;
                                }

                                if (timeout_timer.Enabled) timeout_timer.Stop();

                                switch (rcv_status)
                                {
                                    case 0:     //success
                                        error_code = ErrorCode.NULL;
                                        break;

                                    case 1: //getErrorcode
                                        // The data phase accepts only LONG_Received_Over_ACK or
                                        // Normal_OK; any other code is retried as GET_ERRORCODE.
                                        if (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK ||
                                            returnCode == CmdProc.ErrorParam.Normal_OK)
                                        {
                                            error_code = ErrorCode.SUCCESS;
                                        }
                                        else
                                        {
                                            error_code = ErrorCode.GET_ERRORCODE;
                                        }

                                        break;

                                    case 2: //timeout
                                        error_code = ErrorCode.TIMEOUT;
                                        break;

                                    case 3: //disconnect
                                        error_code = ErrorCode.DISCONNECT;
                                        break;

                                    default:
                                        error_code = ErrorCode.NOT_RESPONSE;
                                        break;
                                }
                            }
                            else
                            {
                                error_code = ErrorCode.GET_ERRORCODE;
                            }

                            break;

                        case 2: //timeout
                            error_code = ErrorCode.TIMEOUT;
                            break;

                        case 3: //disconnect
                            error_code = ErrorCode.DISCONNECT;
                            break;

                        default:
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;   //送信エラー
                }

                //Config.DO以外の場合、処理終了かどうかを判定
                if (error_code == ErrorCode.SUCCESS)
                {
                    // ii = TRIALNUM exits after this pass with DO set.
                    ii = TRIALNUM;  //成功であれば、繰り返しから抜ける
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                    // A failure on the last pass sets TOP; earlier failures retry.
                    if (ii == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;
                        break;   //指定回数失敗したら、トップ画面ヘ戻る
                    }
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                    // Timeouts have the same retry limit.
                    if (ii == TRIALNUM - 1)
                    {
                        process_type = ProcessType.TOP;
                        break;   //指定回数失敗したら、トップ画面ヘ戻る
                    }
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    //再接続(再試行を繰り返す回数指定)
                    for (int i = 0; i < (Int32)CONNECT_TRIALNUM; i++)
                    {
                        // Up to CONNECT_TRIALNUM reconnects, each followed by WAIT_TIME, stopping
                        // once okNetWork is true.
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    // If a reconnect works, the next pass resends the address; on the last pass
                    // the method returns with process_type unchanged.
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;  //指定回数失敗したら、再起動画面ヘ
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
                    //再接続(再試行を繰り返す回数指定)
                    shutDownNetwork();
                    // The link is shut down and WAIT_TIME passes before reconnecting.
                    Thread.Sleep(WAIT_TIME);
                    for (int i = 0; i < (Int32)CONNECT_TRIALNUM; i++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) break;
                    }
                    if (!okNetWork)
                    {
                        process_type = ProcessType.RE_BOOT;
                        break;  //指定回数失敗したら、再起動画面ヘ
                    }
                }
                else if (error_code == ErrorCode.NULL)
                {
                    // NULL means status 0 in either phase and ends the write with CLOSE.
                    process_type = ProcessType.CLOSE;
                    break;
                }
                else if (error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A send failure gives TOP at once.
                    process_type = ProcessType.TOP;
                    break;
                }
                else
                {
                    // Other codes end with CLOSE.
                    process_type = ProcessType.CLOSE;
                    break;
                }
            }
        }
    }
}
