/*
 * Builds one parameter-setting command from an EnvCmdType value and sends it through the LAN
 * controller. setPM3_MK6 acts only when the controller's command mode equals CEDIA; in any other
 * mode it clears rcv_flag and returns false. In CEDIA mode, a first switch takes the first
 * parameter from CmdParam_PM and a second takes the value from the matching jpd_param field. Three
 * of those fields are reshaped in place to one or two bytes, depending on the projector type held
 * in Program.mainCtrl. Both parts go into the shared ctrlCmd with default settings, three types
 * get longer ones, and the command is handed to SendCommand.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices; // FOR call .dll
using Network_Library;
using FileIO_Library;


namespace AppCtrl
{
    public partial class AppControl
    {

        #region PM3 MK6+ Commnad
        /// <summary>
        /// Set Projector Command for MK6+.
        /// </summary>
        /// <param name="paramType"></param>
        /// <returns></returns>
        private bool setPM3_MK6(EnvCmdType paramType)
        {
            // The whole body depends on this check. CompareTo returning 0 means the mode from
            // GetCommandMode equals CEDIA; any other mode goes to the else branch, where no
            // command is built.
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0)
            {
                // This two-byte array is only a starting value. Every path through the following
                // switch replaces the reference, either with a CmdParam_PM entry or with null.
                byte[] s = new byte[2];
                // First switch: maps paramType one-to-one onto the CmdParam_PM entry with the same
                // name, for example GR to CmdParam_PM.GR. The blank lines only group the cases
                // visually; each case assigns s and breaks, so case order has no effect.
                switch (paramType)
                {
                    case EnvCmdType.PM:
                        s = CmdParam_PM.PM;
                        break;
                    case EnvCmdType.AN:
                        s = CmdParam_PM.AN;
                        break;
                    case EnvCmdType.DI:
                        s = CmdParam_PM.DI;
                        break;
                    case EnvCmdType.PR:
                        s = CmdParam_PM.PR;
                        break;
                    case EnvCmdType.CL:
                        s = CmdParam_PM.CL;
                        break;
                    case EnvCmdType.CC:
                        s = CmdParam_PM.CC;
                        break;
                    case EnvCmdType.GR:
                        s = CmdParam_PM.GR;
                        break;
                    case EnvCmdType.GG:
                        s = CmdParam_PM.GG;
                        break;
                    case EnvCmdType.GB:
                        s = CmdParam_PM.GB;
                        break;
                    case EnvCmdType.OR:
                        s = CmdParam_PM.OR;
                        break;
                    case EnvCmdType.OG:
                        s = CmdParam_PM.OG;
                        break;
                    case EnvCmdType.OB:
                        s = CmdParam_PM.OB;
                        break;
                    case EnvCmdType.GT:
                        s = CmdParam_PM.GT;
                        break;

                    // These cases follow the same same-name mapping as the group above; only the
                    // table entry differs.
                    case EnvCmdType.FW:
                        s = CmdParam_PM.FW;
                        break;
                    case EnvCmdType.FR:
                        s = CmdParam_PM.FR;
                        break;
                    case EnvCmdType.FG:
                        s = CmdParam_PM.FG;
                        break;
                    case EnvCmdType.FB:
                        s = CmdParam_PM.FB;
                        break;
                    case EnvCmdType.CN:
                        s = CmdParam_PM.CN;
                        break;
                    case EnvCmdType.BR:
                        s = CmdParam_PM.BR;
                        break;
                    case EnvCmdType.CO:
                        s = CmdParam_PM.CO;
                        break;
                    case EnvCmdType.TI:
                        s = CmdParam_PM.TI;
                        break;
                    case EnvCmdType.RN:
                        s = CmdParam_PM.RN;
                        break;
                    case EnvCmdType.MN:
                        s = CmdParam_PM.MN;
                        break;
                    case EnvCmdType.GC:
                        s = CmdParam_PM.GC;
                        break;


                    // DR, DG and DB still get a CmdParam_PM entry here. The second switch gives
                    // them no value, and the send settings after both switches are changed for
                    // them.
                    case EnvCmdType.DR:
                        s = CmdParam_PM.DR;
                        break;
                    case EnvCmdType.DG:
                        s = CmdParam_PM.DG;
                        break;
                    case EnvCmdType.DB:
                        s = CmdParam_PM.DB;
                        break;
                    case EnvCmdType.RW:
                        s = CmdParam_PM.RW;
                        break;
                    case EnvCmdType.RR:
                        s = CmdParam_PM.RR;
                        break;
                    case EnvCmdType.RG:
                        s = CmdParam_PM.RG;
                        break;
                    case EnvCmdType.RB:
                        s = CmdParam_PM.RB;
                        break;
                    case EnvCmdType.KW:
                        s = CmdParam_PM.KW;
                        break;
                    case EnvCmdType.KR:
                        s = CmdParam_PM.KR;
                        break;
                    case EnvCmdType.KG:
                        s = CmdParam_PM.KG;
                        break;
                    case EnvCmdType.KB:
                        s = CmdParam_PM.KB;
                        break;
                    case EnvCmdType.CB:
                        s = CmdParam_PM.CB;
                        break;

                    // This group and the groups below keep the same one-to-one mapping down to TL.
                    case EnvCmdType.AR:
                        s = CmdParam_PM.AR;
                        break;
                    case EnvCmdType.AO:
                        s = CmdParam_PM.AO;
                        break;
                    case EnvCmdType.AY:
                        s = CmdParam_PM.AY;
                        break;
                    case EnvCmdType.AG:
                        s = CmdParam_PM.AG;
                        break;
                    case EnvCmdType.AC:
                        s = CmdParam_PM.AC;
                        break;
                    case EnvCmdType.AB:
                        s = CmdParam_PM.AB;
                        break;
                    case EnvCmdType.AM:
                        s = CmdParam_PM.AM;
                        break;
                    case EnvCmdType.HR:
                        s = CmdParam_PM.HR;
                        break;
                    case EnvCmdType.HO:
                        s = CmdParam_PM.HO;
                        break;
                    case EnvCmdType.HY:
                        s = CmdParam_PM.HY;
                        break;
                    case EnvCmdType.HG:
                        s = CmdParam_PM.HG;
                        break;
                    case EnvCmdType.HC:
                        s = CmdParam_PM.HC;
                        break;
                    case EnvCmdType.HB:
                        s = CmdParam_PM.HB;
                        break;
                    case EnvCmdType.HM:
                        s = CmdParam_PM.HM;
                        break;
                    case EnvCmdType.SR:
                        s = CmdParam_PM.SR;
                        break;
                    case EnvCmdType.SO:
                        s = CmdParam_PM.SO;
                        break;
                    case EnvCmdType.SY:
                        s = CmdParam_PM.SY;
                        break;
                    case EnvCmdType.SG:
                        s = CmdParam_PM.SG;
                        break;
                    case EnvCmdType.SC:
                        s = CmdParam_PM.SC;
                        break;
                    case EnvCmdType.SB:
                        s = CmdParam_PM.SB;
                        break;
                    case EnvCmdType.SM:
                        s = CmdParam_PM.SM;
                        break;
                    case EnvCmdType.LR:
                        s = CmdParam_PM.LR;
                        break;
                    case EnvCmdType.LO:
                        s = CmdParam_PM.LO;
                        break;
                    case EnvCmdType.LY:
                        s = CmdParam_PM.LY;
                        break;
                    case EnvCmdType.LG:
                        s = CmdParam_PM.LG;
                        break;
                    case EnvCmdType.LC:
                        s = CmdParam_PM.LC;
                        break;
                    case EnvCmdType.LB:
                        s = CmdParam_PM.LB;
                        break;
                    case EnvCmdType.LM:
                        s = CmdParam_PM.LM;
                        break;
                    case EnvCmdType.CM:
                        s = CmdParam_PM.CM;
                        break;
                    case EnvCmdType.LA:
                        s = CmdParam_PM.LA;
                        break;
                    case EnvCmdType.LP:
                        s = CmdParam_PM.LP;
                        break;
                    case EnvCmdType.CV:
                        s = CmdParam_PM.CV;
                        break;

                    case EnvCmdType.MA:
                        s = CmdParam_PM.MA;
                        break;
                    case EnvCmdType.US:
                        s = CmdParam_PM.US;
                        break;
                    case EnvCmdType.RP:
                        s = CmdParam_PM.RP;
                        break;
                    case EnvCmdType.EN:
                        s = CmdParam_PM.EN;
                        break;
                    case EnvCmdType.DY:
                        s = CmdParam_PM.DY;
                        break;
                    case EnvCmdType.ST:
                        s = CmdParam_PM.ST;
                        break;
                    case EnvCmdType.ME:
                        s = CmdParam_PM.ME;
                        break;
                    case EnvCmdType.GM:
                        s = CmdParam_PM.GM;
                        break;
                    case EnvCmdType.LL:
                        s = CmdParam_PM.LL;
                        break;
                    case EnvCmdType.TM:
                        s = CmdParam_PM.TM;
                        break;
                    case EnvCmdType.TL:
                        s = CmdParam_PM.TL;
                        break;

                    // Any EnvCmdType not listed leaves the first parameter null. The command is
                    // still built and sent with param1 null, because nothing below checks s.
                    default:
                        s = null;
                        break;
                }

                // Like s, this initial array is always replaced by the second switch.
                byte[] p = new byte[2];
                // Second switch: picks the value from the jpd_param field named "pm" plus the
                // lowercase code, for example GR reads jpd_param.pmgr. Arrays are reference types,
                // so p refers to the field's own array rather than a new one.
                switch (paramType)
                {
                    case EnvCmdType.PM:
                        p = jpd_param.pmpm;
                        break;
                    case EnvCmdType.AN:
                        p = jpd_param.pman;
                        break;
                    case EnvCmdType.DI:
                        p = jpd_param.pmdi;
                        break;
                    case EnvCmdType.PR:
                        p = jpd_param.pmpr;
                        break;
                    case EnvCmdType.CL:
                        // The double negative reduces to: the projector type is ZEUS_Z1, NX9, NX7
                        // or NX5. For those types the CL value is made two bytes long; for every
                        // other type it is made one byte. With NX7 the first clause is true, with
                        // NX5 the second clause is true, and with any other type both are false
                        // and the else branch runs.
                        if (!((Program.mainCtrl.PJ_Type != ProjectorType.ZEUS_Z1) && (Program.mainCtrl.PJ_Type != ProjectorType.NX9) && (Program.mainCtrl.PJ_Type != ProjectorType.NX7)) || (Program.mainCtrl.PJ_Type == ProjectorType.NX5))
                        {
                            // Only a value shorter than two bytes is padded. A value already two
                            // or more bytes long passes through unchanged.
                            if (jpd_param.pmcl.Length < 2)
                            {
                                byte[] temp = new byte[2];
                                // The ASCII byte for '0' goes first and the original single byte
                                // second, so a one-byte value b becomes the two bytes '0', b.
                                temp[0] = Encoding.ASCII.GetBytes(new char[] { '0' })[0];
                                temp[1] = jpd_param.pmcl[0];
                                // The padded array is written back into jpd_param. The stored
                                // field therefore keeps the two-byte form for later calls and for
                                // any other code that reads pmcl.
                                jpd_param.pmcl = temp;
                            }
                        }
                        else
                        {
                            // For the other projector types, a value longer than one byte is cut
                            // down. A one-byte value is kept as it is.
                            if (jpd_param.pmcl.Length > 1)
                            {
                                byte[] temp = new byte[1];
                                // Only the byte at index 1 survives, so the two-byte form '0', b
                                // becomes b, undoing the padding above. A first byte other than
                                // '0' is dropped here and comes back as '0' if the padding branch
                                // later runs again.
                                temp[0] = jpd_param.pmcl[1];
                                // This is written back into jpd_param just like the padded form.
                                // As a result, the field switches between one and two bytes as the
                                // projector type changes between calls.
                                jpd_param.pmcl = temp;
                            }
                        }
                        // p takes the reshaped field, so the value sent for CL has the length this
                        // projector type gets.
                        p = jpd_param.pmcl;
                        break;
                    case EnvCmdType.CC:
                        // CC uses the same projector-type test and the same pad-or-trim rule as
                        // CL, applied to jpd_param.pmcc and written back to it.
                        if (!((Program.mainCtrl.PJ_Type != ProjectorType.ZEUS_Z1) && (Program.mainCtrl.PJ_Type != ProjectorType.NX9) && (Program.mainCtrl.PJ_Type != ProjectorType.NX7)) || (Program.mainCtrl.PJ_Type == ProjectorType.NX5))
                        {
                            if (jpd_param.pmcc.Length < 2)
                            {
                                byte[] temp = new byte[2];
                                temp[0] = Encoding.ASCII.GetBytes(new char[] { '0' })[0];
                                temp[1] = jpd_param.pmcc[0];
                                jpd_param.pmcc = temp;
                            }
                        }
                        else
                        {
                            if (jpd_param.pmcc.Length > 1)
                            {
                                byte[] temp = new byte[1];
                                temp[0] = jpd_param.pmcc[1];
                                jpd_param.pmcc = temp;
                            }
                        }
                        // As with CL, p refers to the field after any reshaping.
                        p = jpd_param.pmcc;
                        break;
                    case EnvCmdType.GR:
                        p = jpd_param.pmgr;
                        break;
                    case EnvCmdType.GG:
                        p = jpd_param.pmgg;
                        break;
                    case EnvCmdType.GB:
                        p = jpd_param.pmgb;
                        break;
                    case EnvCmdType.OR:
                        p = jpd_param.pmor;
                        break;
                    case EnvCmdType.OG:
                        p = jpd_param.pmog;
                        break;
                    case EnvCmdType.OB:
                        p = jpd_param.pmob;
                        break;
                    case EnvCmdType.GT:
                        // GT is the third and last field given the pad-or-trim treatment, here on
                        // jpd_param.pmgt. Every other case passes its field through unchanged,
                        // whatever its length.
                        if (!((Program.mainCtrl.PJ_Type != ProjectorType.ZEUS_Z1) && (Program.mainCtrl.PJ_Type != ProjectorType.NX9) && (Program.mainCtrl.PJ_Type != ProjectorType.NX7)) || (Program.mainCtrl.PJ_Type == ProjectorType.NX5))
                        {
                            if (jpd_param.pmgt.Length < 2)
                            {
                                byte[] temp = new byte[2];
                                temp[0] = Encoding.ASCII.GetBytes(new char[] { '0' })[0];
                                temp[1] = jpd_param.pmgt[0];
                                jpd_param.pmgt = temp;
                            }
                        }
                        else
                        {
                            if (jpd_param.pmgt.Length > 1)
                            {
                                byte[] temp = new byte[1];
                                temp[0] = jpd_param.pmgt[1];
                                jpd_param.pmgt = temp;
                            }
                        }

                        // The reshaped pmgt is what gets sent, and it stays stored in that shape.
                        p = jpd_param.pmgt;
                        break;
                    case EnvCmdType.FW:
                        p = jpd_param.pmfw;
                        break;
                    case EnvCmdType.FR:
                        p = jpd_param.pmfr;
                        break;
                    case EnvCmdType.FG:
                        p = jpd_param.pmfg;
                        break;
                    case EnvCmdType.FB:
                        p = jpd_param.pmfb;
                        break;
                    case EnvCmdType.CN:
                        p = jpd_param.pmcn;
                        break;
                    case EnvCmdType.BR:
                        p = jpd_param.pmbr;
                        break;
                    case EnvCmdType.CO:
                        p = jpd_param.pmco;
                        break;
                    case EnvCmdType.TI:
                        p = jpd_param.pmti;
                        break;
                    case EnvCmdType.RN:
                        p = jpd_param.pmrn;
                        break;
                    case EnvCmdType.MN:
                        p = jpd_param.pmmn;
                        break;
                    case EnvCmdType.GC:
                        p = jpd_param.pmgc;
                        break;


                    // DR, DG and DB send no value: param2 stays null for them. These are the three
                    // types for which the settings after this switch expect a 512-byte reply.
                    case EnvCmdType.DR:
                        p = null;
                        break;
                    case EnvCmdType.DG:
                        p = null;
                        break;
                    case EnvCmdType.DB:
                        p = null;
                        break;

                    // From here on, each case again reads its same-named jpd_param field without
                    // reshaping it.
                    case EnvCmdType.RW:
                        p = jpd_param.pmrw;
                        break;
                    case EnvCmdType.RR:
                        p = jpd_param.pmrr;
                        break;
                    case EnvCmdType.RG:
                        p = jpd_param.pmrg;
                        break;
                    case EnvCmdType.RB:
                        p = jpd_param.pmrb;
                        break;
                    case EnvCmdType.KW:
                        p = jpd_param.pmkw;
                        break;
                    case EnvCmdType.KR:
                        p = jpd_param.pmkr;
                        break;
                    case EnvCmdType.KG:
                        p = jpd_param.pmkg;
                        break;
                    case EnvCmdType.KB:
                        p = jpd_param.pmkb;
                        break;
                    case EnvCmdType.CB:
                        p = jpd_param.pmcb;
                        break;

                    case EnvCmdType.AR:
                        p = jpd_param.pmar;
                        break;
                    case EnvCmdType.AO:
                        p = jpd_param.pmao;
                        break;
                    case EnvCmdType.AY:
                        p = jpd_param.pmay;
                        break;
                    case EnvCmdType.AG:
                        p = jpd_param.pmag;
                        break;
                    case EnvCmdType.AC:
                        p = jpd_param.pmac;
                        break;
                    case EnvCmdType.AB:
                        p = jpd_param.pmab;
                        break;
                    case EnvCmdType.AM:
                        p = jpd_param.pmam;
                        break;
                    case EnvCmdType.HR:
                        p = jpd_param.pmhr;
                        break;
                    case EnvCmdType.HO:
                        p = jpd_param.pmho;
                        break;
                    case EnvCmdType.HY:
                        p = jpd_param.pmhy;
                        break;
                    case EnvCmdType.HG:
                        p = jpd_param.pmhg;
                        break;
                    case EnvCmdType.HC:
                        p = jpd_param.pmhc;
                        break;
                    case EnvCmdType.HB:
                        p = jpd_param.pmhb;
                        break;
                    case EnvCmdType.HM:
                        p = jpd_param.pmhm;
                        break;
                    case EnvCmdType.SR:
                        p = jpd_param.pmsr;
                        break;
                    case EnvCmdType.SO:
                        p = jpd_param.pmso;
                        break;
                    case EnvCmdType.SY:
                        p = jpd_param.pmsy;
                        break;
                    case EnvCmdType.SG:
                        p = jpd_param.pmsg;
                        break;
                    case EnvCmdType.SC:
                        p = jpd_param.pmsc;
                        break;
                    case EnvCmdType.SB:
                        p = jpd_param.pmsb;
                        break;
                    case EnvCmdType.SM:
                        p = jpd_param.pmsm;
                        break;
                    case EnvCmdType.LR:
                        p = jpd_param.pmlr;
                        break;
                    case EnvCmdType.LO:
                        p = jpd_param.pmlo;
                        break;
                    case EnvCmdType.LY:
                        p = jpd_param.pmly;
                        break;
                    case EnvCmdType.LG:
                        p = jpd_param.pmlg;
                        break;
                    case EnvCmdType.LC:
                        p = jpd_param.pmlc;
                        break;
                    case EnvCmdType.LB:
                        p = jpd_param.pmlb;
                        break;
                    case EnvCmdType.LM:
                        p = jpd_param.pmlm;
                        break;
                    case EnvCmdType.CM:
                        p = jpd_param.pmcm;
                        break;
                    case EnvCmdType.LA:
                        p = jpd_param.pmla;
                        break;
                    case EnvCmdType.LP:
                        p = jpd_param.pmlp;
                        break;
                    case EnvCmdType.CV:
                        p = jpd_param.pmcv;
                        break;

                    case EnvCmdType.MA:
                        p = jpd_param.pmma;
                        break;
                    case EnvCmdType.US:
                        p = jpd_param.pmus;
                        break;
                    case EnvCmdType.RP:
                        p = jpd_param.pmrp;
                        break;
                    case EnvCmdType.EN:
                        p = jpd_param.pmen;
                        break;
                    case EnvCmdType.DY:
                        p = jpd_param.pmdy;
                        break;
                    case EnvCmdType.ST:
                        p = jpd_param.pmst;
                        break;
                    case EnvCmdType.ME:
                        p = jpd_param.pmme;
                        break;
                    case EnvCmdType.GM:
                        p = jpd_param.pmgm;
                        break;
                    case EnvCmdType.LL:
                        p = jpd_param.pmll;
                        break;
                    case EnvCmdType.TM:
                        p = jpd_param.pmtm;
                        break;
                    case EnvCmdType.TL:
                        p = jpd_param.pmtl;
                        break;                    

                    // Types not listed here also leave param2 null. If a type is also missing from
                    // the first switch, both parameters are null.
                    default:
                        p = null;
                        break;
                }

                // Every command field is assigned on each call. This keeps settings from an
                // earlier command in the shared ctrlCmd, such as the longer timeout used for DR,
                // from carrying over to the next one.
                this.ctrlCmd.cmd = PM;
                this.ctrlCmd.param1 = s;
                this.ctrlCmd.param2 = p;
                // b_set is true for every command built by this method.
                this.ctrlCmd.b_set = true;
                // Defaults for every type are zero transmit times, zero receive length and a
                // six-second timeout.
                this.ctrlCmd.data_transmit_times = 0;
                this.ctrlCmd.receive_data_length = 0;
                this.ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

                // This override must come after the defaults above, because it replaces them. Only
                // for DR, DG and DB it sets one transmit, a receive length of 512 and a ten-second
                // timeout; for example, a DG call ends with those three values, while a GR call
                // keeps 0, 0 and six seconds.
                if (paramType == EnvCmdType.DR || paramType == EnvCmdType.DG || paramType == EnvCmdType.DB)
                {
                    this.ctrlCmd.data_transmit_times = 1;
                    this.ctrlCmd.receive_data_length = 512;
                    this.ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_10Sec;
                }

                // ParamNum is set to 1 on the LAN controller before the send, whether or not p is
                // null.
                this.LANCtrl.ParamNum = 1;
                // The command is handed to SendCommand. No result from the send is examined here,
                // so the method's return value reflects only the command-mode check.
                this.LANCtrl.SendCommand(ctrlCmd);
                // rcv_flag is set true on this path and false on the other, so after each call it
                // shows whether that call sent a command.
                rcv_flag = true;
                // Returns true once the command has been handed over in CEDIA mode.
                return true;
            }
            else
            {
                // In any mode other than CEDIA nothing is built or sent, and ctrlCmd and jpd_param
                // are left as they were.
                rcv_flag = false;
                return false;
            }
        }
        #endregion
    }
}
