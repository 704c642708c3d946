/*
 * Drives a sensor over an RS-232 serial port by sending short command frames and waiting for
 * replies. Callers open the port with OpenDevice, switch to the RM connect mode with
 * SetConnectMode, send a measurement command with DoMeasurement, then call GetMeasData to wait for
 * the next reply and turn its fifth to seventh lines into the Xval, Yval and Zval properties. Each
 * exchange sets rcv_flag under syncObject and then polls it until it is cleared, either by the
 * DataReceived handler or by the one-shot timeout timer. The DataReceived handler parses the reply
 * into rcvparam and stores a status in rtVal. connect_flag and cmode_flag enforce the call order:
 * SetConnectMode needs an open port, and the measurement calls need a successful switch to RM.
 */
#region Using Directives

using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Timers;

#endregion

namespace Sensor_Library
{
    /// <summary>
    /// Each instance owns one SerialPort and one set of reply fields. rcv_flag, rtVal and rcvparam
    /// are shared between the calling thread, the serial port's event thread and the timer thread,
    /// and are written under syncObject.
    /// </summary>
    class SR3IF
    {
        /// <summary>
        /// Before each Write, the two cmd bytes and the two bcc bytes are copied into a 4-byte
        /// array that forms the outgoing frame.
        /// </summary>
        private struct CmdParam
        {
            public Byte[] cmd;          // command string

            public Byte[] bcc;          // bcc code
        }

        /// <summary>
        /// Each field holds one CR LF terminated line of the last reply, in arrival order. Fields
        /// that the last multi-line reply did not fill are null.
        /// </summary>
        private struct RcvParam
        {
            public Byte[] data1;        // data1 value

            public Byte[] data2;        // data2 value

            public Byte[] data3;        // data3 value

            public Byte[] data4;        // data4 value

            /// <summary>
            /// calcXYZ reads data5, data6 and data7 as X, Y and Z.
            /// </summary>
            public Byte[] data5;        // data5 value

            public Byte[] data6;        // data6 value

            public Byte[] data7;        // data7 value

            public Byte[] data8;        // data8 value

            public Byte[] data9;        // data9 value

            public Byte[] data10;       // data10 value

            public Byte[] data11;       // data11 value

            public Byte[] data12;       // data12 value

            public Byte[] data13;       // data13 value

            /// <summary>
            /// Receives the fourteenth line of a reply.
            /// </summary>
            public Byte[] end;          // end value
        }
        
        /// <summary>
        /// Only CMODE_RM enables measurement: SetConnectMode sets cmode_flag for it and clears it
        /// for any other value.
        /// </summary>
        public enum CntMode
        {
            CMODE_RM = 0,       // RM

            CMODE_LM,           // LM

            /// <summary>
            /// SetConnectMode sends the LM frame for this value, as it does for any value other
            /// than CMODE_RM.
            /// </summary>
            CMODE_NUM
        }

        public enum MeasureMode
        {
            MMODE_ST = 0,       // Single measurement(ST)

            MMODE_D0,           // Main result only multiple measurement(D0)

            MMODE_D1,           // Main result and sub result multiple measurement(D1)

            /// <summary>
            /// DoMeasurement sends the ST command for this value or for any other value outside ST,
            /// D0 and D1.
            /// </summary>
            MMODE_NUM
        }
        
        /// <summary> Timeout value </summary>
        private const int TIMEOUT = 120000;

        /// <summary> Measurement error value </summary>
        private const Double MEASURE_ERROR_DATA = (-1);

        /// <summary> Measurement error time </summary>
        private const int MEASURE_ERROR_TIME = 1;

        /// <summary> Measurement OK time </summary>
        private const int MEASURE_OK_TIME = 500;

        /// <summary>  SENSOR_MAX_NUM </summary>
        private const int SENSOR_MAX_NUM = 30;

        /// <summary>NUL CODE </summary>
        private const byte NUL = 0x0;

        /// <summary>STX CORD </summary>
        private const byte STX = 0x2;

        /// <summary>ETX CODE </summary>
        private const byte ETX = 0x3;

        /// <summary>SP CODE </summary>
        private const byte SP = 0x20;

        /// <summary>CR CODE </summary>
        private const byte CR = 0xD;

