namespace Sensor_Library
{
    /// <summary>
    /// Return codes shared by the sensor interface classes. NO_ERROR is 0; the others sit beside
    /// the 70x codes SpyderIF and SpyderX2IF return themselves (701, 703, 705).
    /// </summary>
    public static class AlmightyDefine
    {
        public const int NO_ERROR = 0;
        public const int NO_C_DLL_DATA_ERROR = 702;
        public const int NO_C_DLL_USBPORT_ERROR = 704;
        public const int NO_INITIALIZE = 706;
    }
}
