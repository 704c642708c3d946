/*
 * Reads and writes fixed-size blocks of 256 or 4096 bytes through the shared AppControl connection
 * state, with retries and reconnects. Each transfer method turns num into one word address, calls
 * setToCompatible, and sends a command. It then polls rcv_flag and turns rcv_status, rcvLength and
 * returnCode into error_code. A loop of up to TRIALNUM tries acts on error_code: success sets
 * process_type to DO, some errors retry, a lost or garbled link triggers initNetwork up to
 * CONNECT_TRIALNUM times, and other outcomes set process_type and return. setToCEDIA runs only
 * when that loop ends without a return, and the bank-number getters call a setter and then read
 * bankNo_M2.
 */
using System;

namespace AppCtrl
{
	public partial class AppControl
	{
		/// <summary>
		/// Reads one 256-byte block chosen by num and hands it back through data. There is no
		/// return value, so callers must read error_code and process_type afterwards to learn the
		/// outcome.
		/// </summary>
		public void getM2data_ZEUS(int num, out byte[] data)
		{
			// data is cleared first, so every path, including the early returns, leaves it null
			// unless a full 256-byte reply is copied below.
			data = null;
			ushort address;
			// num maps to 11424 + num - 1, so num 1 gives 11424 and num 32 gives 11455. Any value
			// outside 1..32, including 0 or a negative number, falls to the default and reads the
			// same address as num 32.
			switch (num)
			{
				case 1:
					address = 11424;
					break;
				case 2:
					address = 11425;
					break;
				case 3:
					address = 11426;
					break;
				case 4:
					address = 11427;
					break;
				case 5:
					address = 11428;
					break;
				case 6:
					address = 11429;
					break;
				case 7:
					address = 11430;
					break;
				case 8:
					address = 11431;
					break;
				case 9:
					address = 11432;
					break;
				case 10:
					address = 11433;
					break;
				case 11:
					address = 11434;
					break;
				case 12:
					address = 11435;
					break;
				case 13:
					address = 11436;
					break;
				case 14:
					address = 11437;
					break;
				case 15:
					address = 11438;
					break;
				case 16:
					address = 11439;
					break;
				case 17:
					address = 11440;
					break;
				case 18:
					address = 11441;
					break;
				case 19:
					address = 11442;
					break;
				case 20:
					address = 11443;
					break;
				case 21:
					address = 11444;
					break;
				case 22:
					address = 11445;
					break;
				case 23:
					address = 11446;
					break;
				case 24:
					address = 11447;
					break;
				case 25:
					address = 11448;
					break;
				case 26:
					address = 11449;
					break;
				case 27:
					address = 11450;
					break;
				case 28:
					address = 11451;
					break;
				case 29:
					address = 11452;
					break;
				case 30:
					address = 11453;
					break;
				case 31:
					address = 11454;
					break;
				case 32:
					address = 11455;
					break;
				default:
					address = 11455;
					break;
			}
			setToCompatible();
			// rcv_status is reset once here, before the first try, and not again at the start of
			// each retry.
			rcv_status = -1;
			for (int i = 0; i < TRIALNUM; i++)
			{
				// The timer is started before the WAIT_TIME_CMP pause and the command, so its
				// period covers the whole exchange, including that pause.
				timeout_timer.Start();
				System.Threading.Thread.Sleep(WAIT_TIME_CMP);
				// If getSE1 returns false, the command was not sent. That goes straight to
				// NOT_SETCOMMAND without any polling for a reply.
				bool flag = getSE1(address);
				if (flag)
				{
					// Busy-waits in SN_NUM-millisecond steps until rcv_flag reads false. The loop
					// has no bound of its own, so it exits only once rcv_flag has been cleared.
					while (true)
					{
						System.Threading.Thread.Sleep(SN_NUM);
						if (!rcv_flag)
						{
							break;
						}
					}
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					// Going by the error_code each value is mapped to, 0 is a data reply, 1 an
					// error-code reply, 2 a timeout and 3 a disconnect. Any other value, including
					// the -1 set above if nothing changed it, counts as NOT_RESPONSE.
					switch (rcv_status)
					{
						case 0:
							// A data reply counts only when exactly 256 bytes arrived. A shorter
							// or longer one becomes NOT_RESPONSE, which shuts down and reopens the
							// network below.
							if (256 == rcvLength)
							{
								// Copies into a new array, so the returned block does not share
								// storage with rcvData.
								data = new byte[256];
								for (int j = 0; j < 256; j++)
								{
									data[j] = rcvData[j];
								}
								error_code = AppControl.ErrorCode.SUCCESS;
							}
							else
							{
								error_code = AppControl.ErrorCode.NOT_RESPONSE;
							}
							break;
						case 1:
							error_code = AppControl.ErrorCode.GET_ERRORCODE;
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
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
				}
				// error_code is a shared field. This chain reads the value just set in this try
				// and picks the next step from it.
				if (error_code == AppControl.ErrorCode.SUCCESS)
				{
					// Setting i to TRIALNUM makes the for condition fail after this pass, which
					// ends the retries.
					i = TRIALNUM;
					process_type = AppControl.ProcessType.DO;
				}
				else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
				{
					// Only on the last try does an error-code or timeout reply set process_type to
					// TOP; earlier tries just retry. After the last one the loop ends and
					// setToCEDIA still runs, with data left null.
					if (i == TRIALNUM - 1)
					{
						process_type = AppControl.ProcessType.TOP;
					}
					continue;
				}
				else if (error_code == AppControl.ErrorCode.DISCONNECT)
				{
					// After a disconnect the link is reopened in Compatible mode without a shutdown
					// first. Up to CONNECT_TRIALNUM tries are made, each followed by WAIT_TIME so
					// okNetWork can settle.
					int k;
					for (k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					// If every reconnect fails, process_type becomes RE_BOOT and the method
					// returns without calling setToCEDIA. If one succeeds, the next try starts. If
					// this was the last try, the method ends with data null and process_type
					// unchanged.
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
				{
					// Unlike the disconnect case, an unexpected or wrong-sized reply first shuts
					// the network down and waits WAIT_TIME before reopening it in Compatible mode.
					shutDownNetwork();
					System.Threading.Thread.Sleep(WAIT_TIME);
					int k;
					for (k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NULL)
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
				else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
				{
					// A command that could not be sent is not retried. process_type goes to TOP
					// and the method returns at once.
					process_type = AppControl.ProcessType.TOP;
					return;
				}
				else
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
			}
			// Reached after a success, or when the loop runs out after retries or reconnects.
			// Every early return above skips it.
			setToCEDIA();
		}

		/// <summary>
		/// Same read sequence as getM2data_ZEUS with a different address range. num maps to 18576 +
		/// num - 1, so num 1 gives 18576 and num 32 gives 18607, and any other value reads 18607.
		/// </summary>
		public void getM2data_LEO3(int num, out byte[] data)
		{
			data = null;
			ushort address;
			switch (num)
			{
				case 1:
					address = 18576;
					break;
				case 2:
					address = 18577;
					break;
				case 3:
					address = 18578;
					break;
				case 4:
					address = 18579;
					break;
				case 5:
					address = 18580;
					break;
				case 6:
					address = 18581;
					break;
				case 7:
					address = 18582;
					break;
				case 8:
					address = 18583;
					break;
				case 9:
					address = 18584;
					break;
				case 10:
					address = 18585;
					break;
				case 11:
					address = 18586;
					break;
				case 12:
					address = 18587;
					break;
				case 13:
					address = 18588;
					break;
				case 14:
					address = 18589;
					break;
				case 15:
					address = 18590;
					break;
				case 16:
					address = 18591;
					break;
				case 17:
					address = 18592;
					break;
				case 18:
					address = 18593;
					break;
				case 19:
					address = 18594;
					break;
				case 20:
					address = 18595;
					break;
				case 21:
					address = 18596;
					break;
				case 22:
					address = 18597;
					break;
				case 23:
					address = 18598;
					break;
				case 24:
					address = 18599;
					break;
				case 25:
					address = 18600;
					break;
				case 26:
					address = 18601;
					break;
				case 27:
					address = 18602;
					break;
				case 28:
					address = 18603;
					break;
				case 29:
					address = 18604;
					break;
				case 30:
					address = 18605;
					break;
				case 31:
					address = 18606;
					break;
				case 32:
					address = 18607;
					break;
				default:
					address = 18607;
					break;
			}
			setToCompatible();
			rcv_status = -1;
			for (int i = 0; i < TRIALNUM; i++)
			{
				timeout_timer.Start();
				System.Threading.Thread.Sleep(WAIT_TIME_CMP);
				// Uses getSE1, like the ZEUS read; only the address and the retry handling below
				// differ.
				bool flag = getSE1(address);
				if (flag)
				{
					while (true)
					{
						System.Threading.Thread.Sleep(SN_NUM);
						if (!rcv_flag)
						{
							break;
						}
					}
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					switch (rcv_status)
					{
						case 0:
							if (256 == rcvLength)
							{
								data = new byte[256];
								for (int j = 0; j < 256; j++)
								{
									data[j] = rcvData[j];
								}
								error_code = AppControl.ErrorCode.SUCCESS;
							}
							else
							{
								error_code = AppControl.ErrorCode.NOT_RESPONSE;
							}
							break;
						case 1:
							error_code = AppControl.ErrorCode.GET_ERRORCODE;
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
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
				}
				if (error_code == AppControl.ErrorCode.SUCCESS)
				{
					i = TRIALNUM;
					process_type = AppControl.ProcessType.DO;
				}
				else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
				{
					// Error-code and timeout replies just retry here. Unlike getM2data_ZEUS,
					// running out of tries this way does not set process_type, so it keeps
					// whatever value it had before the call.
					continue;
				}
				else if (error_code == AppControl.ErrorCode.DISCONNECT)
				{
					// Reconnects after a disconnect without shutting the network down first, as
					// getM2data_ZEUS does.
					int k;
					for (k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
				{
					// A missized or unrecognised reply resets the link fully: shutdown, a
					// WAIT_TIME pause, then up to CONNECT_TRIALNUM reopen attempts.
					shutDownNetwork();
					System.Threading.Thread.Sleep(WAIT_TIME);
					int k;
					for (k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NULL)
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
				else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
				{
					process_type = AppControl.ProcessType.TOP;
					return;
				}
				else
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
			}
			setToCEDIA();
		}

		/// <summary>
		/// Reads a 4096-byte block from the fixed address 1536, using getSE2 instead of getSE1; num
		/// does not affect the request. The retry and error handling match getM2data_LEO3, so
		/// running out of tries on error-code or timeout replies sets no TOP.
		/// </summary>
		public void getM2data_LEO3_debug(int num, out byte[] data)
		{
			data = null;
			ushort address = 1536;
			setToCompatible();
			rcv_status = -1;
			for (int i = 0; i < TRIALNUM; i++)
			{
				timeout_timer.Start();
				System.Threading.Thread.Sleep(WAIT_TIME_CMP);
				bool flag = getSE2(address);
				if (flag)
				{
					while (true)
					{
						System.Threading.Thread.Sleep(SN_NUM);
						if (!rcv_flag)
						{
							break;
						}
					}
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					switch (rcv_status)
					{
						case 0:
							// The length check and the copy both use 4096 here, so a 256-byte
							// reply counts as NOT_RESPONSE.
							if (4096 == rcvLength)
							{
								data = new byte[4096];
								for (int j = 0; j < 4096; j++)
								{
									data[j] = rcvData[j];
								}
								error_code = AppControl.ErrorCode.SUCCESS;
							}
							else
							{
								error_code = AppControl.ErrorCode.NOT_RESPONSE;
							}
							break;
						case 1:
							error_code = AppControl.ErrorCode.GET_ERRORCODE;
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
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
				}
				if (error_code == AppControl.ErrorCode.SUCCESS)
				{
					i = TRIALNUM;
					// On success the loop ends, and setToCEDIA runs below with data holding the
					// 4096 copied bytes.
					process_type = AppControl.ProcessType.DO;
				}
				else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
				{
					continue;
				}
				else if (error_code == AppControl.ErrorCode.DISCONNECT)
				{
					int k;
					for (k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
				{
					shutDownNetwork();
					System.Threading.Thread.Sleep(WAIT_TIME);
					int k;
					for (k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NULL)
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
				else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
				{
					process_type = AppControl.ProcessType.TOP;
					return;
				}
				else
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
			}
			setToCEDIA();
		}

		/// <summary>
		/// Writes a 256-byte block to the address chosen by num, using the same mapping as
		/// getM2data_ZEUS: num 1 goes to 11424, and anything outside 1..32 goes to 11455. Each try
		/// is two exchanges. setSE1 announces the address, then setData sends the payload, and both
		/// replies must pass for SUCCESS.
		/// </summary>
		public void setM2data_ZEUS(int num, byte[] data)
		{
			ushort address;
			switch (num)
			{
				case 1:
					address = 11424;
					break;
				case 2:
					address = 11425;
					break;
				case 3:
					address = 11426;
					break;
				case 4:
					address = 11427;
					break;
				case 5:
					address = 11428;
					break;
				case 6:
					address = 11429;
					break;
				case 7:
					address = 11430;
					break;
				case 8:
					address = 11431;
					break;
				case 9:
					address = 11432;
					break;
				case 10:
					address = 11433;
					break;
				case 11:
					address = 11434;
					break;
				case 12:
					address = 11435;
					break;
				case 13:
					address = 11436;
					break;
				case 14:
					address = 11437;
					break;
				case 15:
					address = 11438;
					break;
				case 16:
					address = 11439;
					break;
				case 17:
					address = 11440;
					break;
				case 18:
					address = 11441;
					break;
				case 19:
					address = 11442;
					break;
				case 20:
					address = 11443;
					break;
				case 21:
					address = 11444;
					break;
				case 22:
					address = 11445;
					break;
				case 23:
					address = 11446;
					break;
				case 24:
					address = 11447;
					break;
				case 25:
					address = 11448;
					break;
				case 26:
					address = 11449;
					break;
				case 27:
					address = 11450;
					break;
				case 28:
					address = 11451;
					break;
				case 29:
					address = 11452;
					break;
				case 30:
					address = 11453;
					break;
				case 31:
					address = 11454;
					break;
				case 32:
					address = 11455;
					break;
				default:
					address = 11455;
					break;
			}
			setToCompatible();
			rcv_status = -1;
			for (int i = 0; i < TRIALNUM; i++)
			{
				timeout_timer.Start();
				System.Threading.Thread.Sleep(WAIT_TIME_CMP);
				// setSE1 only opens the write. The payload goes out further down, and only if this
				// reply is accepted.
				bool flag = setSE1(address);
				if (flag)
				{
					while (true)
					{
						System.Threading.Thread.Sleep(SN_NUM);
						if (!rcv_flag)
						{
							break;
						}
					}
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					// rcv_status is read only after a further fixed 300 ms pause, which the read
					// methods do not have.
					System.Threading.Thread.Sleep(300);
					switch (rcv_status)
					{
						case 0:
							// Here a reply carrying no error code is not a success. It becomes
							// NULL, and the chain below turns that into CLOSE with no retry.
							error_code = AppControl.ErrorCode.NULL;
							break;
						case 1:
							// The three comparisons are joined with the non-short-circuit |, so
							// all three CompareTo calls run, and the payload is sent if any of
							// them matches.
							if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
							{
								// The timer is restarted for the payload exchange, and the same
								// polling on rcv_flag waits for its reply.
								timeout_timer.Start();
								System.Threading.Thread.Sleep(WAIT_TIME_CMP);
								// setData is given the length 256 whatever data.Length is.
								setData(data, 256);
								while (true)
								{
									System.Threading.Thread.Sleep(SN_NUM);
									if (!rcv_flag)
									{
										break;
									}
								}
								if (timeout_timer.Enabled)
								{
									timeout_timer.Stop();
								}
								switch (rcv_status)
								{
									case 0:
										error_code = AppControl.ErrorCode.NULL;
										break;
									case 1:
										// Only LONG_Received_Over_ACK or Normal_OK completes the
										// write. A bare LONG_Receiving_ACK at this point becomes
										// GET_ERRORCODE, and the next try repeats both steps from
										// the address command.
										if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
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
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
				}
				if (error_code == AppControl.ErrorCode.SUCCESS)
				{
					i = TRIALNUM;
					process_type = AppControl.ProcessType.DO;
				}
				else if (error_code == AppControl.ErrorCode.GET_ERRORCODE)
				{
					// Unlike the read methods, running out of tries on GET_ERRORCODE returns early
					// with TOP, so setToCEDIA is skipped. On earlier tries control falls to the
					// end of the loop body. For example, if TRIALNUM were 3, tries 0 and 1 would
					// retry and try 2 would return.
					if (i == TRIALNUM - 1)
					{
						process_type = AppControl.ProcessType.TOP;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.TIMEOUT)
				{
					// Timeouts follow the same rule as error codes: retry until the last try, then
					// return with TOP.
					if (i == TRIALNUM - 1)
					{
						process_type = AppControl.ProcessType.TOP;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.DISCONNECT)
				{
					int j;
					for (j = 0; j < CONNECT_TRIALNUM; j++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
				{
					// Shuts the network down and waits before reopening. The disconnect path above
					// reopens without this step.
					shutDownNetwork();
					System.Threading.Thread.Sleep(WAIT_TIME);
					for (int k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NULL)
				{
					// NULL comes from a plain reply at either step and ends the write with CLOSE.
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
				else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
				{
					process_type = AppControl.ProcessType.TOP;
					return;
				}
				else
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
			}
			// Reached only when a try succeeds, or when the last try ends with a successful
			// reconnect. Every other outcome on the last try returns first.
			setToCEDIA();
		}

		/// <summary>
		/// Same two-step write as setM2data_ZEUS over 18576..18607. num 1 writes 18576, and any num
		/// outside 1..32 writes 18607.
		/// </summary>
		public void setM2data_LEO3(int num, byte[] data)
		{
			ushort address;
			switch (num)
			{
				case 1:
					address = 18576;
					break;
				case 2:
					address = 18577;
					break;
				case 3:
					address = 18578;
					break;
				case 4:
					address = 18579;
					break;
				case 5:
					address = 18580;
					break;
				case 6:
					address = 18581;
					break;
				case 7:
					address = 18582;
					break;
				case 8:
					address = 18583;
					break;
				case 9:
					address = 18584;
					break;
				case 10:
					address = 18585;
					break;
				case 11:
					address = 18586;
					break;
				case 12:
					address = 18587;
					break;
				case 13:
					address = 18588;
					break;
				case 14:
					address = 18589;
					break;
				case 15:
					address = 18590;
					break;
				case 16:
					address = 18591;
					break;
				case 17:
					address = 18592;
					break;
				case 18:
					address = 18593;
					break;
				case 19:
					address = 18594;
					break;
				case 20:
					address = 18595;
					break;
				case 21:
					address = 18596;
					break;
				case 22:
					address = 18597;
					break;
				case 23:
					address = 18598;
					break;
				case 24:
					address = 18599;
					break;
				case 25:
					address = 18600;
					break;
				case 26:
					address = 18601;
					break;
				case 27:
					address = 18602;
					break;
				case 28:
					address = 18603;
					break;
				case 29:
					address = 18604;
					break;
				case 30:
					address = 18605;
					break;
				case 31:
					address = 18606;
					break;
				case 32:
					address = 18607;
					break;
				default:
					address = 18607;
					break;
			}
			setToCompatible();
			rcv_status = -1;
			for (int i = 0; i < TRIALNUM; i++)
			{
				// The timer and the WAIT_TIME_CMP pause are reset on every try, and again before
				// the payload step below.
				timeout_timer.Start();
				System.Threading.Thread.Sleep(WAIT_TIME_CMP);
				bool flag = setSE1(address);
				if (flag)
				{
					while (true)
					{
						System.Threading.Thread.Sleep(SN_NUM);
						if (!rcv_flag)
						{
							break;
						}
					}
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					System.Threading.Thread.Sleep(300);
					switch (rcv_status)
					{
						// A plain reply with no error code to the address command ends the write
						// as NULL, which closes the process. Success always needs a
						// LONG_Received_Over_ACK or Normal_OK reply to the payload.
						case 0:
							error_code = AppControl.ErrorCode.NULL;
							break;
						case 1:
							// The write is two steps. Only a reply carrying LONG_Receiving_ACK,
							// LONG_Received_Over_ACK or Normal_OK to the address command lets the
							// 256-byte payload go out. Any other code counts as GET_ERRORCODE and
							// the address step is tried again.
							if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
							{
								timeout_timer.Start();
								System.Threading.Thread.Sleep(WAIT_TIME_CMP);
								setData(data, 256);
								while (true)
								{
									System.Threading.Thread.Sleep(SN_NUM);
									if (!rcv_flag)
									{
										break;
									}
								}
								if (timeout_timer.Enabled)
								{
									timeout_timer.Stop();
								}
								switch (rcv_status)
								{
									case 0:
										error_code = AppControl.ErrorCode.NULL;
										break;
									case 1:
										// After the payload, only LONG_Received_Over_ACK or
										// Normal_OK is taken as a completed write.
										// LONG_Receiving_ACK alone is not enough here, even
										// though it was enough to open the write.
										if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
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
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
				}
				if (error_code == AppControl.ErrorCode.SUCCESS)
				{
					i = TRIALNUM;
					process_type = AppControl.ProcessType.DO;
				}
				else if (error_code == AppControl.ErrorCode.GET_ERRORCODE)
				{
					// Only a failed last try returns with TOP. Earlier ones fall through to the
					// next try, which starts again with the address command.
					if (i == TRIALNUM - 1)
					{
						process_type = AppControl.ProcessType.TOP;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.TIMEOUT)
				{
					if (i == TRIALNUM - 1)
					{
						process_type = AppControl.ProcessType.TOP;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.DISCONNECT)
				{
					int j;
					for (j = 0; j < CONNECT_TRIALNUM; j++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
				{
					// A wrong or missing reply code at either step ends up here. The full reset
					// runs before the next try.
					shutDownNetwork();
					System.Threading.Thread.Sleep(WAIT_TIME);
					for (int k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NULL)
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
				else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
				{
					process_type = AppControl.ProcessType.TOP;
					return;
				}
				else
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
			}
			setToCEDIA();
		}

		/// <summary>
		/// Writes a 4096-byte block to the fixed address 1536. It announces the address with setSE2
		/// and then calls setData with length 4096; num is ignored. The reply rules and retry
		/// handling match setM2data_LEO3.
		/// </summary>
		public void setM2data_LEO3_debug(int num, byte[] data)
		{
			ushort address = 1536;
			setToCompatible();
			rcv_status = -1;
			for (int i = 0; i < TRIALNUM; i++)
			{
				timeout_timer.Start();
				System.Threading.Thread.Sleep(WAIT_TIME_CMP);
				// setSE2 takes the place of setSE1 for the address step, matching the getSE2 call
				// in getM2data_LEO3_debug.
				bool flag = setSE2(address);
				if (flag)
				{
					while (true)
					{
						System.Threading.Thread.Sleep(SN_NUM);
						if (!rcv_flag)
						{
							break;
						}
					}
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					System.Threading.Thread.Sleep(300);
					switch (rcv_status)
					{
						case 0:
							error_code = AppControl.ErrorCode.NULL;
							break;
						case 1:
							if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Receiving_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
							{
								timeout_timer.Start();
								System.Threading.Thread.Sleep(WAIT_TIME_CMP);
								// The length passed to setData matches the 4096-byte block that
								// getM2data_LEO3_debug reads back.
								setData(data, 4096);
								while (true)
								{
									System.Threading.Thread.Sleep(SN_NUM);
									if (!rcv_flag)
									{
										break;
									}
								}
								if (timeout_timer.Enabled)
								{
									timeout_timer.Stop();
								}
								switch (rcv_status)
								{
									case 0:
										error_code = AppControl.ErrorCode.NULL;
										break;
									case 1:
										if (returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0 | returnCode.CompareTo(Network_Library.CmdProc.ErrorParam.Normal_OK) == 0)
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
					if (timeout_timer.Enabled)
					{
						timeout_timer.Stop();
					}
					error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
				}
				// Success here leaves the loop and reaches setToCEDIA below, as in the other write
				// methods.
				if (error_code == AppControl.ErrorCode.SUCCESS)
				{
					i = TRIALNUM;
					process_type = AppControl.ProcessType.DO;
				}
				else if (error_code == AppControl.ErrorCode.GET_ERRORCODE)
				{
					if (i == TRIALNUM - 1)
					{
						process_type = AppControl.ProcessType.TOP;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.TIMEOUT)
				{
					if (i == TRIALNUM - 1)
					{
						process_type = AppControl.ProcessType.TOP;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.DISCONNECT)
				{
					int j;
					for (j = 0; j < CONNECT_TRIALNUM; j++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
				{
					shutDownNetwork();
					System.Threading.Thread.Sleep(WAIT_TIME);
					for (int k = 0; k < CONNECT_TRIALNUM; k++)
					{
						initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
						System.Threading.Thread.Sleep(WAIT_TIME);
						if (okNetWork)
						{
							break;
						}
					}
					if (!okNetWork)
					{
						process_type = AppControl.ProcessType.RE_BOOT;
						return;
					}
				}
				else if (error_code == AppControl.ErrorCode.NULL)
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
				else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
				{
					process_type = AppControl.ProcessType.TOP;
					return;
				}
				else
				{
					process_type = AppControl.ProcessType.CLOSE;
					return;
				}
			}
			setToCEDIA();
		}

		/// <summary>
		/// Returns bankNo_M2 as it stands after setM2BankNo_ZEUS has run. The call must come first
		/// because this getter itself only reads the shared field.
		/// </summary>
		public byte getM2BankNo_ZEUS()
		{
			setM2BankNo_ZEUS();
			return bankNo_M2;
		}

		/// <summary>
		/// Same as getM2BankNo_ZEUS, but refreshes the field through setM2BankNo_LEO3. Both getters
		/// read the one bankNo_M2 field, so its value reflects whichever setter ran last.
		/// </summary>
		public byte getM2BankNo_LEO3()
		{
			setM2BankNo_LEO3();
			return bankNo_M2;
		}
	}
}
