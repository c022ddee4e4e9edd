/*
 * Converts equatorial coordinates in degrees to altitude and azimuth in degrees for an observer's
 * latitude, longitude and time, returned together in an AltAz.
 */
using System;

namespace SupernovaPlanGenerator
{
    class RaDecToAltAz 
    {

        double RA = 250.425;//°
        double Dec = 36.46667;//°
        double Lat = 51.76954;//°
        double Long = 4.605606;//°


        public class AltAz
        {
            public double Alt { get; set; }
            public double Az { get; set; }
        }

        public static AltAz Calculate(double RA, double Dec, double Lat, double Long)
        {
            // Uses the current UTC time.
            return Calculate(RA, Dec, Lat, Long, DateTime.UtcNow);
        }
        public static AltAz Calculate(double RA, double Dec, double Lat, double Long, DateTime Date)
        {
            // Days elapsed since noon UTC on 1 January 2000, the J2000 epoch.
            double d = (Date - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays;//days
            // Approximate local sidereal time in degrees; Date's hour and minute serve as
            // universal time and its seconds are dropped.
            double t = (100.46 + 0.985647 * d + Long + 15 * (Date.Hour + Date.Minute / 60d) + 360) % 360;//°
            double lha = (t - RA + 360) % 360;//°
            double lhad = lha * Math.PI / 180;//rad
            double Decd = Dec * Math.PI / 180;//rad

            double x = Math.Cos(lhad) * Math.Cos(Decd);
            double y = Math.Sin(lhad) * Math.Cos(Decd);
            double z = Math.Sin(Decd);

            // Rotates the equatorial unit vector by the colatitude, 90 - Lat, into the observer's
            // horizon frame.
            double xhor = x * Math.Cos((90 - Lat) * Math.PI / 180) - z * Math.Sin((90 - Lat) * Math.PI / 180);
            double yhor = y;
            double zhor = x * Math.Sin((90 - Lat) * Math.PI / 180) + z * Math.Cos((90 - Lat) * Math.PI / 180);

            double Azr = Math.Atan2(yhor, xhor);
            // Adding 180 shifts the atan2 result from (-180, 180] into (0, 360].
            double Azd = Azr * 180 / Math.PI + 180;
            double Altr = Math.Asin(zhor);
            double Altd = Altr * 180 / Math.PI;

            return new AltAz { Alt = Altd, Az = Azd };
        }
    }
}