        /// <summary>LF CODE </summary>
        private const byte LF = 0xA;

        /// <summary>SUCCESS CODE </summary>
        private const int SUCCESS = 0;

        /// <summary>FAILED CODE</summary>
        private const int FAILED = 1;

        /// <summary>RETRY CODE </summary>
        private const int RETRY = 2;

        /// <summary>INVALID PARAM CODE </summary>
        private const int INVALID_PARAM = 3;

        /// <summary>INVALID DATA CODE </summary>
        private const int INVALID_DATA = 4;

        /// <summary>NOTRESPONSE CODE </summary>
        private const int NOTRESPONSE = 5;

        /// <summary>CMD PARAM</summary>
        private const int CMD_LENGTH = 14;

        /// <summary>
        /// Two-byte command codes; each is sent ahead of the two bytes in BCC to form a 4-byte
        /// frame.
        /// </summary>
        private static Byte[] RM = { 0x52, 0x4d };    // RM

        private static Byte[] LM = { 0x4c, 0x4d };    // LM

        private static Byte[] ST = { 0x53, 0x54 };    // ST

        private static Byte[] D0 = { 0x44, 0x30 };    // D0

        private static Byte[] D1 = { 0x44, 0x31 };    // D1

        private static Byte[] BCC = { 0xD, 0xA };     // BCC  = CR + LF

        /// <summary>
        /// getRcvParam counts a reply of at most four bytes as success only if it equals these four
        /// bytes exactly.
        /// </summary>
        private static Byte[] OK = { 0x4f, 0x4b, 0xD, 0xA };      // OK + CR + LF

        /// <summary>BUFSIZE_SP </summary>
        private const int BUFSIZE_SP = 0x1000;

        /// <summary>TimeOUT SP </summary>
        private const int TIMEOUT_SP = 120000;

        /// <summary>BAUDRATE SP </summary>
        private const int BR_SP = 38400;

        /// <summary>DATA LENGTH SP </summary>
        private const int DL_SP = 8;

        /// <summary> One StopBit</summary>
        private const StopBits STOPBIT_SP = StopBits.One;

        /// <summary> Parity none</summary>
        private const Parity PARITY_SP = Parity.None;

        /// <summary>
        /// The constructor configures this port and OpenDevice changes only its name. The
        /// SerialPort raises DataReceived on a thread other than the caller's.
        /// </summary>
        private SerialPort _serialPort;

        /// <summary>
        /// Guards rtVal, rcv_flag and rcvparam across the caller, the serial event handler and the
        /// timer handler. The polling loops read rcv_flag outside this lock.
        /// </summary>
        private object syncObject;

        /// <summary> send/receive timeout</summary>
        private System.Timers.Timer _timeout;

        /// <summary> receive flag </summary>
        private bool rcv_flag;

        /// <summary> CONNECT flag(true:CONNECT/false:DISCONNECT)</summary>
        private bool connect_flag;

        /// <summary> CMODE flag(true :CMODE/false : not CMODE) </summary>
        private bool cmode_flag;

        /// <summary> returncode</summary>
        private int rtVal;

        private CmdParam cmdparam;

        /// <summary>
        /// getRcvParam fills this on each reply longer than four bytes, and calcXYZ reads it.
        /// Shorter replies leave the previous contents in place.
        /// </summary>
        private RcvParam rcvparam;


        /// <summary>
        /// GetMeasData sets _X, _Y and _Z from calcXYZ, and sets each to -1 when the reply could
        /// not be parsed.
        /// </summary>
        private double _X;

        public Double Xval
        {
            get { return _X; }
        }

        private double _Y;

        public Double Yval
        {
            get { return _Y; }
        }

        private double _Z;

        public Double Zval
        {
            get { return _Z; }
        }

