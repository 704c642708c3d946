/*
 * Builds read requests for single settings or bulk data blocks and sends them through LANCtrl.
 * Each method first checks that LANCtrl reports the CEDIA command mode. Only then does it fill the
 * shared ctrlCmd member, set LANCtrl.ParamNum to 1, call LANCtrl.SendCommand and set rcv_flag to
 * true. The three getPM3 methods differ mainly in which enum values their switch accepts, and each
 * maps a value to the CmdParam_PM byte array of the same name under the PM command. getSSSV_MK6
 * has no switch and always expects one 384-byte block. When the mode does not match, nothing is
 * sent, ctrlCmd is left as it was, rcv_flag is cleared and false is returned.
 */
using System;
using System.Net.Sockets;

using Network_Library;
using AppSetingInfoFile;

namespace AppCtrl
{
	/// <summary>
	/// AppControl near the class library defined. 
	/// </summary>
	/// 
	public partial class AppControl
	{
		#region Function

		#region instance method

		#region get method

		/// <summary>
		/// Get the calibration data
		/// </summary>
		/// <param name="paramType">Set enum to get control command</param>
		/// <returns>true as send, false as request for send has ignored.</returns>
		private bool getPM3_MK5(EnvCmdType paramType)
		{
			// Everything that touches ctrlCmd or LANCtrl sits inside this test. A caller that gets
			// false can rely on no request having gone out, and on ctrlCmd still holding whatever
			// the previous call put there.
			if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0) //Not normal command,CEDIA native command.CL,GT,CT,CS
			{
				// Every case, the default included, replaces this array with a CmdParam_PM field
				// or null, so the item code sent depends only on the switch. A type with no case
				// here leaves param1 null, and the command is still built and sent with true
				// returned.
				byte[] temp_param = new byte[2];
				switch (paramType)
				{
					case EnvCmdType.PM: temp_param = CmdParam_PM.PM; break;
					case EnvCmdType.PR: temp_param = CmdParam_PM.PR; break;
					case EnvCmdType.CL: temp_param = CmdParam_PM.CL; break;
					case EnvCmdType.CC: temp_param = CmdParam_PM.CC; break;
					case EnvCmdType.GR: temp_param = CmdParam_PM.GR; break;
					case EnvCmdType.GG: temp_param = CmdParam_PM.GG; break;
					case EnvCmdType.GB: temp_param = CmdParam_PM.GB; break;
					case EnvCmdType.OR: temp_param = CmdParam_PM.OR; break;
					case EnvCmdType.OG: temp_param = CmdParam_PM.OG; break;
					case EnvCmdType.OB: temp_param = CmdParam_PM.OB; break;
					case EnvCmdType.GT: temp_param = CmdParam_PM.GT; break;
					case EnvCmdType.FW: temp_param = CmdParam_PM.FW; break;
					case EnvCmdType.FR: temp_param = CmdParam_PM.FR; break;
					case EnvCmdType.FG: temp_param = CmdParam_PM.FG; break;
					case EnvCmdType.FB: temp_param = CmdParam_PM.FB; break;
					case EnvCmdType.CN: temp_param = CmdParam_PM.CN; break;
					case EnvCmdType.BR: temp_param = CmdParam_PM.BR; break;
					case EnvCmdType.CO: temp_param = CmdParam_PM.CO; break;
					case EnvCmdType.TI: temp_param = CmdParam_PM.TI; break;
					case EnvCmdType.RN: temp_param = CmdParam_PM.RN; break;
					case EnvCmdType.MN: temp_param = CmdParam_PM.MN; break;
					case EnvCmdType.BN: temp_param = CmdParam_PM.BN; break;
					case EnvCmdType.GC: temp_param = CmdParam_PM.GC; break;
					// GF has a case in this switch but not in getPM3_MK6's. The same GF value
					// passed to the MK6 method falls to the default there and goes out with a null
					// param1.
					case EnvCmdType.GF: temp_param = CmdParam_PM.GF; break;
					case EnvCmdType.DR: temp_param = CmdParam_PM.DR; break;
					case EnvCmdType.DG: temp_param = CmdParam_PM.DG; break;
					case EnvCmdType.DB: temp_param = CmdParam_PM.DB; break;
					case EnvCmdType.RW: temp_param = CmdParam_PM.RW; break;
					case EnvCmdType.RR: temp_param = CmdParam_PM.RR; break;
					case EnvCmdType.RG: temp_param = CmdParam_PM.RG; break;
					case EnvCmdType.RB: temp_param = CmdParam_PM.RB; break;
					case EnvCmdType.KW: temp_param = CmdParam_PM.KW; break;
					case EnvCmdType.KR: temp_param = CmdParam_PM.KR; break;
					case EnvCmdType.KG: temp_param = CmdParam_PM.KG; break;
					case EnvCmdType.KB: temp_param = CmdParam_PM.KB; break;
					case EnvCmdType.CB: temp_param = CmdParam_PM.CB; break;

					case EnvCmdType.AR: temp_param = CmdParam_PM.AR; break;
					case EnvCmdType.AO: temp_param = CmdParam_PM.AO; break;
					case EnvCmdType.AY: temp_param = CmdParam_PM.AY; break;
					case EnvCmdType.AG: temp_param = CmdParam_PM.AG; break;
					case EnvCmdType.AC: temp_param = CmdParam_PM.AC; break;
					case EnvCmdType.AB: temp_param = CmdParam_PM.AB; break;
					case EnvCmdType.AM: temp_param = CmdParam_PM.AM; break;
					case EnvCmdType.HR: temp_param = CmdParam_PM.HR; break;
					case EnvCmdType.HO: temp_param = CmdParam_PM.HO; break;
					case EnvCmdType.HY: temp_param = CmdParam_PM.HY; break;
					case EnvCmdType.HG: temp_param = CmdParam_PM.HG; break;
					case EnvCmdType.HC: temp_param = CmdParam_PM.HC; break;
					case EnvCmdType.HB: temp_param = CmdParam_PM.HB; break;
					case EnvCmdType.HM: temp_param = CmdParam_PM.HM; break;
					case EnvCmdType.SR: temp_param = CmdParam_PM.SR; break;
					case EnvCmdType.SO: temp_param = CmdParam_PM.SO; break;
					case EnvCmdType.SY: temp_param = CmdParam_PM.SY; break;
					case EnvCmdType.SG: temp_param = CmdParam_PM.SG; break;
					case EnvCmdType.SC: temp_param = CmdParam_PM.SC; break;
					case EnvCmdType.SB: temp_param = CmdParam_PM.SB; break;
					case EnvCmdType.SM: temp_param = CmdParam_PM.SM; break;
					case EnvCmdType.LR: temp_param = CmdParam_PM.LR; break;
					case EnvCmdType.LO: temp_param = CmdParam_PM.LO; break;
					case EnvCmdType.LY: temp_param = CmdParam_PM.LY; break;
					case EnvCmdType.LG: temp_param = CmdParam_PM.LG; break;
					case EnvCmdType.LC: temp_param = CmdParam_PM.LC; break;
					case EnvCmdType.LB: temp_param = CmdParam_PM.LB; break;
					case EnvCmdType.LM: temp_param = CmdParam_PM.LM; break;

					case EnvCmdType.CM: temp_param = CmdParam_PM.CM; break;
					case EnvCmdType.LA: temp_param = CmdParam_PM.LA; break;
					case EnvCmdType.LP: temp_param = CmdParam_PM.LP; break;
					case EnvCmdType.CV: temp_param = CmdParam_PM.CV; break;
					case EnvCmdType.RP: temp_param = CmdParam_PM.RP; break;
					case EnvCmdType.EN: temp_param = CmdParam_PM.EN; break;
					case EnvCmdType.DY: temp_param = CmdParam_PM.DY; break;
					case EnvCmdType.ST: temp_param = CmdParam_PM.ST; break;
					case EnvCmdType.ME: temp_param = CmdParam_PM.ME; break;
					case EnvCmdType.GM: temp_param = CmdParam_PM.GM; break;
					case EnvCmdType.LL: temp_param = CmdParam_PM.LL; break;
					case EnvCmdType.TM: temp_param = CmdParam_PM.TM; break;
					case EnvCmdType.TL: temp_param = CmdParam_PM.TL; break;
					default: temp_param = null; break;
				}
				// A read carries only the one item code in param1; the second parameter slot is
				// always empty for these requests.
				byte[] param2 = null;
				// ctrlCmd is a class member shared by every method here. Each call assigns all
				// seven fields it uses, so a field left over from an earlier request cannot ride
				// along with this one.
				ctrlCmd.cmd = PM;
				ctrlCmd.param1 = temp_param;
				ctrlCmd.param2 = param2;
				ctrlCmd.b_set = false;
				// These resets to 0, 0 and 6 seconds are needed because ctrlCmd is shared. Suppose
				// a DR read left 1, 512 and 10 seconds behind, and the next call is for CL.
				// Without this reset the CL request would still ask for a 512-byte transfer with
				// the long timeout.
				ctrlCmd.data_transmit_times = 0;
				ctrlCmd.receive_data_length = 0;
				ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
				// The DR, DG and DB reads are the only items here that return a bulk block instead
				// of a short reply. They ask for one extra data transfer of 512 bytes and use the
				// longer 10-second timeout. If a type is added to this test, the receiving side
				// must expect the same 512-byte block, or the reply will be cut short or the wait
				// will end too early.
				if (paramType == EnvCmdType.DR || paramType == EnvCmdType.DG || paramType == EnvCmdType.DB)
				{
					ctrlCmd.data_transmit_times = 1;
					ctrlCmd.receive_data_length = 512;
					ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_10Sec;
				}
				// ParamNum is set to 1 to match the single parameter in param1. It is written just
				// before SendCommand, so the value in LANCtrl at send time is always the one from
				// this call.
				LANCtrl.ParamNum = 1;
				LANCtrl.SendCommand(ctrlCmd);
				// rcv_flag is set only after SendCommand returns. If the send throws, the flag
				// keeps its earlier value rather than becoming true.
				rcv_flag = true;
				return true;
			}
			else
			{
				// Clearing rcv_flag here means a caller that checks the flag after a refused
				// request does not see a stale true from an earlier successful send.
				rcv_flag = false;
				return false;
			}
		}
		/// <summary>
		/// Uses the same EnvCmdType enum and the same flow as getPM3_MK5, and returns true only
		/// when the CEDIA mode check passes. Its switch adds cases for AN, DI, MA and US and has no
		/// case for GF. Trace in CEDIA mode: passing DB gives cmd PM, param1 CmdParam_PM.DB, one
		/// transfer of 512 bytes and a 10-second timeout. Passing CL gives param1 CmdParam_PM.CL,
		/// no extra transfer and 6 seconds.
		/// </summary>
		private bool getPM3_MK6(EnvCmdType paramType)
		{
			if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0) //Not normal command,CEDIA native command.CL,GT,CT,CS
			{
				// As in the MK5 method, every branch overwrites this array. An EnvCmdType value
				// with no case, such as GF, reaches the default and sends a null param1.
				byte[] temp_param = new byte[2];
				switch (paramType)
				{
					case EnvCmdType.PM: temp_param = CmdParam_PM.PM; break;
					case EnvCmdType.AN: temp_param = CmdParam_PM.AN; break;
					case EnvCmdType.DI: temp_param = CmdParam_PM.DI; break;
					case EnvCmdType.PR: temp_param = CmdParam_PM.PR; break;
					case EnvCmdType.CL: temp_param = CmdParam_PM.CL; break;
					case EnvCmdType.CC: temp_param = CmdParam_PM.CC; break;
					case EnvCmdType.GR: temp_param = CmdParam_PM.GR; break;
					case EnvCmdType.GG: temp_param = CmdParam_PM.GG; break;
					case EnvCmdType.GB: temp_param = CmdParam_PM.GB; break;
					case EnvCmdType.OR: temp_param = CmdParam_PM.OR; break;
					case EnvCmdType.OG: temp_param = CmdParam_PM.OG; break;
					case EnvCmdType.OB: temp_param = CmdParam_PM.OB; break;
					case EnvCmdType.GT: temp_param = CmdParam_PM.GT; break;
					case EnvCmdType.FW: temp_param = CmdParam_PM.FW; break;
					case EnvCmdType.FR: temp_param = CmdParam_PM.FR; break;
					case EnvCmdType.FG: temp_param = CmdParam_PM.FG; break;
					case EnvCmdType.FB: temp_param = CmdParam_PM.FB; break;
					case EnvCmdType.CN: temp_param = CmdParam_PM.CN; break;
					case EnvCmdType.BR: temp_param = CmdParam_PM.BR; break;
					case EnvCmdType.CO: temp_param = CmdParam_PM.CO; break;
					case EnvCmdType.TI: temp_param = CmdParam_PM.TI; break;
					case EnvCmdType.RN: temp_param = CmdParam_PM.RN; break;
					case EnvCmdType.MN: temp_param = CmdParam_PM.MN; break;
					case EnvCmdType.BN: temp_param = CmdParam_PM.BN; break;
					case EnvCmdType.GC: temp_param = CmdParam_PM.GC; break;
					case EnvCmdType.DR: temp_param = CmdParam_PM.DR; break;
					case EnvCmdType.DG: temp_param = CmdParam_PM.DG; break;
					case EnvCmdType.DB: temp_param = CmdParam_PM.DB; break;
					case EnvCmdType.RW: temp_param = CmdParam_PM.RW; break;
					case EnvCmdType.RR: temp_param = CmdParam_PM.RR; break;
					case EnvCmdType.RG: temp_param = CmdParam_PM.RG; break;
					case EnvCmdType.RB: temp_param = CmdParam_PM.RB; break;
					case EnvCmdType.KW: temp_param = CmdParam_PM.KW; break;
					case EnvCmdType.KR: temp_param = CmdParam_PM.KR; break;
					case EnvCmdType.KG: temp_param = CmdParam_PM.KG; break;
					case EnvCmdType.KB: temp_param = CmdParam_PM.KB; break;
					case EnvCmdType.CB: temp_param = CmdParam_PM.CB; break;

					case EnvCmdType.AR: temp_param = CmdParam_PM.AR; break;
					case EnvCmdType.AO: temp_param = CmdParam_PM.AO; break;
					case EnvCmdType.AY: temp_param = CmdParam_PM.AY; break;
					case EnvCmdType.AG: temp_param = CmdParam_PM.AG; break;
					case EnvCmdType.AC: temp_param = CmdParam_PM.AC; break;
					case EnvCmdType.AB: temp_param = CmdParam_PM.AB; break;
					case EnvCmdType.AM: temp_param = CmdParam_PM.AM; break;
					case EnvCmdType.HR: temp_param = CmdParam_PM.HR; break;
					case EnvCmdType.HO: temp_param = CmdParam_PM.HO; break;
					case EnvCmdType.HY: temp_param = CmdParam_PM.HY; break;
					case EnvCmdType.HG: temp_param = CmdParam_PM.HG; break;
					case EnvCmdType.HC: temp_param = CmdParam_PM.HC; break;
					case EnvCmdType.HB: temp_param = CmdParam_PM.HB; break;
					case EnvCmdType.HM: temp_param = CmdParam_PM.HM; break;
					case EnvCmdType.SR: temp_param = CmdParam_PM.SR; break;
					case EnvCmdType.SO: temp_param = CmdParam_PM.SO; break;
					case EnvCmdType.SY: temp_param = CmdParam_PM.SY; break;
					case EnvCmdType.SG: temp_param = CmdParam_PM.SG; break;
					case EnvCmdType.SC: temp_param = CmdParam_PM.SC; break;
					case EnvCmdType.SB: temp_param = CmdParam_PM.SB; break;
					case EnvCmdType.SM: temp_param = CmdParam_PM.SM; break;
					case EnvCmdType.LR: temp_param = CmdParam_PM.LR; break;
					case EnvCmdType.LO: temp_param = CmdParam_PM.LO; break;
					case EnvCmdType.LY: temp_param = CmdParam_PM.LY; break;
					case EnvCmdType.LG: temp_param = CmdParam_PM.LG; break;
					case EnvCmdType.LC: temp_param = CmdParam_PM.LC; break;
					case EnvCmdType.LB: temp_param = CmdParam_PM.LB; break;
					case EnvCmdType.LM: temp_param = CmdParam_PM.LM; break;

					case EnvCmdType.CM: temp_param = CmdParam_PM.CM; break;
					case EnvCmdType.LA: temp_param = CmdParam_PM.LA; break;
					case EnvCmdType.LP: temp_param = CmdParam_PM.LP; break;
					case EnvCmdType.CV: temp_param = CmdParam_PM.CV; break;
					case EnvCmdType.MA: temp_param = CmdParam_PM.MA; break;
					case EnvCmdType.US: temp_param = CmdParam_PM.US; break;
					case EnvCmdType.RP: temp_param = CmdParam_PM.RP; break;
					case EnvCmdType.EN: temp_param = CmdParam_PM.EN; break;
					case EnvCmdType.DY: temp_param = CmdParam_PM.DY; break;
					case EnvCmdType.ST: temp_param = CmdParam_PM.ST; break;
					case EnvCmdType.ME: temp_param = CmdParam_PM.ME; break;
					case EnvCmdType.GM: temp_param = CmdParam_PM.GM; break;
					case EnvCmdType.LL: temp_param = CmdParam_PM.LL; break;
					case EnvCmdType.TM: temp_param = CmdParam_PM.TM; break;
					case EnvCmdType.TL: temp_param = CmdParam_PM.TL; break;
					default: temp_param = null; break;
				}
				// The request layout from here to the return matches getPM3_MK5 field for field.
				// Only the set of accepted types above differs.
				byte[] param2 = null;
				ctrlCmd.cmd = PM;
				ctrlCmd.param1 = temp_param;
				ctrlCmd.param2 = param2;
				ctrlCmd.b_set = false;
				// The reset of the transfer count, length and timeout guards against a bulk read
				// left in the shared ctrlCmd, as in the MK5 method.
				ctrlCmd.data_transmit_times = 0;
				ctrlCmd.receive_data_length = 0;
				ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
				// This is the same bulk-block rule as for MK5: DR, DG and DB each expect one
				// 512-byte transfer and use the 10-second timeout.
				if (paramType == EnvCmdType.DR || paramType == EnvCmdType.DG || paramType == EnvCmdType.DB)
				{
					ctrlCmd.data_transmit_times = 1;
					ctrlCmd.receive_data_length = 512;
					ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_10Sec;
				}
				LANCtrl.ParamNum = 1;
				LANCtrl.SendCommand(ctrlCmd);
				// This is set after the send, as in the MK5 method; false is returned only when
				// the mode check fails.
				rcv_flag = true;
				return true;
			}
			else
			{
				rcv_flag = false;
				return false;
			}
		}
		/// <summary>
		/// Takes the separate EnvCmdTypeLEO3 enum but maps each value to the CmdParam_PM field of
		/// the same name. For example, LEO3 DR and MK5 DR send the same item code under the same PM
		/// command. DC and QN have cases only in this switch. There is no case here for AN, MN, GF,
		/// DY, ST, RP, TM, MA, the AR to AM group, HO, SO or LO.
		/// </summary>
		private bool getPM3_LEO3(EnvCmdTypeLEO3 paramType)
		{
			if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0) //Not normal command,CEDIA native command.CL,GT,CT,CS
			{
				// Every case and the default overwrite this array. A LEO3 value with no case goes
				// out with a null param1.
				byte[] temp_param = new byte[2];
				switch (paramType)
				{
					case EnvCmdTypeLEO3.PM: temp_param = CmdParam_PM.PM; break;
					case EnvCmdTypeLEO3.DI: temp_param = CmdParam_PM.DI; break;
					case EnvCmdTypeLEO3.PR: temp_param = CmdParam_PM.PR; break;
					case EnvCmdTypeLEO3.CL: temp_param = CmdParam_PM.CL; break;
					case EnvCmdTypeLEO3.CC: temp_param = CmdParam_PM.CC; break;
					case EnvCmdTypeLEO3.GR: temp_param = CmdParam_PM.GR; break;
					case EnvCmdTypeLEO3.GG: temp_param = CmdParam_PM.GG; break;
					case EnvCmdTypeLEO3.GB: temp_param = CmdParam_PM.GB; break;
					case EnvCmdTypeLEO3.OR: temp_param = CmdParam_PM.OR; break;
					case EnvCmdTypeLEO3.OG: temp_param = CmdParam_PM.OG; break;
					case EnvCmdTypeLEO3.OB: temp_param = CmdParam_PM.OB; break;
					case EnvCmdTypeLEO3.GT: temp_param = CmdParam_PM.GT; break;
					case EnvCmdTypeLEO3.FW: temp_param = CmdParam_PM.FW; break;
					case EnvCmdTypeLEO3.FR: temp_param = CmdParam_PM.FR; break;
					case EnvCmdTypeLEO3.FG: temp_param = CmdParam_PM.FG; break;
					case EnvCmdTypeLEO3.FB: temp_param = CmdParam_PM.FB; break;
					case EnvCmdTypeLEO3.CN: temp_param = CmdParam_PM.CN; break;
					case EnvCmdTypeLEO3.BR: temp_param = CmdParam_PM.BR; break;
					case EnvCmdTypeLEO3.CO: temp_param = CmdParam_PM.CO; break;
					case EnvCmdTypeLEO3.TI: temp_param = CmdParam_PM.TI; break;
					case EnvCmdTypeLEO3.DC: temp_param = CmdParam_PM.DC; break;
					case EnvCmdTypeLEO3.RN: temp_param = CmdParam_PM.RN; break;
					case EnvCmdTypeLEO3.GC: temp_param = CmdParam_PM.GC; break;
					case EnvCmdTypeLEO3.DR: temp_param = CmdParam_PM.DR; break;
					case EnvCmdTypeLEO3.DG: temp_param = CmdParam_PM.DG; break;
					case EnvCmdTypeLEO3.DB: temp_param = CmdParam_PM.DB; break;
					case EnvCmdTypeLEO3.RW: temp_param = CmdParam_PM.RW; break;
					case EnvCmdTypeLEO3.RR: temp_param = CmdParam_PM.RR; break;
					case EnvCmdTypeLEO3.RG: temp_param = CmdParam_PM.RG; break;
					case EnvCmdTypeLEO3.RB: temp_param = CmdParam_PM.RB; break;
					case EnvCmdTypeLEO3.KW: temp_param = CmdParam_PM.KW; break;
					case EnvCmdTypeLEO3.KR: temp_param = CmdParam_PM.KR; break;
					case EnvCmdTypeLEO3.KG: temp_param = CmdParam_PM.KG; break;
					case EnvCmdTypeLEO3.KB: temp_param = CmdParam_PM.KB; break;
					case EnvCmdTypeLEO3.CB: temp_param = CmdParam_PM.CB; break;

					case EnvCmdTypeLEO3.HR: temp_param = CmdParam_PM.HR; break;
					case EnvCmdTypeLEO3.HY: temp_param = CmdParam_PM.HY; break;
					case EnvCmdTypeLEO3.HG: temp_param = CmdParam_PM.HG; break;
					case EnvCmdTypeLEO3.HC: temp_param = CmdParam_PM.HC; break;
					case EnvCmdTypeLEO3.HB: temp_param = CmdParam_PM.HB; break;
					case EnvCmdTypeLEO3.HM: temp_param = CmdParam_PM.HM; break;
					case EnvCmdTypeLEO3.SR: temp_param = CmdParam_PM.SR; break;
					case EnvCmdTypeLEO3.SY: temp_param = CmdParam_PM.SY; break;
					case EnvCmdTypeLEO3.SG: temp_param = CmdParam_PM.SG; break;
					case EnvCmdTypeLEO3.SC: temp_param = CmdParam_PM.SC; break;
					case EnvCmdTypeLEO3.SB: temp_param = CmdParam_PM.SB; break;
					case EnvCmdTypeLEO3.SM: temp_param = CmdParam_PM.SM; break;
					case EnvCmdTypeLEO3.LR: temp_param = CmdParam_PM.LR; break;
					case EnvCmdTypeLEO3.LY: temp_param = CmdParam_PM.LY; break;
					case EnvCmdTypeLEO3.LG: temp_param = CmdParam_PM.LG; break;
					case EnvCmdTypeLEO3.LC: temp_param = CmdParam_PM.LC; break;
					case EnvCmdTypeLEO3.LB: temp_param = CmdParam_PM.LB; break;
					case EnvCmdTypeLEO3.LM: temp_param = CmdParam_PM.LM; break;
					case EnvCmdTypeLEO3.LL: temp_param = CmdParam_PM.LL; break;

					case EnvCmdTypeLEO3.CM: temp_param = CmdParam_PM.CM; break;
					case EnvCmdTypeLEO3.ME: temp_param = CmdParam_PM.ME; break;
					case EnvCmdTypeLEO3.LA: temp_param = CmdParam_PM.LA; break;
					case EnvCmdTypeLEO3.LP: temp_param = CmdParam_PM.LP; break;
					case EnvCmdTypeLEO3.CV: temp_param = CmdParam_PM.CV; break;
					case EnvCmdTypeLEO3.US: temp_param = CmdParam_PM.US; break;
					case EnvCmdTypeLEO3.GM: temp_param = CmdParam_PM.GM; break;
					case EnvCmdTypeLEO3.EN: temp_param = CmdParam_PM.EN; break;
					case EnvCmdTypeLEO3.TL: temp_param = CmdParam_PM.TL; break;
					case EnvCmdTypeLEO3.BN: temp_param = CmdParam_PM.BN; break;
					// QN is the last mapped item. The default below covers any other
					// EnvCmdTypeLEO3 value.
					case EnvCmdTypeLEO3.QN: temp_param = CmdParam_PM.QN; break;
					default: temp_param = null; break;
				}
				// From here the request is filled exactly as in the two EnvCmdType methods. Only
				// the enum used in the bulk-read test below differs.
				byte[] param2 = null;
				ctrlCmd.cmd = PM;
				ctrlCmd.param1 = temp_param;
				ctrlCmd.param2 = param2;
				ctrlCmd.b_set = false;
				// Resetting to no extra transfer, zero length and 6 seconds matters for the same
				// reason as above: ctrlCmd may still hold a 512-byte bulk read from an earlier
				// call.
				ctrlCmd.data_transmit_times = 0;
				ctrlCmd.receive_data_length = 0;
				ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_6Sec;
				// This is the same bulk-block rule for the LEO3 enum: one 512-byte transfer with
				// the 10-second timeout.
				if (paramType == EnvCmdTypeLEO3.DR || paramType == EnvCmdTypeLEO3.DG || paramType == EnvCmdTypeLEO3.DB)
				{
					ctrlCmd.data_transmit_times = 1;
					ctrlCmd.receive_data_length = 512;
					ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_10Sec;
				}
				// ParamNum is 1 here as well, since only param1 is filled.
				LANCtrl.ParamNum = 1;
				LANCtrl.SendCommand(ctrlCmd);
				rcv_flag = true;
				return true;
			}
			else
			{
				rcv_flag = false;
				return false;
			}
		}

        /// <summary>
        /// Sends the SS command with SV as its single parameter, with no enum to map. SV is used
        /// directly rather than taken from CmdParam_PM. The mode check, the ParamNum setting and
        /// the rcv_flag handling follow the getPM3 methods. The difference is that every request
        /// built here expects one extra data transfer.
        /// </summary>
        private bool getSSSV_MK6()
        { 
            if (LANCtrl.GetCommandMode().CompareTo(CEDIA) == 0) //Not normal command,CEDIA native command.CL,GT,CT,CS
			{    
                // The command is SS rather than PM, so this request goes out under a different
                // command than the getPM3 reads, even though it travels through the same ctrlCmd.
                ctrlCmd.cmd = SS;
                ctrlCmd.param1 = SV;
                ctrlCmd.param2 = null;
                // The request is built as a read. All seven ctrlCmd fields are assigned before
                // sending, including the transfer count, so nothing from a previous PM read
                // carries over.
                ctrlCmd.b_set = false;
                // This reply is a bulk block of 384 bytes, not 512 bytes. It borrows the 10-second
                // timeout because it arrives the same way, as one extra data transfer.
                ctrlCmd.data_transmit_times = 1;
                ctrlCmd.receive_data_length = 384;
                ctrlCmd.timeout = CmdProc.TimeOutType.Timeout_10Sec;
                
                // As in the other methods, ParamNum is 1 to match the single parameter. rcv_flag
                // becomes true only after SendCommand returns.
                LANCtrl.ParamNum = 1;
                LANCtrl.SendCommand(ctrlCmd);
                rcv_flag = true;
                return true;
            }
            else
            {
                // When the mode is not CEDIA the SS request is never built. ctrlCmd keeps its
                // previous fields and false is returned.
                rcv_flag = false;
                return false;
            }
        }
		#endregion
		#endregion

		#endregion

	}//end AppControl
}//end AppCtrl
