/*
 * Exchanges commands with a projector over the network control link and turns each outcome into a
 * next step stored in process_type. checkJPD and checkJPD_LEO3 send a read command, wait for
 * rcv_flag to drop, copy the reply out of rcvData and compare it byte for byte with the value held
 * for that command in jpd_param. checkSSLD instead compares a 16-bit length inside the reply with
 * a hex length parsed from jpd_param.pmla, and setJPD_Gamma writes a 512-byte gamma table in two
 * acknowledged steps. All four share one retry shape: rcv_status is mapped to an ErrorCode, device
 * error codes and timeouts are retried, and a disconnect or a silent device triggers reconnects
 * through initNetwork. When reconnects fail, or the command cannot be sent, process_type becomes
 * RE_BOOT, TOP or CLOSE. The methods share rcv_flag, rcv_status, rcvData, rcvLength, returnCode
 * and timeout_timer, so only one exchange can run at a time.
 */
using System;
using System.Net.Sockets;
using System.Text;

using static Network_Library.CmdProc;
using AppCtrl;
using FileIO_Library;
using Sensor_Library;
using Icon_Library;
using System.Threading;

namespace AppCtrl
{
    public partial class AppControl
    {
        /// <summary>
        /// Reads one picture parameter and checks that the device reports the value stored for it
        /// in jpd_param. It returns true with process_type set to DO on the first matching reply.
        /// It returns false with RE_BOOT when reconnecting fails and with TOP when the command
        /// cannot be written. If every trial ends in a mismatch, an error code or a timeout, it
        /// returns false and leaves process_type as it was. The command is built by getPM3_MK5 or
        /// getPM3_MK6, depending on the projector type.
        /// </summary>
        public bool checkJPD(EnvCmdType cmdType)
        {
            // resultFlag is set only when a reply is parsed (status 0), and error_code is SUCCESS
            // only in that same case. So the match test below never sees a flag left over from an
            // earlier trial.
            bool writeOK, resultFlag = false;
            // The initial two-byte array is never compared: every branch of the command switch
            // assigns cnt before ArrayEquals runs.
            byte[] cnt = new byte[2];

            // The -1 is reset once, before the first send, not on each trial. If nothing
            // overwrites it before the switch reads it, it falls into the default case and counts
            // as NOT_RESPONSE.
            rcv_status = -1;

            // The loop runs TRIALNUM - 1 times, unlike setJPD_Gamma, which runs TRIALNUM times.
            // With TRIALNUM = 3, the parameter is asked for at most twice.
            for (int i = 0; i < this.TRIALNUM - 1; i++)
            {
                // The timer is started before the command is written, so the time spent sending
                // also counts toward the timeout.
                timeout_timer.Start();
                // This fixed 100 ms pause before every send spaces out the commands. setJPD_Gamma
                // waits 700 ms here.
                System.Threading.Thread.Sleep(100);
                // X75 projectors take the MK5 command builder, and every other ProjectorType takes
                // MK6. Both receive the same cmdType and are expected to report only whether the
                // write went out.
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                {
                    writeOK = getPM3_MK5(cmdType);
                }
                else
                {
                    writeOK = getPM3_MK6(cmdType);
                }
                // A false result means the command never left. That skips the receive wait and
                // maps straight to NOT_SETCOMMAND below.
                if (writeOK)
                {
                    // This poll, every SN_NUM milliseconds, is the only way out of the wait, and
                    // it has no counter of its own. It ends only once rcv_flag is false, by which
                    // point rcv_status, rcvData and rcvLength should describe the reply.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(AppControl.SN_NUM);
                        if (rcv_flag == false) break;
                    }
                    // The timer is stopped only if still running, so a timer that already stopped
                    // itself is left alone.
                    if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                    // Status 0 is a data reply, 1 a device error code, 2 a timeout and 3 a lost
                    // connection. Every other value, including the initial -1, is treated as no
                    // response.
                    switch (rcv_status)
                    {
                        case 0:
                            // Only the first rcvLength bytes of rcvData are copied. The copy's
                            // length is therefore the reply length, and ArrayEquals rejects any
                            // reply whose length differs from the stored value before it looks at
                            // a single byte.
                            byte[] rcv_jdp_data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                rcv_jdp_data[j] = rcvData[j];
                            }
                            // Each command code maps to the jpd_param field that holds its
                            // expected read-back bytes. To support a new code, add a case here and
                            // a matching field. Otherwise the code falls to default.
                            switch (cmdType)
                            {
                                case EnvCmdType.PM:
                                    cnt = jpd_param.pmpm;
                                    break;
                                case EnvCmdType.AN:
                                    cnt = jpd_param.pman;
                                    break;
                                case EnvCmdType.DI:
                                    cnt = jpd_param.pmdi;
                                    break;
                                case EnvCmdType.PR:
                                    cnt = jpd_param.pmpr;
                                    break;
                                case EnvCmdType.CL:
                                    cnt = jpd_param.pmcl;
                                    break;
                                case EnvCmdType.CC:
                                    cnt = jpd_param.pmcc;
                                    break;
                                case EnvCmdType.GR:
                                    cnt = jpd_param.pmgr;
                                    break;
                                case EnvCmdType.GG:
                                    cnt = jpd_param.pmgg;
                                    break;
                                case EnvCmdType.GB:
                                    cnt = jpd_param.pmgb;
                                    break;
                                case EnvCmdType.OR:
                                    cnt = jpd_param.pmor;
                                    break;
                                case EnvCmdType.OG:
                                    cnt = jpd_param.pmog;
                                    break;
                                case EnvCmdType.OB:
                                    cnt = jpd_param.pmob;
                                    break;
                                case EnvCmdType.GT:
                                    cnt = jpd_param.pmgt;
                                    break;
                                case EnvCmdType.FW:
                                    cnt = jpd_param.pmfw;
                                    break;
                                case EnvCmdType.FR:
                                    cnt = jpd_param.pmfr;
                                    break;
                                case EnvCmdType.FG:
                                    cnt = jpd_param.pmfg;
                                    break;
                                case EnvCmdType.FB:
                                    cnt = jpd_param.pmfb;
                                    break;
                                case EnvCmdType.CN:
                                    cnt = jpd_param.pmcn;
                                    break;
                                case EnvCmdType.BR:
                                    cnt = jpd_param.pmbr;
                                    break;
                                case EnvCmdType.CO:
                                    cnt = jpd_param.pmco;
                                    break;
                                case EnvCmdType.TI:
                                    cnt = jpd_param.pmti;
                                    break;
                                case EnvCmdType.RN:
                                    cnt = jpd_param.pmrn;
                                    break;
                                case EnvCmdType.MN:
                                    cnt = jpd_param.pmmn;
                                    break;
                                case EnvCmdType.GC:
                                    cnt = jpd_param.pmgc;
                                    break;
                                case EnvCmdType.GF:
                                    cnt = jpd_param.pmgf;
                                    break;
                                // The gamma table codes DR, DG and DB have no stored read-back
                                // value in this check. Their tables are written by setJPD_Gamma.
                                case EnvCmdType.DR:
                                    cnt = null;
                                    break;
                                case EnvCmdType.DG:
                                    cnt = null;
                                    break;
                                case EnvCmdType.DB:
                                    cnt = null;
                                    break;
                                case EnvCmdType.RW:
                                    cnt = jpd_param.pmrw;
                                    break;
                                case EnvCmdType.RR:
                                    cnt = jpd_param.pmrr;
                                    break;
                                case EnvCmdType.RG:
                                    cnt = jpd_param.pmrg;
                                    break;
                                case EnvCmdType.RB:
                                    cnt = jpd_param.pmrb;
                                    break;
                                case EnvCmdType.KW:
                                    cnt = jpd_param.pmkw;
                                    break;
                                case EnvCmdType.KR:
                                    cnt = jpd_param.pmkr;
                                    break;
                                case EnvCmdType.KG:
                                    cnt = jpd_param.pmkg;
                                    break;
                                case EnvCmdType.KB:
                                    cnt = jpd_param.pmkb;
                                    break;
                                case EnvCmdType.CB:
                                    cnt = jpd_param.pmcb;
                                    break;
                                case EnvCmdType.AR:
                                    cnt = jpd_param.pmar;
                                    break;
                                case EnvCmdType.AO:
                                    cnt = jpd_param.pmao;
                                    break;
                                case EnvCmdType.AY:
                                    cnt = jpd_param.pmay;
                                    break;
                                case EnvCmdType.AG:
                                    cnt = jpd_param.pmag;
                                    break;
                                case EnvCmdType.AC:
                                    cnt = jpd_param.pmac;
                                    break;
                                case EnvCmdType.AB:
                                    cnt = jpd_param.pmab;
                                    break;
                                case EnvCmdType.AM:
                                    cnt = jpd_param.pmam;
                                    break;
                                case EnvCmdType.HR:
                                    cnt = jpd_param.pmhr;
                                    break;
                                case EnvCmdType.HO:
                                    cnt = jpd_param.pmho;
                                    break;
                                case EnvCmdType.HY:
                                    cnt = jpd_param.pmhy;
                                    break;
                                case EnvCmdType.HG:
                                    cnt = jpd_param.pmhg;
                                    break;
                                case EnvCmdType.HC:
                                    cnt = jpd_param.pmhc;
                                    break;
                                case EnvCmdType.HB:
                                    cnt = jpd_param.pmhb;
                                    break;
                                case EnvCmdType.HM:
                                    cnt = jpd_param.pmhm;
                                    break;
                                case EnvCmdType.SR:
                                    cnt = jpd_param.pmsr;
                                    break;
                                case EnvCmdType.SO:
                                    cnt = jpd_param.pmso;
                                    break;
                                case EnvCmdType.SY:
                                    cnt = jpd_param.pmsy;
                                    break;
                                case EnvCmdType.SG:
                                    cnt = jpd_param.pmsg;
                                    break;
                                case EnvCmdType.SC:
                                    cnt = jpd_param.pmsc;
                                    break;
                                case EnvCmdType.SB:
                                    cnt = jpd_param.pmsb;
                                    break;
                                case EnvCmdType.SM:
                                    cnt = jpd_param.pmsm;
                                    break;
                                case EnvCmdType.LR:
                                    cnt = jpd_param.pmlr;
                                    break;
                                case EnvCmdType.LO:
                                    cnt = jpd_param.pmlo;
                                    break;
                                case EnvCmdType.LY:
                                    cnt = jpd_param.pmly;
                                    break;
                                case EnvCmdType.LG:
                                    cnt = jpd_param.pmlg;
                                    break;
                                case EnvCmdType.LC:
                                    cnt = jpd_param.pmlc;
                                    break;
                                case EnvCmdType.LB:
                                    cnt = jpd_param.pmlb;
                                    break;
                                case EnvCmdType.LM:
                                    cnt = jpd_param.pmlm;
                                    break;
                                case EnvCmdType.CM:
                                    cnt = jpd_param.pmcm;
                                    break;
                                case EnvCmdType.LA:
                                    cnt = jpd_param.pmla;
                                    break;
                                case EnvCmdType.LP:
                                    cnt = jpd_param.pmlp;
                                    break;
                                case EnvCmdType.CV:
                                    cnt = jpd_param.pmcv;
                                    break;
                                case EnvCmdType.MA:
                                    cnt = jpd_param.pmma;
                                    break;
                                case EnvCmdType.US:
                                    cnt = jpd_param.pmus;
                                    break;
                                case EnvCmdType.RP:
                                    cnt = jpd_param.pmrp;
                                    break;
                                case EnvCmdType.EN:
                                    cnt = jpd_param.pmen;
                                    break;
                                case EnvCmdType.DY:
                                    cnt = jpd_param.pmdy;
                                    break;
                                case EnvCmdType.ST:
                                    cnt = jpd_param.pmst;
                                    break;
                                case EnvCmdType.ME:
                                    cnt = jpd_param.pmme;
                                    break;
                                case EnvCmdType.GM:
                                    cnt = jpd_param.pmgm;
                                    break;
                                case EnvCmdType.LL:
                                    cnt = jpd_param.pmll;
                                    break;
                                case EnvCmdType.TM:
                                    cnt = jpd_param.pmtm;
                                    break;
                                case EnvCmdType.TL:
                                    cnt = jpd_param.pmtl;
                                    break;
                                // Any code not listed above gets no expected value.
                                default:
                                    cnt = null;
                                    break;
                            }
                            // The comparison is by element value. A stored value of two bytes
                            // matches only a reply of exactly those two bytes, in the same order.
                            if (ArrayEquals(rcv_jdp_data, cnt))
                            {
                                resultFlag = true;
                            }
                            else
                            {
                                resultFlag = false;
                            }
                            // SUCCESS here means only that a data reply arrived. Whether it
                            // matched is carried separately in resultFlag, which the dispatch
                            // below checks.
                            this.error_code = ErrorCode.SUCCESS;
                            break;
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
                    // The timer may still be running because no reply wait took place, so it is
                    // stopped here before the next trial restarts it.
                    if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                    this.error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // This chain decides what happens after each trial. It can return, go to the next
                // trial, or reconnect first and then go to the next trial.
                if (this.error_code == ErrorCode.SUCCESS)
                {
                    // On a readable reply that does not match, neither branch runs. The loop goes
                    // on to send the same read command again, until the trials run out.
                    if (resultFlag)
                    {
                        // Assigning i has no effect on control flow here, because the method
                        // returns on the next line.
                        i = this.TRIALNUM;
                        this.process_type = ProcessType.DO;
                        return true;
                    }
                }
                else if (this.error_code == ErrorCode.GET_ERRORCODE)
                {
                    // Device error codes are retried as they are, with no change to the
                    // connection.
                    continue;
                }
                else if (this.error_code == ErrorCode.TIMEOUT)
                {
                    // Timeouts are retried the same way as device error codes.
                    continue;
                }
                else if (this.error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnecting is tried up to CONNECT_TRIALNUM times. Each attempt waits
                    // WAIT_TIME before it reads okNetWork, and the first success ends the loop.
                    for (int connect_count = 0; connect_count < CONNECT_TRIALNUM; connect_count++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // If the link is back, the method falls through to the next trial and resends
                    // the command. Only a failed reconnect ends the method here.
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }
                else if (this.error_code == ErrorCode.NOT_RESPONSE)
                {
                    // Unlike DISCONNECT, a missing response first shuts the network down and waits
                    // WAIT_TIME, so the reconnect starts from a closed link.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int connect_count = 0; connect_count < CONNECT_TRIALNUM; connect_count++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // This is the same outcome as for DISCONNECT: a restored link means another
                    // trial, and a link that stays down means RE_BOOT.
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }
                else if (this.error_code == ErrorCode.NULL)
                {
                    this.process_type = ProcessType.CLOSE;
                    return false;
                }
                else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // TOP is the result only when the command itself could not be written.
                    this.process_type = ProcessType.TOP;
                    return false;
                }
                else
                {
                    this.process_type = ProcessType.CLOSE;
                    return false;
                }
            }
            // The trials ran out without a matching reply. process_type keeps whatever value it
            // had before, or the value a successful reconnect left it with.
            return false;
        }