        ///<summary>
        /// Constructor
        ///</summary>
        public SR3IF()
        {
            syncObject      = new object();

            _serialPort = new SerialPort();

            // Default name only; OpenDevice overwrites it before opening.
            _serialPort.PortName = "COM6";      // com port default value
            // The line settings are 38400 baud, 8 data bits, one stop bit, no parity and no
            // handshake.
            _serialPort.BaudRate = BR_SP;
            _serialPort.DataBits = DL_SP;
            _serialPort.StopBits = STOPBIT_SP;
            _serialPort.Parity   = PARITY_SP;

            _serialPort.RtsEnable = true;   // true
            _serialPort.DtrEnable = true;   // true

            _serialPort.Handshake = Handshake.None;
            // Reads and writes block for at most 120000 ms, the same span as the reply timer.
            _serialPort.ReadTimeout  = TIMEOUT_SP;
            _serialPort.WriteTimeout = TIMEOUT_SP;
            // The read buffer size matches the 0x1000-byte array that the DataReceived handler
            // reads into.
            _serialPort.ReadBufferSize = BUFSIZE_SP;
            _serialPort.WriteBufferSize = BUFSIZE_SP;
            // The handler runs on a serial port thread, and during an exchange it is what clears
            // rcv_flag when a reply arrives.
            _serialPort.DataReceived += _serialPort_DataReceived;

            // This timer's Elapsed handler ends a wait by setting rtVal to NOTRESPONSE. Each
            // exchange calls Start before sending and Stop after the wait.
            _timeout = new System.Timers.Timer();
            _timeout.Elapsed += offRcvFlag;
            _timeout.Interval = TIMEOUT_SP;
            _timeout.AutoReset = false;          // Single execution
            _timeout.Enabled = true;

            rcv_flag = false;

            connect_flag = false;

            cmode_flag = false;

            // rtVal holds the status of the latest reply or timeout, and each wait compares it
            // with SUCCESS.
            rtVal = SUCCESS;

            cmdparam = new CmdParam();

            rcvparam = new RcvParam();

            // The frame and reply fields start as null, so calcXYZ reports invalid data until a
            // reply with enough lines arrives.
            clearCmdParam();
            clearRcvParam();

            _X = 0;
            _Y = 0;
            _Z = 0;
        }


        /// <summary>
        /// Public Function
        /// 
        /// Open/Close Device
        /// SetConnectMode
        /// DoMeasurement
        /// GetMeausrement
        /// </summary>


        /// <summary>
        /// OpenDevice
        ///
        /// opens the RS232 communication port.
        /// call this function after 'sensor' initialization and
        /// before 'ConnectMode' or 'DoMeasurement' or 'GetMeasData'.
        /// </summary>
        /// <param name="portname">specifies communication port name.(COM1-64)</param>
        /// <returns> ErrorCode(0:success/801:failed/804:invalid parameter)</returns>
        public int OpenDevice(String portname)
        {
            // Returns ER801, the same code that a failed Open returns below.
            if(_serialPort.IsOpen)
            {
                // port already opend
                return (int)ErrorCode.ER801;
            }

            // A null name returns ER804 and leaves the previous port name in place.
            if (portname == null)
            {
                return (int)ErrorCode.ER804;
            }

            _serialPort.PortName = portname;

            // Any exception from Open is mapped to ER801 and leaves connect_flag false.
            try
            {
                _serialPort.Open();
            }
            catch
            {
                connect_flag = false;
                return (int)ErrorCode.ER801;
            }

            // SetConnectMode checks connect_flag, which is set only after Open succeeds.
            connect_flag = true;

            return SUCCESS;
        }

        /// <summary>
        /// CloseDevice
        ///
        /// close the RS232 communication port.
        /// </summary>
        /// <returns>ErrorCode(0:success/801:failed)</returns>
        public int CloseDevice()
        {
            // Closing a port that is not open returns ER801 and leaves connect_flag as it is.
            if (_serialPort.IsOpen)
            {
                _serialPort.Close();
            }
            else
            {
                // port not opened
                return (int)ErrorCode.ER801;
            }

            connect_flag = false;

            return SUCCESS;
        }

