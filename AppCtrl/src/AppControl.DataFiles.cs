/*
 * Sends color lookup tables held in the l2ipRed, l2ipGreen and l2ipBlue arrays to a device one
 * block at a time. It also turns viewing conditions into signed picture offsets and moves headers
 * and table files between byte arrays, disk and this object's fields. Each block write packs
 * 16-bit entries into big-endian bytes, sends an address command and then the data, waits for
 * rcv_flag to drop, and judges rcv_status and returnCode; it can also read the block back and
 * compare it. Failures set process_type to TOP, CLOSE or RE_BOOT for the caller, and may reconnect
 * through initNetwork. openColorProfile fills the same l2ip arrays that the write methods pack and
 * send.
 */
using System;
using Network_Library;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using AppSetingInfoFile;
using FileIO_Library;

namespace AppCtrl
{
     public partial class AppControl
     {
          /// <summary>
          /// Writes one 256-byte block of the red, green or blue l2ip table into profile slot
          /// profile_type using setSE1 and then setData; when check is set, it reads the block back
          /// with getSE1 and compares it. Returns true when the block was sent and either check is
          /// off or the read-back matched. Returns false with process_type set when a step fails
          /// for good. Up to three write passes run while ok_ck is false after a pass.
          /// </summary>
          public bool writeEachL2IPToSPIROM_ZEUS(int color, ushort offset, bool check, byte profile_type)
          {
               ushort addr;
               ushort address_pt1;
               ushort address_pt2;
               ushort address_pt3;

               // One block is 256 bytes, which holds 128 two-byte table entries, so offset counts
               // blocks of 128 entries.
               byte[] data = new byte[256];
               int data_size = 256;

               ushort work_data;

               // ok_ck becomes false only through a byte mismatch in the read-back compare. Each
               // byte test also requires ok_ck to be true, so once it is false the compare cannot
               // raise it again. The no-check branch sets it back to true.
               bool ok_ck = true;

               // Each profile slot has three base addresses, one per color, 0x20 apart, and the
               // slots are 0x60 apart. Slot 1 starts at 0x2830 and slot 6 at 0x2A10. A
               // profile_type of 0 or above 6 falls back to slot 1.
               switch (profile_type)
               {
                    case 1:
                         address_pt1 = 0x2830;
                         address_pt2 = 0x2850;
                         address_pt3 = 0x2870;
                         break;

                    case 2:
                         address_pt1 = 0x2890;
                         address_pt2 = 0x28B0;
                         address_pt3 = 0x28D0;
                         break;

                    case 3:
                         address_pt1 = 0x28F0;
                         address_pt2 = 0x2910;
                         address_pt3 = 0x2930;
                         break;

                    case 4:
                         address_pt1 = 0x2950;
                         address_pt2 = 0x2970;
                         address_pt3 = 0x2990;
                         break;

                    case 5:
                         address_pt1 = 0x29B0;
                         address_pt2 = 0x29D0;
                         address_pt3 = 0x29F0;
                         break;

                    case 6:
                         address_pt1 = 0x2A10;
                         address_pt2 = 0x2A30;
                         address_pt3 = 0x2A50;
                         break;

                    default:
                         address_pt1 = 0x2830;
                         address_pt2 = 0x2850;
                         address_pt3 = 0x2870;
                         break;
               }

               // Packs the block big-endian. The entry index is (offset * 0x100 + i) / 2, so each
               // even byte i and the odd byte after it share one entry, high byte first. Example:
               // with offset 2, bytes 0 and 1 take the high and low bytes of entry 256, and byte
               // 255 takes the low byte of entry 383. The table needs at least (offset + 1) * 128
               // entries or the index throws.
               for (int i = 0; i < data_size; i++)
               {
                    switch (color)
                    {
                         case 0:
                              work_data = this.l2ipRed[(offset * 0x100 + i) / 2];
                              break;
                         case 1:
                              work_data = this.l2ipGreen[(offset * 0x100 + i) / 2];
                              break;
                         case 2:
                              work_data = this.l2ipBlue[(offset * 0x100 + i) / 2];
                              break;
                         // A color other than 0, 1 or 2 produces a block of zeros.
                         default:
                              work_data = 0;
                              break;
                    }

                    if ((i % 2) == 0)
                         data[i] = (byte)((work_data & 0xff00) >> 8);
                    else
                         data[i] = (byte)(work_data & 0xff);
               }

               // The block address is the color's base plus offset, so the address steps by one
               // per 256-byte block. Example: profile 2, green, offset 3 gives 0x28B0 + 3 =
               // 0x28B3. An unknown color gives address 0.
               switch (color)
               {
                    case 0:
                         addr = (ushort)(address_pt1 + offset);
                         break;
                    case 1:
                         addr = (ushort)(address_pt2 + offset);
                         break;
                    case 2:
                         addr = (ushort)(address_pt3 + offset);
                         break;
                    default:
                         addr = 0;
                         break;
               }

               // Up to three write passes. A pass that leaves ok_ck true ends the loop early;
               // otherwise the address and data are sent again.
               for (int ite = 0; ite < 3; ite++)
               {

                    // rcv_status is reset once before the trials, not before each trial. A status
                    // still at -1 when it is read falls into the default case and maps to
                    // NOT_RESPONSE.
                    rcv_status = -1;
                    // Each trial sends the address and, if that is accepted, the data. TRIALNUM
                    // bounds the retries for GET_ERRORCODE and TIMEOUT. A reconnect after
                    // DISCONNECT or NOT_RESPONSE also uses up a trial.
                    for (int j = 0; j < TRIALNUM; j++)
                    {
                         // timeout_timer runs from before the command until the reply wait ends.
                         // The code checks Enabled before each Stop, because the timer may no
                         // longer be running by then.
                         timeout_timer.Start();
                         System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                         // If setSE1 returns false, the command was not sent. That maps to
                         // NOT_SETCOMMAND, which ends the call with TOP and no retry.
                         bool ok = setSE1(addr);
                         if (ok)
                         {
                              // Polls every SN_NUM milliseconds until rcv_flag reads false. The
                              // loop has no limit of its own, so it ends only when that flag is
                              // cleared.
                              while (true)
                              {
                                   System.Threading.Thread.Sleep(SN_NUM);
                                   if (!rcv_flag)
                                        break;
                              }
                              if (timeout_timer.Enabled)
                                   timeout_timer.Stop();

                              // A fixed 300 ms pause after the wait, before rcv_status is
                              // examined.
                              System.Threading.Thread.Sleep(300);

                              // Address-phase status codes: 0 maps to NULL and ends the call with
                              // CLOSE. 1 carries a returnCode that must be one of the accepted
                              // codes before the data is sent. 2 is a timeout, 3 is a disconnect,
                              // and any other value counts as no response.
                              switch (rcv_status)
                              {
                                   case 0:
                                        error_code = ErrorCode.NULL;
                                        break;
                                   case 1:
                                        // The address command accepts Normal_OK,
                                        // LONG_Receiving_ACK or LONG_Received_Over_ACK.
                                        if ((returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                                             || (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                             || (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0))
                                        {
                                             // The timer is restarted for the data phase, and the
                                             // WAIT_TIME_CMP pause is repeated before the bytes go
                                             // out.
                                             timeout_timer.Start();
                                             System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                                             // Sends all 256 packed bytes. Their reply is awaited
                                             // with the same rcv_flag poll and judged below.
                                             setData(data, data_size);

                                             while (true)
                                             {
                                                  System.Threading.Thread.Sleep(SN_NUM);
                                                  if (!rcv_flag)
                                                       break;
                                             }
                                             if (timeout_timer.Enabled)
                                                  timeout_timer.Stop();

                                             // The data-phase status is read straight after the
                                             // wait, without the 300 ms pause used in the address
                                             // phase.
                                             switch (rcv_status)
                                             {
                                                  case 0:
                                                       error_code = ErrorCode.NULL;
                                                       break;
                                                  case 1:
                                                       // Unlike the address phase, Normal_OK is not
                                                       // accepted here. Only LONG_Receiving_ACK or
                                                       // LONG_Received_Over_ACK counts as success for the
                                                       // data phase.
                                                       if ((returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                                            || (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0))
                                                       {
                                                            error_code = ErrorCode.SUCCESS;
                                                       }
                                                       else
                                                            error_code = ErrorCode.GET_ERRORCODE;
                                                       break;
                                                  case 2:
                                                       error_code = ErrorCode.TIMEOUT;
                                                       break;
                                                  case 3:
                                                       error_code = ErrorCode.DISCONNECT;
                                                       break;
                                                  default:
                                                       error_code = ErrorCode.NOT_RESPONSE;
                                                       break;
                                             }
                                        }
                                        else
                                             error_code = ErrorCode.GET_ERRORCODE;
                                        break;
                                   case 2:
                                        error_code = ErrorCode.TIMEOUT;
                                        break;
                                   case 3:
                                        error_code = ErrorCode.DISCONNECT;
                                        break;
                                   default:
                                        error_code = ErrorCode.NOT_RESPONSE;
                                        break;
                              }
                         }
                         else
                         {
                              if (timeout_timer.Enabled)
                                   timeout_timer.Stop();

                              error_code = ErrorCode.NOT_SETCOMMAND;
                         }

                         // SUCCESS sets j to TRIALNUM so the trial loop ends after this pass.
                         // GET_ERRORCODE and TIMEOUT only give up on the last trial, setting TOP
                         // and returning false; earlier trials just loop again.
                         if (error_code == ErrorCode.SUCCESS)
                         {
                              j = TRIALNUM;
                              process_type = ProcessType.DO;
                         }
                         else if (error_code == ErrorCode.GET_ERRORCODE)
                         {
                              if (j == (TRIALNUM - 1))
                              {
                                   process_type = ProcessType.TOP;
                                   return false;
                              }
                         }
                         else if (error_code == ErrorCode.TIMEOUT)
                         {
                              if (j == (TRIALNUM - 1))
                              {
                                   process_type = ProcessType.TOP;
                                   return false;
                              }
                         }
                         else if (error_code == ErrorCode.DISCONNECT)
                         {
                              // After a disconnect, initNetwork is called in compatible mode up to
                              // CONNECT_TRIALNUM times, with a WAIT_TIME pause after each call,
                              // stopping once okNetWork is true. If it never becomes true, the
                              // call returns false with RE_BOOT; otherwise the next trial resends.
                              for (int k = 0; k < this.CONNECT_TRIALNUM; k++)
                              {
                                   initNetwork(CmdProc.CommandMode.Compatible);
                                   System.Threading.Thread.Sleep(WAIT_TIME);
                                   if (this.okNetWork)
                                        break;
                              }
                              if (!this.okNetWork)
                              {
                                   process_type = ProcessType.RE_BOOT;
                                   return false;
                              }
                         }
                         else if(error_code == ErrorCode.NOT_RESPONSE)
                         {
                              // When there is no response, the network is shut down and the code
                              // waits WAIT_TIME before reconnecting, unlike the disconnect case.
                              shutDownNetwork();
                              System.Threading.Thread.Sleep(WAIT_TIME);
                              for (int k = 0; k < this.CONNECT_TRIALNUM; k++)
                              {
                                   initNetwork(CmdProc.CommandMode.Compatible);
                                   System.Threading.Thread.Sleep(WAIT_TIME);
                                   if (this.okNetWork)
                                        break;
                              }
                              if (!this.okNetWork)
                              {
                                   process_type = ProcessType.RE_BOOT;
                                   return false;
                              }
                         }
                         else if (error_code == ErrorCode.NULL)
                         {
                              // A NULL status from either phase ends the call at once with CLOSE.
                              // Any code not listed here does the same.
                              process_type = ProcessType.CLOSE;
                              return false;
                         }
                         else if (error_code == ErrorCode.NOT_SETCOMMAND)
                         {
                              // A command that could not be sent is not retried; the caller gets
                              // TOP and false.
                              process_type = ProcessType.TOP;
                              return false;
                         }
                         else
                         {
                              process_type = ProcessType.CLOSE;
                              return false;
                         }
                    }//finishcount

                    //check回路
                    if (check)
                    {
                         // Read-back check at the same address through getSE1. Here status 0 means
                         // data arrived in rcvData, whereas in the write phase 0 mapped to NULL.
                         rcv_status = -1;
                         for (int j = 0; j < TRIALNUM; j++)
                         {
                              timeout_timer.Start();
                              System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                              bool ok = getSE1(addr);
                              if (ok)
                              {
                                   while (true)
                                   {
                                        System.Threading.Thread.Sleep(SN_NUM);
                                        if (!rcv_flag)
                                             break;
                                   }
                                   if (timeout_timer.Enabled)
                                        timeout_timer.Stop();

                                   // The same 300 ms pause as in the address phase comes before
                                   // rcvData and rcvLength are used.
                                   System.Threading.Thread.Sleep(300);

                                   switch (rcv_status)
                                   {
                                        case 0:
                                             //getData
                                             byte[] dat_rcv = new byte[rcvLength];
                                             // Copies rcvLength bytes out of rcvData before the
                                             // compare.
                                             for (int k = 0; k < rcvLength; k++)
                                             {
                                                  dat_rcv[k] = rcvData[k];

                                             }

                                             // Only a 256-byte reply is compared byte for byte. A
                                             // reply of any other length leaves ok_ck as it was,
                                             // and the trial still counts as SUCCESS.
                                             if (rcvLength == 256)
                                             {
                                                  for (int k = 0; k < 256; k++)
                                                  {
                                                       // Example: if bytes 0 to 9 match and byte 10
                                                       // differs, ok_ck ends false even though every later
                                                       // byte matches.
                                                       if ((dat_rcv[k] == data[k]) && (ok_ck))
                                                            ok_ck = true;
                                                       else
                                                            ok_ck = false;
                                                  }
                                             }

                                             // The read itself counts as SUCCESS whatever the
                                             // compare found. The match result travels only in
                                             // ok_ck.
                                             error_code = ErrorCode.SUCCESS;
                                             break;
                                        case 1:
                                             error_code = ErrorCode.GET_ERRORCODE;
                                             break;
                                        case 2:
                                             error_code = ErrorCode.TIMEOUT;
                                             break;
                                        case 3:
                                             error_code = ErrorCode.DISCONNECT;
                                             break;
                                        default:
                                             error_code = ErrorCode.NOT_RESPONSE;
                                             break;
                                   }
                              }
                              else
                              {
                                   if (timeout_timer.Enabled)
                                        timeout_timer.Stop();

                                   error_code = ErrorCode.NOT_SETCOMMAND;
                              }

                              // In the check loop, GET_ERRORCODE and TIMEOUT just try again, with
                              // no exit on the last trial. After TRIALNUM such trials the loop
                              // ends, and ok_ck keeps the value it had.
                              if (error_code == ErrorCode.SUCCESS)
                              {
                                   j = TRIALNUM;
                                   process_type = ProcessType.DO;
                              }
                              else if (error_code == ErrorCode.GET_ERRORCODE)
                              {
                              }
                              else if (error_code == ErrorCode.TIMEOUT)
                              {
                              }
                              else if (error_code == ErrorCode.DISCONNECT)
                              {
                                   // Reconnect handling in the check loop is the same as in the
                                   // write loop: RE_BOOT and false if okNetWork never turns true.
                                   for (int k = 0; k < this.CONNECT_TRIALNUM; k++)
                                   {
                                        initNetwork(CmdProc.CommandMode.Compatible);
                                        System.Threading.Thread.Sleep(WAIT_TIME);
                                        if (this.okNetWork)
                                             break;
                                   }
                                   if (!this.okNetWork)
                                   {
                                        process_type = ProcessType.RE_BOOT;
                                        return false;
                                   }
                              }
                              else if (error_code == ErrorCode.NOT_RESPONSE)
                              {
                                   // As in the write loop, the network is shut down before
                                   // reconnecting when there is no response.
                                   shutDownNetwork();
                                   System.Threading.Thread.Sleep(WAIT_TIME);
                                   for (int k = 0; k < this.CONNECT_TRIALNUM; k++)
                                   {
                                        initNetwork(CmdProc.CommandMode.Compatible);
                                        System.Threading.Thread.Sleep(WAIT_TIME);
                                        if (this.okNetWork)
                                             break;
                                   }
                                   if (!this.okNetWork)
                                   {
                                        process_type = ProcessType.RE_BOOT;
                                        return false;
                                   }
                              }
                              else if (error_code == ErrorCode.NULL)
                              {
                                   // NULL and unlisted codes close the call here as well, even
                                   // though status 0 is handled as data above.
                                   process_type = ProcessType.CLOSE;
                                   return false;
                              }
                              else if (error_code == ErrorCode.NOT_SETCOMMAND)
                              {
                                   // A getSE1 call that returns false ends the call with TOP, with
                                   // no retry.
                                   process_type = ProcessType.TOP;
                                   return false;
                              }
                              else
                              {
                                   process_type = ProcessType.CLOSE;
                                   return false;
                              }
                         }//finish count

                    }//finish pt_ck
                    else
                    {
                         // Without check, the sent block is accepted as written, and the retry
                         // loop ends after the first pass.
                         ok_ck = true;
                    }


                    // Breaking here skips the remaining passes; otherwise the next pass resends
                    // the same packed data.
                    if (ok_ck)
                    {
                         break;
                    }
               }//finish retry

               // False here only when ok_ck was false after the last pass. Failures in the send
               // steps have already returned false with process_type set.
               return ok_ck;
          }

          /// <summary>
          /// Uses the same write, retry and read-back scheme as writeEachL2IPToSPIROM_ZEUS. The
          /// differences are 4096-byte blocks, setSE2 and getSE2, base addresses starting at
          /// 0x3740, and an address that moves 0x10 per block and is then shifted right by four
          /// bits.
          /// </summary>
          public bool writeEachL2IPToSPIROM_LEO3(int color, ushort offset, bool check, byte profile_type)
          {
               ushort addr;
               ushort address_pt1;
               ushort address_pt2;
               ushort address_pt3;

               // A block here is 4096 bytes, which is 2048 two-byte entries.
               byte[] data = new byte[4096];
               int data_size = 4096;

               ushort work_data;

               bool ok_ck = true;

               // Slot bases follow the same pattern of 0x20 per color and 0x60 per slot, running
               // from 0x3740 for slot 1 to 0x3960 for slot 6. A profile_type of 0 or above 6 uses
               // slot 1.
               switch (profile_type)
               {
                    case 1:
                         address_pt1 = 0x3740;
                         address_pt2 = 0x3760;
                         address_pt3 = 0x3780;
                         break;

                    case 2:
                         address_pt1 = 0x37A0;
                         address_pt2 = 0x37C0;
                         address_pt3 = 0x37E0;
                         break;

                    case 3:
                         address_pt1 = 0x3800;
                         address_pt2 = 0x3820;
                         address_pt3 = 0x3840;
                         break;

                    case 4:
                         address_pt1 = 0x3860;
                         address_pt2 = 0x3880;
                         address_pt3 = 0x38A0;
                         break;

                    case 5:
                         address_pt1 = 0x38C0;
                         address_pt2 = 0x38E0;
                         address_pt3 = 0x3900;
                         break;

                    case 6:
                         address_pt1 = 0x3920;
                         address_pt2 = 0x3940;
                         address_pt3 = 0x3960;
                         break;

                    default:
                         address_pt1 = 0x3740;
                         address_pt2 = 0x3760;
                         address_pt3 = 0x3780;
                         break;
               }

               // The entry index is (offset * 0x1000 + i) / 2, so offset 1 reads entries 2048 to
               // 4095, with the high byte at even i. The table needs (offset + 1) * 2048 entries.
               for (int i = 0; i < data_size; i++)
               {
                    switch (color)
                    {
                         case 0:
                              work_data = this.l2ipRed[(offset * 0x1000 + i) / 2];
                              break;
                         case 1:
                              work_data = this.l2ipGreen[(offset * 0x1000 + i) / 2];
                              break;
                         case 2:
                              work_data = this.l2ipBlue[(offset * 0x1000 + i) / 2];
                              break;
                         default:
                              work_data = 0;
                              break;
                    }

                    if ((i % 2) == 0)
                         data[i] = (byte)((work_data & 0xff00) >> 8);
                    else
                         data[i] = (byte)(work_data & 0xff);
               }

               // Each block moves the address by 0x10. An unknown color gives 0, which stays 0
               // after the shift.
               switch (color)
               {
                    case 0:
                         addr = (ushort)(address_pt1 + offset * 0x10);
                         break;
                    case 1:
                         addr = (ushort)(address_pt2 + offset * 0x10);
                         break;
                    case 2:
                         addr = (ushort)(address_pt3 + offset * 0x10);
                         break;
                    default:
                         addr = 0;
                         break;
               }
               // The right shift by four bits gives the value passed to setSE2 and getSE2.
               // Example: profile 1, red, offset 1 gives 0x3740 + 0x10 = 0x3750, which becomes
               // 0x375.
               addr >>= 4;

               for (int ite = 0; ite < 3; ite++)
               {

                    // As in the ZEUS form, the status is reset once per pass, not per trial, and a
                    // -1 left unchanged maps to NOT_RESPONSE.
                    rcv_status = -1;
                    for (int j = 0; j < TRIALNUM; j++)
                    {
                         timeout_timer.Start();
                         System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                         // If setSE2 returns false, the result is NOT_SETCOMMAND, which ends the
                         // call with TOP.
                         bool ok = setSE2(addr);
                         if (ok)
                         {
                              while (true)
                              {
                                   System.Threading.Thread.Sleep(SN_NUM);
                                   if (!rcv_flag)
                                        break;
                              }
                              if (timeout_timer.Enabled)
                                   timeout_timer.Stop();

                              System.Threading.Thread.Sleep(300);

                              switch (rcv_status)
                              {
                                   case 0:
                                        error_code = ErrorCode.NULL;
                                        break;
                                   case 1:
                                        if ((returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                                             || (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                             || (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0))
                                        {
                                             timeout_timer.Start();
                                             System.Threading.Thread.Sleep(WAIT_TIME_CMP);
                                             // Sends all 4096 packed bytes in one setData call.
                                             // The data reply is judged without the 300 ms pause.
                                             setData(data, data_size);

                                             while (true)
                                             {
                                                  System.Threading.Thread.Sleep(SN_NUM);
                                                  if (!rcv_flag)
                                                       break;
                                             }
                                             if (timeout_timer.Enabled)
                                                  timeout_timer.Stop();

                                             switch (rcv_status)
                                             {
                                                  case 0:
                                                       error_code = ErrorCode.NULL;
                                                       break;
                                                  case 1:
                                                       // As in the ZEUS form, only LONG_Receiving_ACK or
                                                       // LONG_Received_Over_ACK accepts the data.
                                                       if ((returnCode.CompareTo(CmdProc.ErrorParam.LONG_Receiving_ACK) == 0)
                                                            || (returnCode.CompareTo(CmdProc.ErrorParam.LONG_Received_Over_ACK) == 0))
                                                       {
                                                            error_code = ErrorCode.SUCCESS;
                                                       }
                                                       else
                                                            error_code = ErrorCode.GET_ERRORCODE;
                                                       break;
                                                  case 2:
                                                       error_code = ErrorCode.TIMEOUT;
                                                       break;
                                                  case 3:
                                                       error_code = ErrorCode.DISCONNECT;
                                                       break;
                                                  default:
                                                       error_code = ErrorCode.NOT_RESPONSE;
                                                       break;
                                             }
                                        }
                                        else
                                             error_code = ErrorCode.GET_ERRORCODE;
                                        break;
                                   case 2:
                                        error_code = ErrorCode.TIMEOUT;
                                        break;
                                   case 3:
                                        error_code = ErrorCode.DISCONNECT;
                                        break;
                                   default:
                                        error_code = ErrorCode.NOT_RESPONSE;
                                        break;
                              }
                         }
                         else
                         {
                              if (timeout_timer.Enabled)
                                   timeout_timer.Stop();

                              error_code = ErrorCode.NOT_SETCOMMAND;
                         }

                         // The outcome dispatch matches the ZEUS write: SUCCESS leaves the trial
                         // loop, and GET_ERRORCODE and TIMEOUT give up on the last trial with TOP.
                         if (error_code == ErrorCode.SUCCESS)
                         {
                              j = TRIALNUM;
                              process_type = ProcessType.DO;
                         }
                         else if (error_code == ErrorCode.GET_ERRORCODE)
                         {
                              if (j == (TRIALNUM - 1))
                              {
                                   process_type = ProcessType.TOP;
                                   return false;
                              }
                         }
                         else if (error_code == ErrorCode.TIMEOUT)
                         {
                              if (j == (TRIALNUM - 1))
                              {
                                   process_type = ProcessType.TOP;
                                   return false;
                              }
                         }
                         else if (error_code == ErrorCode.DISCONNECT)
                         {
                              // After a disconnect, the code reconnects up to CONNECT_TRIALNUM
                              // times and returns RE_BOOT if okNetWork stays false.
                              for (int k = 0; k < this.CONNECT_TRIALNUM; k++)
                              {
                                   initNetwork(CmdProc.CommandMode.Compatible);
                                   System.Threading.Thread.Sleep(WAIT_TIME);
                                   if (this.okNetWork)
                                        break;
                              }
                              if (!this.okNetWork)
                              {
                                   process_type = ProcessType.RE_BOOT;
                                   return false;
                              }
                         }
                         else if (error_code == ErrorCode.NOT_RESPONSE)
                         {
                              // When there is no response, the network is shut down first, then
                              // reconnected in the same way.
                              shutDownNetwork();
                              System.Threading.Thread.Sleep(WAIT_TIME);
                              for (int k = 0; k < this.CONNECT_TRIALNUM; k++)
                              {
                                   initNetwork(CmdProc.CommandMode.Compatible);
                                   System.Threading.Thread.Sleep(WAIT_TIME);
                                   if (this.okNetWork)
                                        break;
                              }
                              if (!this.okNetWork)
                              {
                                   process_type = ProcessType.RE_BOOT;
                                   return false;
                              }
                         }
                         else if (error_code == ErrorCode.NULL)
                         {
                              process_type = ProcessType.CLOSE;
                              return false;
                         }
                         else if (error_code == ErrorCode.NOT_SETCOMMAND)
                         {
                              process_type = ProcessType.TOP;
                              return false;
                         }
                         else
                         {
                              process_type = ProcessType.CLOSE;
                              return false;
                         }
                    }//finishcount

                    //check回路
                    if (check)
                    {
                         // Read-back through getSE2 at the shifted address. Status 0 means the
                         // block arrived in rcvData.
                         rcv_status = -1;
                         for (int j = 0; j < TRIALNUM; j++)
                         {
                              timeout_timer.Start();
                              System.Threading.Thread.Sleep(WAIT_TIME_CMP);

                              bool ok = getSE2(addr);
                              if (ok)
                              {
                                   while (true)
                                   {
                                        System.Threading.Thread.Sleep(SN_NUM);
                                        if (!rcv_flag)
                                             break;
                                   }
                                   if (timeout_timer.Enabled)
                                        timeout_timer.Stop();

                                   System.Threading.Thread.Sleep(300);

                                   switch (rcv_status)
                                   {
                                        case 0:
                                             //getData
                                             byte[] dat_rcv = new byte[rcvLength];
                                             for (int k = 0; k < rcvLength; k++)
                                             {
                                                  dat_rcv[k] = rcvData[k];

                                             }

                                             // The compare needs exactly 4096 bytes. Any other
                                             // reply length leaves ok_ck unchanged.
                                             if (rcvLength == 4096)
                                             {
                                                  for (int k = 0; k < 4096; k++)
                                                  {
                                                       if ((dat_rcv[k] == data[k]) && (ok_ck))
                                                            ok_ck = true;
                                                       else
                                                            ok_ck = false;
                                                  }
                                             }

                                             error_code = ErrorCode.SUCCESS;
                                             break;
                                        case 1:
                                             error_code = ErrorCode.GET_ERRORCODE;
                                             break;
                                        case 2:
                                             error_code = ErrorCode.TIMEOUT;
                                             break;
                                        case 3:
                                             error_code = ErrorCode.DISCONNECT;
                                             break;
                                        default:
                                             error_code = ErrorCode.NOT_RESPONSE;
                                             break;
                                   }
                              }
                              else
                              {
                                   if (timeout_timer.Enabled)
                                        timeout_timer.Stop();

                                   error_code = ErrorCode.NOT_SETCOMMAND;
                              }

                              // As in the ZEUS check, GET_ERRORCODE and TIMEOUT are retried
                              // silently until TRIALNUM trials have run.
                              if (error_code == ErrorCode.SUCCESS)
                              {
                                   j = TRIALNUM;
                                   process_type = ProcessType.DO;
                              }
                              else if (error_code == ErrorCode.GET_ERRORCODE)
                              {
                              }
                              else if (error_code == ErrorCode.TIMEOUT)
                              {
                              }
                              else if (error_code == ErrorCode.DISCONNECT)
                              {
                                   for (int k = 0; k < this.CONNECT_TRIALNUM; k++)
                                   {
                                        initNetwork(CmdProc.CommandMode.Compatible);
                                        System.Threading.Thread.Sleep(WAIT_TIME);
                                        if (this.okNetWork)
                                             break;
                                   }
                                   if (!this.okNetWork)
                                   {
                                        process_type = ProcessType.RE_BOOT;
                                        return false;
                                   }
                              }
                              else if (error_code == ErrorCode.NOT_RESPONSE)
                              {
                                   shutDownNetwork();
                                   System.Threading.Thread.Sleep(WAIT_TIME);
                                   for (int k = 0; k < this.CONNECT_TRIALNUM; k++)
                                   {
                                        initNetwork(CmdProc.CommandMode.Compatible);
                                        System.Threading.Thread.Sleep(WAIT_TIME);
                                        if (this.okNetWork)
                                             break;
                                   }
                                   if (!this.okNetWork)
                                   {
                                        process_type = ProcessType.RE_BOOT;
                                        return false;
                                   }
                              }
                              else if (error_code == ErrorCode.NULL)
                              {
                                   process_type = ProcessType.CLOSE;
                                   return false;
                              }
                              else if (error_code == ErrorCode.NOT_SETCOMMAND)
                              {
                                   process_type = ProcessType.TOP;
                                   return false;
                              }
                              else
                              {
                                   process_type = ProcessType.CLOSE;
                                   return false;
                              }
                         }//finish count

                    }//finish pt_ck
                    else
                    {
                         // Without check, the first pass is accepted.
                         ok_ck = true;
                    }


                    if (ok_ck)
                    {
                         break;
                    }
               }//finish retry

               // Returns ok_ck after at most three passes.
               return ok_ck;
          }

          /// <summary>
          /// Turns ambient light, screen size and viewing distance into four signed offsets,
          /// returned through out parameters, and returns the dark-to-bright ratio it used.
          /// offset_pt, offset_dl and offset_bl come from the distance-to-size value. offset_color,
          /// and a one-step raise of offset_dl, come from the light ratio. All four offsets are
          /// clamped before returning.
          /// </summary>
          public double calcEnvParam(out short offset_pt, out short offset_dl, out short offset_bl, out short offset_color)
          {
               double work_envratio;
               // A zero env_bright gives a ratio of 0, which skips the color step below.
               if (this.env_bright != 0.0)
                    work_envratio = (this.env_dark / this.env_bright);
               else
                    work_envratio = 0.0;

               double work_offset_pt;
               // The formula is 3 - 3 * (distance / size * 100 / 3.74). It is zero when distance /
               // size * 100 equals 3.74, and positive when that value is smaller. Example: a value
               // of 1.87 gives 3 - 1.5 = 1.5. A size or distance that is zero or negative gives 0.
               if (this.screen_size > 0.0 && this.viewing_distance > 0.0)
               {
                    //PT
                    work_offset_pt = 3.0 - 3.0 * (this.viewing_distance / this.screen_size * 100.0 / 3.74);
               }
               else
                    work_offset_pt = 0.0;

               // Results within ±0.25 give no tone offsets. Otherwise the value is divided by 0.6
               // and scaled by 1, -1 and -4. Example with 1.5: 2.5 rounds to 2 for pt and -2 for
               // dl, because Math.Round rounds halves to even, and bl gets -10, which is later
               // clamped to -7.
               if (Math.Abs(work_offset_pt) > 0.25)
               {
                    //PT
                    offset_pt = (short)Math.Round((work_offset_pt)/0.6*1.0, 0);
                    //DL
                    offset_dl = (short)Math.Round((work_offset_pt)/0.6 * -1.0, 0);
                    //BL
                    offset_bl = (short)Math.Round((work_offset_pt)/0.6 * -4.0, 0);
               }
               else
               {
                    offset_pt = 0;
                    offset_dl = 0;
                    offset_bl = 0;
               }


               // The color offset applies only when env_dark is at least 2 and the ratio is above
               // 0.005. In that case offset_dl also goes up by one, since subtracting -1.0 adds
               // one.
               if (this.env_dark >= 2.0)
               {
                    if (work_envratio > 0.005)
                    {
                         offset_dl = (short)(offset_dl - -1.0);

                         // Two quadratic pieces meet at 16 when the ratio is 0.015, and the second
                         // reaches 32 at 0.045; above that the value stays 32. Examples: 0.01
                         // gives 0.5² * 16 = 4, and 0.03 gives (-1.5)² * 16 / -9 + 32 = 28. The
                         // cast to short truncates toward zero.
                         if (work_envratio < 0.015)
                              offset_color = (short)(Math.Pow((100.0 * (work_envratio - 0.005)), 2.0) * 16.0);
                         else if (work_envratio < 0.045)
                              offset_color = (short)((((Math.Pow((100.0 * (work_envratio - 0.045)), 2.0) * 16.0) / -9.0) + 32.0));
                         else
                              offset_color = 32;
                    }
                    else
                    {
                         offset_color = 0;
                    }
               }
               else
               {
                    offset_color = 0;
               }

               // Clamps are applied after rounding: pt is held at 16 above, and set to -16 when
               // below MIN_PT. dl and bl are held to ±7, so the -10 from the earlier example
               // becomes -7. color becomes 50 above MAX_CL and -50 below MIN_CL.
               if (offset_pt > 16.0)
                    offset_pt = 16;
               if (offset_pt < MIN_PT)
                    offset_pt = -16;

               if (offset_dl > 7.0)
                    offset_dl = 7;
               if (offset_dl < -7.0)
                    offset_dl = -7;

               if (offset_bl > 7.0)
                    offset_bl = 7;
               if (offset_bl < -7.0)
                    offset_bl = -7;

               if (offset_color > MAX_CL)
                    offset_color = 50;
               if (offset_color < MIN_CL)
                    offset_color = -50;

               // Returns the ratio as computed, not clamped. Callers get the offsets only through
               // the out parameters.
               return work_envratio;
          }

          /// <summary>
          /// Writes the color-profile header into file_header at fixed offsets. Year, month and day
          /// take two bytes each at 0, 2 and 4, author starts at 6, model name at 36, profile name
          /// at 50, the versions at 80 and 82, and the filter type at 84. The array is filled in
          /// place and must already be long enough; Array.Copy throws when a range runs past the
          /// end of either array.
          /// </summary>
          public void changeHeaderToBytes(h_ColorProf h_cp, ref byte[] file_header)
          {
               Array.Copy(h_cp.year, 0, file_header, 0, 2);
               Array.Copy(h_cp.month, 0, file_header, 2, 2);
               Array.Copy(h_cp.day, 0, file_header, 4, 2);
               Array.Copy(h_cp.author, 0, file_header, 6, AUTHOR_LENGTH);
               Array.Copy(h_cp.model_name, 0, file_header, 36, NAME_LENGTH);
               Array.Copy(h_cp.profile_name, 0, file_header, 50, SN_NUM);
               Array.Copy(h_cp.major_ver, 0, file_header, 80, 2);
               Array.Copy(h_cp.minor_ver, 0, file_header, 82, 2);
               Array.Copy(h_cp.filter_type, 0, file_header, 84, 1);
          }

          /// <summary>
          /// Reads the same offsets back into h_cp's existing arrays. It also reads a 42-byte
          /// description from offset 85, which changeHeaderToBytes does not write, so file_header
          /// must reach at least 127 bytes.
          /// </summary>
          public void changeBytesToHeader(byte[] file_header, h_ColorProf h_cp)
          {
               Array.Copy(file_header, 0, h_cp.year, 0, 2);
               Array.Copy(file_header, 2, h_cp.month, 0, 2);
               Array.Copy(file_header, 4, h_cp.day, 0, 2);
               Array.Copy(file_header, 6, h_cp.author, 0, AUTHOR_LENGTH);
               Array.Copy(file_header, 36, h_cp.model_name, 0, NAME_LENGTH);
               Array.Copy(file_header, 50, h_cp.profile_name, 0, SN_NUM);
               Array.Copy(file_header, 80, h_cp.major_ver, 0, 2);
               Array.Copy(file_header, 82, h_cp.minor_ver, 0, 2);
               Array.Copy(file_header, 84, h_cp.filter_type, 0, 1);
               Array.Copy(file_header, 85, h_cp.description, 0, 42);
          }

          /// <summary>
          /// Calibration-log layout: the date occupies bytes 0 to 5, the model name starts at 6, an
          /// 8-byte serial number sits at 20, and m2_bank, p1_bank, gamma_step and color_level take
          /// one byte each at 28 to 31, for 32 bytes in all.
          /// </summary>
          public void changeHeaderToBytes(h_CalibLog h_cl, ref byte[] file_header)
          {
               Array.Copy(h_cl.year, 0, file_header, 0, 2);
               Array.Copy(h_cl.month, 0, file_header, 2, 2);
               Array.Copy(h_cl.day, 0, file_header, 4, 2);
               Array.Copy(h_cl.model_name, 0, file_header, 6, NAME_LENGTH);
               Array.Copy(h_cl.serial_num, 0, file_header, 20, 8);
               Array.Copy(h_cl.m2_bank, 0, file_header, 28, 1);
               Array.Copy(h_cl.p1_bank, 0, file_header, 29, 1);
               Array.Copy(h_cl.gamma_step, 0, file_header, 30, 1);
               Array.Copy(h_cl.color_level, 0, file_header, 31, 1);

          }

          /// <summary>
          /// Reads the 32-byte calibration-log layout back into h_cl. Each target array must
          /// already exist with room for its field.
          /// </summary>
          public void changeBytesToHeader(byte[] file_header, h_CalibLog h_cl)
          {
               Array.Copy(file_header, 0, h_cl.year, 0, 2);
               Array.Copy(file_header, 2, h_cl.month, 0, 2);
               Array.Copy(file_header, 4, h_cl.day, 0, 2);
               Array.Copy(file_header, 6, h_cl.model_name, 0, NAME_LENGTH);
               Array.Copy(file_header, 20, h_cl.serial_num, 0, 8);
               Array.Copy(file_header, 28, h_cl.m2_bank, 0, 1);
               Array.Copy(file_header, 29, h_cl.p1_bank, 0, 1);
               Array.Copy(file_header, 30, h_cl.gamma_step, 0, 1);
               Array.Copy(file_header, 31, h_cl.color_level, 0, 1);
          }

          /// <summary>
          /// The calibration-data header shares the log layout through offset 29, then stores a
          /// four-byte m2_bank_flag at 30 to 33, for 34 bytes in all.
          /// </summary>
          public void changeHeaderToBytes(h_CalibData h_cd, ref byte[] file_header)
          {
               Array.Copy(h_cd.year, 0, file_header, 0, 2);
               Array.Copy(h_cd.month, 0, file_header, 2, 2);
               Array.Copy(h_cd.day, 0, file_header, 4, 2);
               Array.Copy(h_cd.model_name, 0, file_header, 6, NAME_LENGTH);
               Array.Copy(h_cd.serial_num, 0, file_header, 20, 8);
               Array.Copy(h_cd.m2_bank, 0, file_header, 28, 1);
               Array.Copy(h_cd.p1_bank, 0, file_header, 29, 1);
               Array.Copy(h_cd.m2_bank_flag, 0, file_header, 30, 4);
          }

          /// <summary>
          /// Reverses the calibration-data writer offset by offset. A file_header shorter than 34
          /// bytes makes Array.Copy throw.
          /// </summary>
          public void changeBytesToHeader(byte[] file_header, h_CalibData h_cd)
          {
               Array.Copy(file_header, 0, h_cd.year, 0, 2);
               Array.Copy(file_header, 2, h_cd.month, 0, 2);
               Array.Copy(file_header, 4, h_cd.day, 0, 2);
               Array.Copy(file_header, 6, h_cd.model_name, 0, NAME_LENGTH);
               Array.Copy(file_header, 20, h_cd.serial_num, 0, 8);
               Array.Copy(file_header, 28, h_cd.m2_bank, 0, 1);
               Array.Copy(file_header, 29, h_cd.p1_bank, 0, 1);
               Array.Copy(file_header, 30, h_cd.m2_bank_flag, 0, 4);
          }

          /// <summary>
          /// Saves the given header together with the l2pro and l2ip tables for all three colors
          /// through FileIO.SaveColorProfileData, and returns its result unchanged.
          /// </summary>
          public bool saveColorProfile(string path, byte[] header)
          {
               bool ret = FileIO.SaveColorProfileData(path, header,
                                                       this.l2proRed,
                                                       this.l2proGreen,
                                                       this.l2proBlue,
                                                       this.l2ipRed,
                                                       this.l2ipGreen,
                                                       this.l2ipBlue);

               return ret;
          }

          /// <summary>
          /// The six table fields are passed by ref, so FileIO.OpenColorProfileData can replace
          /// them. The l2ip arrays it leaves behind are the ones the write methods pack and send.
          /// </summary>
          public bool openColorProfile(string path, ref byte[] header)
          {
               bool ret = FileIO.OpenColorProfileData(path, ref header,
                                                      ref this.l2proRed,
                                                      ref this.l2proGreen,
                                                      ref this.l2proBlue,
                                                      ref this.l2ipRed,
                                                      ref this.l2ipGreen,
                                                      ref this.l2ipBlue);

               return ret;
          }

          /// <summary>
          /// Chooses the picture-adjust file format from Program.mainCtrl.PJ_Type: X75 uses the MK5
          /// writer, ZH, ZM, ZL and ZP use the LEO3 writer, and any other type uses MK6.
          /// </summary>
          public bool savePictureData(string path)
          {
               bool ret;

               if (Program.mainCtrl.PJ_Type == ProjectorType.X75)
               {
                    ret = FileIO.SavePictureAdjustData_MK5(path, this.jpd_param);
               }
               else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH
                    || Program.mainCtrl.PJ_Type == ProjectorType.ZM
                    || Program.mainCtrl.PJ_Type == ProjectorType.ZL
                    || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
               {
                    //LEO3
                    ret = FileIO.SavePictureAdjustData_LEO3(path, this.jpd_param);
               }
               else
               {
                    ret = FileIO.SavePictureAdjustData_MK6(path, this.jpd_param);
               }
               return ret;
          }
          public bool openPictureData(string path)
          {
               // initJPDParam runs before every load, so the reader is handed the state that call
               // leaves in jpd_param.
               initJPDParam();

               bool ret;

               // Uses the same type-to-format mapping as savePictureData, so a file saved for a
               // projector type is read back with that type's reader.
               if (Program.mainCtrl.PJ_Type == ProjectorType.X75)
               {
                    ret = FileIO.OpenPictureAdjustData_MK5(path, ref this.jpd_param);
               }
               else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH
                    || Program.mainCtrl.PJ_Type == ProjectorType.ZM
                    || Program.mainCtrl.PJ_Type == ProjectorType.ZL
                    || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
               {
                    //LEO3
                    ret = FileIO.OpenPictureAdjustData_LEO3(path, ref this.jpd_param);
               }
               else
               {
                    ret = FileIO.OpenPictureAdjustData_MK6(path, ref this.jpd_param);
               }
               return ret;
          }

          public bool saveGammaData(string path, ref ushort[] red, ref ushort[] green, ref ushort[] blue)
          {
               bool ret = false;

               // Wraps the caller's three arrays in a FileIO.st_jgd_parame value and saves that.
               // The arrays are passed in by ref but are not reassigned here.
               FileIO.st_jgd_parame st_param;
               st_param.red = red;
               st_param.green = green;
               st_param.blue = blue;

               ret = FileIO.SaveGammaData(path, ref st_param);

               return ret;
          }

          public bool openGammaData(string path)
          {
               bool ret = false;

               // initJGDParam runs before the load. The data goes into this object's jgd_param,
               // not into caller arrays as saveGammaData uses.
               initJGDParam();
               ret = FileIO.OpenGammaData(path, ref this.jgd_param);

               return ret;
          }
     }
}
