/*
 * Drives the createProfile form against a connected session, checking the file it writes and the
 * input checks it applies. The first test replays by hand what the form's buttons would run, and
 * the order matters: name_flag and checkInputNum, then makeColorProfile with the form's cs_val,
 * ct_val and gm_val, then setHeaderParam, and only then the save dialog's OK handler, which writes
 * the file. The second test types bad values into the boxes and reads the form's verdict back
 * through checkInputNum and name_flag.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AppCtrl;
using Xunit;

namespace AppTests
{
    public class CreateProfileTests
    {
        /// <summary>
        /// Sets the Text of a private TextBox on the form. In WinForms this raises TextChanged just
        /// as typing would, which is what updates name_flag in the second test.
        /// </summary>
        private static void Type(createProfile form, string box, string text)
        {
            ((TextBox)FormAccess.Get(form, box)).Text = text;
        }

        [Fact]
        public void ProfileFromTheFormIsSavedWithTheProjectorsModel()
        {
            using (var s = new AppSession())
            {
                s.Connect();
                createProfile form = new createProfile();
                form.Show();
                // HDTV and D65 are the form's presets; gamma 2.4, the name and the author are chosen.
                ((ComboBox)FormAccess.Get(form, "gm_box")).SelectedIndex = 6;
                Type(form, "profilename", "MyProf1");
                Type(form, "author", "Tester");

                // What the do button runs, then the save dialog's OK without the dialog.
                Assert.True((bool)FormAccess.Get(form, "name_flag"));
                Assert.True((bool)FormAccess.Call(form, "checkInputNum"));
                Assert.True(Program.mainCtrl.makeColorProfile((double[,])FormAccess.Get(form, "cs_val"),
                    (double[,])FormAccess.Get(form, "ct_val"), (double)FormAccess.Get(form, "gm_val")));
                FormAccess.Call(form, "setHeaderParam");
                string path = Path.Combine(s.Dir, "myprof1.prof");
                SaveFileDialog dialog = (SaveFileDialog)FormAccess.Get(form, "saveColorProfDialog");
                dialog.FileName = path;
                FormAccess.Call(form, "saveColorProfDialog_FileOk", dialog, new CancelEventArgs());
                form.Close();

                byte[] d = File.ReadAllBytes(path);
                // Expected length is a 128-byte header, six 4913-byte planes and six 4096-byte
                // blocks: 128 + 29478 + 24576 = 54182 bytes.
                Assert.Equal(128 + 6 * 4913 + 6 * 4096, d.Length);
                // The header holds the author at offset 6 in 30 bytes, then a 14-byte field at 36
                // that the test name ties to the projector's model, then the profile name at 50 in
                // 10 bytes. Each field is padded with spaces.
                Assert.Equal("Tester".PadRight(30), Encoding.ASCII.GetString(d, 6, 30));
                Assert.Equal("B5A1".PadRight(14), Encoding.ASCII.GetString(d, 36, 14));
                Assert.Equal("MyProf1   ", Encoding.ASCII.GetString(d, 50, 10));
                // Y of the 17x17x17 grid: black 0, full red Rec.709's 0.2126 of white, mid grey 0.5^2.4 of it.
                Func<int, double> y = n => d[128 + 4913 + n] | d[128 + 4 * 4913 + n] << 8;
                // Each Y sample takes its low byte from the second 4913-byte plane and its high
                // byte from the fifth plane. Entry 0 is black and entry 4912, the last, is white,
                // so the asserts below are ratios against white.
                Assert.Equal(0, y(0));
                Assert.Equal(0.2126, y(4096) / y(4912), 3);
                Assert.Equal(Math.Pow(0.5, 2.4), y(8 * 256 + 8 * 16 + 8) / y(4912), 3);
            }
        }

        [Fact]
        public void CoordinatesOutsideZeroToOneAndBadNamesAreRefused()
        {
            using (var s = new AppSession())
            {
                createProfile form = new createProfile();
                form.Show();
                // red_x of exactly 1 passes and 1.001 fails, so the upper bound is inclusive.
                // white_y of 0 also fails, so a zero y is refused.
                Type(form, "red_x", "1");
                Assert.True((bool)FormAccess.Call(form, "checkInputNum"));
                Type(form, "red_x", "1.001");
                Assert.False((bool)FormAccess.Call(form, "checkInputNum"));
                Type(form, "red_x", "0.64");
                Type(form, "white_y", "0");
                Assert.False((bool)FormAccess.Call(form, "checkInputNum"));
                // A negative value is not taken: the box goes back to the last one kept.
                Type(form, "white_y", "0.329");
                Type(form, "blue_y", "-0.06");
                Assert.Equal("0.060", ((TextBox)FormAccess.Get(form, "blue_y")).Text);
                Assert.True((bool)FormAccess.Call(form, "checkInputNum"));

                // The name: 1 to 10 characters.
                Type(form, "profilename", "");
                Assert.False((bool)FormAccess.Get(form, "name_flag"));
                Type(form, "profilename", "ABCDEFGHIJK");
                Assert.False((bool)FormAccess.Get(form, "name_flag"));
                Type(form, "profilename", "ABCDEFGHIJ");
                Assert.True((bool)FormAccess.Get(form, "name_flag"));
                form.Close();

                // Primaries with green's y at 0 make makeColorProfile return false on their own,
                // without going through any of the form's checks.
                double[,] flat = { { 0.64, 0.33 }, { 0.3, 0 }, { 0.15, 0.06 } };
                Assert.False(Program.mainCtrl.makeColorProfile(flat, new double[,] { { 0.3127, 0.329 } }, 2.2));
            }
        }
    }
}
