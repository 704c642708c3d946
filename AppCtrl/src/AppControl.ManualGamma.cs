/*
 * Sends manual-gamma tables and a reload command to the projector, builds the target LUT and
 * default correction matrices, applies a 3x3 sensor correction, and picks the M2 bank and start
 * address from the current adjustment settings. setJGD passes one of three jgd_param arrays to
 * setManualGammaData. setManualGammaData and reloadCMSData share one pattern: start timeout_timer,
 * send, poll rcv_flag, map rcv_status and returnCode to error_code, then turn error_code into
 * process_type, reconnecting through initNetwork when the link drops. The bank selectors read
 * Program.mainCtrl.adjParam, write bankNo_M2 as a side effect and return the address, so callers
 * should read bankNo_M2 only after calling setM2BankNo.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Text;

using static Network_Library.CmdProc;


using Sensor_Library;

using FileIO_Library;

namespace AppCtrl {
    public partial class AppControl {

        /// <summary>
        /// Two-phase exchange repeated up to TRIALNUM times. An MG0 header carrying target and
        /// channel must be answered with LONG_Receiving_ACK; then the packed table goes out through
        /// setData and must be answered with LONG_Received_Over_ACK. Nothing is returned: the
        /// outcome is left in error_code and process_type, where DO means success, CLOSE or TOP
        /// means give up, and RE_BOOT means reconnecting failed.
        /// </summary>
        public void setManualGammaData(ushort target, ushort channel, ushort[] data) {
            // Set once before the loop, not per trial. A status that is still STATE_NONE when
            // polling ends falls to the switch's default and becomes NOT_RESPONSE.
            rcv_status = (int)ReceiveStatus.STATE_NONE;
            for (int i = 0; i < TRIALNUM; i++) {
                // The timer starts before the WAIT_TIME_CMP sleep and before setMG0, so that delay
                // counts against the timeout.
                timeout_timer.Start();                      //コマンド発行後にタイムアウトタイマを計測開始
                System.Threading.Thread.Sleep(WAIT_TIME_CMP); //コマンド発行前にWAIT_TIME_CMP[ms]だけスリープ

                // The byte casts keep only the low 8 bits, so target or channel values above 255
                // wrap; for example, channel 258 is sent as 2.
                bool sndFlag = setMG0((byte)target, (byte)channel);
                if (sndFlag) {
                    // This busy-wait has no exit of its own. It ends only when rcv_flag turns
                    // false, checking every SN_NUM ms, so it relies on reception or the timeout
                    // path clearing that flag.
                    while (true) {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (!rcv_flag) break;
                    }
                    // Guarded by Enabled so a timer that has already stopped is not stopped again.
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    switch (rcv_status) {
                        // STATE_SUCCESS maps to NULL, not SUCCESS, and the end judgment turns NULL
                        // into CLOSE and returns without another trial.
                        case (int)ReceiveStatus.STATE_SUCCESS: //エンドポイントなし
                            error_code = ErrorCode.NULL;
                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:   //応答データ受信
                            // Only LONG_Receiving_ACK is accepted as a successful reply to the
                            // command.
                            if (returnCode.CompareTo(ErrorParam.LONG_Receiving_ACK) == 0) {

                                // The timer was stopped after the header reply, so it is restarted
                                // here to cover the data phase.
                                timeout_timer.Start();                      //コマンド発行後にタイムアウトタイマを計測開始

                                //dataをバイト列に変換
                                byte[] datum = new byte[MG0_DATA_LENGTH];
                                // datum has MG0_DATA_LENGTH bytes, and element k fills bytes 2k
                                // and 2k+1. data.Length must be at most MG0_DATA_LENGTH/2, or the
                                // indexing throws. A shorter array leaves the remaining bytes
                                // zero, and they are still sent.
                                byte[] dt;
                                for (int k = 0; k < data.Length; k++) {
                                    // The byte order is BitConverter's. On a little-endian host,
                                    // 0x1234 puts 0x34 in datum[2k] and 0x12 in datum[2k+1].
                                    dt = BitConverter.GetBytes(data[k]);
                                    datum[k * 2] = dt[0];
                                    datum[k * 2 + 1] = dt[1];
                                }

                                // The full MG0_DATA_LENGTH buffer is always sent, whatever
                                // data.Length was.
                                setData(datum, MG0_DATA_LENGTH);
                                while (true) {
                                    System.Threading.Thread.Sleep(SN_NUM);
                                    if (!rcv_flag) break;
                                }
                                if (timeout_timer.Enabled) timeout_timer.Stop();
                                switch (rcv_status) {
                                    case (int)ReceiveStatus.STATE_SUCCESS://エンドポイントなし
                                        error_code = ErrorCode.NULL;
                                        break;
                                    case (int)ReceiveStatus.STATE_ERRORCODE:  //応答データ受信
                                        // Any other reply code becomes GET_ERRORCODE. The next
                                        // trial then restarts from the MG0 header, not from the
                                        // data phase.
                                        if (returnCode.CompareTo(ErrorParam.LONG_Received_Over_ACK) == 0) {
                                            error_code = ErrorCode.SUCCESS;
                                        } else {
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
                            } else {
                                // The header was answered with a code other than
                                // LONG_Receiving_ACK, so the table is not sent in this trial.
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
                } else {
                    // setMG0 returned false, so no reply is awaited. NOT_SETCOMMAND ends the
                    // method with process_type TOP and no further trial.
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                ////////////////////
                //終了判定
                if (error_code == ErrorCode.SUCCESS) {
                    // Setting i to TRIALNUM ends the loop after the increment. Because error_code
                    // is SUCCESS, the last-trial CLOSE check below is also skipped.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                } else if (error_code == ErrorCode.GET_ERRORCODE) {
                } else if (error_code == ErrorCode.TIMEOUT) {
                } else if (error_code == ErrorCode.DISCONNECT) {
                    //切断時の応答
                    //再接続を試行
                    for (int j = 0; j < CONNECT_TRIALNUM; j++) {
                        initNetwork(CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) {
                            break;
                        }
                    }
                    // Every reconnect attempt failed. RE_BOOT is set and the method returns at
                    // once, whatever trials are left.
                    if (!okNetWork) {
                        //再試行後も接続出来ない場合の処理
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                } else if (error_code == ErrorCode.NOT_RESPONSE) {
                    //レスポンスなし時の応答
                    //一旦リセットして再試行する
                    shutDownNetwork();//ソケット通信を閉じる
                    Thread.Sleep(WAIT_TIME);
                    //再接続を試行
                    for (int j = 0; j < CONNECT_TRIALNUM; j++) {
                        initNetwork(CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) {
                            break;
                        }
                    }
                    // Same outcome as a failed reconnect after DISCONNECT.
                    if (!okNetWork) {
                        //再試行後も接続出来ない場合の処理
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                } else if (error_code == ErrorCode.NULL) {
                    // NULL comes only from STATE_SUCCESS above and is treated as final.
                    process_type = ProcessType.CLOSE;
                    return;
                } else if (error_code == ErrorCode.NOT_SETCOMMAND) {
                    //「エンドポイントなし」以外のSetCommand失敗時の処理
                    process_type = ProcessType.TOP;
                    return;
                } else {
                    // Any error_code not matched above closes the process rather than retrying.
                    process_type = ProcessType.CLOSE;
                    return;
                }

                //設定回数が上限に達したらCLOSEへ
                if (error_code != ErrorCode.SUCCESS &&
                    i == TRIALNUM - 1) {
                    // Reached on the last trial only after GET_ERRORCODE, TIMEOUT or a successful
                    // reconnect. With TRIALNUM 3, three timeouts leave CLOSE at i = 2, while two
                    // timeouts then a success leave DO.
                    process_type = ProcessType.CLOSE;
                }
            }
        }

        /// <summary>
        /// Maps channel 0, 1 and 2 to jgd_param.red, green and blue, and sends that array with the
        /// same channel number. For a null array or any other channel, nothing is sent and
        /// error_code and process_type keep their previous values.
        /// </summary>
        public void setJGD(ushort target, ushort channel) {
            switch (channel) {
                case 0:
                    if (jgd_param.red != null) {
                        setManualGammaData(target, channel, jgd_param.red);
                    }
                    break;
                case 1:
                    if (jgd_param.green != null) {
                        setManualGammaData(target, channel, jgd_param.green);
                    }
                    break;
                case 2:
                    if (jgd_param.blue != null) {
                        setManualGammaData(target, channel, jgd_param.blue);
                    }
                    break;
            }
        }

        /// <summary>
        /// Issues the MG1 command with the same retry and reconnect handling as setManualGammaData.
        /// Only Normal_OK counts as success here; any other code becomes GET_ERRORCODE and is
        /// retried.
        /// </summary>
        public void reloadCMSData() {
            // As in setManualGammaData, the status is cleared only once, and an unchanged
            // STATE_NONE ends in NOT_RESPONSE.
            rcv_status = (int)ReceiveStatus.STATE_NONE;
            for (int i = 0; i < TRIALNUM; i++) {
                timeout_timer.Start();                      //コマンド発行後にタイムアウトタイマを計測開始
                System.Threading.Thread.Sleep(WAIT_TIME_CMP); //コマンド発行前にWAIT_TIME_CMP[ms]だけスリープ

                // MG1 takes no target or channel and has no data phase, so one reply decides each
                // trial.
                bool sndFlag = setMG1();
                if (sndFlag) {
                    while (true) {
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (!rcv_flag) break;
                    }
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    switch (rcv_status) {
                        // STATE_SUCCESS again yields NULL, which ends the method with CLOSE and no
                        // retry.
                        case (int)ReceiveStatus.STATE_SUCCESS: //エンドポイントなし
                            error_code = ErrorCode.NULL;
                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:   //応答データ受信
                            if (returnCode.CompareTo(ErrorParam.Normal_OK) == 0) {
                                error_code = ErrorCode.SUCCESS;
                            } else {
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
                } else {
                    // A failed send ends the method with TOP, as in setManualGammaData.
                    if (timeout_timer.Enabled) timeout_timer.Stop();
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }

                ////////////////////
                //終了判定
                if (error_code == ErrorCode.SUCCESS) {
                    // Ends the loop and skips the last-trial CLOSE check.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                } else if (error_code == ErrorCode.GET_ERRORCODE) {
                } else if (error_code == ErrorCode.TIMEOUT) {
                } else if (error_code == ErrorCode.DISCONNECT) {
                    //切断時の応答
                    //再接続を試行
                    for (int j = 0; j < CONNECT_TRIALNUM; j++) {
                        // Each attempt reconnects in Compatible mode and waits WAIT_TIME before
                        // checking okNetWork.
                        initNetwork(CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) {
                            break;
                        }
                    }
                    if (!okNetWork) {
                        //再試行後も接続出来ない場合の処理
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                } else if (error_code == ErrorCode.NOT_RESPONSE) {
                    //レスポンスなし時の応答
                    //一旦リセットして再試行する
                    shutDownNetwork();//ソケット通信を閉じる
                    Thread.Sleep(WAIT_TIME);
                    //再接続を試行
                    for (int j = 0; j < CONNECT_TRIALNUM; j++) {
                        initNetwork(CommandMode.Compatible);
                        Thread.Sleep(WAIT_TIME);
                        if (okNetWork) {
                            break;
                        }
                    }
                    if (!okNetWork) {
                        //再試行後も接続出来ない場合の処理
                        process_type = ProcessType.RE_BOOT;
                        return;
                    }
                } else if (error_code == ErrorCode.NULL) {
                    process_type = ProcessType.CLOSE;
                    return;
                } else if (error_code == ErrorCode.NOT_SETCOMMAND) {
                    //「エンドポイントなし」以外のSetCommand失敗時の処理
                    process_type = ProcessType.TOP;
                    return;
                } else {
                    process_type = ProcessType.CLOSE;
                    return;
                }

                //設定回数が上限に達したらCLOSEへ
                if (error_code != ErrorCode.SUCCESS &&
                    i == TRIALNUM - 1) {
                    // A failed final trial leaves CLOSE unless an earlier branch has already
                    // returned.
                    process_type = ProcessType.CLOSE;
                }
            }
        }

        /// <summary>
        /// Fills the 4096-entry targetLUT. The ProjectorType values listed use the ZEUS formula;
        /// all others use a three-part curve. Worked values for that curve: i = 1024 gives
        /// 1024/65536 = 0.015625, and i = 2048 gives 0.03125. Entries 2049 to 2110 are 0. i = 2111
        /// gives 2048/65536 = 0.03125, and i = 4095 gives (1984*32+2048)/65536 = 1.0.
        /// </summary>
        private void initTargetLUT() {
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZH||
                Program.mainCtrl.PJ_Type == ProjectorType.ZM||
                Program.mainCtrl.PJ_Type == ProjectorType.ZL||
                Program.mainCtrl.PJ_Type == ProjectorType.ZP) {
                initTargetLUT_ZEUS();
            }else{ 
                for (int i = 0; i < 4096; i++){
                    if (i <= 2048) {
                        this.targetLUT[i] = i / 65536.0;
                    } else if (i < 2111) {
                        this.targetLUT[i] = 0;
                    } else {
                        // Each step above 2111 adds 32/65536, starting again from the 2048/65536
                        // level that ended the first part.
                        this.targetLUT[i] = ((i - 2111) * 32 + 2048) / 65536.0;
                    }
                }
            }
        }
        /// <summary>
        /// The first part uses a divisor of 262144, so i = 2048 gives 0.0078125. There is no zero
        /// gap: from i = 2049 the linear formula applies directly. i = 2049 gives
        /// (-62*32+2048)/65536 = 64/65536, i = 2111 gives 0.03125, and i = 4095 gives 1.0.
        /// </summary>
        private void initTargetLUT_ZEUS(){
            for (int i = 0; i < 4096; i++){
                if (i <= 2048) {
                    this.targetLUT[i] = i / 262144.0;
                } else {
                    this.targetLUT[i] = ((i - 2111) * 32 + 2048) / 65536.0;
                }
            }
        }
        /// <summary>
        /// Sets dataM1, dataM2 and dataM2_backup to 3x3 diagonal matrices stored row-major at index
        /// 3*i+j. The diagonals hold 8192 for dataM1 and 4096 for the other two, and every
        /// off-diagonal entry is 0. The first three dataM0 entries are set to 0x00008000.
        /// dataM2_backup receives the same values as dataM2.
        /// </summary>
        private void initMatrix() {
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 3; j++) {
                    if (i == j) {
                        this.dataM1[3 * i + j] = 8192;
                        this.dataM2[3 * i + j] = 4096;
                        this.dataM2_backup[3 * i + j] = 4096;
                    } else {
                        this.dataM1[3 * i + j] = 0;
                        this.dataM2[3 * i + j] = 0;
                        this.dataM2_backup[3 * i + j] = 0;
                    }
                }
            }
            for (int i = 0; i < 3; i++) {
                this.dataM0[i] = 0x00008000;
            }

        }
        /// <summary>
        /// Multiplies the input vector by coeff_sensor, read as a row-major 3x3 matrix. For
        /// example, coefficients {1,0,0, 0,2,0, 0,0,1} map (1,1,1) to (1,2,1). coeff_sensor must
        /// hold at least 9 values.
        /// </summary>
        private void calcSensorComp(double inX, double inY, double inZ, out double outX, out double outY, out double outZ) {
            outX = this.coeff_sensor[0] * inX + this.coeff_sensor[1] * inY + this.coeff_sensor[2] * inZ;
            outY = this.coeff_sensor[3] * inX + this.coeff_sensor[4] * inY + this.coeff_sensor[5] * inZ;
            outZ = this.coeff_sensor[6] * inX + this.coeff_sensor[7] * inY + this.coeff_sensor[8] * inZ;
        }

        /// <summary>
        /// Dispatches on PJ_Type to a model-specific selector, or handles every other type inline
        /// using lamp power, cine filter and lens aperture. Every path sets bankNo_M2 and returns
        /// the matching start address.
        /// </summary>
        ushort setM2BankNo() {
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1) {
                return setM2BankNo_ZEUS();
            } else if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX5) {
                return setM2BankNo_LEOCI();
            } else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZL) {
                return setM2BankNo_LEO3();
            } else if (Program.mainCtrl.PJ_Type == ProjectorType.ZP) {
                return setM2BankNo_LEO3LP();
            } else {

                // The inline path uses banks 1 to 16 at addresses 0x2CA0 plus bank minus 1. All
                // unmatched inputs get 0x2CC9 with bank 255.
                ushort startAddress = 0;
                string lensApertureVal;
                if (Program.mainCtrl.adjParam.lensAperture != null) {
                    lensApertureVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
                } else {
                    lensApertureVal = "";
                }
                Int16 lensApertureValInt16;
                // The ASCII text is parsed as 16-bit hex, so "FFF4" reads as -12 and "FFF8" as -8.
                // An empty or unparsable value, including a null lensAperture, becomes 1, which
                // always takes the fallback bank.
                bool flag = Int16.TryParse(lensApertureVal, System.Globalization.NumberStyles.HexNumber, null, out lensApertureValInt16);
                if (!flag) {
                    // "Ap full"を想定
                    lensApertureValInt16 = 1;
                }

                string lampPowerVal;
                if (Program.mainCtrl.adjParam.lampPower != null) {
                    lampPowerVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
                } else {
                    lampPowerVal = "";
                }
                string cineFilterVal;
                if (Program.mainCtrl.adjParam.cineFilter != null) {
                    cineFilterVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
                } else {
                    cineFilterVal = "";
                }
                // lampPower "0" or "1" combined with cineFilter "00" or "01" picks a group of four
                // banks, and the aperture picks one bank inside it: up to -12, -11 to -8, -7 to
                // -4, or -3 to 0. For example, lampPower "1", cineFilter "01" and aperture "FFF6"
                // (-10) give bank 15 at 0x2CAE.
                if (lampPowerVal == "0") {
                    if (cineFilterVal == "00") {
                        if (lensApertureValInt16 <= -12) {
                            startAddress = 0x2CA3;
                            this.bankNo_M2 = 4;
                        } else if (lensApertureValInt16 <= -8) {
                            startAddress = 0x2CA2;
                            this.bankNo_M2 = 3;
                        } else if (lensApertureValInt16 <= -4) {
                            startAddress = 0x2CA1;
                            this.bankNo_M2 = 2;
                        } else if (lensApertureValInt16 <= 0) {
                            startAddress = 0x2CA0;
                            this.bankNo_M2 = 1;
                        } else {
                            // A positive aperture (the parse-failure value of 1 included) gets no
                            // bank.
                            startAddress = 0x2CC9;
                            this.bankNo_M2 = 255;
                        }
                    } else if (cineFilterVal == "01") {
                        if (lensApertureValInt16 <= -12) {
                            startAddress = 0x2CA7;
                            this.bankNo_M2 = 8;
                        } else if (lensApertureValInt16 <= -8) {
                            startAddress = 0x2CA6;
                            this.bankNo_M2 = 7;
                        } else if (lensApertureValInt16 <= -4) {
                            startAddress = 0x2CA5;
                            this.bankNo_M2 = 6;
                        } else if (lensApertureValInt16 <= 0) {
                            startAddress = 0x2CA4;
                            this.bankNo_M2 = 5;
                        } else {
                            startAddress = 0x2CC9;
                            this.bankNo_M2 = 255;
                        }
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (lampPowerVal == "1") {
                    if (cineFilterVal == "00") {
                        if (lensApertureValInt16 <= -12) {
                            startAddress = 0x2CAB;
                            this.bankNo_M2 = 12;
                        } else if (lensApertureValInt16 <= -8) {
                            startAddress = 0x2CAA;
                            this.bankNo_M2 = 11;
                        } else if (lensApertureValInt16 <= -4) {
                            startAddress = 0x2CA9;
                            this.bankNo_M2 = 10;
                        } else if (lensApertureValInt16 <= 0) {
                            startAddress = 0x2CA8;
                            this.bankNo_M2 = 9;
                        } else {
                            startAddress = 0x2CC9;
                            this.bankNo_M2 = 255;
                        }
                    } else if (cineFilterVal == "01") {
                        if (lensApertureValInt16 <= -12) {
                            startAddress = 0x2CAF;
                            this.bankNo_M2 = 16;
                        } else if (lensApertureValInt16 <= -8) {
                            startAddress = 0x2CAE;
                            this.bankNo_M2 = 15;
                        } else if (lensApertureValInt16 <= -4) {
                            startAddress = 0x2CAD;
                            this.bankNo_M2 = 14;
                        } else if (lensApertureValInt16 <= 0) {
                            startAddress = 0x2CAC;
                            this.bankNo_M2 = 13;
                        } else {
                            startAddress = 0x2CC9;
                            this.bankNo_M2 = 255;
                        }
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else {
                    // Any lampPower other than exactly "0" or "1", including an empty value, gets
                    // the fallback.
                    startAddress = 0x2CC9;
                    this.bankNo_M2 = 255;
                }
                return startAddress;

            }
        }

        /// <summary>
        /// Like the inline path, but LD current replaces lamp power and gives four current bands.
        /// cineFilter "00" uses banks 1 to 16 and "01" uses banks 17 to 32. Each address is 0x2CA0
        /// plus bank minus 1, so bank 32 is at 0x2CBF; unmatched inputs get 0x2CC9 with bank 255.
        /// </summary>
        ushort setM2BankNo_ZEUS() {
            ushort startAddress = 0;
            string lensApertureVal;
            if (Program.mainCtrl.adjParam.lensAperture != null) {
                lensApertureVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            } else {
                lensApertureVal = "";
            }
            Int16 lensApertureValInt16;
            bool flag = Int16.TryParse(lensApertureVal, System.Globalization.NumberStyles.HexNumber, null, out lensApertureValInt16);
            if (!flag) {
                // "Ap full"を想定
                lensApertureValInt16 = 1;
            }

            int ldcVal = Program.mainCtrl.adjParam.ldCurrent;
            int th_ldc1;
            // convertLDCurrentValue converts the 1.75, 1.35 and 1.05 thresholds into the same
            // units as adjParam.ldCurrent before the comparison.
            convertLDCurrentValue(1.75, out th_ldc1);
            int th_ldc2;
            convertLDCurrentValue(1.35, out th_ldc2);
            int th_ldc3;
            convertLDCurrentValue(1.05, out th_ldc3);

            // Tested from the lowest threshold upward with <=, so the first threshold ldcVal does
            // not exceed decides the band. A value above th_ldc1 stays at band 0.
            short ldc_select = 0;
            if (ldcVal <= th_ldc3) {
                ldc_select = 3;
            } else if (ldcVal <= th_ldc2) {
                ldc_select = 2;
            } else if (ldcVal <= th_ldc1) {
                ldc_select = 1;
            }

            string cineFilterVal;
            if (Program.mainCtrl.adjParam.cineFilter != null) {
                cineFilterVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            } else {
                cineFilterVal = "";
            }
            if (cineFilterVal == "00"){
                // Band 0 takes banks 1 to 4, and each higher band adds 4. Within a band the
                // aperture order matches the inline path, with the -12 or lower case getting the
                // highest bank of the four.
                if (ldc_select == 0){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x2CA3;
                        this.bankNo_M2 = 4;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x2CA2;
                        this.bankNo_M2 = 3;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x2CA1;
                        this.bankNo_M2 = 2;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x2CA0;
                        this.bankNo_M2 = 1;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                }else if (ldc_select == 1){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x2CA7;
                        this.bankNo_M2 = 8;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x2CA6;
                        this.bankNo_M2 = 7;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x2CA5;
                        this.bankNo_M2 = 6;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x2CA4;
                        this.bankNo_M2 = 5;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (ldc_select == 2){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x2CAB;
                        this.bankNo_M2 = 12;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x2CAA;
                        this.bankNo_M2 = 11;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x2CA9;
                        this.bankNo_M2 = 10;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x2CA8;
                        this.bankNo_M2 = 9;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (ldc_select == 3){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x2CAF;
                        this.bankNo_M2 = 16;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x2CAE;
                        this.bankNo_M2 = 15;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x2CAD;
                        this.bankNo_M2 = 14;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x2CAC;
                        this.bankNo_M2 = 13;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else {
                    startAddress = 0x2CC9;
                    this.bankNo_M2 = 255;
                }
            } else if (cineFilterVal == "01"){
                // The same bands shifted up by 16. For example, band 2 with aperture -5 gives bank
                // 26 at 0x2CB9.
                if (ldc_select == 0){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x2CB3;
                        this.bankNo_M2 = 20;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x2CB2;
                        this.bankNo_M2 = 19;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x2CB1;
                        this.bankNo_M2 = 18;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x2CB0;
                        this.bankNo_M2 = 17;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                }else if (ldc_select == 1){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x2CB7;
                        this.bankNo_M2 = 24;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x2CB6;
                        this.bankNo_M2 = 23;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x2CB5;
                        this.bankNo_M2 = 22;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x2CB4;
                        this.bankNo_M2 = 21;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (ldc_select == 2){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x2CBB;
                        this.bankNo_M2 = 28;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x2CBA;
                        this.bankNo_M2 = 27;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x2CB9;
                        this.bankNo_M2 = 26;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x2CB8;
                        this.bankNo_M2 = 25;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (ldc_select == 3){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x2CBF;
                        this.bankNo_M2 = 32;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x2CBE;
                        this.bankNo_M2 = 31;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x2CBD;
                        this.bankNo_M2 = 30;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x2CBC;
                        this.bankNo_M2 = 29;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else {
                    startAddress = 0x2CC9;
                    this.bankNo_M2 = 255;
                }
            } else {
                startAddress = 0x2CC9;
                this.bankNo_M2 = 255;
            }
            return startAddress;
        }

        /// <summary>
        /// Same layout as setM2BankNo_ZEUS, but with addresses 0x4890 plus bank minus 1, so bank 1
        /// is at 0x4890 and bank 32 at 0x48AF. The current thresholds are 2.5, 2.0 and 1.5, and the
        /// fallback remains 0x2CC9 with bank 255.
        /// </summary>
        ushort setM2BankNo_LEO3() {
            ushort startAddress = 0;
            string lensApertureVal;
            if (Program.mainCtrl.adjParam.lensAperture != null) {
                lensApertureVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            } else {
                lensApertureVal = "";
            }
            Int16 lensApertureValInt16;
            bool flag = Int16.TryParse(lensApertureVal, System.Globalization.NumberStyles.HexNumber, null, out lensApertureValInt16);
            if (!flag) {
                // "Ap full"を想定
                lensApertureValInt16 = 1;
            }

            int ldcVal = Program.mainCtrl.adjParam.ldCurrent;
            int th_ldc1;
            convertLDCurrentValue(2.5, out th_ldc1);
            int th_ldc2;
            convertLDCurrentValue(2.0, out th_ldc2);
            int th_ldc3;
            convertLDCurrentValue(1.5, out th_ldc3);

            short ldc_select = 0;
            // These comparisons are strict, unlike the ZEUS selector, so a value equal to a
            // threshold falls into the next higher-current band.
            if (ldcVal < th_ldc3) {
                ldc_select = 3;
            } else if (ldcVal < th_ldc2) {
                ldc_select = 2;
            } else if (ldcVal < th_ldc1) {
                ldc_select = 1;
            }

            string cineFilterVal;
            if (Program.mainCtrl.adjParam.cineFilter != null) {
                cineFilterVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            } else {
                cineFilterVal = "";
            }
            //ZL対応
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZL) {
                cineFilterVal = "00";
            }

            if (cineFilterVal == "00"){
                if (ldc_select == 0){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x4893;
                        this.bankNo_M2 = 4;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x4892;
                        this.bankNo_M2 = 3;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x4891;
                        this.bankNo_M2 = 2;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x4890;
                        this.bankNo_M2 = 1;
                    } else {
                        // Unmatched cases here return 0x2CC9, not an address in the 0x48xx range.
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                }else if (ldc_select == 1){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x4897;
                        this.bankNo_M2 = 8;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x4896;
                        this.bankNo_M2 = 7;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x4895;
                        this.bankNo_M2 = 6;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x4894;
                        this.bankNo_M2 = 5;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (ldc_select == 2){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x489B;
                        this.bankNo_M2 = 12;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x489A;
                        this.bankNo_M2 = 11;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x4899;
                        this.bankNo_M2 = 10;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x4898;
                        this.bankNo_M2 = 9;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (ldc_select == 3){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x489F;
                        this.bankNo_M2 = 16;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x489E;
                        this.bankNo_M2 = 15;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x489D;
                        this.bankNo_M2 = 14;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x489C;
                        this.bankNo_M2 = 13;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else {
                    startAddress = 0x2CC9;
                    this.bankNo_M2 = 255;
                }
            } else if (cineFilterVal == "01"){
                if (ldc_select == 0){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x48A3;
                        this.bankNo_M2 = 20;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x48A2;
                        this.bankNo_M2 = 19;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x48A1;
                        this.bankNo_M2 = 18;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x48A0;
                        this.bankNo_M2 = 17;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                }else if (ldc_select == 1){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x48A7;
                        this.bankNo_M2 = 24;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x48A6;
                        this.bankNo_M2 = 23;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x48A5;
                        this.bankNo_M2 = 22;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x48A4;
                        this.bankNo_M2 = 21;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (ldc_select == 2){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x48AB;
                        this.bankNo_M2 = 28;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x48AA;
                        this.bankNo_M2 = 27;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x48A9;
                        this.bankNo_M2 = 26;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x48A8;
                        this.bankNo_M2 = 25;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else if (ldc_select == 3){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x48AF;
                        this.bankNo_M2 = 32;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x48AE;
                        this.bankNo_M2 = 31;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x48AD;
                        this.bankNo_M2 = 30;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x48AC;
                        this.bankNo_M2 = 29;
                    } else {
                        startAddress = 0x2CC9;
                        this.bankNo_M2 = 255;
                    }
                } else {
                    startAddress = 0x2CC9;
                    this.bankNo_M2 = 255;
                }
            } else {
                startAddress = 0x2CC9;
                this.bankNo_M2 = 255;
            }
            return startAddress;
        }

        /// <summary>
        /// Lamp power takes the place of LD current. cineFilterVal is fixed at "00", so lampPower
        /// "0" gives banks 1 to 4 and "1" gives banks 5 to 8, each at 0x4890 plus bank minus 1.
        /// Every unmatched case gets 0x48B9 with bank 255.
        /// </summary>
        ushort setM2BankNo_LEO3LP() {
            ushort startAddress = 0;
            string lensApertureVal;
            if (Program.mainCtrl.adjParam.lensAperture != null) {
                lensApertureVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            } else {
                lensApertureVal = "";
            }
            Int16 lensApertureValInt16;
            bool flag = Int16.TryParse(lensApertureVal, System.Globalization.NumberStyles.HexNumber, null, out lensApertureValInt16);
            if (!flag) {
                // "Ap full"を想定
                lensApertureValInt16 = 1;
            }

            string lampPowerVal;
            if (Program.mainCtrl.adjParam.lampPower != null) {
                lampPowerVal = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            } else {
                lampPowerVal = "";
            }

            // Set to a constant rather than read from adjParam.cineFilter, so the comparison below
            // always takes the "00" branch.
            string cineFilterVal = "00";
            if (cineFilterVal == "00") {
                if (lampPowerVal == "0") {
                    // For example, lampPower "1" with aperture "FFFA" (-6) reaches bank 6 at
                    // 0x4895 in the next group.
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x4893;
                        this.bankNo_M2 = 4;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x4892;
                        this.bankNo_M2 = 3;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x4891;
                        this.bankNo_M2 = 2;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x4890;
                        this.bankNo_M2 = 1;
                    } else {
                        startAddress = 0x48B9;
                        this.bankNo_M2 = 255;
                    }
                }else if (lampPowerVal == "1"){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x4897;
                        this.bankNo_M2 = 8;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x4896;
                        this.bankNo_M2 = 7;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x4895;
                        this.bankNo_M2 = 6;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x4894;
                        this.bankNo_M2 = 5;
                    } else {
                        startAddress = 0x48B9;
                        this.bankNo_M2 = 255;
                    }
                } else {
                    // Any lampPower other than exactly "0" or "1" gets the fallback, as does a
                    // null lampPower, which becomes the empty string.
                    startAddress = 0x48B9;
                    this.bankNo_M2 = 255;
                }
            } else if (cineFilterVal == "01"){
                if (lampPowerVal == "0"){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x48A3;
                        this.bankNo_M2 = 20;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x48A2;
                        this.bankNo_M2 = 19;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x48A1;
                        this.bankNo_M2 = 18;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x48A0;
                        this.bankNo_M2 = 17;
                    } else {
                        startAddress = 0x48B9;
                        this.bankNo_M2 = 255;
                    }
                }else if (lampPowerVal == "1"){
                    if (lensApertureValInt16 <= -12) {
                        startAddress = 0x48A7;
                        this.bankNo_M2 = 24;
                    } else if (lensApertureValInt16 <= -8) {
                        startAddress = 0x48A6;
                        this.bankNo_M2 = 23;
                    } else if (lensApertureValInt16 <= -4) {
                        startAddress = 0x48A5;
                        this.bankNo_M2 = 22;
                    } else if (lensApertureValInt16 <= 0) {
                        startAddress = 0x48A4;
                        this.bankNo_M2 = 21;
                    } else {
                        startAddress = 0x48B9;
                        this.bankNo_M2 = 255;
                    }
                } else {
                    startAddress = 0x48B9;
                    this.bankNo_M2 = 255;
                }
            } else {
                startAddress = 0x48B9;
                this.bankNo_M2 = 255;
            }
            return startAddress;
        }
    }
}
