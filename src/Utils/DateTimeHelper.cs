using System;

namespace AnalyzerInterface.Utils
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Return the settlement date and time in local timezone for the input expiration date.
        /// </summary>
        /// <param name="expiration"></param>
        /// <param name="SessionCloseUTC"></param>
        /// <param name="ExchangeOffsetMin"></param>
        /// <param name="expiryType"></param>
        /// <param name="ampm"></param>
        /// <returns></returns>
        public static DateTime GetSettlementInLocalTime(DateTime expiration,
            TimeSpan SessionCloseUTC, int ExchangeOffsetMin, ExpiryType expiryType, AmPmSettled ampm)
        {
            DateTime LastTradingDateExchangeTime = expiration;
            // AM-settled contracts stop trading the day before expiration, so the session close is
            // taken from the prior day.
            if (ampm == AmPmSettled.AMSettled)
                LastTradingDateExchangeTime = LastTradingDateExchangeTime.AddDays(-1);

            // A weekend date moves back to Friday.
            if (LastTradingDateExchangeTime.DayOfWeek == DayOfWeek.Saturday)
                LastTradingDateExchangeTime = LastTradingDateExchangeTime.AddDays(-1);
            else if (LastTradingDateExchangeTime.DayOfWeek == DayOfWeek.Sunday)
                LastTradingDateExchangeTime = LastTradingDateExchangeTime.AddDays(-2);

            return GetSettlementInLocalTime(LastTradingDateExchangeTime, SessionCloseUTC, ExchangeOffsetMin);
            
        
        }

        /// <summary>
        /// Return the settlement date and time in local timezone for the input expiration datetime.
        /// </summary>
        /// <param name="LastTradingDateExchangeTime"></param>
        /// <param name="SessionCloseUTC"></param>
        /// <param name="ExchangeOffsetMin"></param>
        /// <returns></returns>
        public static DateTime GetSettlementInLocalTime(DateTime LastTradingDateExchangeTime,
            TimeSpan SessionCloseUTC, int ExchangeOffsetMin)
        {
          
            var SessionCloseExchangeTime = SessionCloseUTC + new TimeSpan(0, ExchangeOffsetMin, 0);
            // Applies a fixed offset, so the time does not follow the exchange's daylight-saving
            // changes.
            var settlementInExchangeTime = LastTradingDateExchangeTime + SessionCloseExchangeTime; // note we don't convert to specific exchange timezone, just use the offset
            return ExchangeTimeToLocalTime(settlementInExchangeTime, ExchangeOffsetMin);
        }

        public static DateTime LocalToExchangeTime(this DateTime dt, int ExchangeOffsetMinFromGMT)
        {
            // A DateTime with Unspecified kind is treated as local by ToUniversalTime.
            return dt.ToUniversalTime().AddMinutes(ExchangeOffsetMinFromGMT);
        }

        public static DateTime ExchangeTimeToLocalTime(this DateTime dt, int ExchangeOffsetMinFromGMT)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(dt.AddMinutes(-ExchangeOffsetMinFromGMT), DateTimeKind.Utc), TimeZoneInfo.Local);
        }

        /// <summary>
        /// Receives DateTime and return WeekOfMonth in integer format .
        /// </summary>
        /// <param name="date">Date.</param>
        /// <returns>Week of month in integer.</returns>
        public static int GetTradingWeekOfMonth(this DateTime date)
        {
            // If the month starts on a weekend, week 1 is counted from the first Monday.
            var first = new DateTime(date.Year, date.Month, 1);
            switch (first.DayOfWeek)
            {
                case DayOfWeek.Saturday:
                    first = first.AddDays(2);
                    break;
                case DayOfWeek.Sunday:
                    first = first.AddDays(1);
                    break;
            }

            // Moves date forward to the Sunday ending its week, so any day in a week gets the same
            // number.
            while (true)
            {
                if (date.Date.AddDays(1).DayOfWeek == DayOfWeek.Monday)
                    break;
                date = date.AddDays(1);
            }

            // The count is whole weeks from the first trading day, plus one, so the first trading
            // week is 1.
            return (int)Math.Truncate((date.Subtract(first).TotalDays) / 7) + 1; 
        }

        public static int GetWeekDayNumber(this DateTime dt)
        {
            int count = 1;
            // Counts which occurrence of its weekday dt is in the month. Example: the 15th gives
            // 3.
            for (DateTime i = dt.AddDays(-7); i.Month == dt.Month; i = i.AddDays(-7))
            {
                count++;
            }

            return count;
        }
    }
}
