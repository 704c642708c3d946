/*
 * Checks the sensor library's answers to two device types that it refuses to open, and its
 * measurements of a level written to a temporary file whose path goes in the PJSTUB_STATE
 * environment variable. Each test writes a level, measures, then deletes the file and clears the
 * variable.
 */
using System;
using System.IO;
using Sensor_Library;
using Xunit;

namespace AppTests
{
    public class SensorTests
    {
        // The sensor stand-in measures the level the projector stand-in shows, from this file.
        private static string ShowLevel(string level)
        {
            // A new GUID for each call gives each test its own file, which the caller deletes.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pjstub");
            File.WriteAllText(path, level + "\n");
            // The variable is set for the whole process, so it holds for every later read until a
            // test clears it.
            Environment.SetEnvironmentVariable("PJSTUB_STATE", path);
            return path;
        }

        [Fact]
        public void SpyderKeyIsRefusedAndXyzFollowsTheShownLevel()
        {
            SensorLib lib = new SensorLib();
            SensorLib.SettingParam param = new SensorLib.SettingParam();
            // True is the mode the XYZ asserts below use; the second test sets it false for the
            // lux reading.
            param.param_spyder.measureType = true;
            lib.deviceType = SensorLib.DeviceType.SpyderXPro6;
            // Opening fails, yet the measurements below still return NO_ERROR without an opened
            // device.
            Assert.NotEqual(AlmightyDefine.NO_ERROR, lib.SLOpenDevice(param));

            string path = ShowLevel("4095 0 0");
            Assert.Equal(AlmightyDefine.NO_ERROR, lib.SLGetMeasData(SensorLib.DataType.IMG, param, 1000));
            Assert.Equal(41.24, lib.Xval, 3);      // full red of a 100 cd/m2 Rec.709 display
            Assert.Equal(21.26, lib.Yval, 3);
            Assert.Equal(1.93, lib.Zval, 3);

            // Rewriting the same file changes the level for the next measurement; the variable
            // stays as it is.
            File.WriteAllText(path, "0 0 0\n");
            Assert.Equal(AlmightyDefine.NO_ERROR, lib.SLGetMeasData(SensorLib.DataType.IMG, param, 1000));
            // Cleanup comes before the asserts, so a failing assert leaves no file or variable
            // behind.
            File.Delete(path);
            Environment.SetEnvironmentVariable("PJSTUB_STATE", null);
            Assert.Equal(0.0, lib.Xval);
            Assert.Equal(0.0, lib.Yval);
            Assert.Equal(0.0, lib.Zval);
        }

        [Fact]
        public void SpyderX2KeyIsRefusedAndLuxModeReadsAmbientLightIntoYval()
        {
            SensorLib lib = new SensorLib();
            SensorLib.SettingParam param = new SensorLib.SettingParam();
            lib.deviceType = SensorLib.DeviceType.SpyderX2;
            Assert.NotEqual(AlmightyDefine.NO_ERROR, lib.SLOpenDevice(param));

            string path = ShowLevel("4095 4095 4095");
            param.param_spyder.measureType = false;
            Assert.Equal(AlmightyDefine.NO_ERROR, lib.SLGetMeasData(SensorLib.DataType.IMG, param, 1000));
            File.Delete(path);
            Environment.SetEnvironmentVariable("PJSTUB_STATE", null);
            Assert.Equal(314.0, lib.Yval);          // pi * 100 cd/m2 white
        }
    }
}
