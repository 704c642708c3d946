/*
 * Runs a sensor-driven projector calibration. It opens and closes a colour sensor, takes XYZ, lux
 * or spectral readings, and steps projector test patterns through gray levels per channel. It then
 * turns the stored readings into lookup tables and correction matrices. A typical order is
 * initSensor, initCalib (which sizes the measurement arrays that later code copies from),
 * startCalib or startCalib_leo3 for the step count, gammaCalib/colorCalib per step with getValue
 * readings, and finally makeP1Data, makeM2Data and makeM0Data. Shared state includes
 * okConnectSensor, sensor_type, setting_param and the measureVal arrays, and process_type is
 * rechecked after each projector command so a run can stop early.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Net.Sockets;

using Network_Library;
using Sensor_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  InitSensor
        ///
        /// 引      数:  なし
        ///
        /// 返  り  値:  なし
        ///
        /// 処  理  説  明:  センサーの初期化
        /// </summary>
        public void initSensor()
        {
            int e;                                  // エラー値

            // The whole open sequence is skipped when a sensor is already connected, but the LED
            // blink below still runs in that case.
            if (!okConnectSensor)                   // センサ未接続なら実行
            {
                switch (this.sensor_type)           // センサのタイプ別に以下を実行
                {
                    // The Spyder cases differ only in deviceType. Each takes calibType from numA,
                    // sets measureType true (the value getValue uses for BACK_XYZ), selects IMG
                    // data and starts r/g/b at 2048.
                    case AppControl.SensorType.SPYDER4:
                        // スパイダー4の設定
                        setting_param.param_spyder.calibType = this.numA;     	//キャリブモード
                        setting_param.param_spyder.measureType = true;			//計測モード
                        ctrlSensorLib.deviceType = SensorLib.DeviceType.Spyder4;	//デバイスタイプ
                        data_type = SensorLib.DataType.IMG;						//データタイプ
                        // 計測値の初期化(スパイダーセンサー用)
                        setting_param.param_spyder.r_val = 2048;
                        setting_param.param_spyder.g_val = 2048;
                        setting_param.param_spyder.b_val = 2048;
                        break;
                    case AppControl.SensorType.SPYDER5:
                        // スパイダー5の設定
                        setting_param.param_spyder.calibType = this.numA;     	//キャリブモード
                        setting_param.param_spyder.measureType = true;			//計測モード
                        ctrlSensorLib.deviceType = SensorLib.DeviceType.Spyder5;	//デバイスタイプ
                        data_type = SensorLib.DataType.IMG;						//データタイプ
                        // 計測値の初期化(スパイダーセンサー用)
                        setting_param.param_spyder.r_val = 2048;
                        setting_param.param_spyder.g_val = 2048;
                        setting_param.param_spyder.b_val = 2048;
                        break;
                    case AppControl.SensorType.SPYDERX:
                        // スパイダー5pro/6の設定
                        setting_param.param_spyder.calibType = this.numA;     	//キャリブモード
                        setting_param.param_spyder.measureType = true;			//計測モード
						ctrlSensorLib.deviceType = SensorLib.DeviceType.SpyderXPro6;  //デバイスタイプ
                        data_type = SensorLib.DataType.IMG;						//データタイプ
                        // 計測値の初期化(スパイダーセンサー用)
                        setting_param.param_spyder.r_val = 2048;
                        setting_param.param_spyder.g_val = 2048;
                        setting_param.param_spyder.b_val = 2048;
                        break;
                    case AppControl.SensorType.SPYDERX2:
                        // スパイダーX2の設定
                        setting_param.param_spyder.calibType = this.numA;     			//キャリブモード
                        setting_param.param_spyder.measureType = true;					//計測モード
                        ctrlSensorLib.deviceType = SensorLib.DeviceType.SpyderX2;	    //デバイスタイプ
                        data_type = SensorLib.DataType.IMG;								//データタイプ
                        // 計測値の初期化(スパイダーセンサー用)
                        setting_param.param_spyder.r_val = 2048;
                        setting_param.param_spyder.g_val = 2048;
                        setting_param.param_spyder.b_val = 2048;
                        break;
                    // A sensor_type with no case here, such as COLORMUNKI or CL200, leaves
                    // deviceType and data_type as they were before the call. With MeasureType 0
                    // the check below selects IMG; a nonzero value would select SPC spectral data.
                    case AppControl.SensorType.I1PRO:
                        // i1Proの設定
                        // 計測データ取得方法
                        setting_param.param_i1ProParam.MeasureType = 0;
                        // 取得タイプ
                        setting_param.param_i1ProParam.ColorspaceType = null;
                        // デバイスタイプ
                        ctrlSensorLib.deviceType = SensorLib.DeviceType.I1pro;
                        // データタイプ
                        if (setting_param.param_i1ProParam.MeasureType == 0)
                        {
                            // 比色モード
                            data_type = SensorLib.DataType.IMG;
                        }
                        else
                        {
                            //分光モード
                            data_type = SensorLib.DataType.SPC;
                        }
                        break;
                }
                // The i1Pro keeps its own i1pro_connect_flag, so a device already opened is reused
                // without calling SLOpenDevice again.
                if (this.sensor_type == AppControl.SensorType.I1PRO)
                {
                    if (i1pro_connect_flag == true)
                    {
                        okConnectSensor = true;
                    }
                    else
                    {
                        // SLOpenDevice returns 0 on success. On failure, shutDownSensor closes the
                        // device and the sensor is marked NOT_SENSOR, so later getValue calls
                        // report -1.
                        e = ctrlSensorLib.SLOpenDevice(setting_param);     	// センサ接続処理
                        if (e == 0)                                          // e=0なら正常終了
                        {
                            okConnectSensor = true;
                            i1pro_connect_flag = true;
                        }
                        else                                              	// 異常が発生したら
                        {                                               	// 異常処理
                            this.shutDownSensor();                              	// センサとの通信を切る
                            okConnectSensor = false;
                            i1pro_connect_flag = false;
                            this.sensor_type = AppControl.SensorType.NOT_SENSOR;
                        }                     
                    }             
                }
                else
                { 
                     // For sensors other than the i1Pro, a failed open only clears the flag and
                     // switches to NOT_SENSOR; SLCloseDevice is not called on this path.
                     e = ctrlSensorLib.SLOpenDevice(setting_param);     	// センサ接続処理
                if (e == 0)                                          // e=0なら正常終了
                        okConnectSensor = true;
                    else                                              	// 異常が発生したら
                        {                                               	// 異常処理
                            okConnectSensor = false;
                            this.sensor_type = AppControl.SensorType.NOT_SENSOR;
                        }                     
                }
            }
            // After a successful connection the LED is switched on and, after the DC_INITDONETIME
            // wait, off again. onSensorLED changes only when the library returns 0, so it tracks
            // the last confirmed LED state. The sleep blocks the calling thread.
            if (okConnectSensor)
            {
                e = ctrlSensorLib.SLSetLED(true);                           //センサLEDオン
                if (e == 0)
                {
                    onSensorLED = true;
                }
            System.Threading.Thread.Sleep(AppControl.DC_INITDONETIME);// 初期化終了待ち
                e = ctrlSensorLib.SLSetLED(false);                          // センサLEDオフ
                if (e == 0)
                {
                    onSensorLED = false;
                }
            }
        }

        /// <summary>
        /// okConnectSensor is cleared first so getValue returns -1 values from now on. The i1Pro
        /// flag is cleared only for that sensor, which makes the next initSensor call SLOpenDevice
        /// again.
        /// </summary>
        public void shutDownSensor()
        {
            okConnectSensor = false;
            ctrlSensorLib.SLCloseDevice();                             // センサ通信切断
            if (this.sensor_type == AppControl.SensorType.I1PRO)
            {
                i1pro_connect_flag = false;
            }
            // Because sensor_type becomes NOT_SENSOR, a caller must assign sensor_type again
            // before the next initSensor. Otherwise no device case matches and the open uses
            // whatever settings remain.
            this.sensor_type = AppControl.SensorType.NOT_SENSOR;
        }

        /// <summary>
        /// Results go into x_val, y_val, z_val, lux_val or spc_val rather than a return value. -1.0
        /// marks an unconnected sensor or a failed reading, and callers must check for it.
        /// </summary>
        public void getValue(double sec, measureType type)
        {
            if (!okConnectSensor)
            {
                x_val = -1.0;
                y_val = -1.0;
                z_val = -1.0;
                lux_val = -1.0;
            }
            else
            {
                int ServicePeriod;                            // 積分時間[ms]
                int e;
                int iErrorCounter;

                // The integration time is converted from seconds to milliseconds, for example 0.5
                // s becomes 500. For non-Spyder sensors this value is replaced by the out value
                // from SLDoMeasurement.
                ServicePeriod = (int)(sec * 1000);

                // Spyder sensors get no separate SLDoMeasurement call here; only their measureType
                // is switched (true for BACK_XYZ, false for FRONT_LUX), and SLGetMeasData below
                // uses the computed ServicePeriod.
                switch (this.sensor_type)
                {
                    case AppControl.SensorType.SPYDER4:
                    case AppControl.SensorType.SPYDER5:
                    case AppControl.SensorType.SPYDERX:
                        if (type == AppControl.measureType.BACK_XYZ)      // 従来モードの場合
                        {
                            setting_param.param_spyder.measureType = true;            // 計測モード設定
                        }
                        else if (type == AppControl.measureType.FRONT_LUX)           // ルックレンズの場合
                        {
                            setting_param.param_spyder.measureType = false;           // 計測モード設定
                        }
                        break;
                    case AppControl.SensorType.SPYDERX2:
                        if (type == AppControl.measureType.BACK_XYZ)      // 従来モードの場合
                        {
                            setting_param.param_spyder.measureType = true;            // 計測モード設定
                        }
                        else if (type == AppControl.measureType.FRONT_LUX)           // ルックレンズの場合
                        {
                            setting_param.param_spyder.measureType = false;           // 計測モード設定
                        }
                        break;
					case AppControl.SensorType.COLORMUNKI:
					case AppControl.SensorType.CL200:
					case AppControl.SensorType.CS1000:
					case AppControl.SensorType.CS2000:
					default:
						// The counter runs 2, 1, 0, giving three attempts. Return codes 0 and 4
						// count as success. After the third failure all values become -1.0 and the
						// method returns without a data transfer. Each retry waits 200 ms, and a
						// success waits 20 ms before the transfer.
						for (iErrorCounter = 2; iErrorCounter >= 0; iErrorCounter--)	//機器の異常を何回か計測をNGにして再計測して防ぐ
						{
							e = ctrlSensorLib.SLDoMeasurement(setting_param, out ServicePeriod);     // 計測実行。e=0:正常終了
							if (e == 0 || e == 4)	// e=4も正常扱い
								break;
							if (iErrorCounter == 0)
							{
								x_val = -1.0;
								y_val = -1.0;
								z_val = -1.0;
								lux_val = -1.0;
								return;
							}
							System.Threading.Thread.Sleep(200);	// 再計測前にひと休み
						}
						System.Threading.Thread.Sleep(20);      // 転送安定化のため。実験結果20ms以上必要
						break;

				}

				// ServicePeriod here is the millisecond value for Spyder sensors and the value
				// SLDoMeasurement reported for the others.
				e = ctrlSensorLib.SLGetMeasData(data_type, setting_param, ServicePeriod);//データ転送
				System.Threading.Thread.Sleep(20);      // 転送安定化のため。実験結果20ms以上必要

				// With OkVersionKai set, a SpyderX or SpyderX2 BACK_XYZ reading whose three raw
				// values are all zero or below is treated as failed. Only x, y and z are set to
				// -1.0; lux_val keeps its previous value.
				if (Program.mainCtrl.OkVersionKai)
                {
                    if (this.sensor_type == AppControl.SensorType.SPYDERX || this.sensor_type == AppControl.SensorType.SPYDERX2)
                    {
                        if (type == AppControl.measureType.BACK_XYZ)
                        {
                            if ((ctrlSensorLib.Xval <= 0) && (ctrlSensorLib.Yval <= 0) && (ctrlSensorLib.Zval <= 0))
                            {
                                x_val = -1.0;
                                y_val = -1.0;
                                z_val = -1.0;
                                return;
                            }
                        }
                    }
                }

                if (e == 0 || e == 4)	// e=0, e=4 は正常終了
				{
					// For IMG data in BACK_XYZ mode, the raw values are multiplied by 1000 before
					// calcSensorComp; for example, Yval 0.12 is passed as 120. FRONT_LUX stores
					// Yval unscaled as lux. Any other measureType marks every value -1.0.
					if (data_type == SensorLib.DataType.IMG)
                    {
                        if (type == AppControl.measureType.BACK_XYZ)
                        {
                            double x1, y1, z1;
                            calcSensorComp(ctrlSensorLib.Xval * 1000, ctrlSensorLib.Yval * 1000, ctrlSensorLib.Zval * 1000, out x1, out y1, out z1);
                            x_val = x1;
                            y_val = y1;
                            z_val = z1;
                        }
                        else if (type == AppControl.measureType.FRONT_LUX)           // ルックレンズの場合
                        {
                            lux_val = ctrlSensorLib.Yval;
                        }
                        else
                        {
                            x_val = -1.0;
                            y_val = -1.0;
                            z_val = -1.0;
                            lux_val = -1.0;
                        }
                    }
                    else if (data_type == SensorLib.DataType.SPC)     // スペクトル分布の場合
                    {
                        // Spectral data replaces spc_val with the library's SPC value. The XYZ and
                        // lux fields are left unchanged.
                        spc_val = ctrlSensorLib.SPC;
                    }
					else
					{
						// Data types other than IMG and SPC copy the raw XYZ without the ×1000
						// scaling or calcSensorComp.
						x_val = ctrlSensorLib.Xval;
						y_val = ctrlSensorLib.Yval;
						z_val = ctrlSensorLib.Zval;
					}
				}
                else
                {
                    // A transfer error other than 0 or 4 reports every value as -1.0, including
                    // for spectral mode, where spc_val is left unchanged.
                    x_val = -1.0;
                    y_val = -1.0;
                    z_val = -1.0;
                    lux_val = -1.0;
                }
            }
        }

        /// <summary>
        /// onSensorLED is updated only when SLSetLED returns 0, so a failed call leaves the flag at
        /// its previous state.
        /// </summary>
        public void setLEDStatus(bool status)
        {
            int e;

            if (status)
            {
                e = ctrlSensorLib.SLSetLED(true);                           //センサLEDオン
                if (e == 0)
                {
                    onSensorLED = true;
                }
            }
            else
            {
                e = ctrlSensorLib.SLSetLED(false);                          // センサLEDオフ
                if (e == 0)
                {
                    onSensorLED = false;
                }
            }
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  initCalib
        ///
        /// 引      数:  なし
        ///
        /// 返  り  値:  なし
        ///
        /// 処  理  説  明:  キャリブレーションの初期化
        /// </summary>
        public void initCalib()
        {
            int k;

            // gammaCalibType 0 and any unlisted value use GSTEP_ORIGIN, 1 uses 9, 2 uses GSTEP_33
            // and 3 uses GSTEP_17. startCalib, startCalib_leo3, gammaCalib and makeP1Data use the
            // same mapping. makeP1Data copies these arrays into a buffer of that size, so a change
            // here must be matched in all of them.
            switch (this.gammaCalibType)
            {
                default:
                case 0:
                    measureVal_GR = new double[GSTEP_ORIGIN];
                    measureVal_GG = new double[GSTEP_ORIGIN];
                    measureVal_GB = new double[GSTEP_ORIGIN];
                    k = GSTEP_ORIGIN;
                    break;
                case 1:
                    measureVal_GR = new double[9];
                    measureVal_GG = new double[9];
                    measureVal_GB = new double[9];
                    k = 9;
                    break;
                case 2:
                    measureVal_GR = new double[GSTEP_33];
                    measureVal_GG = new double[GSTEP_33];
                    measureVal_GB = new double[GSTEP_33];
                    k = GSTEP_33;
                    break;
                case 3:
                    measureVal_GR = new double[GSTEP_17];
                    measureVal_GG = new double[GSTEP_17];
                    measureVal_GB = new double[GSTEP_17];
                    k = GSTEP_17;
                    break;
            }

            for (int i = 0; i < k; i++)
            {
                measureVal_GR[i] = 0.0;
                measureVal_GG[i] = 0.0;
                measureVal_GB[i] = 0.0;
            }


            // Four slots per axis: makeM2Data reads indices 1 to 3 as the red, green and blue
            // columns, which line up with colorCalib steps 1 to 3; index 0 lines up with step 0,
            // white.
            measureVal_CX = new double[4];
            measureVal_CY = new double[4];
            measureVal_CZ = new double[4];
            for (int i = 0; i < 4; i++)
            {
                measureVal_CX[i] = 0.0;
                measureVal_CY[i] = 0.0;
                measureVal_CZ[i] = 0.0;
            }

            // The 4×4 arrays are allocated and cleared together with the other measurement buffers
            // each time initCalib runs.
            measureVal_CX_RtA_LD = new double[4, 4];
            measureVal_CY_RtA_LD = new double[4, 4];
            measureVal_CZ_RtA_LD = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    measureVal_CX_RtA_LD[i, j] = 0.0;
                    measureVal_CY_RtA_LD[i, j] = 0.0;
                    measureVal_CZ_RtA_LD[i, j] = 0.0;
                }
            }
        }


        public int startCalib()
        {
            // In COMPATIBLE mode the projector is switched to CEDIA before pattern commands; each
            // command step aborts with 0 when process_type is no longer DO.
            if (LANCtrl.GetCommandMode() == CmdProc.CommandMode.Compatible)
            {
                setToCEDIA();       // Set command mode to CEDIA
                if (process_type != ProcessType.DO)
                {
                    return 0;
                }
            }
            // The pattern number depends on the input source: 2D sources (60/24 Hz and 4K) use 1
            // with true, 3D 24 Hz uses 3, 3D 60 Hz uses 5, and any other source uses 1 with false.
            // Each call is followed by a process_type check that returns 0 on abort.
            if (this.source_type == SourceType._2D60Hz ||                         // if 映像入力が2D60Hzなら
                this.source_type == SourceType._2D24Hz ||                         // if 映像入力が2D24Hzなら
                this.source_type == SourceType._2D4K60Hz ||
                this.source_type == SourceType._2D4K24Hz)
            {
                setSaxPattern((ushort)1, true);              // 2Dソース用のテストパターン出力
                if (process_type != ProcessType.DO)
                {
                    return 0;
                }
            }
            else if (this.source_type == SourceType._3D24Hz)                      // elseif 映像入力が3D24Hzなら
            {
                setSaxPattern((ushort)3, true);              // 3D24Hzソース用のテストパターン出力
                if (process_type != ProcessType.DO)
                {
                    return 0;
                }
            }
            else if (this.source_type == SourceType._3D60Hz)                      // elseif 映像入力が3D60Hzなら
            {
                setSaxPattern((ushort)5, true);              // 3D60Hzソース用のテストパターン出力
                if (process_type != ProcessType.DO)
                {
                    return 0;
                }
            }
            else                                  // その他の映像入力なら
            {
                setSaxPattern((ushort)1, false);             // 2Dソース用のテストパターン出力
                if (process_type != ProcessType.DO)
                {
                    return 0;
                }
            }

            // The test pattern is issued first, and only afterwards is the projector switched to
            // compatible mode and sendN_Comp sent. A return of 0 from any step means stop, and a
            // nonzero return is the gamma step count for the caller's loop.
            setToCompatible();                             // 互換モードに設定
            if (process_type != ProcessType.DO)
            {
                return 0;
            }

            Program.mainCtrl.sendN_Comp();
            int step;
            // The step count must match the array length chosen in initCalib and the table
            // gammaCalib picks, because gammaCalib indexes the table with each step.
            switch (this.gammaCalibType)
            {
                default:
                case 0:
                    step = GSTEP_ORIGIN;
                    break;
                case 1:
                    step = 9;
                    break;
                case 2:
                    step = GSTEP_33;
                    break;
                case 3:
                    step = GSTEP_17;
                    break;
            }

            return step;
        }
        /// <summary>
        /// Unlike startCalib, this variant leaves the projector in the mode set above, uses one
        /// fixed setTestPattern_leo3 call for every source type, and sends no sendN_Comp before
        /// returning the same step count.
        /// </summary>
        public int startCalib_leo3()
        {
            if (LANCtrl.GetCommandMode() == CmdProc.CommandMode.Compatible)
            {
                setToCEDIA();       // Set command mode to CEDIA
                if (process_type != ProcessType.DO)
                {
                    return 0;
                }
            }
            setTestPattern_leo3(0x08, 0x01);
            int step;
            switch (this.gammaCalibType)
            {
                default:
                case 0:
                    step = GSTEP_ORIGIN;
                    break;
                case 1:
                    step = 9;
                    break;
                case 2:
                    step = GSTEP_33;
                    break;
                case 3:
                    step = GSTEP_17;
                    break;
            }

            return step;
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  stopCalib
        ///
        /// 引      数:  なし
        ///
        /// 返  り  値:  なし
        ///
        /// 処  理  説  明:  キャリブレーションの終了
        /// </summary>
        public void stopCalib()
        {
            // CEDIA mode is set first, and if process_type has left DO the pattern is left as it
            // is.
            setToCEDIA();
            if (process_type != ProcessType.DO)
            {
                return;
            }
            // The negated conjunction is true for ZH, ZM and ZL, and the trailing test adds ZP.
            // Those four projector types switch the pattern off through the leo3 command and every
            // other type through setSaxPattern with 0.
            if (!(Program.mainCtrl.PJ_Type != ProjectorType.ZH &&  Program.mainCtrl.PJ_Type != ProjectorType.ZM &&  Program.mainCtrl.PJ_Type != ProjectorType.ZL) ||Program.mainCtrl.PJ_Type==ProjectorType.ZP )
            {
                    setSaxPattern_leo3(0x00, false);    // PATTERNOFF          // Gammaキャリブレーション終了時に出力していたパターンをOFFにする
            }
            else
            {
                setSaxPattern((ushort)0x0000, false);  // PATTERNOFF             // Gammaキャリブレーション終了時に出力していたパターンをOFFにする
            }
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  gammaCalib
        ///
        /// 引      数:  color            R,G,B値
        ///              step             測定ステップ数
        ///
        /// 返  り  値:  センサ待ち時間
        ///
        /// 処  理  説  明:  １ステップ測定を実施する関数
        /// </summary>
        public double gammaCalib(int color, int step)
        {
            byte[] data;
            // The byte table follows the same gammaCalibType mapping as initCalib, so step must
            // stay below that table's length, which is the count returned by startCalib.
            switch (this.gammaCalibType)
            {
                default:
                case 0:
                    data = GAMMASTEP_ORIGIN;
                    break;
                case 1:
                    data = GAMMASTEP_09;
                    break;
                case 2:
                    data = GAMMASTEP_33;
                    break;
                case 3:
                    data = GAMMASTEP_17;
                    break;
            }
            if (color == 0)
            {
                // Table entries are 8-bit levels shifted left by 4 into the 12-bit pattern range;
                // for example, 128 becomes 2048 and 255 becomes 4080. A color other than 0, 1 or 2
                // sets no pattern but still returns a wait time.
                setSaxPatternLevel((ushort)(data[step] << 4), 0, 0);         // 測定対象階調をセットする（R）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (color == 1)
            {
                setSaxPatternLevel(0, (ushort)(data[step] << 4), 0);         // 測定対象階調をセットする（G）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (color == 2)
            {
                setSaxPatternLevel(0, 0, (ushort)(data[step] << 4));         // 測定対象階調をセットする（B）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }

            double sensor_time;
            // The returned sensor wait grows as the level gets darker: up to 32 gives 4, up to 64
            // gives 3, up to 128 gives 2, and above that 1. For example, a level of 100 returns 2.
            // An abort returns 0.0 instead.
            if (data[step] <= 32)
            {
                sensor_time = 4;
            }
            else if (data[step] <= 64)
            {
                sensor_time = 3;
            }
            else if (data[step] <= 128)
            {
                sensor_time = 2;
            }
            else
            {
                sensor_time = 1;
            }

            return sensor_time;
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  gammaCalib_leo3
        ///
        /// 引      数:  color            R,G,B値
        ///              step             測定ステップ数
        ///
        /// 返  り  値:  センサ待ち時間
        ///
        /// 処  理  説  明:  １ステップ測定を実施する関数
        /// </summary>
        public double gammaCalib_leo3(int color, int step)
        {
            // Same table choice, 4-bit shift and wait-time thresholds as gammaCalib; only the
            // pattern command differs, going through setSaxPatternLevel_leo3.
            byte[] data;
            switch (this.gammaCalibType)
            {
                default:
                case 0:
                    data =  GAMMASTEP_ORIGIN;
                    break;
                case 1:
                    data =  GAMMASTEP_09;
                    break;
                case 2:
                    data =  GAMMASTEP_33;
                    break;
                case 3:
                    data =  GAMMASTEP_17;
                    break;
            }
            if (color == 0)
            {
                setSaxPatternLevel_leo3((ushort)(data[step] << 4), 0, 0);         // 測定対象階調をセットする（R）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (color == 1)
            {
                setSaxPatternLevel_leo3(0, (ushort)(data[step] << 4), 0);         // 測定対象階調をセットする（G）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (color == 2)
            {
                setSaxPatternLevel_leo3(0, 0, (ushort)(data[step] << 4));         // 測定対象階調をセットする（B）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }

            double sensor_time;
            if (data[step] <= 32)
            {
                sensor_time = 4;
            }
            else if (data[step] <= 64)
            {
                sensor_time = 3;
            }
            else if (data[step] <= 128)
            {
                sensor_time = 2;
            }
            else
            {
                sensor_time = 1;
            }

            return sensor_time;
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  colorCalib
        ///
        /// 引      数:  step             測定ステップ数
        ///
        /// 返  り  値:  センサ待ち時間
        ///
        /// 処  理  説  明:  色測定用の階調をセットする
        /// </summary>
        public double colorCalib(int step)
        {
            // Steps 1, 2 and 3 show red, green and blue at COLOR_MEASUREVAL. Step 0 and any other
            // step show white at that level. The level is shifted left by 4 as in gammaCalib.
            if (step == 0)
            {
                setSaxPatternLevel((ushort)(this.COLOR_MEASUREVAL << 4), (ushort)(this.COLOR_MEASUREVAL << 4), (ushort)(this.COLOR_MEASUREVAL << 4));         // 測定対象階調をセットする（W）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (step == 1)
            {
                setSaxPatternLevel((ushort)(this.COLOR_MEASUREVAL << 4), 0, 0);         // 測定対象階調をセットする（R）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (step == 2)
            {
                setSaxPatternLevel(0, (ushort)(this.COLOR_MEASUREVAL << 4), 0);         // 測定対象階調をセットする（G）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (step == 3)
            {
                setSaxPatternLevel(0, 0, (ushort)(this.COLOR_MEASUREVAL << 4));         // 測定対象階調をセットする（B）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else
            {
                setSaxPatternLevel((ushort)(this.COLOR_MEASUREVAL << 4), (ushort)(this.COLOR_MEASUREVAL << 4), (ushort)(this.COLOR_MEASUREVAL << 4));         // 測定対象階調をセットする（W）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }

            double sensor_time;
            // The wait time depends only on COLOR_MEASUREVAL, so it is the same for every step. It
            // uses the thresholds of gammaCalib; for example, a value of 200 gives 1.
            if (this.COLOR_MEASUREVAL <= 32)
            {
                sensor_time = 4;
            }
            else if (this.COLOR_MEASUREVAL <= 64)
            {
                sensor_time = 3;
            }
            else if (this.COLOR_MEASUREVAL <= 128)
            {
                sensor_time = 2;
            }
            else
            {
                sensor_time = 1;
            }

            return sensor_time;
        }
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  colorCalib_Leo3
        ///
        /// 引      数:  step             測定ステップ数
        ///
        /// 返  り  値:  センサ待ち時間
        ///
        /// 処  理  説  明:  色測定用の階調をセットする
        /// </summary>
        public double colorCalib_Leo3(int step)
        {
            // Same step-to-colour mapping, level shift and wait times as colorCalib, sent through
            // the leo3 pattern command.
            if (step == 0)
            {
                setSaxPatternLevel_leo3((ushort)(this.COLOR_MEASUREVAL << 4), (ushort)(this.COLOR_MEASUREVAL << 4), (ushort)(this.COLOR_MEASUREVAL << 4));         // 測定対象階調をセットする（W）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (step == 1)
            {
                setSaxPatternLevel_leo3((ushort)(this.COLOR_MEASUREVAL << 4), 0, 0);         // 測定対象階調をセットする（R）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (step == 2)
            {
                setSaxPatternLevel_leo3(0, (ushort)(this.COLOR_MEASUREVAL << 4), 0);         // 測定対象階調をセットする（G）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else if (step == 3)
            {
                setSaxPatternLevel_leo3(0, 0, (ushort)(this.COLOR_MEASUREVAL << 4));         // 測定対象階調をセットする（B）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }
            else
            {
                setSaxPatternLevel_leo3((ushort)(this.COLOR_MEASUREVAL << 4), (ushort)(this.COLOR_MEASUREVAL << 4), (ushort)(this.COLOR_MEASUREVAL << 4));         // 測定対象階調をセットする（W）
                if (process_type != ProcessType.DO)
                {
                    return 0.0;
                }
            }

            double sensor_time;
            if (this.COLOR_MEASUREVAL <= 32)
            {
                sensor_time = 4;
            }
            else if (this.COLOR_MEASUREVAL <= 64)
            {
                sensor_time = 3;
            }
            else if (this.COLOR_MEASUREVAL <= 128)
            {
                sensor_time = 2;
            }
            else
            {
                sensor_time = 1;
            }

            return sensor_time;
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  makeP1Data
        ///
        /// 引      数:  color            R,G,B
        ///
        /// 返  り  値:  なし
        ///
        /// 処  理  説  明:  指定色のLUTデータ作成(線形補間方式)
        /// </summary>
        public void makeP1Data(int color)
        {
            #region 変数定義
            // Builds a 4096-entry inverse lookup table for one channel from the gamma readings.
            // The 65536-point work buffers hold the interpolated response and its normalised copy.
            int i, j, step;
            double[] measureData,
                     calcWorkData = new double[65536],
                     lutWorkData = new double[65536];

            switch (this.gammaCalibType)
            {
                default:
                case 0:
                    step = GSTEP_ORIGIN;
                    break;
                case 1:
                    step = 9;
                    break;
                case 2:
                    step = GSTEP_33;
                    break;
                case 3:
                    step = GSTEP_17;
                    break;
            }
            // measureData is sized from the step count, and CopyTo needs the source array to fit
            // into it. initCalib must therefore have run with the same gammaCalibType.
            measureData = new double[step];
            #endregion
            switch (color)
            {
                case 0:
                    measureVal_GR.CopyTo(measureData, 0);
                    break;
                case 1:
                    measureVal_GG.CopyTo(measureData, 0);
                    break;
                case 2:
                    measureVal_GB.CopyTo(measureData, 0);
                    break;
                default:
                    measureData = null;
                    break;
            }

            initTargetLUT();

            // With offsetDarkLevel set, every reading is made relative to the first, darkest step.
            // For example, readings 0.5, 10 and 100 become 0, 9.5 and 99.5.
            if (this.offsetDarkLevel)
            {
                // 暗レベルの相対値にする
                for (i = 1; i < step; i++)
                {
                    measureData[i] -= measureData[0];
                }
                measureData[0] = 0.0;
            }


            // スプライン補間
            if (measureData == null)
                return;
            else
                splineCalc(ref measureData, ref calcWorkData);      // 補間演算

            // 最大値→1.0で規格化
            double findExponent = 0.0;
            // splineCalc fills calcWorkData across 65536 points. The largest value is found here
            // so the curve can be scaled to a peak of 1.0; if that peak is not positive, the whole
            // curve becomes 0.
            for (i = 0; i < 65536; i++)
            {
                if (calcWorkData[i] >= findExponent)
                    findExponent = calcWorkData[i];
            }
            for (i = 0; i < 65536; i++)
            {
                if (findExponent > 0)
                {
                    lutWorkData[i] = calcWorkData[i] / findExponent;
                }
                else
                {
                    lutWorkData[i] = 0;
                }
            }


            // Target_LUTを作る
            for (i = 0; i < 4096; i++)
            {
                // Target以上となる最初の値を見つける
                double targetValue = targetLUT[i];
                // For each of the 4096 targetLUT entries, the first index whose normalised
                // response reaches the target becomes the output code. For example, if the curve
                // first reaches 0.5 at index 30000, a target of 0.5 maps to 30000.
                j = 0;
                while (lutWorkData[j] < targetValue)
                {
                    j += 1;
                    // The scan stops at 65535, so j always fits in a ushort even when no point
                    // reaches the target.
                    if (j >= 65535)
                    {
                        break;
                    }
                }
                if (j > 65535)
                    j = 65535;

                // The result goes to the channel's p1 table. Color values outside 0 to 2 write
                // nothing.
                switch (color)
                {
                    case 0:
                        p1Red[i] = (ushort)j;
                        break;
                    case 1:
                        p1Green[i] = (ushort)j;
                        break;
                    case 2:
                        p1Blue[i] = (ushort)j;
                        break;
                }
            }
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  makeM2Data
        ///
        /// 引      数:  なし
        ///
        /// 返  り  値:  なし
        ///
        /// 処  理  説  明:  M2値を作成する
        /// </summary>
        public void makeM2Data()
        {
            int i, j;

            // Rows are X, Y and Z and columns are the red, green and blue readings from slots 1 to
            // 3 of the colour measurements.
            double[,] XYZ = new double[3, 3];
            XYZ[0, 0] = measureVal_CX[1];
            XYZ[0, 1] = measureVal_CX[2];
            XYZ[0, 2] = measureVal_CX[3];
            XYZ[1, 0] = measureVal_CY[1];
            XYZ[1, 1] = measureVal_CY[2];
            XYZ[1, 2] = measureVal_CY[3];
            XYZ[2, 0] = measureVal_CZ[1];
            XYZ[2, 1] = measureVal_CZ[2];
            XYZ[2, 2] = measureVal_CZ[3];

            double[] X = new double[9];
            double[] X_interm1 = new double[9];
            double[] X_interm2 = new double[9];

            // The Y values of the three primaries are summed to normalise the matrix, so their
            // total becomes 1. A zero sum would divide by zero, so that case uses the identity
            // fallback below.
            if (XYZ[1, 0] + XYZ[1, 1] + XYZ[1, 2] != 0.0)
            {
                // 行列演算のための準備
                for (i = 0; i < 3; i++)
                {
                    for (j = 0; j < 3; j++)
                    {
                        X[3 * i + j] = (double)(XYZ[i, j] / (XYZ[1, 0] + XYZ[1, 1] + XYZ[1, 2]));
                    }
                }
                // The normalised matrix is inverted and then combined with coeff_calc through
                // matrixMulti. Both helpers write their result into the last reference argument.
                matrixInverse(ref X, ref X_interm1);
                matrixMulti(ref X_interm1, ref coeff_calc, ref X_interm2);
                // 行列演算
                for (i = 0; i < 3; i++)
                {
                    for (j = 0; j < 3; j++)
                    {
                        // Coefficients are stored as signed fixed point with 4096 meaning 1.0.
                        // Negative values are stored in 16-bit two's complement form; for example,
                        // -0.25 becomes 65536 - 1024 = 64512.
                        if (X_interm2[3 * i + j] >= 0)
                        {
                            this.dataM2[3 * i + j] = (ushort)(X_interm2[3 * i + j] * 4096);
                        }
                        else
                        {
                            this.dataM2[3 * i + j] = (ushort)(65536 + X_interm2[3 * i + j] * 4096);
                        }
                    }
                }
            }
            else
            {
                // センサデータが異常なので、無補正
                for (i = 0; i < 3; i++)
                {
                    for (j = 0; j < 3; j++)
                    {
                        // Identity in the same fixed-point scale: 4096 on the diagonal and 0
                        // elsewhere, so the colour is left uncorrected.
                        if (i == j)
                        {
                            this.dataM2[3 * i + j] = 4096;
                        }
                        else
                        {
                            this.dataM2[3 * i + j] = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the current dataM2 and bankNo_M2 into the first num result slots, keeping them
        /// sorted by ascending bank number. The arrays need room for num + 1 entries, nine values
        /// per entry.
        /// </summary>
        public void saveM2DataResult(int num)
        {
            int index = num;
            for (int i = num; i > 0; i--)
            {
                // Each entry with a larger bank number moves back one slot along with its nine
                // coefficients. For example, banks 1, 3, 5 with num 3 and a new bank 4: 5 moves to
                // slot 3, and 4 is stored in slot 2. A new entry with an equal bank number goes
                // after the existing ones.
                if (this.bankNo_M2_result[i - 1] > this.bankNo_M2)  // BankNoがより大きいときに、後ろへ移動させる
                {
                    this.bankNo_M2_result[i] = this.bankNo_M2_result[i - 1];
                    for (int j = 0; j < 9; j++)
                        this.dataM2_result[j + 9 * i] = this.dataM2_result[j + 9 * (i - 1)];
                    index = i - 1;
                }
            }
            this.bankNo_M2_result[index] = bankNo_M2;
            for (int j = 0; j < 9; j++)
                this.dataM2_result[j + 9 * index] = this.dataM2[j];

        }

        /// <summary>
        /// Copies slot num back into dataM2 and bankNo_M2, the reverse of what saveM2DataResult
        /// stores. num must be an index of a filled slot.
        /// </summary>
        public void loadM2DataFromResult(int num)
        {
            for (int i = 0; i < 9; i++)
                dataM2[i] = this.dataM2_result[num * 9 + i];
            bankNo_M2 = this.bankNo_M2_result[num];
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  makeM0Data
        ///
        /// 引      数:  なし
        ///
        /// 返  り  値:  なし
        ///
        /// 処  理  説  明:  M0値を作成する
        /// </summary>
        public void makeM0Data()
        {
            int i, j;
            double tmpmax;
            double[] M1 = new double[9];
            double[] M2 = new double[9];
            double[] Temp = new double[9];

            // 行列演算のための準備
            for (i = 0; i < 3; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    // The Int16 cast reads both matrices as signed 16-bit values; for example,
                    // 57344 becomes -8192. M1 uses 8192 as 1.0 and M2 uses 4096 as 1.0.
                    M1[3 * i + j] = (double)((Int16)this.dataM1[3 * i + j]) / 8192.0;
                    M2[3 * i + j] = (double)((Int16)this.dataM2[3 * i + j]) / 4096.0;
                }
            }

            // 行列演算（M2*M1の演算）
            matrixMulti(ref M2, ref M1, ref Temp);

            // 行列値の規格化
            tmpmax = 0.0;
            // The largest row sum of the product is the highest output a full-scale input can
            // produce. Because tmpmax starts at 0, rows with negative sums never set it.
            for (i = 0; i < 3; i++)
            {
                double temp = Temp[3 * i] + Temp[3 * i + 1] + Temp[3 * i + 2];
                if (temp >= tmpmax)
                    tmpmax = temp;
            }
            // When the largest row sum exceeds 1.0, all three gains are lowered to keep it at full
            // scale. For example, a sum of 1.25 gives 32768 / 1.25 = 26214. Otherwise each gain is
            // 32768, which is unity.
            if (tmpmax > 1.0)
            {
                for (i = 0; i < 3; i++)
                {
                    this.dataM0[i] = (ushort)((1.0 / tmpmax) * 32768);
                }
            }
            else
            {
                for (i = 0; i < 3; i++)
                {
                    this.dataM0[i] = 32768;
                }
            }
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  makeColorProfile
        ///
        /// 引      数:  color_space      RGB色度座標
        ///              white_point      白色点座標
        ///              gamma            gamma値
        ///
        /// 返  り  値:  成功ならtrue
        ///
        /// 処  理  説  明:  出力カラースペースデータ作成
        /// </summary>
        public bool makeColorProfile(double[,] color_space, double[,] white_point, double gamma)
        {
            // Builds the matrix that turns linear RGB into XYZ from the primaries' and white
            // point's xy chromaticities, then fills the L2 tables from it. It returns false if any
            // y coordinate is zero.
            double Rx, Ry, Gx, Gy, Bx, By, wpx, wpy;
            double[] TempMatrix = new double[9];
            double[] InvMatrix = new double[9];

            // 色度座標系の座標を格納していく
            Rx = color_space[0, 0];
            Ry = color_space[0, 1];
            Gx = color_space[1, 0];
            Gy = color_space[1, 1];
            Bx = color_space[2, 0];
            By = color_space[2, 1];

            // 白色点
            wpx = white_point[0, 0];
            wpy = white_point[0, 1];

            if (Ry == 0.0 || Gy == 0.0 || By == 0.0 || wpy == 0.0)
            {
                return false;
            }

            // Row-major layout: rows are X, Y and Z and columns are R, G and B. Each column is the
            // primary's XYZ scaled to Y = 1, that is x/y, 1 and (1 - x - y)/y.
            TempMatrix[0] = Rx / Ry;
            TempMatrix[1] = Gx / Gy;
            TempMatrix[2] = Bx / By;
            TempMatrix[3] = Ry / Ry;
            TempMatrix[4] = Gy / Gy;
            TempMatrix[5] = By / By;
            TempMatrix[6] = (1.0 - Rx - Ry) / Ry;
            TempMatrix[7] = (1.0 - Gx - Gy) / Gy;
            TempMatrix[8] = (1.0 - Bx - By) / By;

            // The inverse is applied to the white point's XYZ with Y = 1 to find the scale r, g, b
            // for each primary, so that full red, green and blue add up to that white.
            matrixInverse(ref TempMatrix, ref InvMatrix);
            double r, g, b;
            try
            {
                r = InvMatrix[0] * (wpx / wpy) + InvMatrix[1] * (wpy / wpy) + InvMatrix[2] * ((1.0 - wpx - wpy) / wpy);
                g = InvMatrix[3] * (wpx / wpy) + InvMatrix[4] * (wpy / wpy) + InvMatrix[5] * ((1.0 - wpx - wpy) / wpy);
                b = InvMatrix[6] * (wpx / wpy) + InvMatrix[7] * (wpy / wpy) + InvMatrix[8] * ((1.0 - wpx - wpy) / wpy);
            }
            catch
            {
                return false;
            }

            // Scaling each column by its factor turns the matrix into the final RGB-to-XYZ
            // conversion, which the profile calculation uses in place.
            TempMatrix[0] *= r;
            TempMatrix[1] *= g;
            TempMatrix[2] *= b;
            TempMatrix[3] *= r;
            TempMatrix[4] *= g;
            TempMatrix[5] *= b;
            TempMatrix[6] *= r;
            TempMatrix[7] *= g;
            TempMatrix[8] *= b;

            // The matrix is passed by reference, and the profile code works on that same array.
            calcL2ProfileWithMatrix(ref TempMatrix, gamma);
            calcL2IpWithGamma(gamma);
            return true;
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  calcL2ProfileWithMatrix
        ///
        /// 引      数:  A             3x3行列
        ///              gamma         gamma値
        ///
        /// 返  り  値:  なし
        ///
        /// 処  理  説  明:  3x3行列とgamma値から、L2プロファイルを計算する。
        /// </summary>
        private void calcL2ProfileWithMatrix(ref double[] A, double gamma)
        {
            // Anything other than nine elements leaves the profile tables unchanged without
            // reporting an error.
            if (A.GetLength(0) != 9)
                return;

            int j, k, l, num;
            double _Xn, _Yn, _Zn, MaxCoeff, TempXYZ;
            double[] ArrayMatrix = new double[9];

            // ArrayMatrix refers to the caller's array from here on; the array allocated in its
            // declaration is not used.
            ArrayMatrix = A;
            // The row sums are the X, Y and Z of full white, that is, all three channels at 1.0.
            _Xn = ArrayMatrix[0] + ArrayMatrix[1] + ArrayMatrix[2];
            _Yn = ArrayMatrix[3] + ArrayMatrix[4] + ArrayMatrix[5];
            _Zn = ArrayMatrix[6] + ArrayMatrix[7] + ArrayMatrix[8];

            //３個の係数の内最大のものに合わせて計算を調整している。
            if (((_Xn / Xnorm) >= (_Yn / 1.000)) && ((_Xn / Xnorm) >= (_Zn / Znorm)))
            {
                // Picking the largest of X/Xnorm, Y and Z/Znorm and taking its reciprocal scales
                // white so that its largest normalised component reaches exactly 65535. Ties go to
                // X, then Z.
                MaxCoeff = Xnorm / _Xn;
            }
            else if (((_Yn / 1.000) > (_Xn / Xnorm)) && ((_Yn / 1.000) > (_Zn / Znorm)))
            {
                MaxCoeff = 1.000 / _Yn;
            }
            else
            {
                MaxCoeff = Znorm / _Zn;
            }

            //ガンマ値で計算して、プロファイルを作る。
            for (j = 0; j < 17; j++)
            {
                for (k = 0; k < 17; k++)
                {
                    for (l = 0; l < 17; l++)
                    {
                        // Inputs lie on a 17-point grid per channel, j/16 raised to gamma, and are
                        // mixed through the matrix rows into X, Y and Z.
                        TempXYZ = ArrayMatrix[0] * System.Math.Pow((double)j / 16.0, gamma) + ArrayMatrix[1] * System.Math.Pow((double)k / 16.0, gamma) + ArrayMatrix[2] * System.Math.Pow((double)l / 16.0, gamma);
                        double TempYYY = ArrayMatrix[3] * System.Math.Pow((double)j / 16.0, gamma) + ArrayMatrix[4] * System.Math.Pow((double)k / 16.0, gamma) + ArrayMatrix[5] * System.Math.Pow((double)l / 16.0, gamma);
                        double TempZZZ = ArrayMatrix[6] * System.Math.Pow((double)j / 16.0, gamma) + ArrayMatrix[7] * System.Math.Pow((double)k / 16.0, gamma) + ArrayMatrix[8] * System.Math.Pow((double)l / 16.0, gamma);

                        // Each component is divided by its own norm and scaled to 16 bits, then
                        // clamped to 0 to 65535 before the ushort cast.
                        TempXYZ = TempXYZ * MaxCoeff / Xnorm * 65535.0;
                        TempYYY = TempYYY * MaxCoeff / 1.000 * 65535.0;
                        TempZZZ = TempZZZ * MaxCoeff / Znorm * 65535.0;

                        if (TempXYZ < 0)
                        {
                            TempXYZ = 0.0;
                        }
                        if (TempYYY < 0)
                        {
                            TempYYY = 0.0;
                        }
                        if (TempZZZ < 0)
                        {
                            TempZZZ = 0.0;
                        }

                        if (TempXYZ > 65535.0)
                        {
                            TempXYZ = 65535.0;
                        }
                        if (TempYYY > 65535.0)
                        {
                            TempYYY = 65535.0;
                        }
                        if (TempZZZ > 65535.0)
                        {
                            TempZZZ = 65535.0;
                        }


                        // Table layout: the 16×16×16 interior fills 0 to 4095. The three faces
                        // where one index is 16 take 256 entries each, the three edges 16 each,
                        // and the corner is 4912, giving 4913 entries. For example, j=16, k=3, l=5
                        // gives 4096 + 48 + 5 = 4149.
                        num = 0;
                        // テーブル上の格納位置を求める
                        if (j < 16 && k < 16 && l < 16)
                            num = 256 * j + 16 * k + l;
                        if (j == 16 && k < 16 && l < 16)
                            num = 4096 + 16 * k + l;
                        if (j < 16 && k == 16 && l < 16)
                            num = 4352 + 16 * j + l;
                        if (j < 16 && k < 16 && l == 16)
                            num = 4608 + 16 * j + k;
                        if (j == 16 && k == 16 && l < 16)
                            num = 4864 + l;
                        if (j == 16 && k < 16 && l == 16)
                            num = 4880 + k;
                        if (j < 16 && k == 16 && l == 16)
                            num = 4896 + j;
                        if (j == 16 && k == 16 && l == 16)
                            num = 4912;

                        // The red, green and blue arrays here hold the X, Y and Z outputs.
                        l2proRed[num] = (ushort)TempXYZ;
                        l2proGreen[num] = (ushort)TempYYY;
                        l2proBlue[num] = (ushort)TempZZZ;
                    }
                }
            }
        }

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        /// <summary>
        /// 関  数  名:  calcL2IpWithGamma
        ///
        /// 引      数:  gamma    gamma値
        ///
        /// 返  り  値:  なし
        ///
        /// 処  理  説  明:  補正データを作成する
        /// </summary>
        private void calcL2IpWithGamma(double gamma)
        {
			// Builds a 4096-entry table per channel giving, for each 12-bit input, its fraction
			// between the two 17-point grid nodes around it after gamma. The fraction is stored
			// with 32768 meaning 1.0. All three channels get the same values.
			int i, j, k;
			double HeikinXYZ, LoValue, HiValue, Temp2XYZ, Corect;
			double Temp1XYZ = 0;

			for (i = 0; i < 16; i++)
			{
				for (j = 0; j < 256; j++)
				{
					// For segment i, the grid nodes bound the curve at (i/16)^gamma and
					// ((i+1)/16)^gamma. The input (256i + j)/4095 is raised to gamma and placed
					// between them.
					LoValue = System.Math.Pow((double)i / 16.0, gamma);
					HiValue = System.Math.Pow((double)(i + 1) / 16.0, gamma);
					Temp2XYZ = System.Math.Pow((double)((256 * i + j)) / 4095.0, gamma);

					// With gamma 1, for example, i=1 and j=128 give (0.09377 - 0.0625) / 0.0625 ≈
					// 0.5003, which is stored as about 16394.
					Corect = (Temp2XYZ - LoValue) / (HiValue - LoValue);
					// The fraction at input 16 is kept so the lowest entries can be rebuilt from
					// it afterwards.
					if (i == 0 && j == 16)
						Temp1XYZ = Corect;
					l2ipRed[256 * i + j] = (ushort)(Corect * 32768);
					l2ipGreen[256 * i + j] = (ushort)(Corect * 32768);
					l2ipBlue[256 * i + j] = (ushort)(Corect * 32768);
				}
			}

			// Entries 0 to 15 are overwritten with a straight ramp from 0 up to 15/16 of the value
			// at input 16, replacing the gamma-based values computed in the first segment.
			for (k = 0; k < 16; k++)
			{
				HeikinXYZ = Temp1XYZ / 16.0 * k;
				l2ipRed[k] = (ushort)(HeikinXYZ * 32768);
				l2ipGreen[k] = (ushort)(HeikinXYZ * 32768);
				l2ipBlue[k] = (ushort)(HeikinXYZ * 32768);
			}
		}

	}
}
