using SupernovaPlanGenerator.Model;
using System;
using Xunit;

namespace SupernovaPlanGenerator.Tests
{
    public class SunTests
    {
        private const double _Latitude = 51.77;
        private const double _Longitude = 4.6;

        [Fact]
        public void NightIsTheOneTheStartTimeFallsIn()
        {
            var afterMidnight = new DateTime(2026, 12, 13, 2, 0, 0, DateTimeKind.Utc);
            Assert.Equal(new DateTime(2026, 12, 12), Sun.GetSunset(afterMidnight, _Latitude, _Longitude).Date);
            Assert.Equal(new DateTime(2026, 12, 13), Sun.GetSunrise(afterMidnight, _Latitude, _Longitude).Date);

            var evening = new DateTime(2026, 12, 13, 20, 0, 0, DateTimeKind.Utc);
            DateTime sunset = Sun.GetSunset(evening, _Latitude, _Longitude);
            DateTime sunrise = Sun.GetSunrise(evening, _Latitude, _Longitude);
            Assert.Equal(new DateTime(2026, 12, 13), sunset.Date);
            Assert.Equal(new DateTime(2026, 12, 14), sunrise.Date);
            Assert.InRange(evening, sunset, sunrise);
        }
    }
}
