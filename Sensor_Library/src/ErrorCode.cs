#region Using Directives

using System;

#endregion

namespace Sensor_Library
{
    /// <summary>
    /// Return values form two sets: SUCCESS to OVER are small status codes, and the ER values are
    /// the sensor or library error numbers. SR3IF returns both kinds as plain ints, so callers must
    /// compare against both ranges.
    /// </summary>
    public enum ErrorCode
    {
        SUCCESS = 0,
        FAILED = 1,
        /// <summary>
        /// SR3IF returns 2 on a failed or timed-out exchange. Callers that see 2 can send the
        /// command again.
        /// </summary>
        RETRY = 2,
        /// <summary>
        /// GetMeasData returns this when the reply fields cannot be parsed into X, Y and Z.
        /// </summary>
        INVALID = 3,
        UNDER = 4,
        OVER = 5,

        /* 2**return*/
        ER200 = 200,   /* valid area is within one meter.*/
        /// <summary>
        /// Sensor error codes fall in hundred blocks: 2xx, 5xx, 7xx, 8xx, 9xx and 10xx. New codes
        /// should go into the block that matches their kind.
        /// </summary>
        ER201 = 201,    /* Out of valid area.*/
        ER202 = 202,    /* Too much noise.*/
        ER203 = 203,    /* Invalid area setting.*/
        ER204 = 204,    /* IC communication error.*/
        ER205 = 205,    /* Input parameter invalid.*/
        ER206 = 206,    /* The measurement data processing buffer  for the moving averaging process is used up.*/
        ER207 = 207,    /* measurement buffer overflow.*/
        ER208 = 208,    /* filter buffer overflow.*/
        ER209 = 209,    /* a series of measurement was aborted because one of the measurements failed during D0 or D1 command.*/

        /* 5**return*/
        ER500 = 500,    /* undefined command */
        ER501 = 501,    /* incompatible parameter */
        ER502 = 502,    /* incompatible measurement mode */
        ER503 = 503,    /* incompatible connection mode */
        ER504 = 504,    /* incompatible working status */
        ER505 = 505,    /* incompatible work mode */
        ER506 = 506,    /* incompatible measure mode */
        ER507 = 507,    /* incompatible tactile feedback mode */
        ER508 = 508,    /* incompatible LED pattern mode */
        ER509 = 509,    /* incompatible lighting condition */
        ER510 = 510,    /* incompatible measurements mm/cm/m */
        ER511 = 511,    /* incompatible distance calculation mode */

        /* 7**return*/
        ER700 = 700,    /* parallel communication error brightness error */
        ER701 = 701,    /* parallel communication error brightness save error */
        ER702 = 702,    /* incompatible CMODE RS-422 communication mode */
        ER703 = 703,    /* incompatible CMODE connect lighting state */
        ER704 = 704,    /* parameter set and HM65/62 both selected */
        ER705 = 705,    /* HM62 setting data or threshold error */
        ER706 = 706,    /* internal error in SR3 */

        /* 8**return*/
        ER800 = 800,    /* incompatible CMODE Undefined */
        /// <summary>
        /// SR3IF returns ER801 for any port open, close or write failure, and also when OpenDevice
        /// is called on a port that is already open.
        /// </summary>
        ER801 = 801,    /* incompatible CMODE with RS-232C communication error */
        ER802 = 802,    /* incompatible CMODE ASIC error */
        /// <summary>
        /// SR3IF returns this when SetConnectMode is called before OpenDevice has succeeded.
        /// </summary>
        ER803 = 803,    /* incompatible CMODE RS-232C communication not connected */
        /// <summary>
        /// SR3IF returns this from OpenDevice when the port name is null.
        /// </summary>
        ER804 = 804,    /* RS-232C communication port can not be opened */
        ER805 = 805,    /* RS-232C communication pointer error */
        ER806 = 806,    /* Incompatible CMODE out of measuring range (area measurements) */
        /// <summary>
        /// SR3IF returns this when a measurement is requested before remote mode (RM) has been set.
        /// </summary>
        ER807 = 807,    /* Incompatible CMODE RS-232C communication disconnected */
        ER808 = 808,    /* RS-232C communication port is already opened */
        ER809 = 809,    /* incompatible CMODE AD port select */

        /* 9**return*/
        ER900 = 900,    /* Thread creation */
        ER901 = 901,    /* Thread termination */
        ER902 = 902,    /* Semaphore already set */
        ER903 = 903,    /* Semaphore already released */
        ER904 = 904,    /* Semaphore timeout */
        ER905 = 905,    /* Semaphore handle closed */
        ER906 = 906,    /* Semaphore max count */
        ER907 = 907,    /* Semaphore termination error */

        /* 10**return*/
        ER1000 = 1000,    /* framework internal library fault */
        ER1001 = 1001,    /* unexpected Exception in libarary */
        ER1002 = 1002,    /* unexpected SehException in libarary */
        ER1003 = 1003,    /* unable to lock resources. timeout error */
        ER1004 = 1004,    /* api allready running */
        ER1005 = 1005,    /* protected resource allready locked in current thread */
    }
}
