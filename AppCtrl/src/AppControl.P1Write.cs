/*
 * Writes one colour's table of 16-bit values (p1Red, p1Green or p1Blue) to device memory one
 * fixed-size block at a time, and can read each block back to confirm it. Each of the three
 * methods packs table entries into a big-endian byte block and derives a device address from a
 * colour bank plus the block offset. It then runs two exchanges in order: an address command
 * (setSE1 or setSE2) that must be answered with LONG_Receiving_ACK, then setData, whose answer
 * must be LONG_Received_Over_ACK. Every exchange starts timeout_timer, waits, sends, and polls the
 * shared rcv_flag until it clears, then reads rcv_status, returnCode, rcvData and rcvLength. These
 * fields are filled outside these methods and are shared by all exchanges, which run one after
 * another on the calling thread. Outcomes go into error_code, and process_type tells the caller
 * what to do next: DO after success, or TOP, CLOSE or RE_BOOT when the method gives up.
 */
using System;
using Network_Library;
using AppSetingInfoFile;
using Sensor_Library;
using System.Threading;
using System.Timers;
using Icon_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        /////////////////////////////////////////////////////////////////////////////////
        // ＥＥＰＲＯＭに書き込む for Calibration 
        /////////////////////////////////////////////////////////////////////////////////
        public bool importEachP1ToSPIROM_LEO3(int color, ushort offset, bool check, byte num)
        {
            // Writes one 256-byte block of the chosen colour into the bank set picked by num and
            // returns true only when a pass of write plus optional read-back ends with isOK true.
            // Up to three such passes are made. error_code and process_type are left set for the
            // caller, and the method can return false before any exchange when num is out of
            // range.
            bool ret;
            ushort a;
            ushort bankR;
            ushort bankG;
            ushort bankB;
            // data is both the payload sent to the device and the reference for the read-back
            // comparison; its 256 bytes carry 128 table entries.
            byte[] data = new byte[256];
            int dataLength = 256;
            ushort temp;
            byte num2;

            // num counts from 1, and num2 is its zero-based index into the bank table below.
            if (num > 0)
            {
                num2 = (byte)(num - 1);
            }
            else
            {
                // num 0 is refused at once, and unlike the other early exits it leaves error_code
                // and process_type untouched.
                return false;
            }
            bool isOK = true;

            // Each index selects three banks spaced 0x20 apart for red, green and blue, and each
            // index starts 0x60 after the previous one. For example, num 2 gives index 1 and banks
            // 0x4950, 0x4970 and 0x4990, directly after index 0's blue bank 0x4930.
            switch (num2)
            {
                case 0:
                    bankR = 0x48F0;
                    bankG = 0x4910;
                    bankB = 0x4930;
                    break;
                case 1:
                    bankR = 0x4950;
                    bankG = 0x4970;
                    bankB = 0x4990;
                    break;
                case 2:
                    bankR = 0x49B0;
                    bankG = 0x49D0;
                    bankB = 0x49F0;
                    break;
                case 3:
                    bankR = 0x4A10;
                    bankG = 0x4A30;
                    bankB = 0x4A50;
                    break;
                case 4:
                    bankR = 0x4A70;
                    bankG = 0x4A90;
                    bankB = 0x4AB0;
                    break;
                case 5:
                    bankR = 0x4AD0;
                    bankG = 0x4AF0;
                    bankB = 0x4B10;
                    break;
                case 6:
                    bankR = 0x4B30;
                    bankG = 0x4B50;
                    bankB = 0x4B70;
                    break;
                case 7:
                    bankR = 0x4B90;
                    bankG = 0x4BB0;
                    bankB = 0x4BD0;
                    break;
                case 8:
                    bankR = 0x4BF0;
                    bankG = 0x4C10;
                    bankB = 0x4C30;
                    break;
                case 9:
                    bankR = 0x4C50;
                    bankG = 0x4C70;
                    bankB = 0x4C90;
                    break;
                case 10:
                    bankR = 0x4CB0;
                    bankG = 0x4CD0;
                    bankB = 0x4CF0;
                    break;
                case 11:
                    bankR = 0x4D10;
                    bankG = 0x4D30;
                    bankB = 0x4D50;
                    break;
                case 12:
                    bankR = 0x4D70;
                    bankG = 0x4D90;
                    bankB = 0x4DB0;
                    break;
                case 13:
                    bankR = 0x4DD0;
                    bankG = 0x4DF0;
                    bankB = 0x4E10;
                    break;
                case 14:
                    bankR = 0x4E30;
                    bankG = 0x4E50;
                    bankB = 0x4E70;
                    break;
                case 15:
                    bankR = 0x4E90;
                    bankG = 0x4EB0;
                    bankB = 0x4ED0;
                    break;
                // Reached for num above 16; the zero banks mark the case as unusable for the check
                // that follows.
                default:
                    bankR = 0x0;
                    bankG = 0x0;
                    bankB = 0x0;
                    break;
            
            }
            // Only the default case yields zero, so this rejects num above 16 with NOT_SETCOMMAND.
            // The non-short-circuit | simply ORs three bool tests.
            if (bankR == 0 | bankG == 0 | bankB == 0)
            {
                error_code = ErrorCode.NOT_SETCOMMAND;
                return false;
            }
            // Packs the table big-endian, two bytes per entry: byte i comes from entry (offset*256
            // + i)/2, taking the high byte at even i and the low byte at odd i. For offset 2 and i
            // 5 the entry is (512+5)/2 = 258, and the byte is its low half. A whole block covers
            // entries offset*128 through offset*128+127.
            for (int i = 0; i < dataLength; i++)
            {
                switch (color)
                {
                    case 0:
                        temp = p1Red[(offset * 256 + i) / 2];
                        break;
                    case 1:
                        temp = p1Green[(offset * 256 + i) / 2];
                        break;
                    case 2:
                        temp = p1Blue[(offset * 256 + i) / 2];
                        break;
                    // A colour other than 0, 1 or 2 makes every byte of the block zero.
                    default:
                        temp = 0;
                        break;
                }

                if (i % 2 == 0)
                {
                    data[i] = (byte)((temp & 0xff00) >> 8);
                }
                else
                {
                    data[i] = (byte)(temp & 0x00ff);
                }
            }

            // The device address is the colour's bank plus offset, one address step per 256-byte
            // block. With num 1, red and offset 3 this is 0x48F0 + 3 = 0x48F3. The cast keeps only
            // the low 16 bits of the sum.
            switch (color)
            {
                case 0:
                    a = (ushort)(bankR + offset);
                    break;
                case 1:
                    a = (ushort)(bankG + offset);
                    break;
                case 2:
                    a = (ushort)(bankB + offset);
                    break;
                default:
                    a = 0;
                    break;
            }

            // Each pass writes the block, verifies it when check is set, and ends the loop as soon
            // as isOK is true. After three unsuccessful passes the method falls through to return
            // isOK as false.
            for (int trial = 0; trial < 3; trial++)
            {
                // Resetting to -1 matters because -1 matches no case below and maps to
                // NOT_RESPONSE unless a new receive result replaces it.
                rcv_status = -1;
                // Retry loop for the write handshake, allowing up to TRIALNUM attempts; success
                // ends it early by pushing i to TRIALNUM.
                for (int i = 0; i < TRIALNUM; i++)
                {

                    // The timer is armed before the WAIT_TIME_CMP pause and before sending, so it
                    // is already running while the command goes out.
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);
                    // setSE1 sends the address command for a. A false return means it was not
                    // sent, which becomes NOT_SETCOMMAND in the else branch.
                    ret = setSE1(a);
                    if (ret)
                    {
                        // Polls every SN_NUM ms until rcv_flag reads false. This loop never writes
                        // the flag, so it ends only when code outside this method clears it.
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (rcv_flag == false) break;
                        }
                        // The Enabled test allows for the timer having already stopped on its own
                        // before the reply arrived.
                        if (timeout_timer.Enabled) timeout_timer.Stop();
                        // A fixed 300 ms pause separates the end of polling from reading
                        // rcv_status and returnCode.
                        Thread.Sleep(300);
                        // With rcv_status 1, returnCode decides the outcome. 0 maps to NULL, 2 to
                        // TIMEOUT, 3 to DISCONNECT, and any other value, including the reset value
                        // -1, to NOT_RESPONSE.
                        switch (rcv_status)
                        {
                            case 0:
                                error_code = ErrorCode.NULL;
                                break;
                            case 1:
                                // After address selection, only LONG_Receiving_ACK counts as
                                // accepted. The data step below accepts only
                                // LONG_Received_Over_ACK.
                                if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                {
                                    // The data exchange follows the same arm-wait-send-poll
                                    // pattern as the address step, but omits the 300 ms pause
                                    // before reading the result.
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);
                                    // setData's return value is not examined; this step is judged
                                    // only by rcv_status and returnCode after the poll.
                                    setData(data, 256);
                                    while (true)
                                    {
                                        Thread.Sleep(SN_NUM);
                                        if (rcv_flag == false) break;
                                    }
                                    if (timeout_timer.Enabled) timeout_timer.Stop();
                                    // This uses the same rcv_status mapping as the address step,
                                    // and only this step can produce SUCCESS.
                                    switch (rcv_status)
                                    {
                                        case 0:
                                            error_code = ErrorCode.NULL;
                                            break;
                                        case 1:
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
                                    // Any reply to the address command other than
                                    // LONG_Receiving_ACK counts as a device error and is retried
                                    // like one.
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
                        // The command was never sent, so the armed timer is stopped here, since no
                        // reply will stop the polling path.
                        if (timeout_timer.Enabled) timeout_timer.Stop();
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                 
                    // Setting i to TRIALNUM makes the inner loop end after this iteration's
                    // increment; DO marks the write as done.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // Device errors are retried, and only the last of the TRIALNUM attempts
                        // gives up with TOP.
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        // Timeouts follow the same rule: retry, then TOP on the last attempt.
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // Tries up to CONNECT_TRIALNUM reconnections in Compatible mode, checking
                        // okNetWork after each WAIT_TIME pause. If one succeeds, the next inner
                        // iteration repeats the write; if none does, the method ends with RE_BOOT.
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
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
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // Unlike DISCONNECT, a missing or unrecognised reply first shuts the
                        // network down and waits WAIT_TIME before reconnecting.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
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
                    else if (error_code == ErrorCode.NULL)
                    {
                        // rcv_status 0 in either write step maps to NULL, which ends the method
                        // with CLOSE instead of retrying.
                        process_type = ProcessType.CLOSE;
                        return false;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // A failed send is not retried; the caller is sent back with TOP.
                        process_type = ProcessType.TOP;
                        return false;
                    }
                    else
                    {
                        //err
                        process_type = ProcessType.CLOSE;
                        // This covers any error_code not handled above; the method closes instead
                        // of retrying.
                        return false;
                    }
                }
                // Reached when the inner loop runs out without SUCCESS. For example, a DISCONNECT
                // on the last attempt followed by a good reconnect leaves error_code at DISCONNECT
                // and lands here with TOP.
                if (error_code != ErrorCode.SUCCESS)
                {
                    process_type = ProcessType.TOP;
                    return false;
                }

                // When check is set, the block just written is read back from the same address and
                // compared byte by byte against data.
                if (check == true)
                {
                    // isOK is reset at the start of each pass so that a mismatch from an earlier
                    // pass does not carry into this one.
                    isOK = true;
                    // As in the write loop, -1 maps to NOT_RESPONSE if nothing replaces it.
                    rcv_status = -1;
                    for (int i = 0; i < TRIALNUM; i++)
                    {
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);
                        // getSE1 requests the block at a; the reply is taken from rcvData and
                        // rcvLength once polling ends.
                        ret = getSE1(a);
                        if (ret)
                        {
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (rcv_flag == false) break;
                            }
                            if (timeout_timer.Enabled) timeout_timer.Stop();
                            Thread.Sleep(300);
                            // During read-back, rcv_status 0 is the success case and 1 is a device
                            // error. This is the reverse of the write steps, where 1 with the
                            // expected returnCode succeeds and 0 ends the method.
                            switch (rcv_status)
                            {
                                case 0:
                                    // Copies rcvLength bytes out of the shared rcvData into a
                                    // local array before the comparison.
                                    byte[] rdata = new byte[rcvLength];
                                    for (int j = 0; j < rcvLength; j++)
                                    {
                                        rdata[j] = rcvData[j];
                                    }
                                    // Any reply length other than 256 fails verification without
                                    // comparing bytes.
                                    if (rcvLength != 256) isOK = false;
                                    if ((rcvLength == 256))
                                    {
                                        for (int j = 0; j < 256; j++)
                                        {
                                            // The non-short-circuit & with isOK keeps the flag
                                            // false for the rest of the scan once any byte has
                                            // differed.
                                            if ((rdata[j] == data[j]) & isOK)
                                            {
                                                isOK = true;
                                            }
                                            else
                                            {
                                                isOK = false;
                                            }
                                        }
                                    }
                                    // error_code becomes SUCCESS whenever a reply was read, even
                                    // if the bytes differed. A mismatch is carried only by isOK
                                    // and causes another pass of the outer loop.
                                    error_code = ErrorCode.SUCCESS;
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
                            if (timeout_timer.Enabled) timeout_timer.Stop();
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }

                        // A completed read ends the read-back loop, and process_type becomes DO
                        // whatever the comparison found.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            i = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // During read-back, device errors and timeouts move on to the next
                            // attempt; when all fail, isOK is false after the loop.
                            continue;
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            continue;
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {

                            // Reconnects the same way as during the write; on success the read is
                            // simply attempted again.
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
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
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {

                            // A missing reply during read-back also resets the network before
                            // reconnecting, as in the write loop.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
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
                        else if (error_code == ErrorCode.NULL)
                        {

                            // rcv_status 0 is success during read-back, so reaching NULL here
                            // takes an error_code left from elsewhere; the method closes.
                            process_type = ProcessType.CLOSE;
                            return false;
                        }
                        else if (error_code == ErrorCode.NOT_SETCOMMAND)
                        {

                            // getSE1 could not be sent, and the caller is sent back with TOP.
                            process_type = ProcessType.TOP;
                            return false;
                        }
                        else
                        {
                            //err
                            process_type = ProcessType.CLOSE;
                            return false;
                        }
                    }
                }
                else
                {
                    // Without check the written block is accepted unverified, so the first
                    // successful write ends the outer loop.
                    isOK = true;
                }

                // If every read-back attempt failed, error_code is not SUCCESS and the pass counts
                // as failed. The same happens when the last attempt was a DISCONNECT or
                // NOT_RESPONSE followed by a good reconnect.
                if (check == true && error_code != ErrorCode.SUCCESS) isOK = false;
                // After three passes that all fail verification, the loop ends with isOK false,
                // while process_type may still read DO from the last completed read.
                if (isOK == true) break;
            }

            // isOK is true only when a pass wrote the block and either skipped verification or
            // matched all bytes.
            return isOK;
        }
        /////////////////////////////////////////////////////////////////////////////////
        //  ＥＥＰＲＯＭに書き込む for Calibration value 
        /////////////////////////////////////////////////////////////////////////////////
        public bool writeEachP1ToSPIROM(int color, ushort offset, bool check)
        {
            // Uses the same write-and-verify flow as importEachP1ToSPIROM_LEO3 for a 256-byte
            // block. The difference is that the three banks come from setP1BankNo instead of a
            // table chosen by a num argument.
            bool ret;
            ushort a;
            ushort bankR;
            ushort bankG;
            ushort bankB;
            // data is the 256-byte payload, which is kept for the read-back comparison.
            byte[] data = new byte[256];
            int dataLength = 256;
            ushort temp;
            bool isOK = true;

            // setP1BankNo fills all three banks. If any of them equals 0x3150, the write is
            // refused with NOT_SETCOMMAND before anything is sent.
            setP1BankNo(out bankR, out bankG, out bankB);
            if(bankR == 0x3150 | bankG == 0x3150 | bankB == 0x3150)
            {
                error_code = ErrorCode.NOT_SETCOMMAND;
                return false;
            }
            // Same big-endian packing: byte i comes from entry (offset*256 + i)/2, so offset 0
            // sends entries 0 to 127 and offset 1 sends entries 128 to 255, high byte first.
            for (int i = 0; i < dataLength; i++)
            {
                switch(color)
                {
                    case 0:
                        temp = p1Red[(offset * 256 + i)/2];
                        break;
                    case 1:
                        temp = p1Green[(offset * 256 + i) / 2];
                        break;
                    case 2:
                        temp = p1Blue[(offset * 256 + i) / 2];
                        break;
                    // Any colour outside 0 to 2 produces an all-zero block.
                    default:
                        temp = 0;
                        break;
                }

                if (i % 2 == 0)
                {
                    data[i] = (byte)((temp & 0xff00) >> 8);
                }
                else
                {
                    data[i] = (byte)(temp & 0x00ff);
                }
            }

            // The address is the selected bank plus offset, so offset 5 places the block five
            // address steps past the start of that bank.
            switch (color)
            {
                case 0:
                    a = (ushort)(bankR + offset);
                    break;
                case 1:
                    a = (ushort)(bankG + offset);
                    break;
                case 2:
                    a = (ushort)(bankB + offset);
                    break;
                default:
                    a = 0;
                    break;
            }

            // Makes up to three passes of write plus optional read-back, stopping at the first
            // pass with isOK true.
            for (int trial = 0; trial < 3; trial++)
            {
                // -1 falls into the default mapping, NOT_RESPONSE, unless a receive result
                // overwrites it.
                rcv_status = -1;
                // The write handshake is attempted up to TRIALNUM times; SUCCESS exits early by
                // setting i to TRIALNUM.
                for (int i = 0; i < TRIALNUM; i++)
                {

                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);
                    // The address command must be acknowledged with LONG_Receiving_ACK before the
                    // data may follow.
                    ret = setSE1(a);
                    if (ret)
                    {
                        // The wait ends only when rcv_flag is cleared outside this method; each
                        // check is spaced SN_NUM ms apart.
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (rcv_flag == false) break;
                        }
                        if (timeout_timer.Enabled) timeout_timer.Stop();
                        Thread.Sleep(300);
                        // rcv_status 1 defers to returnCode; 0 becomes NULL, 2 TIMEOUT, 3
                        // DISCONNECT, and anything else NOT_RESPONSE.
                        switch (rcv_status)
                        {
                            case 0:
                                error_code = ErrorCode.NULL;
                                break;
                            case 1:
                                if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                {
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);
                                    // Sends the 256 packed bytes; the outcome is read from
                                    // rcv_status and returnCode, not from setData's return value.
                                    setData(data, 256);
                                    while (true)
                                    {
                                        Thread.Sleep(SN_NUM);
                                        if (rcv_flag == false) break;
                                    }
                                    if (timeout_timer.Enabled) timeout_timer.Stop();
                                    switch (rcv_status)
                                    {
                                        case 0:
                                            error_code = ErrorCode.NULL;
                                            break;
                                        case 1:
                                            // Only LONG_Received_Over_ACK after the data counts as
                                            // a completed write.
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
                        // The command could not be sent, so the timer that was started for it is
                        // stopped.
                        if (timeout_timer.Enabled) timeout_timer.Stop();
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                 
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // Device errors and timeouts are retried until the final attempt, which
                        // returns false with TOP.
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // Reconnects up to CONNECT_TRIALNUM times. Success lets the next attempt
                        // repeat the write, and failure ends with RE_BOOT.
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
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
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // Shuts the network down before reconnecting, which the DISCONNECT branch
                        // does not do.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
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
                    else if (error_code == ErrorCode.NULL)
                    {
                        // NULL from either write step closes instead of retrying.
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
                        //err
                        process_type = ProcessType.CLOSE;
                        return false;
                    }
                }
                // A DISCONNECT or NOT_RESPONSE on the last attempt that reconnected successfully
                // still leaves error_code unsuccessful and ends here with TOP.
                if (error_code != ErrorCode.SUCCESS)
                {
                    process_type = ProcessType.TOP;
                    return false;
                }

                // Verification reads the block at the same address and compares it with data.
                if (check == true)
                {
                    isOK = true;
                    rcv_status = -1;
                    for (int i = 0; i < TRIALNUM; i++)
                    {
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);
                        // getSE1 fetches the block back; its bytes are expected in rcvData with
                        // rcvLength set.
                        ret = getSE1(a);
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
                                // Here rcv_status 0 is the only case that yields SUCCESS, the
                                // opposite of the write steps.
                                case 0:
                                    byte[] rdata = new byte[rcvLength];
                                    for (int j = 0; j < rcvLength; j++)
                                    {
                                        rdata[j] = rcvData[j];
                                    }
                                    // A short or long reply fails verification; only an exact
                                    // 256-byte reply is compared.
                                    if (rcvLength != 256) isOK = false;
                                    if ((rcvLength == 256))
                                    {
                                        for (int j = 0; j < 256; j++)
                                        {
                                            // isOK stays false for the rest of the scan once a
                                            // byte mismatches, because & requires the flag to
                                            // still be true.
                                            if ((rdata[j] == data[j]) & isOK)
                                            {
                                                isOK = true;
                                            }
                                            else
                                            {
                                                isOK = false;
                                            }
                                        }
                                    }
                                    // A byte mismatch still reports SUCCESS here; only isOK
                                    // records it, which sends the outer loop into another pass.
                                    error_code = ErrorCode.SUCCESS;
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
                            if (timeout_timer.Enabled) timeout_timer.Stop();
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }

                        // Ends the read-back loop after one completed read and sets DO.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            i = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // A device error or timeout during read-back just tries again; the
                            // check after the loop catches the case where every attempt fails.
                            continue;
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            continue;
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {

                            // Reconnects and retries the read when the link dropped, or gives up
                            // with RE_BOOT.
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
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
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {

                            // A missing reply resets the network before the reconnect attempts.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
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
                            //err
                            process_type = ProcessType.CLOSE;
                            return false;
                        }
                    }
                }
                else
                {
                    // Without verification the write alone decides the pass, so the loop stops
                    // after it.
                    isOK = true;
                }

                // A read-back that never completed makes the pass fail even though the write
                // succeeded.
                if (check == true && error_code != ErrorCode.SUCCESS) isOK = false;
                // After three failed passes isOK is false and the method returns false.
                if (isOK == true) break;
            }

            // A true result means the write completed and the read-back, when requested, matched
            // all 256 bytes.
            return isOK;
        }
        /////////////////////////////////////////////////////////////////////////////////
        //  ＥＥＰＲＯＭに書き込む（４Ｋ） for Calibration value 
        /////////////////////////////////////////////////////////////////////////////////
        public bool writeEachP1ToSPIROM_4K(int color, ushort offset, bool check)
        {
            // Writes and optionally verifies a 4096-byte block with setSE2 and getSE2 instead of
            // setSE1 and getSE1. The address is scaled before sending, and the handshake and retry
            // rules are the same as in writeEachP1ToSPIROM.
            bool ret;
            ushort a;
            ushort bankR;
            ushort bankG;
            ushort bankB;
            // 4096 bytes carry 2048 table entries, sixteen times the 256-byte block of the other
            // methods.
            byte[] data = new byte[4096];
            int dataLength = 4096;
            ushort temp;
            bool isOK = true;

            // Bank values come from setP1BankNo, and any bank equal to 0x3150 is refused as in the
            // 256-byte method.
            setP1BankNo(out bankR, out bankG, out bankB);
            if (bankR == 0x3150 | bankG == 0x3150 | bankB == 0x3150)
            {
                error_code = ErrorCode.NOT_SETCOMMAND;
                return false;
            }
            // Byte i comes from entry (offset*4096 + i)/2, high byte at even i. For offset 1 and i
            // 1 the entry is (4096+1)/2 = 2048 and the byte is its low half, so offset n covers
            // entries n*2048 to n*2048+2047.
            for (int i = 0; i < dataLength; i++)
            {
                switch (color)
                {
                    case 0:
                        temp = p1Red[(offset*4096 + i) / 2];
                        break;
                    case 1:
                        temp = p1Green[(offset * 4096 + i) / 2];
                        break;
                    case 2:
                        temp = p1Blue[(offset * 4096 + i) / 2];
                        break;
                    default:
                        temp = 0;
                        break;
                }

                if (i % 2 == 0)
                {
                    data[i] = (byte)((temp & 0xff00) >> 8);
                }
                else
                {
                    data[i] = (byte)(temp & 0x00ff);
                }
            }

            // Adds offset*16 to the bank, sixteen times the per-block step of the 256-byte
            // methods, which matches 4096/256. For a bank value of 0x1230 and offset 2: 0x1230 +
            // 0x20 = 0x1250.
            switch (color)
            {
                case 0:
                    a = (ushort)(bankR + offset * 16);
                    break;
                case 1:
                    a = (ushort)(bankG + offset * 16);
                    break;
                case 2:
                    a = (ushort)(bankB + offset * 16);
                    break;
                default:
                    a = 0;
                    break;
            }
            // Shifting right by 4 divides the address by 16, so the example above is sent as
            // 0x125. The bank's low four bits are dropped, so banks 0x1230 and 0x1238 give the
            // same address.
            a >>= 4;

            // As in the other methods, up to three passes of write plus optional read-back are
            // made, stopping at the first good one.
            for (int trial = 0; trial < 3; trial++)
            {
                rcv_status = -1;
                // Write handshake attempts, up to TRIALNUM, with the same retry and give-up rules
                // as the 256-byte methods.
                for (int i = 0; i < TRIALNUM; i++)
                {

                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);
                    // setSE2 receives the shifted address; false means nothing was sent.
                    ret = setSE2(a);
                    if (ret)
                    {
                        // Waits in SN_NUM steps for rcv_flag to be cleared by code outside this
                        // method.
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (rcv_flag == false) break;
                        }
                        if (timeout_timer.Enabled) timeout_timer.Stop();
                        // A fixed 300 ms pause before the address reply is evaluated.
                        Thread.Sleep(300);
                        switch (rcv_status)
                        {
                            case 0:
                                error_code = ErrorCode.NULL;
                                break;
                            case 1:
                                // Only LONG_Receiving_ACK allows the 4096 data bytes to be sent.
                                if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                {
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);
                                    // The whole 4096-byte block goes out in one setData call; the
                                    // result comes from rcv_status and returnCode.
                                    setData(data, 4096);
                                    while (true)
                                    {
                                        Thread.Sleep(SN_NUM);
                                        if (rcv_flag == false) break;
                                    }
                                    if (timeout_timer.Enabled) timeout_timer.Stop();
                                    switch (rcv_status)
                                    {
                                        case 0:
                                            error_code = ErrorCode.NULL;
                                            break;
                                        case 1:
                                            // LONG_Received_Over_ACK confirms the block; any other
                                            // code is a device error.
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
                        // The send failed, so the timer is stopped and the method later returns
                        // false with TOP.
                        if (timeout_timer.Enabled) timeout_timer.Stop();
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                 
                    // SUCCESS ends the attempts by setting i to TRIALNUM and records DO.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // The final failed attempt returns false with TOP; earlier ones simply
                        // loop again.
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        if (i == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return false;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // Reconnects in Compatible mode, checking okNetWork after each WAIT_TIME
                        // pause, and ends with RE_BOOT if no attempt succeeds.
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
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
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // A missing or unrecognised reply resets the network first and then
                        // reconnects.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);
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
                    else if (error_code == ErrorCode.NULL)
                    {
                        // NULL from a write step closes instead of retrying.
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
                        //err
                        process_type = ProcessType.CLOSE;
                        return false;
                    }
                }
                // The attempts ran out without SUCCESS, so the caller is sent back with TOP.
                if (error_code != ErrorCode.SUCCESS)
                {
                    process_type = ProcessType.TOP;
                    return false;
                }

                // Verification reads back from the same shifted address with getSE2.
                if (check == true)
                {
                    isOK = true;
                    // -1 maps to NOT_RESPONSE if no new result replaces it.
                    rcv_status = -1;
                    for (int i = 0; i < TRIALNUM; i++)
                    {
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);
                        // getSE2 takes the same shifted address that setSE2 wrote to.
                        ret = getSE2(a);
                        if (ret)
                        {
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (rcv_flag == false) break;
                            }
                            if (timeout_timer.Enabled) timeout_timer.Stop();
                            Thread.Sleep(300);
                            // rcv_status 0 here means the read-back bytes are available; 1 is a
                            // device error.
                            switch (rcv_status)
                            {
                                case 0:
                                    // Copies the reply out of the shared rcvData before comparing
                                    // it with data.
                                    byte[] rdata = new byte[rcvLength];
                                    for (int j = 0; j < rcvLength; j++)
                                    {
                                        rdata[j] = rcvData[j];
                                    }
                                    // Verification needs exactly 4096 bytes back; any other length
                                    // fails without comparing.
                                    if (rcvLength != 4096) isOK = false;
                                    if ((rcvLength == 4096))
                                    {
                                        for (int j = 0; j < 4096; j++)
                                        {
                                            // One differing byte keeps isOK false for the rest of
                                            // the comparison.
                                            if ((rdata[j] == data[j]) & isOK)
                                            {
                                                isOK = true;
                                            }
                                            else
                                            {
                                                isOK = false;
                                            }
                                        }
                                    }
                                    // SUCCESS only means a reply was read; whether it matched is
                                    // held in isOK.
                                    error_code = ErrorCode.SUCCESS;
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
                            if (timeout_timer.Enabled) timeout_timer.Stop();
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }

                        // A completed read stops the read-back loop and sets DO.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            i = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // Device errors and timeouts move on to the next read attempt.
                            continue;
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            continue;
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {

                            // Reconnects after a dropped link, then retries the read, or ends with
                            // RE_BOOT.
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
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
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {

                            // Resets the network before reconnecting when no usable reply came.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int j = 0; j < CONNECT_TRIALNUM; j++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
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
                            //err
                            process_type = ProcessType.CLOSE;
                            return false;
                        }
                    }
                }
                else
                {
                    // Without check, a successful write is accepted and ends the outer loop.
                    isOK = true;
                }

                // The pass fails if no read-back attempt completed.
                if (check == true && error_code != ErrorCode.SUCCESS) isOK = false;
                // Only a verified or unchecked write ends the loop early; otherwise another pass
                // rewrites the whole block.
                if (isOK == true) break;
            }

            // Returns false after three passes that each wrote the block but failed verification.
            return isOK;
        }
    }
}
