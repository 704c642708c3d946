using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using AppCtrl;
using Xunit;

namespace AppTests
{
    public class CalibBackupImportTests
    {
        // A .cbd as resultCalib's save writes it: the data header through changeHeaderToBytes, then
        // saveInitCalibData when the M2 bank byte is 0, else saveCalibData.
        private static string Cbd(string dir, string serial, byte m2, byte p1, byte flag = 0)
        {
            AppControl app = Program.mainCtrl;
            app.h_calibData.serial_num = Encoding.ASCII.GetBytes(serial);
            app.h_calibData.m2_bank[0] = m2;
            app.h_calibData.p1_bank[0] = p1;
            app.h_calibData.m2_bank_flag[3] = flag;
            // The header is turned into its byte form through the ref argument, so each save below
            // writes the fields set just above.
            app.changeHeaderToBytes(app.h_calibData, ref app.h_CalibrationData);
            // Bank numbers go into the name so several files made in one folder by one test never
            // overwrite each other.
            string path = Path.Combine(dir, serial + "_" + m2 + "_" + p1 + ".cbd");
            Assert.True(m2 == 0 ? app.saveInitCalibData(path, app.h_CalibrationData)
                                : app.saveCalibData(path, app.h_CalibrationData));
            return path;
        }

        /// <summary>
        /// The dialog never opens: the handler runs directly on a dialog whose FileName is already
        /// set, as if the user had picked that file.
        /// </summary>
        private static void Open(settingMenu form, string path)
        {
            System.Windows.Forms.OpenFileDialog dialog = (System.Windows.Forms.OpenFileDialog)FormAccess.Get(form, "openCalibDataFileDialog");
            dialog.FileName = path;
            FormAccess.Call(form, "openCalibDataFileDialog_FileOk", dialog, new System.ComponentModel.CancelEventArgs());
        }

        // The 256 bytes the projector stand-in holds at an SPI-ROM address (a Compatible SE1 get).
        private static byte[] ReadSE1(int port, string adrs)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            {
                NetworkStream ns = client.GetStream();
                byte[] buf = new byte[5 + 256];
                ns.Read(buf, 0, 5);
                ns.Write(Encoding.ASCII.GetBytes("PJREQ"), 0, 5);
                ns.Read(buf, 0, 5);
                byte[] get = Encoding.ASCII.GetBytes("?1 SE1 " + adrs + "\r");
                ns.Write(get, 0, get.Length);
                // A socket read may return fewer bytes than asked, so this loops until all 261
                // bytes are in: 5 of reply, then the 256 data bytes.
                for (int n = 0; n < buf.Length; )
                {
                    n += ns.Read(buf, n, buf.Length - n);
                }
                byte[] data = new byte[256];
                Array.Copy(buf, 5, data, 0, 256);
                return data;
            }
        }

        [Fact]
        public void BackupOfOneBankIsWrittenBackToTheProjector()
        {
            using (var s = new AppSession())
            {
                AppControl app = Program.mainCtrl;
                for (int i = 0; i < 4096; i++)
                {
                    // Every entry gets a distinct value: entry 127 of red is 127 * 16 = 2032, and
                    // entry 3968 of blue is 3968 * 14 = 55552.
                    app.p1Red[i] = (ushort)(i * 16);
                    app.p1Green[i] = (ushort)(i * 15);
                    app.p1Blue[i] = (ushort)(i * 14);
                }
                for (int i = 0; i < 9; i++)
                {
                    app.dataM2[i] = (ushort)(0x1000 + i);
                }
                string path = Cbd(s.Dir, AppSession.SERIAL, 3, 2);
                // Red and M2 are cleared after the save, so the values later found on the
                // projector can only have come from the file.
                Array.Clear(app.p1Red, 0, 4096);
                Array.Clear(app.dataM2, 0, 9);

                settingMenu form = new settingMenu();
                form.Show();
                Open(form, path);
                // The file's serial equals the session's, so the check passes without any question
                // to the user.
                Assert.True((bool)FormAccess.Get(form, "checkSN"));
                FormAccess.Call(form, "doImport");
                Assert.Equal(AppControl.ProcessType.DO, app.process_type);
                form.Close();

                // M2 bank 3 and P1 bank 2 of this model: 0x4892; red 0x4950, blue 0x4990 + page.
                byte[] m2 = ReadSE1(s.Projector.Port, "4892");
                for (int i = 0; i < 9; i++)
                {
                    // Each 16-bit value is stored high byte first, so 0x1000 + i gives 0x10 and
                    // then i.
                    Assert.Equal(0x10, m2[i * 2]);
                    Assert.Equal(i, m2[i * 2 + 1]);
                }
                Assert.Equal(new byte[256 - 18], new ArraySegment<byte>(m2, 18, 256 - 18));
                byte[] red = ReadSE1(s.Projector.Port, "4950");
                // Each 256-byte page holds 128 entries, so entry 127 is the last one on the first
                // red page, at bytes 254 and 255.
                Assert.Equal(0x07, red[254]);           // entry 127: 2032
                Assert.Equal(0xF0, red[255]);
                // Page 0x49AF is 0x1F = 31 pages after 0x4990, and 31 * 128 = 3968 is the blue
                // entry checked below.
                byte[] blue = ReadSE1(s.Projector.Port, "49AF");
                Assert.Equal(0xD9, blue[0]);            // entry 3968: 55552
                Assert.Equal(0x00, blue[1]);
            }
        }

        [Fact]
        public void HeaderBanksAndSerialDecideWhatIsWritten()
        {
            using (var s = new AppSession())
            {
                AppControl app = Program.mainCtrl;
                settingMenu form = new settingMenu();

                // M2 byte 128: the banks flagged in bits (00 00 00 05: 1 and 3); P1 above 16: none.
                Open(form, Cbd(s.Dir, AppSession.SERIAL, 128, 20, 0x05));
                Assert.True((bool)FormAccess.Get(form, "checkFile"));
                Assert.True((bool)FormAccess.Get(form, "sw_color"));
                Assert.False((bool)FormAccess.Get(form, "sw_init_color"));
                Assert.Equal(new byte[] { 1, 3, 0, 0 }, app.bankNo_M2_result);
                Assert.False((bool)FormAccess.Get(form, "sw_gamma"));
                Assert.Equal(16 + 4 + 32 + 32 + 12 + 1, FormAccess.Get(form, "all_step_LEO3"));

                // M2 byte 0: the init file, read into dataM2_init; every bank of both tables.
                app.dataM2_init[287] = 0x1234;
                string init = Cbd(s.Dir, AppSession.SERIAL, 0, 0);
                app.dataM2_init[287] = 0;
                Open(form, init);
                Assert.Equal(0x1234, app.dataM2_init[287]);
                Assert.True((bool)FormAccess.Get(form, "sw_init_color"));
                Assert.True((bool)FormAccess.Get(form, "sw_init_gamma"));
                Assert.Equal(1536 + 32, FormAccess.Get(form, "all_step_LEO3"));

                // Banks out of range write nothing; another projector's serial asks first.
                Open(form, Cbd(s.Dir, "ZZ999999", 40, 255));
                Assert.True((bool)FormAccess.Get(form, "checkFile"));
                Assert.False((bool)FormAccess.Get(form, "sw_color"));
                Assert.False((bool)FormAccess.Get(form, "sw_gamma"));
                Assert.False((bool)FormAccess.Get(form, "checkSN"));
                form.Dispose();
            }
        }
    }
}
