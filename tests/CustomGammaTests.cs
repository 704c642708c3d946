/*
 * Exercises the createGamma editor end to end: it picks the Custom2 target and the 2.4 preset,
 * raises one red point, reads the curves back from the projector and saves them as a .jgd file.
 * Several form actions start worker threads. Each step therefore pumps until the form's loadThread
 * or saveThread field is null before the next step begins. Reading a custom gamma needs compatible
 * mode, which Read enters and leaves around each call; the second test shows what happens outside
 * that mode.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppCtrl;
using FileIO_Library;
using Xunit;

namespace AppTests
{
    public class CustomGammaTests
    {
        /// <summary>
        /// Returns the 12 points of one channel of one custom gamma. setToCompatible has to come
        /// first because getManualGammaData yields null otherwise. setToCEDIA switches back
        /// afterwards so the later steps do not run in compatible mode.
        /// </summary>
        private static ushort[] Read(ushort target, ushort channel)
        {
            ushort[] data;
            Program.mainCtrl.setToCompatible();
            Program.mainCtrl.getManualGammaData(target, channel, out data);
            Program.mainCtrl.setToCEDIA();
            return data;
        }

        [Fact]
        public void CurveEditsGoToTheProjectorAndSaveAsJgd()
        {
            using (var s = new AppSession())
            {
                s.Connect();
                createGamma form = new createGamma();
                form.Show();

                // Custom2, then the 2.4 preset: all three colours get it.
                FormAccess.Call(form, "menuTarget_textBase_DClk", null, EventArgs.Empty);
                ((ListBox)FormAccess.Get(form, "listTarget")).SelectedIndex = 1;
                FormAccess.PumpUntil(() => FormAccess.Get(form, "loadThread") == null);
                FormAccess.Call(form, "menuCorrection_textBase_DClk", null, EventArgs.Empty);
                ((ListBox)FormAccess.Get(form, "listCorrection")).SelectedIndex = 6;
                FormAccess.PumpUntil(() => FormAccess.Get(form, "saveThread") == null);
                // After the save thread ends, the loop keeps pumping for a fixed 300 ms before the
                // next edit.
                DateTime listClosed = DateTime.Now.AddMilliseconds(300);
                FormAccess.PumpUntil(() => DateTime.Now > listClosed);

                // Red only: the 50% point raised to 673.
                FormAccess.Call(form, "swRed_MouseUp", null, null);
                // Input 50 selects index 6 of the 12 points, and output 673 raises it from the
                // preset's 481. The mouse-up handler then sends the new curve through saveThread.
                Icon_Library.Custom_slider input = (Icon_Library.Custom_slider)FormAccess.Get(form, "sliderInput");
                Icon_Library.Custom_slider output = (Icon_Library.Custom_slider)FormAccess.Get(form, "sliderOutput");
                input.Value = 50;
                output.Value = 673;
                FormAccess.Call(form, "sliderOutput_SliderMouseUp", null, EventArgs.Empty);
                FormAccess.PumpUntil(() => FormAccess.Get(form, "saveThread") == null);
                Assert.Equal(AppControl.ProcessType.DO, Program.mainCtrl.process_type);

                // These are the 2.4 preset values expected in all three channels of Custom2
                // (target 1). Only red differs, at index 6. Custom1 (target 0) stays all zero.
                ushort[] gc24 = { 40, 84, 128, 176, 276, 375, 481, 584, 693, 804, 911, 967 };
                ushort[] red = (ushort[])gc24.Clone();
                red[6] = 673;
                Assert.Equal(red, Read(1, 0));
                Assert.Equal(gc24, Read(1, 1));
                Assert.Equal(gc24, Read(1, 2));
                Assert.Equal(new ushort[12], Read(0, 0));

                string path = Path.Combine(s.Dir, "custom2.jgd");
                SaveFileDialog dialog = (SaveFileDialog)FormAccess.Get(form, "saveFileDialog");
                dialog.FileName = path;
                FormAccess.Call(form, "saveFileDialog_FileOk", dialog, new CancelEventArgs());
                form.Close();

                // The saved file has 36 lines, 12 per colour, and OpenGammaData parses them back
                // into the same red, green and blue arrays.
                Assert.Equal(36, File.ReadAllLines(path).Length);
                FileIO.st_jgd_parame jgd = new FileIO.st_jgd_parame();
                Assert.True(FileIO.OpenGammaData(path, ref jgd));
                Assert.Equal(red, jgd.red);
                Assert.Equal(gc24, jgd.green);
                Assert.Equal(gc24, jgd.blue);
            }
        }

        [Fact]
        public void ManualGammaIsRefusedOutsideCompatibleMode()
        {
            using (var s = new AppSession())
            {
                s.Connect();
                ushort[] data;
                // Outside compatible mode the read yields null and sets process_type to TOP. The
                // write below also turns a DO process_type into TOP.
                Program.mainCtrl.getManualGammaData(0, 0, out data);
                Assert.Null(data);
                Assert.Equal(AppControl.ProcessType.TOP, Program.mainCtrl.process_type);

                Program.mainCtrl.process_type = AppControl.ProcessType.DO;
                Program.mainCtrl.setManualGammaData(0, 0, new ushort[12]);
                Assert.Equal(AppControl.ProcessType.TOP, Program.mainCtrl.process_type);
            }
        }
    }
}
