/*
 * Wraps a native colour-meter library through P/Invoke so managed code can start the sensor,
 * authorize it, pick a calibration, and read X, Y, Z and ambient light values. Each public method
 * calls one native entry point and checks for the success status byte. On failure it asks the
 * library for a detailed error code, stores it in errorCode, and translates it into an
 * AlmightyDefine result or a plain number. The expected order is Startup, Authorize and
 * UseCalibration before GetXYZ, which reports NO_INITIALIZE when the library says it is not
 * initialized or not authorized. Readings are cached in private fields and read back through the
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// native DLL wrapper class for Spyder Sensor
/// </summary>
namespace Sensor_Library
{
    class SpyderIF
    {
        /// <summary>
        /// Detailed error from the most recent failed native call. It is assigned only from
        /// _GetDetailedError and is never reset after construction.
        /// </summary>
        uint errorCode;
        /// <summary>
        /// Key structure that Authorize copies into unmanaged memory before handing its address to
        /// the library.
        /// </summary>
        SpyderIF.KeyCode key;
        /// <summary>
        /// Filled by Startup from the native buffer on success, with the library version, hardware
        /// version and serial number. It keeps default values if startup fails.
        /// </summary>
        public DC_VendorData_S vendor_Data;

        /// <summary>
        /// Cached XYZ results, already divided by 1000 in GetXYZ. Each is set to MEASURE_ERROR_DATA
        /// when a read fails.
        /// </summary>
        private double _X;
        private double _Y;
        private double _Z;
        /// <summary>
        /// Last ambient light reading as returned by the native call, or MEASURE_ERROR_DATA after a
        /// failure.
        /// </summary>
        private double _Lx;
        /// <summary>
        /// Sentinel -1.0 written into the cached readings when a native read fails. A successful
        /// ambient read can never be negative, because it comes from an unsigned 16-bit value.
        /// </summary>
        private const double MEASURE_ERROR_DATA = ((double)(int)((int)-1));

        /// <summary>
        /// ByValTStr counts the terminating null in SizeConst, so at most 8 serial characters come
        /// through. Marshal.SizeOf(DC_VendorData_S) is then 2 + 2 + 9 = 13 bytes, padded to 14 for
        /// ushort alignment.
        /// </summary>
        private const int DC_SERIAL_NUMBER_LEN = (int)( 9);
               
        /// <summary>
        /// Status byte every native call returns on success. Any other value sends the wrapper to
        /// _GetDetailedError.
        /// </summary>
        private const byte DC_STATUS_SUCCESS = (byte)( 1);
        private const byte DC_STATUS_FAILURE = (byte)( 0);

        private const byte DC_LIGHTCTRL_POWER_ON  = (byte)( 3);
        private const byte DC_LIGHTCTRL_POWER_OFF = (byte)( 0);

        // Product IDs used when calling the library's initialization function
        private const ushort DC_PID_SPYDER4   = (ushort)( 1024);    // 0x0400
        private const ushort DC_PID_SPYDER5   = (ushort)( 1280);    // 0x0500
        /// <summary>
        /// The only product ID this class passes to _Startup.
        /// </summary>
        private const ushort DCX_PID_SPYDERX  = (ushort)(2560);     // 0x0A00
        
        // Types of calibration to use
        private const ulong DC_TOKYOBLUE = (ulong)( 1);
        private const ulong DC_STANDARD  = (ulong)( 2);
        private const ulong DC_NG_CCFL   = (ulong)( 3);
        private const ulong DC_WG_CCFL   = (ulong)( 4);
        private const ulong DC_NG_WLED   = (ulong)( 5);
        private const ulong DC_WG_RGBLED = (ulong)( 6);
        private const ulong DC_NG_CCFL2  = (ulong)( 7);

        // Types of calibration to use for DCX
        private const ulong DCX_CAL_GENERAL      = (ulong)( 0);
        /// <summary>
        /// UseCalibration maps its int argument 0–3 directly onto these four values.
        /// </summary>
        private const ulong DCX_CAL_STANDARD_LED = (ulong)( 1);
        private const ulong DCX_CAL_WIDE_LED     = (ulong)( 2);
        private const ulong DCX_CAL_GB_LED       = (ulong)( 3);

        // List of critical errors that your program should handle
        private const uint DC_ERROR_NOT_INITIALIZED     = (uint)( 0x00010001);
        /// <summary>
        /// Errors carry 0x0001 in the high word and the warnings below carry 0x0002. Only a few are
        /// tested in the methods' if chains; every other code falls through to the generic result
        /// of that method.
        /// </summary>
        private const uint DC_ERROR_INVALID_PARAMETER   = (uint)( 0x00010002);
        private const uint DC_ERROR_TRANSMISSION_ERROR  = (uint)( 0x00010004);
        private const uint DC_ERROR_SHORT_READ          = (uint)( 0x00010005);
        private const uint DC_ERROR_TIMEOUT             = (uint)( 0x00010006);
        private const uint DC_ERROR_BAD_AUTHORIZATION   = (uint)( 0x00010007);
        private const uint DC_ERROR_NOT_AUTHORIZED      = (uint)( 0x00010008);
        private const uint DC_ERROR_NOT_VENDOR_DEVICE   = (uint)( 0x00010009);
        private const uint DC_ERROR_INVALID_HW_VERSION  = (uint)( 0x0001000A);
        private const uint DC_ERROR_NOT_SPYDER4         = (uint)( 0x0001000B);
        private const uint DC_ERROR_NOT_SPYDER4ELITE    = (uint)( 0x0001000C);
        private const uint DC_ERROR_NOT_SPYDER4EXPRESS  = (uint)( 0x0001000D);
        private const uint DC_ERROR_WRONG_USBPID	    = (uint)( 0x0001000E);
 
        /// <summary>
        /// Startup maps this warning to 703 rather than to one of the AlmightyDefine results.
        /// </summary>
        private const uint DC_WARNING_ALREADY_INITIALIZED = (uint)( 0x00020001);
        private const uint DC_WARNING_CHECKSUM_FAILED     = (uint)( 0x00020009);

        /// <summary>
        /// Only clears errorCode; nothing touches the native library until Startup.
        /// </summary>
        public SpyderIF()
        {
            errorCode = (uint)0;
        }

        #region プロパティ
        /// <summary>
        /// Last X from GetXYZ: 0 before any read, -1.0 after a failed read. Yval and Zval follow
        /// the same rule.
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
        /// Last value from ReadAmbientLightLevel: 0 before any read, -1.0 after a failed one.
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
        /// Default sequential layout and Ansi strings place the two ushorts first, followed by an
        /// inline 9-byte serial buffer, matching what the native startup writes.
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
        /// Marshals as a 17-byte inline buffer, which holds up to 16 characters plus the
        /// terminating null.
        /// </summary>
        public struct KeyCode
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string keycode;
        }

        /// <summary>
        /// Each entry point except _Shutdown and _GetDetailedError returns a status byte that the
        /// wrappers compare with DC_STATUS_SUCCESS.
        /// </summary>
        [DllImport("dcxmtr.dll", EntryPoint = "DCX_Startup")]
        public static extern byte _Startup(IntPtr pVendorData, ushort USB_PID);

        [DllImport("dcxmtr.dll", EntryPoint = "DCX_Authorize")]
        public static extern byte _Authorize(IntPtr keycode);

        [DllImport("dcxmtr.dll", EntryPoint = "DCX_UseCalibration")]
        public static extern byte _UseCalibration(ulong type);

        [DllImport("dcxmtr.dll", EntryPoint = "DCX_GetXYZ")]
        public static extern byte _GetXYZ(ref int pX, ref int pY, ref int pZ);

        [DllImport("dcxmtr.dll", EntryPoint = "DCX_Shutdown")]
        public static extern void _Shutdown();

        /// <summary>
        /// Takes the failed status byte by reference and returns the uint code that the wrappers
        /// compare with the DC_ERROR and DC_WARNING constants.
        /// </summary>
        [DllImport("dcxmtr.dll", EntryPoint = "DCX_GetDetailedError")]
        public static extern uint _GetDetailedError(ref byte systemError);

        [DllImport("dcxmtr.dll", EntryPoint = "DCX_ReadAmbientLightLevel")]
        public static extern byte _ReadAmbientLightLevel(ref ushort pLux);

        /// <summary>
        /// Allocates a COM task-memory buffer sized for DC_VendorData_S, lets the native startup
        /// fill it, and copies it into vendor_Data on success. The buffer is freed before each
        /// return. Results are NO_ERROR, 701 for a missing DLL, 703 for the already-initialized
        /// warning, NO_C_DLL_DATA_ERROR for an invalid parameter, NO_C_DLL_USBPORT_ERROR for
        /// transmission errors or timeouts, and 705 for anything else.
        /// </summary>
        public int Startup()
        {
            IntPtr     data = Marshal.AllocCoTaskMem(Marshal.SizeOf(vendor_Data));
            byte       result;
            try
            {
                // P/Invoke loads dcxmtr.dll lazily, so when this is the first native call, a
                // missing DLL surfaces here as DllNotFoundException.
                result = _Startup(data, DCX_PID_SPYDERX);
             }
             catch (System.DllNotFoundException e )
             {
                 Marshal.FreeCoTaskMem(data);
                 return 701;
            }
            if(result == DC_STATUS_SUCCESS)
            {
                // Copies the native bytes into managed fields before the buffer is released below;
                // reading after FreeCoTaskMem would touch freed memory.
                vendor_Data = (DC_VendorData_S)Marshal.PtrToStructure(data, typeof(DC_VendorData_S));
            }
            else
            {
				// The detailed code replaces the bare status byte, and the buffer is freed before
				// any mapped code is returned.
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
        /// Marshals the fixed key into a freshly allocated buffer, passes its pointer to
        /// _Authorize, and frees the buffer on both paths. It returns NO_ERROR,
        /// NO_C_DLL_USBPORT_ERROR for transmission errors or timeouts, or 705 for every other code,
        /// including a rejected authorization.
        /// </summary>
        public int Authorize()
        {
            byte       resultCode;
            key.keycode = "XXXXXX-XXXXXX-XX"; 
            IntPtr     data = Marshal.AllocCoTaskMem(Marshal.SizeOf(key));
            // fDeleteOld is false because the buffer was just allocated and holds no earlier
            // structure to release.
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
        /// Translates the caller's index into a native calibration constant: 0 general, 1 standard
        /// LED, 2 wide LED, 3 GB LED. Any other value, such as 7 or -1, falls back to general.
        /// Failures map an invalid parameter to NO_C_DLL_DATA_ERROR, transmission errors or
        /// timeouts to NO_C_DLL_USBPORT_ERROR, and other codes to 705.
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
        /// Reads one measurement into three ints and caches them scaled by 1/1000. On failure all
        /// three cached values become -1.0 and the detailed error is mapped: invalid parameter to
        /// NO_C_DLL_DATA_ERROR, not initialized or not authorized to NO_INITIALIZE, transmission or
        /// timeout to NO_C_DLL_USBPORT_ERROR, and anything else to 705.
        /// </summary>
        public int GetXYZ(double second) {
            // Initialized because C# requires ref arguments to be definitely assigned before the
            // call.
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

            // The native integers carry three implied decimals, so a raw Y of 120345 becomes
            // 120.345. Dividing as double keeps the fraction that integer division would drop.
            _X = (double)X / 1000.0;
            _Y = (double)Y / 1000.0;
            _Z = (double)Z / 1000.0;

            return AlmightyDefine.NO_ERROR;
        }

		/// <summary>
		/// Ends the native session; no status is checked or returned.
		/// </summary>
		public void Shutdown() 
        {
            _Shutdown();
        }

        /// <summary>
        /// Stores the lux reading as a double in _Lx. On failure _Lx becomes -1.0 and the method
        /// returns NO_C_DLL_USBPORT_ERROR for transmission errors or timeouts, or 1 for every other
        /// detailed code.
        /// </summary>
        public int ReadAmbientLightLevel() 
        {
            ushort Lx = 0;
            byte resultCode = _ReadAmbientLightLevel(ref Lx);
            if (resultCode != DC_STATUS_SUCCESS) {
				errorCode = _GetDetailedError(ref resultCode);
				_Lx = MEASURE_ERROR_DATA;
				if (errorCode == DC_ERROR_TRANSMISSION_ERROR
					||  errorCode == DC_ERROR_TIMEOUT)
				{
					return AlmightyDefine.NO_C_DLL_USBPORT_ERROR;
				}
				else
				{
					return 1;
				}
            } 

            // No scaling is applied here: a raw 350 is reported as 350.0, unlike the division by
            // 1000 in GetXYZ.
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
