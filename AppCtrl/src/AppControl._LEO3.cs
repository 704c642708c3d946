/*
 * Builds projector commands in the shared ctrlCmd object and sends them through LANCtrl, and runs
 * one two-phase read-modify-write transfer. Each private get/set method first checks LANCtrl's
 * command mode (Cedia for the PM, SS, IF and IS commands, Compatible for Z50, ZE0 and ZE1). It
 * then fills ctrlCmd, sets LANCtrl.ParamNum to 1, sends, and sets rcv_flag true. In the wrong mode
 * it clears rcv_flag and returns false. setJPD_SSLD_MK6 shows the expected call order: send, poll
 * until rcv_flag turns false, then read rcv_status, rcvData and returnCode. It reads a block
 * through getSSSV_MK6, patches two bytes, writes it back through setSSLD_MK6 and setData, and
 * reports the outcome in process_type.
 */
using System;
using System.Text;
using Network_Library;

namespace AppCtrl
{
   /// <summary>
   /// Applicationで制御できるための関数群
   /// </summary>
   public partial class AppControl
   {
      #region 関数定義:プライベート関数
      //===================================================================
      // 関数名：setPM3_LEO3
      // 機　能：LEO3専用機能：プロジェクタモニタ
      // 入　力：EnvCmdTypeLEO3 paramType：LEO-3のコマンド
      // 出　力：bool set_count：セットしたパラメータの数
      // 備　考：
      //===================================================================
      private bool setPM3_LEO3(
         EnvCmdTypeLEO3 paramType)
      {
         // Only Cedia mode is handled here. In any other mode rcv_flag is cleared and false is
         // returned, so a caller's polling loop has no reply to wait for.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Cedia) == 0) {
            bool bSkipParam = false;
            byte[] param1 = new byte[2];
            // First lookup: maps the item type to its item code in CmdParam_PM, one case per item
            // with the same name. For example, paramType PM gives param1 = CmdParam_PM.PM. Any
            // type not listed falls to default and leaves param1 null.
            switch (paramType) {
               case EnvCmdTypeLEO3.PM:
                  param1 = CmdParam_PM.PM;
                  break;
               case EnvCmdTypeLEO3.DI:
                  param1 = CmdParam_PM.DI;
                  break;
               case EnvCmdTypeLEO3.PR:
                  param1 = CmdParam_PM.PR;
                  break;
               case EnvCmdTypeLEO3.CL:
                  param1 = CmdParam_PM.CL;
                  break;
               case EnvCmdTypeLEO3.CC:
                  param1 = CmdParam_PM.CC;
                  break;
               case EnvCmdTypeLEO3.GR:
                  param1 = CmdParam_PM.GR;
                  break;
               case EnvCmdTypeLEO3.GG:
                  param1 = CmdParam_PM.GG;
                  break;
               case EnvCmdTypeLEO3.GB:
                  param1 = CmdParam_PM.GB;
                  break;
               case EnvCmdTypeLEO3.OR:
                  param1 = CmdParam_PM.OR;
                  break;
               case EnvCmdTypeLEO3.OG:
                  param1 = CmdParam_PM.OG;
                  break;
               case EnvCmdTypeLEO3.OB:
                  param1 = CmdParam_PM.OB;
                  break;
               case EnvCmdTypeLEO3.GT:
                  param1 = CmdParam_PM.GT;
                  break;
               case EnvCmdTypeLEO3.FW:
                  param1 = CmdParam_PM.FW;
                  break;
               case EnvCmdTypeLEO3.FR:
                  param1 = CmdParam_PM.FR;
                  break;
               case EnvCmdTypeLEO3.FG:
                  param1 = CmdParam_PM.FG;
                  break;
               case EnvCmdTypeLEO3.FB:
                  param1 = CmdParam_PM.FB;
                  break;
               case EnvCmdTypeLEO3.CN:
                  param1 = CmdParam_PM.CN;
                  break;
               case EnvCmdTypeLEO3.BR:
                  param1 = CmdParam_PM.BR;
                  break;
               case EnvCmdTypeLEO3.CO:
                  param1 = CmdParam_PM.CO;
                  break;
               case EnvCmdTypeLEO3.TI:
                  param1 = CmdParam_PM.TI;
                  break;
               case EnvCmdTypeLEO3.DC:
                  param1 = CmdParam_PM.DC;
                  break;
               case EnvCmdTypeLEO3.RN:
                  param1 = CmdParam_PM.RN;
                  break;
               case EnvCmdTypeLEO3.GC:
                  param1 = CmdParam_PM.GC;
                  break;
               case EnvCmdTypeLEO3.DR:
                  param1 = CmdParam_PM.DR;
                  break;
               case EnvCmdTypeLEO3.DG:
                  param1 = CmdParam_PM.DG;
                  break;
               case EnvCmdTypeLEO3.DB:
                  param1 = CmdParam_PM.DB;
                  break;
               case EnvCmdTypeLEO3.RW:
                  param1 = CmdParam_PM.RW;
                  break;
               case EnvCmdTypeLEO3.RR:
                  param1 = CmdParam_PM.RR;
                  break;
               case EnvCmdTypeLEO3.RG:
                  param1 = CmdParam_PM.RG;
                  break;
               case EnvCmdTypeLEO3.RB:
                  param1 = CmdParam_PM.RB;
                  break;
               case EnvCmdTypeLEO3.KW:
                  param1 = CmdParam_PM.KW;
                  break;
               case EnvCmdTypeLEO3.KR:
                  param1 = CmdParam_PM.KR;
                  break;
               case EnvCmdTypeLEO3.KG:
                  param1 = CmdParam_PM.KG;
                  break;
               case EnvCmdTypeLEO3.KB:
                  param1 = CmdParam_PM.KB;
                  break;
               case EnvCmdTypeLEO3.CB:
                  param1 = CmdParam_PM.CB;
                  break;
               case EnvCmdTypeLEO3.HR:
                  param1 = CmdParam_PM.HR;
                  break;
               case EnvCmdTypeLEO3.HY:
                  param1 = CmdParam_PM.HY;
                  break;
               case EnvCmdTypeLEO3.HG:
                  param1 = CmdParam_PM.HG;
                  break;
               case EnvCmdTypeLEO3.HC:
                  param1 = CmdParam_PM.HC;
                  break;
               case EnvCmdTypeLEO3.HB:
                  param1 = CmdParam_PM.HB;
                  break;
               case EnvCmdTypeLEO3.HM:
                  param1 = CmdParam_PM.HM;
                  break;
               case EnvCmdTypeLEO3.SR:
                  param1 = CmdParam_PM.SR;
                  break;
               case EnvCmdTypeLEO3.SY:
                  param1 = CmdParam_PM.SY;
                  break;
               case EnvCmdTypeLEO3.SG:
                  param1 = CmdParam_PM.SG;
                  break;
               case EnvCmdTypeLEO3.SC:
                  param1 = CmdParam_PM.SC;
                  break;
               case EnvCmdTypeLEO3.SB:
                  param1 = CmdParam_PM.SB;
                  break;
               case EnvCmdTypeLEO3.SM:
                  param1 = CmdParam_PM.SM;
                  break;
               case EnvCmdTypeLEO3.LR:
                  param1 = CmdParam_PM.LR;
                  break;
               case EnvCmdTypeLEO3.LY:
                  param1 = CmdParam_PM.LY;
                  break;
               case EnvCmdTypeLEO3.LG:
                  param1 = CmdParam_PM.LG;
                  break;
               case EnvCmdTypeLEO3.LC:
                  param1 = CmdParam_PM.LC;
                  break;
               case EnvCmdTypeLEO3.LB:
                  param1 = CmdParam_PM.LB;
                  break;
               case EnvCmdTypeLEO3.LM:
                  param1 = CmdParam_PM.LM;
                  break;
               case EnvCmdTypeLEO3.LL:
                  param1 = CmdParam_PM.LL;
                  break;
               case EnvCmdTypeLEO3.CM:
                  param1 = CmdParam_PM.CM;
                  break;
               case EnvCmdTypeLEO3.ME:
                  param1 = CmdParam_PM.ME;
                  break;
               case EnvCmdTypeLEO3.LA:
                  param1 = CmdParam_PM.LA;
                  break;
               case EnvCmdTypeLEO3.LP:
                  param1 = CmdParam_PM.LP;
                  break;
               case EnvCmdTypeLEO3.CV:
                  param1 = CmdParam_PM.CV;
                  break;
               case EnvCmdTypeLEO3.US:
                  param1 = CmdParam_PM.US;
                  break;
               case EnvCmdTypeLEO3.GM:
                  param1 = CmdParam_PM.GM;
                  break;
               case EnvCmdTypeLEO3.EN:
                  param1 = CmdParam_PM.EN;
                  break;
               case EnvCmdTypeLEO3.TL:
                  param1 = CmdParam_PM.TL;
                  break;
               case EnvCmdTypeLEO3.BN:
                  param1 = CmdParam_PM.BN;
                  break;
               case EnvCmdTypeLEO3.QN:
                  param1 = CmdParam_PM.QN;
                  break;
               // An unlisted type also gets a null param2 from the second switch and is not one of
               // DR, DG or DB. It is therefore skipped at the bSkipParam check, and nothing is
               // sent, although true is still returned.
               default:
                  param1 = null;
                  break;
            }

            byte[] param2;
            // Second lookup: picks the value to send from jpd_param. Each field is the item name
            // in lower case with a "pm" prefix, for example CC gives jpd_param.pmcc. This switch
            // must list the same items as the first one, or the item's code is sent without its
            // value.
            switch (paramType) {
               case EnvCmdTypeLEO3.PM:
                  param2 = jpd_param.pmpm;
                  break;
               case EnvCmdTypeLEO3.DI:
                  param2 = jpd_param.pmdi;
                  break;
               case EnvCmdTypeLEO3.PR:
                  param2 = jpd_param.pmpr;
                  break;
               case EnvCmdTypeLEO3.CL:
                  param2 = jpd_param.pmcl;
                  break;
               case EnvCmdTypeLEO3.CC:
                  param2 = jpd_param.pmcc;
                  break;
               case EnvCmdTypeLEO3.GR:
                  param2 = jpd_param.pmgr;
                  break;
               case EnvCmdTypeLEO3.GG:
                  param2 = jpd_param.pmgg;
                  break;
               case EnvCmdTypeLEO3.GB:
                  param2 = jpd_param.pmgb;
                  break;
               case EnvCmdTypeLEO3.OR:
                  param2 = jpd_param.pmor;
                  break;
               case EnvCmdTypeLEO3.OG:
                  param2 = jpd_param.pmog;
                  break;
               case EnvCmdTypeLEO3.OB:
                  param2 = jpd_param.pmob;
                  break;
               case EnvCmdTypeLEO3.GT:
                  param2 = jpd_param.pmgt;
                  break;
               case EnvCmdTypeLEO3.FW:
                  param2 = jpd_param.pmfw;
                  break;
               case EnvCmdTypeLEO3.FR:
                  param2 = jpd_param.pmfr;
                  break;
               case EnvCmdTypeLEO3.FG:
                  param2 = jpd_param.pmfg;
                  break;
               case EnvCmdTypeLEO3.FB:
                  param2 = jpd_param.pmfb;
                  break;
               case EnvCmdTypeLEO3.CN:
                  param2 = jpd_param.pmcn;
                  break;
               case EnvCmdTypeLEO3.BR:
                  param2 = jpd_param.pmbr;
                  break;
               case EnvCmdTypeLEO3.CO:
                  param2 = jpd_param.pmco;
                  break;
               case EnvCmdTypeLEO3.TI:
                  param2 = jpd_param.pmti;
                  break;
               case EnvCmdTypeLEO3.DC:
                  param2 = jpd_param.pmdc;
                  break;
               case EnvCmdTypeLEO3.RN:
                  param2 = jpd_param.pmrn;
                  break;
               case EnvCmdTypeLEO3.GC:
                  param2 = jpd_param.pmgc;
                  break;
               case EnvCmdTypeLEO3.DR:
                  // DR, DG and DB have no value field, so param2 is null here. This makes
                  // bSkipParam true at first, and the DR/DG/DB case further down then clears it
                  // again.
                  param2 = null;
                  break;
               case EnvCmdTypeLEO3.DG:
                  param2 = null;
                  break;
               case EnvCmdTypeLEO3.DB:
                  param2 = null;
                  break;
               case EnvCmdTypeLEO3.RW:
                  param2 = jpd_param.pmrw;
                  break;
               case EnvCmdTypeLEO3.RR:
                  param2 = jpd_param.pmrr;
                  break;
               case EnvCmdTypeLEO3.RG:
                  param2 = jpd_param.pmrg;
                  break;
               case EnvCmdTypeLEO3.RB:
                  param2 = jpd_param.pmrb;
                  break;
               case EnvCmdTypeLEO3.KW:
                  param2 = jpd_param.pmkw;
                  break;
               case EnvCmdTypeLEO3.KR:
                  param2 = jpd_param.pmkr;
                  break;
               case EnvCmdTypeLEO3.KG:
                  param2 = jpd_param.pmkg;
                  break;
               case EnvCmdTypeLEO3.KB:
                  param2 = jpd_param.pmkb;
                  break;
               case EnvCmdTypeLEO3.CB:
                  param2 = jpd_param.pmcb;
                  break;
               case EnvCmdTypeLEO3.HR:
                  param2 = jpd_param.pmhr;
                  break;
               case EnvCmdTypeLEO3.HY:
                  param2 = jpd_param.pmhy;
                  break;
               case EnvCmdTypeLEO3.HG:
                  param2 = jpd_param.pmhg;
                  break;
               case EnvCmdTypeLEO3.HC:
                  param2 = jpd_param.pmhc;
                  break;
               case EnvCmdTypeLEO3.HB:
                  param2 = jpd_param.pmhb;
                  break;
               case EnvCmdTypeLEO3.HM:
                  param2 = jpd_param.pmhm;
                  break;
               case EnvCmdTypeLEO3.SR:
                  param2 = jpd_param.pmsr;
                  break;
               case EnvCmdTypeLEO3.SY:
                  param2 = jpd_param.pmsy;
                  break;
               case EnvCmdTypeLEO3.SG:
                  param2 = jpd_param.pmsg;
                  break;
               case EnvCmdTypeLEO3.SC:
                  param2 = jpd_param.pmsc;
                  break;
               case EnvCmdTypeLEO3.SB:
                  param2 = jpd_param.pmsb;
                  break;
               case EnvCmdTypeLEO3.SM:
                  param2 = jpd_param.pmsm;
                  break;
               case EnvCmdTypeLEO3.LR:
                  param2 = jpd_param.pmlr;
                  break;
               case EnvCmdTypeLEO3.LY:
                  param2 = jpd_param.pmly;
                  break;
               case EnvCmdTypeLEO3.LG:
                  param2 = jpd_param.pmlg;
                  break;
               case EnvCmdTypeLEO3.LC:
                  param2 = jpd_param.pmlc;
                  break;
               case EnvCmdTypeLEO3.LB:
                  param2 = jpd_param.pmlb;
                  break;
               case EnvCmdTypeLEO3.LM:
                  param2 = jpd_param.pmlm;
                  break;
               case EnvCmdTypeLEO3.LL:
                  param2 = jpd_param.pmll;
                  break;
               case EnvCmdTypeLEO3.CM:
                  param2 = jpd_param.pmcm;
                  break;
               case EnvCmdTypeLEO3.ME:
                  param2 = jpd_param.pmme;
                  break;
               case EnvCmdTypeLEO3.LA:
                  param2 = jpd_param.pmla;
                  break;
               case EnvCmdTypeLEO3.LP:
                  param2 = jpd_param.pmlp;
                  break;
               case EnvCmdTypeLEO3.CV:
                  param2 = jpd_param.pmcv;
                  break;
               case EnvCmdTypeLEO3.US:
                  param2 = jpd_param.pmus;
                  break;
               case EnvCmdTypeLEO3.GM:
                  param2 = jpd_param.pmgm;
                  break;
               case EnvCmdTypeLEO3.EN:
                  param2 = jpd_param.pmen;
                  break;
               case EnvCmdTypeLEO3.TL:
                  param2 = jpd_param.pmtl;
                  break;
               case EnvCmdTypeLEO3.BN:
                  param2 = jpd_param.pmbn;
                  break;
               case EnvCmdTypeLEO3.QN:
                  param2 = jpd_param.pmqn;
                  break;
               default:
                  param2 = null;
                  break;
            }

            // A null param2 means there is no value to send, and the item is marked to be skipped.
            // This check runs before the DR/DG/DB switch, so that switch can still override it.
            if (param2 == null) {
               bSkipParam = true;
            }

            // These are the defaults for a plain set command: the PM command with code and value,
            // b_set true, no follow-up data transfer, and Timeout_6Sec. They are written into the
            // shared ctrlCmd, so any command that was filled in earlier and not yet sent is
            // overwritten.
            ctrlCmd.cmd = PM;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            switch (paramType) {
               // The DR, DG and DB items send one 512-byte data block with the longer
               // Timeout_10Sec, and are always sent even though param2 is null.
               case EnvCmdTypeLEO3.DR:
               case EnvCmdTypeLEO3.DG:
               case EnvCmdTypeLEO3.DB:
                  ctrlCmd.data_transmit_times = 1;
                  ctrlCmd.receive_data_length = 512;
                  ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_10Sec;
                  // The flag must be cleared after the null check above, not before it. If the two
                  // steps were swapped, DR, DG and DB would be skipped like any other item with no
                  // value.
                  bSkipParam = false;
                  break;
               default:
                  break;
            }

            // On the skip path nothing is sent and rcv_flag keeps whatever value it had before the
            // call, yet the method still returns true. A caller that polls rcv_flag after this
            // return does not wait on a new reply.
            if (bSkipParam == true) {
               return true;
            }

            // rcv_flag is set after SendCommand to mark a pending reply. The polling loops in
            // setJPD_SSLD_MK6 wait for it to become false again before they read rcv_status.
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            // Wrong command mode: nothing is sent.
            rcv_flag = false;
            return false;
         }
      }
      #endregion

