/*
 * Writes nine 16-bit M2 values to a device bank and reads stored banks back into dataM2_init,
 * through a command exchange driven by shared static receive state. Each write packs dataM2 high
 * byte first into the first 18 bytes of a zeroed 256-byte block, picks a bank number and sends SE1
 * for it; only a LONG_Receiving_ACK reply lets the block follow through setData. Each read sends
 * getSE1 for a bank derived from num and unpacks a 256-byte reply. Every exchange starts
 * timeout_timer, polls the static rcv_flag until it clears, then maps rcv_status and returnCode
 * onto error_code. A shared retry ladder turns error_code into process_type (DO, TOP, CLOSE or
 * RE_BOOT), reconnecting in Compatible mode on DISCONNECT or NOT_RESPONSE. writeM2ToSPIROM and its
 * LEO3 variant switch to Compatible mode first and call setToCEDIA afterwards; the RtA write and
 * both reads change no mode.
 */
using System.Windows.Forms;
using Network_Library;
using FileIO_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// Chooses the write path by projector type. ZH, ZM, ZL and ZP go to writeM2ToSPIROM_LEO3.
        /// Every other type runs the inline sequence below, which differs from the LEO3 path by the
        /// extra sendN_Comp call, the setM2BankNo lookup and its 0x2cc9 stop value. There is no
        /// return value: callers read the outcome from process_type and error_code.
        /// </summary>
        public void writeM2ToSPIROM()
        {
            if ((Program.mainCtrl.PJ_Type == ProjectorType.ZH) || (Program.mainCtrl.PJ_Type == ProjectorType.ZM) || (Program.mainCtrl.PJ_Type == ProjectorType.ZL) || (Program.mainCtrl.PJ_Type == ProjectorType.ZP))
            {
                // The else branch holds the whole inline sequence, so none of it runs for these
                // four types once the LEO3 write returns.
                this.writeM2ToSPIROM_LEO3();
            }
            else
            {
                byte[] data = new byte[256];
                // size bounds the packing loop, while setData below is passed the literal 256, so
                // both must stay equal to the length of data.
                int size = 256;
                bool ok;
                ushort bankNo;

                // process_type is read right after setToCompatible. Any value other than DO ends
                // the method with that value left in place, before anything is sent.
                this.setToCompatible();
                if (this.process_type != ProcessType.DO)
                {
                    return;
                }
                //データ送信
                Program.mainCtrl.sendN_Comp();

                // Packs dataM2[0..8] into bytes 0 to 17, high byte first, and zero-fills bytes 18
                // to 255, so dataM2 needs at least 9 entries. Example: dataM2[0] = 0xABCD gives
                // data[0] = 0xAB and data[1] = 0xCD; i = 17 takes the low byte of dataM2[8].
                for (int i = 0; i < size; i++)
                {
                    if (i < 18)
                    {
                        ushort M2_data = this.dataM2[i / 2];
                        if (i % 2 == 0)
                        {
                            data[i] = (byte)((M2_data & 0xff00) >> 8);
                        }
                        else
                        {
                            data[i] = (byte)(M2_data & 0x00ff);
                        }
                    }
                    else
                    {
                        // The trailing 238 bytes are always zero, yet setData still sends the full
                        // 256-byte block.
                        data[i] = 0x00;
                    }
                }

                // The bank number comes from setM2BankNo. A result of 0x2cc9 ends the write with
                // TOP before any SE1 is sent, and it returns without calling setToCEDIA.
                bankNo = this.setM2BankNo();
                if (bankNo == 0x2cc9)
                {
                    this.process_type = ProcessType.TOP;
                    return;
                }
                //SE1コマンド送信
                AppControl.rcv_status = -1;
                // Up to TRIALNUM attempts, each resending SE1 and, if accepted, the whole block.
                // SUCCESS ends the loop. GET_ERRORCODE and TIMEOUT retry until the final attempt.
                // DISCONNECT and NOT_RESPONSE reconnect, then retry. NULL, NOT_SETCOMMAND and any
                // other code return at once.
                for (int cnt = 0; cnt < TRIALNUM; cnt++)
                {
                    // The timer is started before the WAIT_TIME_CMP pause and the send, so that
                    // pause counts toward the same timed window as the reply.
                    this.timeout_timer.Start();
                    System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                    // A false result from setSE1 skips all waiting, becomes NOT_SETCOMMAND and
                    // ends the method with TOP on that same attempt.
                    ok = this.setSE1(bankNo);

                    if (ok)
                    {
                        // Polls every SN_NUM ms. The loop's only exit is rcv_flag reading false,
                        // so the switch below sees whatever rcv_status and returnCode hold at that
                        // moment.
                        while (true)
                        {
                            System.Threading.Thread.Sleep(SN_NUM);
                            if (AppControl.rcv_flag == false)
                            {
                                break;
                            }
                        }
                        if (this.timeout_timer.Enabled == true)
                        {
                            this.timeout_timer.Stop();
                        }
                        // A fixed 2000 ms pause after the SE1 reply and before its status is read.
                        // The RtA variant pauses only 300 ms at this point.
                        System.Threading.Thread.Sleep(2000);

                        // SE1 status mapping: 0x00 becomes NULL, 0x01 leads on to the data block,
                        // 0x02 TIMEOUT and 0x03 DISCONNECT. Any other value becomes NOT_RESPONSE,
                        // including the -1 stored before the loop.
                        switch (AppControl.rcv_status)
                        {
                            case 0x00: this.error_code = ErrorCode.NULL; break;
                            case 0x01:
                                // After SE1, only LONG_Receiving_ACK allows the data block to
                                // be sent. After the data block, only LONG_Received_Over_ACK
                                // counts as SUCCESS.
                                if (returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK)
                                {
                                    // The data block is a second timed exchange with the same
                                    // start, wait, poll and stop steps as SE1. It has no fixed
                                    // pause before its status is read.
                                    this.timeout_timer.Start();
                                    System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                                    // Sends all 256 bytes of the packed block, not only the 18
                                    // that carry dataM2.
                                    this.setData(data, 256);
                                    while (true)
                                    {
                                        System.Threading.Thread.Sleep(SN_NUM);
                                        if (AppControl.rcv_flag == false)
                                        {
                                            break;
                                        }
                                    }
                                    if (this.timeout_timer.Enabled == true)
                                    {
                                        this.timeout_timer.Stop();
                                    }
                                    // Status 0x00 also maps to NULL here, so a zero status after
                                    // the block ends the write with CLOSE rather than counting as
                                    // success.
                                    switch (AppControl.rcv_status)
                                    {
                                        case 0x00: this.error_code = ErrorCode.NULL; break;
                                        case 0x01:
                                            if (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK)
                                            {
                                                this.error_code = ErrorCode.SUCCESS;
                                            }
                                            else
                                            {
                                                this.error_code = ErrorCode.GET_ERRORCODE;
                                            }
                                            break;
                                        case 0x02: this.error_code = ErrorCode.TIMEOUT; break;
                                        case 0x03: this.error_code = ErrorCode.DISCONNECT; break;
                                        default: this.error_code = ErrorCode.NOT_RESPONSE; break;
                                    }
                                }
                                else
                                {
                                    // Any returnCode other than LONG_Receiving_ACK means the block
                                    // is never sent. The attempt counts as GET_ERRORCODE and goes
                                    // back to SE1 on the next attempt.
                                    this.error_code = ErrorCode.GET_ERRORCODE;
                                }
                                break;
                            case 0x02: this.error_code = ErrorCode.TIMEOUT; break;
                            case 0x03: this.error_code = ErrorCode.DISCONNECT; break;
                            default: this.error_code = ErrorCode.NOT_RESPONSE; break;
                        }
                    }
                    else
                    {
                        if (this.timeout_timer.Enabled == true)
                        {
                            this.timeout_timer.Stop();
                        }
                        this.error_code = ErrorCode.NOT_SETCOMMAND;
                    }

                    // SUCCESS stores DO and sets cnt to TRIALNUM, so the loop test fails after its
                    // increment and control falls through to setToCEDIA.
                    if (this.error_code == ErrorCode.SUCCESS)//正常時
                    {
                        cnt = TRIALNUM;
                        this.process_type = ProcessType.DO;
                    }
                    else if (this.error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // Gives up only on the final attempt. If TRIALNUM were 3, failures at cnt
                        // 0 and 1 would retry and a failure at cnt 2 would return TOP.
                        if (cnt == (TRIALNUM - 1))
                        {
                            this.process_type = ProcessType.TOP;
                            return;
                        }
                    }
                    else if (this.error_code == ErrorCode.TIMEOUT)
                    {
                        if (cnt == (TRIALNUM - 1))
                        {
                            this.process_type = ProcessType.TOP;
                            return;
                        }
                    }
                    else if (this.error_code == ErrorCode.DISCONNECT)
                    {
                        // Tries initNetwork in Compatible mode up to CONNECT_TRIALNUM times,
                        // waiting WAIT_TIME after each call and stopping at the first okNetWork.
                        // If none succeeds the method returns RE_BOOT; otherwise the next attempt,
                        // if any, resends SE1.
                        for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                        {
                            this.initNetwork(CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // Unlike DISCONNECT, this path shuts the network down and waits WAIT_TIME
                        // before running the same reconnect attempts.
                        this.shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                        {
                            this.initNetwork(CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code == ErrorCode.NULL)
                    {
                        // A 0x00 status after either command ends the write at once with CLOSE,
                        // without using the remaining attempts.
                        this.process_type = ProcessType.CLOSE;
                        return;
                    }
                    else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // NOT_SETCOMMAND returns TOP on its first occurrence, without using the
                        // remaining attempts.
                        this.process_type = ProcessType.TOP;
                        return;
                    }
                    else
                    {
                        this.process_type = ProcessType.CLOSE;
                        return;
                    }
                }

                // Reached only when the loop runs to its end. Every early return above leaves
                // without calling setToCEDIA. The outcome of the switch is again read from
                // process_type.
                this.setToCEDIA();
                if (this.process_type != ProcessType.DO)
                {
                    return;
                }
            }
        }


        /// <summary>
        /// Writes the nine dataM2 words for ZH, ZM, ZL and ZP projectors; writeM2ToSPIROM delegates
        /// here for those types. The command, status and retry flow matches the inline path there,
        /// but no sendN_Comp is sent first.
        /// </summary>
        public void writeM2ToSPIROM_LEO3()
        {
            byte[] data = new byte[256];
            int size = 256;
            bool ok;
            ushort bankNo;

            // The Compatible switch must leave process_type at DO before the block is built. Any
            // other value returns with that value unchanged.
            this.setToCompatible();
            if (this.process_type != ProcessType.DO)
            {
                return;
            }

            // Same packing as the inline path: dataM2[0..8] high byte first into bytes 0 to 17,
            // then zeros up to byte 255.
            for (int i = 0; i < size; i++)
            {
                if (i < 18)
                {
                    ushort M2_data = this.dataM2[i / 2];
                    if (i % 2 == 0)
                    {
                        data[i] = (byte)((M2_data & 0xff00) >> 8);
                    }
                    else
                    {
                        data[i] = (byte)(M2_data & 0x00ff);
                    }
                }
                else
                {
                    data[i] = 0x00;
                }
            }

            // ZP takes its bank from setM2BankNo_LEO3LP, and ZH, ZM and ZL take it from
            // setM2BankNo_LEO3. Both results go through the same stop check below.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                bankNo = this.setM2BankNo_LEO3LP();
            }
            else
            {
                bankNo = this.setM2BankNo_LEO3();
            }
            

            // 0x48b9 from either lookup ends the write with TOP before any SE1 is sent, returning
            // without setToCEDIA.
            if (bankNo == 0x48b9)
            {
                this.process_type = ProcessType.TOP;
                return;
            }
            //SE1コマンド送信
            AppControl.rcv_status = -1;
            // Each attempt resends SE1 and, when it is accepted, the whole 256-byte block. SUCCESS
            // ends the loop by moving cnt to TRIALNUM.
            for (int cnt = 0; cnt < TRIALNUM; cnt++)
            {
                this.timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // A false result skips the reply wait and ends the write with TOP through
                // NOT_SETCOMMAND.
                ok = this.setSE1(bankNo);

                if (ok)
                {
                    // Waits in SN_NUM ms steps until rcv_flag reads false. Nothing else bounds
                    // this loop.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (AppControl.rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (this.timeout_timer.Enabled == true)
                    {
                        this.timeout_timer.Stop();
                    }
                    // Same 2000 ms pause after the SE1 reply as the inline path of
                    // writeM2ToSPIROM.
                    System.Threading.Thread.Sleep(2000);

                    switch (AppControl.rcv_status)
                    {
                        case 0x00: this.error_code = ErrorCode.NULL; break;
                        case 0x01:
                            // Only LONG_Receiving_ACK lets the block go out. Any other code with
                            // status 0x01 becomes GET_ERRORCODE and is retried.
                            if (returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK)
                            {
                                // The timer is restarted for the block so that the block exchange
                                // gets its own timed window.
                                this.timeout_timer.Start();
                                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                                this.setData(data, 256);
                                while (true)
                                {
                                    System.Threading.Thread.Sleep(SN_NUM);
                                    if (AppControl.rcv_flag == false)
                                    {
                                        break;
                                    }
                                }
                                if (this.timeout_timer.Enabled == true)
                                {
                                    this.timeout_timer.Stop();
                                }
                                // After the block, 0x01 with LONG_Received_Over_ACK is the only
                                // path to SUCCESS. A 0x00 status maps to NULL and ends with CLOSE.
                                switch (AppControl.rcv_status)
                                {
                                    case 0x00: this.error_code = ErrorCode.NULL; break;
                                    case 0x01:
                                        if (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK)
                                        {
                                            this.error_code = ErrorCode.SUCCESS;
                                        }
                                        else
                                        {
                                            this.error_code = ErrorCode.GET_ERRORCODE;
                                        }
                                        break;
                                    case 0x02: this.error_code = ErrorCode.TIMEOUT; break;
                                    case 0x03: this.error_code = ErrorCode.DISCONNECT; break;
                                    default: this.error_code = ErrorCode.NOT_RESPONSE; break;
                                }
                            }
                            else
                            {
                                this.error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case 0x02: this.error_code = ErrorCode.TIMEOUT; break;
                        case 0x03: this.error_code = ErrorCode.DISCONNECT; break;
                        default: this.error_code = ErrorCode.NOT_RESPONSE; break;
                    }
                }
                else
                {
                    if (this.timeout_timer.Enabled == true)
                    {
                        this.timeout_timer.Stop();
                    }
                    this.error_code = ErrorCode.NOT_SETCOMMAND;
                }

                // SUCCESS keeps DO, so the mode switch after the loop runs.
                if (this.error_code == ErrorCode.SUCCESS)//正常時
                {
                    cnt = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (this.error_code == ErrorCode.GET_ERRORCODE)
                {
                    // On the last attempt the code error or timeout returns TOP. Earlier attempts
                    // start over with SE1.
                    if (cnt == (TRIALNUM - 1))
                    {
                        this.process_type = ProcessType.TOP;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.TIMEOUT)
                {
                    if (cnt == (TRIALNUM - 1))
                    {
                        this.process_type = ProcessType.TOP;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnects in Compatible mode up to CONNECT_TRIALNUM times, and returns
                    // RE_BOOT only if every try leaves okNetWork false.
                    for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                    {
                        this.initNetwork(CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The network is shut down and given WAIT_TIME before the reconnect attempts,
                    // unlike the DISCONNECT path.
                    this.shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                    {
                        this.initNetwork(CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.NULL)
                {
                    // No retry for a zero status: the write ends with CLOSE.
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // A rejected SE1 send ends with TOP on the first occurrence.
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }

            // Switches back to CEDIA only after the loop finishes. The trailing check reads the
            // result from process_type.
            this.setToCEDIA();
            if (this.process_type != ProcessType.DO)
            {
                return;
            }
        }


        /// <summary>
        /// Performs the SE1 and block write with no setToCompatible, sendN_Comp or setToCEDIA call,
        /// so it runs in whatever mode is current. Reconnects still call initNetwork in Compatible
        /// mode. It uses setM2BankNo with the 0x2cc9 stop value, and a 300 ms pause after SE1
        /// instead of 2000 ms.
        /// </summary>
        public void writeM2ToSPIROM_RtA()
        {
            byte[] data = new byte[256];
            int size = 256;
            bool ok;
            ushort bankNo;

            // Packs dataM2[0..8] high byte first into bytes 0 to 17 and zeros the rest. Example:
            // dataM2[8] = 0x0102 fills data[16] = 0x01 and data[17] = 0x02.
            for (int i = 0; i < size; i++)
            {
                if (i < 18)
                {
                    ushort M2_data = this.dataM2[i / 2];
                    if (i % 2 == 0)
                    {
                        data[i] = (byte)((M2_data & 0xff00) >> 8);
                    }
                    else
                    {
                        data[i] = (byte)(M2_data & 0x00ff);
                    }
                }
                else
                {
                    data[i] = 0x00;
                }
            }

            // 0x2cc9 stops the write with TOP before any command, as on the inline path of
            // writeM2ToSPIROM.
            bankNo = this.setM2BankNo();

            if (bankNo == 0x2cc9)
            {
                this.process_type = ProcessType.TOP;
                return;
            }
            //SE1コマンド送信
            AppControl.rcv_status = -1;
            // Up to TRIALNUM attempts with the same outcome ladder as the other writes. A
            // successful last step leaves process_type at DO, and nothing runs after the loop.
            for (int cnt = 0; cnt < TRIALNUM; cnt++)
            {
                this.timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                ok = this.setSE1(bankNo);

                if (ok)
                {
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (AppControl.rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (this.timeout_timer.Enabled == true)
                    {
                        this.timeout_timer.Stop();
                    }
                    // Only 300 ms here before the SE1 status is read, against 2000 ms in the other
                    // two writes.
                    System.Threading.Thread.Sleep(300);

                    // 0x00 is NULL, 0x01 continues to the block, 0x02 is TIMEOUT, 0x03 is
                    // DISCONNECT and any other value, including -1, is NOT_RESPONSE.
                    switch (AppControl.rcv_status)
                    {
                        case 0x00: this.error_code = ErrorCode.NULL; break;
                        case 0x01:
                            // The block is sent only after LONG_Receiving_ACK. Otherwise the
                            // attempt is recorded as GET_ERRORCODE.
                            if (returnCode == CmdProc.ErrorParam.LONG_Receiving_ACK)
                            {
                                this.timeout_timer.Start();
                                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                                this.setData(data, 256);
                                while (true)
                                {
                                    System.Threading.Thread.Sleep(SN_NUM);
                                    if (AppControl.rcv_flag == false)
                                    {
                                        break;
                                    }
                                }
                                if (this.timeout_timer.Enabled == true)
                                {
                                    this.timeout_timer.Stop();
                                }
                                // SUCCESS needs status 0x01 together with LONG_Received_Over_ACK.
                                // Any other 0x01 reply becomes GET_ERRORCODE.
                                switch (AppControl.rcv_status)
                                {
                                    case 0x00: this.error_code = ErrorCode.NULL; break;
                                    case 0x01:
                                        if (returnCode == CmdProc.ErrorParam.LONG_Received_Over_ACK)
                                        {
                                            this.error_code = ErrorCode.SUCCESS;
                                        }
                                        else
                                        {
                                            this.error_code = ErrorCode.GET_ERRORCODE;
                                        }
                                        break;
                                    case 0x02: this.error_code = ErrorCode.TIMEOUT; break;
                                    case 0x03: this.error_code = ErrorCode.DISCONNECT; break;
                                    default: this.error_code = ErrorCode.NOT_RESPONSE; break;
                                }
                            }
                            else
                            {
                                this.error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case 0x02: this.error_code = ErrorCode.TIMEOUT; break;
                        case 0x03: this.error_code = ErrorCode.DISCONNECT; break;
                        default: this.error_code = ErrorCode.NOT_RESPONSE; break;
                    }
                }
                else
                {
                    if (this.timeout_timer.Enabled == true)
                    {
                        this.timeout_timer.Stop();
                    }
                    this.error_code = ErrorCode.NOT_SETCOMMAND;
                }

                // Setting cnt to TRIALNUM makes this the last pass of the loop, and the method
                // ends with DO.
                if (this.error_code == ErrorCode.SUCCESS)//正常時
                {
                    cnt = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (this.error_code == ErrorCode.GET_ERRORCODE)
                {
                    // Code errors and timeouts return TOP only when cnt reaches TRIALNUM - 1.
                    // Before that, the next pass resends SE1.
                    if (cnt == (TRIALNUM - 1))
                    {
                        this.process_type = ProcessType.TOP;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.TIMEOUT)
                {
                    if (cnt == (TRIALNUM - 1))
                    {
                        this.process_type = ProcessType.TOP;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.DISCONNECT)
                {
                    // The reconnect stops at the first okNetWork. If all CONNECT_TRIALNUM tries
                    // fail the result is RE_BOOT.
                    for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                    {
                        this.initNetwork(CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The shutdown and wait come before the reconnect tries, so a silent link is
                    // rebuilt from scratch.
                    this.shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                    {
                        this.initNetwork(CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.NULL)
                {
                    // A zero status closes at once with CLOSE.
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // NOT_SETCOMMAND maps to TOP without retrying.
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }

        /// <summary>
        /// Reads one stored M2 bank back into dataM2_init. ZEUS_Z1, NX9, NX7 and NX5 go to
        /// backUpM2ToFile_ZEUS with its 32-bank range. No mode switch is made here. The outcome is
        /// reported through process_type and error_code.
        /// </summary>
        public void backUpM2ToFile(int num)
        {
            if ((Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1) || (Program.mainCtrl.PJ_Type == ProjectorType.NX9) || (Program.mainCtrl.PJ_Type == ProjectorType.NX7) || (Program.mainCtrl.PJ_Type == ProjectorType.NX5))
            {
                this.backUpM2ToFile_ZEUS(num);
            }
            else
            {
                byte[] data = new byte[256];
                ushort bankNo;
                bool ok;

                // Maps num 0 to 15 onto 0x2cb0 + num, up to 0x2cbf. Any other num, negative
                // included, reads 0x2cbf, the same bank as num 15.
                switch (num)
                {
                    case 0: bankNo = 0x2cb0; break;
                    case 1: bankNo = 0x2cb1; break;
                    case 2: bankNo = 0x2cb2; break;
                    case 3: bankNo = 0x2cb3; break;
                    case 4: bankNo = 0x2cb4; break;
                    case 5: bankNo = 0x2cb5; break;
                    case 6: bankNo = 0x2cb6; break;
                    case 7: bankNo = 0x2cb7; break;
                    case 8: bankNo = 0x2cb8; break;
                    case 9: bankNo = 0x2cb9; break;
                    case 10: bankNo = 0x2cba; break;
                    case 11: bankNo = 0x2cbb; break;
                    case 12: bankNo = 0x2cbc; break;
                    case 13: bankNo = 0x2cbd; break;
                    case 14: bankNo = 0x2cbe; break;
                    case 15: bankNo = 0x2cbf; break;
                    default: bankNo = 0x2cbf; break;
                }

                //GE1コマンド送信
                AppControl.rcv_status = -1;
                // Up to TRIALNUM read attempts. Unlike the writes, GET_ERRORCODE and TIMEOUT never
                // return early: they retry, and after the final attempt the loop just ends with
                // process_type unchanged.
                for (int cnt = 0; cnt < TRIALNUM; cnt++)
                {
                    this.timeout_timer.Start();
                    System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                    // A false getSE1 result skips the wait and becomes NOT_SETCOMMAND, which
                    // returns TOP.
                    ok = this.getSE1(bankNo);

                    if (ok)
                    {
                        while (true)
                        {
                            System.Threading.Thread.Sleep(SN_NUM);
                            if (AppControl.rcv_flag == false)
                            {
                                break;
                            }
                        }
                        if (this.timeout_timer.Enabled == true)
                        {
                            this.timeout_timer.Stop();
                        }
                        // A 300 ms pause before the reply status and buffer are examined.
                        System.Threading.Thread.Sleep(300);

                        // For a read, 0x00 is the success case that carries the bank data, and
                        // 0x01 is an error reply. The writes map 0x00 to NULL and use 0x01 to
                        // continue.
                        switch (AppControl.rcv_status)
                        {
                            case 0x00:
                                // Copies rcvLength bytes from the shared rcvData before the length
                                // is checked, so rcvData must hold at least rcvLength bytes.
                                byte[] temp = new byte[this.rcvLength];
                                for (int i = 0; i < this.rcvLength; i++)
                                {
                                    temp[i] = this.rcvData[i];
                                }
                                // Only a reply of exactly 256 bytes is accepted. Any other length
                                // becomes GET_ERRORCODE, and the read is retried.
                                if (this.rcvLength == 256)
                                {
                                    // Rebuilds the bank's nine words from bytes 0 to 17 into
                                    // dataM2_init[num*9] through dataM2_init[num*9+8], high byte
                                    // first. Example: num = 2, temp[0] = 0x12 and temp[1] = 0x34
                                    // set dataM2_init[18] to 0x1200, then to 0x1234.
                                    for (int i = 0; i < 256; i++)//256Byteはずです
                                    {
                                        if (i < 18)
                                        {
                                            if (i % 2 == 0)
                                            {
                                                // The even byte assigns rather than adds, which
                                                // discards the old word. The odd byte's += then
                                                // builds on a fresh high half, so the even byte must
                                                // be handled first.
                                                this.dataM2_init[num * 9 + i / 2] = (ushort)(temp[i] << 8);
                                            }
                                            else
                                            {
                                                this.dataM2_init[num * 9 + i / 2] += temp[i];
                                            }
                                        }
                                        data[i] = temp[i];
                                    }
                                    this.error_code = ErrorCode.SUCCESS;
                                }
                                else
                                {
                                    this.error_code = ErrorCode.GET_ERRORCODE;
                                }
                                break;
                            // A 0x01 status on a read counts as an error reply and is retried.
                            case 0x01: this.error_code = ErrorCode.GET_ERRORCODE; break;
                            case 0x02: this.error_code = ErrorCode.TIMEOUT; break;
                            case 0x03: this.error_code = ErrorCode.DISCONNECT; break;
                            default: this.error_code = ErrorCode.NOT_RESPONSE; break;
                        }

                    }
                    else
                    {
                        if (this.timeout_timer.Enabled == true)
                        {
                            this.timeout_timer.Stop();
                        }
                        this.error_code = ErrorCode.NOT_SETCOMMAND;
                    }

                    // A good 256-byte reply ends the loop with DO.
                    if (this.error_code == ErrorCode.SUCCESS)//正常時
                    {
                        cnt = TRIALNUM;
                        this.process_type = ProcessType.DO;
                    }
                    else if (this.error_code == ErrorCode.GET_ERRORCODE)
                    {
                    }
                    else if (this.error_code == ErrorCode.TIMEOUT)
                    {
                    }
                    else if (this.error_code == ErrorCode.DISCONNECT)
                    {
                        // Reconnects in Compatible mode up to CONNECT_TRIALNUM times. If none
                        // succeeds the method returns RE_BOOT; otherwise the read is retried.
                        for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                        {
                            this.initNetwork(CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // The network is shut down and given WAIT_TIME before the reconnect tries.
                        this.shutDownNetwork();
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                        {
                            this.initNetwork(CmdProc.CommandMode.Compatible);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork)
                            {
                                break;
                            }
                        }
                        if (!this.okNetWork)
                        {
                            this.process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code == ErrorCode.NULL)
                    {
                        // In a read, NULL comes only from the fallthrough else branch. Any code
                        // not handled above closes with CLOSE.
                        this.process_type = ProcessType.CLOSE;
                        return;
                    }
                    else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // A rejected getSE1 send ends the read with TOP at once.
                        this.process_type = ProcessType.TOP;
                        return;
                    }
                    else
                    {
                        this.process_type = ProcessType.CLOSE;
                        return;
                    }
                }
            }
        }


        /// <summary>
        /// Same read flow as backUpM2ToFile for ZEUS_Z1, NX9, NX7 and NX5 projectors, over 32 banks
        /// starting at 0x3330 instead of 16 starting at 0x2cb0.
        /// </summary>
        public void backUpM2ToFile_ZEUS(int num)
        {
            byte[] data = new byte[256];
            ushort bankNo;
            bool ok;

            // Maps num 0 to 31 onto 0x3330 + num, up to 0x334f. Any other num reads 0x334f. The
            // dataM2_init index below still uses num itself, so num = 31 fills entries 279 to 287,
            // and the array needs at least num * 9 + 9 entries.
            switch (num)
            {
                case 0: bankNo = 0x3330; break;
                case 1: bankNo = 0x3331; break;
                case 2: bankNo = 0x3332; break;
                case 3: bankNo = 0x3333; break;
                case 4: bankNo = 0x3334; break;
                case 5: bankNo = 0x3335; break;
                case 6: bankNo = 0x3336; break;
                case 7: bankNo = 0x3337; break;
                case 8: bankNo = 0x3338; break;
                case 9: bankNo = 0x3339; break;
                case 10: bankNo = 0x333a; break;
                case 11: bankNo = 0x333b; break;
                case 12: bankNo = 0x333c; break;
                case 13: bankNo = 0x333d; break;
                case 14: bankNo = 0x333e; break;
                case 15: bankNo = 0x333f; break;
                case 16: bankNo = 0x3340; break;
                case 17: bankNo = 0x3341; break;
                case 18: bankNo = 0x3342; break;
                case 19: bankNo = 0x3343; break;
                case 20: bankNo = 0x3344; break;
                case 21: bankNo = 0x3345; break;
                case 22: bankNo = 0x3346; break;
                case 23: bankNo = 0x3347; break;
                case 24: bankNo = 0x3348; break;
                case 25: bankNo = 0x3349; break;
                case 26: bankNo = 0x334a; break;
                case 27: bankNo = 0x334b; break;
                case 28: bankNo = 0x334c; break;
                case 29: bankNo = 0x334d; break;
                case 30: bankNo = 0x334e; break;
                case 31: bankNo = 0x334f; break;
                default: bankNo = 0x334f; break;
            }

            //GE1コマンド送信
            AppControl.rcv_status = -1;
            // Up to TRIALNUM attempts. Error replies and timeouts retry until the loop runs out,
            // without setting TOP.
            for (int cnt = 0; cnt < TRIALNUM; cnt++)
            {
                this.timeout_timer.Start();
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // A false getSE1 result becomes NOT_SETCOMMAND and returns TOP without waiting.
                ok = this.getSE1(bankNo);

                if (ok)
                {
                    while (true)
                    {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (AppControl.rcv_flag == false)
                        {
                            break;
                        }
                    }
                    if (this.timeout_timer.Enabled == true)
                    {
                        this.timeout_timer.Stop();
                    }
                    // A 300 ms pause before the reply is read, as in backUpM2ToFile.
                    System.Threading.Thread.Sleep(300);

                    // 0x00 carries the bank data, 0x01 is an error reply, 0x02 is TIMEOUT, 0x03 is
                    // DISCONNECT, and any other value, including -1, is NOT_RESPONSE.
                    switch (AppControl.rcv_status)
                    {
                        case 0x00:
                            // The copy length comes from rcvLength, so rcvData must hold at least
                            // that many bytes.
                            byte[] temp = new byte[this.rcvLength];
                            for (int i = 0; i < this.rcvLength; i++)
                            {
                                temp[i] = this.rcvData[i];
                            }
                            // Any reply length other than 256 is treated as GET_ERRORCODE and
                            // leaves dataM2_init untouched for this bank.
                            if (this.rcvLength == 256)
                            {
                                for (int i = 0; i < 256; i++)//256Byteはずです
                                {
                                    if (i < 18)
                                    {
                                        if (i % 2 == 0)
                                        {
                                            // Assigning the high byte replaces the old word before
                                            // += adds the low byte. Example: bytes 0xAB, 0xCD give
                                            // 0xAB00, then 0xABCD.
                                            this.dataM2_init[num * 9 + i / 2] = (ushort)(temp[i] << 8);
                                        }
                                        else
                                        {
                                            this.dataM2_init[num * 9 + i / 2] += temp[i];
                                        }
                                    }
                                    data[i] = temp[i];
                                }
                                this.error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                this.error_code = ErrorCode.GET_ERRORCODE;
                            }
                            break;
                        case 0x01: this.error_code = ErrorCode.GET_ERRORCODE; break;
                        case 0x02: this.error_code = ErrorCode.TIMEOUT; break;
                        case 0x03: this.error_code = ErrorCode.DISCONNECT; break;
                        default: this.error_code = ErrorCode.NOT_RESPONSE; break;
                    }

                }
                else
                {
                    if (this.timeout_timer.Enabled == true)
                    {
                        this.timeout_timer.Stop();
                    }
                    this.error_code = ErrorCode.NOT_SETCOMMAND;
                }

                // SUCCESS keeps DO and ends the loop by setting cnt to TRIALNUM.
                if (this.error_code == ErrorCode.SUCCESS)//正常時
                {
                    cnt = TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (this.error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (this.error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (this.error_code == ErrorCode.DISCONNECT)
                {
                    // Up to CONNECT_TRIALNUM Compatible-mode reconnects. If all fail the method
                    // returns RE_BOOT; otherwise the next attempt resends getSE1.
                    for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                    {
                        this.initNetwork(CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The network is shut down and given WAIT_TIME before reconnecting.
                    this.shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int cnt2 = 0; cnt2 < CONNECT_TRIALNUM; cnt2++)
                    {
                        this.initNetwork(CmdProc.CommandMode.Compatible);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.NULL)
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // NOT_SETCOMMAND ends the read with TOP at once.
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    // Any other code closes with CLOSE.
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }
    }
}
