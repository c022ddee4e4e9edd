/*
 * Tests the astronomy helpers at a fixed northern site: which night a start time belongs to,
 * sexagesimal parsing, the RA/Dec to altitude/azimuth conversion against a known example, and the
 * per-target night sampling and altitude checks in both hemispheres.
 */
using SupernovaPlanGenerator.Model;
using System;
using System.Linq;
using Xunit;

namespace SupernovaPlanGenerator.Tests
{
    public class SkyObjectTests
    {
        private const double _Latitude = 51.77;
        private const double _Longitude = 4.6;

        [Fact]
        public void NightIsTheOneTheStartTimeFallsIn()
        {
            // Two hours after midnight still belongs to the night that began the previous evening,
            // so its sunset falls on the day before.
            var afterMidnight = new DateTime(2026, 12, 13, 2, 0, 0, DateTimeKind.Utc);
            Assert.Equal(new DateTime(2026, 12, 12), Sun.GetSunset(afterMidnight, _Latitude, _Longitude).Date);
            Assert.Equal(new DateTime(2026, 12, 13), Sun.GetSunrise(afterMidnight, _Latitude, _Longitude).Date);

            // At 20:00 the night began this evening and ends the next morning, and the start lies
            // between the two.
            var evening = new DateTime(2026, 12, 13, 20, 0, 0, DateTimeKind.Utc);
            DateTime sunset = Sun.GetSunset(evening, _Latitude, _Longitude);
            DateTime sunrise = Sun.GetSunrise(evening, _Latitude, _Longitude);
            Assert.Equal(new DateTime(2026, 12, 13), sunset.Date);
            Assert.Equal(new DateTime(2026, 12, 14), sunrise.Date);
            Assert.InRange(evening, sunset, sunrise);
        }

        [Fact]
        public void SexagesimalStringsConvertToDegreesAndHours()
        {
            // RA in hours times 15 gives degrees: 12.5 h × 15 = 187.5°; the APT form keeps hours,
            // 12.5.
            Assert.Equal(187.5, SkyObject.RaToD("12:30:00"), 6);
            Assert.Equal(12.5, SkyObject.RAToDForAPT("12:30:00"), 6);
            Assert.Equal(45.25, SkyObject.DecToD("+45:15:00"), 6);
            Assert.Equal(-12.5, SkyObject.DecToD("-12:30:00"), 6);
            // The sign has to come from the string: "-00" parsed as a number is 0, so taking it
            // from the degree field alone would give +0.5.
            Assert.Equal(-0.5, SkyObject.DecToD("-00:30:00"), 6);
        }

        [Fact]
        public void RaDecToAltAzGivesTheKnownPositionOfM13()
        {
            // M13 seen from Birmingham (52.5° N, 1.9167° W) on 1998-08-10 at 23:10 UTC.
            var altAz = RaDecToAltAz.Calculate(250.425, 36.4667, 52.5, -1.9167, new DateTime(1998, 8, 10, 23, 10, 0, DateTimeKind.Utc));
            Assert.Equal(49.17, altAz.Alt, 2);
            Assert.Equal(269.15, altAz.Az, 2);
        }

        [Fact]
        public void NightAfterMidnightIsSampledFromYesterdaysSunset()
        {
            var target = new Supernova { Name = "SN Polar", RA = "02:31:49", DEC = "+89:15:51" };
            var start = new DateTime(2026, 12, 13, 2, 0, 0, DateTimeKind.Utc);

            // The samples are keyed by time: the first key must be exactly the previous day's
            // sunset, and the last must fall between the start and this morning's sunrise.
            var record = target.AltAtNight(start, 720, _Latitude, _Longitude);

            Assert.Equal(Twilight.GetSunset(start.AddDays(-1), _Latitude, _Longitude), record.Keys.First());
            Assert.InRange(record.Keys.Last(), start, Twilight.GetSunrise(start, _Latitude, _Longitude));
            // Near the pole the altitude stays close to the latitude: with 90 − 89.26 ≈ 0.74° from
            // the pole it swings within 51.77 ± 0.74, about 51.0° to 52.5°.
            Assert.InRange(target.MaxAltAtNight(start, 720, _Latitude, _Longitude), 51, 53);
        }

        [Fact]
        public void AltitudeTestAtNightHoldsInBothHemispheres()
        {
            // Circumpolar here: between about 51° and 53° all night.
            var target = new Supernova { Name = "SN Polar", RA = "02:31:49", DEC = "+89:15:51" };
            var start = new DateTime(2026, 12, 13, 20, 0, 0, DateTimeKind.Utc);

            Assert.True(target.IsAboveAltAtNight(start, 720, _Latitude, _Longitude, 30, Hemisphere.North));
            // Never above about 52.5°, so a 60° floor fails.
            Assert.False(target.IsAboveAltAtNight(start, 720, _Latitude, _Longitude, 60, Hemisphere.North));

            // From Cape Town the polar target never rises, and one in the LMC clears 30°.
            var lmc = new Supernova { Name = "SN LMC", RA = "05:23:34", DEC = "-69:45:22" };
            // From 33.92° S a target at +89.26° peaks at 90 − 33.92 − 89.26 ≈ −33.2°, so it never
            // rises.
            Assert.False(target.IsAboveAltAtNight(start, 720, -33.92, 18.42, 30, Hemisphere.South));
            // From 33.92° S a target at -69.76° peaks at 90 − (69.76 − 33.92) ≈ 54.2°, well above
            // the 30° floor.
            Assert.True(lmc.IsAboveAltAtNight(start, 720, -33.92, 18.42, 30, Hemisphere.South));
        }
    }
}
