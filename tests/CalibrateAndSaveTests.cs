using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AppCtrl;
using FileIO_Library;
using Xunit;

namespace AppTests
{
    // Jobs 3 and 4 share one calibration: the forms of TopMenu icon1 from SelectItem on, with the
    // settings "Gamma" and "Speed" (the shortest run the settings offer; the colour pass has fixed
    // 60 s warm-up waits), up to the result form doCalib opens at its end.
    public sealed class CalibrationRun : IDisposable
    {
        public readonly AppSession Session;
        public readonly bool SensorOpened;
        public readonly resultCalib Result;

        public CalibrationRun()
        {
            Session = new AppSession();
            Session.Connect();
            AppControl c = Program.mainCtrl;
            // as settingMenu's OK sets them
            c.swGamma = true;
            c.swColor = false;
            c.gammaCalibType = (byte)AppControl.GAMMA_CALIB_TYPE.CALIB_LIGHT;
            // what TopMenu icon1 reads before it opens SelectItem
            c.getVersion();
            c.getEnableInput();
            c.getInputType_LEO3();
            c.NotAutoTrans();
            c.focusForm = 1;

            c.sensor_type = AppControl.SensorType.SPYDERX;
            SelectItem select = new SelectItem();
            select.Show();
            FormAccess.Call(select, "Next_MouseUp", null, null);
            SensorOpened = c.OkConnectSensor;
            // behind the vendor key check, which the sensor stand-in always refuses
            c.sensor_type = AppControl.SensorType.SPYDERX;
            c.OkConnectSensor = true;

            FormAccess.Call(Pump<SetItem>(10), "Next_MouseUp", null, null);
            setTarget target = Pump<setTarget>(10);
            Thread init = (Thread)FormAccess.Get(target, "initOSDThread");
            FormAccess.PumpUntil(() => !init.IsAlive, 600);
            FormAccess.Call(target, "start_MouseUp", null, null);
            // About five minutes here, and twice that on a busy machine.
            Result = Pump<resultCalib>(1800);
        }

        // Pumps until a form of type T is shown.
        public static T Pump<T>(int seconds) where T : Form
        {
            T form = null;
            FormAccess.PumpUntil(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null, seconds);
            return form;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Close();
            Session.Dispose();
        }
    }

    public class CalibrateAndSaveTests : IClassFixture<CalibrationRun>
    {
        private readonly CalibrationRun run;

        public CalibrateAndSaveTests(CalibrationRun run)
        {
            this.run = run;
        }

        // A 4096-entry table as the projector stand-in holds it, from 8192 bytes in the given order.
        private static ushort[] Table(Func<int, byte> b, bool bigEndian)
        {
            ushort[] t = new ushort[4096];
            for (int i = 0; i < 4096; i++)
                t[i] = bigEndian ? (ushort)(b(2 * i) << 8 | b(2 * i + 1)) : (ushort)(b(2 * i + 1) << 8 | b(2 * i));
            return t;
        }

        [Fact]
        public void CalibrationMeasuresTheShownLevelsAndWritesTheGammaTablesToTheProjector()
        {
            AppControl c = Program.mainCtrl;
            Assert.False(run.SensorOpened);
            Assert.Empty(Application.OpenForms.OfType<doCalib>());

            // a display of gamma 2.2, Rec.709 primaries and 100 cd/m2 white, as the sensor stand-in
            // measures the level the projector stand-in shows
            double top = Math.Pow(4080 / 4095.0, 2.2);  // gamma step 255 in 12 bits
            Assert.Equal(41.24 * top, c.measureVal_GR[8], 2);
            Assert.Equal(71.52 * top, c.measureVal_GG[8], 2);
            Assert.Equal(95.05 * top, c.measureVal_GB[8], 2);
            for (int step = 1; step < 9; step++) Assert.True(c.measureVal_GG[step] > c.measureVal_GG[step - 1]);
            double half = 100 * Math.Pow(2048 / 4095.0, 2.2);
            Assert.Equal(half, c.log_before[1, 10], 2);
            Assert.Equal(half, c.log_after[1, 10], 2);
            Assert.Equal(100.0, c.log_after[1, 14], 2);

            // the P1 tables sent by writeEachLutToSAX: D11 sub-devices 1-3 from 0x42000, low byte first
            Dictionary<long, byte> regs = (Dictionary<long, byte>)FormAccess.Get(run.Session.Projector, "dRegs");
            ushort[][] p1 = { c.p1Red, c.p1Green, c.p1Blue };
            for (int color = 0; color < 3; color++)
            {
                long bank = (long)(color + 1) << 32;
                Assert.Equal(p1[color], Table(k => regs[bank + 0x42000 + k], false));
                Assert.True(p1[color][4095] > p1[color][2048] && p1[color][2048] > p1[color][0]);
            }
        }

