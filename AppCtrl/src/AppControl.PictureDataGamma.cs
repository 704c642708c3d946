/*
 * Sends one gamma table to the projector and decides which picture settings may be changed right
 * now. setJPD_Gamma_LEO3 runs a two-stage exchange on each trial. First it sends an announcing
 * command through setPM3_LEO3. After a receiving acknowledgment it sends the 512-byte table
 * through setData, and it polls rcv_flag after each send. It turns rcv_status and returnCode into
 * error_code, then into process_type, and reconnects the network on DISCONNECT or NOT_RESPONSE.
 * checkSetEnable only reads state: jpd_param, the projector model in Program.mainCtrl, atm_flag
 * and three mode switches.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

using FileIO_Library;
using Network_Library;
using Sensor_Library;
using Icon_Library;

namespace AppCtrl
{
    public partial class AppControl
    {
   		#region イメージプロジェクターコントロールコマンドの設定
        /// <summary>
        /// gamma調整系送信コマンド設定(LEO3用)
        /// </summary>
		public void setJPD_Gamma_LEO3(EnvCmdTypeLEO3 cmdType)
		{
			// Only the three gamma channels are handled. Any other command type returns at once
			// and leaves error_code and process_type as they were.
			if(cmdType != EnvCmdTypeLEO3.DR
			&& cmdType != EnvCmdTypeLEO3.DG
			&& cmdType != EnvCmdTypeLEO3.DB) {return;}
			// A channel whose table is null also returns before anything is sent, so error_code
			// and process_type keep their earlier values.
			if(cmdType == EnvCmdTypeLEO3.DR && jpd_param.pmdr == null) {return;}
			if(cmdType == EnvCmdTypeLEO3.DG && jpd_param.pmdg == null) {return;}
			if(cmdType == EnvCmdTypeLEO3.DB && jpd_param.pmdb == null) {return;}
			
			// rcv_status is set to -1 once, before the trials start. Any status outside 0 to 3
			// falls to the default branch and becomes NOT_RESPONSE.
			rcv_status = -1;
			// Each pass is one full attempt. Success ends the loop by setting i to TRIALNUM, and
			// the fatal codes return. GET_ERRORCODE and TIMEOUT fall through to the next pass. If
			// every pass ends with one of those two, the method returns with that error_code and
			// process_type unchanged.
			for(int i = 0; i < TRIALNUM; i++)
			{
				//コマンド送信
				timeout_timer.Start();
				// The timer starts before the 700 ms pause, so the pause counts toward the timeout
				// period.
				Thread.Sleep(700);
				// A false result means the command could not be sent. No response is waited for,
				// and the else branch records NOT_SETCOMMAND.
				bool result = setPM3_LEO3(cmdType);
				if(result == true)
				{
					//受信完了待ち
					while(true)
					{
						// Polls every SN_NUM ms with no limit of its own. This method never writes
						// rcv_flag, so the wait ends only when the flag is already false or is
						// cleared elsewhere.
						Thread.Sleep(SN_NUM);
						if(rcv_flag == false) {break;}
					}
					// The timer is stopped only if it is still running, so a timer that has
					// already stopped is left as it is.
					if(timeout_timer.Enabled == true) {timeout_timer.Stop();}

					//リターンコード
					switch(rcv_status)
					{
						// Status 0 maps to NULL, and the retry logic below turns that into
						// process_type CLOSE with no further trials.
						case 0:
							this.error_code = AppControl.ErrorCode.NULL;
							break;
						case 1:
							// The first send only announces the table. Only LONG_Receiving_ACK lets the
							// 512-byte table follow; any other return code ends this attempt as
							// GET_ERRORCODE without sending the data.
							if(returnCode == Network_Library.CmdProc.ErrorParam.LONG_Receiving_ACK)
							{
								//ｺﾏﾝﾄﾞ送信
								byte[] rcmd;
								// The timer is restarted for the second stage. The table is chosen
								// by the same channel test as the null guards at the top, so rcv
								// is never null here.
								timeout_timer.Start();
								if(cmdType == EnvCmdTypeLEO3.DR){rcmd = jpd_param.pmdr;}
								else if(cmdType == EnvCmdTypeLEO3.DG){rcmd = jpd_param.pmdg;}
								else{rcmd = jpd_param.pmdb;}
								// The length passed is always 512, whatever the length of the
								// chosen array.
								this.setData(rcmd, 512);
								//受信完了待ち
								while(true)
								{
									Thread.Sleep(SN_NUM);
									if(rcv_flag == false) {break;}
								}
								if(timeout_timer.Enabled == true) {timeout_timer.Stop();}
								
								// Same mapping as the first stage, except that status 1 counts as
								// success only with the over acknowledgment.
								switch(rcv_status)
								{
									case 0:
										this.error_code = AppControl.ErrorCode.NULL;
										break;
									case 1:
										// Example: for DR the first reply is status 1 with
										// LONG_Receiving_ACK, pmdr goes out, and the second reply
										// is status 1 with LONG_Received_Over_ACK. The result is
										// SUCCESS, the loop ends and process_type becomes DO. Any
										// other code gives GET_ERRORCODE, and the next trial
										// starts again from setPM3_LEO3.
										if(returnCode == Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK)
										{
											error_code = AppControl.ErrorCode.SUCCESS;
										}
										else
										{
											error_code = AppControl.ErrorCode.GET_ERRORCODE;
										}
										break;
									case 2:
										error_code = AppControl.ErrorCode.TIMEOUT;
										break;
									case 3:
										error_code = AppControl.ErrorCode.DISCONNECT;
										break;
									default:
										error_code = AppControl.ErrorCode.NOT_RESPONSE;
										break;
								}
							}
							else
							{
								error_code = AppControl.ErrorCode.GET_ERRORCODE;
							}

							break;
						case 2:
							// A timeout in the first stage is retried on the next pass without
							// touching the connection.
							error_code = AppControl.ErrorCode.TIMEOUT;
							break;
						case 3:
							// A disconnect leads to the reconnection loop below before the next
							// pass.
							error_code = AppControl.ErrorCode.DISCONNECT;
							break;
						default:
							error_code = AppControl.ErrorCode.NOT_RESPONSE;
							break;
					}

				}
				else
				{
					// Stopped here because nothing was sent, so no reply is expected.
					if(timeout_timer.Enabled == true) {timeout_timer.Stop();}
					error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
				}
				
				// リトライ
				if(this.error_code == AppControl.ErrorCode.SUCCESS)
				{
					// Setting i to TRIALNUM makes the for condition fail after this pass, so
					// nothing more is sent.
					i = TRIALNUM;
					process_type = ProcessType.DO;
				}
				else if(this.error_code == AppControl.ErrorCode.GET_ERRORCODE
					 || this.error_code == AppControl.ErrorCode.TIMEOUT)
				{
				
				}
				else if(this.error_code == AppControl.ErrorCode.DISCONNECT)
				{
					// 再接続
					for(int j = 0; j < this.CONNECT_TRIALNUM; j++)
					{
						// Up to CONNECT_TRIALNUM attempts, each followed by WAIT_TIME, stopping at
						// the first one where okNetWork is true. After a successful reconnect the
						// outer loop moves on to the next trial, which uses up one of the TRIALNUM
						// passes.
						this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
						Thread.Sleep(WAIT_TIME);
						if(this.okNetWork == true) {break;}
					}
					if(this.okNetWork == false)
					{
						// All reconnection attempts failed. The method gives up with RE_BOOT and
						// does not use the remaining trials.
						process_type = ProcessType.RE_BOOT;
						return;
					}
				}
				else if(this.error_code == AppControl.ErrorCode.NOT_RESPONSE)
				{
					// シャットダウン＆再接続
					this.shutDownNetwork();
					// Unlike the DISCONNECT branch, this one shuts the network down first and
					// waits WAIT_TIME before the first initNetwork call.
					Thread.Sleep(WAIT_TIME);
					for(int j = 0; j < this.CONNECT_TRIALNUM; j++)
					{
						this.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
						Thread.Sleep(WAIT_TIME);
						if(this.okNetWork == true) {break;}
					}
					if(this.okNetWork == false)
					{
						// As with DISCONNECT, failing every reconnection attempt ends the method
						// with RE_BOOT.
						process_type = ProcessType.RE_BOOT;
						return;
					}
				}
				else if(this.error_code == AppControl.ErrorCode.NULL)
				{
					// A NULL result is not retried and closes the process.
					process_type = ProcessType.CLOSE;
					return;
				}
				else if(this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
				{
					// A send that could not be issued is not retried. The flow goes back to TOP.
					process_type = ProcessType.TOP;
					return;
				}
				else
				{
					// Any other error_code value ends the method with CLOSE.
					process_type = ProcessType.CLOSE;
					return;
				}
			}	// リトライ回数終わり

		}

		/// <summary>
		/// 現在設定できるかどうかの設定（true:設定可、false:設定不可）
		/// </summary>
		public bool checkSetEnable(EnvCmdType cmdType, bool onGamma, bool onCM, bool onCTemp)
		{
			// Starts false, and every branch can only set it to true. So an unlisted command type,
			// a null table, a failed switch or an excluded model all return false.
			bool OK_flag = false;



			switch(cmdType)
			{
				case EnvCmdType.PM:
					// Commands in this form need only their table in jpd_param, with no model or
					// mode condition.
					if(jpd_param.pmpm != null) {OK_flag = true;}break;
				case EnvCmdType.AN:
					// AN is enabled only on X700, X500, X750 and X550. The ZEUS_Z1 and NX branch
					// is empty, and other models have no branch, so both return false.
					if(jpd_param.pman != null)
					{
						if(Program.mainCtrl.PJ_Type == ProjectorType.X700
						|| Program.mainCtrl.PJ_Type == ProjectorType.X500
						|| Program.mainCtrl.PJ_Type == ProjectorType.X750
						|| Program.mainCtrl.PJ_Type == ProjectorType.X550)
						{
							OK_flag = true;
						}
						else if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
							 || Program.mainCtrl.PJ_Type == ProjectorType.NX9
							 || Program.mainCtrl.PJ_Type == ProjectorType.NX7
							 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{

						}
					}
					break;
				case EnvCmdType.DI:
					// DI is enabled on X700, X500, X750, X550, NX9, NX7 and NX5. ZEUS_Z1 and any
					// other model return false.
					if(jpd_param.pmdi != null)
					{
						if(Program.mainCtrl.PJ_Type == ProjectorType.X700
						|| Program.mainCtrl.PJ_Type == ProjectorType.X500
						|| Program.mainCtrl.PJ_Type == ProjectorType.X750
						|| Program.mainCtrl.PJ_Type == ProjectorType.X550
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{
							OK_flag = true;
						}
						else if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
						{

						}
					}
					break;
				case EnvCmdType.PR:
					if(jpd_param.pmpr != null) {OK_flag = true;}break;
				case EnvCmdType.CL:
					if(jpd_param.pmcl != null) {OK_flag = true;}break;
				case EnvCmdType.CC:
					// CC, GR, GG and GB also need onCTemp to be true.
					if(jpd_param.pmcc != null) {if(onCTemp == true) {OK_flag = true;}}break;
				case EnvCmdType.GR:
					if(jpd_param.pmgr != null) {if(onCTemp == true) {OK_flag = true;}}break;
				case EnvCmdType.GG:
					if(jpd_param.pmgg != null) {if(onCTemp == true) {OK_flag = true;}}break;
				case EnvCmdType.GB:
					if(jpd_param.pmgb != null) {if(onCTemp == true) {OK_flag = true;}}break;
				case EnvCmdType.OR:
					if(jpd_param.pmor != null)
					{
						// On X75 this setting also needs onCTemp. On every other model the table
						// check alone decides.
						if(Program.mainCtrl.PJ_Type == ProjectorType.X75)
						{if(onCTemp == true) {OK_flag = true;}}
						else
						{OK_flag = true;}
					}
					break;
				case EnvCmdType.OG:
					if(jpd_param.pmor != null)
					{
						if(Program.mainCtrl.PJ_Type == ProjectorType.X75)
						{if(onCTemp == true) {OK_flag = true;}}
						else
						{OK_flag = true;}
					}
					break;
				case EnvCmdType.OB:
					if(jpd_param.pmor != null)
					{
						if(Program.mainCtrl.PJ_Type == ProjectorType.X75)
						{if(onCTemp == true) {OK_flag = true;}}
						else
						{OK_flag = true;}
					}
					break;
				case EnvCmdType.GT:
					if(jpd_param.pmgt != null) {OK_flag = true;}break;
				case EnvCmdType.FW:
					// FW, FR, FG and FB, and below them the RW to RB and KW to KB groups, also
					// need Program.mainCtrl.atm_flag.
					if(jpd_param.pmfw != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.FR:
					if(jpd_param.pmfr != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.FG:
					if(jpd_param.pmfg != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.FB:
					if(jpd_param.pmfb != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.CN:
					if(jpd_param.pmcn != null) {OK_flag = true;}break;
				case EnvCmdType.BR:
					if(jpd_param.pmbr != null) {OK_flag = true;}break;
				case EnvCmdType.CO:
					if(jpd_param.pmco != null) {OK_flag = true;}break;
				case EnvCmdType.TI:
					if(jpd_param.pmti != null) {OK_flag = true;}break;
				case EnvCmdType.RN:
					if(jpd_param.pmrn != null) {OK_flag = true;}break;
				case EnvCmdType.MN:
					if(jpd_param.pmmn != null) {}break;
				case EnvCmdType.BN:
					if(jpd_param.pmbn != null) {}break;
				case EnvCmdType.GC:
					if(jpd_param.pmgc != null) {OK_flag = true;}break;
				case EnvCmdType.GF:
					if(jpd_param.pmgf != null)
					{
						// GF is enabled only on X75, even when its table exists.
						if(Program.mainCtrl.PJ_Type == ProjectorType.X75)
						{
							OK_flag = true;
						}
					}
					break;
				case EnvCmdType.DR:
					// DR, DG and DB need onGamma. They check the same pmdr, pmdg and pmdb tables
					// that setJPD_Gamma_LEO3 sends, though that method does not call this check.
					if(jpd_param.pmdr != null) {if(onGamma == true) {OK_flag = true;}}break;
				case EnvCmdType.DG:
					if(jpd_param.pmdg != null) {if(onGamma == true) {OK_flag = true;}}break;
				case EnvCmdType.DB:
					if(jpd_param.pmdb != null) {if(onGamma == true) {OK_flag = true;}}break;
				case EnvCmdType.RW:
					if(jpd_param.pmrw != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.RR:
					if(jpd_param.pmrr != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.RG:
					if(jpd_param.pmrg != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.RB:
					if(jpd_param.pmrb != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.KW:
					if(jpd_param.pmkw != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.KR:
					if(jpd_param.pmkr != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.KG:
					if(jpd_param.pmkg != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.KB:
					if(jpd_param.pmkb != null && Program.mainCtrl.atm_flag == true) {OK_flag = true;}break;
				case EnvCmdType.CB:
					if(jpd_param.pmcb != null) {OK_flag = true;}break;
				case EnvCmdType.AR:
					// On ZH, ZM, ZL and ZP the result is false before the table is looked at. On
					// other models the result needs the table and onCM. AY, AG, AC, AB and AM
					// below follow the same rule.
					if(Program.mainCtrl.PJ_Type == ProjectorType.ZH
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZL
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZP)
					{

					}
					else
					{
						if(jpd_param.pmar != null) {if(onCM == true) {OK_flag = true;}}
					}
					break;
				case EnvCmdType.AO:
					if(Program.mainCtrl.PJ_Type == ProjectorType.ZH
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZL
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZP)
					{

					}
					else
					{
						// AO also excludes X750, X550, ZEUS_Z1, NX9, NX7 and NX5. Example: with
						// pmao set and onCM true, X700 returns true, X750 returns false, and ZH
						// returns false at the outer test.
						if(jpd_param.pmao != null) {if(onCM == true)
						{
							if(Program.mainCtrl.PJ_Type == ProjectorType.X750
							|| Program.mainCtrl.PJ_Type == ProjectorType.X550
							|| Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
							{
								
							}
							else
							{
								OK_flag = true;
							}
						}}
					}
					break;
				case EnvCmdType.AY:
					if(Program.mainCtrl.PJ_Type == ProjectorType.ZH
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZL
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZP)
					{

					}
					else
					{
						if(jpd_param.pmay != null) {if(onCM == true) {OK_flag = true;}}
					}
					break;
				case EnvCmdType.AG:
					if(Program.mainCtrl.PJ_Type == ProjectorType.ZH
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZL
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZP)
					{

					}
					else
					{
						if(jpd_param.pmag != null) {if(onCM == true) {OK_flag = true;}}
					}
					break;
				case EnvCmdType.AC:
					if(Program.mainCtrl.PJ_Type == ProjectorType.ZH
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZL
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZP)
					{

					}
					else
					{
						if(jpd_param.pmac != null) {if(onCM == true) {OK_flag = true;}}
					}
					break;
				case EnvCmdType.AB:
					if(Program.mainCtrl.PJ_Type == ProjectorType.ZH
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZL
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZP)
					{

					}
					else
					{
						if(jpd_param.pmab != null) {if(onCM == true) {OK_flag = true;}}
					}
					break;
				case EnvCmdType.AM:
					if(Program.mainCtrl.PJ_Type == ProjectorType.ZH
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZL
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZP)
					{

					}
					else
					{
						if(jpd_param.pmam != null) {if(onCM == true) {OK_flag = true;}}
					}
					break;
				case EnvCmdType.HR:
					// The H, S and L groups need their table and onCM, on every model.
					if(jpd_param.pmhr != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.HO:
					if(jpd_param.pmho != null)
					{
						if(onCM == true)
						{
							// HO, SO and LO exclude the same six models as AO, so on those models
							// they stay false even with onCM true.
							if(Program.mainCtrl.PJ_Type == ProjectorType.X750
							|| Program.mainCtrl.PJ_Type == ProjectorType.X550
							|| Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
							{
								
							}
							else
							{
								OK_flag = true;
							}
						}
					}
					break;
				case EnvCmdType.HY:
					if(jpd_param.pmhy != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.HG:
					if(jpd_param.pmhg != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.HC:
					if(jpd_param.pmhc != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.HB:
					if(jpd_param.pmhb != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.HM:
					if(jpd_param.pmhm != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.SR:
					if(jpd_param.pmsr != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.SO:
					if(jpd_param.pmso != null)
					{
						if(onCM == true)
						{
							if(Program.mainCtrl.PJ_Type == ProjectorType.X750
							|| Program.mainCtrl.PJ_Type == ProjectorType.X550
							|| Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
							{
								
							}
							else
							{
								OK_flag = true;
							}
						}
					}
					break;
				case EnvCmdType.SY:
					if(jpd_param.pmsy != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.SG:
					if(jpd_param.pmsg != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.SC:
					if(jpd_param.pmsc != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.SB:
					if(jpd_param.pmsb != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.SM:
					if(jpd_param.pmsm != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.LR:
					if(jpd_param.pmlr != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.LO:
					if(jpd_param.pmlo != null)
					{
						if(onCM == true)
						{
							if(Program.mainCtrl.PJ_Type == ProjectorType.X750
							|| Program.mainCtrl.PJ_Type == ProjectorType.X550
							|| Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
							|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
							{
								
							}
							else
							{
								OK_flag = true;
							}
						}
					}
					break;
				case EnvCmdType.LY:
					if(jpd_param.pmly != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.LG:
					if(jpd_param.pmlg != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.LC:
					if(jpd_param.pmlc != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.LB:
					if(jpd_param.pmlb != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.LM:
					if(jpd_param.pmlm != null) {if(onCM == true) {OK_flag = true;}}break;
				case EnvCmdType.CM:
					if(jpd_param.pmcm != null) {OK_flag = true;}break;
				case EnvCmdType.LA:
					if(jpd_param.pmla != null) {OK_flag = true;}break;
				case EnvCmdType.LP:
					if(jpd_param.pmlp != null) {OK_flag = true;}break;
				case EnvCmdType.CV:
					if(jpd_param.pmcv != null) {OK_flag = true;}break;
				case EnvCmdType.MA:
					if(jpd_param.pmma != null)
					{
						// MA follows the same rule as AN: only X700, X500, X750 and X550 return
						// true.
						if(Program.mainCtrl.PJ_Type == ProjectorType.X700
						|| Program.mainCtrl.PJ_Type == ProjectorType.X500
						|| Program.mainCtrl.PJ_Type == ProjectorType.X750
						|| Program.mainCtrl.PJ_Type == ProjectorType.X550)
						{
							OK_flag = true;
						}
						else if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
							 || Program.mainCtrl.PJ_Type == ProjectorType.NX9
							 || Program.mainCtrl.PJ_Type == ProjectorType.NX7
							 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{

						}
					}
					break;
				case EnvCmdType.US:
					if(jpd_param.pmus != null)
					{
						// US is enabled on X700, X500, X750, X550, NX9, ZH, ZM and ZL. ZEUS_Z1,
						// NX7, NX5, ZP and any unlisted model return false.
						if(Program.mainCtrl.PJ_Type == ProjectorType.X700
						|| Program.mainCtrl.PJ_Type == ProjectorType.X500
						|| Program.mainCtrl.PJ_Type == ProjectorType.X750
						|| Program.mainCtrl.PJ_Type == ProjectorType.X550
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.ZH
						|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
						|| Program.mainCtrl.PJ_Type == ProjectorType.ZL)
						{
							OK_flag = true;
						}
						else if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
							 || Program.mainCtrl.PJ_Type == ProjectorType.NX7
							 || Program.mainCtrl.PJ_Type == ProjectorType.NX5
							 || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
						{

						}
					}
					break;
				case EnvCmdType.RP:
					if(jpd_param.pmrp != null)
					{
						// RP, and DY below it, are enabled on any model except ZEUS_Z1, NX9, NX7
						// and NX5, so unlisted models also pass.
						if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{

						}
						else
						{
							OK_flag = true;
						}
					}
					break;
				case EnvCmdType.EN:
					if(jpd_param.pmen != null) {OK_flag = true;}break;
				case EnvCmdType.DY:
					if(jpd_param.pmdy != null)
					{
						if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{

						}
						else
						{
							OK_flag = true;
						}
					}
					break;
				case EnvCmdType.ST:
					// ST is false on ZH, ZM, ZL and ZP. On other models it needs only its table.
					if(Program.mainCtrl.PJ_Type == ProjectorType.ZH
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZM
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZL
					|| Program.mainCtrl.PJ_Type == ProjectorType.ZP)
					{

					}
					else
					{
						if(jpd_param.pmst != null) {OK_flag = true;}
					}
					break;
				case EnvCmdType.ME:
					if(jpd_param.pmme != null)
					{
						// ME, GM and LL are enabled only on ZEUS_Z1, NX9, NX7 and NX5.
						if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{
							OK_flag = true;
						}
					}
					break;
				case EnvCmdType.GM:
					if(jpd_param.pmgm != null)
					{
						if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{
							OK_flag = true;
						}
					}
					break;
				case EnvCmdType.LL:
					if(jpd_param.pmll != null)
					{
						if(Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{
							OK_flag = true;
						}
					}
					break;
				case EnvCmdType.TM:
					if(jpd_param.pmtm != null)
					{
						// TM and TL are enabled only on NX9, NX7 and NX5. ZEUS_Z1 is not included
						// here, unlike for ME, GM and LL.
						if(Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{
							OK_flag = true;
						}
					}
					break;
				case EnvCmdType.TL:
					if(jpd_param.pmtl != null)
					{
						if(Program.mainCtrl.PJ_Type == ProjectorType.NX9
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX7
						|| Program.mainCtrl.PJ_Type == ProjectorType.NX5)
						{
							OK_flag = true;
						}
					}
					break;
				// A command type with no case leaves the result false.
				default:
					break;
			}

			return OK_flag;
		}
		#endregion
    }
}
