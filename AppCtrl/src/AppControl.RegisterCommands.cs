/*
 * Builds device commands and sends them over a LAN link, and reads manual gamma data with retries
 * and reconnection. Each private sender first checks that LANCtrl reports the command mode it
 * expects, either CEDIA or COMPATIBLE. On a mismatch it clears rcv_flag and returns false.
 * Otherwise it overwrites every field of the shared ctrlCmd, sets LANCtrl.ParamNum, hands ctrlCmd
 * to LANCtrl, sets rcv_flag and returns true without waiting for a reply. getManualGammaData then
 * polls rcv_flag until something else clears it, and reads the shared rcv_status, rcvLength and
 * rcvData, so each reply has to be consumed before the next command overwrites ctrlCmd.
 */
using System;
using System.Text;
using System.Threading;
using Network_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// Queries IF with the MC parameter in CEDIA mode. b_set false marks a read, and the zero
        /// transfer count, zero receive length and 6000 timeout are the settings most simple
        /// queries here share.
        /// </summary>
        private bool getIFMC()
        {
            // CompareTo returns 0 only for an equal mode. Any other mode sends nothing and leaves
            // rcv_flag false, so a caller polling rcv_flag never waits on a reply that cannot
            // arrive.
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = MC;
            byte[] cmdParam2 = null;
            ctrlCmd.cmd = IF;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = cmdParam2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            // The integer is cast straight to the TimeOutType enum, which C# allows for any value
            // whether or not the enum names it.
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            // ParamNum belongs to LANCtrl rather than to ctrlCmd, so it has to be set again before
            // every send. Every sender here uses 1 except setMG1.
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            // A true result means only that the command went to LANCtrl, not that a reply arrived.
            // rcv_flag true tells a polling caller that a reply is pending.
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Same request as getIFMC, differing only in the MF parameter.
        /// </summary>
        private bool getIFMF()
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = MF;
            byte[] cmdParam2 = null;
            ctrlCmd.cmd = IF;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = cmdParam2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Queries FU in CEDIA mode. paramType 0 sends the EM parameter, and any other value, for
        /// example 1, sends FU with no first parameter.
        /// </summary>
        private bool getFU(byte paramType)
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = (paramType == 0) ? EM : null;
            byte[] cmdParam2 = null;
            ctrlCmd.cmd = FU;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = cmdParam2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Unlike getSSTP, this SS query asks for one data transfer with an 18-byte expected reply
        /// and a longer 10000 timeout, so LANCtrl is told to collect a data block.
        /// </summary>
        private bool getSSV0()
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = V0;
            byte[] cmdParam2 = null;
            ctrlCmd.cmd = SS;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = cmdParam2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 18;
            ctrlCmd.timeout = (CmdProc.TimeOutType)10000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Same SS command as getSSV0, but with the TP parameter and no data transfer.
        /// </summary>
        private bool getSSTP()
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = TP;
            byte[] cmdParam2 = null;
            ctrlCmd.cmd = SS;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = cmdParam2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Sends SC with both parameter arrays null, yet ParamNum is still set to 1.
        /// </summary>
        private bool getSC()
        {
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) != 0)
            {
                rcv_flag = false;
                return false;
            }

            ctrlCmd.cmd = SC;
            ctrlCmd.param1 = null;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// The senders from here on compare against COMPATIBLE instead of CEDIA. They fail in CEDIA
        /// mode just as the earlier ones fail in COMPATIBLE mode.
        /// </summary>
        private bool getZ05()
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            ctrlCmd.cmd = Z05;
            ctrlCmd.param1 = null;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Plain COMPATIBLE-mode query with no parameters, built like getZ05.
        /// </summary>
        private bool getCTM()
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            ctrlCmd.cmd = CTM;
            ctrlCmd.param1 = null;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Writes a name for profile profnum through Z3B. Profile numbers 1 to 6 pick param01 to
        /// param06. Any other number, such as 0 or 7, is not rejected and sends a null first
        /// parameter. name has to be non-null, because its length is read before anything is sent.
        /// </summary>
        private bool setZ3B(byte profnum, byte[] name)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1;
            switch (profnum)
            {
                case 1: cmdParam1 = param01; break;
                case 2: cmdParam1 = param02; break;
                case 3: cmdParam1 = param03; break;
                case 4: cmdParam1 = param04; break;
                case 5: cmdParam1 = param05; break;
                case 6: cmdParam1 = param06; break;
                default: cmdParam1 = null; break;
            }

            // GetLength(0) is the array length, so a name of exactly SN_NUM bytes is still
            // accepted. One byte more returns false, and ctrlCmd keeps the previous command's
            // contents.
            if (name.GetLength(0) > SN_NUM)
            {
                rcv_flag = false;
                return false;
            }

            ctrlCmd.cmd = Z3B;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = name;
            // b_set true marks a write, and the name bytes travel unchanged as the second
            // parameter.
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Reads a profile name using the same profile mapping as setZ3B, but sends no name and
        /// sets b_set to false.
        /// </summary>
        private bool getZ3B(byte profnum)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1;
            switch (profnum)
            {
                case 1: cmdParam1 = param01; break;
                case 2: cmdParam1 = param02; break;
                case 3: cmdParam1 = param03; break;
                case 4: cmdParam1 = param04; break;
                case 5: cmdParam1 = param05; break;
                case 6: cmdParam1 = param06; break;
                default: cmdParam1 = null; break;
            }

            ctrlCmd.cmd = Z3B;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// true sends param01 and false sends param00 as the single parameter of Z3E.
        /// </summary>
        private bool setZ3E(bool sw)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            ctrlCmd.cmd = Z3E;
            ctrlCmd.param1 = sw ? param01 : param00;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Writes one byte through D01, with every value sent as ASCII hex text separated by
        /// spaces. Color 10, adrs 4096 and data 255 produce the 14 bytes of "0A 00001000 FF".
        /// </summary>
        private bool setD01(byte color, int adrs, byte data)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            // X2 and X8 give uppercase hex, zero-padded to at least that many digits, and an
            // alignment of 0 adds no spaces. A negative adrs prints its 32-bit two's complement,
            // so -1 becomes FFFFFFFF.
            string colorText = string.Format("{0,0:X2}", color);
            string adrsText = string.Format("{0,0:X8}", adrs);
            string dataText = string.Format("{0,0:X2}", data);
            // ASCII is enough for this encoding because the text holds only hex digits and spaces.
            byte[] cmdParam1 = Encoding.ASCII.GetBytes(colorText + " " + adrsText + " " + dataText);

            ctrlCmd.cmd = D01;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Reads through D01 with the same color and address text as setD01 but no data field.
        /// Color 10 with adrs 4096 gives "0A 00001000", which is 11 bytes.
        /// </summary>
        private bool getD01(byte color, int adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            string colorText = string.Format("{0,0:X2}", color);
            string adrsText = string.Format("{0,0:X8}", adrs);
            byte[] cmdParam1 = Encoding.ASCII.GetBytes(colorText + " " + adrsText);

            ctrlCmd.cmd = D01;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Uses a 16-bit address and 16-bit data, each printed as four hex digits. adrs 0x1A2B with
        /// data 5 sends "1A2B 0005".
        /// </summary>
        private bool setC01(ushort adrs, ushort data)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            string adrsText = string.Format("{0,0:X4}", adrs);
            string dataText = string.Format("{0,0:X4}", data);
            byte[] cmdParam1 = Encoding.ASCII.GetBytes(adrsText + " " + dataText);

            ctrlCmd.cmd = C01;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Sends only the four-digit address, so adrs 255 becomes "00FF".
        /// </summary>
        private bool getC01(ushort adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = Encoding.ASCII.GetBytes(string.Format("{0,0:X4}", adrs));

            ctrlCmd.cmd = C01;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Sends a 16-bit address with one data transfer of 256 bytes and a 30000 timeout, unlike
        /// the single-value C01 commands.
        /// </summary>
        private bool setC11(ushort adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = Encoding.ASCII.GetBytes(string.Format("{0,0:X4}", adrs));

            ctrlCmd.cmd = C11;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            // For the C11, D11 and SE1 commands, a transfer count of 1 and a receive length of 256
            // tell LANCtrl that one 256-byte block goes with the command.
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 256;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Same transfer settings as setC11, but addressed by color and a 32-bit address formatted
        /// as in D01.
        /// </summary>
        private bool setD11(byte color, int adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            string colorText = string.Format("{0,0:X2}", color);
            string adrsText = string.Format("{0,0:X8}", adrs);
            byte[] cmdParam1 = Encoding.ASCII.GetBytes(colorText + " " + adrsText);

            ctrlCmd.cmd = D11;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 256;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Read counterpart of setC11, with identical address text and transfer settings and b_set
        /// false.
        /// </summary>
        private bool getC11(ushort adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = Encoding.ASCII.GetBytes(string.Format("{0,0:X4}", adrs));

            ctrlCmd.cmd = C11;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 256;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Read counterpart of setD11. "0A 00001000" is the parameter for color 10 and adrs 4096.
        /// </summary>
        private bool getD11(byte color, int adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            string colorText = string.Format("{0,0:X2}", color);
            string adrsText = string.Format("{0,0:X8}", adrs);
            byte[] cmdParam1 = Encoding.ASCII.GetBytes(colorText + " " + adrsText);

            ctrlCmd.cmd = D11;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 256;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Same address formatting and 256-byte transfer settings as setC11, but with the SE1
        /// command.
        /// </summary>
        private bool setSE1(ushort adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = Encoding.ASCII.GetBytes(string.Format("{0,0:X4}", adrs));

            ctrlCmd.cmd = SE1;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 256;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Read counterpart of setSE1, differing only in b_set false.
        /// </summary>
        private bool getSE1(ushort adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = Encoding.ASCII.GetBytes(string.Format("{0,0:X4}", adrs));

            ctrlCmd.cmd = SE1;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 256;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Sets up the largest transfer here: 4096 bytes with timeout 480000. That is sixteen times
        /// both the 256-byte size and the 30000 timeout of the smaller transfers.
        /// </summary>
        private bool setSE2(ushort adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = Encoding.ASCII.GetBytes(string.Format("{0,0:X4}", adrs));

            ctrlCmd.cmd = SE2;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 4096;
            ctrlCmd.timeout = (CmdProc.TimeOutType)480000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Read counterpart of setSE2, with the same 4096-byte transfer and 480000 timeout.
        /// </summary>
        private bool getSE2(ushort adrs)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1 = Encoding.ASCII.GetBytes(string.Format("{0,0:X4}", adrs));

            ctrlCmd.cmd = SE2;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 4096;
            ctrlCmd.timeout = (CmdProc.TimeOutType)480000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Sends N with no parameters through SendCommand_N instead of SendCommand. b_set is true
        /// even though nothing is written.
        /// </summary>
        private bool sendN()
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            ctrlCmd.cmd = N;
            ctrlCmd.param1 = null;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)6000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand_N(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// target and channel values 0 to 2 select param00 to param02, and 3 or above sends a null
        /// parameter, whereas getMG0 also maps 3. The expected reply length is MG0_DATA_LENGTH, the
        /// same length getManualGammaData checks.
        /// </summary>
        private bool setMG0(byte target, byte channel)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1;
            switch (target)
            {
                case 0: cmdParam1 = param00; break;
                case 1: cmdParam1 = param01; break;
                case 2: cmdParam1 = param02; break;
                default: cmdParam1 = null; break;
            }

            byte[] cmdParam2;
            switch (channel)
            {
                case 0: cmdParam2 = param00; break;
                case 1: cmdParam2 = param01; break;
                case 2: cmdParam2 = param02; break;
                default: cmdParam2 = null; break;
            }

            ctrlCmd.cmd = MG0;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = cmdParam2;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = MG0_DATA_LENGTH;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Values 0 to 3 select param00 to param03 for both target and channel. getManualGammaData
        /// calls this method with the low byte of its ushort arguments.
        /// </summary>
        private bool getMG0(byte target, byte channel)
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            byte[] cmdParam1;
            switch (target)
            {
                case 0: cmdParam1 = param00; break;
                case 1: cmdParam1 = param01; break;
                case 2: cmdParam1 = param02; break;
                case 3: cmdParam1 = param03; break;
                default: cmdParam1 = null; break;
            }

            byte[] cmdParam2;
            switch (channel)
            {
                case 0: cmdParam2 = param00; break;
                case 1: cmdParam2 = param01; break;
                case 2: cmdParam2 = param02; break;
                case 3: cmdParam2 = param03; break;
                default: cmdParam2 = null; break;
            }

            ctrlCmd.cmd = MG0;
            ctrlCmd.param1 = cmdParam1;
            ctrlCmd.param2 = cmdParam2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = MG0_DATA_LENGTH;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// The only sender that sets ParamNum to 0, matching its two null parameters. It asks for
        /// no data transfer but uses the longer 30000 timeout.
        /// </summary>
        private bool setMG1()
        {
            if (LANCtrl.GetCommandMode().CompareTo(COMPATIBLE) != 0)
            {
                rcv_flag = false;
                return false;
            }

            ctrlCmd.cmd = MG1;
            ctrlCmd.param1 = null;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = (CmdProc.TimeOutType)30000;
            LANCtrl.ParamNum = 0;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
        }

        /// <summary>
        /// Reads 12 ushort values for target and channel, trying up to TRIALNUM times. Each pass
        /// starts timeout_timer, sends MG0 and polls rcv_flag. The status in rcv_status becomes
        /// error_code, which decides whether to stop, reconnect or try again. Results go out
        /// through data, which stays null unless a pass succeeds, and through process_type, which
        /// tells the caller what to do next.
        /// </summary>
        public void getManualGammaData(ushort target, ushort channel, out ushort[] data)
        {
            // data is assigned first so the out parameter has a value on every early return.
            data = null;
            // -1 falls to the default case as NOT_RESPONSE if nothing else writes rcv_status. It
            // is reset only here, so a later pass sees whatever value was written last.
            rcv_status = -1;

            for (int i = 0; i < TRIALNUM; i++)
            {
                // The timer starts before the pause and the send, so WAIT_TIME_CMP falls inside
                // the timed period.
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);

                // Casting ushort to byte keeps only the low 8 bits in the default unchecked
                // context, so a target of 257 is sent as 1.
                if (getMG0((byte)target, (byte)channel))
                {
                    // wait for the receive handler to clear the flag
                    while (rcv_flag)
                    {
                        Thread.Sleep(10);
                    }
                    // The timer is stopped only if still running, which leaves it idle before the
                    // next pass starts it again.
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }

                    switch (rcv_status)
                    {
                        case 0:
                            // Status 0 counts as success only when rcvLength equals
                            // MG0_DATA_LENGTH. A reply of any other length is treated as no
                            // response, which leads to the shutdown and reconnect below.
                            if (rcvLength == MG0_DATA_LENGTH)
                            {
                                data = new ushort[12];
                                for (int idx = 0; idx < 12; idx++)
                                {
                                    // Bytes 0 to 23 of rcvData are read two at a time in the
                                    // platform's byte order, so index 5 reads bytes 10 and 11.
                                    // rcvData has to hold at least 24 bytes or BitConverter
                                    // throws.
                                    data[idx] = BitConverter.ToUInt16(rcvData, idx * 2);
                                }
                                error_code = ErrorCode.SUCCESS;
                            }
                            else
                            {
                                error_code = ErrorCode.NOT_RESPONSE;
                            }
                            break;
                        // Statuses 1, 2 and 3 map to a device error code, a timeout and a
                        // disconnect, and are written outside this method.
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
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // The mode check in getMG0 failed, so nothing was sent for this pass.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                if (error_code == ErrorCode.SUCCESS)
                {
                    // Setting i to TRIALNUM ends the loop after this pass, and also keeps the
                    // last-pass check below from overwriting DO.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // On a disconnect the network is reopened up to CONNECT_TRIALNUM times with
                    // mode value 1, stopping as soon as okNetWork is true. If every attempt fails,
                    // the caller is told to reboot and the method ends. Otherwise the loop moves
                    // on to the next pass.
                    for (int retry = 0; retry < CONNECT_TRIALNUM; retry++)
                    {
                        initNetwork((CmdProc.CommandMode)1);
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
                    // With no reply or a reply of the wrong length, the connection is shut down
                    // first and WAIT_TIME passes before the same reconnect loop as for a
                    // disconnect.
                    shutDownNetwork();
                    Thread.Sleep(WAIT_TIME);
                    for (int retry = 0; retry < CONNECT_TRIALNUM; retry++)
                    {
                        initNetwork((CmdProc.CommandMode)1);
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
                else if (error_code != ErrorCode.GET_ERRORCODE && error_code != ErrorCode.TIMEOUT)
                {
                    // NOT_SETCOMMAND gives TOP and any other code gives CLOSE, and either way the
                    // method ends without retrying. GET_ERRORCODE and TIMEOUT skip every branch
                    // and go straight to the next pass.
                    process_type = (error_code == ErrorCode.NOT_SETCOMMAND) ? ProcessType.TOP : ProcessType.CLOSE;
                    return;
                }

                if ((int)error_code != 0 && i == TRIALNUM - 1)
                {
                    // On the final pass, which is i == 2 when TRIALNUM is 3, any error left after
                    // a timeout, a device error or a successful reconnect sets CLOSE. The caller
                    // then stops even if the link was restored.
                    process_type = ProcessType.CLOSE;
                }
            }
        }
    }
}