        /// <summary>
        /// SetConnectMode
        ///
        /// sets the mode for the connection to a computer.
        /// </summary>
        /// <param name="mode">mode specifies the operating mode format.
        ///</param>
        /// <returns>ErrorCode(0:success/801:failed/2:RETRY/803:no connect error)</returns>
        public int SetConnectMode(SR3IF.CntMode mode)
        {
            // Requires OpenDevice to have succeeded; otherwise returns ER803 without sending.
            if (!connect_flag)
            {
                // not connect
                return (int)ErrorCode.ER803;
            }

            // For CMODE_RM the frame is the two RM bytes followed by CR and LF, four bytes in all.
            Byte[] param = new Byte[4];

            if (mode == CntMode.CMODE_RM)
            {
                cmdparam.cmd = RM;
            }
            else
            {
                cmdparam.cmd = LM;
            }

            cmdparam.bcc = BCC;

            cmdparam.cmd.CopyTo(param, 0);

            cmdparam.bcc.CopyTo(param, 2);

            // rcv_flag is set and the timer started before the Write. This way the handler's
            // clearing of the flag, taken under the same lock, always comes after it was set, and
            // a fast reply cannot be missed by the wait below.
            lock (syncObject)
            {
                _timeout.Start();

                rcv_flag = true;

                try
                {
                    _serialPort.Write(param, 0, param.Length);

                    _serialPort.DiscardOutBuffer();
                }
                catch
                {
                    // A failed write returns ER801 at once, without waiting for a reply.
                    return (int)ErrorCode.ER801;
                }
            }

            // Polls every 10 ms until _serialPort_DataReceived or offRcvFlag clears rcv_flag. With
            // no reply this lasts up to the 120000 ms timer interval.
            while (rcv_flag)
            {
                Thread.Sleep(10);
            }

            // Stopping the timer after a reply keeps it from firing later and overwriting rtVal
            // with NOTRESPONSE.
            if (_timeout.Enabled)
            {
                _timeout.Stop();
            }

            Thread.Sleep(200);

            // Any status other than SUCCESS becomes RETRY (2): FAILED from a short reply other
            // than OK, or NOTRESPONSE from the timer. cmode_flag then keeps its old value.
            if (rtVal != SUCCESS)
            {
                return RETRY;
            }
            else
            {
                // A confirmed RM switch enables measurement, and a confirmed LM switch disables
                // it.
                if (mode == CntMode.CMODE_RM)
                {
                    cmode_flag = true;
                }
                else
                {
                    cmode_flag = false;
                }

                return SUCCESS;
            }
        }

        /// <summary>
        /// DoMeasurement
        ///
        /// execute the specified measurement mode.
        /// </summary>
        /// <param name="mode">mode specifiec measurement mode.</param>
        /// <returns>ErrorCode(0:success/801:failed/807:CMODE error/2:RETRY)</returns>
        public int DoMeasurement(MeasureMode mode)
        {
            // Needs a successful SetConnectMode with CMODE_RM; otherwise returns ER807 without
            // sending.
            if (!cmode_flag)
            {
                // not CMODE
                return (int)ErrorCode.ER807;
            }

            Thread.Sleep(MEASURE_OK_TIME);

            byte[] param = new byte[4];

            switch (mode)
            {
                case MeasureMode.MMODE_ST:
                    cmdparam.cmd = ST;
                    break;

                case MeasureMode.MMODE_D0:
                    cmdparam.cmd = D0;
                    break;

                case MeasureMode.MMODE_D1:
                    cmdparam.cmd = D1;
                    break;

                default:
                    cmdparam.cmd = ST;
                    break;
            }

            cmdparam.bcc = BCC;

            cmdparam.cmd.CopyTo(param, 0);

            cmdparam.bcc.CopyTo(param, 2);

            // The send-then-wait sequence is the same as in SetConnectMode, using the command
            // selected above.
            lock (syncObject)
            {
                _timeout.Start();

                rcv_flag = true;

                try
                {
                    _serialPort.Write(param, 0, param.Length);

                    _serialPort.DiscardOutBuffer();
                }
                catch
                {
                    return (int)ErrorCode.ER801;
                }
            }

            while (rcv_flag)
            {
                Thread.Sleep(10);
            }

            if (_timeout.Enabled)
            {
                _timeout.Stop();
            }

            Thread.Sleep(100);

            // A reply longer than four bytes always yields SUCCESS here, because getRcvParam
            // checks only short replies against OK. The lines it stored stay in rcvparam for
            // GetMeasData.
            if (rtVal != SUCCESS)
            {
                return RETRY;
            }
            else
            {
                return SUCCESS;
            }
        }

