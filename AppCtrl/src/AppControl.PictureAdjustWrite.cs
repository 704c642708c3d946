/*
 * Reads picture-adjustment values from the projector into adjParam, envCalcParam and
 * envOriginParam, and writes picture settings and colour profiles back to it. Every exchange
 * follows one pattern: start timeout_timer, send one command, poll until rcv_flag clears, turn
 * rcv_status into an ErrorCode, then retry, reconnect or give up by setting process_type. Reads
 * and setPM go over the CEDIA command mode. Profile writes through setZ50 switch to compatible
 * mode, call sendN_Comp, and switch back to CEDIA when the retries end. All methods share
 * rcv_status, rcvData, rcvLength, returnCode, error_code and process_type, so two exchanges
 * running together would overwrite each other's reply state, and callers read process_type
 * afterwards to learn the outcome.
 */
namespace AppCtrl {
  public partial class AppControl {

    /// <summary>
    /// Reads the dynamic iris value into adjParam.dynamicIris. The field is cleared first, so a
    /// read that never succeeds leaves null rather than an older value. Models outside the listed
    /// set get param0 without any exchange.
    /// </summary>
    public void getLensApertureStatus() {
      setToCEDIA();
      
      adjParam.dynamicIris = null;
      
      // The negated chain is true when PJ_Type is one of X700, X500, X750, X550, NX9, NX7 or NX5,
      // and ZP is let through as well. Only these types query the projector; every other type
      // takes the else branch.
      if(!(Program.mainCtrl.PJ_Type != ProjectorType.X700
      && Program.mainCtrl.PJ_Type != ProjectorType.X500
      && Program.mainCtrl.PJ_Type != ProjectorType.X750
      && Program.mainCtrl.PJ_Type != ProjectorType.X550
      && Program.mainCtrl.PJ_Type != ProjectorType.NX9
      && Program.mainCtrl.PJ_Type != ProjectorType.NX7
      && Program.mainCtrl.PJ_Type != ProjectorType.NX5)
      || Program.mainCtrl.PJ_Type == ProjectorType.ZP) {

        string prm_str;
        bool flag;

        if (adjParam.dynamicIris != null) {
          prm_str = System.Text.Encoding.ASCII.GetString(adjParam.dynamicIris);
        }
        else {
          prm_str = "";
        }

        // rcv_status is reset once before the retries, not per trial. A starting value of -1 falls
        // to the default case below and becomes NOT_RESPONSE.
        rcv_status = -1;
        // Up to TRIALNUM attempts. Success ends the loop, error replies and timeouts move on to
        // the next attempt, and the remaining cases break out with process_type set. If every
        // attempt ends in an error reply or timeout, the loop finishes without changing
        // process_type.
        for (int i = 0; i < TRIALNUM; i++) {
          // The timer runs while a request is outstanding and is stopped on both the sent and
          // not-sent paths below.
          timeout_timer.Start();
          System.Threading.Thread.Sleep(100);
          // getDI sends the request. A false result means nothing was sent, which maps to
          // NOT_SETCOMMAND and ends the method with TOP.
          flag = getDI();

          if (flag) {
            // Polls in SN_NUM-millisecond steps. The loop has no count limit and ends only once
            // rcv_flag is false, which this method never sets itself.
            while (true) {
              System.Threading.Thread.Sleep(SN_NUM);
              if (!rcv_flag) break;
            }

            // Checking Enabled first means Stop is called only on a timer that is still running.
            if (timeout_timer.Enabled) timeout_timer.Stop();

            // rcv_status 0 means reply data is waiting in rcvData. 1, 2 and 3 map to
            // GET_ERRORCODE, TIMEOUT and DISCONNECT, and any other value, including -1, maps to
            // NOT_RESPONSE.
            switch (rcv_status) {
              case 0:
                // Copies the first rcvLength entries of rcvData into a new array, narrowing each
                // one to a byte, so the stored value is separate from the receive buffer. A length
                // of 0 stores an empty array.
                byte[] rcv_param = new byte[rcvLength];
                for (int i2 = 0; i2 < rcvLength; i2++) {
                  rcv_param[i2] = (byte)rcvData[i2];
                }
                adjParam.dynamicIris = rcv_param;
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
          else {
            if (timeout_timer.Enabled) timeout_timer.Stop();
            error_code = ErrorCode.NOT_SETCOMMAND;
          }

          // Decides what follows from error_code. GET_ERRORCODE and TIMEOUT do nothing here, so
          // the next trial simply resends.
          if (error_code == ErrorCode.SUCCESS) {
            // Setting the counter to TRIALNUM makes this the last pass of the retry loop.
            i = TRIALNUM;
            process_type = ProcessType.DO;
          }
          else if (error_code == ErrorCode.GET_ERRORCODE) {
          }
          else if (error_code == ErrorCode.TIMEOUT) {
          }
          else if (error_code == ErrorCode.DISCONNECT) {
            // On DISCONNECT the link is rebuilt in CEDIA mode up to CONNECT_TRIALNUM times,
            // WAIT_TIME apart. Once okNetWork is true, the same read is retried in the next trial.
            for (int j = 0; j < CONNECT_TRIALNUM; j++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            }
            // If no reconnect succeeded, process_type becomes RE_BOOT and the retry loop stops.
            if (!okNetWork) {
              process_type = ProcessType.RE_BOOT;
              break;
            }
          }
          else if (error_code == ErrorCode.NOT_RESPONSE) {
            // When there is no response, the network is shut down first so the reconnect starts
            // from a closed link.
            shutDownNetwork();
            System.Threading.Thread.Sleep(WAIT_TIME);

            for (int j = 0; j < CONNECT_TRIALNUM; j++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            }
            if (!okNetWork) {
              process_type = ProcessType.RE_BOOT;
              break;
            }
          }

          else if (error_code == ErrorCode.NULL) {
            process_type = ProcessType.CLOSE;
            break;
          }
          else if (error_code == ErrorCode.NOT_SETCOMMAND) {
            // A command that could not be sent is not retried; TOP tells the caller where to go
            // next.
            process_type = ProcessType.TOP;
            break;
          }
          else {
            // Any other error_code ends the retries with CLOSE.
            process_type = ProcessType.CLOSE;
            break;
          }

        }
      }
      
      else {
        // Other models skip the query and store param0 as the iris value. process_type is left as
        // it was.
        adjParam.dynamicIris = param0; 
      }
    }

    /// <summary>
    /// Reads three OSD values with getPM(0), getPM(1) and getPM(2) into pictureMode, colorProfile
    /// and colorTemp, in that order. It then reads gamma with getPM(3), unless the picture mode
    /// just read matches param0B, param18 or param19. A successful gamma read also sets st2084_flag
    /// and hdrAuto_flag on mainCtrl.
    /// </summary>
    public void getIEportOSDParam() {
      bool flag;
      // i1 is declared outside the loop because it also serves as the gamma request index after
      // the loop. A loop that completes leaves it at 3.
      byte i1 = 0;
      for (; i1 < 3; i1++) {
        // Reset for each item, but not between trials of the same item.
        rcv_status = -1;
        /* retry getting loop */
        for (int trial = 0; trial < TRIALNUM; trial++) {
          timeout_timer.Start();
          System.Threading.Thread.Sleep(100);
          flag = getPM(i1);

          if (flag) {
            while (true) {
              System.Threading.Thread.Sleep(SN_NUM);
              if (!rcv_flag) break;
            }

            if (timeout_timer.Enabled) timeout_timer.Stop();

            switch (rcv_status) {
              case 0:
                byte[] rcv_param = new byte[rcvLength];
                for (int i2 = 0; i2 < rcvLength; i2++) {
                  rcv_param[i2] = (byte)rcvData[i2];
                }
                // The item index picks the field to fill. A field whose trials all end in error
                // replies or timeouts keeps its previous value, because nothing clears these
                // fields first.
                switch (i1) {
                  case 0:
                    adjParam.pictureMode = rcv_param;
                    break;
                  case 1:
                    adjParam.colorProfile = rcv_param;
                    break;
                  case 2:
                    adjParam.colorTemp = rcv_param;
                    break;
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
          else {
            if (timeout_timer.Enabled) timeout_timer.Stop();
            error_code = ErrorCode.NOT_SETCOMMAND;
          }
          /* communication error */
          if (error_code == ErrorCode.SUCCESS) {
            // Ends the retries for this item only; the outer loop goes on to the next index.
            trial = TRIALNUM;
            process_type = ProcessType.DO;
          }
          else if (error_code == ErrorCode.GET_ERRORCODE) {
          }
          else if (error_code == ErrorCode.TIMEOUT) {
          }
          
          else if (error_code == ErrorCode.DISCONNECT) {
            for (int i = 0; i < CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            } 
            if (!okNetWork) {
              process_type = ProcessType.RE_BOOT;
              // A failed reconnect returns from the whole method, so later items and the gamma
              // read are skipped.
              return;
            }
          }
          else if (error_code == ErrorCode.NOT_RESPONSE) {
            shutDownNetwork();
            System.Threading.Thread.Sleep(WAIT_TIME);

            for (int i = 0; i < CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            }
            if (!okNetWork) { 
              process_type = ProcessType.RE_BOOT;
              return;
            }
          }

          else if (error_code == ErrorCode.NULL) {
            process_type = ProcessType.CLOSE;
            return;
          }
          else if (error_code == ErrorCode.NOT_SETCOMMAND) {
            process_type = ProcessType.TOP;
            // Returning here also abandons the remaining OSD items and the gamma read.
            return;
          }
          else {
            process_type = ProcessType.CLOSE;
            return;
          }

        }
      }
      
      bool flg_1;
    // flg_1 starts true and is cleared only for the three picture modes whose gamma is not read.
    flg_1 = true;
      
      string prm;
      // A null pictureMode, which a failed first read leaves behind, is compared as an empty
      // string so the checks below do not throw.
      if (adjParam.pictureMode != null) {
        prm = System.Text.Encoding.ASCII.GetString(adjParam.pictureMode);
      }
      else {
        prm = "";
      }
      
      // Each candidate array is decoded as ASCII in the same way as pictureMode, so the match is
      // an exact text comparison that includes length.
      if (prm == System.Text.Encoding.ASCII.GetString(param0B) ||
          prm == System.Text.Encoding.ASCII.GetString(param18) ||
          prm == System.Text.Encoding.ASCII.GetString(param19)) {
        flg_1 = false;
      }
      else {
        // getPM(3) is the gamma request used below.
        i1 = 3;
      }
      
      if (flg_1) {
      /* GET GAMMA VALUE  */
        rcv_status = -1;
        // One retry loop for the gamma value alone, with the same error handling as the OSD items.
        for (int trial = 0; trial < TRIALNUM; trial++) {
          timeout_timer.Start();
          System.Threading.Thread.Sleep(100);
          flag = getPM(i1);
          
          if (flag) {
            while (true) {
              System.Threading.Thread.Sleep(SN_NUM);
              if (!rcv_flag) break;
            }

            if (timeout_timer.Enabled) timeout_timer.Stop();

            switch (rcv_status) {
              case 0:
                byte[] rcv_param = new byte[rcvLength];
                for (int i2 = 0; i2 < rcvLength; i2++) {
                  rcv_param[i2] = (byte)rcvData[i2];
                }
                
                // The reply is stored before the HDR flags are derived from its first two bytes.
                adjParam.gamma = rcv_param;
                // The first two bytes of the gamma reply select the HDR flags, so the reply must
                // be at least two bytes long. A match on the first pair sets st2084_flag and
                // clears hdrAuto_flag. A match on the second pair sets hdrAuto_flag and clears
                // st2084_flag.
                if(adjParam.gamma[0] == 0x30 && adjParam.gamma[1] == 0x43) {
                  Program.mainCtrl.st2084_flag = true;
                  Program.mainCtrl.hdrAuto_flag = false;
                }
                else if(adjParam.gamma[0] == 0x31 && adjParam.gamma[1] == 0x35) {
                  Program.mainCtrl.hdrAuto_flag = true;
                  Program.mainCtrl.st2084_flag = false;
                }
                else {
                  // Any other gamma clears both flags. After a successful read the two flags are
                  // never both true.
                  Program.mainCtrl.st2084_flag = false;
                  Program.mainCtrl.hdrAuto_flag = false;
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
          else {
            if (timeout_timer.Enabled) timeout_timer.Stop();
            error_code = ErrorCode.NOT_SETCOMMAND;
          }
          /* communication error */
          if (error_code == ErrorCode.SUCCESS) {
            trial = TRIALNUM;
            process_type = ProcessType.DO;
          }
          else if (error_code == ErrorCode.GET_ERRORCODE) {
          }
          else if (error_code == ErrorCode.TIMEOUT) {
          }
          
          else if (error_code == ErrorCode.DISCONNECT) {
            for (int i = 0; i < CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            } 
            if (!okNetWork) {
              process_type = ProcessType.RE_BOOT;
              // A failed reconnect leaves gamma and the HDR flags as they were before this call.
              return;
            }
          }
          else if (error_code == ErrorCode.NOT_RESPONSE) {
            shutDownNetwork();
            System.Threading.Thread.Sleep(WAIT_TIME);

            for (int i = 0; i < CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            }
            if (!okNetWork) { 
              process_type = ProcessType.RE_BOOT;
              return;
            }
          }

          else if (error_code == ErrorCode.NULL) {
            process_type = ProcessType.CLOSE;
            return;
          }
          else if (error_code == ErrorCode.NOT_SETCOMMAND) {
            process_type = ProcessType.TOP;
            return;
          }
          else {
            process_type = ProcessType.CLOSE;
            return;
          }

        }
      }
    }


    /// <summary>
    /// Reads five environment values with getPM4(0) to getPM4(4): picture mode, picture tone, dark
    /// level, bright level and colour. sw selects the destination: true fills envCalcParam and
    /// false fills envOriginParam. Nothing here compares the two sets.
    /// </summary>
    public void getEnvParam(bool sw) {
      bool flag;
      // Items are read in order. Any error that ends with return abandons the remaining items and
      // leaves their fields unchanged.
      for (byte i1 = 0x0; i1 < 5; i1++) {
        // Reset per item, so one item's final status does not carry over into the next.
        rcv_status = -1;
        /* retry getting loop */
        for (int trial = 0; trial < TRIALNUM; trial++) {
          timeout_timer.Start();
          System.Threading.Thread.Sleep(100);
          flag = getPM4(i1);

          if (flag) {
            while (true) {
              System.Threading.Thread.Sleep(SN_NUM);
              if (!rcv_flag) break;
            }

            if (timeout_timer.Enabled) timeout_timer.Stop();

            switch (rcv_status) {
              case 0:
                byte[] rcv_param = new byte[rcvLength];
                for (int i2 = 0; i2 < rcvLength; i2++) {
                  rcv_param[i2] = (byte)rcvData[i2];
                }
                switch (i1) {
                  case 0x0:
                    // sw is tested for each item, and each case writes exactly one of the two
                    // parameter sets.
                    if (sw) {
                      envCalcParam.pictureMode = rcv_param;
                    }
                    else {
                      envOriginParam.pictureMode = rcv_param;
                    }
                    break;
                  case 0x1:
                    if (sw) {
                      envCalcParam.pictureTone = rcv_param;
                    }
                    else {
                      envOriginParam.pictureTone = rcv_param;
                    }
                    break;
                  case 0x2:
                    if (sw) {
                      envCalcParam.darkLevel = rcv_param;
                    }
                    else {
                      envOriginParam.darkLevel = rcv_param;
                    }
                    break;
                  case 0x3:
                    if (sw) {
                      envCalcParam.brightLevel = rcv_param;
                    }
                    else {
                      envOriginParam.brightLevel = rcv_param;
                    }
                    break;
                  case 0x4:
                    if (sw) {
                      envCalcParam.color = rcv_param;
                    }
                    else {
                      envOriginParam.color = rcv_param;
                    }
                    break;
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
          else {
            if (timeout_timer.Enabled) timeout_timer.Stop();
            error_code = ErrorCode.NOT_SETCOMMAND;
          }
          /* communication error */
          if (error_code == ErrorCode.SUCCESS) {
            // Moves on to the next item once this one has been read.
            trial = TRIALNUM;
            process_type = ProcessType.DO;
          }
          else if (error_code == ErrorCode.GET_ERRORCODE) {
          }
          else if (error_code == ErrorCode.TIMEOUT) {
          }
          else if (error_code == ErrorCode.DISCONNECT) {
            // Reconnects in CEDIA mode, the mode getPM4 is sent in.
            for (int i = 0; i<CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            } 
            if (!okNetWork) {
              process_type = ProcessType.RE_BOOT;
              return;
            }
          }
          else if (error_code == ErrorCode.NOT_RESPONSE) {
            shutDownNetwork();
            System.Threading.Thread.Sleep(WAIT_TIME);

            for (int i = 0; i<CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            }
            if (!okNetWork) { 
              process_type = ProcessType.RE_BOOT;
              return;
            }
          }

          else if (error_code == ErrorCode.NULL) {
            process_type = ProcessType.CLOSE;
            return;
          }
          else if (error_code == ErrorCode.NOT_SETCOMMAND) {
            process_type = ProcessType.TOP;
            return;
          }
          else {
            process_type = ProcessType.CLOSE;
            return;
          }

        }
      }
    }

    /// <summary>
    /// Applies a film or cinema profile by sending setZ50 with a code derived from profile_type.
    /// 0x01 to 0x06 map to 0x0E, 0x0F, 0x10, 0x11, 0x12 and 0x22, and any other value falls back to
    /// 0x0E, the same as 0x01. For example, profile_type 0x04 sends 0x11.
    /// </summary>
    public void setIEportFilterType(byte profile_type) {
      /* set profile command */
      byte i2;
      switch (profile_type) {
        case 0x01: //DEFAULT PROFILE
          i2 = 0x0E;
          break;
        case 0x02: //POPULAR FILM PROFILE
          i2 = 0x0F;
          break;
        case 0x03: //FILNOIR PROFILE
          i2 = 0x10;
          break;
        case 0x04: //CLASSIC FILM PROFILE
          i2 = 0x11;
          break;
        case 0x05: //CINEMA WIDE PROFILE
          i2 = 0x12;
          break;
        case 0x06: //CINEMA SOURCE PROFILE
          i2 = 0x22;
          break;
        default:
          i2 = 0x0E;
          break;
      }
      // The profile command is only sent in compatible mode. If switching leaves process_type
      // other than DO, nothing is sent.
      setToCompatible();
      if(process_type != ProcessType.DO) return;
      // sendN_Comp runs once before the retry loop, not once per trial.
      Program.mainCtrl.sendN_Comp();
      rcv_status = -1;
      for (int trial = 0; trial < TRIALNUM; trial++) {
        timeout_timer.Start();
        // Each compatible-mode send waits WAIT_TIME_CMP first, instead of the 100 ms used before
        // CEDIA requests.
        System.Threading.Thread.Sleep(WAIT_TIME_CMP);
        bool flag = setZ50(i2);
        if (flag) {
          while (true) {
            System.Threading.Thread.Sleep(SN_NUM);
            if (!rcv_flag) break;
          }
          
          if (timeout_timer.Enabled) timeout_timer.Stop();

          // A set command expects an acknowledgement with status 1. A data reply with status 0
          // maps to NULL, which ends the method with CLOSE.
          switch (rcv_status) {
            case 0:
              error_code = ErrorCode.NULL;
              break;
            case 1:
              // An acknowledgement counts as success only when returnCode is Normal_OK. Any other
              // return code is retried as an error reply.
              if (returnCode == Network_Library.CmdProc.ErrorParam.Normal_OK) {
                error_code = ErrorCode.SUCCESS;
              }
              else {
                error_code = ErrorCode.GET_ERRORCODE;
              }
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
        else {
          if (timeout_timer.Enabled) timeout_timer.Stop();
          error_code = ErrorCode.NOT_SETCOMMAND;
        }
        /* communication error */
        if (error_code == ErrorCode.SUCCESS) {
          trial = TRIALNUM;
          process_type = ProcessType.DO;
        }
        else if (error_code == ErrorCode.GET_ERRORCODE) {
        }
        else if (error_code == ErrorCode.TIMEOUT) {
        }
        else if (error_code == ErrorCode.DISCONNECT) {
          for (int i = 0; i<CONNECT_TRIALNUM; i++) {
            // Reconnects in compatible mode, the mode setZ50 is sent in.
            initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
            System.Threading.Thread.Sleep(WAIT_TIME);
            if (okNetWork) break;
          } 
          if (!okNetWork) {
            process_type = ProcessType.RE_BOOT;
            // Returning here skips the setToCEDIA call at the end, so the link stays in compatible
            // mode.
            return;
          }
        }
        else if (error_code == ErrorCode.NOT_RESPONSE) {
          shutDownNetwork();
          System.Threading.Thread.Sleep(WAIT_TIME);

          for (int i = 0; i<CONNECT_TRIALNUM; i++) {
            initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
            System.Threading.Thread.Sleep(WAIT_TIME);
            if (okNetWork) break;
          }
          if (!okNetWork) { 
            process_type = ProcessType.RE_BOOT;
            return;
          }
        }

        else if (error_code == ErrorCode.NULL) {
          process_type = ProcessType.CLOSE;
          return;
        }
        else if (error_code == ErrorCode.NOT_SETCOMMAND) {
          process_type = ProcessType.TOP;
          // Returning here also leaves the connection in compatible mode.
          return;
        }
        else {
          process_type = ProcessType.CLOSE;
          return;
        }

      }
      
      // Switches back to CEDIA after the loop. This happens on success and also after every trial
      // ended in an error reply or timeout.
      setToCEDIA();
      if(process_type != ProcessType.DO) return;
    }

    /// <summary>
    /// Writes a picture adjustment. For any param other than 0x07, setPM(param) is sent in CEDIA
    /// mode with the usual retries. For 0x07, the method instead translates the colour profile
    /// stored in Program.mainCtrl.adjParam.colorProfile into a setZ50 code and sends it in
    /// compatible mode.
    /// </summary>
    public void setPctAdjParam(byte param) {
      // CEDIA mode is forced before both paths. The 0x07 path then switches to compatible mode
      // itself.
      setToCEDIA();
      rcv_status = -1;
      if (param != 0x07) {
        for (int trial = 0; trial < TRIALNUM; trial++) {
          timeout_timer.Start();
          System.Threading.Thread.Sleep(100);
          bool flag = setPM(param);
          if (flag) {
            while (true) {
              System.Threading.Thread.Sleep(SN_NUM);
              if (!rcv_flag) break;
            }
            

            if (timeout_timer.Enabled) timeout_timer.Stop();

            switch (rcv_status) {
              case 0:
                // A data reply to a set command counts as NULL and ends with CLOSE.
                error_code = ErrorCode.NULL;
                break;
              case 1:
                if (returnCode == Network_Library.CmdProc.ErrorParam.Normal_OK) {
                  error_code = ErrorCode.SUCCESS;
                }
                else {
                  error_code = ErrorCode.GET_ERRORCODE;
                }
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
          else {
            if (timeout_timer.Enabled) timeout_timer.Stop();
            error_code = ErrorCode.NOT_SETCOMMAND;
          }
          /* communication error */
          if (error_code == ErrorCode.SUCCESS) {
            trial = TRIALNUM;
            process_type = ProcessType.DO;
          }
          else if (error_code == ErrorCode.GET_ERRORCODE) {
          }
          else if (error_code == ErrorCode.TIMEOUT) {
          }
          else if (error_code == ErrorCode.DISCONNECT) {
            for (int i = 0;i < CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            } 
            if (!okNetWork) {
              process_type = ProcessType.RE_BOOT;
              // break ends the retry loop, and nothing follows this branch, so the method returns
              // with RE_BOOT.
              break;
            }
          }
          else if (error_code == ErrorCode.NOT_RESPONSE) {
            shutDownNetwork();
            System.Threading.Thread.Sleep(WAIT_TIME);

            for (int i = 0; i < CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            }
            if (!okNetWork) { 
              process_type = ProcessType.RE_BOOT;
              break;
            }
          }

          else if (error_code == ErrorCode.NULL) {
            process_type = ProcessType.CLOSE;
            break;
          }
          else if (error_code == ErrorCode.NOT_SETCOMMAND) {
            process_type = ProcessType.TOP;
            break;
          }
          else {
            process_type = ProcessType.CLOSE;
            break;
          }

        }
      }
      else {
        byte prm;
        string col_str;
        // colorProfile holds the raw reply bytes stored by getIEportOSDParam and is decoded as
        // ASCII here. A null value becomes empty text, which matches no case and falls to the
        // default.
        if (Program.mainCtrl.adjParam.colorProfile != null) {
          col_str = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.colorProfile);
        }
        else {
          col_str = "";
        }

        // True for X750, X550, ZEUS_Z1, NX9, NX7 and NX5, or whenever b_leo3_flag is set. These
        // models read the profile text as a two-digit hexadecimal code; all other models use the
        // remapped table in the else branch.
        if (!(Program.mainCtrl.PJ_Type != ProjectorType.X750
          && Program.mainCtrl.PJ_Type != ProjectorType.X550 
          && Program.mainCtrl.PJ_Type != ProjectorType.ZEUS_Z1
          && Program.mainCtrl.PJ_Type != ProjectorType.NX9
          && Program.mainCtrl.PJ_Type != ProjectorType.NX7
          && Program.mainCtrl.PJ_Type != ProjectorType.NX5)
          || b_leo3_flag) {
          // Two-character hex text maps to the same number, so "14" sends 0x14. The "0A" case
          // takes SN_NUM instead of a literal. Text without a case, such as "17" to "1D" or "23",
          // falls back to 0x0E.
          switch (col_str) {
            case "00":
              prm = 0x00;
              break;
            case "01":
              prm = 0x01;
              break;
            case "02":
              prm = 0x02;
              break;
            case "03":
              prm = 0x03;
              break;
            case "04":
              prm = 0x04;
              break;
            case "05":
              prm = 0x05;
              break;
            case "06":
              prm = 0x06;
              break;
            case "07":
              prm = 0x07;
              break;
            case "08":
              prm = 0x08;
              break;
            case "09":
              prm = 0x09;
              break;
            case "0A":
              prm = SN_NUM;
              break;
            case "0B":
              prm = 0x0B;
              break;
            case "0C":
              prm = 0x0C;
              break;
            case "0D":
              prm = 0x0D;
              break;
            case "0E":
              prm = 0x0E;
              break;
            case "0F":
              prm = 0x0F;
              break;
            case "10":
              prm = 0x10;
              break;
            case "11":
              prm = 0x11;
              break;
            case "12":
              prm = 0x12;
              break;
            case "13":
              prm = 0x13;
              break;
            case "14":
              prm = 0x14;
              break;
            case "15":
              prm = 0x15;
              break;
            case "16":
              prm = 0x16;
              break;
            case "1E":
              prm = 0x1E;
              break;
            case "1F":
              prm = 0x1F;
              break;
            case "20":
              prm = 0x20;
              break;
            case "21":
              prm = 0x21;
              break;
            case "22":
              prm = 0x22;
              break;
            case "24":
              prm = 0x24;
              break;
            case "25":
              prm = 0x25;
              break;
            default:
              prm = 0x0E;
              break;
          }
        }
        else { 
          // These models reorder the codes. For example, "03" sends 0x05, "04" sends 0x03 and "00"
          // sends 0x0E. Text after "12" has no case and falls back to 0x0E.
          switch (col_str) {
            case "00": // 　DEFAULT
              prm = 0x0E;
              break;
            case "01": // NATURAL
              prm = 0x01;
              break;
            case "02": // HIGH
              prm = 0x02; 
              break;
            case "03": // THEATRICAL
              prm = 0x05;
              break;
            case "04": // REFERENCE
              prm = 0x03;
              break;
            case "05": // BT.2020
              prm = 0x04;
              break;
            case "06": // BT.709
              prm = 0x06;
              break;
            case "07": // DCI
              prm = 0x07;
              break;         
            case "08": // DCI D65
              prm = 0x09;
              break;        
            case "09": // DCI D93
              prm = SN_NUM;
              break;       
                
            case "0A": // POPULAR FILM
              prm = 0x08;
              break;        
            case "0B": // FILNOIR
              prm = 0x0B;
              break;       
            case "0C": // CLASSIC FILM
              prm = 0x0C;
              break;      
            case "0D": // CINEMA REFERENCE
              prm = 0x0D;
              break;
            case "0E": // CINEMA SCOPE
              prm = 0x10;
              break;
            case "0F": // POPULAR FILM LIGHT ON
              prm = 0x11;
              break;
            case "10": // FILNOIR LIGHT ON
              prm = 0x12;
              break;
            case "11": // CLASSIC FILM LIGHT ON
              prm = 0x13;
              break;
            case "12": // CINEMA REFERENCE LIGHT ON
              prm = 0x14;
              break;
            default:
              prm = 0x0E;
              break;
          }
        }
        
        // Entering compatible mode and calling sendN_Comp must come before setZ50. When the mode
        // switch does not leave DO, the method returns still in CEDIA mode.
        setToCompatible();
        if(process_type != ProcessType.DO) return;
        Program.mainCtrl.sendN_Comp(); 
        // Reset once for the compatible-mode exchange, not between its trials.
        rcv_status = -1;
        for (int trial = 0; trial < TRIALNUM; trial++) {
          timeout_timer.Start();
          System.Threading.Thread.Sleep(WAIT_TIME_CMP);
          bool flag = setZ50(prm);
          if (flag) {
            while (true) {
              System.Threading.Thread.Sleep(SN_NUM);
              if (!rcv_flag) break;
            }

            if (timeout_timer.Enabled) timeout_timer.Stop();

            switch (rcv_status) {
              case 0:
                error_code = ErrorCode.NULL;
                break;
              case 1:
                // Status 1 is an acknowledgement; only a Normal_OK return code stops the retries.
                if (returnCode == Network_Library.CmdProc.ErrorParam.Normal_OK) {
                  error_code = ErrorCode.SUCCESS;
                }
                else {
                  error_code = ErrorCode.GET_ERRORCODE;
                }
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
          else {
            if (timeout_timer.Enabled) timeout_timer.Stop();
            error_code = ErrorCode.NOT_SETCOMMAND;
          }
          /* communication error */
          if (error_code == ErrorCode.SUCCESS) {
            trial = TRIALNUM;
            process_type = ProcessType.DO;
          }
          else if (error_code == ErrorCode.GET_ERRORCODE) {
          }
          else if (error_code == ErrorCode.TIMEOUT) {
          }
          else if (error_code == ErrorCode.DISCONNECT) {
            for (int i = 0; i < CONNECT_TRIALNUM; i++) {
              // Reconnects in compatible mode, because setZ50 is resent in that mode.
              initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            }
            if (!okNetWork) {
              process_type = ProcessType.RE_BOOT;
              // Returning here skips the setToCEDIA call at the end, so the link stays in
              // compatible mode.
              return;
            }
          }
          else if (error_code == ErrorCode.NOT_RESPONSE) {
            shutDownNetwork();
            System.Threading.Thread.Sleep(WAIT_TIME);

            for (int i = 0; i < CONNECT_TRIALNUM; i++) {
              initNetwork(Network_Library.CmdProc.CommandMode.Compatible);
              System.Threading.Thread.Sleep(WAIT_TIME);
              if (okNetWork) break;
            }
            if (!okNetWork) { 
              process_type = ProcessType.RE_BOOT;
              return;
            }
          }

          else if (error_code == ErrorCode.NULL) {
            process_type = ProcessType.CLOSE;
            return;
          }
          else if (error_code == ErrorCode.NOT_SETCOMMAND) {
            process_type = ProcessType.TOP;
            return;
          }
          else {
            process_type = ProcessType.CLOSE;
            return;
          }

        }
        
        // Restores CEDIA mode once the profile has been applied or the retries have run out on
        // error replies or timeouts.
        setToCEDIA();
        
        if(process_type != ProcessType.DO) return;
      }
    }
  }
}
