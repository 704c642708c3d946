/*
 * Moves colour lookup-table data and matrix registers between this controller and a projector over
 * the network, using shared receive state on AppControl. readMatrixFromSAX_LEO3 switches to
 * Compatible mode and reads 6 or 18 single-byte registers with getD01. It parses each hex reply,
 * packs byte pairs into ushort arrays, and switches back with setToCEDIA. The write methods build
 * one 256-byte block from a red, green or blue table, send its address with setC11 and then send
 * the block with setData. Every command starts timeout_timer, waits until rcv_flag clears, and
 * maps rcv_status and returnCode to an ErrorCode, with the outcome left in process_type.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using Network_Library;
using FileIO_Library;
using AppSetingInfoFile;

namespace AppCtrl
{
    public partial class  AppControl
    {

        /// <summary>
        /// Reads one matrix selected by type. Type 0 gives 6 registers and 3 words, while 1, 2 and
        /// any other value give 18 registers and 9 words. Values go into both a byte array and a
        /// ushort array (dataM0, dataM1, dataM2 or dataM2_backup), and backup only matters for type
        /// 2. Nothing is returned, so callers read process_type: it is still DO when the loop
        /// finishes, and TOP, RE_BOOT or CLOSE when the method stopped early.
        /// </summary>
        public void readMatrixFromSAX_LEO3(int type, bool backup)
        {
            // Compatible mode is requested before process_type is checked, and every reconnect
            // during the reads below also uses Compatible mode.
            setToCompatible();

            // Any state other than DO makes the method return before sendN_Comp or any read
            // command is sent.
            if (process_type != ProcessType.DO)
            {
                return;
            }
            else
            {
                bool flag;
                int addressValue;
                // bTemp stays 0 and is passed unchanged to every getD01 call.
                byte bTemp = 0;
                byte readValue;

                {
                    // sendN_Comp is called once before the register loop, not once per register.
                    Program.mainCtrl.sendN_Comp();
                }

                int byteNum;

                // byteNum counts 16-bit words at this point: 3 for type 0 and 9 for every other
                // type.
                switch (type)
                {
                    case 0:
                        byteNum = 3;
                        break;
                    case 1:
                        byteNum = 9;
                        break;
                    case 2:
                        byteNum = 9;
                        break;
                    default:
                        byteNum = 9;
                        break;
                }
                // Each word takes two byte registers, so type 0 reads 6 registers and the others
                // read 18. For example, 9 * 2 = 18 reads cover the start address to start + 17.
                byteNum *= 2;
                // counter indexes the ushort array and advances only after the second byte of each
                // pair has been stored.
                int counter = 0;
                for (int i = 0; i < byteNum; i++)
                {
                    // Registers are read in order from the matrix's start address, and type 2 and
                    // any unknown type share M2_START_ADRS_LEO3. For type 1 with i = 5 the address
                    // is M1_START_ADRS_LEO3 + 5.
                    switch (type)
                    {
                        case 0:
                            addressValue = M0_START_ADRS_LEO3 + i;
                            break;
                        case 1:
                            addressValue = M1_START_ADRS_LEO3 + i;
                            break;
                        case 2:
                            addressValue = M2_START_ADRS_LEO3 + i;
                            break;
                        default:
                            addressValue = M2_START_ADRS_LEO3 + i;
                            break;
                    }
                    // STATE_NONE is set once per register, not once per trial, so a later trial
                    // sees whatever status the previous one left until the receiver overwrites it.
                    rcv_status = (int)ReceiveStatus.STATE_NONE;
                    // Each register gets up to TRIALNUM attempts. On SUCCESS, k is set to TRIALNUM
                    // to end the loop. GET_ERRORCODE and TIMEOUT try again. When every such
                    // attempt fails, the method returns with process_type set to TOP.
                    for (int k = 0; k < TRIALNUM; k++)
                    {
                        // The timer is started before each attempt and stopped below, either after
                        // the wait ends or when the command could not be sent.
                        timeout_timer.Start();
                        // WAIT_TIME_CMP milliseconds pass before every command, retries included.
                        Thread.Sleep(WAIT_TIME_CMP);
                        // A false result from getD01 skips the wait and yields NOT_SETCOMMAND,
                        // which ends the method with TOP and no retry.
                        flag = getD01(bTemp, addressValue);
                        if (flag)
                        {
                            // This wait has no limit of its own. It polls every SN_NUM
                            // milliseconds and ends only when rcv_flag is false, so rcv_status
                            // must hold the reply status by then. If rcv_flag is already false, it
                            // ends after one sleep.
                            while (true)
                            {
                                Thread.Sleep(SN_NUM);
                                if (rcv_flag != true)
                                {
                                    break;
                                }
                            }
                            if (timeout_timer.Enabled == true)
                            {
                                timeout_timer.Stop();
                            }
                            // rcv_status becomes an ErrorCode here. Any status other than the four
                            // listed, STATE_NONE included, counts as NOT_RESPONSE.
                            switch (rcv_status)
                            {
                                case (int)ReceiveStatus.STATE_SUCCESS:
                                    // Only the first rcvLength bytes of the shared rcvData buffer
                                    // belong to this reply, so they are copied out before parsing.
                                    byte[] byteData = new byte[rcvLength];
                                    for (int j = 0; j < rcvLength; j++)
                                    {
                                        byteData[j] = rcvData[j];
                                    }
                                    // The reply is ASCII text holding a hex number. For example,
                                    // the characters "3F" parse to 0x3F, which is 63.
                                    string code = Encoding.ASCII.GetString(byteData);
                                    // With AllowHexSpecifier the digits are read without a 0x
                                    // prefix. Parsing fails on non-hex text or on a value above
                                    // FF, because the result is a byte.
                                    bool flag2 = byte.TryParse(code, System.Globalization.NumberStyles.AllowHexSpecifier, null, out readValue);
                                    if (!flag2)
                                    {
                                        // A failed parse is stored as 0 and still counts as
                                        // SUCCESS, so unreadable text does not cause a retry.
                                        readValue = (byte)0;
                                    }
                                    // Each byte goes into the byte array for this matrix. On every
                                    // odd i, the pair (i - 1, i) becomes one word with the earlier
                                    // byte as the high half. For example, 0x12 at i = 2 and 0x34
                                    // at i = 3 give 0x1234 at word index 1.
                                    switch (type)
                                    {
                                        case 0:
                                            {
                                                dataM0_leo3[i] = (byte)readValue;
                                                if (i % 2 == 1)
                                                {
                                                    dataM0[counter] = (ushort)((dataM0_leo3[i - 1] << 8) | dataM0_leo3[i]);
                                                    counter++;
                                                }
                                                break;
                                            }
                                        case 1:
                                            {
                                                dataM1_leo3[i] = (byte)readValue;
                                                if (i % 2 == 1)
                                                {
                                                    dataM1[counter] = (ushort)((dataM1_leo3[i - 1] << 8) | dataM1_leo3[i]);
                                                    counter++;
                                                }
                                                break;
                                            }
                                        case 2:
                                            {
                                                // For type 2, backup chooses between
                                                // dataM2_backup_leo3/dataM2_backup and
                                                // dataM2_leo3/dataM2. Types 0 and 1 have no backup
                                                // target here.
                                                if (backup)
                                                {
                                                    dataM2_backup_leo3[i] = (byte)readValue;
                                                    if (i % 2 == 1)
                                                    {
                                                        dataM2_backup[counter] = (ushort)((dataM2_backup_leo3[i - 1] << 8) | dataM2_backup_leo3[i]);
                                                        counter++;
                                                    }
                                                }
                                                else
                                                {
                                                    dataM2_leo3[i] = (byte)readValue;
                                                    if (i % 2 == 1)
                                                    {
                                                        dataM2[counter] = (ushort)((dataM2_leo3[i - 1] << 8) | dataM2_leo3[i]);
                                                        counter++;
                                                    }
                                                }
                                                break;
                                            }
                                        // An unknown type is stored the same way as type 2 without
                                        // backup.
                                        default:
                                            dataM2_leo3[i] = (byte)readValue;
                                            if (i % 2 == 1)
                                            {
                                                dataM2[counter] = (ushort)((dataM2_leo3[i - 1] << 8) | dataM2_leo3[i]);
                                                counter++;
                                            }
                                            break;
                                    }
                                    // SUCCESS is set only after the values are stored, and the
                                    // check below then ends the trial loop for this register.
                                    error_code = ErrorCode.SUCCESS;
                                    break;
                                case (int)ReceiveStatus.STATE_ERRORCODE:
                                    // In this read, STATE_ERRORCODE always counts as a failed
                                    // read. The write methods below treat it differently, where it
                                    // can lead to success.
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                                case (int)ReceiveStatus.STATE_TIMEOUT:
                                    error_code = ErrorCode.TIMEOUT;
                                    break;
                                case (int)ReceiveStatus.STATE_CLOSED:
                                    // STATE_CLOSED leads to the reconnect branch below.
                                    error_code = ErrorCode.DISCONNECT;
                                    break;
                                default:
                                    error_code = ErrorCode.NOT_RESPONSE;
                                    break;
                            }
                        }
                        else
                        {
                            // The command was not sent, so the timer started for this attempt is
                            // stopped without waiting on rcv_flag.
                            if (timeout_timer.Enabled == true)
                            {
                                timeout_timer.Stop();
                            }
                            error_code = ErrorCode.NOT_SETCOMMAND;
                        }
                        if (error_code == ErrorCode.SUCCESS)
                        {
                            // Setting k to TRIALNUM makes the loop test fail, so the next register
                            // starts, and process_type is set to DO again.
                            k = TRIALNUM;
                            process_type = ProcessType.DO;
                        }
                        else if (error_code == ErrorCode.GET_ERRORCODE)
                        {
                            // Retries continue until the last trial. If TRIALNUM were 3, trials 0
                            // and 1 would fall through to another attempt and trial 2 would return
                            // TOP.
                            if (k == TRIALNUM - 1)
                            {
                                process_type = ProcessType.TOP;
                                return;
                            }
                        }
                        else if (error_code == ErrorCode.TIMEOUT)
                        {
                            if (k == TRIALNUM - 1)
                            {
                                process_type = ProcessType.TOP;
                                return;
                            }
                        }
                        else if (error_code == ErrorCode.DISCONNECT)
                        {
                            // A dropped connection is rebuilt in Compatible mode up to
                            // CONNECT_TRIALNUM times, WAIT_TIME milliseconds apart, stopping as
                            // soon as okNetWork is true. The same register is then tried in the
                            // next trial.
                            for (int l = 0; l < CONNECT_TRIALNUM; l++)
                            {
                                initNetwork(CmdProc.CommandMode.Compatible);
                                Thread.Sleep(WAIT_TIME);
                                if (okNetWork)
                                {
                                    break;
                                }
                            }
                            // If every reconnect fails, RE_BOOT is reported and the remaining
                            // registers are not read.
                            if (!okNetWork)
                            {
                                process_type = ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (error_code == ErrorCode.NOT_RESPONSE)
                        {
                            // With no usable reply, the current connection is shut down first and
                            // then rebuilt the same way as for DISCONNECT.
                            shutDownNetwork();
                            Thread.Sleep(WAIT_TIME);
                            for (int l = 0; l < CONNECT_TRIALNUM; l++)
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
                            // NOT_SETCOMMAND stops at once with TOP, with no retry and no
                            // reconnect.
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
                // setToCEDIA is reached only after every register has been processed, and the
                // early returns above do not reach it.
                setToCEDIA();
                if (process_type != ProcessType.DO)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Writes one 256-byte block of a lookup table. Type selects the table: 0 for l2pro, 1 for
        /// l2ip and 2 for p1, while any other type sends zeros to the type 2 address. Color selects
        /// red, green or blue (0 to 2), backup selects the _backup copy, and offset selects the
        /// block. process_type is not checked on entry, and on success it ends as DO.
        /// </summary>
        public void writeEachLutToSAX(int type, bool backup, int color, int offset)
        {
            // ZEUS_Z1, NX9, NX7 and NX5 use the ZEUS variant, which has its own addresses and byte
            // layout. ZH, ZM, ZL and ZP go to writeEachLutToSAX_LEO3. Both branches return right
            // after, so the code below runs only for other projector types.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == ProjectorType.NX9 || Program.mainCtrl.PJ_Type == ProjectorType.NX7
                || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                writeEachLutToSAX_ZEUS(type, backup, color, offset);
                return;
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM || Program.mainCtrl.PJ_Type == ProjectorType.ZL
                || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                writeEachLutToSAX_LEO3(type, backup, color, offset);
                return;
            }

            bool flag;
            ushort addressValue;
            int maxNum;
            // byteData_tmp is the block sent with setData, and the loop below fills all 256
            // positions.
            byte[] byteData_tmp = new byte[256];
            // maxNum is the highest accepted offset. Type 0 allows offsets 0 to 40, and 40 * 256 =
            // 10240 matches the note. Types 1, 2 and any other type allow 0 to 32.
            switch (type)
            {
                case 0:
                    maxNum = 40;//10240
                    break;
                case 1:
                    maxNum = 32;//8192
                    break;
                case 2:
                    maxNum = 32;
                    break;
                default: 
                    maxNum = 32;
                    break;
            }
            // An offset above maxNum skips everything: nothing is sent and process_type is left as
            // it was.
            if (offset <= maxNum)
            {
                // d11_data holds one 16-bit table entry, and each entry fills two bytes of the
                // block.
                ushort d11_data;
                for (int i = 0; i < 256; i++)
                {
                    // The table index is (offset * 256 + i) / 2, so bytes i and i + 1 share one
                    // entry and a block covers 128 entries. For example, offset 3 reads entries
                    // 384 to 511.
                    switch (color)
                    {
                        case 0://red
                            if (type == 0)
                            {
                                if (backup)
                                {
                                    // Only the l2pro tables are checked against L2PROLUT_LENGTH.
                                    // Positions at or past that length are sent as 0.
                                    if ((offset * 256 + i) / 2 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = l2proRed_backup[(offset * 256 + i) / 2];
                                    }
                                    else
                                    {
                                        d11_data = (ushort)0;
                                    }
                                }
                                else
                                {
                                    if ((offset * 256 + i) / 2 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = l2proRed[(offset * 256 + i) / 2];
                                    }
                                    else
                                    {
                                        d11_data = (ushort)0;
                                    }
                                }
                            }
                            else if (type == 1)
                            {
                                if (backup)
                                {
                                    d11_data = l2ipRed_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = l2ipRed[(offset * 256 + i) / 2];
                                }
                            }
                            else if (type == 2)
                            {
                                if (backup)
                                {
                                    d11_data = p1Red_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = p1Red[(offset * 256 + i) / 2];
                                }
                            }
                            else
                            {
                                // A type outside 0 to 2 yields 0 for every byte of the block.
                                d11_data = (ushort)0;
                            }
                            break;
                        case 1://green
                            if (type == 0)
                            {
                                if (backup)
                                {
                                    if ((offset * 256 + i) / 2 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = l2proGreen_backup[(offset * 256 + i) / 2];
                                    }
                                    else
                                    {
                                        d11_data = (ushort)0;
                                    }
                                }
                                else
                                {
                                    if ((offset * 256 + i) / 2 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = l2proGreen[(offset * 256 + i) / 2];
                                    }
                                    else
                                    {
                                        d11_data = (ushort)0;
                                    }
                                }
                            }
                            else if (type == 1)
                            {
                                if (backup)
                                {
                                    d11_data = l2ipGreen_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = l2ipGreen[(offset * 256 + i) / 2];
                                }
                            }
                            else if (type == 2)
                            {
                                if (backup)
                                {
                                    d11_data = p1Green_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = p1Green[(offset * 256 + i) / 2];
                                }
                            }
                            else
                            {
                                d11_data = (ushort)0;
                            }
                            break;
                        case 2://blue
                            if (type == 0)
                            {
                                if (backup)
                                {
                                    if ((offset * 256 + i) / 2 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = l2proBlue_backup[(offset * 256 + i) / 2];
                                    }
                                    else
                                    {
                                        d11_data = (ushort)0;
                                    }
                                }
                                else
                                {
                                    if ((offset * 256 + i) / 2 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = l2proBlue[(offset * 256 + i) / 2];
                                    }
                                    else
                                    {
                                        d11_data = (ushort)0;
                                    }
                                }
                            }
                            else if (type == 1)
                            {
                                if (backup)
                                {
                                    d11_data = l2ipBlue_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = l2ipBlue[(offset * 256 + i) / 2];
                                }
                            }
                            else if (type == 2)
                            {
                                if (backup)
                                {
                                    d11_data = p1Blue_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = p1Blue[(offset * 256 + i) / 2];
                                }
                            }
                            else
                            {
                                d11_data = (ushort)0;
                            }
                            break;
                        default:
                            // An unknown color sends an all-zero block.
                            d11_data = 0x0;
                            break;
                    }

                    // Each entry is written low byte first. For example, 0x1234 becomes 0x34 at
                    // the even position and 0x12 at the odd one.
                    if (i % 2 == 0)
                    {
                        byteData_tmp[i] = (byte)(d11_data & 0xFF);
                    }
                    else
                    {
                        byteData_tmp[i] = (byte)((d11_data & 0xFF00) >> 8);
                    }
                }
                // Each table has its own base address per color. Red uses 0x2C00, 0x3000 and
                // 0x3400 for types 0, 1 and 2, and green and blue sit 0x100 and 0x200 higher. An
                // unknown type uses the type 2 address, and an unknown color uses 0x3400.
                switch (color)
                {
                    case 0:
                        if (type == 0)
                        {
                            addressValue = 0x2C00;
                        }
                        else if (type == 1)
                        {
                            addressValue = 0x3000;
                        }
                        else if (type == 2)
                        {
                            addressValue = 0x3400;
                        }
                        else
                        {
                            addressValue = 0x3400;
                        }
                        break;
                    case 1:
                        if (type == 0)
                        {
                            addressValue = 0x2D00;
                        }
                        else if (type == 1)
                        {
                            addressValue = 0x3100;
                        }
                        else if (type == 2)
                        {
                            addressValue = 0x3500;
                        }
                        else
                        {
                            addressValue = 0x3500;
                        }
                        break;
                    case 2:
                        if (type == 0)
                        {
                            addressValue = 0x2E00;
                        }
                        else if (type == 1)
                        {
                            addressValue = 0x3200;
                        }
                        else if (type == 2)
                        {
                            addressValue = 0x3600;
                        }
                        else
                        {
                            addressValue = 0x3600;
                        }
                        break;
                    default:
                        addressValue = 0x3400;
                        break;
                }
                // The block number is added to the base, so red type 1 at offset 5 goes to 0x3005.
                // Offsets of at most 40 keep the sum below the next color's base.
                addressValue += (ushort)offset;
                // rcv_status is cleared once before all trials, not before each trial or before
                // the data command. A new reply must therefore overwrite it.
                rcv_status = (int)ReceiveStatus.STATE_NONE;
                // Each trial sends the address and, if it is accepted, the data block. A retry
                // therefore resends the address as well.
                for (int j = 0; j < TRIALNUM; j++)
                {
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);
                    // A false result from setC11 skips both waits, and the trial ends as
                    // NOT_SETCOMMAND.
                    flag = setC11(addressValue);
                    if (flag)
                    {
                        // As in the read method, this loop ends only when rcv_flag becomes false.
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (rcv_flag != true)
                            {
                                break;
                            }
                        }
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }
                        // A further 300 ms pass after the reply before its status is examined and
                        // before any data is sent.
                        Thread.Sleep(300);

                        switch (rcv_status)
                        {
                            // A plain STATE_SUCCESS reply to the address command is not treated as
                            // a success. It maps to NULL, which closes the process below.
                            case (int)ReceiveStatus.STATE_SUCCESS:
                                error_code = ErrorCode.NULL;
                                break;
                            case (int)ReceiveStatus.STATE_ERRORCODE:
                                // The address is accepted only when returnCode is
                                // LONG_Receiving_ACK, LONG_Received_Over_ACK or Normal_OK. The
                                // single | means all three comparisons are always evaluated.
                                if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 | returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                                {
                                    // The data block gets its own timer start, delay and wait. The
                                    // switch that follows reads rcv_status again after this wait.
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);
                                    // All 256 bytes go out in one call, matching the size of
                                    // byteData_tmp.
                                    setData(byteData_tmp, 256);
                                    while (true)
                                    {
                                        Thread.Sleep(SN_NUM);
                                        if (rcv_flag != true)
                                        {
                                            break;
                                        }
                                    }
                                    if (timeout_timer.Enabled == true)
                                    {
                                        timeout_timer.Stop();
                                    }
                                    switch (rcv_status)
                                    {
                                        // The same rule applies to the data reply. STATE_SUCCESS
                                        // maps to NULL and closes, while STATE_ERRORCODE with one
                                        // of the three accepted parameters is the only path to
                                        // SUCCESS.
                                        case (int)ReceiveStatus.STATE_SUCCESS:
                                            error_code = ErrorCode.NULL;
                                            break;
                                        case (int)ReceiveStatus.STATE_ERRORCODE:
                                            if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 | returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                                            {
                                                error_code = ErrorCode.SUCCESS;
                                            }
                                            else
                                            {
                                                error_code = ErrorCode.GET_ERRORCODE;
                                            }
                                            break;
                                        case (int)ReceiveStatus.STATE_TIMEOUT:
                                            error_code = ErrorCode.TIMEOUT;
                                            break;
                                        case (int)ReceiveStatus.STATE_CLOSED:
                                            error_code = ErrorCode.DISCONNECT;
                                            break;
                                        default:
                                            error_code = ErrorCode.NOT_RESPONSE;
                                            break;
                                    }
                                }
                                else
                                {
                                    // Any other returnCode on the address reply counts as
                                    // GET_ERRORCODE, and the data is not sent in this trial.
                                    error_code = ErrorCode.GET_ERRORCODE;
                                }
                                break;
                            case (int)ReceiveStatus.STATE_TIMEOUT:
                                error_code = ErrorCode.TIMEOUT;
                                break;
                            case (int)ReceiveStatus.STATE_CLOSED:
                                error_code = ErrorCode.DISCONNECT;
                                break;
                            default:
                                // STATE_NONE and any status not listed become NOT_RESPONSE.
                                error_code = ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        // Success ends the loop after one block, so the caller must call again
                        // with the next offset to write more.
                        j = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // GET_ERRORCODE and TIMEOUT repeat the whole address-then-data sequence
                        // until the last trial, and then return TOP.
                        if (j == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        if (j == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // Reconnects here use Cedia mode, unlike the Compatible mode used while
                        // reading the matrix.
                        for (int l = 0; l < CONNECT_TRIALNUM; l++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // The connection is shut down before reconnecting. If all CONNECT_TRIALNUM
                        // attempts fail, the result is RE_BOOT.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int l = 0; l < CONNECT_TRIALNUM; l++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        // NULL comes from a STATE_SUCCESS reply to either command, and it ends the
                        // process with CLOSE.
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // NOT_SETCOMMAND returns TOP at once, without retrying.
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

        /// <summary>
        /// Uses the same address-then-data protocol and error handling as writeEachLutToSAX, but
        /// with the ZEUS address map and byte layout. d11_data is a uint so that type 0 entries can
        /// be scaled by 256 and spread over four bytes. Types 1 and 2 still send two bytes per
        /// entry, but high byte first.
        /// </summary>
        public void writeEachLutToSAX_ZEUS(int type, bool backup, int color, int offset)
        {
            bool flag;
            ushort addressValue;
            int maxNum;
            byte[] byteData_tmp = new byte[256];
            switch (type)
            {
                case 0:
                    maxNum = 40;//10240
                    break;
                case 1:
                    maxNum = 32;//8192
                    break;
                case 2:
                    maxNum = 32;
                    break;
                default:
                    maxNum = 32;
                    break;
            }
            // Accepted offsets are 0 to 40 for type 0 and 0 to 32 for the other types. A larger
            // offset sends nothing and leaves process_type unchanged.
            if (offset <= maxNum)
            {
                uint d11_data;
                // For type 0 the loop body moves i forward 3 extra steps, so each pass handles
                // four bytes and the body runs 64 times. For the other types it runs 256 times,
                // one byte each.
                for (int i = 0; i < 256; i++)
                {
                    switch (color)
                    {
                        case 0://red
                            if (type == 0)
                            {
                                if (backup)
                                {
                                    // Type 0 reads index (offset * 256 + i) / 4 with i a multiple
                                    // of 4, giving 64 entries per block; offset 2 covers entries
                                    // 128 to 191. The entry is multiplied by 256, so 0x0ABC
                                    // becomes 0x000ABC00. Positions past L2PROLUT_LENGTH send 0.
                                    if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = (uint)(l2proRed_backup[(offset * 256 + i) / 4] * 256);
                                    }
                                    else
                                    {
                                        d11_data = (uint)0;
                                    }
                                }
                                else
                                {
                                    if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = (uint)(l2proRed[(offset * 256 + i) / 4] * 256);
                                    }
                                    else
                                    {
                                        d11_data = (uint)0;
                                    }
                                }
                            }
                            else if (type == 1)
                            {
                                // Types 1 and 2 use (offset * 256 + i) / 2 as in the other
                                // variant, giving two bytes per entry and 128 entries per block.
                                if (backup)
                                {
                                    d11_data = l2ipRed_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = l2ipRed[(offset * 256 + i) / 2];
                                }
                            }
                            else if (type == 2)
                            {
                                if (backup)
                                {
                                    d11_data = p1Red_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = p1Red[(offset * 256 + i) / 2];
                                }
                            }
                            else
                            {
                                d11_data = (uint)0;
                            }
                            break;
                        case 1://green
                            if (type == 0)
                            {
                                if (backup)
                                {
                                    if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = (uint)(l2proGreen_backup[(offset * 256 + i) / 4] * 256);
                                    }
                                    else
                                    {
                                        d11_data = (uint)0;
                                    }
                                }
                                else
                                {
                                    if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = (uint)(l2proGreen[(offset * 256 + i) / 4] * 256);
                                    }
                                    else
                                    {
                                        d11_data = (uint)0;
                                    }
                                }
                            }
                            else if (type == 1)
                            {
                                if (backup)
                                {
                                    d11_data = l2ipGreen_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = l2ipGreen[(offset * 256 + i) / 2];
                                }
                            }
                            else if (type == 2)
                            {
                                if (backup)
                                {
                                    d11_data = p1Green_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = p1Green[(offset * 256 + i) / 2];
                                }
                            }
                            else
                            {
                                d11_data = (uint)0;
                            }
                            break;
                        case 2://blue
                            if (type == 0)
                            {
                                if (backup)
                                {
                                    if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = (uint)(l2proBlue_backup[(offset * 256 + i) / 4] * 256);
                                    }
                                    else
                                    {
                                        d11_data = (uint)0;
                                    }
                                }
                                else
                                {
                                    if ((offset * 256 + i) / 4 < L2PROLUT_LENGTH)
                                    {
                                        d11_data = (uint)(l2proBlue[(offset * 256 + i) / 4] * 256);
                                    }
                                    else
                                    {
                                        d11_data = (uint)0;
                                    }
                                }
                            }
                            else if (type == 1)
                            {
                                if (backup)
                                {
                                    d11_data = l2ipBlue_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = l2ipBlue[(offset * 256 + i) / 2];
                                }
                            }
                            else if (type == 2)
                            {
                                if (backup)
                                {
                                    d11_data = p1Blue_backup[(offset * 256 + i) / 2];
                                }
                                else
                                {
                                    d11_data = p1Blue[(offset * 256 + i) / 2];
                                }
                            }
                            else
                            {
                                d11_data = (uint)0;
                            }
                            break;
                        default:
                            d11_data = 0x0;
                            break;
                    }
                    // Type 0 writes four bytes, most significant first, so 0x000ABC00 becomes
                    // 0x00, 0x0A, 0xBC, 0x00 at i to i + 3. i + 3 is at most 255, because i takes
                    // only multiples of 4 here.
                    if (type == 0)
                    {
                        byteData_tmp[i] = (byte)((d11_data & 0xFF000000) >> 24);
                        byteData_tmp[i + 1] = (byte)((d11_data & 0x00FF0000) >> 16);
                        byteData_tmp[i + 2] = (byte)((d11_data & 0x0000FF00) >> 8);//0xFF00 >> 8
                        byteData_tmp[i + 3] = (byte)((d11_data & 0x000000FF));
                        // Together with the loop's own i++, this moves i to the next multiple of
                        // 4.
                        i = i + 3;
                    }
                    else
                    {
                        // The other types put bits 8 to 15 first. For example, 0x1234 becomes 0x12
                        // at the even position and 0x34 at the odd one, the reverse of
                        // writeEachLutToSAX.
                        if (i % 2 == 0)
                        {
                            byteData_tmp[i] = (byte)((d11_data & 0x0000FF00) >> 8);//0xFF00 >> 8
                        }
                        else
                        {
                            byteData_tmp[i] = (byte)(d11_data & 0x000000FF);//0x00FF
                        }
                    }
                    
                }
                // ZEUS base addresses sit 0x400 below those of the other variant. Red uses 0x2800,
                // 0x2C00 and 0x3000 for types 0, 1 and 2, and green and blue sit 0x100 and 0x200
                // higher. Unknown types take the type 2 address, and an unknown color uses 0x3000.
                switch (color)
                {
                    case 0:
                        if (type == 0)
                        {
                            addressValue = 0x2800;
                        }
                        else if (type == 1)
                        {
                            addressValue = 0x2C00;
                        }
                        else if (type == 2)
                        {
                            addressValue = 0x3000;
                        }
                        else
                        {
                            addressValue = 0x3000;
                        }
                        break;
                    case 1:
                        if (type == 0)
                        {
                            addressValue = 0x2900;
                        }
                        else if (type == 1)
                        {
                            addressValue = 0x2D00;
                        }
                        else if (type == 2)
                        {
                            addressValue = 0x3100;
                        }
                        else
                        {
                            addressValue = 0x3100;
                        }
                        break;
                    case 2:
                        if (type == 0)
                        {
                            addressValue = 0x2A00;
                        }
                        else if (type == 1)
                        {
                            addressValue = 0x2E00;
                        }
                        else if (type == 2)
                        {
                            addressValue = 0x3200;
                        }
                        else
                        {
                            addressValue = 0x3200;
                        }
                        break;
                    default:
                        addressValue = 0x3000;
                        break;
                }
                // For example, green with type 1 and offset 7 gives 0x2D00 + 7 = 0x2D07.
                addressValue += (ushort)offset;
                // Cleared once for all trials, as in writeEachLutToSAX.
                rcv_status = (int)ReceiveStatus.STATE_NONE;
                for (int j = 0; j < TRIALNUM; j++)
                {
                    timeout_timer.Start();
                    Thread.Sleep(WAIT_TIME_CMP);
                    // A false result from setC11 skips both waits and becomes NOT_SETCOMMAND.
                    flag = setC11(addressValue);
                    if (flag)
                    {
                        // This poll has no limit of its own and ends only when rcv_flag turns
                        // false.
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (rcv_flag != true)
                            {
                                break;
                            }
                        }
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }
                        // A 300 ms pause follows the address reply before its status is read.
                        Thread.Sleep(300);

                        switch (rcv_status)
                        {
                            case (int)ReceiveStatus.STATE_SUCCESS:
                                // A plain STATE_SUCCESS reply to the address command maps to NULL
                                // and closes the process.
                                error_code = ErrorCode.NULL;
                                break;
                            case (int)ReceiveStatus.STATE_ERRORCODE:
                                // Only LONG_Receiving_ACK, LONG_Received_Over_ACK or Normal_OK
                                // on the address reply lets the data block be sent.
                                if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 | returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                                {
                                    // The data command restarts the timer and waits on the same
                                    // rcv_flag. The switch that follows reads rcv_status again
                                    // after this wait.
                                    timeout_timer.Start();
                                    Thread.Sleep(WAIT_TIME_CMP);
                                    setData(byteData_tmp, 256);
                                    while (true)
                                    {
                                        Thread.Sleep(SN_NUM);
                                        if (rcv_flag != true)
                                        {
                                            break;
                                        }
                                    }
                                    if (timeout_timer.Enabled == true)
                                    {
                                        timeout_timer.Stop();
                                    }
                                    switch (rcv_status)
                                    {
                                        case (int)ReceiveStatus.STATE_SUCCESS:
                                            error_code = ErrorCode.NULL;
                                            break;
                                        case (int)ReceiveStatus.STATE_ERRORCODE:
                                            // The data write counts as successful only when the
                                            // reply is STATE_ERRORCODE with one of the three
                                            // accepted parameters.
                                            if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 | returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                                            {
                                                error_code = ErrorCode.SUCCESS;
                                            }
                                            else
                                            {
                                                error_code = ErrorCode.GET_ERRORCODE;
                                            }
                                            break;
                                        case (int)ReceiveStatus.STATE_TIMEOUT:
                                            error_code = ErrorCode.TIMEOUT;
                                            break;
                                        case (int)ReceiveStatus.STATE_CLOSED:
                                            error_code = ErrorCode.DISCONNECT;
                                            break;
                                        default:
                                            error_code = ErrorCode.NOT_RESPONSE;
                                            break;
                                    }
                                }
                                else
                                {
                                    // A rejected address reply skips the data block and counts as
                                    // GET_ERRORCODE.
                                    error_code = ErrorCode.GET_ERRORCODE;
                                }
                                break;
                            case (int)ReceiveStatus.STATE_TIMEOUT:
                                error_code = ErrorCode.TIMEOUT;
                                break;
                            case (int)ReceiveStatus.STATE_CLOSED:
                                error_code = ErrorCode.DISCONNECT;
                                break;
                            default:
                                error_code = ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        if (timeout_timer.Enabled == true)
                        {
                            timeout_timer.Stop();
                        }
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                    // SUCCESS ends the trial loop, so one call writes exactly one 256-byte block.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        j = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // GET_ERRORCODE and TIMEOUT retry until the last of TRIALNUM trials, and
                        // then return TOP.
                        if (j == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        if (j == TRIALNUM - 1)
                        {
                            process_type = ProcessType.TOP;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // Reconnects are made in Cedia mode, up to CONNECT_TRIALNUM attempts
                        // WAIT_TIME ms apart. If none sets okNetWork, RE_BOOT is returned.
                        for (int l = 0; l < CONNECT_TRIALNUM; l++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // With no usable reply, the connection is shut down, WAIT_TIME ms pass,
                        // and it is then rebuilt as for DISCONNECT.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int l = 0; l < CONNECT_TRIALNUM; l++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NULL)
                    {
                        // NULL, which comes from a STATE_SUCCESS reply to either command, ends the
                        // process with CLOSE.
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // NOT_SETCOMMAND returns TOP without retrying.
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
    }
}
