/*
 * Checks WeatherCollectionSchedule.areConditionsInRange for a three-hour period with the default
 * start time, given a day and a two-hour offset from UTC.
 */
using System;
using alnevan.galnelio.configuration;
using alnevan.galnelio.weather;
using Xunit;

namespace Program.Tests.galnelio
{
    public class WeatherCollectionScheduleTests
    {
        [Fact]
        public void AnIntervalScheduleWithTheDefaultStartTimeKeepsEveryThirdHourEastOfUtc()
        {
            var schedule = new WeatherCollectionSchedule { Periodicity = TimeSpan.FromHours(3) };
            var day = new DateTime(2026, 6, 1);
            // With the two-hour offset added, 7 hours becomes 9, a multiple of the three-hour
            // period, and is kept; 8 becomes 10 and is not.
            var atNine = new WeatherConditions { EntryTime = day.AddHours(7) };
            var atTen = new WeatherConditions { EntryTime = day.AddHours(8) };

            Assert.True(schedule.areConditionsInRange(atNine, day, TimeSpan.FromHours(2)));
            Assert.False(schedule.areConditionsInRange(atTen, day, TimeSpan.FromHours(2)));
        }
    }
}
