using System;

namespace Sensor_Library
{
    /// <summary>
    /// The one sensor class the program uses. Set deviceType, then SLOpenDevice, SLGetMeasData and
    /// SLCloseDevice. SpyderXPro6 runs through SpyderIF and SpyderX2 through SpyderX2IF; the other
    /// device types have no interface class in this library and return ErrorCode.FAILED.
    /// </summary>
    public class SensorLib
    {
        public enum DeviceType
        {
            Spyder4,
            Spyder5,
            SpyderXPro6,
            SpyderX2,
            I1pro
        };

        public enum DataType
        {
            IMG,
            SPC
        };

        /// <summary>
        /// Settings handed to SLOpenDevice and SLGetMeasData. A value type, so the caller's field
        /// needs no construction before its members are set.
        /// </summary>
        public struct SettingParam
        {
            public SpyderParam param_spyder;
            public I1ProParam param_i1ProParam;
        }

        public struct SpyderParam
        {
            /// <summary>true: XYZ (GetXYZ); false: ambient light in lux into Yval.</summary>
            public bool measureType;
            public int calibType;
            public int r_val;
            public int g_val;
            public int b_val;
        }

        public struct I1ProParam
        {
            public int MeasureType;
            public string ColorspaceType;
        }

        public DeviceType deviceType;

        private SpyderIF spyder = new SpyderIF();
        private SpyderX2IF spyderX2 = new SpyderX2IF();

        private double _X;
        private double _Y;
        private double _Z;

        #region プロパティ
        public double Xval
        {
            get { return _X; }
        }

        public double Yval
        {
            get { return _Y; }
        }

        public double Zval
        {
            get { return _Z; }
        }

        /// <summary>Spectral data; no device in this library fills it.</summary>
        public float[] SPC;
        #endregion

        /// <summary>
        /// Startup, Authorize, then UseCalibration(param_spyder.calibType). Returns NO_ERROR only
        /// when all three succeed, else the first error code.
        /// </summary>
        public int SLOpenDevice(SettingParam param)
        {
            int e;
            switch (deviceType)
            {
                case DeviceType.SpyderXPro6:
                    e = spyder.Startup();
                    if (e == AlmightyDefine.NO_ERROR)
                    {
                        e = spyder.Authorize();
                    }
                    if (e == AlmightyDefine.NO_ERROR)
                    {
                        e = spyder.UseCalibration(param.param_spyder.calibType);
                    }
                    return e;
                case DeviceType.SpyderX2:
                    e = spyderX2.Startup();
                    if (e == AlmightyDefine.NO_ERROR)
                    {
                        e = spyderX2.Authorize();
                    }
                    if (e == AlmightyDefine.NO_ERROR)
                    {
                        e = spyderX2.UseCalibration(param.param_spyder.calibType);
                    }
                    return e;
                default:
                    return (int)ErrorCode.FAILED;
            }
        }

        public int SLSetLED(bool on)
        {
            switch (deviceType)
            {
                case DeviceType.SpyderXPro6:
                    return spyder.SetLED(on ? SpyderIF.LED_status.LED_ON : SpyderIF.LED_status.LED_OFF);
                case DeviceType.SpyderX2:
                    return spyderX2.SetLED(on ? SpyderX2IF.LED_status.LED_ON : SpyderX2IF.LED_status.LED_OFF);
                default:
                    return (int)ErrorCode.FAILED;
            }
        }

        public void SLCloseDevice()
        {
            switch (deviceType)
            {
                case DeviceType.SpyderXPro6:
                    spyder.Shutdown();
                    break;
                case DeviceType.SpyderX2:
                    spyderX2.Shutdown();
                    break;
            }
        }

        /// <summary>
        /// Only the i1Pro and the serial sensors measure in a separate step, and none of them has
        /// an interface class here, so this always fails.
        /// </summary>
        public int SLDoMeasurement(SettingParam param, out int servicePeriod)
        {
            servicePeriod = 0;
            return (int)ErrorCode.FAILED;
        }

        /// <summary>
        /// param_spyder.measureType true reads X, Y and Z; false reads the ambient light in lux
        /// into Yval. servicePeriod is in ms. On failure the interface class's -1 is stored.
        /// </summary>
        public int SLGetMeasData(DataType type, SettingParam param, int servicePeriod)
        {
            int e;
            switch (deviceType)
            {
                case DeviceType.SpyderXPro6:
                    if (param.param_spyder.measureType)
                    {
                        e = spyder.GetXYZ(servicePeriod / 1000.0);
                        _X = spyder.Xval;
                        _Y = spyder.Yval;
                        _Z = spyder.Zval;
                    }
                    else
                    {
                        e = spyder.ReadAmbientLightLevel();
                        _Y = spyder.Lx;
                    }
                    return e;
                case DeviceType.SpyderX2:
                    if (param.param_spyder.measureType)
                    {
                        e = spyderX2.GetXYZ(servicePeriod / 1000.0);
                        _X = spyderX2.Xval;
                        _Y = spyderX2.Yval;
                        _Z = spyderX2.Zval;
                    }
                    else
                    {
                        e = spyderX2.ReadAmbientLightLevel();
                        _Y = spyderX2.Lx;
                    }
                    return e;
                default:
                    return (int)ErrorCode.FAILED;
            }
        }
    }
}
