/*
 * Stand-in for the colour sensor drivers (no sensor here): built twice by gcc, into
 * libdcxmtr.so (DCX_*, for SpyderIF) and, with -DDCX2, libdcx2mtr.so (DCX2_*, for SpyderX2IF).
 * GetXYZ measures the R/G/B level the projector stand-in shows, read from the state file
 * $PJSTUB_STATE (default $TMPDIR or /tmp, "/pjstub_state": one line "R G B", 12-bit each;
 * no file measures black), as a gamma 2.2 display with Rec.709 primaries and a 100 cd/m2 white.
 * Authorize always refuses: the vendor key check stays in force.
 */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>

#ifdef DCX2
#define FN(name) DCX2_##name
#define SERIAL_LEN 8
#else
#define FN(name) DCX_##name
#define SERIAL_LEN 9
#endif

#define SUCCESS 1
#define FAILURE 0
#define ERROR_INVALID_PARAMETER  0x00010002u
#define ERROR_BAD_AUTHORIZATION  0x00010007u
#define PEAK_LUMINANCE 100.0

typedef struct {
    unsigned short DLLVersion;
    unsigned short HardwareVersion;
    char SerialNumber[SERIAL_LEN];
} VendorData;

static unsigned int lastError;

static unsigned char fail(unsigned int error)
{
    lastError = error;
    return FAILURE;
}

/* X, Y, Z in cd/m2 of the level in the state file */
static void measure(double xyz[3])
{
    static const double m[3][3] = {
        { 0.4124, 0.3576, 0.1805 },
        { 0.2126, 0.7152, 0.0722 },
        { 0.0193, 0.1192, 0.9505 } };
    char path[4096];
    const char *env = getenv("PJSTUB_STATE");
    const char *tmp = getenv("TMPDIR");
    int level[3] = { 0, 0, 0 };
    double lin[3];
    FILE *f;
    int i;

    if (env && *env)
        snprintf(path, sizeof path, "%s", env);
    else
        snprintf(path, sizeof path, "%s/pjstub_state", tmp && *tmp ? tmp : "/tmp");
    f = fopen(path, "r");
    if (f) {
        if (fscanf(f, "%d %d %d", &level[0], &level[1], &level[2]) != 3)
            level[0] = level[1] = level[2] = 0;
        fclose(f);
    }
    for (i = 0; i < 3; i++) {
        int l = level[i] < 0 ? 0 : level[i] > 4095 ? 4095 : level[i];
        lin[i] = pow(l / 4095.0, 2.2);
    }
    for (i = 0; i < 3; i++)
        xyz[i] = PEAK_LUMINANCE * (m[i][0] * lin[0] + m[i][1] * lin[1] + m[i][2] * lin[2]);
}

unsigned char FN(Startup)(VendorData *pVendorData, unsigned short usbPid)
{
    if (!pVendorData)
        return fail(ERROR_INVALID_PARAMETER);
    pVendorData->DLLVersion = 1;
    pVendorData->HardwareVersion = 1;
    snprintf(pVendorData->SerialNumber, SERIAL_LEN, "%s", "STUB0001");
    return SUCCESS;
}

unsigned char FN(Authorize)(const char *keycode)
{
    return fail(ERROR_BAD_AUTHORIZATION);
}

unsigned char FN(UseCalibration)(unsigned long long type)
{
    return type <= 4 ? SUCCESS : fail(ERROR_INVALID_PARAMETER);
}

unsigned char FN(GetXYZ)(int *pX, int *pY, int *pZ)
{
    double xyz[3];

    if (!pX || !pY || !pZ)
        return fail(ERROR_INVALID_PARAMETER);
    measure(xyz);
    *pX = (int)lround(xyz[0] * 1000.0);
    *pY = (int)lround(xyz[1] * 1000.0);
    *pZ = (int)lround(xyz[2] * 1000.0);
    return SUCCESS;
}

void FN(Shutdown)(void)
{
}

unsigned int FN(GetDetailedError)(unsigned char *systemError)
{
    if (systemError)
        *systemError = 0;
    return lastError;
}

/* illuminance of the level at the lens: pi times the luminance of a matte white screen */
unsigned char FN(ReadAmbientLightLevel)(unsigned short *pLux)
{
    double xyz[3];

    if (!pLux)
        return fail(ERROR_INVALID_PARAMETER);
    measure(xyz);
    *pLux = (unsigned short)lround(M_PI * xyz[1]);
    return SUCCESS;
}
