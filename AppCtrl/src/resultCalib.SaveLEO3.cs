/*
 * Saves calibration results for this form by backing up initial data once per slot, then writing
 * color and gamma data to the projector's SPI ROM, and finally closing the form. Each step bumps
 * cntStep and calls showMessage through Invoke so the form can show progress. Skipped backup and
 * gamma stages add their whole step count at once. ROM writes are made while holding syncObject.
 */
namespace AppCtrl
{
    public partial class resultCalib : System.Windows.Forms.Form
    {
        private void doSave_LEO3()
        {
            bool okEachP1Write;
            resultCalib.delegateFormClose close = new resultCalib.delegateFormClose(this.formClose);
            resultCalib.delegateShowMessage showMessage = new resultCalib.delegateShowMessage(this.showMessage);
            if (!AppCtrl.Program.mainCtrl.OkNetWork)
            {
                // One reconnect is tried in Cedia mode; if it fails, process_type becomes RE_BOOT,
                // the message is shown and nothing is written.
                AppCtrl.Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
                if (!AppCtrl.Program.mainCtrl.OkNetWork)
                {
                    AppCtrl.Program.mainCtrl.process_type = AppControl.ProcessType.RE_BOOT;
                    base.Invoke(showMessage);
                    return;
                }
            }
            // Progress counts from zero for each save.
            this.cntStep = 0;
            // The flag for the slot current_num decides whether the one-time initial backup runs.
            if (AppCtrl.Program.mainCtrl.onInitCalibData[AppCtrl.Program.mainCtrl.current_num])
            {
                // Backups run in compatible mode after sendN_Comp, and setToCEDIA switches back
                // afterwards.
                AppCtrl.Program.mainCtrl.setToCompatible();
                base.Invoke(showMessage);
                AppCtrl.Program.mainCtrl.sendN_Comp();
                // Backs up 32 blocks, i from 0 to 31, with a 20 ms pause after each one.
                for (int i = 0; i < 0x20; i++)
                {
                    AppCtrl.Program.mainCtrl.backUpM2ToFile_LEO3(i);
                    base.Invoke(showMessage);
                    this.cntStep++;
                    System.Threading.Thread.Sleep(20);
                }
                AppCtrl.Program.mainCtrl.setToCEDIA();
                base.Invoke(showMessage);
                this.saveInitCalibFile();
                // Clearing the flag and saving it with saveInitParameter keeps the backup from
                // running again for this slot.
                AppCtrl.Program.mainCtrl.onInitCalibData[AppCtrl.Program.mainCtrl.current_num] = false;
                AppCtrl.Program.mainCtrl.saveInitParameter();
            }
            else
            {
                // Adds the 32 backup steps so the progress count matches a run that did the
                // backup.
                this.cntStep += 0x20;
            }
            if (AppCtrl.Program.mainCtrl.swColor || AppCtrl.Program.mainCtrl.swGamma)
            {
                // Calibration is saved to file only when no initial backup ran in this call,
                // because the backup above clears the flag first.
                if (!AppCtrl.Program.mainCtrl.onInitCalibData[AppCtrl.Program.mainCtrl.current_num])
                {
                    this.saveCalibFile();
                }
            }
            if (AppCtrl.Program.mainCtrl.swColor)
            {
                // With OkVersionKai and a matching first gammaCalibResult byte, the save depends
                // on projector type: ZP uses the lamp save, ZH, ZM and ZL use the LD save, and
                // other types save nothing here.
                if (AppCtrl.Program.mainCtrl.OkVersionKai && (AppCtrl.Program.mainCtrl.adjParam.gammaCalibResult[0] == 0x31))
                {
                    if (AppCtrl.Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
                    {
                        this.saveColor_RtA_Lamp();
                    }
                    else if ((AppCtrl.Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH) || (AppCtrl.Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM) || (AppCtrl.Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL))
                    {
                        this.saveColor_RtA_LD();
                    }
                }
                else
                {
                    lock (this.syncObject)
                    {
                        AppCtrl.Program.mainCtrl.writeM2ToSPIROM();
                    }
                    base.Invoke(showMessage);
                    this.cntStep++;
                }
                // Runs after either color branch.
                AppCtrl.Program.mainCtrl.spi_m2data_reset_flag = false;
            }
            else
            {
                this.cntStep++;
            }
            if (AppCtrl.Program.mainCtrl.swGamma)
            {
                AppCtrl.Program.mainCtrl.setToCompatible();
                base.Invoke(showMessage);
                AppCtrl.Program.mainCtrl.sendN_Comp();
                // Makes 3 × 2 = 6 writes; okEachP1Write keeps only the result of the last one.
                for (int i = 0; i < 3; i++)
                {
                    for (ushort j = 0; j < 2; j = (ushort)(j + 1))
                    {
                        lock (this.syncObject)
                        {
                            okEachP1Write = AppCtrl.Program.mainCtrl.writeEachP1ToSPIROM_4K(i, j, false);
                        }
                        base.Invoke(showMessage);
                        this.cntStep++;
                        System.Threading.Thread.Sleep(20);
                    }
                }
                AppCtrl.Program.mainCtrl.setToCEDIA();
                base.Invoke(showMessage);
            }
            else
            {
                okEachP1Write = true;
                // Adds the 6 gamma steps so the progress total stays the same.
                this.cntStep += 6;
            }
            AppCtrl.Program.mainCtrl.setDynamic_OFF(false);
            base.Invoke(close);
        }
    }
}
