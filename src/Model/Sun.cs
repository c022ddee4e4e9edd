/*
 * Finds the sunrise and sunset around a given time by comparing that time with the same day's
 * sunrise from Twilight.
 */
using Innovative.Geometry;
using Innovative.SolarCalculator;
using System;

namespace SupernovaPlanGenerator.Model
{
    public class Sun
    {
        public static DateTime GetSunrise(DateTime startTime, double lat, double lon)
        {
            DateTime sunrise = Twilight.GetSunrise(startTime, lat, lon);
            DateTime sunset = Twilight.GetSunset(startTime, lat, lon);
            // A time before today's sunrise gets today's sunrise; any later time gets the next
            // day's sunrise.
            if (startTime < sunrise)
                sunrise = Twilight.GetSunrise(startTime, lat, lon);
            else
                sunrise = Twilight.GetSunrise(startTime.AddDays(1), lat, lon);

            return sunrise;
        }

        public static DateTime GetSunset(DateTime startTime, double lat, double lon)
        {
            DateTime sunrise = Twilight.GetSunrise(startTime, lat, lon);
            DateTime sunset = Twilight.GetSunset(startTime, lat, lon);
            // Before sunrise the night began at the previous day's sunset; from sunrise on,
            // today's sunset is returned, even while it is still ahead.
            if (startTime < sunrise)
                sunset = Twilight.GetSunset(startTime.AddDays(-1), lat, lon);
            else
                sunset = Twilight.GetSunset(startTime, lat, lon);

            return sunset;
        }
    }
}
