/*
 * Unit tests for the plan chromosome, the GA manager and the median helper. Plan builds a
 * SequenceChromosome by hand at a fixed northern site and reference time with a 30° floor, so each
 * test chooses only the target count, the seconds per run and per pause, and the slots.
 * NumberOfSlots always follows the length of the sequence given. The targets are shared static
 * Supernova objects, and the two transiting ones differ only in name, so one plan can hold both.
 */
using SupernovaPlanGenerator.GA;
using SupernovaPlanGenerator.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SupernovaPlanGenerator.Tests
{
    public class GATests
    {
        // On the meridian at Greenwich at the J2000 epoch (38° up at 51.77° N), 38° below the
        // horizon twelve hours later.
        private static readonly Supernova _Transiting = new Supernova { Name = "SN Transit", RA = "18:41:50", DEC = "+00:00:00" };
        private static readonly Supernova _Transiting2 = new Supernova { Name = "SN Transit 2", RA = "18:41:50", DEC = "+00:00:00" };
        private static readonly Supernova _NeverUp = new Supernova { Name = "SN Never", RA = "06:00:00", DEC = "-80:00:00" };
        private static readonly Supernova _Polar = new Supernova { Name = "SN Polar", RA = "02:31:49", DEC = "+89:15:51" };
        private static readonly Supernova _Draco = new Supernova { Name = "SN Draco", RA = "17:30:00", DEC = "+80:00:00" };

        /// <summary>
        /// Fields are set directly rather than through Generate, so no SourceData or loaded list is
        /// needed; targets sets NumberOfTargets.
        /// </summary>
        private static SequenceChromosome Plan(int targets, int interval, int pause, params SlottableItem[] slots)
        {
            return new SequenceChromosome
            {
                Latitude = 51.77,
                Longitude = 0,
                RefTime = new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc),
                MinAlt = 30,
                Interval = interval,
                Pause = pause,
                NumberOfSlots = slots.Length,
                NumberOfTargets = targets,
                hemisphere = Hemisphere.North,
                Sequence = slots
            };
        }

        [Fact]
        public void ValidNeedsEachTargetOnce()
        {
            Assert.True(Plan(2, 600, 300, _Polar, new Pause(), _Draco).Valid());
            // A repeated target fails, and so does a plan that holds only one of its two targets,
            // even though the slot count matches in both.
            Assert.False(Plan(2, 600, 300, _Polar, new Pause(), _Polar).Valid());
            Assert.False(Plan(2, 600, 300, _Polar, new Pause(), new Pause()).Valid());
        }

        [Fact]
        public void FitSumsTheSecondsOfTheSlots()
        {
            // Two runs of 600 s and one pause of 300 s: 600 + 300 + 600 = 1500.
            Assert.Equal(1500, Plan(2, 600, 300, _Polar, new Pause(), _Draco).Fit());
        }

        [Fact]
        public void EvaluateScoresTargetsHighEnoughAtTheirTurn()
        {
            // The score counts targets above MinAlt at their turn: the transiting target is 38° up
            // and scores 1, while one at -80° declination never clears 30° from this latitude.
            Assert.Equal(1, Plan(1, 720, 300, _Transiting).Evaluate());
            Assert.Equal(0, Plan(1, 720, 300, _NeverUp).Evaluate());
            Assert.Equal(1, Plan(1, 720, 43200, new Pause(), _Transiting).Evaluate());
            // With 43200 s runs, the second target's turn comes twelve hours after the first, when
            // it is below the horizon, so only one of the two scores and the plan is not perfect.
            Assert.Equal(1, Plan(2, 43200, 300, _Transiting, _Transiting2).Evaluate());
            Assert.False(Plan(2, 43200, 300, _Transiting, _Transiting2).IsPerfect());

            // Seen from Cape Town the transiting target is 56° up and the polar one never rises.
            var south = Plan(1, 720, 300, _Transiting);
            // Changing the site takes both the latitude and the hemisphere field; longitude and
            // reference time stay as Plan set them.
            south.Latitude = -33.92;
            south.hemisphere = Hemisphere.South;
            Assert.Equal(1, south.Evaluate());
            // A one-slot sequence still matches the NumberOfSlots of 1 that Plan set.
            south.Sequence = new SlottableItem[] { _Polar };
            Assert.Equal(0, south.Evaluate());
        }

        [Fact]
        public void CrossOverGivesAValidChildOrNone()
        {
            // Both parents hold the same two targets in different slots, so cutting and joining
            // them can repeat or drop a target; such a child must come back as null, never as an
            // invalid plan.
            var mother = Plan(2, 720, 300, _Polar, _Draco, new Pause(), new Pause(), new Pause());
            var father = Plan(2, 720, 300, new Pause(), new Pause(), new Pause(), _Draco, _Polar);
            // Repeated because the child can differ from call to call.
            for (int i = 0; i < 50; i++)
            {
                var child = mother.CrossOver(father);
                Assert.True(child == null || child.Valid());
            }

            // No crossover with an all-pause partner is valid, so Reproduce gives a copy instead.
            Assert.True(mother.Reproduce(Plan(2, 720, 300, new Pause(), new Pause(), new Pause(), new Pause(), new Pause())).Valid());
        }

        [Fact]
        public void CycleFindsAPerfectPlanWhenEveryTargetIsUpAllNight()
        {
            // Five identical plans in which both targets stay near-polar and high all night, so
            // any placement of them scores in full.
            var pool = Enumerable.Range(0, 5).Select(i => Plan(2, 720, 300, new Pause(), _Polar, new Pause(), _Draco, new Pause())).ToList();
            var plan = new GAManager<SequenceChromosome>(pool, new SourceData()).Cycle();

            Assert.NotNull(plan);
            Assert.True(plan.IsPerfect());
            Assert.True(plan.Valid());
        }

        [Fact]
        public void MedianOfOddAndEvenCounts()
        {
            Assert.Equal(2, Median.GetMedian(new[] { 3, 1, 2 }));
            // An even count averages the two middle values: sorted 1, 2, 3, 4 gives (2 + 3) / 2 =
            // 2.5.
            Assert.Equal(2.5, Median.GetMedian(new[] { 4, 1, 3, 2 }));
        }
    }
}
