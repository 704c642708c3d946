using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppCtrl;
using Xunit;

namespace AppTests
{
    // Reaches the forms' private handlers and fields, pumps the test thread while their workers
    // Invoke back into it, and looks into what the projector stand-in keeps.
    internal static class IEportSteps
    {
        // TopMenu's icon3 steps before it opens IEport.
        public static IEport OpenIEport()
        {
            Program.mainCtrl.getVersion();
            Program.mainCtrl.getEnableInput();
            Program.mainCtrl.getInputType();
            IEport form = new IEport();
            form.Show();
            return form;
        }

        // A double click on the menu, then a click on the item in the list it opens; a picture mode
        // or colour profile goes to the projector on osdThread, waited for here.
        public static void Pick(IEport form, string menu, string item)
        {
            FormAccess.Call(form, menu + "_textBase_DClk", null, EventArgs.Empty);
            ListBox list = (ListBox)FormAccess.Get(form, "menuList");
            list.SelectedIndex = list.Items.IndexOf(item);
            Thread osd = (Thread)FormAccess.Get(form, "osdThread");
            FormAccess.PumpUntil(() => osd == null || !osd.IsAlive, 60);
        }

        // The stand-in's long-transfer store.
        public static byte[] Block(AppSession s, string key)
        {
            Dictionary<string, byte[]> blocks = (Dictionary<string, byte[]>)FormAccess.Get(s.Projector, "blocks");
            byte[] data;
            blocks.TryGetValue(key, out data);
            return data;
        }
    }

    public class ProfileImportTests
    {
        [Fact]
        public void ProfileFileIsWrittenIntoTheChosenSlotAndNamed()
        {
            using (var s = new AppSession())
            {
                s.Connect();
                AppControl c = Program.mainCtrl;
                double[,] hdtv = { { 0.64, 0.33 }, { 0.3, 0.6 }, { 0.15, 0.06 } };
                double[,] d65 = { { 0.3127, 0.3290 } };
                Assert.True(c.makeColorProfile(hdtv, d65, 2.2));
                c.changeHeaderToBytes(c.h_colorProf, ref c.h_ColorProfile);
                string path = Path.Combine(s.Dir, "hdtv.prof");
                Assert.True(c.saveColorProfile(path, c.h_ColorProfile));
                Assert.True(c.makeColorProfile(hdtv, d65, 1.8));   // the tables in memory now differ from the file

                IEport form = IEportSteps.OpenIEport();
                ((ComboBox)FormAccess.Get(form, "target_cbox")).SelectedIndex = 1;
                FormAccess.Call(form, "menu_cp_prof_textBase_DClk", null, EventArgs.Empty);
                ((ListBox)FormAccess.Get(form, "menuList")).SelectedIndex = 1;     // slot 2
                // The first click once the open dialog is OK, then the name and the second click.
                OpenFileDialog open = (OpenFileDialog)FormAccess.Get(form, "openColorProfileDialog");
                open.FileName = path;
                FormAccess.Call(form, "openColorProfileDialog_FileOk", open, new CancelEventArgs());
                FormAccess.Call(form, "swProfImportStatus", true);
                ((TextBox)FormAccess.Get(form, "profilename")).Text = "SlotTwo";
                FormAccess.Call(form, "import_prof_MouseUp", null, null);
                FormAccess.PumpUntil(() => !(bool)FormAccess.Get(form, "onIEport"), 400);
                Assert.Equal(AppControl.ProcessType.DO, c.process_type);

                string name;
                c.getProfileName(2, out name);
                form.Close();
                Assert.Equal("SlotTwo   ", name);
                Assert.Equal("SlotTwo", ((Icon_Library.Menu_text)FormAccess.Get(form, "menu_cp_prof")).WindowText);

                // Slot 2's tables in the stand-in are the file's (slot 1's never written).
                byte[] d = File.ReadAllBytes(path);
                for (int color = 0; color < 3; color++)
                {
                    for (int block = 0; block < 78; block++)
                    {
                        byte[] got = IEportSteps.Block(s, string.Format("!SE1 {0:X4}", 3776 + 78 * color + block));
                        for (int i = 0; i < 64; i++)
                        {
                            int n = block * 64 + i;
                            int want = n < 4913 ? (d[128 + color * 4913 + n] | d[128 + (3 + color) * 4913 + n] << 8) * 256 : 0;
                            Assert.Equal(want, got[4 * i] << 24 | got[4 * i + 1] << 16 | got[4 * i + 2] << 8 | got[4 * i + 3]);
                        }
                    }
                    for (int block = 0; block < 2; block++)
                    {
                        byte[] got = IEportSteps.Block(s, string.Format("!SE2 {0:X4}", (0x37A0 + 0x20 * color + 0x10 * block) >> 4));
                        for (int i = 0; i < 2048; i++)
                        {
                            int n = 128 + 6 * 4913 + block * 2048 + i;
                            Assert.Equal(d[n + color * 4096] | d[n + (3 + color) * 4096] << 8, got[2 * i] << 8 | got[2 * i + 1]);
                        }
                    }
                }
                Assert.Null(IEportSteps.Block(s, "!SE1 0DD6"));
            }
        }
    }
}
