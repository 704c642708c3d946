/*
 * Adds device routines to AppControl: two pairs that snapshot and restore M2 bank data, and
 * several that query or change projector parameters by sending a command and retrying. The bank
 * routines step the LD current through four fixed values. At each value they read the bank number
 * and copy 256 bytes between that bank and its slot in spi_m2data_before, and
 * spi_m2data_reset_flag lets a restore run only after a backup. The command routines share one
 * pattern: start timeout_timer, send, poll until rcv_flag is cleared, turn rcv_status into
 * error_code, then retry, reconnect or set process_type and return. c01_50_dat and c01_50_valid
 * carry a saved category 0x050 value from setCmsM2calcType to resetCmsM2calcType.
 */
using System;
using System.Threading;
using System.Timers;
using System.Net.Sockets;
using System.Text;
using System.IO.Compression;
using Network_Library;
using Sensor_Library;
using AppSetingInfoFile;


namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// M2のバンクバックアップ処理(ZEUS用)
        /// </summary>
        public void backupM2BankZeus()
        {
            // Backs up four banks in a fixed order of LD currents: 1.5, 2.0, 1.2 and 0.9. Each
            // step sets adjParam.ldCurrent first and only then reads the bank number, so each bank
            // read is paired with the current set just before it. The bytes go to slot (bank - 1)
            // * 256, so bank numbers are treated as 1-based; bank 3, for example, fills indices
            // 512 to 767.
            int ld_current = 0;
            int temp = 0;
            // The converted integer, not the double, is stored in adjParam.ldCurrent.
            Program.mainCtrl.convertLDCurrentValue(1.5, out ld_current);
            Program.mainCtrl.adjParam.ldCurrent = ld_current;
            temp = Program.mainCtrl.getM2BankNo_ZEUS();
            byte[] data;
            Program.mainCtrl.getM2data_ZEUS(temp, out data);
            // A null read leaves that bank's slot holding whatever it held before. A non-null
            // array must hold at least 256 bytes, or the copy throws IndexOutOfRangeException.
            if (data != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i] = data[i];
                }
            }
            // GSTEP_ORIGIN is the pause between one current step and the next.
            Thread.Sleep(GSTEP_ORIGIN);

            // Second step at 2.0. It reuses data and temp, so a null result here does not fall
            // back to the previous bank's bytes.
            Program.mainCtrl.convertLDCurrentValue(2.0, out ld_current);
            Program.mainCtrl.adjParam.ldCurrent = ld_current;
            temp = Program.mainCtrl.getM2BankNo_ZEUS();
            Program.mainCtrl.getM2data_ZEUS(temp, out data);
            if (data != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i] = data[i];
                }
            }
            Thread.Sleep(GSTEP_ORIGIN);

            // Third step at 1.2.
            Program.mainCtrl.convertLDCurrentValue(1.2, out ld_current);
            Program.mainCtrl.adjParam.ldCurrent = ld_current;
            temp = Program.mainCtrl.getM2BankNo_ZEUS();
            Program.mainCtrl.getM2data_ZEUS(temp, out data);
            if (data != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i] = data[i];
                }
            }
            Thread.Sleep(GSTEP_ORIGIN);

            // Fourth step at 0.9.
            Program.mainCtrl.convertLDCurrentValue(0.9, out ld_current);
            Program.mainCtrl.adjParam.ldCurrent = ld_current;
            temp = Program.mainCtrl.getM2BankNo_ZEUS();
            Program.mainCtrl.getM2data_ZEUS(temp, out data);
            if (data != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i] = data[i];
                }
            }
            Thread.Sleep(GSTEP_ORIGIN);

            // The flag is set even when some reads returned null. It is the only thing
            // resetM2BankZeus checks before writing the slots back.
            Program.mainCtrl.spi_m2data_reset_flag = true;
        }

        /// <summary>
        /// M2のバンクバックアップ処理(LEO3用)
        /// </summary>
        public void backupM2BankLeo3()
        {
            // Same procedure as the ZEUS backup, using the LEO3 getters and the currents 2.5, 2.0,
            // 1.5 and 1.0. Both variants write into the same spi_m2data_before array with the same
            // (bank - 1) * 256 layout, so a LEO3 backup overwrites any ZEUS slots that share a
            // bank number.
            int ld_current = 0;
            int temp = 0;
            // Setting the current before getM2BankNo_LEO3 keeps the bank number matched to this
            // step's current.
            Program.mainCtrl.convertLDCurrentValue(2.5, out ld_current);
            Program.mainCtrl.adjParam.ldCurrent = ld_current;
            temp = Program.mainCtrl.getM2BankNo_LEO3();
            byte[] data;
            Program.mainCtrl.getM2data_LEO3(temp, out data);
            if (data != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    // Copies exactly 256 bytes; bytes past index 255 in data are ignored.
                    Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i] = data[i];
                }
            }
            Thread.Sleep(GSTEP_ORIGIN);

            // Second LEO3 step at 2.0.
            Program.mainCtrl.convertLDCurrentValue(2.0, out ld_current);
            Program.mainCtrl.adjParam.ldCurrent = ld_current;
            temp = Program.mainCtrl.getM2BankNo_LEO3();
            Program.mainCtrl.getM2data_LEO3(temp, out data);
            if (data != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i] = data[i];
                }
            }
            Thread.Sleep(GSTEP_ORIGIN);

            // Third LEO3 step at 1.5.
            Program.mainCtrl.convertLDCurrentValue(1.5, out ld_current);
            Program.mainCtrl.adjParam.ldCurrent = ld_current;
            temp = Program.mainCtrl.getM2BankNo_LEO3();
            Program.mainCtrl.getM2data_LEO3(temp, out data);
            if (data != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i] = data[i];
                }
            }
            Thread.Sleep(GSTEP_ORIGIN);

            // Fourth LEO3 step at 1.0. The cast only makes the double literal explicit and has no
            // effect on the value.
            Program.mainCtrl.convertLDCurrentValue((double)1.0, out ld_current);
            Program.mainCtrl.adjParam.ldCurrent = ld_current;
            temp = Program.mainCtrl.getM2BankNo_LEO3();
            Program.mainCtrl.getM2data_LEO3(temp, out data);
            if (data != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i] = data[i];
                }
            }
            Thread.Sleep(GSTEP_ORIGIN);

            // Marks the snapshot as ready for resetM2BankLeo3, which checks the same shared flag.
            Program.mainCtrl.spi_m2data_reset_flag = true;
        }

        /// <summary>
        /// M2をバックアップしといた状態に戻す(ZEUS用)
        /// </summary>
        public void resetM2BankZeus()
        {
            // Runs only after a backup has set the flag. The flag is cleared at the end, so a
            // second call without a new backup does nothing.
            if (Program.mainCtrl.spi_m2data_reset_flag)
            {
                int ld_current = 0;
                int temp = 0;
                // One 256-byte buffer is refilled and passed to setM2data_ZEUS at each of the four
                // steps.
                byte[] writedata = new byte[256];

                // Uses the same four currents in the same order as backupM2BankZeus. Each bank
                // number is looked up again here, so the slot written back is the one for the bank
                // reported now.
                Program.mainCtrl.convertLDCurrentValue((double)1.5, out ld_current);
                Program.mainCtrl.adjParam.ldCurrent = ld_current;
                temp = Program.mainCtrl.getM2BankNo_ZEUS();
                //取ってくる
                for (int i = 0; i < 256; i++)
                {
                    // Reads slot (bank - 1) * 256; for bank 2, that is indices 256 to 511 of the
                    // snapshot.
                    writedata[i] = Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i];
                }
                // Writes the saved bytes back to the bank just looked up, then waits GSTEP_ORIGIN
                // before the next step.
                Program.mainCtrl.setM2data_ZEUS(temp, writedata);
                Thread.Sleep(GSTEP_ORIGIN);

                // Second restore step at 2.0.
                Program.mainCtrl.convertLDCurrentValue((double)2.0, out ld_current);
                Program.mainCtrl.adjParam.ldCurrent = ld_current;
                temp = Program.mainCtrl.getM2BankNo_ZEUS();
                //取ってくる
                for (int i = 0; i < 256; i++)
                {
                    writedata[i] = Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i];
                }
                Program.mainCtrl.setM2data_ZEUS(temp, writedata);
                Thread.Sleep(GSTEP_ORIGIN);

                // Third restore step at 1.2.
                Program.mainCtrl.convertLDCurrentValue((double)1.2, out ld_current);
                Program.mainCtrl.adjParam.ldCurrent = ld_current;
                temp = Program.mainCtrl.getM2BankNo_ZEUS();
                //取ってくる
                for (int i = 0; i < 256; i++)
                {
                    writedata[i] = Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i];
                }
                Program.mainCtrl.setM2data_ZEUS(temp, writedata);
                Thread.Sleep(GSTEP_ORIGIN);

                // Fourth restore step at 0.9.
                Program.mainCtrl.convertLDCurrentValue((double)0.9, out ld_current);
                Program.mainCtrl.adjParam.ldCurrent = ld_current;
                temp = Program.mainCtrl.getM2BankNo_ZEUS();
                //取ってくる
                for (int i = 0; i < 256; i++)
                {
                    writedata[i] = Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i];
                }
                Program.mainCtrl.setM2data_ZEUS(temp, writedata);
                Thread.Sleep(GSTEP_ORIGIN);

                // reloadCMSData runs once, after all four banks have been written. The flag is
                // then cleared so the snapshot is not applied twice.
                Program.mainCtrl.reloadCMSData();
                Program.mainCtrl.spi_m2data_reset_flag = false;
            }
        }

        /// <summary>
        /// M2をバックアップしといた状態に戻す(LEO3用)
        /// </summary>
        public void resetM2BankLeo3()
        {
            // LEO3 counterpart of resetM2BankZeus. It is gated by the same flag and walks the
            // currents 2.5, 2.0, 1.5 and 1.0 in the order the LEO3 backup used.
            if (Program.mainCtrl.spi_m2data_reset_flag)
            {
                int ld_current = 0;
                int temp = 0;
                byte[] writedata = new byte[256];

                // Sets the current before asking for the bank number, the same order the backup
                // used.
                Program.mainCtrl.convertLDCurrentValue((double)2.5, out ld_current);
                Program.mainCtrl.adjParam.ldCurrent = ld_current;
                temp = Program.mainCtrl.getM2BankNo_LEO3();
                //取ってくる
                for (int i = 0; i < 256; i++)
                {
                    writedata[i] = Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i];
                }
                // Writes back the 256 bytes taken from this bank's slot.
                Program.mainCtrl.setM2data_LEO3(temp, writedata);
                Thread.Sleep(GSTEP_ORIGIN);

                // Second LEO3 restore step at 2.0.
                Program.mainCtrl.convertLDCurrentValue((double)2.0, out ld_current);
                Program.mainCtrl.adjParam.ldCurrent = ld_current;
                temp = Program.mainCtrl.getM2BankNo_LEO3();
                //取ってくる
                for (int i = 0; i < 256; i++)
                {
                    writedata[i] = Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i];
                }
                Program.mainCtrl.setM2data_LEO3(temp, writedata);
                Thread.Sleep(GSTEP_ORIGIN);

                // Third LEO3 restore step at 1.5.
                Program.mainCtrl.convertLDCurrentValue((double)1.5, out ld_current);
                Program.mainCtrl.adjParam.ldCurrent = ld_current;
                temp = Program.mainCtrl.getM2BankNo_LEO3();
                //取ってくる
                for (int i = 0; i < 256; i++)
                {
                    writedata[i] = Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i];
                }
                Program.mainCtrl.setM2data_LEO3(temp, writedata);
                Thread.Sleep(GSTEP_ORIGIN);
                
                // Fourth LEO3 restore step at 1.0.
                Program.mainCtrl.convertLDCurrentValue((double)1.0, out ld_current);
                Program.mainCtrl.adjParam.ldCurrent = ld_current;
                temp = Program.mainCtrl.getM2BankNo_LEO3();
                //取ってくる
                for (int i = 0; i < 256; i++)
                {
                    writedata[i] = Program.mainCtrl.spi_m2data_before[(256 * (temp - 1)) + i];
                }
                Program.mainCtrl.setM2data_LEO3(temp, writedata);
                Thread.Sleep(GSTEP_ORIGIN);

                // Reloads CMS data once after all writes, then clears the flag.
                Program.mainCtrl.reloadCMSData();
                Program.mainCtrl.spi_m2data_reset_flag = false;
            }
        }


        /// <summary>
        /// [LOW LATENCY]の設定状況を取得<br>
        /// PictureModeが指定のモードでなければ、PictureModeの切り替えとCEDIAに戻す処理を行う。
        /// </summary>
        public void getLowLatencyStatus()
        {
            // Discards any previous result. If every attempt below fails, adjParam.lowLatency
            // stays null rather than holding a stale value.
            if (adjParam.lowLatency != null)
            {
                adjParam.lowLatency = null;
            }
            bool ret;
            string strSet;
            if (adjParam.lowLatency != null)
            {
                strSet = Encoding.ASCII.GetString(adjParam.lowLatency);
            }
            else
            {
                strSet = "";
            }
            string strGet;
            // The picture mode is compared as an ASCII string, with an empty string standing in
            // when it is null.
            if (adjParam.pictureMode != null)
            {
                strGet = Encoding.ASCII.GetString(adjParam.pictureMode);
            }
            else
            {
                strGet = "";
            }
            // The query is skipped only when both of these hold: the projector is a ZH, ZM, ZL or
            // ZP, and the picture mode equals param15. Any other type, or one of those four in
            // another mode, switches to CEDIA and queries.
            if (!((Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM || Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP) && strGet == Encoding.ASCII.GetString(param15)))
            {
                // モードをPM設定可能なものに変更

                setToCEDIA();

                // -1 matches no case below, so if nothing updates rcv_status the attempt is
                // treated as NOT_RESPONSE.
                rcv_status = -1;
                // Up to TRIALNUM attempts. Success sets i to TRIALNUM to end the loop, and the
                // empty GET_ERRORCODE and TIMEOUT branches simply move on to the next attempt.
                for (int i = 0; i < TRIALNUM; i++)
                {
                    // The timer is started before the command is sent. It is stopped only if it is
                    // still enabled when the wait ends.
                    timeout_timer.Start();
                    Thread.Sleep(100);
                    // getLL returns false when the LAN control is not in CEDIA mode. That becomes
                    // NOT_SETCOMMAND, which sets ProcessType.TOP and returns.
                    ret = getLL();
                    if (ret)
                    {
                        // Polls every SN_NUM milliseconds until rcv_flag is cleared. This loop has
                        // no exit of its own other than that flag.
                        while (true)
                        {
                            Thread.Sleep(SN_NUM);
                            if (!rcv_flag)
                            {
                                break;
                            }
                        }
                        if (timeout_timer.Enabled)
                        {
                            timeout_timer.Stop();
                        }
                        // rcv_status values: 0 means data arrived, 1 means the device returned an
                        // error code, 2 means timeout, 3 means disconnect, and anything else means
                        // no response.
                        switch (rcv_status)
                        {
                            case 0:
                                // Copies only the first rcvLength bytes into a new array, so
                                // adjParam.lowLatency is a separate array from rcvData.
                                byte[] dat = new byte[rcvLength];
                                for (int index = 0; index < rcvLength; index++)
                                {
                                    dat[index] = rcvData[index];
                                }
                                adjParam.lowLatency = dat;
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
                        if (timeout_timer.Enabled)
                        {
                            timeout_timer.Stop();
                        }
                        error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                    // Success sets process_type to DO. If every attempt ends in GET_ERRORCODE or
                    // TIMEOUT, the loop runs out and process_type is left as it was.
                    if (error_code == ErrorCode.SUCCESS)
                    {
                        i = TRIALNUM;
                        process_type = ProcessType.DO;
                    }
                    else if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                    }
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                    }
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        // On disconnect, tries to reconnect in CEDIA mode up to CONNECT_TRIALNUM
                        // times, waiting WAIT_TIME after each try. If one succeeds, the outer loop
                        // retries the query.
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Cedia);
                            Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }
                        // Every reconnect failed, so the method requests a reboot and gives up on
                        // the query.
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        // With no response, the network is shut down and the method waits before
                        // reconnecting, unlike the disconnect case, which reconnects directly.
                        shutDownNetwork();
                        Thread.Sleep(WAIT_TIME);
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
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
                        // ErrorCode.NULL and any code not handled above end the process with
                        // CLOSE.
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // The command could not be sent in the current mode, so control goes back
                        // to TOP.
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
        /// [LOW LATENCY]の設定状況 を 取得する Projectorに送信 ---> Response回答<br>
        /// </summary>
        private bool getLL()
        {
            // Sends only in CEDIA mode. It builds a read request (b_set false) with command PM,
            // the single parameter LL, no second parameter and a 6-second device timeout.
            bool ret = false;
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                byte[] data = LL;
                byte[] data2 = null;
                ctrlCmd.cmd = PM;
                ctrlCmd.param1 = data;
                ctrlCmd.param2 = data2;
                ctrlCmd.b_set = false;
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);

                // Setting rcv_flag marks a reply as pending. The caller's polling loop runs until
                // the flag is cleared again.
                rcv_flag = true;
                ret = true;
            }
            else
            {
                // Nothing is sent. Clearing rcv_flag and returning false lets the caller report
                // NOT_SETCOMMAND instead of waiting.
                rcv_flag = false;
            }
            return ret;
        }

        #region 「3D_Sync Invertコマンド」 (C01)

        /// <summary>
        /// [3D_Sync Invert]のOn/Offを決定するYコマンド設定
        /// </summary>
        /// <param name="on">on/offのbool値</param>
        /// <param name="toCedia">設定終了後にCEDIAに戻すかどうか</param>
        public void writeTriggerMute(bool on, bool toCedia = true)
        {
            // A read-modify-write of category 0x179 that sets or clears bit 0x0100 and keeps every
            // other bit. The switch to Compatible mode happens first, and early returns leave the
            // mode unchanged; CEDIA is restored only when the method runs to its end with toCedia
            // true.
            setToCompatible();  // モードをY設定可能なものに変更

            //------------
            // 指定したカテゴリの パラメータ値を参照します。
            //------------
            bool ret;
            ushort ref_num = 0x179;
            ushort category0 = ref_num;
            ushort output;
            // Starts at 0 so the value is defined even if the read never sets it.
            ushort output0 = 0;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                // getC01 reads the current value of the category; the retry handling that follows
                // matches getLowLatencyStatus, but reconnects in Compatible mode.
                ret = getC01(category0);
                if (ret)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    switch (rcv_status)
                    {
                        case 0:
                            byte[] buf = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                buf[j] = rcvData[j];
                            }
                            string str1 = Encoding.ASCII.GetString(buf);
                            // The reply is parsed as ASCII hex: "0121" gives 0x0121 (289).
                            bool hex = ushort.TryParse(str1, System.Globalization.NumberStyles.AllowHexSpecifier, null, out output0); //16進数から10進数へ変換
                            if (!hex)
                            {
                                // A reply that does not parse still counts as SUCCESS, so the
                                // write goes ahead using 0 as the base value.
                                output0 = 0; // 10進数に変換できなかったときは0とする
                            }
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
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnects in Compatible mode, the mode this command needs.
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
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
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
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
            // This covers the case where retries ran out, for example on repeated TIMEOUT, or a
            // reconnect succeeded but no later attempt did. The method returns to TOP and writes
            // nothing.
            if (error_code != ErrorCode.SUCCESS)
            {
                process_type = ProcessType.TOP;
                return;
            }
            // Sets bit 8 to turn on, or masks it off with 0xFEFF to turn off. For example, 0x0021
            // becomes 0x0121 when on, and 0x0121 becomes 0x0021 when off.
            if (on)
            {
                output = (ushort)(output0 | 0x0100);
            }
            else
            {
                output = (ushort)(output0 & 0xFEFF);
            }
            // Resets the status so a write attempt that gets no update falls into the NOT_RESPONSE
            // case.
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                // setC01 writes the merged value back to the same category that was read.
                ret = setC01(category0, output);
                if (ret)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    switch (rcv_status)
                    {
                        // A data reply (status 0) to a write is not the expected acknowledgement.
                        // It maps to NULL, which closes the process below.
                        case 0:
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            // Status 1 on a write carries a return code. Only Normal_OK counts as
                            // success; any other code is retried like an error.
                            if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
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
                    // The write could not be sent in the current mode; this branch returns to TOP.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // Unlike the read phase, running out of write retries sets no extra state; the
                // method just continues to the CEDIA switch.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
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
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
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
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }
            // Callers that issue several Compatible-mode commands in a row can pass false to stay
            // in Compatible mode.
            if (toCedia)
            {
                setToCEDIA();
            }
        }
        #endregion
        #region

        /// <summary>
        /// [3D_Sync Invert第2形式]のOn/Offを決定する処理(M2の超解像度を取得する用)
        /// </summary>
        public void setCmsM2calcType()
        {
            //------------
            // Y
            //------------

            //------------
            // 指定したカテゴリの パラメータ値を参照します。
            //------------
            bool ret;
            // Saves the current value of category 0x050 into class fields, then writes 0x0000 to
            // it. It expects Compatible mode already set, as writeCmsM2calcType does before
            // calling it.
            ushort ref_num = 0x050; // 第一章より引用（P299)
            ushort category0 = ref_num;
            // Clears the saved state first, so a failed or unparsable read leaves nothing for
            // resetCmsM2calcType to restore.
            c01_50_dat = 0;
            c01_50_valid = false;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                ret = getC01(category0);
                if (ret)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    switch (rcv_status)
                    {
                        case 0:
                            byte[] buf = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                buf[j] = rcvData[j];
                            }
                            string str1 = Encoding.ASCII.GetString(buf);
                            // Parses the ASCII hex reply straight into the shared field; for
                            // example, "0003" stores 3.
                            bool hex = ushort.TryParse(str1, System.Globalization.NumberStyles.AllowHexSpecifier, null, out c01_50_dat);
                            if (!hex)
                            {
                                c01_50_dat = 0; // 10進数に変換できなかったときは0とする
                            }
                            else
                            {
                                // Valid is set only when the parse succeeded. A failed parse still
                                // counts as SUCCESS for the retry loop.
                                c01_50_valid = true;
                            }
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
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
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
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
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
                    process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    process_type = ProcessType.CLOSE;
                    return;
                }
            }

            // When the value is already 0, or was not read, nothing is written, so
            // resetCmsM2calcType will also skip the restore. If the read retries ran out, valid is
            // false and the method returns here.
            if (c01_50_dat == 0 || !c01_50_valid)
            {
                //CALC_M2はでーた古い
                return;
            }

            // 0x0000 is the value written while the saved value is held in c01_50_dat.
            ushort dat_cmd = 0x0000;
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                ret = setC01(category0, dat_cmd);
                if (ret)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    switch (rcv_status)
                    {
                        case 0:
                            // A data reply to this write maps to NULL, which sets CLOSE below.
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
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
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // If the write retries run out without success, process_type is left unchanged and
                // the saved value stays valid.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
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
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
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

        /// <summary>
        /// [3D_Sync Invert第2形式]のOn/Offを決定する処理(M2の超解像度設定を取得後に戻すように用)
        /// </summary>
        public void resetCmsM2calcType()
        {
            //------------
            // Y
            //------------

            //------------
            // 指定したカテゴリの パラメータ値を参照します。
            //------------
            bool ret;
            // Restores the value saved by setCmsM2calcType to the same category 0x050.
            ushort ref_num = 0x050; // 第一章より引用（P299)
            ushort category0 = ref_num;
            // Nothing to restore: no value was saved, it was 0, or it was already restored.
            if (c01_50_dat == 0 || !c01_50_valid)
            {
                //CALC_M2はでーた古い
                return;
            }
            // Valid is cleared before the write is attempted, so each saved value is written back
            // at most once, whether or not the write succeeds.
            c01_50_valid = false;
            // The previously read value goes back unchanged; a saved 0x0003 is written as 0x0003.
            ushort dat_cmd = c01_50_dat;
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start();
                Thread.Sleep(WAIT_TIME_CMP);
                // Sends the write; the retry handling below is the same as for the zero write in
                // setCmsM2calcType.
                ret = setC01(category0, dat_cmd);
                if (ret)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    switch (rcv_status)
                    {
                        case 0:
                            // A data reply to this write maps to NULL and closes the process.
                            error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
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
                    error_code = ErrorCode.NOT_SETCOMMAND;
                }
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else if (error_code == ErrorCode.GET_ERRORCODE)
                {
                }
                else if (error_code == ErrorCode.TIMEOUT)
                {
                }
                else if (error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnects in Compatible mode before the next restore attempt.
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
                        return;
                    }
                }
                else if (error_code == ErrorCode.NOT_RESPONSE)
                {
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

        /// <summary>
        /// [3D_Sync Invert第2形式]の変更を実施し、終了後に入力前の状態に戻す処理(M2の超解像度計算用)
        /// </summary>
        /// <param name="on">on/offのbool値</param>
        /// <param name="toCedia">設定終了後にCEDIAに戻すかどうか</param>
        public void writeCmsM2calcType(bool on, bool toCedia = true)
        {
            // Both helpers assume Compatible mode and do not switch modes themselves, so the
            // switch has to happen first.
            setToCompatible();  // モードをY設定可能なものに変更

            // Passing true saves the value and zeroes it, and false writes the saved value back,
            // so the calls are meant to come in on/off pairs.
            if (on)
            {
                //onにしてから、値をget、値を保存する
                setCmsM2calcType();
            }
            else
            {
                //保存した値を元に戻す
                resetCmsM2calcType();
            }
            // The helpers return without telling this method whether they failed, so CEDIA is
            // restored here even after a failure that set RE_BOOT or CLOSE.
            if (toCedia)
            {
                setToCEDIA();
            }

        }
        #endregion

    }

}