        /// <summary>
        /// This works like checkJPD for the LEO3 command set. The command is always built by
        /// getPM3_LEO3, with no check of the projector type, and the reply is compared with the
        /// same jpd_param fields. The return values and process_type outcomes are the same as in
        /// checkJPD.
        /// </summary>
        public bool checkJPD_LEO3(EnvCmdTypeLEO3 cmdType)
        {
            // As in checkJPD, resultFlag and error_code SUCCESS are set together and only when a
            // data reply is parsed.
            bool writeOK, resultFlag = false;
            // This placeholder is always replaced in the command switch before any comparison.
            byte[] cnt = new byte[2];

            // The reset happens once before the loop. A status still at -1 when read counts as
            // NOT_RESPONSE.
            rcv_status = -1;

            // The loop makes TRIALNUM - 1 attempts, the same count as checkJPD.
            for (int i = 0; i < this.TRIALNUM - 1; i++)
            {
                // The timeout window opens before the send and the 100 ms pause.
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);

                // The LEO3 builder takes the LEO3 enum directly, so the projector type plays no
                // part in this method.
                writeOK = getPM3_LEO3(cmdType);

                if (writeOK)
                {
                    // The wait ends only when rcv_flag is cleared, polled every SN_NUM
                    // milliseconds.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(AppControl.SN_NUM);
                        if (rcv_flag == false) break;
                    }
                    // The timer is stopped after the wait, if it is still enabled.
                    if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                    // The status codes map to errors exactly as in checkJPD.
                    switch (rcv_status)
                    {
                        case 0:
                            // The reply is copied to its exact length rcvLength, so the stored
                            // value must have the same length to match.
                            byte[] rcv_jdp_data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                rcv_jdp_data[j] = rcvData[j];
                            }
                            // This enum has its own set of cases. DC, BN and QN appear only here
                            // and in jpd_param, and several codes handled by checkJPD have no LEO3
                            // case. A code without a case gets no expected value.
                            switch (cmdType)
                            {
                                case EnvCmdTypeLEO3.PM:
                                    cnt = jpd_param.pmpm;
                                    break;
                                case EnvCmdTypeLEO3.DI:
                                    cnt = jpd_param.pmdi;
                                    break;
                                case EnvCmdTypeLEO3.PR:
                                    cnt = jpd_param.pmpr;
                                    break;
                                case EnvCmdTypeLEO3.CL:
                                    cnt = jpd_param.pmcl;
                                    break;
                                case EnvCmdTypeLEO3.CC:
                                    cnt = jpd_param.pmcc;
                                    break;
                                case EnvCmdTypeLEO3.GR:
                                    cnt = jpd_param.pmgr;
                                    break;
                                case EnvCmdTypeLEO3.GG:
                                    cnt = jpd_param.pmgg;
                                    break;
                                case EnvCmdTypeLEO3.GB:
                                    cnt = jpd_param.pmgb;
                                    break;
                                case EnvCmdTypeLEO3.OR:
                                    cnt = jpd_param.pmor;
                                    break;
                                case EnvCmdTypeLEO3.OG:
                                    cnt = jpd_param.pmog;
                                    break;
                                case EnvCmdTypeLEO3.OB:
                                    cnt = jpd_param.pmob;
                                    break;
                                case EnvCmdTypeLEO3.GT:
                                    cnt = jpd_param.pmgt;
                                    break;
                                case EnvCmdTypeLEO3.FW:
                                    cnt = jpd_param.pmfw;
                                    break;
                                case EnvCmdTypeLEO3.FR:
                                    cnt = jpd_param.pmfr;
                                    break;
                                case EnvCmdTypeLEO3.FG:
                                    cnt = jpd_param.pmfg;
                                    break;
                                case EnvCmdTypeLEO3.FB:
                                    cnt = jpd_param.pmfb;
                                    break;
                                case EnvCmdTypeLEO3.CN:
                                    cnt = jpd_param.pmcn;
                                    break;
                                case EnvCmdTypeLEO3.BR:
                                    cnt = jpd_param.pmbr;
                                    break;
                                case EnvCmdTypeLEO3.CO:
                                    cnt = jpd_param.pmco;
                                    break;
                                case EnvCmdTypeLEO3.TI:
                                    cnt = jpd_param.pmti;
                                    break;
                                case EnvCmdTypeLEO3.DC:
                                    cnt = jpd_param.pmdc;
                                    break;
                                case EnvCmdTypeLEO3.RN:
                                    cnt = jpd_param.pmrn;
                                    break;
                                case EnvCmdTypeLEO3.GC:
                                    cnt = jpd_param.pmgc;
                                    break;
                                // As in checkJPD, the gamma codes have no read-back value. Their
                                // tables go through setJPD_Gamma.
                                case EnvCmdTypeLEO3.DR:
                                    cnt = null;
                                    break;
                                case EnvCmdTypeLEO3.DG:
                                    cnt = null;
                                    break;
                                case EnvCmdTypeLEO3.DB:
                                    cnt = null;
                                    break;
                                case EnvCmdTypeLEO3.RW:
                                    cnt = jpd_param.pmrw;
                                    break;
                                case EnvCmdTypeLEO3.RR:
                                    cnt = jpd_param.pmrr;
                                    break;
                                case EnvCmdTypeLEO3.RG:
                                    cnt = jpd_param.pmrg;
                                    break;
                                case EnvCmdTypeLEO3.RB:
                                    cnt = jpd_param.pmrb;
                                    break;
                                case EnvCmdTypeLEO3.KW:
                                    cnt = jpd_param.pmkw;
                                    break;
                                case EnvCmdTypeLEO3.KR:
                                    cnt = jpd_param.pmkr;
                                    break;
                                case EnvCmdTypeLEO3.KG:
                                    cnt = jpd_param.pmkg;
                                    break;
                                case EnvCmdTypeLEO3.KB:
                                    cnt = jpd_param.pmkb;
                                    break;
                                case EnvCmdTypeLEO3.CB:
                                    cnt = jpd_param.pmcb;
                                    break;
                                case EnvCmdTypeLEO3.HR:
                                    cnt = jpd_param.pmhr;
                                    break;
                                case EnvCmdTypeLEO3.HY:
                                    cnt = jpd_param.pmhy;
                                    break;
                                case EnvCmdTypeLEO3.HG:
                                    cnt = jpd_param.pmhg;
                                    break;
                                case EnvCmdTypeLEO3.HC:
                                    cnt = jpd_param.pmhc;
                                    break;
                                case EnvCmdTypeLEO3.HB:
                                    cnt = jpd_param.pmhb;
                                    break;
                                case EnvCmdTypeLEO3.HM:
                                    cnt = jpd_param.pmhm;
                                    break;
                                case EnvCmdTypeLEO3.SR:
                                    cnt = jpd_param.pmsr;
                                    break;
                                case EnvCmdTypeLEO3.SY:
                                    cnt = jpd_param.pmsy;
                                    break;
                                case EnvCmdTypeLEO3.SG:
                                    cnt = jpd_param.pmsg;
                                    break;
                                case EnvCmdTypeLEO3.SC:
                                    cnt = jpd_param.pmsc;
                                    break;
                                case EnvCmdTypeLEO3.SB:
                                    cnt = jpd_param.pmsb;
                                    break;
                                case EnvCmdTypeLEO3.SM:
                                    cnt = jpd_param.pmsm;
                                    break;
                                case EnvCmdTypeLEO3.LR:
                                    cnt = jpd_param.pmlr;
                                    break;
                                case EnvCmdTypeLEO3.LY:
                                    cnt = jpd_param.pmly;
                                    break;
                                case EnvCmdTypeLEO3.LG:
                                    cnt = jpd_param.pmlg;
                                    break;
                                case EnvCmdTypeLEO3.LC:
                                    cnt = jpd_param.pmlc;
                                    break;
                                case EnvCmdTypeLEO3.LB:
                                    cnt = jpd_param.pmlb;
                                    break;
                                case EnvCmdTypeLEO3.LM:
                                    cnt = jpd_param.pmlm;
                                    break;
                                case EnvCmdTypeLEO3.LL:
                                    cnt = jpd_param.pmll;
                                    break;
                                case EnvCmdTypeLEO3.CM:
                                    cnt = jpd_param.pmcm;
                                    break;
                                case EnvCmdTypeLEO3.ME:
                                    cnt = jpd_param.pmme;
                                    break;
                                case EnvCmdTypeLEO3.LA:
                                    cnt = jpd_param.pmla;
                                    break;
                                case EnvCmdTypeLEO3.LP:
                                    cnt = jpd_param.pmlp;
                                    break;
                                case EnvCmdTypeLEO3.CV:
                                    cnt = jpd_param.pmcv;
                                    break;
                                case EnvCmdTypeLEO3.US:
                                    cnt = jpd_param.pmus;
                                    break;
                                case EnvCmdTypeLEO3.GM:
                                    cnt = jpd_param.pmgm;
                                    break;
                                case EnvCmdTypeLEO3.EN:
                                    cnt = jpd_param.pmen;
                                    break;
                                case EnvCmdTypeLEO3.TL:
                                    cnt = jpd_param.pmtl;
                                    break;
                                case EnvCmdTypeLEO3.BN:
                                    cnt = jpd_param.pmbn;
                                    break;
                                case EnvCmdTypeLEO3.QN:
                                    cnt = jpd_param.pmqn;
                                    break;
                                // Codes not listed get no expected value.
                                default:
                                    cnt = null;
                                    break;
                            }
                            // This is the byte-for-byte match against the stored value, done by
                            // ArrayEquals.
                            if (ArrayEquals(rcv_jdp_data, cnt))
                            {
                                resultFlag = true;
                            }
                            else
                            {
                                resultFlag = false;
                            }
                            // A parsed reply is SUCCESS even when it does not match. The mismatch
                            // shows only through resultFlag.
                            this.error_code = ErrorCode.SUCCESS;
                            break;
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
                    // The send failed, so there was no reply wait. The timer is stopped before the
                    // method returns with TOP.
                    if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                    this.error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // The dispatch is identical to checkJPD's. A mismatch falls through to another
                // trial, and reconnects resume the loop.
                if (this.error_code == ErrorCode.SUCCESS)
                {
                    if (resultFlag)
                    {
                        // Assigning i does nothing, because the method returns right after.
                        i = this.TRIALNUM;
                        this.process_type = ProcessType.DO;
                        return true;
                    }
                }
                else if (this.error_code == ErrorCode.GET_ERRORCODE)
                {
                    // A device error code leads to a plain retry.
                    continue;
                }
                else if (this.error_code == ErrorCode.TIMEOUT)
                {
                    // A timeout leads to a plain retry.
                    continue;
                }
                else if (this.error_code == ErrorCode.DISCONNECT)
                {
                    // There are at most CONNECT_TRIALNUM reconnects, each followed by a WAIT_TIME
                    // pause before okNetWork is checked.
                    for (int connect_count = 0; connect_count < CONNECT_TRIALNUM; connect_count++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // Only a failed reconnect ends the method. A successful one goes on to the
                    // next trial.
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }
                else if (this.error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The network is closed and the method waits before reconnecting, because the
                    // device stopped answering.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int connect_count = 0; connect_count < CONNECT_TRIALNUM; connect_count++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // If the link stays down, the method ends with RE_BOOT.
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }
                else if (this.error_code == ErrorCode.NULL)
                {
                    // CLOSE is the outcome for NULL here, as in checkJPD.
                    this.process_type = ProcessType.CLOSE;
                    return false;
                }
                else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // TOP means the command could not be written.
                    this.process_type = ProcessType.TOP;
                    return false;
                }
                else
                {
                    this.process_type = ProcessType.CLOSE;
                    return false;
                }
            }
            // All trials have been used up without a match, so the method returns false.
            return false;
        }