        /// <summary>
        /// GetMeasData
        ///
        /// Parse response, set distance from the response for the property.
        /// </summary>
        /// <returns>ErrorCode(0:success/807:CMODE error/2:RETRY/3:INVALID)</returns>
        public int GetMeasData()
        {
            if (!cmode_flag)
            {
                // not CMODE
                return (int)ErrorCode.ER807;
            }

            double x, y, z;

            // No command is sent here: this only arms the timer and waits for the next
            // DataReceived event or the timeout. If that reply is at most four bytes and equals
            // OK, calcXYZ reads the lines kept from the previous long reply.
            lock (syncObject)
            {
                _timeout.Start();

                rcv_flag = true;
            }

            while (rcv_flag)
            {
                Thread.Sleep(10);
            }

            if (_timeout.Enabled)
            {
                _timeout.Stop();
            }

            Thread.Sleep(200);

            // A timeout, or a short reply other than OK, returns RETRY and leaves Xval, Yval and
            // Zval unchanged.
            if (rtVal != SUCCESS)
            {
                return RETRY;
            }
            else
            {
                // calcXYZ reads the fields stored from the last multi-line block. If it had fewer
                // lines, data5 to data7 are null and the result is INVALID.
                Thread.Sleep(10);
                var rslt = calcXYZ(out x, out y, out z);
                // The properties are updated even when the data is invalid, in which case each
                // holds -1.
                _X = x;
                _Y = y;
                _Z = z;
                // INVALID_DATA (4) from calcXYZ is reported as ErrorCode.INVALID (3).
                if(rslt == SR3IF.INVALID_DATA)
                {
                    return (int)ErrorCode.INVALID;
                }
                else
                {
                    return SUCCESS;
                }
            }
        }

        /// <summary>
        /// offRcvFlag
        ///
        /// timeout handler, ends waiting for the response
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void offRcvFlag(object sender, ElapsedEventArgs e)
        {
            // rtVal is set before rcv_flag is cleared, so the waiting caller's loop ends with
            // NOTRESPONSE in rtVal and returns RETRY.
            lock (syncObject)
            {
                rtVal = NOTRESPONSE;

                rcv_flag = false;
            }
        }

        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads once, at most 0x1000 bytes; anything still buffered afterwards is discarded
            // below.
            Byte[] param = new Byte[BUFSIZE_SP];

            // Bytes that arrive during this 500 ms pause are taken by the same Read as the bytes
            // that raised the event.
            Thread.Sleep(MEASURE_OK_TIME);

            int size;

            try
            {
                size = _serialPort.Read(param, 0, param.Length);
            }
            catch
            {
                // On a read error, size 0 goes to getRcvParam; the empty array does not equal OK,
                // so the result is FAILED.
                size = 0;
            }

            int res;

            lock (syncObject)
            {
                res = getRcvParam(param, size);

                // Drops any bytes the Read did not take.
                _serialPort.DiscardInBuffer();

                rtVal = res;

                // Clears rcv_flag whether or not a caller is waiting. With no wait in progress, a
                // long reply still replaces rcvparam.
                rcv_flag = false;
            }

        }

        /// <summary>
        /// clearCmdParam
        ///
        /// clear CmdParam
        /// </summary>
        private void clearCmdParam()
        {
            cmdparam.cmd = null;
            cmdparam.bcc = null;
        }

        /// <summary>
        /// clearRcvParam
        ///
        /// clear RcvParam
        /// </summary>
        private void clearRcvParam()
        {
            rcvparam.data1 = null;
            rcvparam.data2 = null;
            rcvparam.data3 = null;
            rcvparam.data4 = null;
            rcvparam.data5 = null;
            rcvparam.data6 = null;
            rcvparam.data7 = null;
            rcvparam.data8 = null;
            rcvparam.data9 = null;
            rcvparam.data10 = null;
            rcvparam.data11 = null;
            rcvparam.data12 = null;
            rcvparam.data13 = null;
            rcvparam.end = null;
        }

