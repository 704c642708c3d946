/*
 * Tests the room and viewing-distance compensation. calcEnvParam turns screen size, viewing
 * distance and the dark and bright light readings into a light ratio and four offsets: picture
 * tone, dark level, bright level and colour. All of these live on the shared Program.mainCtrl. The
 * first test seeds five items through setEnvParam, goes from SelectItem into the envResult form,
 * pumps until its read and write threads end, then checks the shown offsets and the clamped sums.
 * The other two tests feed chosen inputs through Offsets to pin down the dead zone, the clamps and
 * the thresholds.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AppCtrl;
using Xunit;

namespace AppTests
{
    public class EnvCompensationTests
    {
        private static byte[] A(string s)
        {
            return Encoding.ASCII.GetBytes(s);
        }

        [Fact]
        public void OffsetsFromTheRoomAreShownAndWrittenAfterTheSensorStep()
        {
            using (var s = new AppSession())
            {
                s.Connect();
                AppControl app = Program.mainCtrl;
                app.screen_size = 100.0;
                app.viewing_distance = 4.5;     // PT -1, DL +1, BL +4
                app.env_dark = 3.0;             // ratio 0.01: DL +1, colour +4
                app.env_bright = 300.0;

                // What the projector holds now: tone -16, dark 6, bright 5, colour 48.
                app.envOriginParam.pictureMode = A("00");
                app.envOriginParam.pictureTone = A("FFF0");
                app.envOriginParam.darkLevel = A("0006");
                app.envOriginParam.brightLevel = A("0005");
                app.envOriginParam.color = A("0030");
                // setEnvParam runs for each of the five items while envOriginParam holds the
                // values above. The record is then replaced with a new, empty one.
                for (byte i = 0; i < 5; i++)
                {
                    app.setEnvParam(i, false);
                }
                app.envOriginParam = new AppControl.EnvSetParam();

                // With focusForm 4, Next_MouseUp opens an envResult form even though the sensor
                // connection is refused.
                app.focusForm = 4;
                SelectItem select = new SelectItem();
                select.Show();
                FormAccess.Set(select, "selected", 3);     // SpyderX2
                FormAccess.Call(select, "Next_MouseUp", null, null);
                Assert.False(app.OkConnectSensor);          // the vendor key is refused
                envResult form = Application.OpenForms.OfType<envResult>().Single();
                FormAccess.PumpUntil(() => !((Thread)FormAccess.Get(form, "getEnvParamThread")).IsAlive);

                // Flare level is env_dark / env_bright = 3 / 300 = 1.00%. Dark level shows +2: the
                // distance's +1 plus the room's +1.
                Assert.Equal("1.00%", ((Label)FormAccess.Get(form, "flare_level")).Text);
                Assert.Equal("- 1", ((Label)FormAccess.Get(form, "offset_pt")).Text);
                Assert.Equal("+ 2", ((Label)FormAccess.Get(form, "offset_dl")).Text);
                Assert.Equal("+ 4", ((Label)FormAccess.Get(form, "offset_bl")).Text);
                Assert.Equal("+ 4", ((Label)FormAccess.Get(form, "offset_cl")).Text);

                FormAccess.Call(form, "OK_CANCEL_MouseUp", null, null);
                FormAccess.PumpUntil(() => !((Thread)FormAccess.Get(form, "setEnvParamThread")).IsAlive);
                Assert.Equal(AppControl.ProcessType.DO, app.process_type);

                // Sums clamped to the limits, and each item read back equal to what was sent.
                Assert.Equal("FFF0", Encoding.ASCII.GetString(app.envCalcParam.pictureTone));
                // Worked sums: tone -16 - 1 stays at FFF0 (-16), dark 6 + 2 and bright 5 + 4 both
                // stop at 7, and colour 48 + 4 = 52 stops at 50, which is 0x32.
                Assert.Equal("0007", Encoding.ASCII.GetString(app.envCalcParam.darkLevel));
                Assert.Equal("0007", Encoding.ASCII.GetString(app.envCalcParam.brightLevel));
                Assert.Equal("0032", Encoding.ASCII.GetString(app.envCalcParam.color));
                for (byte i = 0; i < 5; i++)
                {
                    Assert.True(app.checkENV(i, true));
                }
                form.Close();
            }
        }

        /// <summary>
        /// Overwrites the four inputs on the shared Program.mainCtrl, so each call starts from its
        /// own values. Returns the offsets in the order tone, dark, bright, colour, with the light
        /// ratio in ratio; size defaults to 100.
        /// </summary>
        private static short[] Offsets(double distance, double dark, double bright, out double ratio, double size = 100.0)
        {
            AppControl app = Program.mainCtrl;
            app.screen_size = size;
            app.viewing_distance = distance;
            app.env_dark = dark;
            app.env_bright = bright;
            short pt, dl, bl, cl;
            ratio = app.calcEnvParam(out pt, out dl, out bl, out cl);
            return new short[] { pt, dl, bl, cl };
        }

        [Fact]
        public void ViewingDistanceOffsetsHaveADeadZoneAndClamps()
        {
            using (new AppSession())
            {
                double ratio;
                // 3.45 and 3.40 bracket the dead zone: 3.45 gives no offsets and 3.40 already
                // moves bright level by -2. The rows for 0.1 and 20 show the raw values being cut,
                // giving a tone floor of -16, a dark ceiling of 7 and bright limits of -7 and +7.
                // A zero screen size turns every offset off.
                Assert.Equal(new short[] { 0, 0, 0, 0 }, Offsets(3.45, 0, 1, out ratio));     // base 0.23
                Assert.Equal(new short[] { 0, 0, -2, 0 }, Offsets(3.40, 0, 1, out ratio));    // base 0.27
                Assert.Equal(new short[] { 5, -5, -7, 0 }, Offsets(0.1, 0, 1, out ratio));    // BL -19
                Assert.Equal(new short[] { -16, 7, 7, 0 }, Offsets(20.0, 0, 1, out ratio));   // -22, 22, 87
                Assert.Equal(new short[] { 0, 0, 0, 0 }, Offsets(1.87, 0, 1, out ratio, 0.0)); // no screen size
            }
        }

        [Fact]
        public void RoomLightCountsFromDarkTwoAndHalfAPercentRatio()
        {
            using (new AppSession())
            {
                double ratio;
                // Distance 3.74 adds nothing by itself, so these rows show only the room's part.
                // 3/300 = 0.01 gives dark +1 and colour +4, and 3/30 = 0.1 raises colour to 32. A
                // dark reading of 1.5 gives no offsets, and so does a ratio of 3/1000 = 0.003. A
                // zero bright reading gives no offsets and a ratio of 0.
                Assert.Equal(new short[] { 0, 1, 0, 4 }, Offsets(3.74, 3, 300, out ratio));
                Assert.Equal(0.01, ratio, 9);
                Assert.Equal(new short[] { 0, 1, 0, 32 }, Offsets(3.74, 3, 30, out ratio));
                Assert.Equal(new short[] { 0, 0, 0, 0 }, Offsets(3.74, 1.5, 30, out ratio));
                Assert.Equal(new short[] { 0, 0, 0, 0 }, Offsets(3.74, 3, 1000, out ratio));
                Assert.Equal(new short[] { 0, 0, 0, 0 }, Offsets(3.74, 3, 0, out ratio));
                Assert.Equal(0.0, ratio);
            }
        }
    }
}
