/*
 * Reads the current values of the LEO3 picture-adjustment commands from the projector into a
 * parameter record, and decides which of those commands apply. checkSetEnable_LEO3 takes one
 * command type and returns true when the instance's jpd_param holds a value for it and the
 * projector type, atm_flag and the caller's gamma, color-management and color-temperature switches
 * allow it. getJPD_LEO3 walks every command value from 0 to 64. It skips commands ruled out by
 * earlier replies in the same pass or by device state, and sends each remaining query through
 * getPM3_LEO3 with retries and reconnects. Each reply's bytes go into the matching field of the
 * ref record. If the loop ends without an early return, getJPD_AdjustName compares a stored
 * adjustment name for six picture-mode codes against an expected one and keeps the stored name in
 * pmux when they differ.
 */
using System;
using System.Text;
using System.Threading;

namespace AppCtrl
{
    public partial class AppControl
    {
        #region "パラメータチェック処理"
        /// <summary>
        /// パラメータの機種間判定処理
        /// </summary>
        public bool checkSetEnable_LEO3(EnvCmdTypeLEO3 cmdType,
            bool onGamma, bool onCM, bool onCTemp)
        {
            // Starts false, and each case below can only raise it to true. A command type with no
            // case here, or a case whose conditions fail, therefore returns false.
            bool set_flag = false;
            switch (cmdType)
            {
                // Cases like PM need only a non-null field. Every case reads this.jpd_param, the
                // instance field, not a record passed in by the caller, so the answer reflects
                // whatever that field currently holds.
                case EnvCmdTypeLEO3.PM:
                    if (this.jpd_param.pmpm != null) { set_flag = true; }
                    break;
                // DI also requires ProjectorType.ZP, so on any other projector type it stays false
                // even when pmdi holds a value.
                case EnvCmdTypeLEO3.DI:
                    if (this.jpd_param.pmdi != null)
                    {
                        if (Program.mainCtrl.PJ_Type == ProjectorType.ZP) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.PR:
                    if (this.jpd_param.pmpr != null) { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.CL:
                    if (this.jpd_param.pmcl != null) { set_flag = true; }
                    break;
                // CC and the GR, GG and GB cases below are enabled only when the caller passes
                // onCTemp as true, in addition to their own field being non-null.
                case EnvCmdTypeLEO3.CC:
                    if (this.jpd_param.pmcc != null)
                    {
                        if (onCTemp) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.GR:
                    if (this.jpd_param.pmgr != null)
                    {
                        if (onCTemp) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.GG:
                    if (this.jpd_param.pmgg != null)
                    {
                        if (onCTemp) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.GB:
                    if (this.jpd_param.pmgb != null)
                    {
                        if (onCTemp) { set_flag = true; }
                    }
                    break;
                // OR, OG and OB all test pmor for null. On ProjectorType.X75 they also need
                // onCTemp; on every other type a non-null pmor alone returns true. For example,
                // with a non-X75 type and onCTemp false, OR, OG and OB all return true.
                case EnvCmdTypeLEO3.OR:
                    if (this.jpd_param.pmor != null)
                    {
                        if (Program.mainCtrl.PJ_Type == ProjectorType.X75)
                        {
                            if (onCTemp) { set_flag = true; }
                        }
                        else
                        {
                            set_flag = true;
                        }
                    }
                    break;
                // Same test as OR, on pmor, so OG gives the same answer as OR for any input.
                case EnvCmdTypeLEO3.OG:
                    if (this.jpd_param.pmor != null)
                    {
                        if (Program.mainCtrl.PJ_Type == ProjectorType.X75)
                        {
                            if (onCTemp) { set_flag = true; }
                        }
                        else
                        {
                            set_flag = true;
                        }
                    }
                    break;
                case EnvCmdTypeLEO3.OB:
                    if (this.jpd_param.pmor != null)
                    {
                        if (Program.mainCtrl.PJ_Type == ProjectorType.X75)
                        {
                            if (onCTemp) { set_flag = true; }
                        }
                        else
                        {
                            set_flag = true;
                        }
                    }
                    break;
                // GT, like the other plain cases, ignores all three switches and the projector
                // type.
                case EnvCmdTypeLEO3.GT:
                    if (this.jpd_param.pmgt != null) { set_flag = true; }
                    break;
                // FW, FR, FG and FB need Program.mainCtrl.atm_flag to be true as well as their
                // field. getJPD_LEO3 can rewrite atm_flag while handling the GT reply, so a call
                // made after a read sees that updated value.
                case EnvCmdTypeLEO3.FW:
                    if (this.jpd_param.pmfw != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.FR:
                    if (this.jpd_param.pmfr != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.FG:
                    if (this.jpd_param.pmfg != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.FB:
                    if (this.jpd_param.pmfb != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.CN:
                    if (this.jpd_param.pmcn != null) { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.BR:
                    if (this.jpd_param.pmbr != null) { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.CO:
                    if (this.jpd_param.pmco != null) { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.TI:
                    if (this.jpd_param.pmti != null) { set_flag = true; }
                    break;
                // DC is allowed only on ZH, ZM and ZL projector types, whatever the onGamma, onCM
                // and onCTemp switches say. The US case further down uses the same three-type
                // list.
                case EnvCmdTypeLEO3.DC:
                    if (this.jpd_param.pmdc != null)
                    {
                        if (Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                            Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                            Program.mainCtrl.PJ_Type == ProjectorType.ZL)
                        { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.RN:
                    if (this.jpd_param.pmrn != null) { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.GC:
                    if (this.jpd_param.pmgc != null) { set_flag = true; }
                    break;
                // DR, DG and DB depend only on the caller's onGamma switch besides their field.
                // onCM and onCTemp play no part for them.
                case EnvCmdTypeLEO3.DR:
                    if (this.jpd_param.pmdr != null)
                    {
                        if (onGamma) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.DG:
                    if (this.jpd_param.pmdg != null)
                    {
                        if (onGamma) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.DB:
                    if (this.jpd_param.pmdb != null)
                    {
                        if (onGamma) { set_flag = true; }
                    }
                    break;
                // RW through KB follow the FW pattern: each needs its own field and a true
                // atm_flag.
                case EnvCmdTypeLEO3.RW:
                    if (this.jpd_param.pmrw != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.RR:
                    if (this.jpd_param.pmrr != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.RG:
                    if (this.jpd_param.pmrg != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.RB:
                    if (this.jpd_param.pmrb != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.KW:
                    if (this.jpd_param.pmkw != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.KR:
                    if (this.jpd_param.pmkr != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.KG:
                    if (this.jpd_param.pmkg != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.KB:
                    if (this.jpd_param.pmkb != null && Program.mainCtrl.atm_flag)
                    { set_flag = true; }
                    break;
                // CB needs only its field. The eighteen cases from HR to LM that follow each also
                // need onCM, so passing onCM false disables all of them while CB stays enabled.
                case EnvCmdTypeLEO3.CB:
                    if (this.jpd_param.pmcb != null)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.HR:
                    if (this.jpd_param.pmhr != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.HY:
                    if (this.jpd_param.pmhy != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.HG:
                    if (this.jpd_param.pmhg != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.HC:
                    if (this.jpd_param.pmhc != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.HB:
                    if (this.jpd_param.pmhb != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.HM:
                    if (this.jpd_param.pmhm != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.SR:
                    if (this.jpd_param.pmsr != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.SY:
                    if (this.jpd_param.pmsy != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.SG:
                    if (this.jpd_param.pmsg != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.SC:
                    if (this.jpd_param.pmsc != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.SB:
                    if (this.jpd_param.pmsb != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.SM:
                    if (this.jpd_param.pmsm != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.LR:
                    if (this.jpd_param.pmlr != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.LY:
                    if (this.jpd_param.pmly != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.LG:
                    if (this.jpd_param.pmlg != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.LC:
                    if (this.jpd_param.pmlc != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.LB:
                    if (this.jpd_param.pmlb != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.LM:
                    if (this.jpd_param.pmlm != null)
                    {
                        if (onCM) { set_flag = true; }
                    }
                    break;
                // LL, CM, ME, LA, LP and CV need only their field to be non-null.
                case EnvCmdTypeLEO3.LL:
                    if (this.jpd_param.pmll != null)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.CM:
                    if (this.jpd_param.pmcm != null)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.ME:
                    if (this.jpd_param.pmme != null)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.LA:
                    if (this.jpd_param.pmla != null)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.LP:
                    if (this.jpd_param.pmlp != null)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.CV:
                    if (this.jpd_param.pmcv != null)
                    { set_flag = true; }
                    break;
                // US uses the same ZH, ZM, ZL model restriction as DC.
                case EnvCmdTypeLEO3.US:
                    if (this.jpd_param.pmus != null)
                    {
                        if (Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                            Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                            Program.mainCtrl.PJ_Type == ProjectorType.ZL)
                        { set_flag = true; }
                    }
                    break;
                case EnvCmdTypeLEO3.GM:
                    if (this.jpd_param.pmgm != null)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.EN:
                    if (this.jpd_param.pmen != null)
                    { set_flag = true; }
                    break;
                // TL is the inverse of the FW and RW groups: it is enabled only while atm_flag is
                // false. For any one atm_flag value, TL and the atm-dependent commands cannot both
                // return true.
                case EnvCmdTypeLEO3.TL:
                    if (this.jpd_param.pmtl != null && !Program.mainCtrl.atm_flag)
                    {
                        set_flag = true;
                    }
                    break;
                case EnvCmdTypeLEO3.BN:
                    if (this.jpd_param.pmbn != null)
                    { set_flag = true; }
                    break;
                case EnvCmdTypeLEO3.QN:
                    if (this.jpd_param.pmqn != null)
                    { set_flag = true; }
                    break;
            }

            return set_flag;
        } 
        #endregion

        #region "tool to initialize jpd for LEO3"

        /// <summary>
        /// 全てのパラメータを取得する処理
        /// </summary>
        /// <param name="jpd_param"></param>
        public void getJPD_LEO3(ref FileIO_Library.FileIO.st_parame jpd_param)
        {
            // Result of each getPM3_LEO3 call. False means the query was not sent, which leads to
            // NOT_SETCOMMAND and ends the pass.
            bool send_flag;
            // With start 0 and end 64 inclusive, the loop visits 65 command values. end also
            // scales the progress value. cmdType is a byte and end is well below 255, so cmdType++
            // cannot wrap and the loop ends after 64.
            byte start = 0;
            byte end = 64;

            // These six flags come from replies earlier in this same pass and gate later commands:
            // GT sets gammatype_onGT, GC sets gammatype_onGC, CB sets cm_onCB, DI sets cm_onDI, CL
            // sets chg_onCL and LL sets chg_onLL. Command values are visited in ascending order,
            // so a flag can only affect commands whose enum value is higher than the one that sets
            // it. All six start false on every call.
            bool gammatype_onGT = false;
            bool gammatype_onGC = false;
            bool cm_onCB = false;
            bool cm_onDI = false;
            bool chg_onCL = false;
            bool chg_onLL = false;
            for (byte cmdType = start; cmdType <= end; cmdType++)
            {
                //取得失敗時に
                //再取得に間違ったパラメータを返してはいけないので初期化する。
                rcv_status = -1;

                #region checkConditionOff
                // FW, DR, DG and DB are queried only when pmgt has a value, gammatype_onGT was set
                // by a GT reply during this pass, and atm_flag is true. A pmgt already present in
                // the caller's record is not enough without the flag.
                if (cmdType == (byte)EnvCmdTypeLEO3.FW ||
                    cmdType == (byte)EnvCmdTypeLEO3.DR ||
                    cmdType == (byte)EnvCmdTypeLEO3.DG ||
                    cmdType == (byte)EnvCmdTypeLEO3.DB)
                {
                    if (jpd_param.pmgt == null || !gammatype_onGT) { continue; }
                    if (!Program.mainCtrl.atm_flag) { continue; }
                }
                // CM is skipped when pmll is null or the LL reply set chg_onLL. Otherwise, when
                // cmdfreq_flag is set, no query is sent: pmcm[0] is written as 48 and the command
                // is skipped. In that branch pmcm must already hold an array.
                if (cmdType == (byte)EnvCmdTypeLEO3.CM)
                {
                    if (jpd_param.pmll == null || chg_onLL)
                    {
                        continue;
                    }
                    else
                    {
                        if (Program.mainCtrl.cmdfreq_flag)
                        {
                            jpd_param.pmcm[0] = 48;
                            continue;
                        }
                    }
                }

                // TL is not queried while atm_flag is true. atm_flag may have been recomputed
                // earlier in this pass from the GT reply.
                if (Program.mainCtrl.atm_flag &&
                    cmdType == (byte)EnvCmdTypeLEO3.TL) { continue; }
                // FR, FG, FB, CN and the RW to KB group are skipped once the GC reply set
                // gammatype_onGC, and also whenever atm_flag is false. CN is in this group here
                // although checkSetEnable_LEO3 tests only its field.
                if (cmdType == (byte)EnvCmdTypeLEO3.FR ||
                    cmdType == (byte)EnvCmdTypeLEO3.FG ||
                    cmdType == (byte)EnvCmdTypeLEO3.FB ||
                    cmdType == (byte)EnvCmdTypeLEO3.CN ||
                    cmdType == (byte)EnvCmdTypeLEO3.RW ||
                    cmdType == (byte)EnvCmdTypeLEO3.RR ||
                    cmdType == (byte)EnvCmdTypeLEO3.RG ||
                    cmdType == (byte)EnvCmdTypeLEO3.RB ||
                    cmdType == (byte)EnvCmdTypeLEO3.KW ||
                    cmdType == (byte)EnvCmdTypeLEO3.KR ||
                    cmdType == (byte)EnvCmdTypeLEO3.KG ||
                    cmdType == (byte)EnvCmdTypeLEO3.KB)
                {
                    if (gammatype_onGC) { continue; }
                    if (!Program.mainCtrl.atm_flag) { continue; }
                }
                // The eighteen H, S and L commands are queried only when pmcb has a value and the
                // CB reply did not set cm_onCB.
                if ((cmdType == (byte)EnvCmdTypeLEO3.HR ||
                    cmdType == (byte)EnvCmdTypeLEO3.HY ||
                    cmdType == (byte)EnvCmdTypeLEO3.HG ||
                    cmdType == (byte)EnvCmdTypeLEO3.HC ||
                    cmdType == (byte)EnvCmdTypeLEO3.HB ||
                    cmdType == (byte)EnvCmdTypeLEO3.HM ||
                    cmdType == (byte)EnvCmdTypeLEO3.SR ||
                    cmdType == (byte)EnvCmdTypeLEO3.SY ||
                    cmdType == (byte)EnvCmdTypeLEO3.SG ||
                    cmdType == (byte)EnvCmdTypeLEO3.SC ||
                    cmdType == (byte)EnvCmdTypeLEO3.SB ||
                    cmdType == (byte)EnvCmdTypeLEO3.SM ||
                    cmdType == (byte)EnvCmdTypeLEO3.LR ||
                    cmdType == (byte)EnvCmdTypeLEO3.LY ||
                    cmdType == (byte)EnvCmdTypeLEO3.LG ||
                    cmdType == (byte)EnvCmdTypeLEO3.LC ||
                    cmdType == (byte)EnvCmdTypeLEO3.LB ||
                    cmdType == (byte)EnvCmdTypeLEO3.LM) &&
                    (jpd_param.pmcb == null || cm_onCB))
                { continue; }
                // CC needs a CL value. It is also skipped when the CL reply set chg_onCL, which
                // happens whenever CL's first two bytes are not one of the four pairs listed in
                // the CL case below.
                if ((jpd_param.pmcl == null && cmdType == (byte)EnvCmdTypeLEO3.CC) ||
                    (chg_onCL && cmdType == (byte)EnvCmdTypeLEO3.CC))
                { continue; }
                // GR, GG, GB, OR, OG and OB need only a CL value. Unlike CC, they are still
                // queried when chg_onCL is set.
                if ((cmdType == (byte)EnvCmdTypeLEO3.GR ||
                    cmdType == (byte)EnvCmdTypeLEO3.GG ||
                    cmdType == (byte)EnvCmdTypeLEO3.GB ||
                    cmdType == (byte)EnvCmdTypeLEO3.OR ||
                    cmdType == (byte)EnvCmdTypeLEO3.OG ||
                    cmdType == (byte)EnvCmdTypeLEO3.OB) &&
                    jpd_param.pmcl == null)
                { continue; }
                // When b_leo3_lazor_flag is false, LA needs a DI value whose reply did not set
                // cm_onDI. When b_leo3_lazor_flag is true, this test never skips LA.
                if (!b_leo3_lazor_flag && ((jpd_param.pmdi == null || cm_onDI) && cmdType == (byte)EnvCmdTypeLEO3.LA))
                { continue; }
                // RN is queried only when b_leo3_lazor_flag is true.
                if (cmdType == (byte)EnvCmdTypeLEO3.RN && b_leo3_lazor_flag == false)
                { continue; }
                // US requires b_leo3_lazor_flag to be true, and is skipped even then while
                // source_type is _3D60Hz.
                if (cmdType == (byte)EnvCmdTypeLEO3.US)
                {
                    if (b_leo3_lazor_flag == true)
                    {
                        if (Program.mainCtrl.source_type == SourceType._3D60Hz
                            || Program.mainCtrl.source_type == SourceType._3D60Hz)
                        { continue; }
                    }
                    else { continue; }
                }
                // ME is skipped for a _3D60Hz source and queried for every other source type.
                if (cmdType == (byte)EnvCmdTypeLEO3.ME)
                {
                    if (Program.mainCtrl.source_type == SourceType._3D60Hz
                        || Program.mainCtrl.source_type == SourceType._3D60Hz)
                    { continue; }
                }
                // Exactly one of LP and CV is queried on each pass. LP is dropped when
                // b_leo3_lazor_flag and OkVersionLEO3Kai2 are both true; CV is dropped in every
                // other case.
                if (b_leo3_lazor_flag == true && Program.mainCtrl.OkVersionLEO3Kai2)
                {
                    if (cmdType == (byte)EnvCmdTypeLEO3.LP) { continue; }
                }
                else
                {
                    if (cmdType == (byte)EnvCmdTypeLEO3.CV) { continue; }
                }
                #endregion

                // Progress in percent, updated only for commands that passed the skip checks.
                // Integer division truncates: cmdType 1 gives 100/64 = 1, 32 gives 3200/64 = 50,
                // and the last value 64 gives exactly 100.
                this.status_jpdExport = (cmdType * 100) / end;

                // Makes up to TRIALNUM - 1 attempts per command. GET_ERRORCODE and TIMEOUT simply
                // try again, and a successful reconnect also leads to another attempt. If every
                // attempt ends with a retryable code, the field keeps whatever the record already
                // held and the outer loop moves on to the next command.
                for (int retryCount = 0; retryCount < TRIALNUM - 1; retryCount++)
                {
                    // The timeout timer starts before the 100 ms pause and the send. It is stopped
                    // below in both the sent and not-sent branches, so it is never left running
                    // into the next attempt.
                    timeout_timer.Start();
                    System.Threading.Thread.Sleep(100);
                    // The reply does not come back from this call. It arrives through rcv_flag,
                    // rcv_status, rcvData and rcvLength, which this method reads only after the
                    // wait loop below.
                    send_flag = this.getPM3_LEO3((EnvCmdTypeLEO3)cmdType);

                    if (send_flag)
                    {
                        // Polls every SN_NUM milliseconds with no upper bound on the wait. The
                        // loop ends only when rcv_flag becomes false.
                        while (true)
                        //GetState==true 完了待ち
                        //応答を代入するjpd_paramに別タスクからの代入が発生したときに
                        //getJPD_LEO3が終了し、getJPD_FIxParamが行われてしまいます。
                        //→存在しないパラメータから情報を返してはいけないので
                        //処理完了を待つように
                        {
                            System.Threading.Thread.Sleep(SN_NUM);
                            if (!rcv_flag) { break; }
                        }

                        if (this.timeout_timer.Enabled)
                        //応答時間内の処理であることを確認してから代入する
                        {
                            this.timeout_timer.Stop();
                        }

                        // If nothing updated rcv_status since it was reset to -1 at the top of the
                        // iteration, it falls to default and is treated as NOT_RESPONSE.
                        switch (rcv_status)
                        {
                            case 0:
                                // Copies exactly rcvLength bytes into a fresh array, so each
                                // stored field keeps its own bytes when rcvData is refilled by the
                                // next query.
                                byte[] data = new byte[this.rcvLength];
                                for (int i = 0; i < this.rcvLength; i++)
                                {
                                    data[i] = this.rcvData[i];
                                }

                                // Stores the copy in the field for this command. A few cases also
                                // test the reply bytes to set the skip flags used later in this
                                // pass.
                                switch ((EnvCmdTypeLEO3)cmdType)
                                {
                                    case EnvCmdTypeLEO3.PM:
                                        jpd_param.pmpm = data;
                                        break;
                                    case EnvCmdTypeLEO3.DI:
                                        // DI is stored only when b_leo3_lazor_flag is false. A
                                        // first byte of 49 or 50 sets cm_onDI, which later skips
                                        // LA.
                                        if (!b_leo3_lazor_flag)
                                        {
                                            jpd_param.pmdi = data;
                                            if (jpd_param.pmdi[0] == 49 || jpd_param.pmdi[0] == 50)
                                            {
                                                cm_onDI = true;
                                            }
                                        }
                                        break;
                                    case EnvCmdTypeLEO3.PR:
                                        jpd_param.pmpr = data;
                                        break;
                                    case EnvCmdTypeLEO3.CL:
                                        // chg_onCL becomes true unless the first two bytes are
                                        // (48,65), (48,66), (48,67) or (49,52). For example,
                                        // (49,53) sets it and CC is then skipped. The reply must
                                        // have at least two bytes here.
                                        jpd_param.pmcl = data;
                                        //ここから↓の制御は、画質が異なる時に
                                        //checkCTempRange、initGMaxGainの制御の状態が
                                        //変わる為追従する

                                        // 0:A 1:B 2:C 4:Native動作                                        
                                        if (!((jpd_param.pmcl[0] == 48 && jpd_param.pmcl[1] == 65) ||
                                            (jpd_param.pmcl[0] == 48 && jpd_param.pmcl[1] == 66) ||
                                            (jpd_param.pmcl[0] == 48 && jpd_param.pmcl[1] == 67) ||
                                            (jpd_param.pmcl[0] == 49 && jpd_param.pmcl[1] == 52)))
                                        { chg_onCL = true; }
                                        break;
                                    case EnvCmdTypeLEO3.CC:
                                        jpd_param.pmcc = data;
                                        break;
                                    case EnvCmdTypeLEO3.GR:
                                        jpd_param.pmgr = data;
                                        break;
                                    case EnvCmdTypeLEO3.GG:
                                        jpd_param.pmgg = data;
                                        break;
                                    case EnvCmdTypeLEO3.GB:
                                        jpd_param.pmgb = data;
                                        break;
                                    case EnvCmdTypeLEO3.OR:
                                        jpd_param.pmor = data;
                                        break;
                                    case EnvCmdTypeLEO3.OG:
                                        jpd_param.pmog = data;
                                        break;
                                    case EnvCmdTypeLEO3.OB:
                                        jpd_param.pmob = data;
                                        break;
                                    case EnvCmdTypeLEO3.GT:
                                        jpd_param.pmgt = data;
                                        // A first byte of 48 with a second byte of 52, 53 or 54
                                        // sets gammatype_onGT, which lets FW, DR, DG and DB be
                                        // queried. Bytes 49 and 53 instead recompute atm_flag from
                                        // getMaxCll and getMaxFall: false if either value is
                                        // non-zero, true only if both are zero. The new atm_flag
                                        // then drives the later skips and checkSetEnable_LEO3.
                                        if (jpd_param.pmgt[0] == 48)
                                        {
                                            if (jpd_param.pmgt[1] == 52 || jpd_param.pmgt[1] == 53 ||
                                                jpd_param.pmgt[1] == 54)
                                            { gammatype_onGT = true; }
                                        }
                                        else if (jpd_param.pmgt[0] == 49 && jpd_param.pmgt[1] == 53)
                                        {
                                            int maxCLL = 0;
                                            int maxFALL = 0;
                                            Program.mainCtrl.getMaxCll(out maxCLL);
                                            Program.mainCtrl.getMaxFall(out maxFALL);
                                            if (maxCLL != 0 || maxFALL != 0) { Program.mainCtrl.atm_flag = false; }
                                            else { Program.mainCtrl.atm_flag = true; }
                                        }
                                        break;
                                    case EnvCmdTypeLEO3.FW:
                                        jpd_param.pmfw = data;
                                        break;
                                    case EnvCmdTypeLEO3.FR:
                                        jpd_param.pmfr = data;
                                        break;
                                    case EnvCmdTypeLEO3.FG:
                                        jpd_param.pmfg = data;
                                        break;
                                    case EnvCmdTypeLEO3.FB:
                                        jpd_param.pmfb = data;
                                        break;
                                    case EnvCmdTypeLEO3.CN:
                                        jpd_param.pmcn = data;
                                        break;
                                    case EnvCmdTypeLEO3.BR:
                                        jpd_param.pmbr = data;
                                        break;
                                    case EnvCmdTypeLEO3.CO:
                                        jpd_param.pmco = data;
                                        break;
                                    case EnvCmdTypeLEO3.TI:
                                        jpd_param.pmti = data;
                                        break;
                                    case EnvCmdTypeLEO3.DC:
                                        // DC is always queried, but its reply is stored only when
                                        // b_leo3_lazor_flag is true.
                                        if (b_leo3_lazor_flag)
                                        {
                                            jpd_param.pmdc = data;
                                        }
                                        break;
                                    case EnvCmdTypeLEO3.RN:
                                        jpd_param.pmrn = data;
                                        break;
                                    case EnvCmdTypeLEO3.GC:
                                        jpd_param.pmgc = data;
                                        // Only the second byte is tested: 52, 53 or 54 sets
                                        // gammatype_onGC, which then skips FR, FG, FB, CN and the
                                        // RW to KB group.
                                        if (jpd_param.pmgc[1] == 52 || jpd_param.pmgc[1] == 53 ||
                                            jpd_param.pmgc[1] == 54)
                                        { gammatype_onGC = true; }
                                        break;
                                    case EnvCmdTypeLEO3.DR:
                                        jpd_param.pmdr = data;
                                        break;
                                    case EnvCmdTypeLEO3.DG:
                                        jpd_param.pmdg = data;
                                        break;
                                    case EnvCmdTypeLEO3.DB:
                                        jpd_param.pmdb = data;
                                        break;
                                    case EnvCmdTypeLEO3.RW:
                                        jpd_param.pmrw = data;
                                        break;
                                    case EnvCmdTypeLEO3.RR:
                                        jpd_param.pmrr = data;
                                        break;
                                    case EnvCmdTypeLEO3.RG:
                                        jpd_param.pmrg = data;
                                        break;
                                    case EnvCmdTypeLEO3.RB:
                                        jpd_param.pmrb = data;
                                        break;
                                    case EnvCmdTypeLEO3.KW:
                                        jpd_param.pmkw = data;
                                        break;
                                    case EnvCmdTypeLEO3.KR:
                                        jpd_param.pmkr = data;
                                        break;
                                    case EnvCmdTypeLEO3.KG:
                                        jpd_param.pmkg = data;
                                        break;
                                    case EnvCmdTypeLEO3.KB:
                                        jpd_param.pmkb = data;
                                        break;
                                    case EnvCmdTypeLEO3.CB:
                                        jpd_param.pmcb = data;
                                        // A first byte of 48 sets cm_onCB, which skips all
                                        // eighteen H, S and L commands.
                                        if (jpd_param.pmcb[0] == 48)
                                        { cm_onCB = true; }
                                        break;
                                    case EnvCmdTypeLEO3.HR:
                                        jpd_param.pmhr = data;
                                        break;
                                    case EnvCmdTypeLEO3.HY:
                                        jpd_param.pmhy = data;
                                        break;
                                    case EnvCmdTypeLEO3.HG:
                                        jpd_param.pmhg = data;
                                        break;
                                    case EnvCmdTypeLEO3.HC:
                                        jpd_param.pmhc = data;
                                        break;
                                    case EnvCmdTypeLEO3.HB:
                                        jpd_param.pmhb = data;
                                        break;
                                    case EnvCmdTypeLEO3.HM:
                                        jpd_param.pmhm = data;
                                        break;
                                    case EnvCmdTypeLEO3.SR:
                                        jpd_param.pmsr = data;
                                        break;
                                    case EnvCmdTypeLEO3.SY:
                                        jpd_param.pmsy = data;
                                        break;
                                    case EnvCmdTypeLEO3.SG:
                                        jpd_param.pmsg = data;
                                        break;
                                    case EnvCmdTypeLEO3.SC:
                                        jpd_param.pmsc = data;
                                        break;
                                    case EnvCmdTypeLEO3.SB:
                                        jpd_param.pmsb = data;
                                        break;
                                    case EnvCmdTypeLEO3.SM:
                                        jpd_param.pmsm = data;
                                        break;
                                    case EnvCmdTypeLEO3.LR:
                                        jpd_param.pmlr = data;
                                        break;
                                    case EnvCmdTypeLEO3.LY:
                                        jpd_param.pmly = data;
                                        break;
                                    case EnvCmdTypeLEO3.LG:
                                        jpd_param.pmlg = data;
                                        break;
                                    case EnvCmdTypeLEO3.LC:
                                        jpd_param.pmlc = data;
                                        break;
                                    case EnvCmdTypeLEO3.LB:
                                        jpd_param.pmlb = data;
                                        break;
                                    case EnvCmdTypeLEO3.LM:
                                        jpd_param.pmlm = data;
                                        break;
                                    case EnvCmdTypeLEO3.LL:
                                        jpd_param.pmll = data;
                                        // A first byte of 49 sets chg_onLL, which skips CM.
                                        if (jpd_param.pmll[0] == 49)
                                        { chg_onLL = true; }
                                        break;
                                    case EnvCmdTypeLEO3.CM:
                                        jpd_param.pmcm = data;
                                        break;
                                    case EnvCmdTypeLEO3.ME:
                                        jpd_param.pmme = data;
                                        break;
                                    case EnvCmdTypeLEO3.LA:
                                        jpd_param.pmla = data;
                                        break;
                                    case EnvCmdTypeLEO3.LP:
                                        jpd_param.pmlp = data;
                                        break;
                                    case EnvCmdTypeLEO3.CV:
                                        jpd_param.pmcv = data;
                                        break;
                                    case EnvCmdTypeLEO3.US:
                                        // The skip checks above already require b_leo3_lazor_flag
                                        // for US, so this test is true whenever US reaches this
                                        // point.
                                        if (b_leo3_lazor_flag)
                                        {
                                            jpd_param.pmus = data;
                                        }
                                        break;
                                    case EnvCmdTypeLEO3.GM:
                                        jpd_param.pmgm = data;
                                        break;
                                    case EnvCmdTypeLEO3.EN:
                                        jpd_param.pmen = data;
                                        break;
                                    case EnvCmdTypeLEO3.TL:
                                        jpd_param.pmtl = data;
                                        break;
                                    case EnvCmdTypeLEO3.BN:
                                        jpd_param.pmbn = data;
                                        break;
                                    case EnvCmdTypeLEO3.QN:
                                        jpd_param.pmqn = data;
                                        break;
                                }
                                // SUCCESS is set for every status 0, including the DI and DC cases
                                // that discarded the reply.
                                this.error_code = ErrorCode.SUCCESS;
                                break;
                            // Statuses 1, 2 and 3 map to GET_ERRORCODE, TIMEOUT and DISCONNECT,
                            // and the reply is not stored in any of them.
                            case 1:
                                this.error_code = ErrorCode.GET_ERRORCODE;
                                break;
                            case 2:
                                this.error_code = ErrorCode.TIMEOUT;
                                break;
                            case 3:
                                this.error_code = ErrorCode.DISCONNECT;
                                break;
                            default:
                                this.error_code = ErrorCode.NOT_RESPONSE;
                                break;
                        }
                    }
                    else
                    {
                        // The query was not sent. The timer is stopped, and NOT_SETCOMMAND then
                        // ends the whole pass below.
                        if (this.timeout_timer.Enabled)
                        //応答時間内の処理であることを確認してから代入する
                        {
                            this.timeout_timer.Stop();
                        }
                        this.error_code = ErrorCode.NOT_SETCOMMAND;
                    }
                    #region エラーハンドリング
                    // Setting retryCount to TRIALNUM makes the loop's increment and test fail, so
                    // no further attempts are made for this command. process_type returns to DO.
                    if (this.error_code == ErrorCode.SUCCESS)
                    {
                        retryCount = TRIALNUM;
                        this.process_type = ProcessType.DO;
                        continue;
                    }
                    else if (this.error_code == ErrorCode.GET_ERRORCODE)
                    {
                        // GET_ERRORCODE and TIMEOUT retry the same command without touching the
                        // connection.
                        continue;
                    }
                    else if (this.error_code == ErrorCode.TIMEOUT)
                    {
                        continue;
                    }
                    else if (this.error_code == ErrorCode.DISCONNECT)
                    {
                        //再接続を試みる
                        for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                        {
                            // Reconnects in Cedia command mode up to CONNECT_TRIALNUM times,
                            // waiting WAIT_TIME ms after each try and stopping at the first try
                            // that leaves okNetWork true.
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);

                            if (this.okNetWork) { break; }
                        }

                        // If no try succeeded, process_type becomes RE_BOOT and the method returns
                        // immediately. The remaining commands are not read and getJPD_AdjustName
                        // is not called.
                        if (!this.okNetWork)
                        {
                            this.process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code == ErrorCode.NOT_RESPONSE)
                    {
                        //切断を命令する
                        this.shutDownNetwork();

                        // After NOT_RESPONSE the connection is shut down first, and WAIT_TIME
                        // passes before the same reconnect loop runs. A successful reconnect lets
                        // the retry loop try the command again.
                        System.Threading.Thread.Sleep(WAIT_TIME);

                        //再接続を試みる
                        for (int cnt = 0; cnt < CONNECT_TRIALNUM; cnt++)
                        {
                            this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            if (this.okNetWork) { break; }
                        }


                        // Same outcome as the DISCONNECT path: RE_BOOT and an immediate return if
                        // the network never came back.
                        if (!this.okNetWork)
                        {
                            this.process_type = ProcessType.RE_BOOT;
                            return;
                        }
                    }
                    else if (this.error_code == ErrorCode.NULL)
                    {
                        // ErrorCode.NULL and any code not handled by an earlier branch set CLOSE
                        // and return, abandoning the rest of the pass.
                        this.process_type = ProcessType.CLOSE;
                        return;
                    }
                    else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                    {
                        // A single query that could not be sent aborts the whole pass with
                        // process_type TOP.
                        this.process_type = ProcessType.TOP;
                        return;
                    }
                    else
                    {
                        this.process_type = ProcessType.CLOSE;
                        return;
                    }
                    #endregion
                }
            }

            //画質情報が正しく出来ているか診断できる変数を取得する
            getJPD_AdjustName();
        }


        /// <summary>
        /// 画質情報が正しく出来ているか診断できる変数を取得する
        /// </summary>
        private void getJPD_AdjustName()
        {
            // Stays at its initial value when pictureMode is null. That value matches no case
            // below, so the method returns without changes.
            string index_name = "";
            if (Program.mainCtrl.adjParam.pictureMode != null)
            {
                // The pictureMode bytes are read as ASCII text so they can be compared with the
                // two-character codes below.
                index_name = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.pictureMode);
            }

            // Only the six codes from 0C to 11 go on; any other picture mode leaves pmux
            // untouched.
            switch (index_name)
            {
                case "0C":
                case "0D":
                case "0E":
                case "0F":
                case "10":
                case "11":
                    break;
                default:
                    return;

            }

            int n = 0;
            //"0C"とかをintに", NumberStyles.AllowHexSpecifier"が無いと　int.TryParse("0C", out n);//int　nに　12 (10が出来ない)

            if (int.TryParse(index_name, System.Globalization.NumberStyles.AllowHexSpecifier, null, out n))
            {
                // Hex parsing turns 0C..11 into 12..17, so n ends up between 0 and 5. For example,
                // 0F parses to 15 and n becomes 3.
                n = n - 12;
            }

            //int　nの数値を配列化
            byte[] src_Name = { 85, 115, 101, 114, 49, 32, 32, 32, 32, 32 };
            //0:85 = U
            //1:115 = s
            //2:101 = e
            //3:114 = r
            //5:32 = ""
            src_Name[4] += (byte)n;

            // The expected name differs between modes only in element 4, which is 49 plus n: mode
            // 0C keeps 49 and mode 11 gives 54.
            byte[] jpd_Name = null;

            // Fetches the adjustment name stored for index n, using the same 0 to 5 index used to
            // build the expected name.
            getPMAdjustName(n, out jpd_Name);

            // The comparison runs only for a non-null name exactly SN_NUM bytes long; any other
            // result records nothing.
            if (jpd_Name != null && jpd_Name.Length == AppControl.SN_NUM)
            {
                bool tchNg = false;

                // Compares byte by byte and stops at the first difference.
                for (int i = 0; i < SN_NUM; i++)
                {
                    if (src_Name[i] != jpd_Name[i])
                    {
                        tchNg = true;
                        break;
                    }
                }

                // Only a name that differs from the expected one is kept. It goes to
                // this.jpd_param.pmux, the instance field, not the ref record filled by
                // getJPD_LEO3. A matching name leaves pmux as it was.
                if (tchNg)
                {
                    this.jpd_param.pmux = jpd_Name;
                }
            }
        }
        #endregion




    }
}
