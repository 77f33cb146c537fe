/*
 * Pins down the date and enum helpers by example: settlement and exchange-time conversion,
 * trading-week numbering, enum descriptions, the description converter, side signs and flips, flag
 * setting, and enum listing and parsing. Offsets are passed in minutes. Each test builds its own
 * values, so no state is shared between tests.
 */
using System;
using System.ComponentModel;
using System.Linq;
using AnalyzerInterface.Utils;
using Xunit;

namespace AnalyzerInterface.Tests
{
    public class DateTimeHelperTests
    {
        /// <summary>
        /// The session close is given in UTC, and every settlement below is expected at 21:00 UTC
        /// on the chosen trading day.
        /// </summary>
        private static readonly TimeSpan CloseUtc = new TimeSpan(21, 0, 0);

        [Fact]
        public void SettlementIsTheSessionCloseOnTheExpirationDayInLocalTime()
        {
            // A PM-settled monthly expiration settles on its own day, and the -240 offset does not
            // move the UTC result.
            var settlement = DateTimeHelper.GetSettlementInLocalTime(new DateTime(2026, 6, 19), CloseUtc, -240, ExpiryType.Monthly, AmPmSettled.PMSettled);
            Assert.Equal(DateTimeKind.Local, settlement.Kind);
            Assert.Equal(new DateTime(2026, 6, 19, 21, 0, 0), settlement.ToUniversalTime());
        }

        /// <summary>
        /// The first row's expiration is a Friday, so AM settlement trades last on the Thursday
        /// before. The weekend dates, and the AM-settled Monday whose day before is a Sunday, all
        /// fall back to that Friday.
        /// </summary>
        [Theory]
        [InlineData(2026, 6, 19, AmPmSettled.AMSettled, 18)]
        [InlineData(2026, 6, 20, AmPmSettled.PMSettled, 19)]
        [InlineData(2026, 6, 21, AmPmSettled.PMSettled, 19)]
        [InlineData(2026, 6, 22, AmPmSettled.AMSettled, 19)]
        public void AmSettledTradesTheDayBeforeAndWeekendsMoveToFriday(int y, int m, int d, AmPmSettled ampm, int lastTradingDay)
        {
            var settlement = DateTimeHelper.GetSettlementInLocalTime(new DateTime(y, m, d), CloseUtc, 60, ExpiryType.Weekly, ampm);
            Assert.Equal(new DateTime(2026, 6, lastTradingDay, 21, 0, 0), settlement.ToUniversalTime());
        }

        [Fact]
        public void ExchangeAndLocalTimeConvertBothWays()
        {
            var local = new DateTime(2026, 3, 2, 10, 30, 0, DateTimeKind.Local);
            // Exchange time is UTC plus the offset in minutes, here five hours back. Converting
            // back returns the same local time.
            var exchange = local.LocalToExchangeTime(-300);
            Assert.Equal(local.ToUniversalTime().AddHours(-5), exchange);
            Assert.Equal(local, exchange.ExchangeTimeToLocalTime(-300));
        }

        /// <summary>
        /// In that July the 5th is a Sunday closing week 1 and the 6th a Monday opening week 2.
        /// August opens on a Saturday, which still counts as week 1, and the 10th is its second
        /// Monday, in week 2.
        /// </summary>
        [Theory]
        [InlineData(2026, 7, 5, 1)]
        [InlineData(2026, 7, 6, 2)]
        [InlineData(2026, 8, 1, 1)]
        [InlineData(2026, 8, 10, 2)]
        public void TradingWeekOfMonthCountsFromTheFirstWeekday(int y, int m, int d, int week)
        {
            Assert.Equal(week, new DateTime(y, m, d).GetTradingWeekOfMonth());
        }

        /// <summary>
        /// That May opens on a Friday, so the 7th is its first Thursday and the 8th its second
        /// Friday.
        /// </summary>
        [Theory]
        [InlineData(7, 1)]
        [InlineData(8, 2)]
        public void WeekDayNumberIsTheOccurrenceOfTheWeekdayInTheMonth(int day, int number)
        {
            Assert.Equal(number, new DateTime(2026, 5, day).GetWeekDayNumber());
        }
    }

    public class EnumsTests
    {
        [Fact]
        public void DescriptionsComeFromTheResources()
        {
            Assert.Equal("End of the Month", ExpiryType.EOM.GetDescription());
            // A single-space or empty description comes back as it is; the member name does not
            // take its place.
            Assert.Equal(" ", CreditDebit.None.GetDescription());
            Assert.Equal("", ExpiryType.Other.GetDescription());
            Assert.Equal("ITM", GraphProbabilityType.ITM.GetDescription());
            // A flag combination's description joins its members' descriptions with a comma and a
            // space.
            Assert.Equal("American, Weekly", (ExpirationStyle.American | ExpirationStyle.Weekly).GetDescription());
        }