        [Fact]
        public void SaveBacksUpAndWritesTheGammaTablesToTheProjector()
        {
            AppControl c = Program.mainCtrl;
            Assert.True(c.onInitCalibData[c.current_num]);
            FormAccess.Call(run.Result, "save_MouseUp", null, null);
            // every step of doSave_LEO3: 32 backup blocks, the colour step, 6 gamma blocks; no more
            // pumping then, so its closing message box never opens
            FormAccess.PumpUntil(() => (int)FormAccess.Get(run.Result, "cntStep") >= 39, 300);
            Assert.Equal(39, (int)FormAccess.Get(run.Result, "cntStep"));
            Assert.False(c.onInitCalibData[c.current_num]);

            string dir = run.Session.Dir;
            string[] init = Directory.GetFiles(dir, AppSession.SERIAL + "_Init_*.cbd");
            string[] data = Directory.GetFiles(dir, AppSession.SERIAL + "_*.cbd").Except(init).ToArray();
            Assert.Single(init);
            Assert.Single(data);
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "AppCtrl", "log"), AppSession.SERIAL + "_*.clog"));
            byte[] h = new byte[128];
            ushort[] r = new ushort[4096], g = new ushort[4096], b = new ushort[4096], m = new ushort[288];
            Assert.True(FileIO.OpenCaribData(data[0], ref h, ref r, ref g, ref b, ref m));
            Assert.Equal(c.p1Red, r);
            Assert.Equal(c.p1Green, g);
            Assert.Equal(c.p1Blue, b);

            // writeEachP1ToSPIROM_4K: two 4096-byte SE2 blocks per colour, high byte first, each
            // colour at a bank of its own that setP1BankNo picks (0x4EF0 is its guard bank)
            Dictionary<string, byte[]> blocks = (Dictionary<string, byte[]>)FormAccess.Get(run.Session.Projector, "blocks");
            object[] bank = { (ushort)0, (ushort)0, (ushort)0 };
            FormAccess.Call(c, "setP1BankNo", bank);
            Assert.Equal(3, bank.Distinct().Count());
            Assert.DoesNotContain((ushort)0x4EF0, bank.Cast<ushort>());
            Func<int, int, string> key = (color, offset) => string.Format("!SE2 {0:X4}", ((ushort)bank[color] + offset * 16) >> 4);
            Assert.Equal(6, blocks.Keys.Count(k => k.StartsWith("!SE2 ")));
            ushort[][] p1 = { c.p1Red, c.p1Green, c.p1Blue };
            for (int color = 0; color < 3; color++)
                Assert.Equal(p1[color], Table(k => blocks[key(color, k / 4096)][k % 4096], true));
        }
    }

    public class CalibrationSensorErrorTests
    {
        // The refused vendor key leaves no sensor and every reading -1, which SetItem counts up to
        // its sensor-error dialog; behind the key check a SpyderX reading of black is no reading
        // either, while a shown level is measured.
        [Fact]
        public void RefusedSensorAndBlackReadingGiveMinusOne()
        {
            using (AppSession s = new AppSession())
            {
                s.Connect();
                AppControl c = Program.mainCtrl;
                c.getVersion();
                c.getInputType_LEO3();
                c.sensor_type = AppControl.SensorType.SPYDERX2;
                c.initSensor();
                Assert.False(c.OkConnectSensor);
                Assert.Equal(AppControl.SensorType.NOT_SENSOR, c.sensor_type);
                c.getValue(1, AppControl.measureType.BACK_XYZ);
                Assert.Equal(new[] { -1.0, -1.0, -1.0 }, new[] { c.X_val, c.Y_val, c.Z_val });

                c.sensor_type = AppControl.SensorType.SPYDERX2;
                c.OkConnectSensor = true;
                c.setTestPattern_leo3(0x08, 0x00);
                c.getValue(c.logCalib_leo3(6), AppControl.measureType.BACK_XYZ);
                Assert.Equal(new[] { -1.0, -1.0, -1.0 }, new[] { c.X_val, c.Y_val, c.Z_val });
                c.getValue(c.logCalib_leo3(14), AppControl.measureType.BACK_XYZ);
                Assert.Equal(100000.0, c.Y_val, 0);
            }
        }
    }

    public class TargetScreenOfflineTests
    {
        // With the projector gone and the reconnect failing, a list choice on the target screen and
        // the screen's next first load each give the screen back: the loading label goes and Back
        // can be used.
        [Fact]
        public void FailedReconnectLeavesTheScreenUsable()
        {
            using (AppSession s = new AppSession())
            {
                s.Connect();
                for (int load = 0; load < 2; load++)
                {
                    setTarget target = new setTarget();
                    target.Show();
                    Control back = FormAccess.Get<Control>(target, "Back");
                    Control loading = FormAccess.Get<Control>(target, "loading_label");
                    Thread init = FormAccess.Get<Thread>(target, "initOSDThread");
                    FormAccess.PumpUntil(() => !init.IsAlive);
                    Assert.True(back.Enabled);
                    Assert.False(loading.Visible);
                    if (load == 0)
                    {
                        Program.mainCtrl.shutDownNetwork();
                        s.Projector.Stop();
                        FormAccess.Call(target, "osdItem2_textBase_DClk", null, EventArgs.Empty);
                        FormAccess.Get<ListBox>(target, "menuList").SelectedIndex = 0;
                        Thread osd = FormAccess.Get<Thread>(target, "osdThread");
                        FormAccess.PumpUntil(() => !osd.IsAlive);
                        Assert.True(back.Enabled);
                        Assert.False(loading.Visible);
                    }
                    target.Close();
                }
            }
        }
    }
}
