/*
 * Reads picture-adjustment values from the projector through the network connection. It stores
 * them in adjParam, or reports them through out parameters and okPicMode. Every read follows one
 * pattern: reset the shared static rcv_status, start timeout_timer, send one query (getPM, getPMHP
 * or getZ50), poll until rcv_flag clears, then map rcv_status to error_code. A successful reply
 * copies rcvLength bytes of rcvData and sets process_type to DO. Error replies and timeouts are
 * retried up to TRIALNUM times, lost connections are rebuilt up to CONNECT_TRIALNUM times (RE_BOOT
 * if that fails), and a failed send sets TOP. Several checks in getPctAdjParam decode pictureMode
 * and colorProfile from earlier reads, and all waits block the calling thread with Thread.Sleep.
 */
namespace AppCtrl
{
    using System;
    using System.Text;
    using System.Timers;
    using Network_Library;

    /// <summary>
    /// PJ調整制御の基本クラス
    /// </summary>
    public partial class AppControl
    {
        /// <summary> パラメータの確認 </summary>
        public void getPctAdjParam(byte param)
        {
            // Decides from param and earlier reads whether the query may be sent, then sends it
            // and stores the reply in the adjParam field chosen by param. The outcome is left in
            // error_code and process_type for the caller to inspect; param 7 fills cineFilter by
            // its own route.
            bool okSetCommand, okProperty;
            String pcProfile, pcMode;    // ColorProfile, PicMode

            // The four Z-type models get extra restrictions in cases 3 and 4 below; other models
            // skip those checks.
            bool isTypeZ = Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                           Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                           Program.mainCtrl.PJ_Type == ProjectorType.ZL ||
                           Program.mainCtrl.PJ_Type == ProjectorType.ZP;

            // Param 7 (cineFilter) takes the separate else branch below, which may switch to
            // compatible mode and use getZ50; every other value goes through getPM in CEDIA mode.
            if (param != 7)
            {
                // Values from earlier reads are decoded as ASCII; a field that has not been read
                // yet (null) becomes an empty string for the comparisons below.
                pcProfile = (adjParam.colorProfile != null) ? Encoding.ASCII.GetString(adjParam.colorProfile) : "";

                pcMode = (adjParam.pictureMode != null) ? Encoding.ASCII.GetString(adjParam.pictureMode) : "";

                // Only cases 2, 3 and 4 can clear okSetCommand; every other value, including the
                // default, allows the query. When okSetCommand ends false nothing is sent, and
                // adjParam, error_code and process_type keep their previous values.
                switch (param)
                {
                    case 0:

                        okSetCommand = true;

                        break;

                    case 1:

                        okSetCommand = true;

                        break;

                    case 2:

                        // On X75 the color temperature query is suppressed while the color profile
                        // is one of these seven codes; on any other model, or with any other
                        // profile, it is sent.
                        if ((pcProfile == Encoding.ASCII.GetString(param00) || pcProfile == Encoding.ASCII.GetString(param0D) || pcProfile == Encoding.ASCII.GetString(param0E) || pcProfile == Encoding.ASCII.GetString(param0F) || pcProfile == Encoding.ASCII.GetString(param10) || pcProfile == Encoding.ASCII.GetString(param11)) ||
                             (pcProfile == Encoding.ASCII.GetString(param12))) {
                            if (Program.mainCtrl.PJ_Type == ProjectorType.X75){
                                okSetCommand = false;
                            }
                            else{
                                okSetCommand = true;
                            }
                        }
                        else {
                            okSetCommand = true;
                        }

                        break;

                    case 3:

                        // The Z-type check runs first: on a Z-type model in one of these three
                        // picture modes the gamma query is skipped whatever the profile. Otherwise
                        // the same X75 profile rule as for color temperature applies.
                        if (isTypeZ && (pcMode == Encoding.ASCII.GetString(param0B) || pcMode == Encoding.ASCII.GetString(param18) || pcMode == Encoding.ASCII.GetString(param19))) {
                            okSetCommand = false;
                        }
                        else if ((pcProfile == Encoding.ASCII.GetString(param00) || pcProfile == Encoding.ASCII.GetString(param0D) || pcProfile == Encoding.ASCII.GetString(param0E) || pcProfile == Encoding.ASCII.GetString(param0F) || pcProfile == Encoding.ASCII.GetString(param10) || pcProfile == Encoding.ASCII.GetString(param11)) ||
                            (pcProfile == Encoding.ASCII.GetString(param12))) {

                            if (Program.mainCtrl.PJ_Type == ProjectorType.X75) {
                                okSetCommand = false;
                            }
                            else{
                                okSetCommand = true;
                            }
                        }
                        else {
                            okSetCommand = true;
                        }
                        break;

                    case 4:

                        okProperty = (pcProfile == Encoding.ASCII.GetString(param0D));

                        if (okProperty) {
                            okSetCommand = true;
                        }
                        else {
                            okSetCommand = true;
                        }

                        // Only the model checks here can clear okSetCommand for case 4. For these
                        // four models an adjParam.lowLatency of ASCII "1" blocks the query, while
                        // a null lowLatency leaves it allowed.
                        if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == ProjectorType.NX9 || Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5) {
                            if (adjParam.lowLatency != null && Encoding.ASCII.GetString(adjParam.lowLatency) == "1") {
                                okSetCommand = false;
                            }
                        }
                        else if (isTypeZ) {
                            // On Z-type models picture mode param15 blocks the query, and so does
                            // low latency "1"; models in neither group always send it.
                            if (pcMode == Encoding.ASCII.GetString(param15)) {
                                okSetCommand = false;
                            }
                            else if (adjParam.lowLatency != null && Encoding.ASCII.GetString(adjParam.lowLatency) == "1") {
                                okSetCommand = false;
                            }
                        }

                        break;

                    case 5:

                        okSetCommand = true;

                        break;

                    case 6:

                        okSetCommand = true;

                        break;

                    case 8:

                        okSetCommand = true;

                        break;

                    case 9:

                        okSetCommand = true;

                        break;

                  default:

                        okSetCommand = true;

                        break;
                }

                if (okSetCommand)
                {
                    // rcv_status is static and shared with the receive side; it is reset only
                    // here, before the first trial. A -1 that nothing replaces falls to the
                    // default case below and becomes NOT_RESPONSE.
                    rcv_status = -1;    // 初期化
                    // Switches to CEDIA command mode before sending; the reconnections below also
                    // reinitialise in Cedia mode, so later trials stay in the same mode.
                    setToCEDIA();

                    // Each trial sends the query once. The loop ends early on success and moves to
                    // the next trial after an error reply, a timeout or a successful reconnect. It
                    // returns at once after a failed reconnect or a failed send.
                    for (int trial = 0; trial < TRIALNUM; trial++)
                    {
                        // 応答待ち時間を測定開始
                        timeout_timer.Start();
                        // timeout_timer is already running during this 100 ms delay, so the delay
                        // counts as part of the time measured for the reply.
                        System.Threading.Thread.Sleep(100);                 // port delay

                        // OSDを解析：コマンド送信
                        bool success_send_command;
                        // getPM returning false means the query was not sent; that path skips the
                        // wait and becomes NOT_SETCOMMAND.
                        success_send_command = this.getPM(param);

                        // データ送信が正常終了した場合
                        if (success_send_command)
                        {
                            // 応答が終わるまで待機する
                            while (true)
                            {
                                System.Threading.Thread.Sleep(10);

                                // This loop has no limit of its own: it ends only when other code
                                // clears rcv_flag.
                                if (!rcv_flag)
                                {
                                    break;
                                }
                            }

                            // 応答待ち時間の測定を停止
                            if (this.timeout_timer.Enabled)
                            {
                                // Stops the timer once the wait is over, so it is idle before the
                                // next trial calls Start again.
                                this.timeout_timer.Stop();
                            }

                            // Any status outside 0–3, including the initial -1, falls to
                            // NOT_RESPONSE.
                            switch (AppControl.rcv_status)
                            {
                                case 0: // 応答

                                    // Copies exactly rcvLength bytes into a new array, distinct
                                    // from rcvData, so the stored value does not change if rcvData
                                    // is written again. A 2-byte reply gives a 2-element array
                                    // even if rcvData is longer.
                                    byte[] rcv = new byte[this.rcvLength];
                                    for (int i = 0; i < this.rcvLength; i++)
                                    {
                                        rcv[i] = this.rcvData[i];
                                    }
                                    // Param selects the target: 0 picture mode, 1 color profile, 2
                                    // color temperature, 3 gamma, 4 cmdrive, 5 lens aperture, 6
                                    // lamp power, 8 content type, 9 ldCurrentLEO3Kai2. Any other
                                    // param still counts as SUCCESS, but the reply is discarded.
                                    switch (param)
                                    {
                                        case 0:
                                            this.adjParam.pictureMode = rcv;
                                            break;
                                        case 1:
                                            this.adjParam.colorProfile = rcv;
                                            break;
                                        case 2:
                                            this.adjParam.colorTemp = rcv;
                                            break;
                                        case 3:
                                            this.adjParam.gamma = rcv;
                                            break;
                                        case 4:
                                            this.adjParam.cmdrive = rcv;
                                            break;
                                        case 5:
                                            this.adjParam.lensAperture = rcv;
                                            break;
                                        case 6:
                                            this.adjParam.lampPower = rcv;
                                            break;
                                        case 8:
                                            this.adjParam.contentType = rcv;
                                            break;
                                        case 9:
                                            this.adjParam.ldCurrentLEO3Kai2 = rcv;
                                            break;
                                    }

                                    this.error_code = AppControl.ErrorCode.SUCCESS;
                                    break;

                                case 1: // 応答エラー
                                    this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                                    break;

                                case 2: // タイムアウト
                                    this.error_code = AppControl.ErrorCode.TIMEOUT;
                                    break;

                                case 3: // ハード接続なし
                                    this.error_code = AppControl.ErrorCode.DISCONNECT;
                                    break;

                                default:// 未応答
                                    this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                                    break;
                            }
                        }
                        else
                        {
                            // 応答待ち時間の測定を停止
                            if (this.timeout_timer.Enabled)
                            {
                                this.timeout_timer.Stop();
                            }

                            // A failed send is not retried; the handling below sets TOP and
                            // returns.
                            this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                        }

                        // OSD解析で応答正常終了した時
                        if (this.error_code == AppControl.ErrorCode.SUCCESS)
                        {
                            // Setting trial to TRIALNUM ends the for loop after its increment. For
                            // example, with TRIALNUM 3 a success on trial 0 sets trial to 3, the
                            // increment makes it 4, and 4 < 3 fails.
                            trial = TRIALNUM;
                            this.process_type = AppControl.ProcessType.DO;
                        }
                        // OSD解析に応答エラーだった時
                        else
                        {
                            // Error replies and timeouts do nothing here, so the query is simply
                            // sent again on the next trial. If every trial ends this way, the
                            // method falls through with process_type unchanged and error_code
                            // holding the last error.
                            if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                            { }
                            else if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                            { }
                            else if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                            {
                                // Calls initNetwork up to CONNECT_TRIALNUM times, 250 ms apart,
                                // stopping at the first attempt that sets okNetWork. After a
                                // successful reconnect the outer loop sends again on the next
                                // trial, if one remains.
                                for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                                {
                                    this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化

                                    System.Threading.Thread.Sleep(250);

                                    if (this.okNetWork) break;
                                }

                                // 再接続失敗したら「再起動メッセージ」
                                if (!this.okNetWork)
                                {
                                    // A failed reconnect returns with RE_BOOT, and no further
                                    // trials are made.
                                    this.process_type = AppControl.ProcessType.RE_BOOT;
                                    return;
                                }
                            }
                            else if (this.error_code == AppControl.ErrorCode.NOT_RESPONSE)
                            {
                                // Unlike the disconnect case, a missing reply first shuts the
                                // network down and waits 250 ms before reconnecting.
                                this.shutDownNetwork();
                                System.Threading.Thread.Sleep(250);

                                for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                                {
                                    this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化
                                    System.Threading.Thread.Sleep(250);

                                    if (this.okNetWork) break;
                                }

                                // 再接続失敗したら「再起動メッセージ」
                                if (!this.okNetWork)
                                {
                                    this.process_type = AppControl.ProcessType.RE_BOOT;
                                    return;
                                }
                            }
                            else if (this.error_code == AppControl.ErrorCode.NULL)
                            {
                                this.process_type = AppControl.ProcessType.CLOSE;
                                return;
                            }
                            else if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                            {
                                // A failed send returns at once with TOP, and no further trials
                                // are made.
                                this.process_type = AppControl.ProcessType.TOP;
                                return;
                            }
                            else
                            {
                                this.process_type = AppControl.ProcessType.CLOSE;
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // On X500, X550 and NX5 cineFilter is set to param00 without any query or mode
                // switch.
                if (Program.mainCtrl.PJ_Type == ProjectorType.X500 || Program.mainCtrl.PJ_Type == ProjectorType.X550 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                {
                    adjParam.cineFilter = param00;
                }
                else
                {
                    byte pullDownMode;
                    // These two strings are read through Program.mainCtrl.adjParam, and a null
                    // field becomes an empty string.
                    String picMode, profile;

                    // pcMode ピクチャーモード
                    if (Program.mainCtrl.adjParam.pictureMode != null)
                        picMode = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.pictureMode);
                    else
                        picMode = "";

                    // pcProfile カラープロファイルモード
                    if (Program.mainCtrl.adjParam.colorProfile != null)
                        profile = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorProfile);
                    else
                        profile = "";

                    // Each listed two-character profile code maps to its hexadecimal value, e.g.
                    // "0A" gives 10 and "1E" gives 30. Codes not listed, such as "17" or "23", and
                    // an empty profile all give 0, the same as "00".
                    switch (profile)
                    {
                        case "00": pullDownMode = 0; break;
                        case "01": pullDownMode = 1; break;
                        case "02": pullDownMode = 2; break;
                        case "03": pullDownMode = 3; break;
                        case "04": pullDownMode = 4; break;
                        case "05": pullDownMode = 5; break;
                        case "06": pullDownMode = 6; break;
                        case "07": pullDownMode = 7; break;
                        case "08": pullDownMode = 8; break;
                        case "09": pullDownMode = 9; break;
                        case "0A": pullDownMode = 10; break;
                        case "0B": pullDownMode = 11; break;
                        case "0C": pullDownMode = 12; break;
                        case "0D": pullDownMode = 13; break;
                        case "0E": pullDownMode = 14; break;
                        case "0F": pullDownMode = 15; break;
                        case "10": pullDownMode = 16; break;
                        case "11": pullDownMode = 17; break;
                        case "12": pullDownMode = 18; break;
                        case "13": pullDownMode = 19; break;
                        case "14": pullDownMode = 20; break;
                        case "15": pullDownMode = 21; break;
                        case "16": pullDownMode = 22; break;
                        case "1E": pullDownMode = 30; break;
                        case "1F": pullDownMode = 31; break;
                        case "20": pullDownMode = 32; break;
                        case "21": pullDownMode = 33; break;
                        case "22": pullDownMode = 34; break;
                        case "24": pullDownMode = 36; break;
                        case "25": pullDownMode = 37; break;
                        default: pullDownMode = 0; break;
                    }

                    // Profile 18 ("12") fixes cineFilter to param00 and profile 34 ("22") fixes it
                    // to param01, without contacting the projector. These two cases take
                    // precedence over the picture mode checks below.
                    if (pullDownMode == 18)
                    {
                        adjParam.cineFilter = param00;
                        return;
                    }
                    if (pullDownMode == 34)
                    {
                        adjParam.cineFilter = param01;
                        return;
                    }

                    // For picture modes "0B", "18" and "19" the result is also fixed: profile 11
                    // gives param01, profile 36 gives param00, and any other profile returns with
                    // cineFilter unchanged.
                    if (picMode == "0B" || picMode == "18" || picMode == "19") {
                        if (pullDownMode == 11)
                        {
                            adjParam.cineFilter = param01;
                        }
                        else if (pullDownMode == 36)
                        {
                            adjParam.cineFilter = param00;
                        }
                        return;
                    }
                   else  {
                        // Every remaining profile needs a getZ50 query sent in compatible mode. If
                        // process_type is not DO after the switch, the method returns with
                        // cineFilter unchanged and without switching back.
                        setToCompatible();

                        if (this.process_type != AppControl.ProcessType.DO)
                        {
                            return;
                        }
                       // sendN_Comp is followed by a second setToCompatible and a reset of the
                       // shared rcv_status before the first trial.
                       Program.mainCtrl.sendN_Comp();
                        AppControl.rcv_status = -1;    // 初期化
                        setToCompatible();

                        for (int trial = 0; trial < TRIALNUM; trial++)
                        {
                            // 応答待ち時間を測定開始
                            timeout_timer.Start();
                            // The port delay here is 250 ms instead of 100 ms, and the four models
                            // below wait a further 2000 ms; all of this happens while
                            // timeout_timer is already running.
                            System.Threading.Thread.Sleep(250);                 // port delay

                            if (  Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 || Program.mainCtrl.PJ_Type == ProjectorType.NX9 || Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5){
                                System.Threading.Thread.Sleep(2000);
                            }

                            // OSDを解析：コマンド送信
                            bool success_send_command;
                            // getZ50 sends pullDownMode, the numeric form of the profile. A false
                            // return becomes NOT_SETCOMMAND, which sets TOP and returns.
                            success_send_command = this.getZ50(pullDownMode);

                            // データ送信が正常終了した場合
                            if (success_send_command)
                            {
                                // 応答が終わるまで待機する
                                while (true)
                                {
                                    System.Threading.Thread.Sleep(10);

                                    if (!rcv_flag)
                                    {
                                        break;
                                    }
                                }

                                // 応答待ち時間の測定を停止
                                if (this.timeout_timer.Enabled)
                                {
                                    this.timeout_timer.Stop();
                                }

                                // Same status mapping as the CEDIA path above; only status 0
                                // updates cineFilter.
                                switch (AppControl.rcv_status)
                                {
                                    case 0: // 応答

                                        // The reply is copied into a new array of rcvLength bytes
                                        // and becomes cineFilter as it is, without decoding.
                                        byte[] hw_zgamma = new byte[rcvLength];
                                        for (int i = 0; i < rcvLength; i++)
                                        {
                                            hw_zgamma[i] = rcvData[i];
                                        }
                                        adjParam.cineFilter = hw_zgamma;

                                        this.error_code = AppControl.ErrorCode.SUCCESS;
                                        break;

                                    case 1: // 応答エラー
                                        this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                                        break;

                                    case 2: // タイムアウト
                                        this.error_code = AppControl.ErrorCode.TIMEOUT;
                                        break;

                                    case 3: // ハード接続なし
                                        this.error_code = AppControl.ErrorCode.DISCONNECT;
                                        break;

                                    default:// 未応答
                                        this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                                        break;
                                }
                            }
                            else
                            {
                                // 応答待ち時間の測定を停止
                                if (this.timeout_timer.Enabled)
                                {
                                    this.timeout_timer.Stop();
                                }

                                this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                            }

                            // OSD解析で応答正常終了した時
                            if (this.error_code == AppControl.ErrorCode.SUCCESS)
                            {
                                // Success ends the loop the same way as above, and control falls
                                // through to setToCEDIA.
                                trial = TRIALNUM;
                                this.process_type = AppControl.ProcessType.DO;
                            }
                            // OSD解析に応答エラーだった時
                            else
                            {
                                if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                                { }
                                else if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                                { }
                                else if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                                {
                                    // After a successful reconnect, the next trial sends getZ50
                                    // again without calling setToCompatible or sendN_Comp a second
                                    // time.
                                    for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                                    {
                                        // Reconnects here use Compatible mode, unlike the Cedia
                                        // mode used by the plain parameter queries.
                                        this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);      // ハード接続初期化
                                        System.Threading.Thread.Sleep(250);

                                        if (this.okNetWork) break;
                                    }

                                    // 再接続失敗したら「再起動メッセージ」
                                    if (!this.okNetWork)
                                    {
                                        this.process_type = AppControl.ProcessType.RE_BOOT;
                                        return;
                                    }
                                }
                                else if (this.error_code == AppControl.ErrorCode.NOT_RESPONSE)
                                {

                                    // As in the CEDIA path, a missing reply shuts the network down
                                    // and waits before reconnecting, here in Compatible mode.
                                    this.shutDownNetwork();
                                    System.Threading.Thread.Sleep(250);

                                    for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                                    {
                                        this.initNetwork(Network_Library.CmdProc.CommandMode.Compatible);      // ハード接続初期化
                                        System.Threading.Thread.Sleep(250);

                                        if (this.okNetWork) break;
                                    }

                                    // 再接続失敗したら「再起動メッセージ」
                                    if (!this.okNetWork)
                                    {
                                        this.process_type = AppControl.ProcessType.RE_BOOT;
                                        return;
                                    }
                                }
                                else if (this.error_code == AppControl.ErrorCode.NULL)
                                {
                                    this.process_type = AppControl.ProcessType.CLOSE;
                                    return;
                                }
                                else if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                                {
                                    // This return, and every other return inside this loop, skips
                                    // the setToCEDIA call after it.
                                    this.process_type = AppControl.ProcessType.TOP;
                                    return;
                                }
                                else
                                {
                                    this.process_type = AppControl.ProcessType.CLOSE;
                                    return;
                                }
                            }
                        }

                        // Switches back to CEDIA mode once the trials finish without an early
                        // return. If no trial succeeded, cineFilter keeps its previous value.
                        setToCEDIA();
                        if (this.process_type != AppControl.ProcessType.DO)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queries picture mode (getPM with param 0) and classifies the reply into pmdata. The
        /// reply gives 1 for the PM_0B, PM_18 or PM_19 codes, 2 for PM_15 and 3 for PM_17; anything
        /// else, or no successful reply, gives 0. Unlike getPctAdjParam, it does not call
        /// setToCEDIA first and does not store the mode in adjParam.
        /// </summary>
        public void getPicModeFAHDR(out byte pmdata)
        {
            // pmdata starts at 0, so every early return and every unmatched reply reports 0.
            pmdata = 0;
            bool okSetCommand;

            byte param = 0;
            okSetCommand = true;

            if (okSetCommand)
            {
                // Only rcv_status is reset; the query goes out in whatever command mode the
                // connection is already using.
                rcv_status = -1;    // 初期化

                for (int trial = 0; trial < TRIALNUM; trial++)
                {
                    // 応答待ち時間を測定開始
                    timeout_timer.Start();
                    System.Threading.Thread.Sleep(100);                 // port delay

                    // OSDを解析：コマンド送信
                    bool success_send_command;
                    success_send_command = this.getPM(param);

                    // データ送信が正常終了した場合
                    if (success_send_command)
                    {
                        // 応答が終わるまで待機する
                        while (true)
                        {
                            System.Threading.Thread.Sleep(10);

                            if (!rcv_flag)
                            {
                                break;
                            }
                        }

                        // 応答待ち時間の測定を停止
                        if (this.timeout_timer.Enabled)
                        {
                            this.timeout_timer.Stop();
                        }

                        switch (AppControl.rcv_status)
                        {
                            case 0: // 応答
                                byte[] rcv = new byte[this.rcvLength];
                                for (int i = 0; i < this.rcvLength; i++)
                                {
                                    rcv[i] = this.rcvData[i];
                                }

                                String strCarData, strPM_0B, strPM_15, strPM_17, strPM_18, strPM_19;

                                // The whole reply is compared, but only the first two bytes of
                                // each PM_ array are used. A reply whose length differs from those
                                // two characters matches none of them and leaves pmdata at 0.
                                strCarData = Encoding.ASCII.GetString(rcv, 0, rcvLength);
                                strPM_0B = Encoding.ASCII.GetString(PM_0B, 0, 2);
                                strPM_15 = Encoding.ASCII.GetString(PM_15, 0, 2);
                                strPM_17 = Encoding.ASCII.GetString(PM_17, 0, 2);
                                strPM_18 = Encoding.ASCII.GetString(PM_18, 0, 2);
                                strPM_19 = Encoding.ASCII.GetString(PM_19, 0, 2);

                                // Checked in order, and the first match wins. okPicMode is set
                                // true in every branch, including no match, so here it only
                                // records that a reply was parsed.
                                if (strCarData.CompareTo(strPM_0B) == 0)
                                {
                                    okPicMode = true;
                                    pmdata = 1;
                                }
                                else if (strCarData.CompareTo(strPM_18) == 0)
                                {
                                    okPicMode = true;
                                    pmdata = 1;
                                }
                                else if (strCarData.CompareTo(strPM_19) == 0)
                                {
                                    okPicMode = true;
                                    pmdata = 1;
                                }
                                else if (strCarData.CompareTo(strPM_15) == 0)
                                {
                                    okPicMode = true;
                                    pmdata = 2;
                                }
                                else if (strCarData.CompareTo(strPM_17) == 0)
                                {
                                    okPicMode = true;
                                    pmdata = 3;
                                }
                                else
                                {
                                    okPicMode = true;

                                }
                                this.error_code = AppControl.ErrorCode.SUCCESS;
                                break;

                            case 1: // 応答エラー
                                this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                                break;

                            case 2: // タイムアウト
                                this.error_code = AppControl.ErrorCode.TIMEOUT;
                                break;

                            case 3: // ハード接続なし
                                this.error_code = AppControl.ErrorCode.DISCONNECT;
                                break;

                            default:// 未応答
                                this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        // 応答待ち時間の測定を停止
                        if (this.timeout_timer.Enabled)
                        {
                            this.timeout_timer.Stop();
                        }

                        this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                    }

                    // OSD解析で応答正常終了した時
                    if (this.error_code == AppControl.ErrorCode.SUCCESS)
                    {
                        // Success ends the loop; process_type becomes DO, and pmdata keeps the
                        // value set above.
                        trial = TRIALNUM;
                        this.process_type = AppControl.ProcessType.DO;
                    }
                    // OSD解析に応答エラーだった時
                    else
                    {
                        if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                        { }
                        else if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                        { }
                        else if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                        {
                            // Reconnects in Cedia mode even though this method does not switch
                            // modes itself.
                            for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                            {
                                this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化

                                System.Threading.Thread.Sleep(250);

                                if (this.okNetWork) break;
                            }

                            // 再接続失敗したら「再起動メッセージ」
                            if (!this.okNetWork)
                            {
                                this.process_type = AppControl.ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (this.error_code == AppControl.ErrorCode.NOT_RESPONSE)
                        {
                            // Shuts down, then reconnects; a failed reconnect returns with RE_BOOT
                            // and pmdata 0.
                            this.shutDownNetwork();
                            System.Threading.Thread.Sleep(250);

                            for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                            {
                                this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化
                                System.Threading.Thread.Sleep(250);

                                if (this.okNetWork) break;
                            }

                            // 再接続失敗したら「再起動メッセージ」
                            if (!this.okNetWork)
                            {
                                this.process_type = AppControl.ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (this.error_code == AppControl.ErrorCode.NULL)
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                        else if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                        {
                            // A failed send returns TOP at once with pmdata 0, skipping the
                            // last-trial CLOSE check below.
                            this.process_type = AppControl.ProcessType.TOP;
                            return;
                        }
                        else
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                    }
                    // This check is reached only by error replies and timeouts, or by disconnects
                    // and missing replies after a successful reconnect. On the last trial these
                    // set CLOSE. For example, with TRIALNUM 3, three timeouts in a row leave
                    // process_type CLOSE and pmdata 0.
                    if (this.error_code != AppControl.ErrorCode.SUCCESS)
                    {
                        if (trial == (TRIALNUM - 1))
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                        }

                    }

                }
            }

        }
        /// <summary>
        /// Uses the same query and retry handling as the out-parameter overload, but reports only
        /// through okPicMode. It gives false when the reply matches PM_0B, PM_18 or PM_19 and true
        /// for any other reply. On failure okPicMode keeps its previous value.
        /// </summary>
        public void getPicModeFAHDR()
        {
            bool okSetCommand;

            byte param = 0;
            okSetCommand = true;

            if (okSetCommand)
            {
                rcv_status = -1;    // 初期化

                for (int trial = 0; trial < TRIALNUM; trial++)
                {
                    // 応答待ち時間を測定開始
                    timeout_timer.Start();
                    System.Threading.Thread.Sleep(100);                 // port delay

                    // OSDを解析：コマンド送信
                    bool success_send_command;
                    success_send_command = this.getPM(param);

                    // データ送信が正常終了した場合
                    if (success_send_command)
                    {
                        // 応答が終わるまで待機する
                        while (true)
                        {
                            System.Threading.Thread.Sleep(10);

                            if (!rcv_flag)
                            {
                                break;
                            }
                        }

                        // 応答待ち時間の測定を停止
                        if (this.timeout_timer.Enabled)
                        {
                            this.timeout_timer.Stop();
                        }

                        switch (AppControl.rcv_status)
                        {
                            case 0: // 応答
                                byte[] rcv = new byte[this.rcvLength];
                                for (int i = 0; i < this.rcvLength; i++)
                                {
                                    rcv[i] = this.rcvData[i];
                                }

                                String strCarData, strPM_0B, strPM_18, strPM_19;

                                // Only the first two bytes of each PM_ array are compared against
                                // the full reply.
                                strCarData = Encoding.ASCII.GetString(rcv, 0, rcvLength);
                                strPM_0B = Encoding.ASCII.GetString(PM_0B, 0, 2);
                                strPM_18 = Encoding.ASCII.GetString(PM_18, 0, 2);
                                strPM_19 = Encoding.ASCII.GetString(PM_19, 0, 2);

                                // PM_15 and PM_17 are not checked here, so replies with those
                                // modes give okPicMode true.
                                if (strCarData.CompareTo(strPM_0B) == 0)
                                {
                                    okPicMode = false;
                                }
                                else if (strCarData.CompareTo(strPM_18) == 0)
                                {
                                    okPicMode = false;
                                }
                                else if (strCarData.CompareTo(strPM_19) == 0)
                                {
                                    okPicMode = false;
                                }
                                else
                                {
                                    okPicMode = true;

                                }
                                this.error_code = AppControl.ErrorCode.SUCCESS;
                                break;

                            case 1: // 応答エラー
                                this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                                break;

                            case 2: // タイムアウト
                                this.error_code = AppControl.ErrorCode.TIMEOUT;
                                break;

                            case 3: // ハード接続なし
                                this.error_code = AppControl.ErrorCode.DISCONNECT;
                                break;

                            default:// 未応答
                                this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        // 応答待ち時間の測定を停止
                        if (this.timeout_timer.Enabled)
                        {
                            this.timeout_timer.Stop();
                        }

                        this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                    }

                    // OSD解析で応答正常終了した時
                    if (this.error_code == AppControl.ErrorCode.SUCCESS)
                    {
                        trial = TRIALNUM;
                        this.process_type = AppControl.ProcessType.DO;
                    }
                    // OSD解析に応答エラーだった時
                    else
                    {
                        if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                        { }
                        else if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                        { }
                        else if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                        {
                            for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                            {
                                this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化

                                System.Threading.Thread.Sleep(250);

                                if (this.okNetWork) break;
                            }

                            // 再接続失敗したら「再起動メッセージ」
                            if (!this.okNetWork)
                            {
                                this.process_type = AppControl.ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (this.error_code == AppControl.ErrorCode.NOT_RESPONSE)
                        {
                            this.shutDownNetwork();
                            System.Threading.Thread.Sleep(250);

                            for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                            {
                                this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化
                                System.Threading.Thread.Sleep(250);

                                if (this.okNetWork) break;
                            }

                            // 再接続失敗したら「再起動メッセージ」
                            if (!this.okNetWork)
                            {
                                this.process_type = AppControl.ProcessType.RE_BOOT;
                                return;
                            }
                        }
                        else if (this.error_code == AppControl.ErrorCode.NULL)
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                        else if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                        {
                            this.process_type = AppControl.ProcessType.TOP;
                            return;
                        }
                        else
                        {
                            this.process_type = AppControl.ProcessType.CLOSE;
                            return;
                        }
                    }
                    // As in the other overload, the last failed trial sets CLOSE; okPicMode is not
                    // touched on that path.
                    if (this.error_code != AppControl.ErrorCode.SUCCESS)
                    {
                      if (trial == (TRIALNUM - 1))
                      {
                        this.process_type = AppControl.ProcessType.CLOSE;
                      }

                    }

                }
            }
        }

      /// <summary>
      /// Reads the HDR processing value with getPMHP and returns a copy of the raw reply in
      /// hdrpros. hdrpros stays null when the send fails, when every trial fails, or when a
      /// reconnect fails, so callers must check for null before using it. Retry, reconnect and
      /// last-trial CLOSE handling match getPicModeFAHDR.
      /// </summary>
      public void getHdrprocessing(out byte[] hdrpros)
      {
        bool okSetCommand;
        byte param = 0;
        okSetCommand = true;
        // Null is the result on every path that does not reach a successful reply.
        hdrpros = null;

        if (okSetCommand)
        {
          rcv_status = -1;    // 初期化

          for (int trial = 0; trial < TRIALNUM; trial++)
          {
            // 応答待ち時間を測定開始
            timeout_timer.Start();
            System.Threading.Thread.Sleep(100);                 // port delay

            // OSDを解析：コマンド送信
            bool success_send_command;
            // getPMHP takes no parameter, unlike getPM; a false return sets TOP and returns with
            // hdrpros still null.
            success_send_command = this.getPMHP();

            // データ送信が正常終了した場合
            if (success_send_command)
            {
              // 応答が終わるまで待機する
              while (true)
              {
                System.Threading.Thread.Sleep(10);

                if (!rcv_flag)
                {
                  break;
                }
              }

              // 応答待ち時間の測定を停止
              if (this.timeout_timer.Enabled)
              {
                this.timeout_timer.Stop();
              }

              switch (AppControl.rcv_status)
              {
                case 0: // 応答
                  byte[] rcv = new byte[this.rcvLength];
                  for (int i = 0; i < this.rcvLength; i++)
                  {
                    rcv[i] = this.rcvData[i];
                  }

                  // The copy is assigned without decoding or checks, so a reply with rcvLength 0
                  // gives a zero-length array rather than null.
                  hdrpros = rcv;

                  this.error_code = AppControl.ErrorCode.SUCCESS;
                  break;

                case 1: // 応答エラー
                  this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                  break;

                case 2: // タイムアウト
                  this.error_code = AppControl.ErrorCode.TIMEOUT;
                  break;

                case 3: // ハード接続なし
                  this.error_code = AppControl.ErrorCode.DISCONNECT;
                  break;

                default:// 未応答
                  this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                  break;
              }
            }
            else
            {
              // 応答待ち時間の測定を停止
              if (this.timeout_timer.Enabled)
              {
                this.timeout_timer.Stop();
              }

              this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
            }

            // OSD解析で応答正常終了した時
            if (this.error_code == AppControl.ErrorCode.SUCCESS)
            {
              trial = TRIALNUM;
              this.process_type = AppControl.ProcessType.DO;
            }
            // OSD解析に応答エラーだった時
            else
            {
              if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
              { }
              else if (this.error_code == AppControl.ErrorCode.TIMEOUT)
              { }
              else if (this.error_code == AppControl.ErrorCode.DISCONNECT)
              {
                for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                {
                  this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化

                  System.Threading.Thread.Sleep(250);

                  if (this.okNetWork) break;
                }

                // 再接続失敗したら「再起動メッセージ」
                if (!this.okNetWork)
                {
                  this.process_type = AppControl.ProcessType.RE_BOOT;
                  return;
                }
              }
              else if (this.error_code == AppControl.ErrorCode.NOT_RESPONSE)
              {
                this.shutDownNetwork();
                System.Threading.Thread.Sleep(250);

                for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                {
                  this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化
                  System.Threading.Thread.Sleep(250);

                  if (this.okNetWork) break;
                }

                // 再接続失敗したら「再起動メッセージ」
                if (!this.okNetWork)
                {
                  this.process_type = AppControl.ProcessType.RE_BOOT;
                  return;
                }
              }
              else if (this.error_code == AppControl.ErrorCode.NULL)
              {
                this.process_type = AppControl.ProcessType.CLOSE;
                return;
              }
              else if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
              {
                this.process_type = AppControl.ProcessType.TOP;
                return;
              }
              else
              {
                this.process_type = AppControl.ProcessType.CLOSE;
                return;
              }
            }
            // A failure on the last trial sets CLOSE, and hdrpros remains null.
            if (this.error_code != AppControl.ErrorCode.SUCCESS)
            {
              if (trial == (TRIALNUM - 1))
              {
                this.process_type = AppControl.ProcessType.CLOSE;
              }

            }

          }
        }
      }

        /// <summary>
        /// Reads the color profile (getPM with param 1) into adjParam.colorProfile, the field that
        /// getPctAdjParam decodes for its color temperature and gamma checks. Unlike
        /// getPctAdjParam, it makes no setToCEDIA call and sets CLOSE after the last failed trial.
        /// </summary>
        public void getColorProfile()
        {
            // Clearing the field first means that after any failure colorProfile is null rather
            // than an older value, and getPctAdjParam then decodes it as an empty string.
            adjParam.colorProfile = null;

            bool okSetCommand;
            byte param = 1;
            String profile; // ColorProfile

            // ColorProfile
            if (adjParam.colorProfile != null)
                profile = Encoding.ASCII.GetString(adjParam.colorProfile);
            else
                profile = "";

            rcv_status = -1;    // 初期化

            for (int trial = 0; trial < TRIALNUM; trial++)
            {
                // 応答待ち時間を測定開始
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);                 // port delay

                // OSDを解析：コマンド送信
                bool success_send_command;
                success_send_command = this.getPM(param);

                // データ送信が正常終了した場合
                if (success_send_command)
                {
                    // 応答が終わるまで待機する
                    while (true)
                    {
                        System.Threading.Thread.Sleep(10);

                        if (!rcv_flag)
                        {
                            break;
                        }
                    }

                    // 応答待ち時間の測定を停止
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }

                    switch (AppControl.rcv_status)
                    {
                        case 0: // 応答

                            byte[] rcv = new byte[this.rcvLength];
                            for (int i = 0; i < this.rcvLength; i++)
                            {
                                rcv[i] = this.rcvData[i];
                            }

                            // The field is stored only on a successful reply; error paths keep the
                            // null set at the start.
                            adjParam.colorProfile = rcv;

                            this.error_code = AppControl.ErrorCode.SUCCESS;
                            break;

                        case 1: // 応答エラー
                            this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
                            break;

                        case 2: // タイムアウト
                            this.error_code = AppControl.ErrorCode.TIMEOUT;
                            break;

                        case 3: // ハード接続なし
                            this.error_code = AppControl.ErrorCode.DISCONNECT;
                            break;

                        default:// 未応答
                            this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
                            break;
                    }
                }
                else
                {
                    // 応答待ち時間の測定を停止
                    if (this.timeout_timer.Enabled)
                    {
                        this.timeout_timer.Stop();
                    }

                    this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }

                // OSD解析で応答正常終了した時
                if (this.error_code == AppControl.ErrorCode.SUCCESS)
                {
                    trial = TRIALNUM;
                    this.process_type = AppControl.ProcessType.DO;
                }
                // OSD解析に応答エラーだった時
                else
                {
                    if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE)
                    { }
                    else if (this.error_code == AppControl.ErrorCode.TIMEOUT)
                    { }
                    else if (this.error_code == AppControl.ErrorCode.DISCONNECT)
                    {
                        for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化

                            System.Threading.Thread.Sleep(250);

                            if (this.okNetWork) break;
                        }

                        // 再接続失敗したら「再起動メッセージ」
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code == AppControl.ErrorCode.NOT_RESPONSE)
                    {
                        this.shutDownNetwork();
                        System.Threading.Thread.Sleep(250);

                        for (int i = 0; i < this.CONNECT_TRIALNUM; i++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);      // ハード接続初期化
                            System.Threading.Thread.Sleep(250);

                            if (this.okNetWork) break;
                        }

                        // 再接続失敗したら「再起動メッセージ」
                        if (!this.okNetWork)
                        {
                            this.process_type = AppControl.ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code == AppControl.ErrorCode.NULL)
                    {
                        this.process_type = AppControl.ProcessType.CLOSE;
                        return;
                    }
                    else if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                    {
                        this.process_type = AppControl.ProcessType.TOP;
                        return;
                    }
                    else
                    {
                        this.process_type = AppControl.ProcessType.CLOSE;
                        return;
                    }
                }
                // A failure on the last trial sets CLOSE, and colorProfile is still null.
                if (this.error_code != AppControl.ErrorCode.SUCCESS)
                {
                    if (trial == (TRIALNUM - 1))
                    {
                        this.process_type = AppControl.ProcessType.CLOSE;
                    }

                }
            }
        }
    }
}