      #region 関数定義:パブリック関数
      //===================================================================
      // 関数名：setJPD_SSLD_MK6
      // 機　能：MonitorからData送信
      // 入　力：EnvCmdType cmdType：コマンド
      // 出　力：なし
      // 備　考：
      //===================================================================
      public void setJPD_SSLD_MK6(
         EnvCmdType cmdType)
      {
         //===X75は通信なし===
         if (Program.mainCtrl.PJ_Type == ProjectorType.X75) {
            // For the X75 projector type the method returns before any network traffic, and
            // process_type is left unchanged.
            return;
         }
         //------------------------------
         // ＳＳ取得
         //------------------------------
         bool bRes;
         // SSData receives a copy of the block read from the device. It stays null until a read
         // attempt ends with rcv_status 0.
         byte[] SSData = null;
         int w_data;
         // rcv_status is reset to -1 before the read loop. Any status outside 0 to 3 falls to the
         // default case and is treated as NOT_RESPONSE.
         rcv_status = -1;
         // The read loop runs TRIALNUM - 1 times, one fewer than the write loop below. For
         // example, if TRIALNUM were 3, the loop would try i = 0 and i = 1. After a GET_ERRORCODE
         // or TIMEOUT result it simply goes on to the next attempt.
         for (int i = 0; i < TRIALNUM - 1; i++) {
            // The timer is started before each attempt and stopped after the wait only if it is
            // still enabled. This stops it from running on into the next attempt.
            timeout_timer.Start();

            // A 100 ms pause comes before each read request is sent.
            System.Threading.Thread.Sleep(100);
            bRes = getSSSV_MK6();
            if (bRes == true) {
               // This loop sleeps SN_NUM ms at a time and has no limit of its own. It ends only
               // when rcv_flag becomes false, so a reply, a timeout or a disconnect has to clear
               // that flag for it to exit.
               while (true) {
                  System.Threading.Thread.Sleep(SN_NUM);

                  if (rcv_flag == false) {
                     break;
                  }
               }
               if (timeout_timer.Enabled == true) {
                  timeout_timer.Stop();
               }

               // Converts the receive status into an error code: 0 is data received, 1 is an error
               // code returned, 2 is a timeout, 3 is a disconnect, and anything else is no
               // response.
               switch (rcv_status) {
                  case 0: /* Receive */
                     // Copies exactly rcvLength bytes into a new array. SSData therefore no longer
                     // shares storage with rcvData, which later replies may overwrite.
                     byte[] tmpData = new byte[rcvLength];
                     for (int j = 0; j < rcvLength; j++) {
                        tmpData[j] = rcvData[j];
                     }
                     SSData = tmpData;
                     error_code = ErrorCode.SUCCESS;
                     break;
                  case 1:
                     error_code = ErrorCode.GET_ERRORCODE;
                     break;
                  case 2:	/* TimeOut */
                     error_code = ErrorCode.TIMEOUT;
                     break;
                  case 3:	/* Disconnect */
                     error_code = ErrorCode.DISCONNECT;
                     break;
                  default: /* Not Response */
                     error_code = ErrorCode.NOT_RESPONSE;
                     break;
               }
            } else {
               if (timeout_timer.Enabled == true) {
                  timeout_timer.Stop();
               }
               error_code = ErrorCode.NOT_SETCOMMAND;
            }

            // Result handling for one read attempt. SUCCESS sets i to TRIALNUM, and after i++ the
            // loop condition i < TRIALNUM - 1 is false, so the loop ends. process_type is set to
            // DO already here, before the write phase has run.
            if (error_code == ErrorCode.SUCCESS) {	/* 正常終了 */
               i = TRIALNUM;
               process_type = ProcessType.DO;
            } else if (error_code == ErrorCode.GET_ERRORCODE) {	/* エラーコード取得 */
            } else if (error_code == ErrorCode.TIMEOUT) {	/* ネットワークタイムアウト */
            } else if (error_code == ErrorCode.DISCONNECT) {	/* 通信エラー */
               // On a disconnect the network is reinitialised in Cedia mode up to CONNECT_TRIALNUM
               // times, with WAIT_TIME between tries. The loop stops early as soon as okNetWork is
               // true, and the read attempt then repeats.
               for (int j = 0; j < CONNECT_TRIALNUM; j++) {
                  initNetwork(CmdProc.CommandMode.Cedia);
                  System.Threading.Thread.Sleep(WAIT_TIME);
                  if (okNetWork == true) {
                     break;
                  }
               }
               // If every reconnect failed, the result is RE_BOOT and the whole transfer is
               // abandoned, including the write phase.
               if (okNetWork == false) {
                  process_type = ProcessType.RE_BOOT;
                  return;	/* 通信エラー */
               }
            } else if (error_code == ErrorCode.NOT_RESPONSE) {
               // With no response, the network is shut down first and there is a WAIT_TIME pause.
               // Only then do the same reconnect attempts run as for a disconnect.
               shutDownNetwork();
               System.Threading.Thread.Sleep(WAIT_TIME);
               for (int j = 0; j < CONNECT_TRIALNUM; j++) {
                  initNetwork(CmdProc.CommandMode.Cedia);
                  System.Threading.Thread.Sleep(WAIT_TIME);
                  if (okNetWork == true) {
                     break;
                  }
               }
               if (okNetWork == false) {
                  process_type = ProcessType.RE_BOOT;
                  return; /* 通信エラー */
               }
            } else if (error_code == ErrorCode.NULL) {
               process_type = ProcessType.CLOSE; 
               return; /* 通信エラー */
            } else if (error_code == ErrorCode.NOT_SETCOMMAND) {
               // NOT_SETCOMMAND means getSSSV_MK6 returned false and sent nothing. The method then
               // goes back to TOP without retrying.
               process_type = ProcessType.TOP;
               return; /* 通信エラー */
            } else {
               process_type = ProcessType.CLOSE;
               return; /* 通信エラー */
            }
         }

         //------------------------------
         // ＳＳ設定
         //------------------------------
         switch (cmdType) {
            // Only LA supplies a new value. jpd_param.pmla is ASCII hex text, for example "01F4",
            // which gives w_data = 500. Convert.ToInt32 with base 16 throws a FormatException if
            // the text is not valid hex.
            case EnvCmdType.LA:
               string wk_str = Encoding.ASCII.GetString(jpd_param.pmla);
               w_data = Convert.ToInt32(wk_str, 16);
               break;

            default:
               // For any other cmdType, w_data is 0, so bytes 6 and 7 of the block are written as
               // zero.
               w_data = 0;
               break;
         }

         // SSData is assigned only when a read attempt returns status 0; if every attempt fails
         // without an early return, SSData is still null here and the dialog closes.
         if (SSData == null) {
            process_type = ProcessType.CLOSE;
            return; /* 通信エラー */
         }
         // The value is stored little-endian in bytes 6 and 7. For example, 500 (0x01F4) gives
         // SSData[6] = 0xF4 and SSData[7] = 0x01. Bits above 0xFFFF are dropped, and a block
         // shorter than 8 bytes throws IndexOutOfRangeException.
         SSData[6] = (byte)(w_data & 0xFF);
         SSData[7] = (byte)((w_data & 0xFF00) >> 8);

         // The status is reset again, so a value left over from the read phase cannot be read as
         // the write result.
         rcv_status = -1;
         // The write loop runs TRIALNUM times. It stops early only on SUCCESS after checkSSLD
         // passes, or through one of the returns in the dispatch below.
         for (int i = 0; i < TRIALNUM; i++) {
            timeout_timer.Start();

            // The write request waits 350 ms before sending, longer than the 100 ms used before
            // each read.
            System.Threading.Thread.Sleep(350);
            bRes = setSSLD_MK6(SSData);
            if (bRes == true) {
               while (true) {
                  System.Threading.Thread.Sleep(SN_NUM);

                  if (rcv_flag == false) {
                     break;
                  }
               }
               if (timeout_timer.Enabled == true) {
                  timeout_timer.Stop();
               }

               // The write phase has two steps. setSSLD_MK6 announces the transfer, and then the
               // block goes out only if the device answers with error code LONG_Receiving_ACK.
               switch (rcv_status) {
                  case 0: /* Action Completion */
                     // For the write step, a plain completion is mapped to NULL. The dispatch
                     // below then closes the dialog, so only the LONG_Receiving_ACK path can
                     // reach SUCCESS.
                     error_code = ErrorCode.NULL;
                     break;
                  case 1:
                     // Error LONG_Receiving_ACK means the device is waiting for the block data.
                     // The same SSData buffer is then sent with setData as 384 bytes, which matches
                     // receive_data_length in setSSLD_MK6.
                     if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0) { 
                        /* グレースケール再送 */
                        timeout_timer.Start();

                        // p_data refers to the same array as SSData, not a copy, so it is the
                        // patched block from above that is sent.
                        byte[] p_data = SSData;

                        // The length 384 has to match receive_data_length in setSSLD_MK6. The wait
                        // that follows uses the same rcv_flag polling as the other requests.
                        setData(p_data, 384);	/* グレースケール設定 */

                        // This loop has the same unbounded wait as the earlier ones, here waiting
                        // for the reply to the data block.
                        while (true) {
                           System.Threading.Thread.Sleep(SN_NUM);

                           if (rcv_flag == false) {
                              break;
                           }
                        }
                        if (timeout_timer.Enabled == true) {
                           timeout_timer.Stop();
                        }

                        // The second reply is mapped the same way as the first, except that status
                        // 1 is checked for the "received over" code instead of the "receiving"
                        // code.
                        switch (rcv_status) {
                           case 0: /* Action Completion */
                              error_code = ErrorCode.NULL;
                              break;
                           case 1:
                              // After the block is sent, LONG_Received_Over_ACK is the reply
                              // treated as success. Any other error code counts as a failure.
                              if (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0) {
                                 error_code = ErrorCode.SUCCESS;
                              } else {
                                 error_code = ErrorCode.GET_ERRORCODE;
                              }
                              break;
                           case 2:	/* TimeOut */
                              error_code = ErrorCode.TIMEOUT;
                              break;
                           case 3:	/* Disconnect */
                              error_code = ErrorCode.DISCONNECT;
                              break;
                           default: /* Not Response */
                              error_code = ErrorCode.NOT_RESPONSE;
                              break;
                        }
                     } else {
                        // Any status 1 reply other than LONG_Receiving_ACK to the announcement is
                        // treated as a plain error. The block is not sent, and the next attempt
                        // starts again with a new announcement.
                        error_code = ErrorCode.GET_ERRORCODE;
                     }
                     break;
                  case 2:	/* TimeOut */
                     error_code = ErrorCode.TIMEOUT;
                     break;
                  case 3:	/* Disconnect */
                     error_code = ErrorCode.DISCONNECT;
                     break;
                  default: /* Not Response */
                     error_code = ErrorCode.NOT_RESPONSE;
                     break;
               }
            } else {
               if (timeout_timer.Enabled == true) {
                  timeout_timer.Stop();
               }
               error_code = ErrorCode.NOT_SETCOMMAND;
            }

            // A successful transfer is still checked by calling checkSSLD for the same cmdType.
            // The loop ends with DO only when that check returns true; if it returns false, the
            // whole announce-and-send sequence runs again.
            if (error_code == ErrorCode.SUCCESS) {		/* 正常終了 */
               bRes = checkSSLD(cmdType);
               if (bRes == true) {
                  i = TRIALNUM;
                  process_type = ProcessType.DO;
               } else {
               }
            } else if (error_code == ErrorCode.GET_ERRORCODE) {	/* エラーコード取得 */
            } else if (error_code == ErrorCode.TIMEOUT) {	/* ネットワークタイムアウト */
            } else if (error_code == ErrorCode.DISCONNECT) {	/* 通信エラー */
               for (int j = 0; j < CONNECT_TRIALNUM; j++) {
                  initNetwork(CmdProc.CommandMode.Cedia);
                  System.Threading.Thread.Sleep(WAIT_TIME);
                  if (okNetWork == true) {
                     break;
                  }
               }
               if (okNetWork == false) {
                  process_type = ProcessType.RE_BOOT;
                  return;	/* 通信エラー */
               }
            } else if (error_code == ErrorCode.NOT_RESPONSE) {
               // The recovery here matches the read phase: shut the network down, wait, then make
               // up to CONNECT_TRIALNUM reconnect attempts before giving up with RE_BOOT.
               shutDownNetwork();
               System.Threading.Thread.Sleep(WAIT_TIME);
               for (int j = 0; j < CONNECT_TRIALNUM; j++) {
                  initNetwork(CmdProc.CommandMode.Cedia);
                  System.Threading.Thread.Sleep(WAIT_TIME);
                  if (okNetWork == true) {
                     break;
                  }
               }
               if (okNetWork == false) {
                  process_type = ProcessType.RE_BOOT;
                  return; /* 通信エラー */
               }
            } else if (error_code == ErrorCode.NULL) {
               process_type = ProcessType.CLOSE;
               return; /* 通信エラー */
            } else if (error_code == ErrorCode.NOT_SETCOMMAND) {
               // setSSLD_MK6 returned false, which happens only outside Cedia mode. The method
               // returns to TOP without retrying.
               process_type = ProcessType.TOP;
               return; /* 通信エラー */
            } else {
               process_type = ProcessType.CLOSE;
               return; /* 通信エラー */
            }
         }
      }

      //===================================================================
      // 関数名：setSSLD_MK6
      // 機　能：MonitorからData送信
      // 入　力：byte[] data：SSLDパラメータ
      // 出　力：bool set_count：セットしたパラメータの数
      // 備　考：
      //===================================================================
      private bool setSSLD_MK6(
         byte[] data)
      {
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Cedia) == 0) {
            // The command is SS with item LD as a set command. b_set is true even though no value
            // is attached.
            ctrlCmd.cmd = SS;
            // The data argument is not used here. The 384-byte block itself is sent later by
            // setData, after the device answers LONG_Receiving_ACK.
            ctrlCmd.param1 = LD;
            ctrlCmd.param2 = null;
            ctrlCmd.b_set = true;
            // The command expects one follow-up transfer of 384 bytes, under Timeout_10Sec.
            ctrlCmd.data_transmit_times = 1;
            ctrlCmd.receive_data_length = 384;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_10Sec;

            // As in the other senders, rcv_flag is set only after the command has been handed to
            // LANCtrl.
            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            // Outside Cedia mode nothing is sent, and the false return becomes NOT_SETCOMMAND in
            // the caller.
            rcv_flag = false;
            return false;
         }
      }
      #endregion

      //===================================================================
      // 関数名：getZ50
      // 機　能：LEO3専用機能：パット AIによる色度補正（Z50）
      // 入　力：byte paramType：開始位置
      // 出　力：bool set_count：セットしたパラメータの数
      // 備　考：
      //===================================================================
      private bool getZ50(
         byte param)
      {
         // Z50 is handled only in Compatible mode, unlike the PM, SS, IF and IS commands above,
         // which need Cedia mode.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Compatible) == 0) {
            byte[] param1;
            // The index is mapped to the field whose hex suffix equals it. For example, 10 gives
            // param0A and 31 gives param1F. Only 0 to 22, 31 to 34, 36 and 37 are mapped.
            switch (param) {
               case 0:
                  param1 = param00;
                  break;
               case 1:
                  param1 = param01;
                  break;
               case 2:
                  param1 = param02;
                  break;
               case 3:
                  param1 = param03;
                  break;
               case 4:
                  param1 = param04;
                  break;
               case 5:
                  param1 = param05;
                  break;
               case 6:
                  param1 = param06;
                  break;
               case 7:
                  param1 = param07;
                  break;
               case 8:
                  param1 = param08;
                  break;
               case 9:
                  param1 = param09;
                  break;
               case 10:
                  param1 = param0A;
                  break;
               case 11:
                  param1 = param0B;
                  break;
               case 12:
                  param1 = param0C;
                  break;
               case 13:
                  param1 = param0D;
                  break;
               case 14:
                  param1 = param0E;
                  break;
               case 15:
                  param1 = param0F;
                  break;
               case 16:
                  param1 = param10;
                  break;
               case 17:
                  param1 = param11;
                  break;
               case 18:
                  param1 = param12;
                  break;
               case 19:
                  param1 = param13;
                  break;
               case 20:
                  param1 = param14;
                  break;
               case 21:
                  param1 = param15;
                  break;
               case 22:
                  param1 = param16;
                  break;
               case 31:
                  param1 = param1F;
                  break;
               case 32:
                  param1 = param20;
                  break;
               case 33:
                  param1 = param21;
                  break;
               case 34:
                  param1 = param22;
                  break;
               case 36:
                  param1 = param24;
                  break;
               case 37:
                  param1 = param25;
                  break;
               // Unmapped indexes such as 23 to 30, 35 or 38 leave param1 null. The query is still
               // sent, because this method has no skip check.
               default:
                  param1 = null;
                  break;
            }
            byte[] param2 = null;
            ctrlCmd.cmd = Z50;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            // This is a query, so b_set is false, and there is no value and no data transfer.
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

      //===================================================================
      // 関数名：setZ50
      // 機　能：LEO3専用機能：パット AIによる色度補正（Z50）
      // 入　力：byte paramType：開始位置
      // 出　力：bool set_count：セットしたパラメータの数
      // 備　考：
      //===================================================================
      private bool setZ50(
         byte param)
      {
         // setZ50 also requires Compatible mode.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Compatible) == 0) {
            // The parameter is 4 bytes long: the item code followed by the filter code. If the two
            // pieces together are shorter, the remaining bytes stay zero.
            byte[] paramData = new byte[4];
            byte[] param1;
            // This map differs from the one in getZ50. It accepts 30 but not 31, 36 or 37, and it
            // falls back to param00 instead of null, so an unknown index still sends the code for
            // index 0.
            switch (param) {
               case 0:
                  param1 = param00;
                  break;
               case 1:
                  param1 = param01;
                  break;
               case 2:
                  param1 = param02;
                  break;
               case 3:
                  param1 = param03;
                  break;
               case 4:
                  param1 = param04;
                  break;
               case 5:
                  param1 = param05;
                  break;
               case 6:
                  param1 = param06;
                  break;
               case 7:
                  param1 = param07;
                  break;
               case 8:
                  param1 = param08;
                  break;
               case 9:
                  param1 = param09;
                  break;
               case 10:
                  param1 = param0A;
                  break;
               case 11:
                  param1 = param0B;
                  break;
               case 12:
                  param1 = param0C;
                  break;
               case 13:
                  param1 = param0D;
                  break;
               case 14:
                  param1 = param0E;
                  break;
               case 15:
                  param1 = param0F;
                  break;
               case 16:
                  param1 = param10;
                  break;
               case 17:
                  param1 = param11;
                  break;
               case 18:
                  param1 = param12;
                  break;
               case 19:
                  param1 = param13;
                  break;
               case 20:
                  param1 = param14;
                  break;
               case 21:
                  param1 = param15;
                  break;
               case 22:
                  param1 = param16;
                  break;
               case 30:
                  param1 = param1E;
                  break;
               case 32:
                  param1 = param20;
                  break;
               case 33:
                  param1 = param21;
                  break;
               case 34:
                  param1 = param22;
                  break;
               default:
                  param1 = param00;
                  break;
            }
            byte[] param3;
            // The filter setting is read from Program.mainCtrl.adjParam.cineFilter as ASCII text
            // and must be exactly "0" or "1". Any other text, including "01", takes the default
            // branch and selects param00, the same as "0".
            string param4 = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            switch (param4) {
               case "0":		/* 無し */
                  param3 = param00;
                  break;
               case "1":		/* キュービック80 */
                  param3 = param01;
                  break;
               default:		/* 無し */
                  param3 = param00;
                  break;
            }
            // The two codes are copied one after the other. If param1.Length plus param3.Length is
            // more than 4, Array.Copy throws ArgumentException.
            System.Array.Copy(param1, 0, paramData, 0, param1.Length);
            System.Array.Copy(param3, 0, paramData, param1.Length, param3.Length);
            byte[] param2 = null;
            ctrlCmd.cmd = Z50;
            ctrlCmd.param1 = paramData;
            ctrlCmd.param2 = param2;
            // This is a set command: the combined 4 bytes go in param1, and param2 stays null.
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

      //===================================================================
      // 関数名：setZE0
      // 機　能：LEO3専用機能：パット グレースケールの追加表示（ZE0）
      // 入　力：byte paramType：開始位置
      // 出　力：bool set_count：セットしたパラメータの数
      // 備　考：
      //===================================================================
      private bool setZE0(
         byte param)
      {
         // ZE0 works in Compatible mode and accepts only indexes 0, 1 and 2.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Compatible) == 0) {
            byte[] param1;
            switch (param) {
               case 0:
                  param1 = param00;
                  break;
               case 1:
                  param1 = param01;
                  break;
               case 2:
                  param1 = param02;
                  break;
               // Any other index gives a null param1. The command is still sent, so the caller
               // cannot rely on the return value to reject a bad index.
               default:
                  param1 = null;
                  break;
            }
            byte[] param2 = null;
            ctrlCmd.cmd = ZE0;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            // This is a set command with no separate value. The selected code is the whole
            // parameter.
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

      //===================================================================
      // 関数名：setZE1
      // 機　能：LEO3専用機能：パット グレースケールの追加表示（ZE1）
      // 入　力：byte red：赤の色
      //         byte green：緑の色
      //         byte blue：青の色
      // 出　力：bool set_count：セットしたパラメータの数
      // 備　考：
      //===================================================================
      private bool setZE1(
         byte red, byte green, byte blue)
      {
         // ZE1 works in Compatible mode and sends the three colour levels as its only parameter.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Compatible) == 0) {
            byte[] param1;
            // Each byte is written as two uppercase hex digits. The alignment width of 0 adds no
            // padding. For example, red 255, green 16 and blue 0 give "FF1000".
            string buf = string.Format("{0, 0:X2}{1, 0:X2}{2, 0:X2}", red, green, blue);
            // The parameter is always 6 ASCII bytes, one pair of hex digits per colour.
            param1 = Encoding.ASCII.GetBytes(buf);

            byte[] param2 = null;
            ctrlCmd.cmd = ZE1;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            ctrlCmd.b_set = true;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

      //===================================================================
      // 関数名：getIF
      // 機　能：LEO3専用機能：Input情報コマンド(IF)
      // 入　力：paramType=0：info
      // 出　力：bool result
      //         true：成　功
      //         false：失　敗
      // 備　考：
      //===================================================================
      private bool getIF(
         byte paramType)
      {
         // The IF query works in Cedia mode. Only paramType 0 is defined, and it sends IS as the
         // item.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Cedia) == 0) {
            byte[] param1, param2;
            // Any other paramType leaves param1 null, and the query is still sent with no item.
            switch (paramType) {
               case 0:
                  param1 = IS;
                  break;
               default:
                  param1 = null;
                  break;
            }

            param2 = null;
            ctrlCmd.cmd = IF;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            // This is a query: b_set is false and the default Timeout_6Sec is used.
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

      //===================================================================
      // 関数名：getISHD
      // 機　能：LEO3専用機能：投写機情報参照コマンド（IS：HD）
      // 入　力：
      // 出　力：bool result
      //         true：成　功
      //         false：失　敗
      // 備　考：
      //===================================================================
      private bool getISHD()
      {
         // getISHD takes no arguments and always sends the IS command with item HD in Cedia mode.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Cedia) == 0) {
            byte[] param1, param2;
            param1 = HD;
            param2 = null;
            ctrlCmd.cmd = IS;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            // This is a query with no payload, using the normal Timeout_6Sec.
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

      //===================================================================
      // 関数名：getISHL
      // 機　能：LEO3専用機能：投写機情報参照コマンド（IS：HL）
      // 入　力：
      // 出　力：bool result
      //         true：成　功
      //         false：失　敗
      // 備　考：
      //===================================================================
      private bool getISHL()
      {
         // This is the same query as getISHD except for item HL.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Cedia) == 0) {
            byte[] param1, param2;
            // Only the item differs from the HD and FS queries. Every other ctrlCmd field is the
            // same.
            param1 = HL;
            param2 = null;
            ctrlCmd.cmd = IS;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

      //===================================================================
      // 関数名：getISFS
      // 機　能：LEO3専用機能：投写機情報参照コマンド（IS：FS）
      // 入　力：
      // 出　力：bool result
      //         true：成　功
      //         false：失　敗
      // 備　考：
      //===================================================================
      private bool getISFS()
      {
         // This is the same query as getISHD except for item FS.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Cedia) == 0) {
            byte[] param1, param2;
            // The FS item is sent with a null param2 and no follow-up data transfer.
            param1 = FS;
            param2 = null;
            ctrlCmd.cmd = IS;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

      //===================================================================
      // 関数名：getIFHR
      // 機　能：LEO3専用機能：Input情報コマンド（IF：HR）
      // 入　力：
      // 出　力：bool result
      //         true：成　功
      //         false：失　敗
      // 備　考：
      //===================================================================
      private bool getIFHR()
      {
         // This queries IF with item HR in Cedia mode. It is the same as getIF(0) except that the
         // item is HR instead of IS.
         if (LANCtrl.GetCommandMode().CompareTo(CmdProc.CommandMode.Cedia) == 0) {
            byte[] param1, param2;
            // HR here is a byte array field of this class, used directly. It is not the
            // EnvCmdTypeLEO3.HR value that setPM3_LEO3 switches on.
            param1 = HR;
            param2 = null;
            ctrlCmd.cmd = IF;
            ctrlCmd.param1 = param1;
            ctrlCmd.param2 = param2;
            ctrlCmd.b_set = false;
            ctrlCmd.data_transmit_times = 0;
            ctrlCmd.receive_data_length = 0;
            ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

            LANCtrl.ParamNum = 1;
            LANCtrl.SendCommand(ctrlCmd);
            rcv_flag = true;
            return true;
         } else {
            rcv_flag = false;
            return false;
         }
      }

   }
}
