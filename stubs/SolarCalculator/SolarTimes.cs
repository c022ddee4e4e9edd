// Stand-in for the SolarCalculator package (NuGet does not serve it here): sunrise and sunset
// of one calendar day at one place, in UTC, from the usual sunrise equation (solar declination
// and equation of time from the fractional year, the sun's centre at -0.833°).
using Innovative.Geometry;
using System;

namespace Innovative.SolarCalculator
{
    public class SolarTimes
    {
        private readonly DateTime _Day;
        private readonly double _Latitude;
        private readonly double _Longitude;

        /// <summary>
        /// Latitude and longitude in degrees, north and east positive.
        /// </summary>
        public SolarTimes(DateTime day, double latitude, double longitude)
        {
            _Day = day.Date;
            _Latitude = latitude;
            _Longitude = longitude;
        }

        public DateTime Sunrise
        {
            get { return AtHourAngle(-1); }
        }

        public DateTime Sunset
        {
            get { return AtHourAngle(1); }
        }

        /// <summary>
        /// Noon of the day shifted by the sunrise hour angle, before noon (-1) or after it (1).
        /// Where the sun does not rise or set that day the hour angle is clamped to 0° or 180°.
        /// </summary>
        private DateTime AtHourAngle(int side)
        {
            double gamma = 2 * Math.PI / 365 * (_Day.DayOfYear - 1);
            double equationOfTime = 229.18 * (0.000075 + 0.001868 * Math.Cos(gamma) - 0.032077 * Math.Sin(gamma)
                - 0.014615 * Math.Cos(2 * gamma) - 0.040849 * Math.Sin(2 * gamma));
            double declination = 0.006918 - 0.399912 * Math.Cos(gamma) + 0.070257 * Math.Sin(gamma)
                - 0.006758 * Math.Cos(2 * gamma) + 0.000907 * Math.Sin(2 * gamma)
                - 0.002697 * Math.Cos(3 * gamma) + 0.00148 * Math.Sin(3 * gamma);
            double latitude = Angle.ToRadians(_Latitude);
            double cosHourAngle = (Math.Sin(Angle.ToRadians(-0.833)) - Math.Sin(latitude) * Math.Sin(declination))
                / (Math.Cos(latitude) * Math.Cos(declination));
            double hourAngle = Angle.ToDegrees(Math.Acos(Math.Max(-1, Math.Min(1, cosHourAngle))));
            double minutes = 720 - 4 * (_Longitude - side * hourAngle) - equationOfTime;
            return DateTime.SpecifyKind(_Day, DateTimeKind.Utc).AddMinutes(minutes);
        }
    }
}
