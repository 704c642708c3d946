/*
 * Covers loading a .jgd gamma file through openGammaData and sending it to a chosen custom gamma
 * through the IEport form. The import test gives each colour a different curve so that swapped
 * channels would show. It then reads the three channels back in compatible mode and checks that
 * the other custom slot is untouched. The second test pins down what openGammaData counts: exactly
 * 36 numbers, with text, blank lines and values beyond the ushort range skipped.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppCtrl;
using Xunit;

namespace AppTests
{
    public class GammaImportTests
    {
        // A .jgd as openGammaData reads it: one number a line, 12 red, 12 green, 12 blue.
        private static string WriteJgd(AppSession s, string name, params string[] lines)
        {
            string path = Path.Combine(s.Dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Builds a straight 12-point ramp from 0 to top using integer division; for example,
        /// Curve(1023) gives 0, 93, 186 and so on up to 1023.
        /// </summary>
        private static ushort[] Curve(int top)
        {
            return Enumerable.Range(0, 12).Select(i => (ushort)(top * i / 11)).ToArray();
        }

        [Fact]
        public void GammaFileGoesIntoTheChosenCustomGamma()
        {
            using (var s = new AppSession())
            {
                s.Connect();
                AppControl c = Program.mainCtrl;
                ushort[][] rgb = { Curve(1023), Curve(511), Curve(900) };
                string path = WriteJgd(s, "custom.jgd", rgb.SelectMany(t => t).Select(v => v.ToString()).ToArray());

                IEport form = IEportSteps.OpenIEport();
                ((ComboBox)FormAccess.Get(form, "target_cbox")).SelectedIndex = 2;
                // The first click once the open dialog is OK, the slot, then the second click.
                c.initJGDParam();
                Assert.True(c.openGammaData(path));
                FormAccess.Call(form, "swJGDImportStatus", true);
                FormAccess.Call(form, "menu_gt_jgd_textBase_DClk", null, System.EventArgs.Empty);
                ((ListBox)FormAccess.Get(form, "menuList")).SelectedIndex = 1;     // Custom2
                FormAccess.Call(form, "import_jgd_MouseUp", null, null);
                // The import has finished once onIEport goes back to false; the pump allows up to
                // 120 s.
                FormAccess.PumpUntil(() => !(bool)FormAccess.Get(form, "onIEport"), 120);
                Assert.Equal(AppControl.ProcessType.DO, c.process_type);

                c.setToCompatible();
                for (ushort channel = 0; channel < 3; channel++)
                {
                    ushort[] data;
                    c.getManualGammaData(1, channel, out data);
                    Assert.Equal(rgb[channel], data);
                }
                ushort[] custom1;
                c.getManualGammaData(0, 0, out custom1);
                Assert.Equal(new ushort[12], custom1);
                form.Close();
            }
        }

        [Fact]
        public void GammaFileNeedsExactly36Numbers()
        {
            using (var s = new AppSession())
            {
                AppControl c = Program.mainCtrl;
                string[] numbers = Enumerable.Range(0, 36).Select(i => (i * 20).ToString()).ToArray();

                // A failed open leaves jgd_param.red null, so neither 35 nor 37 numbers leave a
                // partial curve behind.
                Assert.False(c.openGammaData(WriteJgd(s, "35.jgd", numbers.Take(35).ToArray())));
                Assert.Null(c.jgd_param.red);
                Assert.False(c.openGammaData(WriteJgd(s, "37.jgd", numbers.Concat(new[] { "0" }).ToArray())));
                Assert.Null(c.jgd_param.red);

                // Blank lines, text and values past 65535 are passed over, not counted.
                string[] mixed = new[] { "gamma", "" }.Concat(numbers.Take(12)).Concat(new[] { "70000" }).Concat(numbers.Skip(12)).ToArray();
                Assert.True(c.openGammaData(WriteJgd(s, "mixed.jgd", mixed)));
                // The numbers are 0, 20 and so on up to 700. Red ends at 11 × 20 = 220. Green
                // starts at 240 because 70000 was not counted. Blue ends at 35 × 20 = 700.
                Assert.Equal((ushort)220, c.jgd_param.red[11]);
                Assert.Equal((ushort)240, c.jgd_param.green[0]);
                Assert.Equal((ushort)700, c.jgd_param.blue[11]);
            }
        }
    }
}