        /// <summary>
        /// getRcvParam
        ///
        /// get RcvParam
        /// </summary>
        private int getRcvParam(Byte[] data, int size)
        {
            // Copies the first size bytes, so the comparisons and scans below see only received
            // data.
            Byte[] param = new Byte[size];

            for (int i = 0; i < size; i++)
            {
                param[i] = data[i];
            }

            // Replies of zero to four bytes are status replies: only the exact bytes in OK count
            // as success, and rcvparam is not touched.
            if (size <= 4)
            {
                if (param.SequenceEqual(OK))
                {
                    return SUCCESS;
                }
                else
                {
                    return FAILED;
                }
            }

            clearRcvParam();

            // i_w is the start index of the current line and i_p its last byte before CR. j_w is
            // the write position in the target field, and n counts the lines stored so far.
            int i_p = 0;

            int i_w = 0;

            int j_w = 0;

            int n = 0;

            for (int i = 0; i < size; i++)
            {
                // The check starts at index 2, so a CR LF pair at the very start of the reply is
                // not taken as a line end.
                if (i > 1)
                {
                    // CR + LF
                    if (param[i - 1] == CR && param[i] == LF)
                    {
                        // Example: for the bytes A, B, CR, LF, C, D, E, CR, LF, the first pair
                        // ends at i = 3, giving i_p = 1 and data1 of length 1 - 0 + 1 = 2. i_w
                        // then becomes 4, and the pair ending at i = 8 gives i_p = 6 and data2 of
                        // length 3. An empty line gives i_p = i_w - 1 and a zero-length field.
                        i_p = i - 2;

                        j_w = 0;

                        // alloc
                        switch (n)
                        {
                            // Line n goes to data(n+1) for n from 0 to 12, and to end after that.
                            case 0:
                                rcvparam.data1 = new byte[i_p - i_w + 1];        // data1 value
                                break;

                            case 1:
                                rcvparam.data2 = new byte[i_p - i_w + 1];        // data2 value
                                break;

                            case 2:
                                rcvparam.data3 = new byte[i_p - i_w + 1];        // data3 value
                                break;

                            case 3:
                                rcvparam.data4 = new byte[i_p - i_w + 1];        // data4 value
                                break;

                            case 4:
                                rcvparam.data5 = new byte[i_p - i_w + 1];        // data5 value
                                break;

                            case 5:
                                rcvparam.data6 = new byte[i_p - i_w + 1];        // data6 value
                                break;

                            case 6:
                                rcvparam.data7 = new byte[i_p - i_w + 1];        // data7 value
                                break;

                            case 7:
                                rcvparam.data8 = new byte[i_p - i_w + 1];        // data8 value
                                break;

                            case 8:
                                rcvparam.data9 = new byte[i_p - i_w + 1];        // data9 value
                                break;

                            case 9:
                                rcvparam.data10 = new byte[i_p - i_w + 1];        // data10 value
                                break;

                            case 10:
                                rcvparam.data11 = new byte[i_p - i_w + 1];        // data11 value
                                break;

                            case 11:
                                rcvparam.data12 = new byte[i_p - i_w + 1];        // data12 value
                                break;

                            case 12:
                                rcvparam.data13 = new byte[i_p - i_w + 1];        // data13 value
                                break;

                            // Every line from the fourteenth on allocates end, but the copy below
                            // fills it only for n = 13.
                            default:
                                rcvparam.end = new byte[i_p - i_w + 1];
                                break;
                        }

                        // Copies bytes i_w through i_p, which leaves out the CR and LF.
                        for (int j = i_w; j <= i_p; j++)
                        {
                            switch (n)
                            {
                                case 0:
                                    rcvparam.data1[j_w++] = param[j];
                                    break;

                                case 1:
                                    rcvparam.data2[j_w++] = param[j];
                                    break;

                                case 2:
                                    rcvparam.data3[j_w++] = param[j];
                                    break;

                                case 3:
                                    rcvparam.data4[j_w++] = param[j];
                                    break;

                                case 4:
                                    rcvparam.data5[j_w++] = param[j];
                                    break;

                                case 5:
                                    rcvparam.data6[j_w++] = param[j];
                                    break;

                                case 6:
                                    rcvparam.data7[j_w++] = param[j];
                                    break;

                                case 7:
                                    rcvparam.data8[j_w++] = param[j];
                                    break;

                                case 8:
                                    rcvparam.data9[j_w++] = param[j];
                                    break;

                                case 9:
                                    rcvparam.data10[j_w++] = param[j];
                                    break;

                                case 10:
                                    rcvparam.data11[j_w++] = param[j];
                                    break;

                                case 11:
                                    rcvparam.data12[j_w++] = param[j];
                                    break;

                                case 12:
                                    rcvparam.data13[j_w++] = param[j];
                                    break;

                                case 13:
                                    rcvparam.end[j_w++] = param[j];
                                    break;

                                default:
                                    break;
                            }
                        }

                        // The next line starts just after the LF.
                        i_w = i + 1;

                        n++;
                    }
                }
            }

            // Bytes after the last CR LF are ignored. A reply with no CR LF at all still returns
            // SUCCESS with every field null.
            return SR3IF.SUCCESS;
        }

