/*
 * Wraps the SolarTimes calculator to return the sunrise or sunset for one day at a latitude and
 * longitude; each call builds a fresh SolarTimes and keeps no state.
 */
using Innovative.Geometry;
using Innovative.SolarCalculator;
using System;

namespace SupernovaPlanGenerator.Model
{
    public class Twilight
    {
        public static DateTime GetSunrise(DateTime day, double lat, double lon)
        {
            
            var location = new Innovative.SolarCalculator.SolarTimes(day, lat, lon);
            return location.Sunrise;
        }

        public static DateTime GetSunset(DateTime day, double lat, double lon)
        {
            var location = new Innovative.SolarCalculator.SolarTimes(day, lat, lon);
            return location.Sunset;
        }
    }
}
