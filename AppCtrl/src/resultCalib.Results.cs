/*
 * Shows the results of a calibration run on this form and writes the run's header data to disk,
 * reading and changing the shared state held in Program.mainCtrl. saveCalibFile and
 * saveInitCalibFile build time-stamped file names and fill the header objects with setHeaderParam.
 * Only after that do they turn the headers into byte arrays with changeHeaderToBytes and pass
 * those arrays to the save calls, so that order must stay. The show*Result methods read the
 * measured values in log_after and format them into the form's labels, showing "Error" where a
 * value cannot be computed. showMessage is the abort path: it stops the worker threads, puts the
 * projector back into its prior state for its model, and returns to the top menu.
 */
using System;
using System.Threading;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace AppCtrl
{
    /// <summary>
    /// 算出結果画面
    /// </summary>
    public partial class resultCalib : Form
    {
        /// <summary>
        /// 計測メッセージ
        /// </summary>
        private void showMessage()
        {
            // The warning and the rollback run only when the process type is not DO.
            // Otherwise this method does nothing.
            if (Program.mainCtrl.process_type != AppControl.ProcessType.DO)
            {
                // The save thread is aborted while holding syncObject, so the abort is only issued
                // when no other code is inside a section locked on that same object.
                if (saveThread != null)
                {
                    lock (syncObject)
                    {
                        saveThread.Abort();
                    }
                }

                // The progress thread is aborted without the lock.
                if (progressThread != null)
                {
                    progressThread.Abort();
                }

                // The modal box blocks until the user presses OK, so the projector restore below
                // only starts after the user has acknowledged the error.
                DialogResult result = MessageBox.Show(this,
                    Program.mainCtrl.rm.GetString("str_error_1"),
                    Program.mainCtrl.rm.GetString("str_title_message1"),
                    MessageBoxButtons.OK);

                // The ZH, ZM and ZL tests are combined with the non-short-circuit '|', so all
                // three comparisons run. Their result is then ORed with the ZP test, making
                // rs422_use true for any of these four types.
                bool rs422_use = ((   Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH
                                    | Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM
                                    | Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL
                                  )) || (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP);


                // Exactly one branch runs, and ZEUS_Z1 and the NX models are checked before
                // rs422_use. A type in neither group and not RS-422 gets no projector restore at
                // all, only the return to the top menu.
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                {
                    Program.mainCtrl.resetM2BankZeus();
                    // -1 marks "no saved status". The saved value is written back once and then
                    // reset to -1, so a second pass through here cannot restore a stale status.
                    if (Program.mainCtrl.dynamic_ctrl_status_before != -1)
                    {
                        Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                        Program.mainCtrl.dynamic_ctrl_status_before = -1;
                    }
                    Program.mainCtrl.writeCmsM2calcType(false, true);
                    // A 50 ms pause follows the last command in each branch before the UI switches
                    // back.
                    System.Threading.Thread.Sleep(50);
                }
                else if ((Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9
                       || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7
                       || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5))
                {
                    // Unlike the ZEUS_Z1 branch, the NX models skip the M2 bank reset and the
                    // dynamic-control restore. They return to auto mode and then write the same M2
                    // calc type.
                    Program.mainCtrl.BackAutoTrans();
                    Program.mainCtrl.writeCmsM2calcType(false, true);
                    System.Threading.Thread.Sleep(50);
                }
                else if (rs422_use)
                {
                    // For RS-422 models, dynamic control is switched off before returning to auto
                    // mode, and no M2 calc type is written.
                    Program.mainCtrl.setDynamic_OFF(false);
                    Program.mainCtrl.BackAutoTrans();
                    System.Threading.Thread.Sleep(50);
                }


                // The top menu is made visible and put back in the taskbar before this form hides
                // and closes.
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;

                this.Visible = false;

                this.ShowInTaskbar = false;

                // Closing the form ends the abort path.
                this.Close();
            }
        }

        /// <summary>
        /// 再起動メッセージ
        /// </summary>
        private void showRebootMessage()
        {
            // Only informs the user. Which button was pressed does not change anything afterwards.
            DialogResult result = MessageBox.Show(this,
                Program.mainCtrl.rm.GetString("str_message9"),
                Program.mainCtrl.rm.GetString("str_title_message3"),
                MessageBoxButtons.OK);
        }

        /// <summary>
        /// 情報メッセージ
        /// </summary>
        private void showInfoMessage()
        {
            DialogResult result = MessageBox.Show(this,
                Program.mainCtrl.rm.GetString("str_message7"),
                Program.mainCtrl.rm.GetString("str_title_message3"),
                MessageBoxButtons.OK);
        }

        /// <summary>
        /// Fills one header: type true writes to h_calibData (the .cbd backup), false writes to
        /// h_calibLog (the .clog). Each field holds two-digit ASCII text or a single bank byte, and
        /// all of them come from the current unit at index current_num.
        /// </summary>
        private void setHeaderParam(bool type)
        {
            // The year is reduced to its last two digits before formatting. If the year ends in
            // 07, "yy" gives "07", int.Parse gives 7, and D2 pads it back to "07", which becomes
            // the bytes '0','7'.
            int yy = int.Parse(System.DateTime.Now.ToString("yy"));
            string syy = string.Format("{0,0:D2}", yy);
            if (type) Program.mainCtrl.h_calibData.year = System.Text.Encoding.ASCII.GetBytes(syy);
            else Program.mainCtrl.h_calibLog.year = System.Text.Encoding.ASCII.GetBytes(syy);

            // Month and day use D2 so single digits gain a leading zero: month 3 becomes "03".
            // Each field therefore stays two ASCII bytes long.
            int mm = (byte)System.DateTime.Now.Month;
            string smm = string.Format("{0,0:D2}", mm);
            if (type) Program.mainCtrl.h_calibData.month = System.Text.Encoding.ASCII.GetBytes(smm);
            else Program.mainCtrl.h_calibLog.month = System.Text.Encoding.ASCII.GetBytes(smm);

            int dd = (byte)System.DateTime.Now.Day;
            string sdd = string.Format("{0,0:D2}", dd);
            if (type) Program.mainCtrl.h_calibData.day = System.Text.Encoding.ASCII.GetBytes(sdd);
            else Program.mainCtrl.h_calibLog.day = System.Text.Encoding.ASCII.GetBytes(sdd);

            // The serial number is stored as its raw ASCII bytes, so its length in the header
            // follows the length of the string.
            if (type) Program.mainCtrl.h_calibData.serial_num = System.Text.Encoding.ASCII.GetBytes(Program.mainCtrl.serial_number[Program.mainCtrl.current_num]);
            else Program.mainCtrl.h_calibLog.serial_num = System.Text.Encoding.ASCII.GetBytes(Program.mainCtrl.serial_number[Program.mainCtrl.current_num]);


            // P1 bank byte: 0xff when gamma is off and this unit has no initial calibration data,
            // 0x00 when initial data is set, otherwise bankNo_P1. The initial-data case wins even
            // when swGamma is on.
            if ((!Program.mainCtrl.swGamma) && (!Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num]))
            {
                if (type) Program.mainCtrl.h_calibData.p1_bank[0] = (byte)0xff;
                else Program.mainCtrl.h_calibLog.p1_bank[0] = (byte)0xff;
            }
            else
            {
                if (Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num])
                {
                    if (type) Program.mainCtrl.h_calibData.p1_bank[0] = 0x00;
                    else Program.mainCtrl.h_calibLog.p1_bank[0] = 0x00;
                }
                else
                {
                    byte bankNo_P1 = Program.mainCtrl.bankNo_P1;
                    if (type) Program.mainCtrl.h_calibData.p1_bank[0] = bankNo_P1;
                    else Program.mainCtrl.h_calibLog.p1_bank[0] = bankNo_P1;
                }
            }


            // The M2 bank byte follows the same three-way rule as P1, with swColor in place of
            // swGamma.
            if ((!Program.mainCtrl.swColor) && (!Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num]))
            {
                if (type) Program.mainCtrl.h_calibData.m2_bank[0] = 0xff;
                else Program.mainCtrl.h_calibLog.m2_bank[0] = 0xff;
            }
            else
            {
                if (Program.mainCtrl.onInitCalibData[Program.mainCtrl.current_num])
                {
                    if (type) Program.mainCtrl.h_calibData.m2_bank[0] = 0x00;
                    else Program.mainCtrl.h_calibLog.m2_bank[0] = 0x00;
                }
                else
                {
                    byte bankNo_M2 = Program.mainCtrl.bankNo_M2;
                    if (type)
                    {
                        // For ZEUS_Z1, only the data header uses this special form: m2_bank is set
                        // to 0x80, and the banks in use are listed as bits in m2_bank_flag
                        // instead. The log header always gets plain bankNo_M2.
                        if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1)
                        {
                            Program.mainCtrl.h_calibData.m2_bank[0] = 0x80;
                            int m2_bit = 0x00;
                            // Each bank number n greater than zero in the four result slots sets
                            // bit n-1, and zero entries are skipped. Results {1, 3, 0, 0} set bits
                            // 0 and 2, giving m2_bit = 0x05.
                            for (int i=0; i<4; i++)
                            {
                                if (Program.mainCtrl.bankNo_M2_result[i] > 0)
                                {
                                    m2_bit = m2_bit | ((int)0x01 << (Program.mainCtrl.bankNo_M2_result[i] - 1));
                                }
                            }
                            // The bit mask is stored as four bytes, most significant byte first.
                            // In the 0x05 example, m2_bank_flag becomes 00 00 00 05.
                            Program.mainCtrl.h_calibData.m2_bank_flag[0] = (byte)((m2_bit & 0xff000000) >> 24);
                            Program.mainCtrl.h_calibData.m2_bank_flag[1] = (byte)((m2_bit & 0x00ff0000) >> 16);
                            Program.mainCtrl.h_calibData.m2_bank_flag[2] = (byte)((m2_bit & 0x0000ff00) >> 8);
                            Program.mainCtrl.h_calibData.m2_bank_flag[3] = (byte)(m2_bit & 0x000000ff);
                        }
                        else
                        {
                            Program.mainCtrl.h_calibData.m2_bank[0] = bankNo_M2;
                        }
                    }
                    else
                    {
                        Program.mainCtrl.h_calibLog.m2_bank[0] = bankNo_M2;
                    }
                }
            }

            // The gamma step and color level go into the log header only; the data header never
            // carries them.
            if (!type)
            {
                Program.mainCtrl.h_calibLog.gamma_step[0] = Program.mainCtrl.gammaCalibType;
                Program.mainCtrl.h_calibLog.color_level[0] = Program.mainCtrl.COLOR_MEASUREVAL;
            }
        }

        /// <summary>
        /// Writes one calibration run twice. The .clog log goes to the application-data folder plus
        /// str_logPath, and the .cbd data backup goes to backup_path. Both file names start with
        /// the current unit's serial number and picture mode, so that part matches between the two
        /// files.
        /// </summary>
        private void saveCalibFile()
        {
            // The log folder path is built from the per-user application-data folder, with the
            // resource str_logPath appended to it.
            string save_path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            save_path += AppCtrl.Properties.Resources.str_logPath;
            // Nothing else makes the log folder; the .clog cannot be created without it.
            System.IO.Directory.CreateDirectory(save_path);
            // The log name is serial_mode_ followed by the year, month, day, hour and minute run
            // together (yyyyMMddHHmm). D2 only sets a minimum width, so the four-digit year is
            // written in full.
            save_path += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            save_path += "_";
            save_path += Program.mainCtrl.osdName.pictureMode;
            save_path += "_";
            save_path += string.Format("{0,0:D2}{1,0:D2}{2,0:D2}{3,0:D2}{4,0:D2}",
                                                                  System.DateTime.Now.Year,
                                                                  System.DateTime.Now.Month,
                                                                  System.DateTime.Now.Day,
                                                                  System.DateTime.Now.Hour,
                                                                  System.DateTime.Now.Minute);
            save_path += ".clog";

            // The backup name has the same fields, but the time stamp is grouped with dashes as
            // yyyy-MMdd-HHmm. It uses the .cbd extension.
            string backup_file = Program.mainCtrl.backup_path + "\\";
            backup_file += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            backup_file += "_";
            backup_file += Program.mainCtrl.osdName.pictureMode;
            backup_file += "_";
            backup_file += string.Format("{0,0:D2}-{1,0:D2}{2,0:D2}-{3,0:D2}{4,0:D2}",
                                                                  System.DateTime.Now.Year,
                                                                  System.DateTime.Now.Month,
                                                                  System.DateTime.Now.Day,
                                                                  System.DateTime.Now.Hour,
                                                                  System.DateTime.Now.Minute);

            backup_file += ".cbd";

            // These two register calls run before either header is filled in.
            Program.mainCtrl.setRegP1BankNo();
            Program.mainCtrl.setRegM2BankNo();

            // Both headers are filled in before either is converted to bytes. changeHeaderToBytes
            // reads the header fields at the moment it is called, so converting earlier would
            // write stale values.
            setHeaderParam(false);
            setHeaderParam(true);

            Program.mainCtrl.changeHeaderToBytes(Program.mainCtrl.h_calibLog, ref Program.mainCtrl.h_CalibrationLog);
            Program.mainCtrl.changeHeaderToBytes(Program.mainCtrl.h_calibData, ref Program.mainCtrl.h_CalibrationData);

            // The log and the data backup are written separately, one after the other.
            Program.mainCtrl.saveCalibLog(save_path,
                                          Program.mainCtrl.h_CalibrationLog);

            Program.mainCtrl.saveCalibData(backup_file,
                                           Program.mainCtrl.h_CalibrationData);
        }

        /// <summary>
        /// Writes only a data backup for the initial calibration, using "Init" where the picture
        /// mode would be and the same dashed time stamp. No log file and no register calls are
        /// involved.
        /// </summary>
        private void saveInitCalibFile()
        {
            string backup_file = Program.mainCtrl.backup_path + "\\";
            backup_file += Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            backup_file += "_";
            backup_file += "Init";
            backup_file += "_";
            backup_file += string.Format("{0,0:D2}-{1,0:D2}{2,0:D2}-{3,0:D2}{4,0:D2}",
                                                                  System.DateTime.Now.Year,
                                                                  System.DateTime.Now.Month,
                                                                  System.DateTime.Now.Day,
                                                                  System.DateTime.Now.Hour,
                                                                  System.DateTime.Now.Minute);

            backup_file += ".cbd";

            // Only the data header is filled in and converted. For a unit marked with initial
            // calibration data, setHeaderParam writes 0x00 as its bank bytes.
            setHeaderParam(true);

            Program.mainCtrl.changeHeaderToBytes(Program.mainCtrl.h_calibData, ref Program.mainCtrl.h_CalibrationData);

            Program.mainCtrl.saveInitCalibData(backup_file, Program.mainCtrl.h_CalibrationData);
        }


        /// <summary>
        /// color条件一致結果
        /// </summary>
        private void showColorResult()
        {
            // Fills the chromaticity and relative-luminance labels for the red, green, blue, cyan,
            // magenta, yellow and white patches.
            double aim_x, aim_y, aim_Y;
            // Column 14 of log_after is the white reference. Its second row is the divisor for
            // every relative luminance value below.
            double target_X = Program.mainCtrl.log_after[0, 14];    //White X
            double target_Y = Program.mainCtrl.log_after[1, 14];    //White Y
            double target_Z = Program.mainCtrl.log_after[2, 14];    //White Z

            for (int i = 0; i < 7; i++)
            {
                // Patches 0 to 5 use their own column of log_after. The last patch (i = 6) takes
                // the column-14 values instead of column 6.
                if (7 - 1 != i)
                {
                    aim_x = Program.mainCtrl.log_after[0, i];
                    aim_y = Program.mainCtrl.log_after[1, i];
                    aim_Y = Program.mainCtrl.log_after[2, i];
                }
                else
                {
                    aim_x = target_X;
                    aim_y = target_Y;
                    aim_Y = target_Z;
                }

                double x;
                double y;
                double Y;

                // A zero sum of the three values or a zero white reference would divide by zero.
                // Either case sets all three results to -1, which then shows as "Error". The '&'
                // evaluates both tests.
                if (   (aim_x + aim_y + aim_Y != 0)
                     & (target_Y != 0))
                {
                    // Chromaticity is each value divided by the sum of all three. For values 40,
                    // 20 and 40: x = 40/100 = 0.400 and y = 20/100 = 0.200.
                    x = aim_x / (aim_x + aim_y + aim_Y);
                    y = aim_y / (aim_x + aim_y + aim_Y);
                    Y = (double)aim_y;
                }
                else
                {
                    x = -1;
                    y = -1;
                    Y = -1;
                }

                // Each case is the same except for which labels it fills. x == -1 is the only test
                // used to pick between numbers and "Error".
                switch (i)
                {
                case 0:
                    if (x != -1)
                    {
                        red_x.Text = string.Format("{0,0:F3}", x);
                        red_y.Text = string.Format("{0,0:F3}", y);
                        // Relative luminance is the patch's second value divided by the white
                        // reference's. 20 against a reference of 100 shows as 0.200, and the white
                        // patch itself always shows 1.000.
                        red_lv.Text = string.Format("{0,0:F3}", (double)aim_y / (double)target_Y);
                    }
                    else
                    {
                        red_x.Text = string.Format("Error");
                        red_y.Text = string.Format("Error");
                        red_lv.Text = string.Format("Error");
                    }

                    break;
                case 1:
                    if (x != -1)
                    {
                        green_x.Text = string.Format("{0,0:F3}", x);
                        green_y.Text = string.Format("{0,0:F3}", y);
                        green_lv.Text = string.Format("{0,0:F3}", (double)aim_y / (double)target_Y);
                    }
                    else
                    {
                        green_x.Text = string.Format("Error");
                        green_y.Text = string.Format("Error");
                        green_lv.Text = string.Format("Error");
                    }

                    break;
                case 2:
                    if (x != -1)
                    {
                        blue_x.Text = string.Format("{0,0:F3}", x);
                        blue_y.Text = string.Format("{0,0:F3}", y);
                        blue_lv.Text = string.Format("{0,0:F3}", (double)aim_y / (double)target_Y);
                    }
                    else
                    {
                        blue_x.Text = string.Format("Error");
                        blue_y.Text = string.Format("Error");
                        blue_lv.Text = string.Format("Error");
                    }

                    break;
                case 3:
                    if (x != -1)
                    {
                        cyan_x.Text = string.Format("{0,0:F3}", x);
                        cyan_y.Text = string.Format("{0,0:F3}", y);
                        cyan_lv.Text = string.Format("{0,0:F3}", (double)aim_y / (double)target_Y);
                    }
                    else
                    {
                        cyan_x.Text = string.Format("Error");
                        cyan_y.Text = string.Format("Error");
                        cyan_lv.Text = string.Format("Error");
                    }

                    break;
                case 4:
                    if (x != -1)
                    {
                        magenta_x.Text = string.Format("{0,0:F3}", x);
                        magenta_y.Text = string.Format("{0,0:F3}", y);
                        magenta_lv.Text = string.Format("{0,0:F3}", (double)aim_y / (double)target_Y);
                    }
                    else
                    {
                        magenta_x.Text = string.Format("Error");
                        magenta_y.Text = string.Format("Error");
                        magenta_lv.Text = string.Format("Error");
                    }

                    break;
                case 5:
                    if (x != -1)
                    {
                        yellow_x.Text = string.Format("{0,0:F3}", x);
                        yellow_y.Text = string.Format("{0,0:F3}", y);
                        yellow_lv.Text = string.Format("{0,0:F3}", (double)aim_y / (double)target_Y);
                    }
                    else
                    {
                        yellow_x.Text = string.Format("Error");
                        yellow_y.Text = string.Format("Error");
                        yellow_lv.Text = string.Format("Error");
                    }

                    break;
                case 6:
                    if (x != -1)
                    {
                        white_x.Text = string.Format("{0,0:F3}", x);
                        white_y.Text = string.Format("{0,0:F3}", y);
                        white_lv.Text = string.Format("{0,0:F3}", (double)aim_y / (double)target_Y);
                    }
                    else
                    {
                        white_x.Text = string.Format("Error");
                        white_y.Text = string.Format("Error");
                        white_lv.Text = string.Format("Error");
                    }

                    break;
                default:
                    break;
                }
            }
        }

        /// <summary>
        /// colorTemp結果
        /// </summary>
        private void showColorTempResult()
        {
            // Fills the color temperature and delta-uv labels for white (column 14) and gray
            // (column 10), computing each with calcColotTemp.
            double aim_x, aim_y, aim_Y;
            double target_X, target_Y, target_Z;
            double delta_uv, gray_delta_uv;
            double colorTemp, gray_colorTemp;
            int retVal, gray_retVal;

            target_X = Program.mainCtrl.log_after[0, 14]; //White X
            target_Y = Program.mainCtrl.log_after[1, 14]; //White Y
            target_Z = Program.mainCtrl.log_after[2, 14]; //White Z

            aim_x = Program.mainCtrl.log_after[0, 10];  //Gray X
            aim_y = Program.mainCtrl.log_after[1, 10];  //Gray Y
            aim_Y = Program.mainCtrl.log_after[2, 10];  //Gray Z

            // A return value of 1 is the only result treated as success here. Any other value
            // shows "Error" in both labels for that patch.
            retVal = Program.mainCtrl.calcColotTemp(target_X, target_Y, target_Z, out colorTemp, out delta_uv);
            gray_retVal = Program.mainCtrl.calcColotTemp(aim_x, aim_y, aim_Y, out gray_colorTemp, out gray_delta_uv);

            if (retVal == 1)
            {
                // The temperature is truncated to an int and padded to at least four digits:
                // 6504.7 shows as 6504, and 950 shows as 0950. Delta-uv is shown to three
                // decimals.
                white_ct.Text = string.Format("{0, 0:D4}", (int)colorTemp);
                white_delta.Text = string.Format("{0, 0:F3}", delta_uv);
            }
            else
            {
                white_ct.Text = string.Format("Error");
                white_delta.Text = string.Format("Error");
            }

            if (gray_retVal == 1)
            {
                gray_ct.Text = string.Format("{0, 0:D4}", (int)gray_colorTemp);
                gray_delta.Text = string.Format("{0, 0:F3}", gray_delta_uv);
            }
            else
            {
                gray_ct.Text = string.Format("Error");
                gray_delta.Text = string.Format("Error");
            }
        }
        
        /// <summary>
        /// 結果情報
        /// </summary>
        private void showInfoResult()
        {
            // Shows the picture-mode name and a display name for the sensor type.
            pm_label.Text = Program.mainCtrl.osdName.pictureMode;
            // センサー
            switch (Program.mainCtrl.sensor_type)
            {
            // Both NOT_SENSOR and any type not listed below show "-".
            case AppControl.SensorType.NOT_SENSOR:
                sensor_label.Text = "-";
                break;
            case AppControl.SensorType.SPYDER3:
                sensor_label.Text = "Spyder3";
                break;
            case AppControl.SensorType.SPYDER4:
                sensor_label.Text = "Spyder4";
                break;
            case AppControl.SensorType.COLORMUNKI:
                sensor_label.Text = "ColorMunki";
                break;
            case AppControl.SensorType.I1PRO:
                sensor_label.Text = "i1 Pro2";
                break;
            case AppControl.SensorType.CL200:
                sensor_label.Text = "CL200";
                break;
            case AppControl.SensorType.CS1000:
                sensor_label.Text = "CS1000";
                break;
            case AppControl.SensorType.CS2000:
                sensor_label.Text = "CS2000";
                break;
            case AppControl.SensorType.SPYDER5:
                sensor_label.Text = "Spyder5";
                break;
            case AppControl.SensorType.SPYDERX:
                sensor_label.Text = "SpyderX";
                break;
            case AppControl.SensorType.SPYDERX2:
                sensor_label.Text = "SpyderX2";
                break;
            default:
                sensor_label.Text = "-";
                break;
            }
        }

        /// <summary>
        /// グラフ出力
        /// </summary>
        private void showGraphResult()
        {
            // 描画する
            colorBox.Invalidate();
        }
    }
}
