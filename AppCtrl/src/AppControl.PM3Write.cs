/*
 * Builds and sends one PM3_MK5 parameter command through LANCtrl, but only while the LAN link
 * reports CEDIA command mode. setPM3_MK5 looks the requested EnvCmdType up twice: once in
 * CmdParam_PM for the key bytes and once in jpd_param for the value bytes. It then fills the
 * shared ctrlCmd object with command PM, that key and value, and a 6-second timeout. DR, DG and DB
 * are sent with a null value, one data transmit, a 512-byte receive length and a 10-second timeout
 * instead. The shared rcv_flag ends true after a send and false when the mode check fails.
 */
using System;
using System.Windows.Forms;

namespace AppCtrl
{
    public partial class AppControl
    {       
        /// <summary>
        /// EnvCmdType setPM3_MK5 
        /// </summary>
        /// <param name="paramType">EnvCmdType</param>
        /// <returns> 
        /// true  = Send Command  \n
        /// false = Not Send \n
        /// </returns>
        private bool setPM3_MK5(EnvCmdType paramType)
        {
            // The command is built only when CompareTo reports 0, that is when GetCommandMode()
            // matches CEDIA exactly. In any other mode control drops to the else branch, where
            // ctrlCmd and LANCtrl are never touched and nothing is sent.
            if ((LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0))
            {
                 /* PM3_MK5 Parameter Key Copy From Parameters */
                byte[] key = new byte[2];
                // Each case takes the CmdParam_PM member with the same name as the EnvCmdType
                // member, so EnvCmdType.GR yields CmdParam_PM.GR as the key that later goes out in
                // ctrlCmd.param1.
                switch (paramType)
                {
                    // This switch and the value switch below list the same EnvCmdType members in
                    // the same order. A new parameter needs a case in both. A type that has a case
                    // here but none below still goes out with a null param2, and it keeps the 0, 0
                    // and 6-second settings, because only DR, DG and DB get the larger receive
                    // settings.
                    case (EnvCmdType.PM):
                        key = CmdParam_PM.PM;         
                        break;
                    case (EnvCmdType.PR):
                        key = CmdParam_PM.PR;
                        break;
                    case (EnvCmdType.CL):
                        key = CmdParam_PM.CL;
                        break;
                    case (EnvCmdType.CC):
                        key = CmdParam_PM.CC;
                        break;
                    case (EnvCmdType.GR):
                        key = CmdParam_PM.GR;
                        break;
                    case (EnvCmdType.GG):
                        key = CmdParam_PM.GG;
                        break;
                    case (EnvCmdType.GB):
                        key = CmdParam_PM.GB;
                        break;
                    case (EnvCmdType.OR):
                        key = CmdParam_PM.OR;
                        break;
                    case (EnvCmdType.OG):
                        key = CmdParam_PM.OG;
                        break;
                    case (EnvCmdType.OB):
                        key = CmdParam_PM.OB;
                        break;
                    case (EnvCmdType.GT):
                        key = CmdParam_PM.GT;
                        break;
                    case (EnvCmdType.FW):
                        key = CmdParam_PM.FW;
                        break;
                    case (EnvCmdType.FR):
                        key = CmdParam_PM.FR;
                        break;
                    case (EnvCmdType.FG):
                        key = CmdParam_PM.FG;
                        break;
                    case (EnvCmdType.FB):
                        key = CmdParam_PM.FB;
                        break;
                    case (EnvCmdType.CN):
                        key = CmdParam_PM.CN;
                        break;
                    case (EnvCmdType.BR):
                        key = CmdParam_PM.BR;
                        break;
                    case (EnvCmdType.CO):
                        key = CmdParam_PM.CO;
                        break;
                    case (EnvCmdType.TI):
                        key = CmdParam_PM.TI;
                        break;
                    case (EnvCmdType.RN):
                        key = CmdParam_PM.RN;
                        break;
                    case (EnvCmdType.MN):
                        key = CmdParam_PM.MN;
                        break;
                    case (EnvCmdType.GC):
                        key = CmdParam_PM.GC;
                        break;
                    case (EnvCmdType.GF):
                        key = CmdParam_PM.GF;
                        break;
                    // DR, DG and DB still take a real key from CmdParam_PM here. Only their value
                    // is null in the second switch, so the device receives the key alone for these
                    // three.
                    case (EnvCmdType.DR):
                        key = CmdParam_PM.DR;
                        break;
                    case (EnvCmdType.DG):
                        key = CmdParam_PM.DG;
                        break;
                    case (EnvCmdType.DB):
                        key = CmdParam_PM.DB;
                        break;
                    case (EnvCmdType.RW):
                        key = CmdParam_PM.RW;
                        break;
                    case (EnvCmdType.RR):
                        key = CmdParam_PM.RR;
                        break;
                    case (EnvCmdType.RG):
                        key = CmdParam_PM.RG;
                        break;
                    case (EnvCmdType.RB):
                        key = CmdParam_PM.RB;
                        break;
                    case (EnvCmdType.KW):
                        key = CmdParam_PM.KW;
                        break;
                    case (EnvCmdType.KR):
                        key = CmdParam_PM.KR;
                        break;
                    case (EnvCmdType.KG):
                        key = CmdParam_PM.KG;
                        break;
                    case (EnvCmdType.KB):
                        key = CmdParam_PM.KB;
                        break;
                    case (EnvCmdType.CB):
                        key = CmdParam_PM.CB;
                        break;
                    case (EnvCmdType.AR):
                        key = CmdParam_PM.AR;
                        break;
                    case (EnvCmdType.AO):
                        key = CmdParam_PM.AO;
                        break;
                    case (EnvCmdType.AY):
                        key = CmdParam_PM.AY;
                        break;
                    case (EnvCmdType.AG):
                        key = CmdParam_PM.AG;
                        break;
                    case (EnvCmdType.AC):
                        key = CmdParam_PM.AC;
                        break;
                    case (EnvCmdType.AB):
                        key = CmdParam_PM.AB;
                        break;
                    case (EnvCmdType.AM):
                        key = CmdParam_PM.AM;
                        break;
                    case (EnvCmdType.HR):
                        key = CmdParam_PM.HR;
                        break;
                    case (EnvCmdType.HO):
                        key = CmdParam_PM.HO;
                        break;
                    case (EnvCmdType.HY):
                        key = CmdParam_PM.HY;
                        break;
                    case (EnvCmdType.HG):
                        key = CmdParam_PM.HG;
                        break;
                    case (EnvCmdType.HC):
                        key = CmdParam_PM.HC;
                        break;
                    case (EnvCmdType.HB):
                        key = CmdParam_PM.HB;
                        break;
                    case (EnvCmdType.HM):
                        key = CmdParam_PM.HM;
                        break;
                    case (EnvCmdType.SR):
                        key = CmdParam_PM.SR;
                        break;
                    case (EnvCmdType.SO):
                        key = CmdParam_PM.SO;
                        break;
                    case (EnvCmdType.SY):
                        key = CmdParam_PM.SY;
                        break;
                    case (EnvCmdType.SG):
                        key = CmdParam_PM.SG;
                        break;
                    case (EnvCmdType.SC):
                        key = CmdParam_PM.SC;
                        break;
                    case (EnvCmdType.SB):
                        key = CmdParam_PM.SB;
                        break;
                    case (EnvCmdType.SM):
                        key = CmdParam_PM.SM;
                        break;
                    case (EnvCmdType.LR):
                        key = CmdParam_PM.LR;
                        break;
                    case (EnvCmdType.LO):
                        key = CmdParam_PM.LO;
                        break;
                    case (EnvCmdType.LY):
                        key = CmdParam_PM.LY;
                        break;
                    case (EnvCmdType.LG):
                        key = CmdParam_PM.LG;
                        break;
                    case (EnvCmdType.LC):
                        key = CmdParam_PM.LC;
                        break;
                    case (EnvCmdType.LB):
                        key = CmdParam_PM.LB;
                        break;
                    case (EnvCmdType.LM):
                        key = CmdParam_PM.LM;
                        break;
                    case (EnvCmdType.CM):
                        key = CmdParam_PM.CM;
                        break;
                    case (EnvCmdType.LA):
                        key = CmdParam_PM.LA;
                        break;
                    case (EnvCmdType.LP):
                        key = CmdParam_PM.LP;
                        break;
                    case (EnvCmdType.CV):
                        key = CmdParam_PM.CV;
                        break;
                    case (EnvCmdType.RP):
                        key = CmdParam_PM.RP;
                        break;
                    case (EnvCmdType.EN):
                        key = CmdParam_PM.EN;
                        break;
                    case (EnvCmdType.DY):
                        key = CmdParam_PM.DY;
                        break;
                    case (EnvCmdType.ST):
                        key = CmdParam_PM.ST;
                        break;
                    case (EnvCmdType.ME):
                        key = CmdParam_PM.ME;
                        break;
                    case (EnvCmdType.GM):
                        key = CmdParam_PM.GM;
                        break;
                    case (EnvCmdType.LL):
                        key = CmdParam_PM.LL;
                        break;
                    case (EnvCmdType.TM):
                        key = CmdParam_PM.TM;
                        break;
                    case (EnvCmdType.TL):
                        key = CmdParam_PM.TL;
                        break;
                    // An EnvCmdType with no case in this list leaves key null. Nothing after the
                    // switch checks for that, so the command is still sent with a null param1.
                    default:
                        key = null;
                        break;
                }

                /* PM3_MK5 Parameter Value Copy From Parameters */
                byte[] val = new byte[2];
                // Value bytes come from the jpd_param member named "pm" followed by the type's
                // letters in lower case. For example, EnvCmdType.HY reads jpd_param.pmhy and
                // EnvCmdType.TL reads jpd_param.pmtl.
                switch (paramType)
                {
                    case (EnvCmdType.PM):
                        val = jpd_param.pmpm;
                        break;
                    case (EnvCmdType.PR):
                        val = jpd_param.pmpr;
                        break;
                    case (EnvCmdType.CL):
                        val = jpd_param.pmcl;
                        break;
                    case (EnvCmdType.CC):
                        val = jpd_param.pmcc;
                        break;
                    case (EnvCmdType.GR):
                        val = jpd_param.pmgr;
                        break;
                    case (EnvCmdType.GG):
                        val = jpd_param.pmgg;
                        break;
                    case (EnvCmdType.GB):
                        val = jpd_param.pmgb;
                        break;
                    case (EnvCmdType.OR):
                        val = jpd_param.pmor;
                        break;
                    case (EnvCmdType.OG):
                        val = jpd_param.pmog;
                        break;
                    case (EnvCmdType.OB):
                        val = jpd_param.pmob;
                        break;
                    case (EnvCmdType.GT):
                        val = jpd_param.pmgt;
                        break;
                    case (EnvCmdType.FW):
                        val = jpd_param.pmfw;
                        break;
                    case (EnvCmdType.FR):
                        val = jpd_param.pmfr;
                        break;
                    case (EnvCmdType.FG):
                        val = jpd_param.pmfg;
                        break;
                    case (EnvCmdType.FB):
                        val = jpd_param.pmfb;
                        break;
                    case (EnvCmdType.CN):
                        val = jpd_param.pmcn;
                        break;
                    case (EnvCmdType.BR):
                        val = jpd_param.pmbr;
                        break;
                    case (EnvCmdType.CO):
                        val = jpd_param.pmco;
                        break;
                    case (EnvCmdType.TI):
                        val = jpd_param.pmti;
                        break;
                    case (EnvCmdType.RN):
                        val = jpd_param.pmrn;
                        break;
                    case (EnvCmdType.MN):
                        val = jpd_param.pmmn;
                        break;
                    case (EnvCmdType.GC):
                        val = jpd_param.pmgc;
                        break;
                    case (EnvCmdType.GF):
                        val = jpd_param.pmgf;
                        break;
                    // DR, DG and DB carry no value bytes. The block after the parameter setup
                    // picks them out by type again and gives them one data transmit, a 512-byte
                    // receive length and the 10-second timeout.
                    case (EnvCmdType.DR):
                        val = null;
                        break;
                    case (EnvCmdType.DG):
                        val = null;
                        break;
                    case (EnvCmdType.DB):
                        val = null;
                        break;
                    case (EnvCmdType.RW):
                        val = jpd_param.pmrw;
                        break;
                    case (EnvCmdType.RR):
                        val = jpd_param.pmrr;
                        break;
                    case (EnvCmdType.RG):
                        val = jpd_param.pmrg;
                        break;
                    case (EnvCmdType.RB):
                        val = jpd_param.pmrb;
                        break;
                    case (EnvCmdType.KW):
                        val = jpd_param.pmkw;
                        break;
                    case (EnvCmdType.KR):
                        val = jpd_param.pmkr;
                        break;
                    case (EnvCmdType.KG):
                        val = jpd_param.pmkg;
                        break;
                    case (EnvCmdType.KB):
                        val = jpd_param.pmkb;
                        break;
                    case (EnvCmdType.CB):
                        val = jpd_param.pmcb;
                        break;
                    case (EnvCmdType.AR):
                        val = jpd_param.pmar;
                        break;
                    case (EnvCmdType.AO):
                        val = jpd_param.pmao;
                        break;
                    case (EnvCmdType.AY):
                        val = jpd_param.pmay;
                        break;
                    case (EnvCmdType.AG):
                        val = jpd_param.pmag;
                        break;
                    case (EnvCmdType.AC):
                        val = jpd_param.pmac;
                        break;
                    case (EnvCmdType.AB):
                        val = jpd_param.pmab;
                        break;
                    case (EnvCmdType.AM):
                        val = jpd_param.pmam;
                        break;
                    case (EnvCmdType.HR):
                        val = jpd_param.pmhr;
                        break;
                    case (EnvCmdType.HO):
                        val = jpd_param.pmho;
                        break;
                    case (EnvCmdType.HY):
                        val = jpd_param.pmhy;
                        break;
                    case (EnvCmdType.HG):
                        val = jpd_param.pmhg;
                        break;
                    case (EnvCmdType.HC):
                        val = jpd_param.pmhc;
                        break;
                    case (EnvCmdType.HB):
                        val = jpd_param.pmhb;
                        break;
                    case (EnvCmdType.HM):
                        val = jpd_param.pmhm;
                        break;
                    case (EnvCmdType.SR):
                        val = jpd_param.pmsr;
                        break;
                    case (EnvCmdType.SO):
                        val = jpd_param.pmso;
                        break;
                    case (EnvCmdType.SY):
                        val = jpd_param.pmsy;
                        break;
                    case (EnvCmdType.SG):
                        val = jpd_param.pmsg;
                        break;
                    case (EnvCmdType.SC):
                        val = jpd_param.pmsc;
                        break;
                    case (EnvCmdType.SB):
                        val = jpd_param.pmsb;
                        break;
                    case (EnvCmdType.SM):
                        val = jpd_param.pmsm;
                        break;
                    case (EnvCmdType.LR):
                        val = jpd_param.pmlr;
                        break;
                    case (EnvCmdType.LO):
                        val = jpd_param.pmlo;
                        break;
                    case (EnvCmdType.LY):
                        val = jpd_param.pmly;
                        break;
                    case (EnvCmdType.LG):
                        val = jpd_param.pmlg;
                        break;
                    case (EnvCmdType.LC):
                        val = jpd_param.pmlc;
                        break;
                    case (EnvCmdType.LB):
                        val = jpd_param.pmlb;
                        break;
                    case (EnvCmdType.LM):
                        val = jpd_param.pmlm;
                        break;
                    case (EnvCmdType.CM):
                        val = jpd_param.pmcm;
                        break;
                    case (EnvCmdType.LA):
                        val = jpd_param.pmla;
                        break;
                    case (EnvCmdType.LP):
                        val = jpd_param.pmlp;
                        break;
                    case (EnvCmdType.CV):
                        val = jpd_param.pmcv;
                        break;
                    case (EnvCmdType.RP):
                        val = jpd_param.pmrp;
                        break;
                    case (EnvCmdType.EN):
                        val = jpd_param.pmen;
                        break;
                    case (EnvCmdType.DY):
                        val = jpd_param.pmdy;
                        break;
                    case (EnvCmdType.ST):
                        val = jpd_param.pmst;
                        break;
                    case (EnvCmdType.ME):
                        val = jpd_param.pmme;
                        break;
                    case (EnvCmdType.GM):
                        val = jpd_param.pmgm;
                        break;
                    case (EnvCmdType.LL):
                        val = jpd_param.pmll;
                        break;
                    case (EnvCmdType.TM):
                        val = jpd_param.pmtm;
                        break;
                    case (EnvCmdType.TL):
                        val = jpd_param.pmtl;
                        break;
                    // As with the key, an EnvCmdType with no case here leaves val null, and the
                    // command is still sent with that null param2.
                    default:
                        val = null;
                        break;
                }
                /* 送信パラメータセット */
                ctrlCmd.cmd = PM;
                // param1 carries the key chosen in the first switch and param2 the value chosen in
                // the second. Either can be null, depending on which cases matched.
                ctrlCmd.param1 = key;
                ctrlCmd.param2 = val;
                // b_set is true for every command this method sends. No path here sends with it
                // false.
                ctrlCmd.b_set = true;
                // These three fields are written on every call because ctrlCmd is shared state.
                // Without the reset, a DR, DG or DB call would leave its 1 transmit, 512-byte
                // length and 10-second timeout on the next ordinary parameter command.
                ctrlCmd.data_transmit_times = 0;
                ctrlCmd.receive_data_length = 0;
                // The 6-second timeout is the default for every type except the three handled in
                // the block below.
                ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_6Sec;
                /* DR,DG,DB */
                if( (paramType == EnvCmdType.DR) || (paramType == EnvCmdType.DG) || (paramType == EnvCmdType.DB) ) {
                    // This override must come after the defaults above. If it were moved earlier,
                    // those lines would reset the values to 0, 0 and 6 seconds. Traced for DR,
                    // ctrlCmd ends up as cmd = PM, param1 = CmdParam_PM.DR, param2 = null,
                    // data_transmit_times = 1, receive_data_length = 512, timeout = Timeout_10Sec.
                    ctrlCmd.data_transmit_times = 1;
                    // 512 is the receive length set for DR, DG and DB only. Every other type sends
                    // with a receive length of 0.
                    ctrlCmd.receive_data_length = 512;
                    ctrlCmd.timeout = Network_Library.CmdProc.TimeOutType.Timeout_10Sec;
                }
                // ParamNum is set on LANCtrl just before SendCommand, and it is set to 1 on every
                // call. That matches the single key and value pair placed in ctrlCmd.
                LANCtrl.ParamNum = 1;
                // The shared ctrlCmd instance itself is handed to LANCtrl. No result of
                // SendCommand is read here, so the true returned below only means the mode check
                // passed and the send was issued.
                LANCtrl.SendCommand(ctrlCmd);
                // rcv_flag is set after SendCommand returns. The flag is true once this method has
                // issued a command, whatever the parameter type.
                rcv_flag = true;
                return true;
            }
            else{       // not CEDIA COMMAND MODE!!
                // Only rcv_flag changes on this path. It is cleared so that a true value left by
                // an earlier send does not carry over into a call made outside CEDIA mode.
                rcv_flag = false;
                // false means no command was built or sent, and ctrlCmd still holds whatever the
                // last successful call put there.
                return false;
            }
        }
    }
}
