/*
 * Exposes a second-generation native meter library through P/Invoke, offering the same start,
 * authorize, calibrate and measure sequence with the same result mapping. Every wrapper method
 * calls one DCX2 entry point and treats any status other than 1 as failure. On failure it fetches
 * the detailed code into errorCode and converts it into an AlmightyDefine result or a plain
 * number. GetXYZ needs a session opened by Startup and Authorize; otherwise the library's
 * not-initialized or not-authorized codes come back as NO_INITIALIZE. Successful readings are
 * cached in fields exposed by read-only properties, and failed ones are overwritten with -1.0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// native DLL wrapper class for Spyder Sensor
/// </summary>
namespace Sensor_Library
{
    class SpyderX2IF
    {
        /// <summary>
        /// Holds the detailed code from the latest failed native call. It starts at 0 and is
        /// overwritten, never cleared, by each failure path.
        /// </summary>
        uint errorCode;
        /// <summary>
        /// Key copied into unmanaged memory by Authorize.
        /// </summary>
        SpyderX2IF.KeyCode key;
        /// <summary>
        /// Populated by Startup only when the native startup succeeds; otherwise it keeps its
        /// default values.
        /// </summary>
        public DC_VendorData_S vendor_Data;

        /// <summary>
        /// Measurement cache written by GetXYZ after dividing the native integers by 1000, or -1.0
        /// after a failed read.
        /// </summary>
        private double _X;
        private double _Y;
        private double _Z;
        /// <summary>
        /// Ambient reading from ReadAmbientLightLevel, unscaled, or -1.0 after a failed read.
        /// </summary>
        private double _Lx;
        /// <summary>
        /// Failure marker equal to -1.0. No successful ambient value can equal it, because that
        /// reading comes from a ushort.
        /// </summary>
        private const double MEASURE_ERROR_DATA = ((double)(int)((int)-1));

        /// <summary>
        /// With ByValTStr the null terminator takes one slot, leaving room for 7 serial characters.
        /// The struct then marshals as 2 + 2 + 8 = 12 bytes, which already fits ushort alignment.
        /// </summary>
        private const int DC_SERIAL_NUMBER_LEN = (int)( 8);
               
        /// <summary>
        /// Native calls report success with this byte; every other value triggers
        /// _GetDetailedError.
        /// </summary>
        private const byte DC_STATUS_SUCCESS = (byte)( 1);
        private const byte DC_STATUS_FAILURE = (byte)( 0);

        private const byte DC_LIGHTCTRL_POWER_ON  = (byte)( 3);
        private const byte DC_LIGHTCTRL_POWER_OFF = (byte)( 0);

        // Product IDs used when calling the library's initialization function
        private const ushort DC_PID_SPYDER4   = (ushort)( 1024);    // 0x0400
        private const ushort DC_PID_SPYDER5   = (ushort)( 1280);    // 0x0500
        private const ushort DCX_PID_SPYDERX  = (ushort)(2560);     // 0x0A00
        /// <summary>
        /// Product ID passed to _Startup; the other IDs above are not passed anywhere in this
        /// class.
        /// </summary>
        private const ushort DCX_PID_SPYDERX2 = (ushort)(2570);     // 0x0A0A
        
        // Types of calibration to use
        private const ulong DC_TOKYOBLUE = (ulong)( 1);
        private const ulong DC_STANDARD  = (ulong)( 2);
        private const ulong DC_NG_CCFL   = (ulong)( 3);
        private const ulong DC_WG_CCFL   = (ulong)( 4);
        private const ulong DC_NG_WLED   = (ulong)( 5);
        private const ulong DC_WG_RGBLED = (ulong)( 6);
        private const ulong DC_NG_CCFL2  = (ulong)( 7);

        // Types of calibration to use for DCX
        private const ulong DCX_CAL_GENERAL        = (ulong)(0);
        /// <summary>
        /// UseCalibration maps its int argument onto these values one to one for 0 through 3.
        /// </summary>
        private const ulong DCX_CAL_STANDARD_LED   = (ulong)(1);
        private const ulong DCX_CAL_WIDE_LED       = (ulong)(2);
        private const ulong DCX_CAL_GB_LED         = (ulong)(3);
        private const ulong DCX_CAL_HIGH_BRIGHTNESS = (ulong)(4);

        // List of critical errors that your program should handle
        private const uint DC_ERROR_NOT_INITIALIZED     = (uint)( 0x00010001);
        /// <summary>
        /// Only invalid parameter, not initialized, not authorized, transmission error and timeout
        /// get their own results in the wrappers. The other codes here reach callers as 705 from
        /// Startup, Authorize, UseCalibration and GetXYZ, or as 1 from ReadAmbientLightLevel.
        /// </summary>
        private const uint DC_ERROR_INVALID_PARAMETER   = (uint)( 0x00010002);
        private const uint DC_ERROR_SHORT_WRITE         = (uint)( 0x00010003);
        private const uint DC_ERROR_TRANSMISSION_ERROR  = (uint)( 0x00010004);
        private const uint DC_ERROR_SHORT_READ          = (uint)( 0x00010005);
        private const uint DC_ERROR_TIMEOUT             = (uint)( 0x00010006);
        private const uint DC_ERROR_BAD_AUTHORIZATION   = (uint)( 0x00010007);
        private const uint DC_ERROR_NOT_AUTHORIZED      = (uint)( 0x00010008);
        private const uint DC_ERROR_INVALID_HW_VERSION  = (uint)( 0x0001000A);
        private const uint DC_ERROR_WRONG_USBPID	    = (uint)( 0x0001000E);
        private const uint DC_ERROR_NOT_SPYDERX         = (uint)( 0x00010010);
        private const uint DC_ERROR_INIT_USB            = (uint)( 0x00010011);
        private const uint DC_ERROR_OPEN_USB            = (uint)( 0x00010012);
        private const uint DC_ERROR_CLAIM_USB           = (uint)( 0x00010013);
        private const uint DC_ERROR_CONTROL_USB         = (uint)( 0x00010014);
        private const uint DC_ERROR_BAD_CHECKSUM_USB    = (uint)( 0x00010015);

        private const uint DC_LAST_FATAL_ERROR            = (uint)( 0x0001FFFF);

        /// <summary>
        /// Startup turns this warning into 703.
        /// </summary>
        private const uint DC_WARNING_ALREADY_INITIALIZED = (uint)( 0x00020001);
        private const uint DC_WARNING_CHECKSUM_FAILED     = (uint)( 0x00020009);

        private const uint DC_LAST_WARNING                = (uint)( 0x0002FFFF);

        /// <summary>
        /// Sets errorCode to 0 and makes no native call; the library is first touched by Startup.
        /// </summary>
        public SpyderX2IF()
        {
            errorCode = (uint)0;
        }

#region プロパティ
        /// <summary>
        /// X from the last GetXYZ: 0 if none has run yet, -1.0 if the last one failed. Yval and
        /// Zval behave the same way.
        /// </summary>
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

        /// <summary>
        /// Lux from the last ReadAmbientLightLevel: 0 if none has run yet, -1.0 if it failed.
        /// </summary>
        public double Lx
        {
            get { return _Lx; }
        }
#endregion
        public enum DeviceType 
        {
            OEM, 
            DataColor 
        };

        /// <summary>
        /// Receives the native startup output. The default sequential layout with Ansi characters
        /// gives two ushorts followed by an 8-byte inline serial buffer.
        /// </summary>
        public struct DC_VendorData_S
        {
            public ushort DLLVersion;
            public ushort HardwareVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DC_SERIAL_NUMBER_LEN)]
            public string SerialNumber;
        }

        public enum LED_status : byte
        {
            LED_OFF     = 0,
            LED_BREATHE = 1,
            LED_ON      = 2
        };

        /// <summary>
        /// Marshals inline as 17 bytes: up to 16 characters and a terminating null.
        /// </summary>
        public struct KeyCode
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string keycode;
        }

        /// <summary>
        /// All DCX2 imports except _Shutdown and _GetDetailedError return a status byte that the
        /// wrappers test against DC_STATUS_SUCCESS.
        /// </summary>
        [DllImport("dcx2mtr.dll", EntryPoint = "DCX2_Startup")]
        public static extern byte _Startup(IntPtr pVendorData, ushort USB_PID);

        [DllImport("dcx2mtr.dll", EntryPoint = "DCX2_Authorize")]
        public static extern byte _Authorize(IntPtr keycode);

        [DllImport("dcx2mtr.dll", EntryPoint = "DCX2_UseCalibration")]
        public static extern byte _UseCalibration(ulong type);

        [DllImport("dcx2mtr.dll", EntryPoint = "DCX2_GetXYZ")]
        public static extern byte _GetXYZ(ref int pX, ref int pY, ref int pZ);

        [DllImport("dcx2mtr.dll", EntryPoint = "DCX2_Shutdown")]
        public static extern void _Shutdown();
        
        /// <summary>
        /// Receives the failed status byte by reference and returns the detailed uint code matched
        /// against the constants above.
        /// </summary>
        [DllImport("dcx2mtr.dll", EntryPoint = "DCX2_GetDetailedError")]
        public static extern uint _GetDetailedError(ref byte systemError);

        [DllImport("dcx2mtr.dll", EntryPoint = "DCX2_ReadAmbientLightLevel")]
        public static extern byte _ReadAmbientLightLevel(ref ushort pLux);

        /// <summary>
        /// Allocates an unmanaged buffer of Marshal.SizeOf(vendor_Data) bytes for the native
        /// startup and copies the result into vendor_Data on success, releasing the buffer before
        /// every return. It returns NO_ERROR, 701 when dcx2mtr.dll cannot be found, 703 on the
        /// already-initialized warning, NO_C_DLL_DATA_ERROR on an invalid parameter,
        /// NO_C_DLL_USBPORT_ERROR on a transmission error or timeout, and 705 otherwise.
        /// </summary>
        public int Startup()
        {
            IntPtr     data = Marshal.AllocCoTaskMem(Marshal.SizeOf(vendor_Data));
            byte       result;
            try
            {
                // The DLL is loaded lazily by P/Invoke, so its absence shows up as
                // DllNotFoundException on the first native call made.
                result = _Startup(data, DCX_PID_SPYDERX2);
             }
             catch (System.DllNotFoundException e )
             {
                 Marshal.FreeCoTaskMem(data);
                 return 701;
            }
			if (result == DC_STATUS_SUCCESS)
			{
				// Must run before the buffer is freed below, since PtrToStructure reads directly
				// from it.
				vendor_Data = (DC_VendorData_S)Marshal.PtrToStructure(data, typeof(DC_VendorData_S));
			}
			else
			{
				// The detailed error is requested before the buffer is released and before the
				// mapped code is returned.
				errorCode = _GetDetailedError(ref result);
				Marshal.FreeCoTaskMem(data);
				if (errorCode == DC_WARNING_ALREADY_INITIALIZED)
				{
					return 703;
				}
				else if (errorCode == DC_ERROR_INVALID_PARAMETER)
				{
					return AlmightyDefine.NO_C_DLL_DATA_ERROR;
				}
				else if (errorCode == DC_ERROR_TRANSMISSION_ERROR
					|| errorCode == DC_ERROR_TIMEOUT)
				{
					return AlmightyDefine.NO_C_DLL_USBPORT_ERROR;
				}
				else
				{
					return 705;
				}
			}

            Marshal.FreeCoTaskMem(data);

            return AlmightyDefine.NO_ERROR;
        }

        /// <summary>
        /// Copies the key struct into a new unmanaged buffer with StructureToPtr, passes the
        /// pointer to _Authorize, and frees the buffer whatever the outcome. Transmission errors
        /// and timeouts map to NO_C_DLL_USBPORT_ERROR; every other failure, bad authorization
        /// included, maps to 705.
        /// </summary>
        public int Authorize()
        {
            byte       resultCode;
            key.keycode = "XXXXXX-XXXXXX-XX"; 
            IntPtr     data = Marshal.AllocCoTaskMem(Marshal.SizeOf(key));
            // fDeleteOld is false since the freshly allocated buffer contains no earlier structure
            // to clean up.
            Marshal.StructureToPtr(key, data, false);
            
            resultCode = _Authorize(data);
            if (resultCode != DC_STATUS_SUCCESS)
            {
				errorCode = _GetDetailedError(ref resultCode);
				Marshal.FreeCoTaskMem(data);
				if (errorCode == DC_ERROR_TRANSMISSION_ERROR
					 || errorCode == DC_ERROR_TIMEOUT)
				{
					return AlmightyDefine.NO_C_DLL_USBPORT_ERROR;
				}
				else
				{
					return 705;
				}
			}
            Marshal.FreeCoTaskMem(data);

            return AlmightyDefine.NO_ERROR;
        }

        /// <summary>
        /// Indices 0 to 3 select general, standard LED, wide LED and GB LED calibration; every
        /// other value, such as 5 or -1, uses general. On failure an invalid parameter maps to
        /// NO_C_DLL_DATA_ERROR, a transmission error or timeout to NO_C_DLL_USBPORT_ERROR, and any
        /// other code to 705.
        /// </summary>
        public int UseCalibration(int type)
        {
            ulong      calibrationType;
            byte       resultCode;
            switch (type)
            {
                case 0:
                    calibrationType = DCX_CAL_GENERAL;
                    break;
                case 1:
                    calibrationType = DCX_CAL_STANDARD_LED;
                    break;
                case 2:
                    calibrationType = DCX_CAL_WIDE_LED;
                    break;
                case 3:
                    calibrationType = DCX_CAL_GB_LED;
                    break;
                default:
                    calibrationType = DCX_CAL_GENERAL;
                    break;
            }
            resultCode = _UseCalibration(calibrationType);
            if (resultCode != DC_STATUS_SUCCESS)
            {
				errorCode = _GetDetailedError(ref resultCode);
				if (errorCode == DC_ERROR_INVALID_PARAMETER)
				{
					return AlmightyDefine.NO_C_DLL_DATA_ERROR;
				}
				else if (errorCode == DC_ERROR_TRANSMISSION_ERROR
					  || errorCode == DC_ERROR_TIMEOUT)
				{
					return AlmightyDefine.NO_C_DLL_USBPORT_ERROR;
				}
				else
				{
					return 705;
				}
			}
            return AlmightyDefine.NO_ERROR;
        }

        /// <summary>
        /// Performs one native read of three integers. On success it caches each divided by 1000.
        /// On failure it sets all three to -1.0 and maps the detailed code: invalid parameter to
        /// NO_C_DLL_DATA_ERROR, not initialized or not authorized to NO_INITIALIZE, transmission or
        /// timeout to NO_C_DLL_USBPORT_ERROR, and otherwise 705.
        /// </summary>
        public int GetXYZ(double second) {
            // Given initial values because ref arguments must be definitely assigned in C#.
            int X = 0;
            int Y = 0;
            int Z = 0;
            byte resultCode = _GetXYZ(ref X, ref Y, ref Z);
             if (resultCode != DC_STATUS_SUCCESS) {
                errorCode = _GetDetailedError(ref resultCode);
                 _X = MEASURE_ERROR_DATA;
                 _Y = MEASURE_ERROR_DATA;
                 _Z = MEASURE_ERROR_DATA;
                 if (errorCode == DC_ERROR_INVALID_PARAMETER)
                 {
                     return AlmightyDefine.NO_C_DLL_DATA_ERROR;
                 }
                 else if (errorCode == DC_ERROR_NOT_INITIALIZED 
                         || errorCode == DC_ERROR_NOT_AUTHORIZED)
                 {
                    return AlmightyDefine.NO_INITIALIZE;
                 }
                 else if (errorCode == DC_ERROR_TRANSMISSION_ERROR
                       || errorCode == DC_ERROR_TIMEOUT)
                {
                    return AlmightyDefine.NO_C_DLL_USBPORT_ERROR;
                }
                else
                {
                    return 705;
                }
            } 

            // Each native unit is one thousandth, so a raw X of 95047 is cached as 95.047; the
            // double division keeps the fractional part.
            _X = (double)X / 1000.0;
            _Y = (double)Y / 1000.0;
            _Z = (double)Z / 1000.0;

            return AlmightyDefine.NO_ERROR;
        }

		/// <summary>
		/// Closes the native session without checking any status.
		/// </summary>
		public void Shutdown() 
        {
            _Shutdown();
        }

        /// <summary>
        /// Reads lux into a ushort, so successful values range from 0 to 65535. On failure it
        /// caches -1.0 and returns NO_C_DLL_USBPORT_ERROR for transmission errors or timeouts, or 1
        /// for any other detailed code.
        /// </summary>
        public int ReadAmbientLightLevel() 
        {
            ushort Lx = 0;
			byte resultCode = _ReadAmbientLightLevel(ref Lx);
			if (resultCode != DC_STATUS_SUCCESS) {
				errorCode = _GetDetailedError(ref resultCode);
				_Lx = MEASURE_ERROR_DATA;
				if (errorCode == DC_ERROR_TRANSMISSION_ERROR || errorCode == DC_ERROR_TIMEOUT)
				{
					return AlmightyDefine.NO_C_DLL_USBPORT_ERROR;
				}
				else
				{
					return 1;
				}
            } 

            // Stored without scaling, so a raw 420 becomes 420.0.
            _Lx = (double)Lx;
            
            return AlmightyDefine.NO_ERROR;
        }

        public int WriteAmbientLightControlRegVal(bool switch_LightCtrl)
        {
			byte resultCode = 1;

            if (resultCode != DC_STATUS_SUCCESS) {
				errorCode = _GetDetailedError(ref resultCode);
				if (errorCode == DC_ERROR_TRANSMISSION_ERROR
					 || errorCode == DC_ERROR_TIMEOUT)
				{
					return AlmightyDefine.NO_C_DLL_USBPORT_ERROR;
				}
				else
				{
					return 1;
				}
			}
			return AlmightyDefine.NO_ERROR;
		}

		public int SetLED(LED_status status) 
        {
			byte resultCode = 1;

			if (resultCode != DC_STATUS_SUCCESS) {
				errorCode = _GetDetailedError(ref resultCode);
				if (errorCode == DC_ERROR_TRANSMISSION_ERROR
					 || errorCode == DC_ERROR_TIMEOUT)
				{
					return AlmightyDefine.NO_C_DLL_USBPORT_ERROR;
				}
				else
				{
					return 1;
				}
			}
			return AlmightyDefine.NO_ERROR;
        }


    }
}
