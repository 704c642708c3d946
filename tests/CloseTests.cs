using System;
using AppCtrl;
using Xunit;

namespace AppTests
{
    // Job 12: TopMenu button1 / closing -> saveInitParameter, shutDownNetwork, shutDownSensor.
    public class CloseTests
    {
        [Fact]
        public void ClosingTopMenuSavesTheSettingsAndLetsGoOfProjectorAndSensor()
        {
            using (AppSession s = new AppSession())
            {
                s.Connect();
                // The stand-in refuses the sensor's key; from here on it stands as opened.
                Program.mainCtrl.sensor_type = AppControl.SensorType.SPYDERX;
                Program.mainCtrl.initSensor();
                // initSensor has just reset the sensor type and flag after the refusal, so both
                // are set again.
                Program.mainCtrl.sensor_type = AppControl.SensorType.SPYDERX;
                Program.mainCtrl.OkConnectSensor = true;
                Program.mainCtrl.screen_size = 150.0;

                Program.topMenu = new TopMenu();
                Program.topMenu.Show();
                FormAccess.Click(Program.topMenu, "button1_MouseUp");
                Assert.False(Program.mainCtrl.OkNetWork);
                Assert.False(Program.mainCtrl.OkConnectSensor);
                Assert.Equal(AppControl.SensorType.NOT_SENSOR, Program.mainCtrl.sensor_type);

                // A fresh AppControl loads the settings as the next start would, so 150 can only
                // come from the save made at close.
                AppControl restarted = new AppControl();
                Assert.Equal(150.0, restarted.screen_size);
                Assert.Equal("127.0.0.1", restarted.IP_adrs);
                Assert.Equal(s.Projector.Port, restarted.portNum);
                Assert.Equal(AppSession.SERIAL, restarted.serial_number[restarted.current_num]);
            }
        }
    }
}
