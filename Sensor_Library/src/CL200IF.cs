/*
 * Drives a serially connected measuring head over a framed ASCII protocol. Each public call builds
 * a 14-byte command with setCmnd and writes it while holding syncObject. It then polls rcv_flag
 * until _serialPort_DataReceived parses the reply with getRcvParam, or until the one-shot _timeout
 * marks the exchange NOTRESPONSE. Calls must come in the order OpenDevice, then
 * SetConnectMode(CMODE_ON), then DoMeasurement and GetMeasData, because connect_flag and
 * cmode_flag gate each later step. GetMeasData turns the three 6-byte values of a read reply into
 * Xval, Yval and Zval through calcXYZ and convertData.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Timers;

namespace Sensor_Library
{
    /// <summary>
    /// Holds one port, one pending request and one parsed reply at a time, so every caller shares
    /// rcv_flag, rtVal, cmdparam and rcvparam. syncObject guards the write and the parse, but not
    /// the polling waits.
    /// </summary>
    class CL200IF
    {
        // NONE, 9600, 7, EVEN, 1
        // DATA is 9+CR+LF (=10bytes), SEND is 14bytes

        public enum CalMode
        {
            /// <summary>
            /// GetMeasData compares only against CALMODE_NORMAL, so every other value, CALMODE_NUM
            /// included, sends 0x31 instead of 0x30 as the last data byte.
            /// </summary>
            CALMODE_NORMAL,
            CALMODE_MULTI,
            CALMODE_NUM
        }
        public enum CntMode
        {
            /// <summary>
            /// SetConnectMode tests only for CMODE_ON. CMODE_OFF, CMODE_NUM or any other value
            /// sends NORMAL_MODE and, on success, clears cmode_flag.
            /// </summary>
            CMODE_OFF,
            CMODE_ON,
            CMODE_NUM
        }
        public enum MeasMode
        {
            /// <summary>
            /// With MMODE_SEQ, DoMeasurement sends nothing and reports success. Only other values
            /// run the hold and trigger exchange.
            /// </summary>
            MMODE_ONE,
            MMODE_SEQ,
            MMODE_NUM
        }
        public enum ColorType
        {
            /// <summary>
            /// GetMeasData maps each of the first four members to a read command. CLMODE_NUM, or
            /// any value outside those four, falls back to RD_XYZ.
            /// </summary>
            CLMODE_EVXY,
            CLMODE_EVUV,
            CLMODE_EVTCPDUV,
            CLMODE_XYZ,
            CLMODE_NUM
        }

        public enum CmdType
        {
            /// <summary>
            /// setCmnd turns each member into one of the two-byte arrays below. The four RD_
            /// members also set cmdparam.cmd_type true, so the reply is parsed in its long layout.
            /// </summary>
            RD_XYZ,
            RD_EXY,
            RD_EUV,
            RD_ETD,
            EXT,
            CHK,
            CNT,
            HLD
        }
        
        /// <summary>
        /// Interval in milliseconds of the one-shot _timeout. If no reply has been parsed by then,
        /// offRcvFlag sets rtVal to NOTRESPONSE and ends the caller's wait.
        /// </summary>
        private const int TIMEOUT = 5000;
        /// <summary>
        /// Written to all three outputs of calcXYZ, and so to Xval, Yval and Zval, whenever a value
        /// cannot be converted.
        /// </summary>
        private const double MEASURE_ERROR_DATA = -1.0f;
        /// <summary>
        /// Passed back through the out time parameter of DoMeasurement on every failure path.
        /// MEASURE_OK_TIME is passed back on success and in sequential mode.
        /// </summary>
        private const int MEASURE_ERROR_TIME = 1;
        private const int MEASURE_OK_TIME = 500;
        /// <summary>
        /// Device numbers 0 through 29 are accepted. Each is formatted as two decimal digits, so 7
        /// becomes the characters '0' and '7' in the frame.
        /// </summary>
        private const int SENSOR_MAX_NUM = 30;
        // command hex char
        private static byte[] R_XYZ = new byte[] { (byte)0x30, (byte)0x31 };
        /// <summary>
        /// setCmnd copies each array whole into bytes 3 and 4 of the outgoing frame, and also keeps
        /// a reference to it in cmdparam.cmd.
        /// </summary>
        private static byte[] R_EVXY = new byte[] { (byte)0x30, (byte)0x32 };
        private static byte[] R_EVUV = new byte[] { (byte)0x30, (byte)0x33 };
        private static byte[] R_EVTD = new byte[] { (byte)0x30, (byte)0x38 };
        private static byte[] EXT = new byte[] { (byte)0x34, (byte)0x30 };
        private static byte[] CHK = new byte[] { (byte)0x35, (byte)0x33 };
        private static byte[] CNT = new byte[] { (byte)0x35, (byte)0x34 };
        private static byte[] HLD = new byte[] { (byte)0x35, (byte)0x35 };

        // byte data
        private const byte NUL = (byte)0x00; // NULL
        /// <summary>
        /// STX opens each outgoing frame and is left out of the BCC. ETX closes the command text
        /// and is included in the BCC.
        /// </summary>
        private const byte STX = (byte)0x02; // START OF TEXT
        private const byte ETX = (byte)0x03; // END OF TEXT
        private const byte SP = (byte)0x20; // SPACE
        private const byte CR = (byte)0x0D; // CR
        private const byte LF = (byte)0x0A; // LF

        // process results
        private const int SUCCESS = 0;
        /// <summary>
        /// getRcvParam yields SUCCESS, RETRY or INVALID_DATA, and offRcvFlag yields NOTRESPONSE.
        /// Public methods pass RETRY, INVALID_PARAM and INVALID_DATA straight to callers alongside
        /// the 20x codes.
        /// </summary>
        private const int FAILED = 1;
        private const int RETRY = 2;
        private const int INVALID_PARAM = 3;
        private const int INVALID_DATA = 4;
        private const int NOTRESPONSE = 5;

        // command length
        private const int CMD_LENGTH = 14;
        // command data
        private const byte MULTI_MODE = (byte)0x31; // when sen data : 1
        /// <summary>
        /// SetConnectMode puts one of these in the first of its four data bytes, padded with three
        /// SP bytes.
        /// </summary>
        private const byte NORMAL_MODE = (byte)0x30; // when sen data : 0
        /// <summary>
        /// GetMeasData compares this with byte 2 of the reply status field data4 and returns 209 on
        /// a match.
        /// </summary>
        private const byte SW_RANGE = (byte)0x36; // out of range
        private const byte BA_NORMAL = (byte)0x30; // NORMAL BUSY, ACK
        /// <summary>
        /// GetMeasData compares this with byte 3 of data4 and returns 208 on a match.
        /// </summary>
        private const byte BA_SHUTDOWN = (byte)0x31; // SHUTDOWN BUSY, NAK

        // data byte and type
        enum MEAS_ERROR : byte
        {
            /// <summary>
            /// Values of byte 1 of data4. DoMeasurement checks only HoldOn. GetMeasData maps
            /// PowerOn, EEPROM and CCF to 206, OverRange to INVALID_PARAM and UnderRange to
            /// INVALID_DATA, and treats everything else as SUCCESS.
            /// </summary>
            Normal = (byte)0x20,
            PowerOn = (byte)0x31,
            EEPROM = (byte)0x32,
            CCF = (byte)0x33,
            HoldOn = (byte)0x34,
            OverRange = (byte)0x35,
            UnderRange = (byte)0x36,
            OutRange = (byte)0x37
        }

        // wait time
        private enum WaitTime
        {
            /// <summary>
            /// Millisecond sleeps taken after a step succeeds. Step2 and Step3 follow the hold and
            /// the trigger in DoMeasurement; Step4 and Step5 follow the hold release and the read
            /// in GetMeasData.
            /// </summary>
            Step1 = 1000,           // 1sec
            Step2 = 400,
            Step3 = 400,
            Step4 = 600,
            Step5 = 200
        }
        
        // set parameter structure
        struct CmdParam
        {
            /// <summary>
            /// Pieces of the last command built by setCmnd. cmd_type is true only for read commands
            /// and tells getRcvParam to expect the long reply.
            /// </summary>
            public byte[] sensor_num;
            public byte[] cmd;
            public byte[] data;
            public byte[] bcc;
            public Boolean cmd_type;
        }

        //port set param
        private const int BUFSIZE_SP = 4096;
        /// <summary>
        /// Used as the port read and write timeout, and as the extra pause SetConnectMode takes
        /// after its reply.
        /// </summary>
        private const int TIMEOUT_SP = 1000;
        private const int BR_SP = 9600;
        private const int DL_SP = 7;
        private const StopBits STOPBIT_SP = StopBits.One;
        private const Parity PARITY_SP = Parity.Even;

        // receive parameter structure
        struct RcvParam
        {
            /// <summary>
            /// Pieces of the last parsed reply. data4 is the 4-byte status field; data3, data2 and
            /// data1 are the 6-byte values that calcXYZ turns into X, Y and Z, and they are set
            /// only for read replies.
            /// </summary>
            public byte[] sensor_num;
            public byte[] cmd;
            public byte[] data4;
            public byte[] data3;
            public byte[] data2;
            public byte[] data1;
            public byte[] bcc;
            public Boolean cmd_type;
        }

        private SerialPort _serialPort;
        private object syncObject;
        private System.Timers.Timer _timeout;
        /// <summary>
        /// True while a reply is awaited. The public methods spin on it in 10 ms steps, and either
        /// the receive handler or the timer clears it.
        /// </summary>
        private Boolean rcv_flag;
        /// <summary>
        /// Set by a successful OpenDevice and cleared by CloseDevice. SetConnectMode refuses with
        /// 203 while it is false.
        /// </summary>
        private Boolean connect_flag;
        /// <summary>
        /// Set only by a successful SetConnectMode(CMODE_ON). DoMeasurement and GetMeasData return
        /// 207 while it is false.
        /// </summary>
        private Boolean cmode_flag;
        /// <summary>
        /// Result of the last exchange. The receive handler or the timer writes it, and the caller
        /// reads it once its wait ends.
        /// </summary>
        private int rtVal;
        private CmdParam cmdparam;
        private RcvParam rcvparam;

        /// <summary>
        /// Last values stored by GetMeasData: 0 before any read, and MEASURE_ERROR_DATA after a
        /// failed conversion.
        /// </summary>
        private double _X;
        private double _Y;
        private double _Z;
        public double Xval
        {
            get
            {
                return _X;
            }
        }
        public double Yval
        {
            get
            {
                return _Y;
            }
        }
        public double Zval
        {
            get
            {
                return _Z;
            }
        }

        /// <summary>
        /// Sets the port to COM1, 9600 baud, 7 data bits, even parity, one stop bit and no
        /// handshake; OpenDevice replaces only the port name. AutoReset false makes each Start of
        /// the timer arm a single 5000 ms deadline.
        /// </summary>
        public CL200IF()
        {
            syncObject = new Object();
            _serialPort = new SerialPort();
            _serialPort.PortName = "COM1";
            _serialPort.BaudRate = BR_SP;
            _serialPort.DataBits = DL_SP;
            _serialPort.StopBits = STOPBIT_SP;
            _serialPort.Parity = PARITY_SP;
            _serialPort.Handshake = System.IO.Ports.Handshake.None;
            _serialPort.ReadTimeout = TIMEOUT_SP;
            _serialPort.WriteTimeout = TIMEOUT_SP;
            _serialPort.ReadBufferSize = BUFSIZE_SP;
            _serialPort.WriteBufferSize = BUFSIZE_SP;
            _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
            _timeout = new System.Timers.Timer();
            _timeout.Elapsed += new ElapsedEventHandler(offRcvFlag);
            _timeout.Interval = TIMEOUT;
            _timeout.AutoReset = false;
            rcv_flag = false;
            connect_flag = false;
            cmode_flag = false;
            rtVal = 0;
            cmdparam = new CmdParam();
            rcvparam = new RcvParam();
            clearCmdParam();
            clearRcvParam();
            _X = 0;
            _Y = 0;
            _Z = 0;
        }

        /// <summary>
        /// Returns 201 if the port is already open, leaving connect_flag unchanged, and 204 for a
        /// null name. Returns 201 if Open throws, in which case connect_flag is cleared.
        /// </summary>
        public int OpenDevice(string portname)
        {
            if (!_serialPort.IsOpen)
            {
                if (portname == null)
                {
                    return 204;
                }
                _serialPort.PortName = portname;
                try
                {
                    _serialPort.Open();
                }
                catch
                {
                    connect_flag = false;
                    return 201;
                }
            }
            else
            {
                return 201;
            }
            connect_flag = true;
            return SUCCESS;
        }
        /// <summary>
        /// Returns 201 when the port is not open. Otherwise it closes the port and clears
        /// connect_flag; cmode_flag keeps its value.
        /// </summary>
        public int CloseDevice()
        {
            if (_serialPort.IsOpen)
            {
                _serialPort.Close();
            }
            else
            {
                return 201;
            }
            connect_flag = false;
            return SUCCESS;
        }

        /// <summary>
        /// Sends CNT to the address bytes 0x39 0x39 rather than to a single device. Waits for the
        /// reply or the 5000 ms deadline, then pauses TIMEOUT_SP before judging rtVal.
        /// </summary>
        public int SetConnectMode(CntMode mode)
        {
            if (!connect_flag)
            {
                return 203;
            }
            byte[] cmd_device_no = new byte[] { (byte)0x39, (byte)0x39 };
            byte[] cmd_data;
            byte[] w_cmd = new byte[CMD_LENGTH];
            CmdType cmd_type = CmdType.CNT;
            if (mode.CompareTo(CntMode.CMODE_ON) == 0)
            {
                cmd_data = new byte[] { MULTI_MODE, SP, SP, SP };
            }
            else
            {
                cmd_data = new byte[] { NORMAL_MODE, SP, SP, SP };
            }

            lock (syncObject)
            {
                if (setCmnd(cmd_device_no, cmd_type, cmd_data, ref w_cmd) != SUCCESS)
                {
                    return 204;
                }
                // The timer and rcv_flag are both set while syncObject is held. The receive
                // handler takes the same lock before clearing rcv_flag, so a fast reply cannot
                // clear it before the wait starts.
                _timeout.Start();
                rcv_flag = true;
                try
                {
                    _serialPort.Write(w_cmd, 0, w_cmd.Length);
                    _serialPort.DiscardOutBuffer();
                }
                catch
                {
                    return 201;
                }
            }
            // Polls without a lock. The wait ends when the reply handler stores rtVal or when the
            // timer stores NOTRESPONSE.
            while (rcv_flag)
            {
                Thread.Sleep(10);
            }
            // Stops the deadline when the reply came first, so the timer does not later overwrite
            // rtVal with NOTRESPONSE.
            if (_timeout.Enabled) { _timeout.Stop(); }
            Thread.Sleep(TIMEOUT_SP);
            // NOTRESPONSE maps to 202. A BCC mismatch or a too-short reply maps to RETRY, and
            // cmode_flag then keeps its value.
            if (rtVal == NOTRESPONSE) { return 202; }
            if (rtVal != SUCCESS) { return RETRY; } // retry
            if (mode.CompareTo(CL200IF.CntMode.CMODE_ON) == 0)
            {
                cmode_flag = true;
            }
            else
            {
                cmode_flag = false;
            }
            return SUCCESS;
        }

        /// <summary>
        /// Runs two exchanges with one device: a hold (HLD), then a trigger (EXT). Either
        /// MEASURE_OK_TIME or MEASURE_ERROR_TIME is passed back through time.
        /// </summary>
        public int DoMeasurement(int device_no, MeasMode mode, out int time)
        {
            if (!cmode_flag)
            {
                time = MEASURE_ERROR_TIME;
                return 207;
            }
            // Sequential mode returns at once without touching the port or cmode-gated state
            // beyond the check above.
            if (mode.CompareTo(MeasMode.MMODE_SEQ) == 0)
            {
                time = MEASURE_OK_TIME;
                return SUCCESS;
            }
            string stemp;
            if (0 <= device_no && device_no < SENSOR_MAX_NUM)
            {
                stemp = device_no.ToString("D2");
            }
            else
            {
                time = MEASURE_ERROR_TIME;
                return 204;
            }

            byte[] cmd_device_no, cmd_data;
            byte[] w_cmd = new byte[CMD_LENGTH];
            
            // Step 0 sends HLD with rcv_flag false and rtVal reset to SUCCESS, so the wait loop
            // does not block for its reply. Step 1 sends EXT with rcv_flag true and waits. setCmnd
            // addresses HLD to 0x39 0x39 even though the device number is passed.
            for (int i = 0; i < 2; i++)
            {
                CmdType cmd_type;

                switch (i)
                {
                    case 0:     // hold
                        cmd_device_no = new byte[] { (byte)stemp[0], (byte)stemp[1] };
                        cmd_type = CmdType.HLD;
                        cmd_data = new byte[] { (byte)0x31, (byte)0x20, (byte)0x20, (byte)0x31 };
                        rcv_flag = false;
                        rtVal = 0;
                        break;
                    case 1:     // trigger
                        cmd_device_no = new byte[] { (byte)stemp[0], (byte)stemp[1] };
                        cmd_type = CmdType.EXT;
                        cmd_data = new byte[] { (byte)0x31, (byte)0x30, (byte)0x20, (byte)0x20 };
                        rcv_flag = true;
                        break;
                    default:
                        cmd_device_no = null;
                        cmd_type = CmdType.CNT;
                        cmd_data = null;
                        rcv_flag = false;
                        rtVal = 0;
                        break;
                }
                
                lock (syncObject)
                {
                    if (setCmnd(cmd_device_no, cmd_type, cmd_data, ref w_cmd) != SUCCESS)
                    {
                        time = MEASURE_ERROR_TIME;
                        return 204;
                    }
                    _timeout.Start();
                    try
                    {
                        _serialPort.Write(w_cmd, 0, w_cmd.Length);
                        _serialPort.DiscardOutBuffer();
                    }
                    catch
                    {
                        time = MEASURE_ERROR_TIME;
                        return 201;
                    }
                }
                while (rcv_flag)
                {
                    Thread.Sleep(10);
                }
                if (_timeout.Enabled) { _timeout.Stop(); }
                // A failure in either step returns at once, so the trigger is not sent after a
                // failed hold.
                if (rtVal == NOTRESPONSE) { time = MEASURE_ERROR_TIME; return 202; }
                if (rtVal != SUCCESS) { time = MEASURE_ERROR_TIME; return RETRY; }

                // success
                switch (i)
                {
                    case 0:     // hold
                        Thread.Sleep((int)WaitTime.Step2);      // wait 400ms
                        break;
                    case 1:     // trigger
                        Thread.Sleep((int)WaitTime.Step3);      // wait 400ms
                        break;
                    default:
                        Thread.Sleep(10);
                        break;
                }
            }

            // check the hold state
            if (rcvparam.data4[1] == (byte)MEAS_ERROR.HoldOn)
            {
                // rcvparam holds whichever reply was parsed last, normally the one to the trigger.
                // A HoldOn status byte there yields 205.
                time = MEASURE_ERROR_TIME;
                return 205;
            }

            time = MEASURE_OK_TIME;

            return SUCCESS;
        }

        /// <summary>
        /// Releases the hold with EXT, then sends the read command chosen by color_type and mode,
        /// both addressed to device_no. The reply is then converted and its status bytes are mapped
        /// to a return code.
        /// </summary>
        public int GetMeasData(int device_no, ColorType color_type, CalMode mode)
        {
            if (!cmode_flag)
            {
                return 207;
            }
            string stemp;
            if (0 <= device_no && device_no < SENSOR_MAX_NUM)
            {
                stemp = device_no.ToString("D2");
            }
            else
            {
                return 204;
            }

            int result;
            byte[] cmd_device_no, cmd_data;
            byte[] w_cmd = new byte[CMD_LENGTH];
            
            CmdType cmd_type;
            // Step 0 leaves rcv_flag false, so only the read in step 1 is waited for. setCmnd
            // marks that read with cmd_type true, so the handler parses the 30-byte long layout.
            for (int i = 0; i < 2; i++)
            {
                switch (i)
                {
                    case 0:     // release hold
                        cmd_device_no = new byte[] { (byte)stemp[0], (byte)stemp[1] };
                        cmd_type = CmdType.EXT;
                        cmd_data = new byte[] { (byte)0x32, (byte)0x30, (byte)0x20, (byte)0x20 };
                        rcv_flag = false;
                        rtVal = 0;
                        break;
                    case 1:     // get data
                        cmd_device_no = new byte[] { (byte)stemp[0], (byte)stemp[1] };
                        if (color_type == ColorType.CLMODE_XYZ)
                        {
                            cmd_type = CmdType.RD_XYZ;
                        }
                        else if (color_type == ColorType.CLMODE_EVXY)
                        {
                            cmd_type = CmdType.RD_EXY;
                        }
                        else if (color_type == ColorType.CLMODE_EVUV)
                        {
                            cmd_type = CmdType.RD_EUV;
                        }
                        else if (color_type == ColorType.CLMODE_EVTCPDUV)
                        {
                            cmd_type = CmdType.RD_ETD;
                        }
                        else
                        {
                            cmd_type = CmdType.RD_XYZ;
                        }
                        // The four data bytes differ only in the last one: 0x30 for
                        // CALMODE_NORMAL, 0x31 for any other mode.
                        if (mode == CalMode.CALMODE_NORMAL)
                        {
                            cmd_data = new byte[] { (byte)0x31, (byte)0x32, (byte)0x30, (byte)0x30 };
                        }
                        else
                        {
                            cmd_data = new byte[] { (byte)0x31, (byte)0x32, (byte)0x30, (byte)0x31 };
                        }
                        rcv_flag = true;
                        break;
                    default:
                        cmd_device_no = null;
                        cmd_type = CmdType.CNT;
                        cmd_data = null;
                        rcv_flag = false;
                        rtVal = 0;
                        break;
                }

                lock (syncObject)
                {
                    result = setCmnd(cmd_device_no, cmd_type, cmd_data, ref w_cmd);
                    if (result != SUCCESS)
                    {
                        return 204;
                    }
                    _timeout.Start();
                    try
                    {
                        _serialPort.Write(w_cmd, 0, w_cmd.Length);
                        _serialPort.DiscardOutBuffer();
                    }
                    catch
                    {
                        return 201;
                    }
                }
                while (rcv_flag)
                {
                    Thread.Sleep(10);
                }
                if (_timeout.Enabled) { _timeout.Stop(); }
                if (rtVal == NOTRESPONSE) { return 202; }
                if (rtVal != SUCCESS) { return RETRY; }
                switch (i)
                {
                    case 0:     // for release hold
                        Thread.Sleep((int)WaitTime.Step4); // wait 600ms
                        break;
                    case 1:     // for getdata
                        Thread.Sleep((int)WaitTime.Step5); // wait 200ms
                        break;
                    default:
                        Thread.Sleep(10);
                        break;
                }
            }

            double _x, _y, _z;
            // calcXYZ reads data3, data2 and data1 from the parsed reply. The properties are
            // updated even when it fails, then holding MEASURE_ERROR_DATA.
            result = calcXYZ(out _x, out _y, out _z);
            _X = _x;
            _Y = _y;
            _Z = _z;
            // A missing or unparsable value is reported as INVALID_PARAM (3), before any status
            // byte is examined.
            if (result == INVALID_DATA)
                return INVALID_PARAM;
            // Check sw(A-F-MAX-MIN) or processing
            if (SW_RANGE.CompareTo(rcvparam.data4[2]) == 0)
            {
                return 209;
            }
            // Checked after the range byte, so a reply matching both yields 209. The status flag
            // below is read only when neither byte matches.
            if (BA_SHUTDOWN.CompareTo(rcvparam.data4[3]) == 0)
            {
                return 208;
            }

            // Check the status flag
            if (rcvparam.data4[1] == (byte)MEAS_ERROR.PowerOn)
            {
                result = 206; // electric power on
            }
            else if (rcvparam.data4[1] == (byte)MEAS_ERROR.EEPROM)
            {
                result = 206; // error with eeprom internally
            }
            else if (rcvparam.data4[1] == (byte)MEAS_ERROR.CCF)
            {
                result = 206; // error with ccf internally
            }
            else if (rcvparam.data4[1] == (byte)MEAS_ERROR.OverRange)
            {
              result = INVALID_PARAM;// result 35 over range
            }
            else if (rcvparam.data4[1] == (byte)MEAS_ERROR.UnderRange)
            {
                // Over range returns INVALID_PARAM (3) and under range returns INVALID_DATA (4),
                // the same values used for parameter and conversion errors.
                result = INVALID_DATA;// result 36 under range
            }
            else
            {
                result = SUCCESS;
            }
            return result;
        }

        /// <summary>
        /// Elapsed handler of the one-shot timer, run on a pool thread 5000 ms after Start. It ends
        /// the caller's wait with rtVal set to NOTRESPONSE.
        /// </summary>
        private void offRcvFlag(object sender, ElapsedEventArgs e)
        {
            lock (syncObject)
            {
                rtVal = NOTRESPONSE;
                rcv_flag = false;
            }
        }

        /// <summary>
        /// Runs on the port's event thread. At 9600 baud with 10 bits per character, a 30-byte
        /// reply takes about 31 ms, which the 100 ms sleep covers; one Read is parsed, and
        /// DiscardInBuffer drops later bytes. If Read throws, the zeroed buffer fails the BCC
        /// check, since XOR 0 formats as "00", and the result is RETRY.
        /// </summary>
        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] buffer = new byte[BUFSIZE_SP];
            Thread.Sleep(100);
            try
            {
                _serialPort.Read(buffer, 0, buffer.Length);
            }
            catch { }
            int result;
            lock (syncObject)
            {
                result = getRcvParam(buffer);
                _serialPort.DiscardInBuffer();
                rtVal = result;
                rcv_flag = false;
            }
        }

        private void clearCmdParam()
        {
            cmdparam.sensor_num = null;
            cmdparam.cmd = null;
            cmdparam.data = null;
            cmdparam.bcc = null;
            cmdparam.cmd_type = false;
        }
        private void clearRcvParam()
        {
            rcvparam.sensor_num = null;
            rcvparam.cmd = null;
            rcvparam.data4 = null;
            rcvparam.data3 = null;
            rcvparam.data2 = null;
            rcvparam.data1 = null;
            rcvparam.bcc = null;
            rcvparam.cmd_type = false;
        }

        /// <summary>
        /// Parses one reply frame into rcvparam. Byte 0 is skipped, and every byte from 1 up to the
        /// BCC is the span the checksum is computed over. Read commands (cmdparam.cmd_type true)
        /// fill data3/data2/data1 with three 6-byte values. All other commands leave them null,
        /// which is what makes calcXYZ report INVALID_DATA if no read reply has been parsed since.
        /// </summary>
        private int getRcvParam(byte[] data)
        {
            if (data.Length < 10)
            {
                return INVALID_DATA;
            }

            // get data
            if (cmdparam.cmd_type == true)
            {
                // data 22byte(without ETX)
                rcvparam.sensor_num = new byte[] { data[1], data[2] };
                // Long layout: bytes 1-2 address, 3-4 command, 5-8 status, then three 6-byte
                // values starting at 9, 15 and 21. Byte 27 is not stored, and the BCC sits at
                // 28-29.
                rcvparam.cmd = new byte[] { data[3], data[4] };
                rcvparam.data4 = new byte[] { data[5], data[6], data[7], data[8] };
                rcvparam.data3 = new byte[] { data[9], data[10], data[11], data[12], data[13], data[14] };
                rcvparam.data2 = new byte[] { data[15], data[16], data[17], data[18], data[19], data[20] };
                rcvparam.data1 = new byte[] { data[21], data[22], data[23], data[24], data[25], data[26] };
                rcvparam.bcc = new byte[] { data[28], data[29] };
                rcvparam.cmd_type = true;
            }
            else
            {
                // data 10byte(without ETX)
                rcvparam.sensor_num = new byte[] { data[1], data[2] };
                // Short layout: same header and status fields. Byte 9 is not stored, and the BCC
                // sits at 10-11.
                rcvparam.cmd = new byte[] { data[3], data[4] };
                rcvparam.data4 = new byte[] { data[5], data[6], data[7], data[8] };
                rcvparam.data3 = null;
                rcvparam.data2 = null;
                rcvparam.data1 = null;
                rcvparam.bcc = new byte[] { data[10], data[11] };
                rcvparam.cmd_type = false;
            }

            // check bcc
            int bcc_pos = rcvparam.cmd_type ? 28 : 10;
            // XOR of the bytes from 1 up to the BCC, formatted as two uppercase hex digits and
            // compared character by character. An XOR of 0x13, for example, must arrive as the
            // characters '1' and '3'.
            int _xor = 0;
            for (int i = 1; i < bcc_pos; i++)
            {
                _xor ^= data[i];
            }
            string _bcc_text = _xor.ToString("X2");
            byte[] check_bcc = new byte[] { (byte)_bcc_text[0], (byte)_bcc_text[1] };
            if (rcvparam.bcc[0] != check_bcc[0] || rcvparam.bcc[1] != check_bcc[1])
            {
                return RETRY;
            }
            return SUCCESS;
        }

        /// <summary>
        /// Fills cmdparam and writes the 14-byte frame into w_cmd: STX, address(2), command(2),
        /// data(4), ETX, BCC(2), CR, LF. The BCC covers the nine bytes from address through ETX,
        /// which are assembled in _param first.
        /// </summary>
        private int setCmnd(byte[] device_no, CmdType type, byte[] data, ref byte[] w_cmd)
        {
            byte[] _snum = new byte[] { (byte)0x39, (byte)0x39 };
            byte[] _param = new byte[9];

            // check the param
            if (device_no.Length != 2 || data.Length != 4)
                return INVALID_PARAM;

            // set command device number
            switch (type)
            {
                // CNT and HLD ignore device_no and are addressed to 0x39 0x39. Every other type
                // goes to the given device.
                case CmdType.RD_XYZ:
                case CmdType.RD_EXY:
                case CmdType.RD_EUV:
                case CmdType.RD_ETD:
                case CmdType.EXT:
                case CmdType.CHK:
                    cmdparam.sensor_num = device_no;
                    break;
                case CmdType.CNT:
                case CmdType.HLD:
                    cmdparam.sensor_num = _snum;
                    break;
                default:
                    break;
            }

            // set cmd command char 
            switch (type)
            {
                case CmdType.CNT:
                    cmdparam.cmd = CL200IF.CNT;
                    break;
                case CmdType.HLD:
                    cmdparam.cmd = CL200IF.HLD;
                    break;
                case CmdType.RD_XYZ:
                    cmdparam.cmd = R_XYZ;
                    break;
                case CmdType.RD_EXY:
                    cmdparam.cmd = R_EVXY;
                    break;
                case CmdType.RD_EUV:
                    cmdparam.cmd = R_EVUV;
                    break;
                case CmdType.RD_ETD:
                    cmdparam.cmd = R_EVTD;
                    break;
                case CmdType.EXT:
                    cmdparam.cmd = CL200IF.EXT;
                    break;
                case CmdType.CHK:
                    cmdparam.cmd = CL200IF.CHK;
                    break;
                default:
                    break;
            }

            // set data
            if (data.Length != 4)
            {
                return INVALID_PARAM;
            }
            cmdparam.data = data;

            // cmd_type
            switch (type)
            {
                // The receive handler reads this flag from cmdparam to choose the reply layout, so
                // setCmnd must run before its command is written.
                case CmdType.RD_XYZ:
                case CmdType.RD_EXY:
                case CmdType.RD_EUV:
                case CmdType.RD_ETD:
                    cmdparam.cmd_type = true;
                    break;
                case CmdType.EXT:
                case CmdType.CHK:
                case CmdType.CNT:
                case CmdType.HLD:
                    cmdparam.cmd_type = false;
                    break;
                default:
                    break;
            }

            cmdparam.sensor_num.CopyTo(_param, 0);
            cmdparam.cmd.CopyTo(_param, 2);
            cmdparam.data.CopyTo(_param, 4);
            _param[8] = ETX;

            // Set BCC
            byte _bcc_h, _bcc_l;
            // For SetConnectMode(CMODE_ON), _param is 0x39 0x39 0x35 0x34 0x31 0x20 0x20 0x20
            // 0x03. Its XOR is 0x13, so the BCC bytes are '1' and '3'.
            calcBCC(_param, out _bcc_h, out _bcc_l);
            cmdparam.bcc = new byte[] { _bcc_h, _bcc_l };

            // Set SEND command
            if (w_cmd.Length != CMD_LENGTH)
            {
                return INVALID_PARAM;
            }

            w_cmd[0] = STX;
            cmdparam.sensor_num.CopyTo(w_cmd, 1);
            cmdparam.cmd.CopyTo(w_cmd, 3);
            cmdparam.data.CopyTo(w_cmd, 5);
            w_cmd[9] = ETX;
            cmdparam.bcc.CopyTo(w_cmd, 10);
            w_cmd[12] = CR;
            w_cmd[13] = LF;

            return SUCCESS;
        }

        /// <summary>
        /// Holds syncObject so the receive handler cannot replace rcvparam mid-read. data3 becomes
        /// X, data2 Y and data1 Z; any null array or failed conversion sets all three to
        /// MEASURE_ERROR_DATA and returns INVALID_DATA.
        /// </summary>
        private int calcXYZ(out double X, out double Y, out double Z)
        {
            double _X, _Y, _Z;
            lock (syncObject)
            {
                if (rcvparam.data1 == null || rcvparam.data2 == null || rcvparam.data3 == null)
                {
                    X = MEASURE_ERROR_DATA;
                    Y = MEASURE_ERROR_DATA;
                    Z = MEASURE_ERROR_DATA;
                    return INVALID_DATA;
                }
                if (convertData(rcvparam.data3, out _X) != SUCCESS)
                {
                    X = MEASURE_ERROR_DATA;
                    Y = MEASURE_ERROR_DATA;
                    Z = MEASURE_ERROR_DATA;
                    return INVALID_DATA;
                }
                if (convertData(rcvparam.data2, out _Y) != SUCCESS)
                {
                    X = MEASURE_ERROR_DATA;
                    Y = MEASURE_ERROR_DATA;
                    Z = MEASURE_ERROR_DATA;
                    return INVALID_DATA;
                }
                if (convertData(rcvparam.data1, out _Z) != SUCCESS)
                {
                    X = MEASURE_ERROR_DATA;
                    Y = MEASURE_ERROR_DATA;
                    Z = MEASURE_ERROR_DATA;
                    return INVALID_DATA;
                }
            }

            X = _X;
            Y = _Y;
            Z = _Z;

            return SUCCESS;
        }

        /// <summary>
        /// Decodes a 6-byte value. Byte 0 is the sign, and only 0x2D makes it negative; bytes 1-4
        /// are a four-digit mantissa and byte 5 a one-digit exponent, giving mantissa times
        /// 10^(exponent - 4). For example, mantissa 1234 with exponent 3 gives 123.4, and with a
        /// 0x2D sign and exponent 5 gives -12340.
        /// </summary>
        private int convertData(byte[] data, out double result)
        {
            Boolean is_minus;
            int _result1;
            int _result2;
            string stemp = null;
            if (data.Length != 6)
            {
                result = 0;
                return INVALID_DATA;
            }
            is_minus = (data[0].CompareTo((byte)0x2D) == 0); // '-'
            for (int i = 0; i < 4; i++)
            {
                stemp = stemp + ((char)data[i + 1]).ToString();
            }
            if (!int.TryParse(stemp, out _result1))
            {
                result = 0;
                return INVALID_DATA;
            }
            // A one-character string parses only when it is a digit, so any other exponent byte
            // returns INVALID_DATA.
            if (!int.TryParse(((char)data[5]).ToString(), out _result2))
            {
                result = 0;
                return INVALID_DATA;
            }
            if (is_minus)
            {
                result = (-1) * _result1 * Math.Pow(10, (_result2 - 4));
            }
            else
            {
                result = (1) * _result1 * Math.Pow(10, (_result2 - 4));
            }
            return SUCCESS;
        }

        /// <summary>
        /// Accepts only a 9-byte array; any other length gives NUL for both outputs and returns
        /// INVALID_DATA. The XOR of bytes stays below 256, so "X2" always yields exactly two
        /// characters, high digit first.
        /// </summary>
        private int calcBCC(byte[] data, out byte bcc_high, out byte bcc_low)
        {
            int _cal;
            if (data.Length == 9)
            {
                _cal = data[0] ^ data[1] ^ data[2] ^ data[3] ^ data[4] ^ data[5] ^ data[6] ^ data[7] ^ data[8];
            }
            else
            {
                bcc_high = NUL;
                bcc_low = NUL;
                return INVALID_DATA;
            }
            string result = _cal.ToString("X2");
            bcc_high = (byte)result[0];
            bcc_low = (byte)result[1];
            return SUCCESS;
        }
    }
}
