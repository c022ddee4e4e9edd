/*
 * Holds a sky target's catalogue details as strings and works out its altitude for an observer. RA
 * and DEC stay as colon-separated text until RaToD and DecToD turn them into degrees. AltAtTime
 * passes those degrees to RaDecToAltAz.Calculate, and the altitude tests compare the result with a
 * threshold. AltAtNight samples altitude across the night around a start time, using Twilight, and
 * MinAltAtNight and MaxAltAtNight reduce those samples to one extreme.
 */
using Innovative.SolarCalculator;
using System;
using System.Collections.Generic;

namespace SupernovaPlanGenerator.Model
{
    public abstract class SkyObject : SlottableItem
    {
		public String Name { get; set; }
		public String RA { get; set; }
		public String DEC { get; set; }
       

		public double MinAlt { get; set; }
		public double MaxAlt { get; set; }

		public String LatestMag { get; set; }
		public String MinMag { get; set; }
		public String AKA { get; set; }
		public String Type { get; set; }
		public String HostGalaxy { get; set; }

		public String Offset { get; set; }
		public String LastObserved { get; set; }
		public String SpectroType { get; set; }
		public String z { get; set; }
		public String MaxMag { get; set; }
		public String MaxMagDate { get; set; }
		public String FirstObserved { get; set; }
		public String Discoverer { get; set; }
		public String SurfaceBrightness { get; set; }
		public String SizeMax { get; set; }
		public String SizeMin { get; set; }
		public String Description { get; set; }

        /// <summary>
        /// Declination in signed decimal degrees, parsed again from DEC through DecToD on every
        /// read.
        /// </summary>
        public double DECDEC
        {
            get
            {
                return DecToD(this.DEC);
            }
        }

        public static List<SkyObject> LoadData()
        {
            return null;
        }

        /// <summary>
        /// Altitude is measured from the observer's horizon, so the test is the same in both
        /// hemispheres.
        /// </summary>
        public bool IsAboveAltAtTime(DateTime time, double interval, double lat, double lon, double alt, Hemisphere hemisphere)
        {
            if(hemisphere == Hemisphere.North)
            {
                // The test is strict: an altitude exactly equal to alt is not above it.
                return AltAtTime(time, lat, lon) > alt;
            }
            else
            {
                return AltAtTime(time, lat, lon) > alt;
            }
        }

        /// <summary>
        /// Converts RA and DEC to degrees on every call; time goes to the calculator unchanged,
        /// which reads its hour and minute as universal time.
        /// </summary>
        public double AltAtTime(DateTime time, double lat, double lon)
        {
            return RaDecToAltAz.Calculate(SkyObject.RaToD(this.RA), SkyObject.DecToD(this.DEC), lat, lon, time).Alt;
        }

        /// <summary>
        /// Passes only if the highest sampled altitude of the night exceeds alt; a night with no
        /// samples gives double.MinValue and so fails.
        /// </summary>
        public bool IsAboveAltAtNight(DateTime startTime, double interval, double lat, double lon, double alt, Hemisphere hemisphere)
        {
            if(hemisphere == Hemisphere.North)
            {
                return this.MaxAltAtNight(startTime, interval, lat, lon) > alt;
            }
            else
            {
                return this.MaxAltAtNight(startTime, interval, lat, lon) > alt;
            }
            
        }

        /// <summary>
        /// Samples altitude every interval seconds from the day's sunset until sunrise.
        /// </summary>
        public Dictionary<DateTime, double> AltAtNight(DateTime startTime, double interval, double lat, double lon)
        {
            Dictionary<DateTime, double> record = new Dictionary<DateTime, double>();

            DateTime time = DateTime.Now;
            DateTime sunrise = Twilight.GetSunrise(startTime, lat, lon);
            DateTime sunset = Twilight.GetSunset(startTime, lat, lon);

            // A start before today's sunrise lies in the night that began at the previous day's
            // sunset; any later start uses today's sunset through the next day's sunrise.
            if (startTime < sunrise)
                sunset = Twilight.GetSunset(startTime.AddDays(-1), lat, lon);
            else
                sunrise = Twilight.GetSunrise(startTime.AddDays(1), lat, lon);

            time = sunset;

            // Samples include sunset and stop before sunrise; interval must be positive or time
            // never advances. A 10-hour night with interval 600 gives 36000 / 600 = 60 samples.
            while (time < sunrise)
            {
                var alt = AltAtTime(time, lat, lon);
                record.Add(time, alt);

                time = time.AddSeconds(interval);
            }
            return record;
        }

        public double MinAltAtNight(DateTime startTime, double interval, double lat, double lon)
        {
            // Starting at double.MaxValue lets any sample replace it; with no samples that value
            // is returned unchanged.
            double minAlt = double.MaxValue;

            Dictionary<DateTime, double> record = this.AltAtNight(startTime, interval, lat, lon);
            foreach (DateTime time in record.Keys)
            {
                var alt = record[time];
                if (alt < minAlt)
                    minAlt = alt;
            }
            return minAlt;
        }

        public double MaxAltAtNight(DateTime startTime, double interval, double lat, double lon)
        {
            double maxAlt = double.MinValue;

            Dictionary<DateTime, double> record = this.AltAtNight(startTime, interval, lat, lon);
            foreach (DateTime time in record.Keys)
            {
                var alt = record[time];
                if (alt > maxAlt)
                    maxAlt = alt;
            }
            return maxAlt;
        }

        /// <summary>
        /// Accepts "d:m:s" or "m:s". With three parts the degrees are parsed first, and the sign
        /// comes from negative degrees or a leading minus, which still catches "-00:30:00" where
        /// the degrees parse as zero. Minutes and seconds then take that sign, so "-12:30:36" gives
        /// -12 - 0.5 - 0.01 = -12.51.
        /// </summary>
        public static double DecToD(string value)
        {
            double dec = 0;
            string[] decParts = value.Split(':');
            if (decParts.Length == 3)
            {
                dec = double.Parse(decParts[0]);
                decParts = new string[] { decParts[1], decParts[2] };
            }
            int multValue = dec < 0 || value.TrimStart().StartsWith("-") ? -1 : 1;

            double totalMinutesVal = Math.Abs(double.Parse(decParts[0]));
            double totalSecondsVal = double.Parse(decParts[1]);
            dec = dec + (multValue * (totalMinutesVal / 60)) + (multValue * (totalSecondsVal / 3600));
            return dec;
        }

        /// <summary>
        /// Converts "h:m:s" to degrees at 15 per hour, 1/4 per minute and 1/240 per second, so
        /// "10:30:00" gives 150 + 7.5 = 157.5.
        /// </summary>
        public static double RaToD(string value)
        {
            string[] raParts = value.Split(':');
            return double.Parse(raParts[0]) * 15 + double.Parse(raParts[1]) / 4 + double.Parse(raParts[2]) / 240;
        }
        /// <summary>
        /// Same split, but the result stays in decimal hours: "10:30:00" gives 10.5.
        /// </summary>
        public static double RAToDForAPT(string value)
        {
            string[] raParts = value.Split(':');
            return double.Parse(raParts[0]) + double.Parse(raParts[1]) / 60 + double.Parse(raParts[2]) / 3600;
        }

    }
}