        [Fact]
        public void DisplayNameAttributeLooksUpItsKey()
        {
            Assert.Equal("Future Root", new CustomDisplayNameAttribute("FutureRoot").DisplayName);
            // A key with no entry falls back to the key text itself.
            Assert.Equal("NotAKey", new CustomDisplayNameAttribute("NotAKey").DisplayName);
            Assert.Equal("Index Option", new CustomDescriptionAttribute("IndexOption").Description);
        }

        [Fact]
        public void ConverterShowsAndReadsDescriptions()
        {
            var converter = TypeDescriptor.GetConverter(typeof(ExpectedMoveCalculation));
            // The enum's registered converter is this description-based converter, so
            // ConvertToString and ConvertFromString work on descriptions.
            Assert.IsType<EnumToStringUsingDescription>(converter);
            Assert.Equal("Pessimistic", converter.ConvertToString(ExpectedMoveCalculation.Pessimistic));
            Assert.Equal(ExpectedMoveCalculation.Pessimistic, converter.ConvertFromString("Pessimistic"));

            var expiry = new EnumToStringUsingDescription(typeof(ExpiryType));
            Assert.Equal("End of the Month", expiry.ConvertToString(ExpiryType.EOM));
            Assert.Equal(ExpiryType.EOM, expiry.ConvertFromString("End of the Month"));
            Assert.Equal(ExpiryType.Weekly, expiry.ConvertFromString("Weekly"));
        }

        [Fact]
        public void SignOfSidesAndOfOtherEnums()
        {
            Assert.Equal(1, Side.Buy.Sign());
            Assert.Equal(1, Side.Long.Sign());
            Assert.Equal(-1, Side.Sell.Sign());
            Assert.Equal(-1, Side.Short.Sign());
            Assert.Equal(0, Side.NoSide.Sign());
            Assert.Equal(1, ((Enum)ExpiryType.Weekly).Sign());
            Assert.Equal(0, ((Enum)ExpiryType.NotApplicable).Sign());
        }

        [Fact]
        public void OppositeSideFlipsWithinItsPair()
        {
            Assert.Equal(Side.Sell, Side.Buy.OppositeSide());
            Assert.Equal(Side.Buy, Side.Sell.OppositeSide());
            Assert.Equal(Side.Short, Side.Long.OppositeSide());
            Assert.Equal(Side.Long, Side.Short.OppositeSide());
            // NoSide has no opposite and maps to itself.
            Assert.Equal(Side.NoSide, Side.NoSide.OppositeSide());
        }

        [Fact]
        public void SetFlagSetsAndClearsBits()
        {
            var style = ExpirationStyle.American | ExpirationStyle.Weekly;
            Assert.Equal(ExpirationStyle.American, style.SetFlag(ExpirationStyle.Weekly, false));
            Assert.Equal(style | ExpirationStyle.European, style.SetFlag(ExpirationStyle.European, true));
            // SetFlag rejects a plain int, so it works only on enum types.
            Assert.Throws<ArgumentException>(() => 5.SetFlag(1, true));
        }

        [Fact]
        public void EnumToListAndParsing()
        {
            Assert.Equal(new[] { ChartResolution.Tick, ChartResolution.Second, ChartResolution.Minute, ChartResolution.Daily, ChartResolution.Weekly, ChartResolution.Monthly },
                Enums.EnumToList<ChartResolution>().ToArray());
            // EnumToList returns the members in the order asserted above and throws for a non-enum
            // type argument.
            Assert.Throws<ArgumentException>(() => Enums.EnumToList<int>());

            // ParseEnum trims and ignores case. A numeric string and an empty string both give
            // back the default passed in.
            Assert.Equal(ChartResolution.Daily, Enums.ParseEnum(" daily ", ChartResolution.Tick));
            Assert.Equal(ChartResolution.Tick, Enums.ParseEnum("3", ChartResolution.Tick));
            Assert.Equal(ChartResolution.Minute, Enums.ParseEnum("", ChartResolution.Minute));
            // An int default makes the type argument a non-enum, which throws.
            Assert.Throws<ArgumentException>(() => Enums.ParseEnum("1", 0));

            Assert.Equal(ExpiryType.EOM, Enums.ParseEnumByDesription<ExpiryType>("End of the Month"));
            // Only descriptions parse here; the member name EOM is refused.
            Assert.Throws<ArgumentException>(() => Enums.ParseEnumByDesription<ExpiryType>("EOM"));
        }
    }
}
