/*
 * Checks getWeekDay against three fixed dates, then against DayOfWeek for every day of 2023 and
 * 2024, leap day included.
 */
using System;
using sydania.BLL;
using Xunit;

namespace sydania.Tests
{
    // The shop pages work out the weekday (1 = Monday ... 7 = Sunday) for delivery dates.
    public class BllTests
    {
        [Fact]
        public void WeekDayMatchesTheCalendar()
        {
            Assert.Equal(1, SydaniaClass.getWeekDay(2024, 1, 1));
            Assert.Equal(4, SydaniaClass.getWeekDay(2024, 2, 29));
            Assert.Equal(7, SydaniaClass.getWeekDay(2023, 12, 31));

            for (DateTime d = new DateTime(2023, 1, 1); d.Year < 2025; d = d.AddDays(1))
            {
                // DayOfWeek gives Sunday as 0, so Sunday maps to (0+6)%7+1 = 7 and Monday to
                // (1+6)%7+1 = 1.
                int expected = ((int)d.DayOfWeek + 6) % 7 + 1;
                Assert.Equal(expected, SydaniaClass.getWeekDay(d.Year, d.Month, d.Day));
            }
        }
    }
}
