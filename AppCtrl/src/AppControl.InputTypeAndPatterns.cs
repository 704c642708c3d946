/*
 * Reads the projector's input signal type, reads gamma calibration bytes, shows or hides the
 * internal test pattern, switches a copy setting and re-reads picture adjustment parameters over
 * the command link. Most methods follow one sequence. They switch the link with setToCompatible,
 * start timeout_timer, send one command and poll rcv_flag until it clears. Then they turn
 * rcv_status and returnCode into error_code and use that to retry, reconnect or leave. The shared
 * fields process_type, error_code, rcv_status, rcv_data, source_type and onReonInternalPattern
 * carry results between methods. DO in process_type means carry on, and any other value makes
 * callers stop.
 */
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Timers;
using AppSetingInfoFile;
using Network_Library;
using FileIO_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>入力情報を採る(LEO3用)</summary>
        public void getInputType_LEO3()
        {
            /* HOSTモード変更 */
            setToCompatible();
            // Sends the Z05 request, turns the two-character reply into source_type, and sets
            // error_code. On failure it also clears enableInput. Only DO lets the method go on
            // after setToCompatible; any other value ends it before the N_Comp exchange and before
            // any request is sent.
            if (process_type != ProcessType.DO)
            {
                return;
            }

            /* リバースチューニング号機情報送受信 */
            Program.mainCtrl.sendN_Comp();

            /* 入力情報返り値解析 */
            rcv_status = -1;

            // rcv_status was preset to -1 once, before the loop and not per attempt. A value
            // matching none of the four named states falls to the default case and gives
            // NOT_RESPONSE.
            bool result;
            // Up to TRIALNUM attempts. Success forces i to TRIALNUM, and a reply error or timeout
            // breaks out. Most other failures return at once. Only DISCONNECT or NOT_RESPONSE
            // followed by a working reconnect goes round again, and each such round uses up one
            // attempt.
            for (int i = 0; i < TRIALNUM; i++)
            {
                /* タイムアウト */
                timeout_timer.Start();

                /* リクエストコマンドを送信 */
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // Each attempt first waits WAIT_TIME_CMP with the timer already running, then
                // sends. getZ05 returning false skips the reply wait entirely and leads to
                // NOT_SETCOMMAND, which returns with TOP.
                result = getZ05();

                /* 正常にリクエストコマンドを送信できた場合、返答待ち */
                if (result)
                {
                    /* 返答待ち */
                    while (true)
                    {
                        // This loop has no other exit: it checks rcv_flag every SN_NUM
                        // milliseconds and leaves only once the flag reads false. The timeout
                        // timer started above keeps running during this wait.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    /* 返答が帰って来たのでタイムアウトを止める */
                    if (timeout_timer.Enabled)
                    {
                        // Stopped only if still enabled, so a timer that is no longer running is
                        // left alone, and a running one cannot fire after this reply has been
                        // handled.
                        timeout_timer.Stop();
                    }


                    /* 入力情報データを取得し、センサーNo.を登録 */
                    switch (rcv_status)
                    {
                        // Handles a reply that arrived with data. For this read command that
                        // counts as success, whatever code it carries.
                        case (int)ReceiveStatus.STATE_SUCCESS:      //返答あり
                            // Copies exactly rcvLength bytes from rcvData into a fresh array, so
                            // the decode below sees only this reply. For example, a reply holding
                            // the characters '5' and '2' decodes to "52".
                            byte[] tmpAry = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                tmpAry[j] = rcvData[j];
                            }
                            string rcvStr = Encoding.ASCII.GetString(tmpAry, 0, rcvLength);
                            
                            // Cleared before every decode, so it ends up true only when this reply
                            // is 5E, 5F, 65, 66, 67, 68 or 6F. A true left by an earlier read does
                            // not survive a reply with any other code.
                            Program.mainCtrl.cmdfreq_flag = false;
                            // String comparison is exact and case-sensitive, so "5e" or a code
                            // with extra characters does not match "5E" and falls to default.
                            // Empty case labels fall through to the next label that assigns a
                            // value.
                            switch (rcvStr)
                            {
                                // "04", "05", "06" and "08" all share the _2D60Hz assignment
                                // below.
                                case "04":                      //2D60Hz_HDMI

                                case "05":                      //2D60Hz SBS(H)

                                case "06":                      //2D60Hz TAB(V)

                                case "08":                      //2D60Hz SBS(F)

                                    source_type = SourceType._2D60Hz;
                                    break;
                                // "0A" and "0B" share the _2D24Hz assignment.
                                case "0A":                      //2D24Hz

                                case "0B":                      //2D24Hz

                                    source_type = SourceType._2D24Hz;
                                    break;
                                case "10":                      //2D60Hz_HDMI

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "11":                      //2D24Hz

                                    source_type = SourceType._2D24Hz;
                                    break;
                                case "12":                      //2D24Hz

                                    source_type = SourceType._2D24Hz;
                                    break;
                                // "1A" and "1B" give _OTHER. setTestPattern_leo3 treats _OTHER as
                                // a non-3D source, writes 3 to its third register, and picks
                                // pattern 0 or 1 with threeD false.
                                case "1A":

                                case "1B":

                                    source_type = SourceType._OTHER;
                                    break;
                                case "1C":                      //3D24Hz

                                    // flagA decides whether code 1C counts as 3D. With flagA false
                                    // the source becomes _OTHER, so the LEO3 pattern path uses a
                                    // non-3D pattern for it instead of 2 or 3.
                                    if (flagA)
                                    {
                                        source_type = SourceType._3D24Hz;
                                    }
                                    else  //19022081
                                    {
                                        source_type = SourceType._OTHER;
                                    }
                                    break;
                                case "20":                      //2D60Hz_HDSDI

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "21":                      //2D60Hz  NTSC?

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "22":                      //2D60Hz  NTSC? 

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "23":                      //2D60Hz  PAL?

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "24":                      //2D60Hz  PAL? 

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "25":                      //2D60Hz  NTSC?

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "27":                      //2D60Hz fH31kHz

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "28":                      //2D60Hz fH31kHz

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "29":                      //2D60Hz fH33k/34k

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "2A":                      //2D60Hz fH45k/46k

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "2B":                      //2D60Hz fH50k?

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "2C":                      //2D60Hz fH64k?

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "2D":                      //2D60Hz fH767?

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "2E":                      //2D60Hz fH94.5kHz

                                    source_type = SourceType._2D60Hz;
                                    break;
                                // "30", "31" and "32" fall through together to _OTHER.
                                case "30":
                                case "31":
                                case "32":

                                    source_type = SourceType._OTHER;
                                    break;
                                case "33":                      //3D60Hz 入力

                                    // As with 1C, code 33 gives _3D60Hz only when flagA is true
                                    // and _OTHER otherwise. On LEO3 that means pattern base 4 with
                                    // threeD true, against base 0 with threeD false.
                                    if (flagA) 
                                    {
                                        source_type = SourceType._3D60Hz;
                                    }
                                    else  //19033121
                                    {
                                        source_type = SourceType._OTHER;
                                    }
                                    break;
                                // "34", "35", "36", "40", "41" and "42" all fall through to the
                                // single _OTHER assignment below.
                                case "34":
                                case "35":
                                case "36":

                                case "40":
                                case "41":
                                case "42":

                                    source_type = SourceType._OTHER;
                                    break;
                                // "50" and "51" share _2D4K24Hz, while "52" on its own gives
                                // _2D4K60Hz.
                                case "50":                      //2D4K24Hz_HDMI

                                case "51":                      //2D4K24Hz_HDS

                                    source_type = SourceType._2D4K24Hz;
                                    break;
                                case "52":                      //2D4K60Hz_HDMI

                                    source_type = SourceType._2D4K60Hz;
                                    break;
                                case "53":                      //2D4K24Hz 3G-SDI

                                    source_type = SourceType._2D4K24Hz;
                                    break;
                                case "54":                      //2D4K60Hz 3G-SDI

                                    source_type = SourceType._2D4K60Hz;
                                    break;
                                case "55":                      //2D4K24Hz 3G-SDI

                                    source_type = SourceType._2D4K24Hz;
                                    break;
                                case "56":                      //2D4K24Hz 3G-SDI

                                    source_type = SourceType._2D4K24Hz;
                                    break;
                                case "57":                      //2D4K60Hz 3G-SDI

                                    source_type = SourceType._2D4K60Hz;
                                    break;
                                case "58":                      //2D4K24Hz 3G-SDI

                                    source_type = SourceType._2D4K24Hz;
                                    break;
                                case "59":                      //2D4K60Hz 3G-SDI

                                    source_type = SourceType._2D4K60Hz;
                                    break;
                                case "5C":                      //2D24Hz  */PinP

                                    source_type = SourceType._2D24Hz;
                                    break;
                                case "5D":                      //2D60Hz  */PinP

                                    source_type = SourceType._2D60Hz;
                                    break;
                                // One of the seven codes that also set cmdfreq_flag. The flag
                                // stays false for the neighbouring PinP codes 5C, 5D and 60–62.
                                case "5E":                      //2D24Hz  PinP/*
                                    source_type = SourceType._2D24Hz;
                                    Program.mainCtrl.cmdfreq_flag = true;
                                    
                                    break;
                                case "5F":                      //2D60Hz  PinP/*
                                    source_type = SourceType._2D60Hz;
                                    Program.mainCtrl.cmdfreq_flag = true;
                                   
                                    break;
                                case "60":                      //2D24Hz  */PinP

                                    source_type = SourceType._2D24Hz;
                                    break;
                                case "61":                      //2D24Hz  */PinP

                                    source_type = SourceType._2D24Hz;
                                    break;
                                case "62":                      //2D60Hz  */PinP

                                    source_type = SourceType._2D60Hz;
                                    break;
                                case "63":                      //2D24Hz  */PBP 19022081
                                    source_type = SourceType._2D24Hz;
                                    break;
                                case "64":                      //2D60Hz  */PBP 19022081
                                    source_type = SourceType._2D60Hz;
                                    break;
                                // 65 to 68 each set cmdfreq_flag as well as the source type. 67 is
                                // the only code here that gives _2D4K50Hz.
                                case "65":                      //2D4K60Hz  */PBP 19022081
                                    source_type = SourceType._2D4K60Hz;
                                    Program.mainCtrl.cmdfreq_flag = true;
                                    break;
                                case "66":                      //2D4K60Hz  */PinP 19022081

                                    source_type = SourceType._2D4K60Hz;
                                    Program.mainCtrl.cmdfreq_flag = true;
                                    break;
                                case "67":                      //2D4K50Hz */PinP 19022081
                                    source_type = SourceType._2D4K50Hz;
                                    Program.mainCtrl.cmdfreq_flag = true;
                                    break;
                                case "68":                      //2D4K24Hz */PinP 19022081
                                    source_type = SourceType._2D4K24Hz;
                                    Program.mainCtrl.cmdfreq_flag = true;
                                    break;
                                // "69", "6A", "6C" and "70" give _2D8K24Hz, and "6B" and "6D" give
                                // _2D8K60Hz. None of these set cmdfreq_flag.
                                case "69":                      //2D8K24Hz */PinP / UHD4ch同時入力

                                    source_type = SourceType._2D8K24Hz;
                                    break;
                                case "6A":                      //2D8K24Hz */PinP / UHD4ch同時入力

                                    source_type = SourceType._2D8K24Hz;
                                    break;
                                case "6B":                      //2D8K60Hz */PinP / UHD4ch同時入力

                                    source_type = SourceType._2D8K60Hz;
                                    break;
                                case "6C":                      //2D8K24Hz */PinP /UHD4ch同時入力

                                    source_type = SourceType._2D8K24Hz;
                                    break;
                                case "6D":                      //2D8K60Hz */PinP / UHD4ch同時入力

                                    source_type = SourceType._2D8K60Hz;
                                    break;
                                case "6E":                      //2D60Hz  */PinP/4k60p  19022081
                                    source_type = SourceType._2D60Hz;
                                    break;
                                // 6F sets cmdfreq_flag, but 6E, which maps to the same _2D60Hz,
                                // does not.
                                case "6F":                      //2D60Hz  */PinP/4k60p  19022081
                                    source_type = SourceType._2D60Hz;
                                    Program.mainCtrl.cmdfreq_flag = true;
                                    break;
                                case "70":                      //2D8K24Hz */PinP / UHD4ch同時入力

                                    source_type = SourceType._2D8K24Hz;
                                    break;
                                // FE always gives NOSIG, whatever the projector type, unlike FF
                                // below.
                                case "FE":                      //Optional-No signal(2D)  2018/05/24
                                    source_type = SourceType.NOSIG;
                                    break;
                                case "FF":                      //No signal(2D)

                                    // For ZH, ZM, ZL and ZP a no-signal reply is treated as
                                    // _2D60Hz, so the pattern code for those types gets a 2D
                                    // source with threeD true. All other types get NOSIG. These
                                    // are the same four types that setTestPattern sends to
                                    // setTestPattern_leo3.
                                    if (Program.mainCtrl.PJ_Type == ProjectorType.ZH
                                            || Program.mainCtrl.PJ_Type == ProjectorType.ZM
                                            || Program.mainCtrl.PJ_Type == ProjectorType.ZL
                                            || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                                    {
                                        source_type = SourceType._2D60Hz;
                                    }
                                    else
                                    {
                                        source_type = SourceType.NOSIG;
                                    }
                                    break;
                                default:

                                    // Any unlisted code ends here, including an empty reply:
                                    // rcvLength 0 decodes to "", which matches no case and gives
                                    // NOSIG.
                                    source_type = SourceType.NOSIG;
                                    break;

                            }
                            // The decode itself cannot fail, so any reply with data counts as
                            // success, even one that only reached default.
                            error_code = ErrorCode.SUCCESS;
                            break;
                        // Every failure state below clears enableInput. This method never sets it
                        // to true, so it only records that a read failed.
                        case (int)ReceiveStatus.STATE_ERRORCODE:      //受信エラー
                            // The inner switch has only a default, so every returnCode gives
                            // GET_ERRORCODE here. Which code came back makes no difference.
                            switch (returnCode)
                            {
                                default:
                                    enableInput = false;
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:   //タイムアウト
                            enableInput = false;
                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:     //切断
                            enableInput = false;
                            error_code = ErrorCode.DISCONNECT;
                            break;
                        // Any rcv_status other than the four named states counts as no response,
                        // which triggers a shutdown and reconnect below.
                        default:
                            enableInput = false;
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    /* タイムアウトを停止 */
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // Reached when getZ05 reported that nothing was sent. The timer started at the
                    // top of the attempt is stopped first.
                    error_code = ErrorCode.NOT_SETCOMMAND;
                    
                }

                /* 入力情報を取得できた場合 */

                if(error_code == ErrorCode.SUCCESS)
                {
                    // Setting i to TRIALNUM makes the loop condition fail after the i++ that
                    // follows, so the loop ends without a break.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                /* 入力情報の取得を失敗した場合 */
                else
                {
                    /* 返り値エラーの場合、中断 */
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // Break leaves the retry loop without touching process_type. The method
                        // still goes on to setToCEDIA, and the failure shows only in error_code
                        // and enableInput.
                        break;
                    }
                    /* タイムアウト、応答待ち中に切断された場合 */
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        break;
                    }
                    /* 接続断の場合、再接続を実行し、再度同じコマンドを送信 */
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        /* 再接続 */
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            // Tries initNetwork in Compatible mode up to CONNECT_TRIALNUM times,
                            // waiting WAIT_TIME after each try before it checks okNetWork. A
                            // working link sends control back to the outer loop, which resends
                            // Z05. If that was the last attempt, the loop ends with error_code
                            // still DISCONNECT.
                            initNetwork(CmdProc.CommandMode.Compatible);  //ネットワーク初期化（CompatibleでLを送る）
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }

                        /* 再接続に失敗した場合、再起動を促す */
                        if (!okNetWork)
                        {
                            // If every reconnect attempt fails, the method returns without
                            // switching back to Cedia mode. The caller sees RE_BOOT.
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    /* 応答が無い場合、接続断して再接続を実行し、再度同じコマンドを送信 */
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        /* 切断 */
                        shutDownNetwork();

                        // Unlike DISCONNECT, the link is shut down first and WAIT_TIME passes
                        // before any reconnect. The reconnect loop that follows is the same.
                        System.Threading.Thread.Sleep(WAIT_TIME);

                        /* 再接続 */
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);  //ネットワーク初期化（CompatibleでLを送る）
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }

                        /* 再接続に失敗した場合、再起動を促す */
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    /* コマンド送信失敗の場合、直前の処理へ戻る */
                    else if (error_code == ErrorCode.NULL)
                    {
                        // Among the commands shown, error_code NULL comes only from a STATE_SUCCESS
                        // reply in the set commands below. In this method a STATE_SUCCESS reply
                        // gives SUCCESS instead.
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    /* コマンドを送っていない場合（指定外の機種等）、直前の処理へ戻る */
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // getZ05 sent nothing. The method returns TOP before the setToCEDIA step
                        // below is reached.
                        process_type = ProcessType.TOP;
                        return;
                    }
                    /* それ以外の場合、処理を終了 */
                    else
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                }

            }
            /* Cediaモードに戻る */
            setToCEDIA();
            // Only success, a break, or running out of attempts after a good reconnect reach the
            // setToCEDIA call above. Every return inside the loop leaves before it.
            if (process_type != ProcessType.DO)
            {
                return;
            }
        }

        /// <summary>Gamma Calibration用データを採る</summary>
        public void getGammaCalibResult()
        {
            /* HOSTモード変更 */
            setToCompatible();
            // Sends CTM and stores the raw reply bytes in adjParam.gammaCalibResult. Unlike
            // getInputType_LEO3 it makes no N_Comp exchange and never calls setToCEDIA. The same
            // applies when the attempts run out after reconnects: the loop ends and the method
            // returns straight away.
            if (process_type != ProcessType.DO)
            {
                return;
            }

            /* 返り値解析 */
            rcv_status = -1;
            byte[] tmpAry;
            bool result;
            // Same retry scheme as getInputType_LEO3. Only DISCONNECT or NOT_RESPONSE followed by
            // a working reconnect repeats the CTM request.
            for (int i = 0; i < TRIALNUM; i++)
            {
                /* タイムアウト */
                timeout_timer.Start();

                /* リクエストコマンドを送信 */
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                /* リコールコマンドを送信 */
                result = getCTM();
  
                

                /* 正常にリクエストコマンドを送信できた場合、返答待ち */
                if (result)
                {
                    /* 返答待ち */
                    while (true)
                    {
                        // Waits in SN_NUM steps until rcv_flag reads false. This loop has no other
                        // exit.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    /* 返答が帰って来たのでタイムアウトを止める */
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }


                    /* CTランク情報を登録 */
                    switch (rcv_status)
                    {
                        case (int)ReceiveStatus.STATE_SUCCESS:      //返答あり
                            // A new array of exactly rcvLength bytes is stored, so later changes
                            // to rcvData do not alter the stored result. A zero-length reply
                            // stores an empty array and still counts as success.
                            tmpAry = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                tmpAry[j] = rcvData[j];
                            }
                            adjParam.gammaCalibResult = tmpAry;
                            

                            error_code = ErrorCode.SUCCESS;
                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:      //受信エラー
                            // Every returnCode gives GET_ERRORCODE. Unlike the input-type read,
                            // failures here leave enableInput as it was.
                            switch (returnCode)
                            {
                                default:                                            
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:   //タイムアウト

                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:     //切断

                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:

                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }
                    
                }
                else
                {
                    /* タイムアウトを停止 */
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    // getCTM reported nothing sent. After the stop check the method returns TOP.
                    error_code = ErrorCode.NOT_SETCOMMAND;

                }

                /* CTランク情報を取得できた場合 */

                if (error_code == ErrorCode.SUCCESS)
                {
                    // Unlike the other commands, this one returns right after success, so the link
                    // stays in compatible mode and is not switched back to Cedia here.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                    return;
                }
                /* CTランク情報の取得を失敗した場合 */
                else
                {
                    /* 返り値エラーの場合、中断 */
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // On a reply error or timeout the loop breaks and the method ends with no
                        // switch back to Cedia mode.
                        break;
                    }
                    /* タイムアウト、応答待ち中に切断された場合 */
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        break;
                    }
                    /* 接続断の場合、再接続を実行し、再度同じコマンドを送信 */
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        /* 再接続 */
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            // Reconnects in Compatible mode up to CONNECT_TRIALNUM times. On
                            // success the next attempt resends CTM.
                            initNetwork(CmdProc.CommandMode.Compatible);  //ネットワーク初期化（CompatibleでLを送る）
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }

                        /* 再接続に失敗した場合、再起動を促す */
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    /* 応答が無い場合、接続断して再接続を実行し、再度同じコマンドを送信 */
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        /* 切断 */
                        shutDownNetwork();

                        // The link is shut down and allowed WAIT_TIME before reconnecting.
                        System.Threading.Thread.Sleep(WAIT_TIME);

                        /* 再接続 */
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);  //ネットワーク初期化（CompatibleでLを送る）
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }

                        /* 再接続に失敗した場合、再起動を促す */
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    /* コマンド送信失敗の場合、直前の処理へ戻る */
                    else if (error_code == ErrorCode.NULL)
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    /* コマンドを送っていない場合（指定外の機種等）、直前の処理へ戻る */
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // TOP is returned when getCTM sent nothing. The link is left as
                        // setToCompatible set it.
                        process_type = ProcessType.TOP;
                        return;
                    }
                    /* それ以外の場合、処理を終了 */
                    else
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                }
            }
        }

        /// <summary>パターンを表示する</summary>
        public void setTestPattern_common(int param)
        {
            /* HOSTモード変更 */
            setToCompatible();
            // Shows the internal test pattern when param is non-zero and hides it when param is 0,
            // using the UED or UEF command chosen by projector type. The state goes into
            // onReonInternalPattern only after the projector confirms with Normal_OK.
            if (process_type != ProcessType.DO)
            {
                return;
            }

            /* リバースチューニング号機情報送受信 */
            Program.mainCtrl.sendN_Comp();

            rcv_status = -1;

            bool result;
            // Same retry scheme as the read commands. A good reconnect after DISCONNECT or
            // NOT_RESPONSE resends the same pattern command with the same param.
            for (int i = 0; i < TRIALNUM; i++)
            {
                /* タイムアウト */
                timeout_timer.Start();
                
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                // X75 uses setUED and the listed types use setUEF. Through setTestPattern, the
                // ZEUS_Z1, NX and Z types go to other methods, so from there only X75 and the
                // X-series types reach these branches.
                if (Program.mainCtrl.PJ_Type == ProjectorType.X75)
                {
                    result = setUED(param);
                }
                else if (Program.mainCtrl.PJ_Type == ProjectorType.X700
                            || Program.mainCtrl.PJ_Type == ProjectorType.X500
                            || Program.mainCtrl.PJ_Type == ProjectorType.X750
                            || Program.mainCtrl.PJ_Type == ProjectorType.X550
                            || Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
                            || Program.mainCtrl.PJ_Type == ProjectorType.NX9
                            || Program.mainCtrl.PJ_Type == ProjectorType.NX7
                            || Program.mainCtrl.PJ_Type == ProjectorType.NX5
                            || Program.mainCtrl.PJ_Type == ProjectorType.ZH
                            || Program.mainCtrl.PJ_Type == ProjectorType.ZM
                            || Program.mainCtrl.PJ_Type == ProjectorType.ZL
                            || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                {
                    result = setUEF(param);
                }
                else
                {
                    // An unsupported type sends nothing. The timer is stopped in the else branch
                    // below and the method returns TOP.
                    result = false;
                }

                /* 正常にリクエストコマンドを送信できた場合、返答待ち */
                if (result)
                {
                    /* 返答待ち */
                    while (true)
                    {
                        // Polls rcv_flag every SN_NUM milliseconds until it reads false.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    /* 返答が帰って来たのでタイムアウトを止める */
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }


                    switch (rcv_status)
                    {
                        case (int)ReceiveStatus.STATE_SUCCESS:      //返答あり


                            // For this set command a STATE_SUCCESS reply is not taken as success;
                            // success comes from STATE_ERRORCODE carrying Normal_OK. STATE_SUCCESS
                            // maps to NULL, which ends the process with CLOSE.
                            error_code = ErrorCode.NULL;

                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:      //受信エラー
                            switch (returnCode)
                            {
                                // The flag follows param only when the projector confirms. For
                                // example, param 3 sets onReonInternalPattern true and param 0
                                // sets it false, and both count as success.
                                case CmdProc.ErrorParam.Normal_OK:
                                    if (param != 0)
                                    {
                                        onReonInternalPattern = true;
                                        error_code = ErrorCode.SUCCESS;
                                    }
                                    else
                                    {
                                        onReonInternalPattern = false;
                                        error_code = ErrorCode.SUCCESS;
                                    }
                                    break;
                                // Any other return code is a reply error, and
                                // onReonInternalPattern is left unchanged.
                                default:
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:   //タイムアウト

                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:     //切断

                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:

                            // An unknown receive state leads to shutdown and reconnect, then the
                            // command is sent again.
                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }

                }
                else
                {
                    /* タイムアウトを停止 */
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;

                }


                if (error_code == ErrorCode.SUCCESS)
                {
                    // Ends the loop through the loop condition, and the method then goes on to
                    // setToCEDIA.
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else
                {
                    /* 返り値エラーの場合、中断 */
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // A reply error or timeout leaves the loop with process_type unchanged and
                        // still passes through setToCEDIA.
                        break;
                    }
                    /* タイムアウト、応答待ち中に切断された場合 */
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        break;
                    }
                    /* 接続断の場合、再接続を実行し、再度同じコマンドを送信 */
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        /* 再接続 */
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            // Up to CONNECT_TRIALNUM reconnects in Compatible mode. If all fail,
                            // the method returns RE_BOOT.
                            initNetwork(CmdProc.CommandMode.Compatible);  //ネットワーク初期化（CompatibleでLを送る）
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }

                        /* 再接続に失敗した場合、再起動を促す */
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    /* 応答が無い場合、接続断して再接続を実行し、再度同じコマンドを送信 */
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        /* 切断 */
                        shutDownNetwork();

                        // Shuts the link and waits WAIT_TIME before reconnecting.
                        System.Threading.Thread.Sleep(WAIT_TIME);

                        /* 再接続 */
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);  //ネットワーク初期化（CompatibleでLを送る）
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }

                        /* 再接続に失敗した場合、再起動を促す */
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    /* コマンド送信失敗の場合、直前の処理へ戻る */
                    else if (error_code == ErrorCode.NULL)
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    /* コマンドを送っていない場合（指定外の機種等）、直前の処理へ戻る */
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // Reached for projector types with no pattern command. The method returns
                        // TOP before setToCEDIA.
                        process_type = ProcessType.TOP;
                        return;
                    }
                    /* それ以外の場合、処理を終了 */
                    else
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                }
            }

            /* Cediaモードに戻る */
            setToCEDIA();
            // Only success, a break, or running out of attempts reach the setToCEDIA call above.
            if (process_type != ProcessType.DO)
            {
                return;
            }
        }

        /// <summary>
        /// Drives the test pattern through register writes at slot 0 and then the SAX pattern
        /// commands. The three writes go to 1920, 1924 and 1923, and a fresh input-type read
        /// happens between the second and third. loc 0x01 picks the odd pattern numbers.
        /// </summary>
        public void setTestPattern_leo3(int param, byte loc)
        {
            int densityData;
            byte slotNum = 0;
            densityData = 1920;
            // The first write carries 0 when param is 0 and 1 for any other param.
            setDDRegister_leo3(slotNum, densityData, (param == 0) ? (byte)0 : (byte)1,  true);  //pat == 0なら、0->-, !=0なら、1->黒


            // param indexes this 16-entry table, so only 0 to 15 are valid. Any other value throws
            // IndexOutOfRangeException before the second write. For example, param 3 writes 5 and
            // param 0 writes 0.
            byte[] patternAry = new byte[] { 0, 7, LOGSTEP, 5, 4, 4, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            densityData = (1920 + 4);
            setDDRegister_leo3(slotNum, densityData, patternAry[param], true);

            // Refreshes source_type before the third write. Its process_type and error_code are
            // not checked here, and after a failed read source_type keeps its value from the last
            // successful one.
            Program.mainCtrl.getInputType_LEO3();

            byte sendData;
            // The 60 Hz types, NOSIG and _OTHER write 3. The 24 Hz types and _2D4K50Hz write 5.
            switch (Program.mainCtrl.source_type)
            {
                case SourceType.NOSIG:
                case SourceType._2D60Hz:
                case SourceType._3D60Hz:
                case SourceType._2D4K60Hz:
                case SourceType._2D8K60Hz:
                case SourceType._OTHER:
                    sendData = (byte)3;
                    break;
                case SourceType._2D24Hz:
                case SourceType._3D24Hz:
                case SourceType._2D4K24Hz:
                case SourceType._2D4K50Hz:
                case SourceType._2D8K24Hz:
                    sendData = (byte)5;
                    break;
                default:
                    sendData = (byte)3;
                    break;
            }
            densityData = (1920 + 3);
            setDDRegister_leo3(slotNum, densityData, sendData, true);

            // Pattern off makes no SAX call and no mode switch. Only the three register writes
            // above and the flag below change.
            if (param == 0) //「パターン出力：オフ」指定の時
            {
                // If the input-type read left process_type other than DO, onReonInternalPattern is
                // not cleared.
                if (process_type != ProcessType.DO)
                {
                    return;
                }

                /* テストパターン表示中、ロジックをダウンロードする事がないため処理しない */

                onReonInternalPattern = false;

            }
            else
            {
                int pattern;
                bool threeD = true;
                // The 2D types give base 0, _3D24Hz gives 2 and _3D60Hz gives 4. NOSIG and _OTHER
                // give 0 with threeD false.
                switch (source_type)
                {
                    case SourceType._2D60Hz:
                    case SourceType._2D24Hz:
                    case SourceType._2D4K60Hz:
                    case SourceType._2D4K24Hz:
                    case SourceType._2D4K50Hz:
                    case SourceType._2D8K60Hz:
                    case SourceType._2D8K24Hz:
                        pattern = 0;
                        break;
                    case SourceType._3D24Hz:
                        pattern = 2;
                        break;
                    case SourceType._3D60Hz:
                        pattern = 4;
                        break;
                    default:
                        pattern = 0;
                        threeD = false;
                        break;
                }
                // loc 0x01 adds 1. setTestPattern always passes 0x01, so it gets 1, 3 or 5, the
                // same numbers setTestPatternZeus uses. For example, _3D24Hz gives 2 + 1 = 3 with
                // threeD true.
                pattern += loc == (byte)0x01 ? 1 : 0;
                setSaxPattern_leo3(pattern, threeD);
                // The SAX pattern is sent before the switch to compatible mode, with a 100 ms
                // pause in between, as in setTestPatternZeus.
                System.Threading.Thread.Sleep(100);

                /* HOST通信に変更 */
                setToCompatible();
                if (process_type != ProcessType.DO)
                {
                    return;
                }

                // Sets the pattern level with the same three values that setTestPatternZeus uses.
                // The flag below is set only after this step leaves process_type at DO.
                setSaxPatternLevel_leo3(4095, 4095, 4095);
                if (process_type != ProcessType.DO)
                {
                    return;
                }

                // onReonInternalPattern becomes true only after both the mode switch and the level
                // command leave process_type at DO.
                onReonInternalPattern = true;

                /* Cediaに変更 */
                setToCEDIA();
                // The link is switched back once the pattern is on. If setToCEDIA leaves
                // process_type other than DO, the method returns here.
                if (process_type != ProcessType.DO)
                {
                    return;
                }
            }
        }

        /// <summary>パターンを表示する</summary>
        public void setTestPattern(int param)
        {
            // Chooses the pattern routine by PJ_Type. ZEUS_Z1 and the NX types use
            // setTestPatternZeus, ZH, ZM, ZL and ZP use the LEO3 register path, and every other
            // type uses the UED/UEF command path.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
                || Program.mainCtrl.PJ_Type == ProjectorType.NX9
                || Program.mainCtrl.PJ_Type == ProjectorType.NX7
                || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                setTestPatternZeus(param);
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH
                || Program.mainCtrl.PJ_Type == ProjectorType.ZM
                || Program.mainCtrl.PJ_Type == ProjectorType.ZL
                || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                // loc is always 0x01 here, so the LEO3 path gets pattern 1, 3 or 5.
                setTestPattern_leo3(param, 0x01);
            }
            else
            {
                setTestPattern_common(param);
            }
        }

        /// <summary>パターンを表示する</summary>
        public void setTestPatternZeus(int param)
        {
            /* テストパターン出力「オフ」指定の時 */
            if (param == 0)
            {
                // Pattern off sends pattern 0 with no 3D flag and makes no mode switch. Only the
                // sign of param matters in this method; unlike the LEO3 path, no table is indexed
                // by it.
                setSaxPattern(0, false);
                if (process_type != ProcessType.DO)
                {
                    return;
                }

                onReonInternalPattern = false;
            }
            else
            {
                // Only these four 2D types get pattern 1 with threeD true. _2D4K50Hz and the 8K
                // types fall to the last branch, unlike on the LEO3 path, where they count as 2D.
                if (source_type == SourceType._2D60Hz | source_type == SourceType._2D24Hz ||
                    source_type == SourceType._2D4K60Hz | source_type == SourceType._2D4K24Hz)
                {
                    setSaxPattern(1, true);
                    
                }
                else if (source_type == SourceType._3D24Hz)
                {
                    // _3D24Hz gets pattern 3 and _3D60Hz gets pattern 5, both with threeD true.
                    setSaxPattern(3,true);
                    
                }
                else if (source_type == SourceType._3D60Hz)
                {
                    setSaxPattern(5, true);
                    
                }
                else
                {
                    // NOSIG, _OTHER, _2D4K50Hz and the 8K types get pattern 1 without the 3D flag.
                    setSaxPattern(1, false);

                }


                // One check after whichever setSaxPattern branch ran. A failure there stops the
                // method before the level is set.
                if (process_type != ProcessType.DO)
                {
                    return;
                }
                System.Threading.Thread.Sleep(100);

                /* HOSTモード変更 */
                setToCompatible();
                if (process_type != ProcessType.DO)
                {
                    return;
                }


                // The level is sent in compatible mode after the 100 ms pause and the mode switch.
                setSaxPatternLevel(4095, 4095, 4095);
                if (process_type != ProcessType.DO)
                {
                    return;
                }

                // Set only after the pattern, the mode switch and the level all left process_type
                // at DO.
                onReonInternalPattern = true;

                /* Cediaに変更 */
                setToCEDIA();
                if (process_type != ProcessType.DO)
                {
                    return;
                }
            }
        }

        /// <summary>全点モアレ補正用コピーのオンオフを行う</summary>
        public void setCMSM2Copy(bool sw)
        {
            /* HOSTモード変更 */
            setToCompatible();
            // Sends Z3E with sw using the same retry, reconnect and exit scheme as the pattern
            // command. On success it updates no field, so callers see the outcome through
            // error_code and process_type. It ends with setToCEDIA after success, a break or
            // running out of attempts.
            if (process_type != ProcessType.DO)
            {
                return;
            }

            /* リバースチューニング号機情報送受信 */
            Program.mainCtrl.sendN_Comp();

            rcv_status = -1;

            bool result;
            // A good reconnect after DISCONNECT or NOT_RESPONSE sends Z3E again with the same sw.
            for (int i = 0; i < TRIALNUM; i++)
            {
                /* タイムアウト */
                timeout_timer.Start();

                /* リクエストコマンドを送信 */
                System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                
                    // The sw argument is passed to the Z3E command unchanged. As in
                    // setTestPattern_common, success is STATE_ERRORCODE with Normal_OK, and a
                    // plain STATE_SUCCESS closes the process.
                    result = setZ3E(sw);
                

                /* 正常にリクエストコマンドを送信できた場合、返答待ち */
                if (result)
                {
                    /* 返答待ち */
                    while (true)
                    {
                        // Polls rcv_flag every SN_NUM milliseconds until it reads false.
                        System.Threading.Thread.Sleep(SN_NUM);
                        if (!rcv_flag)
                        {
                            break;
                        }
                    }
                    /* 返答が帰って来たのでタイムアウトを止める */
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }


                    switch (rcv_status)
                    {
                        case (int)ReceiveStatus.STATE_SUCCESS:      //返答あり


                            // A STATE_SUCCESS reply is not taken as success for this command; it
                            // leads to CLOSE.
                            error_code = ErrorCode.NULL;

                            break;
                        case (int)ReceiveStatus.STATE_ERRORCODE:      //受信エラー
                            switch (returnCode)
                            {
                                // Normal_OK is the only return code counted as success. Every
                                // other code gives GET_ERRORCODE and ends the loop.
                                case CmdProc.ErrorParam.Normal_OK:
                                    error_code = ErrorCode.SUCCESS;
                                    break;
                                default:
                                    error_code = ErrorCode.GET_ERRORCODE;
                                    break;
                            }
                            break;
                        case (int)ReceiveStatus.STATE_TIMEOUT:   //タイムアウト

                            error_code = ErrorCode.TIMEOUT;
                            break;
                        case (int)ReceiveStatus.STATE_CLOSED:     //切断

                            error_code = ErrorCode.DISCONNECT;
                            break;
                        default:

                            error_code = ErrorCode.NOT_RESPONSE;
                            break;
                    }

                }
                else
                {
                    /* タイムアウトを停止 */
                    if (timeout_timer.Enabled)
                    {
                        timeout_timer.Stop();
                    }
                    error_code = ErrorCode.NOT_SETCOMMAND;

                }


                // Success ends the loop through its condition and leads to setToCEDIA.
                if (error_code == ErrorCode.SUCCESS)
                {
                    i = TRIALNUM;
                    process_type = ProcessType.DO;
                }
                else
                {
                    /* 返り値エラーの場合、中断 */
                    if (error_code == ErrorCode.GET_ERRORCODE)
                    {
                        break;
                    }
                    /* タイムアウト、応答待ち中に切断された場合 */
                    else if (error_code == ErrorCode.TIMEOUT)
                    {
                        break;
                    }
                    /* 接続断の場合、再接続を実行し、再度同じコマンドを送信 */
                    else if (error_code == ErrorCode.DISCONNECT)
                    {
                        /* 再接続 */
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            // Up to CONNECT_TRIALNUM reconnects in Compatible mode. If all fail,
                            // the method returns RE_BOOT before Cedia mode is restored.
                            initNetwork(CmdProc.CommandMode.Compatible);  //ネットワーク初期化（CompatibleでLを送る）
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }

                        /* 再接続に失敗した場合、再起動を促す */
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    /* 応答が無い場合、接続断して再接続を実行し、再度同じコマンドを送信 */
                    else if (error_code == ErrorCode.NOT_RESPONSE)
                    {
                        /* 切断 */
                        shutDownNetwork();

                        // Shuts the link and waits WAIT_TIME before reconnecting.
                        System.Threading.Thread.Sleep(WAIT_TIME);

                        /* 再接続 */
                        for (int j = 0; j < CONNECT_TRIALNUM; j++)
                        {
                            initNetwork(CmdProc.CommandMode.Compatible);  //ネットワーク初期化（CompatibleでLを送る）
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (okNetWork)
                            {
                                break;
                            }
                        }

                        /* 再接続に失敗した場合、再起動を促す */
                        if (!okNetWork)
                        {
                            process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    /* コマンド送信失敗の場合、直前の処理へ戻る */
                    else if (error_code == ErrorCode.NULL)
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                    /* コマンドを送っていない場合（指定外の機種等）、直前の処理へ戻る */
                    else if (error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // setZ3E reported nothing sent, so the method returns TOP without
                        // switching back.
                        process_type = ProcessType.TOP;
                        return;
                    }
                    /* それ以外の場合、処理を終了 */
                    else
                    {
                        process_type = ProcessType.CLOSE;
                        return;
                    }
                }
            }

            /* Cediaモードに戻る */
            setToCEDIA();
            // Only success, a break, or running out of attempts reach setToCEDIA.
            if (process_type != ProcessType.DO)
            {
                return;
            }
        }

        /* 毎回初期取得必要なパラメータ取得 */        
        //搬入後、旧モデル状態ではありえない値が入っている事があり試験不可状態になる。
        public void getPctAdjParam()
        {
            // Each field is reset before the reads, so any field not read again in this run stays
            // null, or 0 for ldCurrent, instead of keeping an earlier value. If a read stops the
            // sequence, every later field stays reset.
            adjParam.pictureMode = null;
            adjParam.colorProfile = null;
            adjParam.colorTemp = null;
            adjParam.gamma = null;
            adjParam.cmdrive = null;
            adjParam.lensAperture = null;
            adjParam.lampPower = null;
            adjParam.ldCurrentLEO3Kai2 = null;
            adjParam.lowLatency = null;
            adjParam.ldCurrent = 0;
            adjParam.contentType = null;   //20190426

            // This method works in Cedia mode from the start, unlike the others. process_type is
            // first checked only after getLowLatencyStatus or the first read in the loop.
            setToCEDIA();

            // The loop start index moves to 1 when the LEO3 picture-mode read is done first.
            byte loopStart = 0;

            // On LEO3 the picture mode is read separately and loopStart becomes 1, so index 0 is
            // not requested again in the loop. This read's outcome is not checked here.
            if(b_leo3_flag == true)
            {
                getPctAdjParam((byte)PCT_PARAM.PICTURE_MODE);
                loopStart++;
            }

            // The low-latency status is read only for ZEUS_Z1, the NX types and LEO3. A failure
            // here ends the method before any loop read.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
                || Program.mainCtrl.PJ_Type == ProjectorType.NX9
                || Program.mainCtrl.PJ_Type == ProjectorType.NX7
                || Program.mainCtrl.PJ_Type == ProjectorType.NX5
                || b_leo3_flag == true) /* SXJ1020対応  20180604 */
            {
                getLowLatencyStatus();

                if (process_type != ProcessType.DO)
                {
                    return;
                }
            }

            // The byte counter includes COLOR_PROFILE itself. With COLOR_PROFILE equal to n,
            // indices loopStart to n are read in order, and the first read that leaves
            // process_type other than DO stops the rest.
            for (byte i = loopStart; i < ((byte)PCT_PARAM.COLOR_PROFILE) + 1; i++)
            {
                getPctAdjParam(i);
                if (process_type != ProcessType.DO)
                {
                    return;
                }
            }

            /* ケーブルレーン長対応以降、パラを無い機種（ZEUS-Zなど）に対応 */
            getPctAdjParam((byte)PCT_PARAM.CM_DRIVE);
            // CM_DRIVE, LENS_APERTURE and LAMP_POWER are read one by one after the loop. Each read
            // has the same stop check, so a failure in one skips the ones after it.
            if (process_type != ProcessType.DO)
            {
                return;
            }

            getPctAdjParam((byte)PCT_PARAM.LENS_APERTURE);
            if (process_type != ProcessType.DO)
            {
                return;
            }

            getPctAdjParam((byte)PCT_PARAM.LAMP_POWER);
            if (process_type != ProcessType.DO)
            {
                return;
            }
        }

    }
}
