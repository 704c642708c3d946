/*
 * Moves LUT colour tables between the in-memory arrays and the device. writeEachLutToSAX_LEO3
 * packs one 256-byte slice of a P1 table and sends it as an address command followed by a data
 * block. readLutFromSAX and readLutFromSAX_ZEUS request every block of the red, green and blue
 * tables of one type and unpack the replies into the arrays; their loops differ only in address
 * maps. Each exchange follows one cycle: start timeout_timer, send, poll rcv_flag until other code
 * clears it, then judge rcv_status, returnCode and rcvData. Failures are retried, trigger a
 * reconnect or end the call, and the outcome is left in process_type.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.Media;
using System.Threading;

using FileIO_Library;
using static Network_Library.CmdProc;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// Writes one 0x100-byte block of a P1 table to the device in two steps. setD11 first
        /// carries the target address. setData then carries the block, but only when the address
        /// reply is one of three accepted return codes. color 0, 1 and 2 pick the red, green and
        /// blue tables, and backup picks their _backup copies as the source. Nothing is returned:
        /// the outcome is left in error_code and process_type. Success leaves DO; TOP, CLOSE or
        /// RE_BOOT mean the method gave up.
        /// </summary>
        public void writeEachLutToSAX_LEO3(int type, bool backup, int color, int offset)
        {
            bool flag;
            int i, j;
            // Every byte of this block is filled by the packing loop below, so no data carries
            // over from an earlier call.
            byte[] buf = new byte[0x100];
            uint param;
            byte subDevice= 0x00;
            // Only type 2 does anything. For any other type the method ends without sending, and
            // error_code and process_type keep whatever values they held before the call.
            if (type == 2)  // P1s
            {
                // j is the highest offset accepted: offsets 0 through 32 build and send a block.
                j = (32);
                // An offset above 32 takes this empty branch. Nothing is sent, and error_code and
                // process_type are not updated.
                if (offset > j) 
                {
                }
                else
                {
                    // Each 16-bit entry becomes two bytes. Byte k reads entry (offset * 0x100 + k)
                    // / 2, so one block covers 128 entries starting at offset * 128. Example: with
                    // offset 1, k = 4 and k = 5 both read entry (256 + 4) / 2 = (256 + 5) / 2 =
                    // 130. Byte 4 takes its low byte and byte 5 its high byte.
                    for (int k = 0; k < 0x100; k++)
                    {
                        // The colour is tested again for each of the 256 bytes. The result only
                        // picks which array is read; the index is the same for every colour.
                        switch (color)
                        {
                            // When backup is true the _backup table of the same colour is the
                            // source; both copies use the same index.
                            case 0: if (backup) param = p1Red_backup[(offset * 0x100 + k) / 2];
                                    else  param = p1Red[(offset * 0x100 + k) / 2];
                                    break;
                            case 1: if (backup) param = p1Green_backup[(offset * 0x100 + k) / 2];
                                    else  param = p1Green[(offset * 0x100 + k) / 2];
                                    break;
                            case 2: if (backup) param = p1Blue_backup[(offset * 0x100 + k) / 2];
                                    else  param = p1Blue[(offset * 0x100 + k) / 2];
                                    break;
                            // An unknown colour makes every byte of the block zero. The subDevice
                            // switch below gives such a colour the same subDevice as red.
                            default: param = 0;
                                    break;
                        }
                        // Even positions take bits 0 to 7 and odd positions bits 8 to 15, so each
                        // entry goes out low byte first. Example: entry 0x1234 becomes 0x34 then
                        // 0x12. Bits above 15 of param are masked off.
                        if ((k % 2) == 0)
                        {
                            buf[k] = (byte)(param & 0x000000FF);
                        }
                        else
                        {
                            buf[k] = (byte)((param & 0x0000FF00) >> 8);
                        }
                    }
                    i = P1_ADRS_LEO3;

                    // subDevice follows the colour: 0x01 for red, 0x02 for green, 0x03 for blue,
                    // and 0x01 for any other colour value.
                    switch (color)
                    {
                        case 0: subDevice = 0x01;
                                break;
                        case 1: subDevice = 0x02;
                                break;
                        case 2: subDevice = 0x03;
                                break;
                        default: subDevice = 0x01;
                                break;
                    }
                    // Each block moves the device address on by 0x100. Example: offset 3 sends to
                    // P1_ADRS_LEO3 + 0x300.
                    i = i + offset * 0x100;

                    // rcv_status is reset only here, before the first trial, not before each one.
                    // The value -1 matches none of the status cases, so if nothing updates it
                    // before it is read, the result is NOT_RESPONSE.
                    rcv_status = -1;
                    // Each trial repeats the whole address-then-data exchange. A success ends the
                    // loop by pushing trialNum to TRIALNUM. Several error kinds instead return
                    // from the method before the trials run out.
                    for (int trialNum = 0; trialNum < TRIALNUM; trialNum++)
                    {
                        // The timer is started before anything is sent, so it is already running
                        // during the send and while the reply is awaited.
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);    // need for RS232C Network
                        // When setD11 returns false, the address command was not issued. This path
                        // skips the wait and becomes NOT_SETCOMMAND.
                        flag = setD11(subDevice, i);
                        if (flag)
                        {
                            // Polls rcv_flag every SN_NUM milliseconds. Nothing in this method
                            // writes rcv_flag, so the loop ends only when other code clears it.
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (rcv_flag == false) break;
                            }
                            // Stop is issued only while the timer still reports Enabled. A timer
                            // that has already stopped is left alone.
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }
                            // A fixed 300 ms pause follows the address reply, before its status is
                            // read. Together with WAIT_TIME_CMP this adds to every trial.
                            Thread.Sleep(300);
                            switch (rcv_status)
                            {
                                // Status 0 on the address step maps to ErrorCode.NULL. The
                                // dispatch below turns that into ProcessType.CLOSE and a return,
                                // so the data block is not sent on this path.
                                case 0:        // RCV_SUCCESS 
                                            error_code = ErrorCode.NULL;
                                            break;

                                case 1:        // ERROR
                                            // The data block is sent only when the reply to the
                                            // address command is an error reply carrying Normal_OK,
                                            // LONG_Receiving_ACK or LONG_Received_Over_ACK.
                                            // Any other returned code ends this trial as
                                            // GET_ERRORCODE.
                                            if (returnCode.CompareTo(ErrorParam.Normal_OK) == 0 || returnCode.CompareTo(ErrorParam.LONG_Receiving_ACK) == 0 || returnCode.CompareTo(ErrorParam.LONG_Received_Over_ACK) == 0)
                                            {
                                                // LONG_Receiving_ACK is accepted like the other two
                                                // codes. It only adds a debug line and does not
                                                // change the flow.
                                                if (returnCode.CompareTo(ErrorParam.LONG_Receiving_ACK) == 0) System.Diagnostics.Debug.WriteLine("ERROR_READY_TIMEOUT");
                                                // The data step reuses the same timer, wait loop and
                                                // rcv_status as the address step. rcv_status is not
                                                // reset between the two steps.
                                                timeout_timer.Start();
                                                Thread.Sleep(WAIT_TIME_CMP);    // need for RS232C Network
                                                // The return value of setData is not examined. The
                                                // data step is judged only through rcv_status and
                                                // returnCode once rcv_flag clears.
                                                setData(buf, 0x100);
                                                while (true)
                                                {
                                                    Thread.Sleep(SN_NUM);
                                                    if (rcv_flag == false) break;
                                                }
                                                if (timeout_timer.Enabled)
                                                {
                                                    timeout_timer.Stop();
                                                }
                                                // Data-step mapping: only status 1 with one of the
                                                // three accepted return codes becomes SUCCESS.
                                                // Status 0 becomes NULL here too, which ends the
                                                // write as CLOSE.
                                                switch (rcv_status)
                                                {
                                                    case 0:             // RCV_SUCCESS 
                                                        error_code = ErrorCode.NULL;
                                                        break;

                                                    case 1:             // ERROR
                                                        // Same three codes as for the address reply. Any of
                                                        // them here marks the whole write as SUCCESS, the
                                                        // only path that yields DO.
                                                        if (returnCode.CompareTo(ErrorParam.Normal_OK) == 0 || returnCode.CompareTo(ErrorParam.LONG_Receiving_ACK) == 0 || returnCode.CompareTo(ErrorParam.LONG_Received_Over_ACK) == 0)
                                                        {
                                                            if (returnCode.CompareTo(ErrorParam.LONG_Receiving_ACK) == 0) System.Diagnostics.Debug.WriteLine("ERROR_READY_TIMEOUT");
                                                            error_code = ErrorCode.SUCCESS;
                                                        }
                                                        else
                                                            error_code = ErrorCode.GET_ERRORCODE;
                                                        break;
                                                    case 2:             // RCV_TIMEOUT
                                                        error_code = ErrorCode.TIMEOUT;
                                                        break;
                                                    case 3:             // ネットワークが切れた
                                                        error_code = ErrorCode.DISCONNECT;
                                                        break;
                                                    // Any status outside 0 to 3 becomes NOT_RESPONSE.
                                                    // That includes -1 when it was never updated, and it
                                                    // leads to a network shutdown and reconnect below.
                                                    default:
                                                        error_code = ErrorCode.NOT_RESPONSE;
                                                        break;
                                                }
                                            
                                            }
                                            else
                                                error_code = ErrorCode.GET_ERRORCODE;

                                            break;

                                // An address-step timeout or disconnect sets the same codes as the
                                // data step. The dispatch below cannot tell which step failed, and
                                // a retry starts again from the address command.
                                case 2: error_code = ErrorCode.TIMEOUT;
                                        break;
                                case 3: error_code = ErrorCode.DISCONNECT;
                                        break;
                                    default: error_code = ErrorCode.NOT_RESPONSE;
                                        break;
                            }
                        }
                        else
                        {
                            // No command went out, so the timer started for this trial is stopped
                            // here. NOT_SETCOMMAND later ends the method as TOP with no further
                            // trials.
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }

                        // Dispatch on the trial's outcome. SUCCESS sets DO and ends the loop.
                        // GET_ERRORCODE and TIMEOUT retry, and on the last trial report TOP.
                        // DISCONNECT and NOT_RESPONSE reconnect and then go on to the next trial.
                        // NULL, NOT_SETCOMMAND and any other code return at once.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            // After this assignment the loop's increment makes trialNum TRIALNUM +
                            // 1, so the loop condition fails and the loop ends like a break.
                            trialNum = TRIALNUM;    // for Norm break
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // Example with TRIALNUM 3: trials 0 and 1 fall through and are
                            // retried, and trial 2 sets TOP and returns.
                            if (trialNum == TRIALNUM - 1)
                            {
                                process_type = ProcessType.TOP;
                                return;
                            }
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            // Timeouts follow the same rule as GET_ERRORCODE: they are retried,
                            // and only the last trial reports TOP.
                            if (trialNum == TRIALNUM - 1)
                            {
                                process_type = ProcessType.TOP;
                                return;
                            }
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {
                            // Reconnects in Compatible mode up to CONNECT_TRIALNUM times, waiting
                            // WAIT_TIME after each attempt and stopping as soon as okNetWork is
                            // set. After a successful reconnect the next trial starts. If this was
                            // the last trial, the loop ends and process_type keeps the value it
                            // had before.
                            for (int discon = 0; discon < CONNECT_TRIALNUM; discon++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork) break;
                            }
                            // When every reconnect attempt fails, process_type becomes RE_BOOT and
                            // the remaining trials are skipped.
                            if (!okNetWork)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // NOT_RESPONSE first shuts the network down and waits WAIT_TIME. It
                            // then runs the same reconnect loop as a disconnect.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int discon = 0; discon < CONNECT_TRIALNUM; discon++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork) break;
                            }
                            if (!okNetWork)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (error_code == ErrorCode.NULL)
                        {
                            // NULL comes from a status-0 reply at either step. It ends the write
                            // as CLOSE without retrying.
                            process_type = ProcessType.CLOSE;
                            return;
                        }
                        else if (error_code == ErrorCode.NOT_SETCOMMAND)
                        {
                            // The address command could not be issued, so the method stops at once
                            // with TOP instead of retrying.
                            process_type = ProcessType.TOP;
                            return;
                        }
                        else
                        {
                            // Any other error code ends the method as CLOSE.
                            process_type = ProcessType.CLOSE;
                            return;
                        }
                }
            }
        }
        }    
        
        /// <summary>
        /// Reads all three colour tables of one LUT type from the device into the in-memory arrays.
        /// With backup true, the data goes into the _backup copies instead. Per the case comments,
        /// type 0 is P4, 1 is L2i and 2 is P1. For the ProjectorType values tested below, the whole
        /// job goes to readLutFromSAX_ZEUS. Otherwise the same loop runs here with its own address
        /// map. The outcome is left in process_type: DO when every block was handled, and TOP,
        /// CLOSE or RE_BOOT when the read stopped early.
        /// </summary>
        public void readLutFromSAX(int type, bool backup)
        {
            // ZEUS_Z1, NX9, NX7 and NX5 use the ZEUS address map. Every other ProjectorType uses
            // the map in this method.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == ProjectorType.NX9 || Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                readLutFromSAX_ZEUS(type, backup);
            }
            else
            {                
                // setToCompatible reports through process_type. Anything but DO stops the read
                // before any block is requested, and the value it set is what the caller sees.
                setToCompatible();
                if (process_type != ProcessType.DO) return;

                // sendN_Comp is issued once, after the mode check and before the first block
                // request.
                Program.mainCtrl.sendN_Comp();

                bool flag;
                ushort addrInfo;
                int i, j;

                // j is the number of blocks read per colour: 40 for type 0 and 32 for every other
                // type. A full read is therefore 3 * 40 = 120 requests for type 0 and 3 * 32 = 96
                // for the rest.
                switch (type)
                {
                    case 0: j = 40;     // P4
                            break;
                    case 1: j = 32;   // L2i L2p
                            break;
                    case 2: j = 32;   // P1
                            break;
                    default: j = 32;
                            break;
                }
                // Colours are read in the order red, green, blue. Within a colour, blocks go from
                // 0 to j - 1, and each block is a separate request with its own trials.
                for (int k = 0; k < 3; k++)     // RGB
                {
                    for (i = 0; i < j; i++)
                    {
                        // Base address per colour and type. Type 0 uses 0x2C00, 0x2D00 and 0x2E00.
                        // Type 1 uses 0x3000, 0x3100 and 0x3200. Type 2, and any other type, uses
                        // 0x3400, 0x3500 and 0x3600.
                        switch (k)
                        {
                            case 0: if (type == 0) addrInfo = 0x2C00;                       // P4
                                    else if (type == 1) addrInfo = 0x3000;                  // L2i
                                    else if (type == 2) addrInfo = 0x3400;                  // P1
                                    else addrInfo = 0x3400;
                                    break;
                            case 1: if (type == 0) addrInfo = 0x2D00;                       // P4
                                    else if (type == 1) addrInfo = 0x3100;                  // L2i
                                    else if (type == 2) addrInfo = 0x3500;                  // P1
                                    else addrInfo = 0x3500;
                                    break;
                            case 2: if (type == 0) addrInfo = 0x2E00;                       // P4
                                    else if (type == 1) addrInfo = 0x3200;                  // L2i
                                    else if (type == 2) addrInfo = 0x3600;                  // P1
                                    else addrInfo = 0x3600;
                                    break;
                            default: addrInfo = 0x3150;
                                    break;
                        }
                        // The block number is added to the colour's base, so successive blocks use
                        // successive addresses. Example: type 2, green (k 1), block 5 gives 0x3500
                        // + 5 = 0x3505. The last red block of type 0, block 39, is 0x2C00 + 39 =
                        // 0x2C27.
                        addrInfo += (ushort)i;

                        // Reset once per block, before its first trial. -1 matches no status case,
                        // so if nothing updates it, the block reads as NOT_RESPONSE.
                        rcv_status = -1;
                        // Each block gets up to TRIALNUM attempts, and SUCCESS ends them early.
                        // Which other outcomes retry, reconnect or return is decided by the
                        // dispatch after the status switch.
                        for (int trialNum = 0; trialNum < TRIALNUM; trialNum++)
                        {
                            timeout_timer.Start();
                            Thread.Sleep(WAIT_TIME_CMP);    // need for RS232C Network
                            // getC11 requests the block at addrInfo. When it returns false the
                            // request was not issued, and the whole read ends as TOP.
                            flag = getC11(addrInfo);
                            if (flag)
                            {
                                // Busy-waits in SN_NUM-millisecond steps until rcv_flag is cleared
                                // elsewhere. rcvData and rcvLength are only read after this loop.
                                while (true)
                                {
                                    Thread.Sleep(SN_NUM);
                                    if (rcv_flag == false) break;
                                }
                                if (timeout_timer.Enabled)
                                {
                                    timeout_timer.Stop();
                                }
                                // The same fixed 300 ms pause as in the write follows each reply,
                                // before rcv_status is examined.
                                Thread.Sleep(300);
                                switch (rcv_status)
                                {
                                    // Status 0 is the only status that delivers data. rcvLength
                                    // bytes in rcvData are unpacked into the chosen array, and
                                    // then the block is marked SUCCESS.
                                    case 0:
                     
                                        // Bytes are taken in pairs, high byte first: rcvData[w] =
                                        // 0x12 and rcvData[w + 1] = 0x34 give 0x1234. The word at
                                        // w / 2 of block i goes to index i * 0x100 + w / 2.
                                        // Example: block 2 with w = 6 lands at 512 + 3 = 515.
                                        for (int w = 0; w < rcvLength; w += 2)
                                        {
                                            // The target array is chosen by colour k, then type,
                                            // then backup. Type 0 fills the l2pro arrays, type 1
                                            // the l2ip arrays and type 2 the p1 arrays. Any other
                                            // type stores nothing, yet the block still counts as
                                            // SUCCESS.
                                            switch (k)
                                            {
                                                case 0: if (type == 0)          // P4
                                                            {
                                                                if (backup == true)
                                                                {
                                                                    // A pair is stored only while i * 0x100 + w is below
                                                                    // L2PROLUT_LENGTH. The same limit applies to every
                                                                    // type and colour, and pairs at or past it are
                                                                    // skipped without any error.
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2proRed_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2proRed[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            } 
                                                        else if (type == 1)     // L2i
                                                            {
                                                                // Type 1 unpacks the red data into the l2ip table,
                                                                // or into its backup copy, with the same index and
                                                                // length limit.
                                                                if (backup == true)
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2ipRed_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2ipRed[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            } 
                                                        else if (type == 2)     // P1
                                                            {
                                                                // Type 2 unpacks the red data into the p1 table or
                                                                // its backup copy in the same way.
                                                                if (backup == true)
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        p1Red_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        p1Red[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {

                                                            }
                                                            break;

                                                // Green follows the red pattern exactly, with the
                                                // Green arrays of each type as targets.
                                                case 1: if (type == 0)          // P4
                                                            {
                                                                if (backup == true)
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2proGreen_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2proGreen[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            } 
                                                        else if (type == 1)     // L2i
                                                            {
                                                                if (backup == true)
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2ipGreen_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2ipGreen[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            } 
                                                        else if (type == 2)     // P1
                                                            {
                                                                if (backup == true)
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        p1Green_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        p1Green[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {

                                                            }
                                                            break;

                                                // Blue repeats the pattern with the Blue arrays.
                                                case 2: if (type == 0)          // P4
                                                            {
                                                                if (backup == true)
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2proBlue_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2proBlue[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            } 
                                                        else if (type == 1)     // L2i
                                                            {
                                                                if (backup == true)
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2ipBlue_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        l2ipBlue[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            } 
                                                        else if (type == 2)     // P1
                                                            {
                                                                if (backup == true)
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        p1Blue_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                    {
                                                                        ushort hi = rcvData[w];
                                                                        ushort lo = rcvData[w + 1];
                                                                        p1Blue[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {

                                                            }
                                                            break;

                                            }
                                        }
                                        // SUCCESS is set only after every received pair has been
                                        // processed, stored or skipped, so a retry after this
                                        // point is not possible for the block.
                                        error_code = ErrorCode.SUCCESS;
                                        break;
                                    // Status 1 brings no data. Unlike the write, returnCode is not
                                    // inspected here, and the block is simply retried.
                                    case 1:
                                        error_code = ErrorCode.GET_ERRORCODE;
                                        break;
                                    case 2:
                                        error_code = ErrorCode.TIMEOUT;
                                        break;
                                    case 3:
                                        error_code = ErrorCode.DISCONNECT;
                                        break;
                                    // Any other status, including an untouched -1, becomes
                                    // NOT_RESPONSE and leads to a network shutdown and reconnect.
                                    default:
                                        error_code = ErrorCode.NOT_RESPONSE;
                                        break;
                                }
                            }
                            else
                            {
                                // The request was not sent, so the timer for this trial is stopped
                                // before NOT_SETCOMMAND ends the read.
                                if (timeout_timer.Enabled)
                                {
                                    timeout_timer.Stop();
                                }
                                error_code = ErrorCode.NOT_SETCOMMAND;
                            }

                            // Same dispatch as the write, except that GET_ERRORCODE and TIMEOUT
                            // never return. When all trials fail that way, the loop ends with
                            // process_type unchanged and the read moves on to the next block. The
                            // array entries for the failed block keep their earlier values.
                            if (error_code == ErrorCode.SUCCESS)
                            {
                                trialNum = TRIALNUM;    // for Norm break
                                process_type = ProcessType.DO;
                            }
                            else if (error_code == ErrorCode.GET_ERRORCODE)
                            {
                                // retried by the next trial
                            }
                            else if (error_code == ErrorCode.TIMEOUT)
                            {
                                // retried by the next trial
                            }
                            else if (error_code == ErrorCode.DISCONNECT)
                            {
                                // After a disconnect, the network is reopened in Compatible mode
                                // up to CONNECT_TRIALNUM times, and the same block is then retried
                                // if trials remain.
                                for (int discon = 0; discon < CONNECT_TRIALNUM; discon++)
                                {
                                    initNetwork(CommandMode.Compatible);
                                    Thread.Sleep(WAIT_TIME);
                                    if (okNetWork) break;
                                }
                                // When reconnecting fails, process_type becomes RE_BOOT and the
                                // method returns. setToCEDIA is not reached.
                                if (!okNetWork)
                                {
                                    process_type = ProcessType.RE_BOOT;
                                    return;
                                }
                            }
                            else if (error_code == ErrorCode.NOT_RESPONSE)
                            {
                                // A missing response first shuts the network down and waits
                                // WAIT_TIME before the same reconnect loop runs.
                                shutDownNetwork();
                                Thread.Sleep(WAIT_TIME);
                                for (int discon = 0; discon < CONNECT_TRIALNUM; discon++)
                                {
                                    initNetwork(CommandMode.Compatible);
                                    Thread.Sleep(WAIT_TIME);
                                    if (okNetWork) break;
                                }
                                if (!okNetWork)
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
                                // A request that could not be issued ends the read as TOP. Like
                                // every early return here, it leaves before setToCEDIA runs.
                                process_type = ProcessType.TOP;
                                return;
                            }
                            else
                            {
                                // Any unlisted error code ends the read as CLOSE.
                                process_type = ProcessType.CLOSE;
                                return;
                            }
                        }
                    }
                }
                // setToCEDIA runs only when every block was handled without an early return. The
                // check after it has nothing left to skip, so its outcome simply stays in
                // process_type for the caller.
                setToCEDIA();
                if (process_type != ProcessType.DO) return;
            }
        }
        /// <summary>
        /// LUT読み込み機能。ZEUS
        /// </summary>
        /// <param name="type">P4,L2i,P1</param>
        /// <param name="backup">true or false</param>
        public void readLutFromSAX_ZEUS(int type, bool backup)
        {
            // Runs the same sequence as the non-ZEUS branch of readLutFromSAX: a mode check,
            // sendN_Comp, every block of red, green and blue with retries, then setToCEDIA. Only
            // the base addresses differ. It does its own setToCompatible check, so calling it
            // directly behaves the same as reaching it through readLutFromSAX.
            setToCompatible();
            if (process_type != ProcessType.DO) return;

            Program.mainCtrl.sendN_Comp();

            bool flag;
            ushort addrInfo;
            int i, j;

            // Block counts match the other map: 40 per colour for type 0 and 32 for all others.
            switch (type)
            {
                case 0: j = 40;     // P4
                        break;
                case 1: j = 32;   // L2i L2p
                        break;
                case 2: j = 32;   // P1
                        break;
                default: j = 32;
                        break;
            }
            // Red, green and blue are read in that order. One block is requested per iteration of
            // the inner loop.
            for (int k = 0; k < 3; k++)     // RGB
            {
                for (i = 0; i < j; i++)
                {
                    // Every ZEUS base is 0x400 below the other map's base for the same type and
                    // colour. Example: P4 red is 0x2800 here against 0x2C00 there. So ZEUS L2i
                    // uses the addresses the other map gives P4, and ZEUS P1 those it gives L2i.
                    switch (k)
                    {
                        case 0: if (type == 0) addrInfo = 0x2800;                       // P4
                                else if (type == 1) addrInfo = 0x2C00;                  // L2i
                                else if (type == 2) addrInfo = 0x3000;                  // P1
                                else addrInfo = 0x3000;
                                break;
                        case 1: if (type == 0) addrInfo = 0x2900;                       // P4
                                else if (type == 1) addrInfo = 0x2D00;                  // L2i
                                else if (type == 2) addrInfo = 0x3100;                  // P1
                                else addrInfo = 0x3100;
                                break;
                        case 2: if (type == 0) addrInfo = 0x2A00;                       // P4
                                else if (type == 1) addrInfo = 0x2E00;                  // L2i
                                else if (type == 2) addrInfo = 0x3200;                  // P1
                                else addrInfo = 0x3200;
                                break;
                        default: addrInfo = 0x3150;
                                break;
                    }
                    // Example: type 0, blue (k 2), block 10 gives 0x2A00 + 10 = 0x2A0A. Type 1,
                    // red, block 31 gives 0x2C1F.
                    addrInfo += (ushort)i;

                    // As in the other map, rcv_status is reset once per block, so -1 stands for no
                    // update and maps to NOT_RESPONSE.
                    rcv_status = -1;
                    for (int trialNum = 0; trialNum < TRIALNUM; trialNum++)
                    {
                        timeout_timer.Start();
                        Thread.Sleep(WAIT_TIME_CMP);    // need for RS232C Network
                        // A false return from getC11 means nothing was sent. The timer is then
                        // stopped and the read ends as TOP.
                        flag = getC11(addrInfo);
                        if (flag)
                        {
                            // Waits for other code to clear rcv_flag, checking every SN_NUM
                            // milliseconds. The reply fields are read only after this loop.
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (rcv_flag == false) break;
                            }
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }
                            // The same 300 ms settle time as the other read, applied after every
                            // reply.
                            Thread.Sleep(300);
                            switch (rcv_status)
                            {
                                case 0:
                                    // Unpacks rcvLength received bytes as big-endian 16-bit words.
                                    // Word w / 2 of block i goes to index i * 0x100 + w / 2, only
                                    // while i * 0x100 + w is below L2PROLUT_LENGTH.
                                    for (int w = 0; w < rcvLength; w += 2)
                                    {
                                        // The colour, then the type, then backup pick the target
                                        // array. A type outside 0 to 2 stores nothing but still
                                        // returns SUCCESS.
                                        switch (k)
                                        {
                                            case 0: if (type == 0)          // P4
                                                        {
                                                            if (backup == true)
                                                            {
                                                                // The length limit is the same for every type, as in
                                                                // the other read.
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2proRed_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2proRed[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        } 
                                                       else if (type == 1)     // L2i
                                                        {
                                                            // Type 1 fills the l2ip red table or its backup
                                                            // copy.
                                                            if (backup == true)
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2ipRed_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2ipRed[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        } 
                                                        else if (type == 2)     // P1
                                                        {
                                                            // Type 2 fills the p1 red table or its backup copy.
                                                            if (backup == true)
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    p1Red_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    p1Red[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {

                                                        }
                                                        break;

                                            // Green uses the same layout, writing the Green
                                            // arrays.
                                            case 1: if (type == 0)          // P4
                                                        {
                                                            if (backup == true)
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2proGreen_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2proGreen[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        } 
                                                        else if (type == 1)     // L2i
                                                        {
                                                            if (backup == true)
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2ipGreen_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2ipGreen[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        } 
                                                        else if (type == 2)     // P1
                                                        {
                                                            if (backup == true)
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    p1Green_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    p1Green[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {

                                                        }
                                                        break;

                                            // Blue uses the same layout, writing the Blue arrays.
                                            case 2: if (type == 0)          // P4
                                                        {
                                                            if (backup == true)
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2proBlue_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2proBlue[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        } 
                                                        else if (type == 1)     // L2i
                                                        {
                                                            if (backup == true)
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2ipBlue_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    l2ipBlue[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        } 
                                                        else if (type == 2)     // P1
                                                        {
                                                            if (backup == true)
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    p1Blue_backup[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (i * 0x100 + w < L2PROLUT_LENGTH)
                                                                {
                                                                    ushort hi = rcvData[w];
                                                                    ushort lo = rcvData[w + 1];
                                                                    p1Blue[(i * 0x100 + w / 2)] = (ushort)((hi << 8) + lo);
                                                                }
                                                            }
                                                        }
                                                    else
                                                    {

                                                    }
                                                    break;
                                        }
                                    }
                                    // The block counts as SUCCESS once all received pairs have
                                    // been handled, whether stored or skipped by the length limit.
                                    error_code = ErrorCode.SUCCESS;
                                    break;
                                // Status 1 is retried without looking at returnCode.
                                case 1:
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                                case 2:
                                    error_code = ErrorCode.TIMEOUT;
                                    break;
                                case 3:
                                    error_code = ErrorCode.DISCONNECT;
                                    break;
                                // Unknown statuses, including -1, lead to a network restart
                                // through NOT_RESPONSE.
                                default:
                                    error_code = ErrorCode.NOT_RESPONSE;
                                    break;
                            }
                        }
                        else
                        {
                            // The request never went out, so the timer is stopped before the read
                            // ends as TOP.
                            if (timeout_timer.Enabled)
                            {
                                timeout_timer.Stop();
                            }
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }

                        // SUCCESS ends this block's trials with DO. GET_ERRORCODE and TIMEOUT are
                        // retried, and after the last failed trial the read continues with the
                        // next block. The remaining codes reconnect or return, as in the other
                        // read.
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            trialNum = TRIALNUM;    // for Norm break
                            process_type = ProcessType.DO;
                        }
                       else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // retried by the next trial
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            // retried by the next trial
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {
                            // Reconnects in Compatible mode. On success the same block is tried
                            // again if trials remain; otherwise the read ends as RE_BOOT.
                            for (int discon = 0; discon < CONNECT_TRIALNUM; discon++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork) break;
                            }
                            if (!okNetWork)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // A missing response shuts the network down first, waits WAIT_TIME,
                            // and then runs the reconnect loop.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int discon = 0; discon < CONNECT_TRIALNUM; discon++)
                            {
                                initNetwork(CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork) break;
                            }
                            if (!okNetWork)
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
                            // A request that could not be issued ends the read as TOP, skipping
                            // setToCEDIA.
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
            }
            // Reached only after all three colours were read without an early return. The
            // process_type left by setToCEDIA is what the caller sees.
            setToCEDIA();
            if (process_type != ProcessType.DO) return;
        }
    }
}
