/*
 * Sends picture-mode (PM) set commands through the LAN controller while its command mode is CEDIA,
 * and runs the retry and recovery loop around one of them. setHdrProcessing switches the mode to
 * CEDIA, then calls setPMHP on each try. setPMHP fills the shared ctrlCmd structure, sends it and
 * raises the static rcv_flag. The caller polls until that flag is cleared and turns rcv_status
 * into error_code. That code either ends the loop with a process_type for the caller, starts a
 * network reconnect, or lets the next try run. setPM, setPM4 and setPM2 use the same send pattern
 * but pick their two parameter arrays from a numeric selector.
 */
using System;
using Network_Library;

namespace AppCtrl {
	public partial class AppControl {
		#region public method

		/// <summary>
		/// Sends the HP picture-mode command with the given payload, up to TRIALNUM times, and
		/// leaves the outcome in error_code and, for most outcomes, in process_type. Success sets
		/// DO, a NULL status sets CLOSE, a refused send sets TOP, and a failed reconnect sets
		/// RE_BOOT. If every try ends in GET_ERRORCODE, TIMEOUT, or a DISCONNECT/NOT_RESPONSE that
		/// reconnected, the loop simply runs out. In that case error_code keeps the last try's
		/// value and process_type is left as it was.
		/// </summary>
		public void setHdrProcessing(byte[] param) {
			//コマンドをCEDIAに設定
			this.setToCEDIA();

			// Reset only once, before the loop. If nothing updates it during the first wait, -1
			// falls to the default case and becomes NOT_RESPONSE. Later tries start from whatever
			// value the previous try left.
			rcv_status = -1;

			for (int i = 0; i < this.TRIALNUM; i++) {
				// The timer is started before the delay and the send, so its running time covers
				// both; it is stopped after the wait or after a refused send.
				this.timeout_timer.Start();
				// Runs before every try, including the first, so consecutive sends are always at
				// least WAIT_TIME_CMP apart.
				System.Threading.Thread.Sleep(AppControl.WAIT_TIME_CMP);

				// A true result means the command was handed to SendCommand and rcv_flag is now
				// true.
				bool sw = this.setPMHP(param);
				
				if (sw == true) {
					// Checks every 10 ms and leaves only when rcv_flag reads false. setPMHP has
					// just set it to true, so the wait lasts until another part of AppControl
					// clears it.
					while (true) {
						System.Threading.Thread.Sleep(10);
						if (AppControl.rcv_flag == false)
							break;
					}

					// Stop is called only while the timer is still enabled, so a timer that is no
					// longer running is left alone.
					if (this.timeout_timer.Enabled == true) 
						this.timeout_timer.Stop();

					//ステータスステートメント
					switch (rcv_status) {
						// Mapping of rcv_status: 0 gives NULL, 1 gives a reply checked below, 2
						// gives TIMEOUT and 3 gives DISCONNECT. Any other value, including the
						// initial -1, gives NOT_RESPONSE.
						case(0):	//NULL
							this.error_code = AppControl.ErrorCode.NULL;
							break;
						case(1):	//コマンド送受信
							// Status 1 means a reply arrived, but only a Normal_OK return code counts
							// as success. Any other code is passed up as GET_ERRORCODE.
							if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
								this.error_code = AppControl.ErrorCode.SUCCESS;
							else 
								this.error_code = AppControl.ErrorCode.GET_ERRORCODE;
							break;
						case(2):	//受信タイムアウト
							this.error_code = AppControl.ErrorCode.TIMEOUT;
							break;
						case(3):	//切 断
							this.error_code = AppControl.ErrorCode.DISCONNECT;
							break;
						default:	//なし
							this.error_code = AppControl.ErrorCode.NOT_RESPONSE;
							break;
					}
				}
				else {
					// The command was not sent because the mode was not CEDIA. setPMHP has already
					// cleared rcv_flag, so there is nothing to wait for.
					if (this.timeout_timer.Enabled == true)
						this.timeout_timer.Stop();

					this.error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
				}

				// Setting i to TRIALNUM ends the loop after this pass. For example, with TRIALNUM
				// 3 and success on the first try, i becomes 3, then 4 after the increment, and the
				// condition fails. GET_ERRORCODE and TIMEOUT fall into empty branches, so the next
				// pass simply resends.
				if (this.error_code == AppControl.ErrorCode.SUCCESS) {
					i = TRIALNUM;
					this.process_type = AppControl.ProcessType.DO;
				}
				else if (this.error_code == AppControl.ErrorCode.GET_ERRORCODE) {
					//Form1に通す
				}
				else if (this.error_code == AppControl.ErrorCode.TIMEOUT) {
					//Form1に通す
				}
				else if (this.error_code == AppControl.ErrorCode.DISCONNECT) {
					// Reconnects in CEDIA mode up to CONNECT_TRIALNUM times without shutting the
					// link down first. It waits WAIT_TIME after each attempt and stops at the
					// first attempt that leaves okNetWork true.
					for (int j = 0; j < CONNECT_TRIALNUM; j++) {
						this.initNetwork(CmdProc.CommandMode.Cedia);
						System.Threading.Thread.Sleep(AppControl.WAIT_TIME);
						if (this.okNetWork == true) 
							break;
					}
					
					// Only a reconnect that never succeeded ends the method here. A successful one
					// falls through to the next try of the outer loop.
					if (this.okNetWork == false) {
						this.process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (this.error_code == AppControl.ErrorCode.NOT_RESPONSE) {
					// Unlike DISCONNECT, a missing response first tears the network down and waits
					// WAIT_TIME before trying to reconnect.
					this.shutDownNetwork();
					System.Threading.Thread.Sleep(AppControl.WAIT_TIME);
					for (int j = 0; j < CONNECT_TRIALNUM; j++) {
						this.initNetwork(CmdProc.CommandMode.Cedia);
						System.Threading.Thread.Sleep(AppControl.WAIT_TIME);
						if (this.okNetWork == true) 
							break;
					}

					// Same rule as for DISCONNECT: a failed reconnect gives RE_BOOT and returns,
					// and a successful one lets the next send try run.
					if (this.okNetWork == false) {
						this.process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (this.error_code == AppControl.ErrorCode.NULL) {
					//終了
					this.process_type = AppControl.ProcessType.CLOSE;
					// A NULL status stops the retries at once, even if tries remain.
					return;
				}
				else if (this.error_code == AppControl.ErrorCode.NOT_SETCOMMAND) {
					//終了
					this.process_type = AppControl.ProcessType.TOP;
					// A refused send returns to TOP without retrying, because the command mode
					// would still not be CEDIA on the next pass.
					return;
				}
				else {
					//終了
					this.process_type = AppControl.ProcessType.CLOSE;
					// Any error_code not matched above also ends the method with CLOSE.
					return;
				}
			}
		}

		/// <summary>
		/// Builds and sends a PM command with HP as the first parameter and the caller's array as
		/// the second, but only while the LAN controller is in CEDIA mode. On a send it raises
		/// rcv_flag and returns true, which tells setHdrProcessing to wait for a reply. In any
		/// other mode nothing is sent, rcv_flag is cleared and false is returned.
		/// </summary>
		private bool setPMHP(byte[] param) {
			//CEDIAプロトコル
			if (this.LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0) {
				//パラメータを結合する
				byte[] prm1 = this.HP;
				byte[] prm2 = param;

				//コマンド送信用構造体にコピー
				this.ctrlCmd.cmd = this.PM;
				// The command code is always PM: the selector array goes in param1 and the value
				// array in param2.
				this.ctrlCmd.param1 = prm1;
				this.ctrlCmd.param2 = prm2;

				// ctrlCmd is one field shared by every send in this partial class. These fields
				// are set again on each call so that values left by the previous command are not
				// carried over.
				this.ctrlCmd.b_set = true;
				this.ctrlCmd.data_transmit_times = 0;
				this.ctrlCmd.receive_data_length = 0;
				// Timeout_6Sec is used for all PM sends in this file.
				this.ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

				//パラメータの数を1に設定
				this.LANCtrl.ParamNum = 1;

				//コマンド送信
				this.LANCtrl.SendCommand(this.ctrlCmd);

				//フラグ成立
				AppControl.rcv_flag = true;
				// rcv_flag is raised only after SendCommand returns, and setHdrProcessing then
				// polls it until it is cleared.
				return true;
			}
			else {
				// Clearing the flag here means a caller that waits on rcv_flag would not block
				// when nothing was sent.
				AppControl.rcv_flag = false;
				return false;
			}
		}

		/// <summary>
		/// Sends a PM command for one adjustment item chosen by paramType. The first switch picks
		/// the item's selector field and the second picks the matching value from adjParam. For
		/// example, paramType 3 sends GT with adjParam.gamma. Selectors 0 to 6, 8 and 9 have cases;
		/// any other value, such as 7, leaves both arrays null and the command is still built and
		/// sent.
		/// </summary>
		private bool setPM(byte paramType) {
			//CEDIAプロトコル
			if (this.LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0) {
				//パラメータを結合する
				byte[] prm1 = null;
				// This switch and the one below must list the same selector values, so that param1
				// and param2 always describe the same item.
				switch(paramType) {
					case(0):	//PicMode
						prm1 = this.PM;
						break;
					case(1):	//プロファイル
						prm1 = this.PR;
						break;
					case(2):	//色温度
						prm1 = this.CL;
						break;
					case(3):	//ガンマ
						prm1 = this.GT;
						break;
					case(4):	//CM
						prm1 = this.CM;
						break;
					case(5):	//絞り
						prm1 = this.LA;
						break;
					case(6):	//ランプパワー
						prm1 = this.LP;
						break;
					case(8):	//コンテンツタイプ
						prm1 = this.CT;
						break;
					case(9):	//レーザー電流値　LEO3,KAI2
						prm1 = this.CV;
						break;
				}

				//パラメータを結合する
				byte[] prm2 = null;
				// The case numbers mirror the first switch one for one; a new item needs a case in
				// both.
				switch(paramType) {
					case(0):	//PicMode
						prm2 = this.adjParam.pictureMode;
						break;
					case(1):	//プロファイル
						prm2 = this.adjParam.colorProfile;
						break;
					case(2):	//色温度
						prm2 = this.adjParam.colorTemp;
						break;
					case(3):	//ガンマ
						prm2 = this.adjParam.gamma;
						break;
					case(4):	//CM
						prm2 = this.adjParam.cmdrive;
						break;
					case(5):	//絞り
						prm2 = this.adjParam.lensAperture;
						break;
					case(6):	//ランプパワー
						prm2 = this.adjParam.lampPower;
						break;
					case(8):	//コンテンツタイプ
						prm2 = this.adjParam.contentType;
						break;
					case(9):	//レーザー電流値　LEO3,KAI2
						prm2 = this.adjParam.ldCurrentLEO3Kai2;
						break;
				}

				//コマンド送信用構造体にコピー
				this.ctrlCmd.cmd = this.PM;
				this.ctrlCmd.param1 = prm1;
				this.ctrlCmd.param2 = prm2;

				this.ctrlCmd.b_set = true;
				this.ctrlCmd.data_transmit_times = 0;
				this.ctrlCmd.receive_data_length = 0;
				// The sequence from here to the return is the same as in setPMHP, so a change to
				// the send steps needs to be made in every helper.
				this.ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

				//パラメータの数を1に設定
				this.LANCtrl.ParamNum = 1;

				//コマンド送信
				this.LANCtrl.SendCommand(this.ctrlCmd);

				//フラグ成立
				AppControl.rcv_flag = true;
				return true;
			}
			else {
				AppControl.rcv_flag = false;
				return false;
			}
		}

		/// <summary>
		/// Sends a PM command for one of five picture items chosen by paramType (0 to 4). sw
		/// decides whether the value comes from envCalcParam (true) or envOriginParam (false). For
		/// example, paramType 2 with sw true sends KW with envCalcParam.darkLevel, and with sw
		/// false it sends envOriginParam.darkLevel. A paramType outside 0 to 4 leaves both arrays
		/// null.
		/// </summary>
		private bool setPM4(byte paramType, bool sw) {
			//CEDIAプロトコル
			if (this.LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0) {
				//パラメータを結合する
				byte[] prm1 = null;
				// The selector depends only on paramType; sw has no effect on param1.
				switch(paramType) {
					case(0):	//PicMode
						prm1 = this.PM;
						break;
					case(1):	//色調
						prm1 = this.FW;
						break;
					case(2):	//ブラックレベル
						prm1 = this.KW;
						break;
					case(3):	//ホワイトレベル
						prm1 = this.RW;
						break;
					case(4):	//カラー
						prm1 = this.CO;
						break;
				}

				//パラメータを結合する
				byte[] prm2 = null;
				// Each case reads the same member name from either parameter set, so only the
				// source of the value changes with sw, not the item.
				switch(paramType) {
					case(0):	//PicMode
						if (sw == true)
							prm2 = this.envCalcParam.pictureMode;
						else
							prm2 = this.envOriginParam.pictureMode;
						break;
					case(1):	//色調
						if (sw == true)
							prm2 = this.envCalcParam.pictureTone;
						else
							prm2 = this.envOriginParam.pictureTone;
						break;
					case(2):	//ブラックレベル
						if (sw == true)
							prm2 = this.envCalcParam.darkLevel;
						else
							prm2 = this.envOriginParam.darkLevel;
						break;
					case(3):	//ホワイトレベル
						if (sw == true)
							prm2 = this.envCalcParam.brightLevel;
						else
							prm2 = this.envOriginParam.brightLevel;
						break;
					case(4):	//カラー
						if (sw == true)
							prm2 = this.envCalcParam.color;
						else
							prm2 = this.envOriginParam.color;
						break;
				}

				//コマンド送信用構造体にコピー
				this.ctrlCmd.cmd = this.PM;
				this.ctrlCmd.param1 = prm1;
				this.ctrlCmd.param2 = prm2;

				this.ctrlCmd.b_set = true;
				this.ctrlCmd.data_transmit_times = 0;
				this.ctrlCmd.receive_data_length = 0;
				// From here the send follows the same steps as the other helpers, sharing ctrlCmd
				// and rcv_flag with them.
				this.ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

				//パラメータの数を1に設定
				this.LANCtrl.ParamNum = 1;

				//コマンド送信
				this.LANCtrl.SendCommand(this.ctrlCmd);

				//フラグ成立
				AppControl.rcv_flag = true;
				return true;
			}
			else {
				AppControl.rcv_flag = false;
				return false;
			}
		}

		/// <summary>
		/// Sends a PM command for any item of EnvCmdType. The selector comes from the static
		/// CmdParam_PM table, and the value comes from the envParam member named PM followed by the
		/// same two letters. For example, EnvCmdType.KW sends CmdParam_PM.KW with envParam.PMKW.
		/// </summary>
		private bool setPM2(byte paramType) {
			//CEDIAプロトコル
			if (this.LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0) {
				//パラメータを結合する
				byte[] prm1 = null;
				// Casting a byte to an enum in C# does not check that a member exists, so a value
				// with no matching case leaves prm1 null instead of throwing.
				switch((AppControl.EnvCmdType)paramType) {
					case(AppControl.EnvCmdType.PM):
						prm1 = AppControl.CmdParam_PM.PM;
						break;
					case(AppControl.EnvCmdType.PR):
						prm1 = AppControl.CmdParam_PM.PR;
						break;
					case(AppControl.EnvCmdType.CL):
						prm1 = AppControl.CmdParam_PM.CL;
						break;
					case(AppControl.EnvCmdType.CC):
						prm1 = AppControl.CmdParam_PM.CC;
						break;
					case(AppControl.EnvCmdType.GR):
						prm1 = AppControl.CmdParam_PM.GR;
						break;
					case(AppControl.EnvCmdType.GG):
						prm1 = AppControl.CmdParam_PM.GG;
						break;
					case(AppControl.EnvCmdType.GB):
						prm1 = AppControl.CmdParam_PM.GB;
						break;
					case(AppControl.EnvCmdType.OR):
						prm1 = AppControl.CmdParam_PM.OR;
						break;
					case(AppControl.EnvCmdType.OG):
						prm1 = AppControl.CmdParam_PM.OG;
						break;
					case(AppControl.EnvCmdType.OB):
						prm1 = AppControl.CmdParam_PM.OB;
						break;
					case(AppControl.EnvCmdType.FW):
						prm1 = AppControl.CmdParam_PM.FW;
						break;
					case(AppControl.EnvCmdType.FR):
						prm1 = AppControl.CmdParam_PM.FR;
						break;
					case(AppControl.EnvCmdType.FG):
						prm1 = AppControl.CmdParam_PM.FG;
						break;
					case(AppControl.EnvCmdType.FB):
						prm1 = AppControl.CmdParam_PM.FB;
						break;
					case(AppControl.EnvCmdType.CN):
						prm1 = AppControl.CmdParam_PM.CN;
						break;
					case(AppControl.EnvCmdType.BR):
						prm1 = AppControl.CmdParam_PM.BR;
						break;
					case(AppControl.EnvCmdType.CO):
						prm1 = AppControl.CmdParam_PM.CO;
						break;
					case(AppControl.EnvCmdType.TI):
						prm1 = AppControl.CmdParam_PM.TI;
						break;
					case(AppControl.EnvCmdType.RN):
						prm1 = AppControl.CmdParam_PM.RN;
						break;
					case(AppControl.EnvCmdType.MN):
						prm1 = AppControl.CmdParam_PM.MN;
						break;
					case(AppControl.EnvCmdType.GC):
						prm1 = AppControl.CmdParam_PM.GC;
						break;
					case(AppControl.EnvCmdType.GF):
						prm1 = AppControl.CmdParam_PM.GF;
						break;
					case(AppControl.EnvCmdType.DR):
						prm1 = AppControl.CmdParam_PM.DR;
						break;
					case(AppControl.EnvCmdType.DG):
						prm1 = AppControl.CmdParam_PM.DG;
						break;
					case(AppControl.EnvCmdType.DB):
						prm1 = AppControl.CmdParam_PM.DB;
						break;
					case(AppControl.EnvCmdType.RW):
						prm1 = AppControl.CmdParam_PM.RW;
						break;
					case(AppControl.EnvCmdType.RR):
						prm1 = AppControl.CmdParam_PM.RR;
						break;
					case(AppControl.EnvCmdType.RG):
						prm1 = AppControl.CmdParam_PM.RG;
						break;
					case(AppControl.EnvCmdType.RB):
						prm1 = AppControl.CmdParam_PM.RB;
						break;
					case(AppControl.EnvCmdType.KW):
						prm1 = AppControl.CmdParam_PM.KW;
						break;
					case(AppControl.EnvCmdType.KR):
						prm1 = AppControl.CmdParam_PM.KR;
						break;
					case(AppControl.EnvCmdType.KG):
						prm1 = AppControl.CmdParam_PM.KG;
						break;
					case(AppControl.EnvCmdType.KB):
						prm1 = AppControl.CmdParam_PM.KB;
						break;
					case(AppControl.EnvCmdType.AR):
						prm1 = AppControl.CmdParam_PM.AR;
						break;
					case(AppControl.EnvCmdType.AO):
						prm1 = AppControl.CmdParam_PM.AO;
						break;
					case(AppControl.EnvCmdType.AY):
						prm1 = AppControl.CmdParam_PM.AY;
						break;
					case(AppControl.EnvCmdType.AG):
						prm1 = AppControl.CmdParam_PM.AG;
						break;
					case(AppControl.EnvCmdType.AC):
						prm1 = AppControl.CmdParam_PM.AC;
						break;
					case(AppControl.EnvCmdType.AB):
						prm1 = AppControl.CmdParam_PM.AB;
						break;
					case(AppControl.EnvCmdType.AM):
						prm1 = AppControl.CmdParam_PM.AM;
						break;
					case(AppControl.EnvCmdType.HR):
						prm1 = AppControl.CmdParam_PM.HR;
						break;
					case(AppControl.EnvCmdType.HO):
						prm1 = AppControl.CmdParam_PM.HO;
						break;
					case(AppControl.EnvCmdType.HY):
						prm1 = AppControl.CmdParam_PM.HY;
						break;
					case(AppControl.EnvCmdType.HG):
						prm1 = AppControl.CmdParam_PM.HG;
						break;
					case(AppControl.EnvCmdType.HC):
						prm1 = AppControl.CmdParam_PM.HC;
						break;
					case(AppControl.EnvCmdType.HB):
						prm1 = AppControl.CmdParam_PM.HB;
						break;
					case(AppControl.EnvCmdType.HM):
						prm1 = AppControl.CmdParam_PM.HM;
						break;
					case(AppControl.EnvCmdType.SR):
						prm1 = AppControl.CmdParam_PM.SR;
						break;
					case(AppControl.EnvCmdType.SO):
						prm1 = AppControl.CmdParam_PM.SO;
						break;
					case(AppControl.EnvCmdType.SY):
						prm1 = AppControl.CmdParam_PM.SY;
						break;
					case(AppControl.EnvCmdType.SG):
						prm1 = AppControl.CmdParam_PM.SG;
						break;
					case(AppControl.EnvCmdType.SC):
						prm1 = AppControl.CmdParam_PM.SC;
						break;
					case(AppControl.EnvCmdType.SB):
						prm1 = AppControl.CmdParam_PM.SB;
						break;
					case(AppControl.EnvCmdType.SM):
						prm1 = AppControl.CmdParam_PM.SM;
						break;
					case(AppControl.EnvCmdType.LR):
						prm1 = AppControl.CmdParam_PM.LR;
						break;
					case(AppControl.EnvCmdType.LO):
						prm1 = AppControl.CmdParam_PM.LO;
						break;
					case(AppControl.EnvCmdType.LY):
						prm1 = AppControl.CmdParam_PM.LY;
						break;
					case(AppControl.EnvCmdType.LG):
						prm1 = AppControl.CmdParam_PM.LG;
						break;
					case(AppControl.EnvCmdType.LC):
						prm1 = AppControl.CmdParam_PM.LC;
						break;
					case(AppControl.EnvCmdType.LB):
						prm1 = AppControl.CmdParam_PM.LB;
						break;
					case(AppControl.EnvCmdType.LM):
						prm1 = AppControl.CmdParam_PM.LM;
						break;
					case(AppControl.EnvCmdType.CM):
						prm1 = AppControl.CmdParam_PM.CM;
						break;
					case(AppControl.EnvCmdType.LA):
						prm1 = AppControl.CmdParam_PM.LA;
						break;
					case(AppControl.EnvCmdType.LP):
						prm1 = AppControl.CmdParam_PM.LP;
						break;
					case(AppControl.EnvCmdType.CV):
						prm1 = AppControl.CmdParam_PM.CV;
						break;
					case(AppControl.EnvCmdType.RP):
						prm1 = AppControl.CmdParam_PM.RP;
						break;
					case(AppControl.EnvCmdType.EN):
						prm1 = AppControl.CmdParam_PM.EN;
						break;
					case(AppControl.EnvCmdType.DY):
						prm1 = AppControl.CmdParam_PM.DY;
						break;
					case(AppControl.EnvCmdType.ST):
						prm1 = AppControl.CmdParam_PM.ST;
						break;
					case(AppControl.EnvCmdType.ME):
						prm1 = AppControl.CmdParam_PM.ME;
						break;
					case(AppControl.EnvCmdType.GM):
						prm1 = AppControl.CmdParam_PM.GM;
						break;
					case(AppControl.EnvCmdType.LL):
						prm1 = AppControl.CmdParam_PM.LL;
						break;
					case(AppControl.EnvCmdType.TM):
						prm1 = AppControl.CmdParam_PM.TM;
						break;
					case(AppControl.EnvCmdType.TL):
						prm1 = AppControl.CmdParam_PM.TL;
						break;
				}

				//パラメータを結合する
				byte[] prm2 = null;
				// The cases follow the same order and members as the first switch, so each
				// selector is paired with its own envParam value; a new EnvCmdType member needs a
				// case in both switches.
				switch((AppControl.EnvCmdType)paramType) {
					case(AppControl.EnvCmdType.PM):
						prm2 = this.envParam.PMPM;
						break;
					case(AppControl.EnvCmdType.PR):
						prm2 = this.envParam.PMPR;
						break;
					case(AppControl.EnvCmdType.CL):
						prm2 = this.envParam.PMCL;
						break;
					case(AppControl.EnvCmdType.CC):
						prm2 = this.envParam.PMCC;
						break;
					case(AppControl.EnvCmdType.GR):
						prm2 = this.envParam.PMGR;
						break;
					case(AppControl.EnvCmdType.GG):
						prm2 = this.envParam.PMGG;
						break;
					case(AppControl.EnvCmdType.GB):
						prm2 = this.envParam.PMGB;
						break;
					case(AppControl.EnvCmdType.OR):
						prm2 = this.envParam.PMOR;
						break;
					case(AppControl.EnvCmdType.OG):
						prm2 = this.envParam.PMOG;
						break;
					case(AppControl.EnvCmdType.OB):
						prm2 = this.envParam.PMOB;
						break;
					case(AppControl.EnvCmdType.FW):
						prm2 = this.envParam.PMFW;
						break;
					case(AppControl.EnvCmdType.FR):
						prm2 = this.envParam.PMFR;
						break;
					case(AppControl.EnvCmdType.FG):
						prm2 = this.envParam.PMFG;
						break;
					case(AppControl.EnvCmdType.FB):
						prm2 = this.envParam.PMFB;
						break;
					case(AppControl.EnvCmdType.CN):
						prm2 = this.envParam.PMCN;
						break;
					case(AppControl.EnvCmdType.BR):
						prm2 = this.envParam.PMBR;
						break;
					case(AppControl.EnvCmdType.CO):
						prm2 = this.envParam.PMCO;
						break;
					case(AppControl.EnvCmdType.TI):
						prm2 = this.envParam.PMTI;
						break;
					case(AppControl.EnvCmdType.RN):
						prm2 = this.envParam.PMRN;
						break;
					case(AppControl.EnvCmdType.MN):
						prm2 = this.envParam.PMMN;
						break;
					case(AppControl.EnvCmdType.GC):
						prm2 = this.envParam.PMGC;
						break;
					case(AppControl.EnvCmdType.GF):
						prm2 = this.envParam.PMGF;
						break;
					case(AppControl.EnvCmdType.DR):
						prm2 = this.envParam.PMDR;
						break;
					case(AppControl.EnvCmdType.DG):
						prm2 = this.envParam.PMDG;
						break;
					case(AppControl.EnvCmdType.DB):
						prm2 = this.envParam.PMDB;
						break;
					case(AppControl.EnvCmdType.RW):
						prm2 = this.envParam.PMRW;
						break;
					case(AppControl.EnvCmdType.RR):
						prm2 = this.envParam.PMRR;
						break;
					case(AppControl.EnvCmdType.RG):
						prm2 = this.envParam.PMRG;
						break;
					case(AppControl.EnvCmdType.RB):
						prm2 = this.envParam.PMRB;
						break;
					case(AppControl.EnvCmdType.KW):
						prm2 = this.envParam.PMKW;
						break;
					case(AppControl.EnvCmdType.KR):
						prm2 = this.envParam.PMKR;
						break;
					case(AppControl.EnvCmdType.KG):
						prm2 = this.envParam.PMKG;
						break;
					case(AppControl.EnvCmdType.KB):
						prm2 = this.envParam.PMKB;
						break;
					case(AppControl.EnvCmdType.AR):
						prm2 = this.envParam.PMAR;
						break;
					case(AppControl.EnvCmdType.AO):
						prm2 = this.envParam.PMAO;
						break;
					case(AppControl.EnvCmdType.AY):
						prm2 = this.envParam.PMAY;
						break;
					case(AppControl.EnvCmdType.AG):
						prm2 = this.envParam.PMAG;
						break;
					case(AppControl.EnvCmdType.AC):
						prm2 = this.envParam.PMAC;
						break;
					case(AppControl.EnvCmdType.AB):
						prm2 = this.envParam.PMAB;
						break;
					case(AppControl.EnvCmdType.AM):
						prm2 = this.envParam.PMAM;
						break;
					case(AppControl.EnvCmdType.HR):
						prm2 = this.envParam.PMHR;
						break;
					case(AppControl.EnvCmdType.HO):
						prm2 = this.envParam.PMHO;
						break;
					case(AppControl.EnvCmdType.HY):
						prm2 = this.envParam.PMHY;
						break;
					case(AppControl.EnvCmdType.HG):
						prm2 = this.envParam.PMHG;
						break;
					case(AppControl.EnvCmdType.HC):
						prm2 = this.envParam.PMHC;
						break;
					case(AppControl.EnvCmdType.HB):
						prm2 = this.envParam.PMHB;
						break;
					case(AppControl.EnvCmdType.HM):
						prm2 = this.envParam.PMHM;
						break;
					case(AppControl.EnvCmdType.SR):
						prm2 = this.envParam.PMSR;
						break;
					case(AppControl.EnvCmdType.SO):
						prm2 = this.envParam.PMSO;
						break;
					case(AppControl.EnvCmdType.SY):
						prm2 = this.envParam.PMSY;
						break;
					case(AppControl.EnvCmdType.SG):
						prm2 = this.envParam.PMSG;
						break;
					case(AppControl.EnvCmdType.SC):
						prm2 = this.envParam.PMSC;
						break;
					case(AppControl.EnvCmdType.SB):
						prm2 = this.envParam.PMSB;
						break;
					case(AppControl.EnvCmdType.SM):
						prm2 = this.envParam.PMSM;
						break;
					case(AppControl.EnvCmdType.LR):
						prm2 = this.envParam.PMLR;
						break;
					case(AppControl.EnvCmdType.LO):
						prm2 = this.envParam.PMLO;
						break;
					case(AppControl.EnvCmdType.LY):
						prm2 = this.envParam.PMLY;
						break;
					case(AppControl.EnvCmdType.LG):
						prm2 = this.envParam.PMLG;
						break;
					case(AppControl.EnvCmdType.LC):
						prm2 = this.envParam.PMLC;
						break;
					case(AppControl.EnvCmdType.LB):
						prm2 = this.envParam.PMLB;
						break;
					case(AppControl.EnvCmdType.LM):
						prm2 = this.envParam.PMLM;
						break;
					case(AppControl.EnvCmdType.CM):
						prm2 = this.envParam.PMCM;
						break;
					case(AppControl.EnvCmdType.LA):
						prm2 = this.envParam.PMLA;
						break;
					case(AppControl.EnvCmdType.LP):
						prm2 = this.envParam.PMLP;
						break;
					case(AppControl.EnvCmdType.CV):
						prm2 = this.envParam.PMCV;
						break;
					case(AppControl.EnvCmdType.RP):
						prm2 = this.envParam.PMRP;
						break;
					case(AppControl.EnvCmdType.EN):
						prm2 = this.envParam.PMEN;
						break;
					case(AppControl.EnvCmdType.DY):
						prm2 = this.envParam.PMDY;
						break;
					case(AppControl.EnvCmdType.ST):
						prm2 = this.envParam.PMST;
						break;
					case(AppControl.EnvCmdType.ME):
						prm2 = this.envParam.PMME;
						break;
					case(AppControl.EnvCmdType.GM):
						prm2 = this.envParam.PMGM;
						break;
					case(AppControl.EnvCmdType.LL):
						prm2 = this.envParam.PMLL;
						break;
					case(AppControl.EnvCmdType.TM):
						prm2 = this.envParam.PMTM;
						break;
					case(AppControl.EnvCmdType.TL):
						prm2 = this.envParam.PMTL;
						break;

				}

				//コマンド送信用構造体にコピー
				this.ctrlCmd.cmd = this.PM;
				// Unlike setPM and setPM4, the selector here comes from the static CmdParam_PM
				// table rather than from instance fields, while the command code is still the
				// instance field PM.
				this.ctrlCmd.param1 = prm1;
				this.ctrlCmd.param2 = prm2;

				this.ctrlCmd.b_set = true;
				this.ctrlCmd.data_transmit_times = 0;
				this.ctrlCmd.receive_data_length = 0;
				this.ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;

				//パラメータの数を1に設定
				this.LANCtrl.ParamNum = 1;
				
				//コマンド送信
				this.LANCtrl.SendCommand(this.ctrlCmd);

				//フラグ成立
				AppControl.rcv_flag = true;
				// Same rule as the other helpers: a true result means the command was sent and
				// rcv_flag is raised for the caller to wait on.
				return true;
			}
			else {
				AppControl.rcv_flag = false;
				return false;
			}
		}
		#endregion
	}
}
