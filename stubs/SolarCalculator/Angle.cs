// Stand-in for the SolarCalculator package's Innovative.Geometry namespace: only the
// degree/radian conversions that the stand-in's SolarTimes uses.
using System;

namespace Innovative.Geometry
{
    public static class Angle
    {
        public static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        public static double ToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }
    }
}
