/* Stand-in for the native library bename.dll that c_namefunction.countsolartime imports
 * (src/c_namefunction/countsolartime.cs). Built by dalridor/dalridor.csproj into
 * libbename.so, which Mono finds for DllImport("bename.dll") beside the assemblies.
 *
 * Both calls take a longitude in degrees east and a clock time as seconds from 1970 counted on
 * the clock of the 120°E zone (Beijing time, no time-zone conversion), and return the same kind
 * of count:
 *   getfalsesolartime: mean solar time = clock time + 4 minutes per degree east of 120°E;
 *   getsolartime:      true solar time = mean solar time + the equation of time (NOAA series). */
#include <math.h>
#include <stdint.h>
#include <time.h>

uint32_t getfalsesolartime(double longitude, uint32_t unixtime)
{
    return (uint32_t)((int64_t)unixtime + (int64_t)lround((longitude - 120.0) * 240.0));
}

/* Equation of time in minutes for the moment given on the 120°E clock. */
static double equationoftime(uint32_t unixtime)
{
    time_t utc = (time_t)unixtime - 8 * 3600;
    struct tm t;
    gmtime_r(&utc, &t);
    int year = t.tm_year + 1900;
    double days = ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0) ? 366.0 : 365.0;
    double g = 2.0 * M_PI / days * (t.tm_yday + (t.tm_hour + t.tm_min / 60.0 - 12.0) / 24.0);
    return 229.18 * (0.000075 + 0.001868 * cos(g) - 0.032077 * sin(g)
                     - 0.014615 * cos(2 * g) - 0.040849 * sin(2 * g));
}

uint32_t getsolartime(double longitude, uint32_t unixtime)
{
    uint32_t mean = getfalsesolartime(longitude, unixtime);
    return (uint32_t)((int64_t)mean + (int64_t)lround(equationoftime(unixtime) * 60.0));
}