        /// <summary>
        /// calcXYZ
        ///
        /// calc x,y,z
        /// </summary>
        private int calcXYZ(out double X, out double Y, out double Z)
        {
            double resultX, resultY, resultZ;
            // The lock keeps the event thread from replacing the fields while they are checked and
            // converted.
            lock(syncObject)
            {
                // All three lines must exist and convert; if any one fails, all three outputs are
                // -1 and the result is INVALID_DATA.
                if ((rcvparam.data5 == null) || (rcvparam.data6 == null) || (rcvparam.data7 == null))
                {
                    X = MEASURE_ERROR_DATA;
                    Y = MEASURE_ERROR_DATA;
                    Z = MEASURE_ERROR_DATA;
                    return SR3IF.INVALID_DATA;
                }

                if (convertData(rcvparam.data5, out resultX) != SR3IF.SUCCESS)
                {
                    X = MEASURE_ERROR_DATA;
                    Y = MEASURE_ERROR_DATA;
                    Z = MEASURE_ERROR_DATA;
                    return SR3IF.INVALID_DATA;
                }

                if (convertData(rcvparam.data6, out resultY) != SR3IF.SUCCESS)
                {
                    X = MEASURE_ERROR_DATA;
                    Y = MEASURE_ERROR_DATA;
                    Z = MEASURE_ERROR_DATA;
                    return SR3IF.INVALID_DATA;
                }

                if (convertData(rcvparam.data7, out resultZ) != SR3IF.SUCCESS)
                {
                    X = MEASURE_ERROR_DATA;
                    Y = MEASURE_ERROR_DATA;
                    Z = MEASURE_ERROR_DATA;
                    return SR3IF.INVALID_DATA;
                }

            }
            X = resultX;
            Y = resultY;
            Z = resultZ;
            return SR3IF.SUCCESS;
        }

        /// <summary>
        /// convertData
        ///
        /// convert ASCII to double
        /// </summary>
        private int convertData(Byte[] data, out double result)
        {
            // Each value field must be exactly 10 bytes: six mantissa characters, one byte that is
            // not read, a sign byte and two exponent characters.
            if (data.Length != 10)
            {
                result = 0.0;
                return SR3IF.INVALID_DATA;
            }

            // Only the byte 0x2d at index 7 makes the exponent negative; any other byte there
            // gives a positive exponent.
            bool b_Base = (data[7] == 0x2d) ? true : false;
            string str_Base = null;
            double base_value;

            // str_Base starts as null, and string concatenation treats null as empty, so the first
            // += gives a one-character string.
            for(int i = 0; i < 6; i++)
            {
                str_Base += ((char)data[i]).ToString();
            }

            // TryParse uses the invariant culture, so the mantissa always uses a dot as the
            // decimal separator, whatever the machine settings.
            if(double.TryParse(str_Base, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out base_value) == false)
            {
                result = 0.0;
                return SR3IF.INVALID_DATA;
            }

            string str_power = null;
            int power;

            for (int i = 0; i < 2; i++)
            {
                str_power += ((char)data[i+8]).ToString();
            }
            // The exponent is parsed with the current culture, unlike the mantissa above.
            if(int.TryParse(str_power,out power) == false)
            {
                result = 0.0;
                return SR3IF.INVALID_DATA;
            }

            // Example: mantissa characters 1.2345, byte 0x2d at index 7 and exponent characters 03
            // give base_value 1.2345, b_Base true and power 3. The result is 1.2345 × 10^-3 =
            // 0.0012345; with any other byte at index 7 it would be 1234.5.
            if (b_Base)
            {
                result = base_value * Math.Pow(10, -1 * power);
            }
            else
            {
                result = base_value * Math.Pow(10, 1 * power);
            }

            return SR3IF.SUCCESS;
        }

    }
}