        /// <summary>
        /// Asks the device for a data length with getSSSV_MK6 and checks it against the length
        /// expected for cmdType. Only LA has an expected length, parsed from jpd_param.pmla. For
        /// every other code the expected length is 0, so only a reply announcing length 0 passes.
        /// The retry, reconnect and process_type outcomes follow checkJPD.
        /// </summary>
        public bool checkSSLD(EnvCmdType cmdType)
        {
            bool writeOK;
            // This holds the reply from the most recent data reply. Because SUCCESS is set only in
            // the same case that assigns it, the length is never read from it while it is still
            // null.
            byte[] rcv_jdp_data = null;
            int len = 0;
            int rcv_len = 0;

            // pmla holds the length as ASCII hex digits. For example, the bytes of "0200" decode
            // to the string "0200", and base 16 gives 512. Text that is not valid hex makes
            // Convert.ToInt32 throw before any command is sent.
            switch (cmdType)
            {
                case EnvCmdType.LA:
                    string str = System.Text.Encoding.ASCII.GetString(jpd_param.pmla);
                    len = Convert.ToInt32(str, 16);
                    break;
                default:
                    len = 0;
                    break;
            }

            // This is reset once, before the loop. A value of -1 still in place when read is
            // handled as NOT_RESPONSE.
            rcv_status = -1;

            // Like the other checks, this makes TRIALNUM - 1 attempts.
            for (int i = 0; i < this.TRIALNUM - 1; i++)
            {
                // The timer starts before the 100 ms pause and the send.
                timeout_timer.Start();
                System.Threading.Thread.Sleep(100);

                // The command takes no argument, so the request is the same whatever cmdType is.
                // cmdType only chooses the expected length.
                writeOK = getSSSV_MK6();

                if (writeOK)
                {
                    // The wait is polled every SN_NUM milliseconds until rcv_flag is cleared.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(AppControl.SN_NUM);
                        if (rcv_flag == false) break;
                    }
                    // The timer is stopped if it did not stop on its own.
                    if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                    // The statuses map to error codes as in checkJPD.
                    switch (rcv_status)
                    {
                        case 0:
                            // The reply is copied out of rcvData at its reported length rcvLength.
                            byte[] rcv_receive_data = new byte[rcvLength];
                            for (int j = 0; j < rcvLength; j++)
                            {
                                rcv_receive_data[j] = rcvData[j];
                            }
                            // The array is kept outside the switch so that the dispatch below can
                            // read the length field from it.
                            rcv_jdp_data = rcv_receive_data;
                            this.error_code = ErrorCode.SUCCESS;
                            break;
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
                    // No command went out, so the timer is stopped and the result is
                    // NOT_SETCOMMAND.
                    if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                    this.error_code = ErrorCode.NOT_SETCOMMAND;
                }

                if (this.error_code == ErrorCode.SUCCESS)
                {
                    // Bytes 6 and 7 of the reply hold the length low byte first. For example, byte
                    // 6 = 0x00 and byte 7 = 0x02 give 0 + (2 << 8) = 512. The reply must be at
                    // least 8 bytes long.
                    rcv_len = rcv_jdp_data[6] + (rcv_jdp_data[7] << 8);
                    // A matching length ends the method with DO and true. A different length falls
                    // through to another trial.
                    if (rcv_len == len)
                    {
                        // This assignment is followed at once by a return, so it does not affect
                        // the loop.
                        i = this.TRIALNUM;
                        this.process_type = ProcessType.DO;
                        return true;
                    }
                }
                else if (this.error_code == ErrorCode.GET_ERRORCODE)
                {
                    // Device error codes are retried without touching the connection.
                    continue;
                }
                else if (this.error_code == ErrorCode.TIMEOUT)
                {
                    // Timeouts are retried in the same way.
                    continue;
                }
                else if (this.error_code == ErrorCode.DISCONNECT)
                {
                    // Reconnect attempts are bounded by CONNECT_TRIALNUM, with a WAIT_TIME pause
                    // before each okNetWork check.
                    for (int connect_count = 0; connect_count < CONNECT_TRIALNUM; connect_count++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // On a restored link the loop resends the request, and on failure the method
                    // ends with RE_BOOT.
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }
                else if (this.error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The network is shut down and the method waits before reconnecting, because
                    // no answer arrived.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int connect_count = 0; connect_count < CONNECT_TRIALNUM; connect_count++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // RE_BOOT is the result if the link cannot be restored.
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return false;
                    }
                }
                else if (this.error_code == ErrorCode.NULL)
                {
                    // NULL is handled with CLOSE, as in the other checks.
                    this.process_type = ProcessType.CLOSE;
                    return false;
                }
                else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // TOP is set when the request could not be written.
                    this.process_type = ProcessType.TOP;
                    return false;
                }
                else
                {
                    this.process_type = ProcessType.CLOSE;
                    return false;
                }
            }
            // All trials failed to confirm the expected length.
            return false;
        }



        /// <summary>
        /// Returns true when both arrays have the same length and every element pair is equal under
        /// Equals, comparing boxed values one index at a time. For example, {1, 2} against {1, 2}
        /// gives true, {1, 2} against {1, 3} stops at index 1 with false, and {1} against {1, 2}
        /// fails on length before any element is read.
        /// </summary>
        private bool ArrayEquals(System.Array b1, System.Array b2)
        {
            // The length check comes first, so the index loop never reads past the end of b2.
            if (b1.Length != b2.Length) return false;
            for (int i = 0; i < b1.Length; i++)
            {
                // GetValue boxes each element, so byte values are compared by value rather than by
                // reference.
                if (!b1.GetValue(i).Equals(b2.GetValue(i)))
                {
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// Uploads one gamma table (DR, DG or DB) in two steps. The first command must be answered
        /// with error code LONG_Receiving_ACK, which is taken as the signal to send the data. The
        /// 512-byte data block must then be answered with LONG_Received_Over_ACK, which counts as
        /// success. Any other command is ignored. On success, process_type is set to DO and the
        /// method returns once the loop ends.
        /// </summary>
        public void setJPD_Gamma(EnvCmdType cmdType)
        {
            // Codes other than DR, DG and DB return before the method touches rcv_status, the
            // timer or process_type.
            if ((cmdType != EnvCmdType.DR) && (cmdType != EnvCmdType.DG) && (cmdType != EnvCmdType.DB)) return;
            // This reset is done once before the loop, so a status left at -1 maps to
            // NOT_RESPONSE.
            rcv_status = -1;
            bool writeOK;
            // Unlike the check methods, this loop runs the full TRIALNUM times. Each trial
            // restarts the upload from the first command.
            for (int i = 0; i < this.TRIALNUM; i++)
            {
                // The timeout window covers the 700 ms pause and the first command.
                timeout_timer.Start();
                // This pause before each first command is 700 ms, longer than the 100 ms used by
                // the read checks.
                System.Threading.Thread.Sleep(700);
                // X75 projectors use setPM3_MK5 and all other projectors use setPM3_MK6, as in
                // checkJPD.
                if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
                {
                    writeOK = setPM3_MK5(cmdType);
                }
                else
                {
                    writeOK = setPM3_MK6(cmdType);
                }
                if (writeOK)
                {
                    // This is the first wait, polled every SN_NUM milliseconds until rcv_flag is
                    // cleared.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(AppControl.SN_NUM);
                        if (rcv_flag == false) break;
                    }
                    // The timer is stopped after the first answer, if it is still running.
                    if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                    switch (rcv_status)
                    {
                        // A data reply to the first command is not an acknowledgement. It becomes
                        // NULL, which ends the method with CLOSE.
                        case 0:
                            this.error_code = ErrorCode.NULL;
                            break;
                        case 1:
                            // Only LONG_Receiving_ACK lets the upload go on. Any other device error
                            // code is retried as GET_ERRORCODE.
                            if (returnCode.CompareTo(ErrorParam.LONG_Receiving_ACK) == 0)
                            {
                                // The timer is restarted so that the second wait, for the data
                                // block, gets its own timeout window.
                                timeout_timer.Start();
                                byte[] data;
                                // The top guard means the final else can only be DB, so each code
                                // sends its own table from jpd_param.
                                if (cmdType == EnvCmdType.DR)
                                {
                                    data = jpd_param.pmdr;
                                }
                                else if (cmdType == EnvCmdType.DG)
                                {
                                    data = jpd_param.pmdg;
                                }
                                else
                                {
                                    data = jpd_param.pmdb;
                                }
                                // The table goes out as a fixed 512-byte block, so the stored
                                // array is expected to hold at least that many bytes.
                                setData(data, 512);
                                // This is the second wait, for the answer to the data block, with
                                // the same polling as before.
                                while (true)
                                {
                                    System.Threading.Thread.Sleep(AppControl.SN_NUM);
                                    if (rcv_flag == false) break;
                                }
                                // The restarted timer is stopped once the second answer is in.
                                if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                                // The second answer uses the same status meanings as the first.
                                switch (rcv_status)
                                {
                                    case 0:
                                        this.error_code = ErrorCode.NULL;
                                        break;
                                    case 1:
                                        // After the data block, LONG_Received_Over_ACK is the expected
                                        // answer and means success. A data reply (status 0) ends the
                                        // run as NULL.
                                        if (returnCode.CompareTo(ErrorParam.LONG_Received_Over_ACK) == 0)
                                        {
                                            this.error_code = ErrorCode.SUCCESS;
                                        }
                                        else
                                        {
                                            this.error_code = ErrorCode.GET_ERRORCODE;
                                        }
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
                                this.error_code = ErrorCode.GET_ERRORCODE;
                            }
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
                    if (timeout_timer.Enabled) { timeout_timer.Stop(); }
                    this.error_code = ErrorCode.NOT_SETCOMMAND;
                }
                // Only SUCCESS, which requires both acknowledgements in the same trial, leads to
                // DO.
                if (this.error_code == ErrorCode.SUCCESS)
                {
                    // No return follows, so setting i past the limit is what ends the loop after a
                    // successful upload.
                    i = this.TRIALNUM;
                    this.process_type = ProcessType.DO;
                }
                else if (this.error_code == ErrorCode.GET_ERRORCODE)
                {
                    // A wrong acknowledgement at either step is retried from the first command.
                    continue;
                }
                else if (this.error_code == ErrorCode.TIMEOUT)
                {
                    // A timeout at either step leads to a fresh trial.
                    continue;
                }
                else if (this.error_code == ErrorCode.DISCONNECT)
                {
                    // There are at most CONNECT_TRIALNUM reconnects, each followed by WAIT_TIME
                    // before okNetWork is read.
                    for (int connect_count = 0; connect_count < CONNECT_TRIALNUM; connect_count++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // A restored link continues with the next trial, and a failure ends the method
                    // with RE_BOOT.
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.NOT_RESPONSE)
                {
                    // The network is shut down and the method waits before reconnecting, because
                    // an answer was missing at one of the steps.
                    shutDownNetwork();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                    for (int connect_count = 0; connect_count < CONNECT_TRIALNUM; connect_count++)
                    {
                        initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        if (this.okNetWork)
                        {
                            break;
                        }
                    }
                    // If the reconnects all fail, the method stops with RE_BOOT.
                    if (!this.okNetWork)
                    {
                        this.process_type = ProcessType.RE_BOOT;
                        return;
                    }
                }
                else if (this.error_code == ErrorCode.NULL)
                {
                    // NULL comes from a data reply where an acknowledgement was expected, and it
                    // ends the upload with CLOSE.
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
                else if (this.error_code == ErrorCode.NOT_SETCOMMAND)
                {
                    // TOP is set when the first command could not be written.
                    this.process_type = ProcessType.TOP;
                    return;
                }
                else
                {
                    this.process_type = ProcessType.CLOSE;
                    return;
                }
            }
        }


    }

}
