/*
 * Holds process-wide settings shared by the analyzer: sentinel values for invalid prices, rates,
 * volatilities and probabilities, .NET format strings for numbers and dates, order-type codes,
 * display colors and feature switches. The duration, order-type and country lists are created
 * empty here and handed out by reference, so any code that fills them changes the one shared
 * instance every reader sees. The non-const members (colors, ExpirationFormat, the flags,
 * CurrentCulture) can be reassigned at run time by any caller.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace AnalyzerInterface
{
    public static class Constants
    {
        /// <summary>
        /// Pairs a country code with its display name; both fields are null in a default instance.
        /// </summary>
        public struct CountryDef
        {
            public string Code;
            public string Name;
        }

        public const string AllAcountsTag = "ALL";
        public const string SendtoAllAccounts = "Send to All Accounts";
        /// <summary>
        /// Invalid prices and interest rates use double.MinValue while volatility and probability
        /// use double.MaxValue, so a check must compare against the matching constant rather than
        /// one shared sentinel.
        /// </summary>
        public const double InvalidPrice = double.MinValue;
        public const double InvalidInterstRate = double.MinValue;
        public const double InvalidVolatility = double.MaxValue;
        public const double InvalidProbabiliy = double.MaxValue;
        public const int InvalidSpreadID = -1;
       
        /// <summary>
        /// Two-section custom format: the first section covers positive and zero values, the second
        /// negative ones, so 1234.5 gives "+1,234.50", -0.5 gives "-0.50" and 0 gives "+0.00".
        /// </summary>
        public const string PriceFormatSign2 = "+#,0.00;-#,0.00";
        public const string FormatDouble4 = "#,0.0000";
        public const string FormatDouble3 = "#,0.000";
        public const string FormatDouble2 = "#,0.00";
        public const string FormatIntComa = "#,0";
        /// <summary>
        /// The % in these patterns multiplies the value by 100 before formatting, so 0.1234 prints
        /// as "12.34 %" with FormatPrecent2 and "12 %" with FormatPrecent0.
        /// </summary>
        public const string FormatPrecent2 = "0.00 %";
        public const string FormatPrecent1 = "0.0 %";
        public const string FormatPrecent0 = "0 %";
        public const string ProbabilityFormat2 = "P2";
        /// <summary>
        /// Unlike the format strings above, this is a mutable static field, so reassigning it
        /// changes every later expiration display.
        /// </summary>
        public static string ExpirationFormat = "dd MMM yy";

        private static readonly List<DurationTag> _lstEquityDurations = new List<DurationTag>();
        /// <summary>
        /// These getters can refer to fields declared further down because static field
        /// initializers have all run before any static field is first read.
        /// </summary>
        public static List<DurationTag> SpreadDurations { get { return _lstSpreadDurations; } }
        public static List<DurationTag> EquityDurations { get { return _lstEquityDurations; } }
        public static List<DurationTag> OptionDurations { get { return _lstOptionDurations; } }
        public static List<DurationTag> FuturesDurations { get { return _lstFuturesDurations; } }
        public static List<DurationTag> FuturesSpreadDurations { get { return _lstFuturesSpreadDurations; } }
        public static List<OrderTypeTag> SpreadOrderTypes { get { return _lstSpreadOrderTypes; } }
        public static List<OrderTypeTag> EquityOrderTypes { get { return _lstEquityOrderTypes; } }
        public static List<OrderTypeTag> OptionOrderTypes { get { return _lstOptionOrderTypes; } }
        public static List<OrderTypeTag> FuturesOrderTypes { get { return _lstFuturesOrderTypes; } }
        public static List<OrderTypeTag> FuturesSpreadOrderTypes { get { return _lstFuturesSpreadOrderTypes; } }

        private static readonly List<DurationTag> _lstOptionDurations = new List<DurationTag>();
        private static readonly List<DurationTag> _lstSpreadDurations = new List<DurationTag>();
        private static readonly List<DurationTag> _lstFuturesDurations = new List<DurationTag>();
        private static readonly List<DurationTag> _lstFuturesSpreadDurations = new List<DurationTag>();

        private static readonly List<OrderTypeTag> _lstEquityOrderTypes = new List<OrderTypeTag>();
        private static readonly List<OrderTypeTag> _lstOptionOrderTypes = new List<OrderTypeTag>();
        private static readonly List<OrderTypeTag> _lstSpreadOrderTypes = new List<OrderTypeTag>();
        private static readonly List<OrderTypeTag> _lstFuturesOrderTypes = new List<OrderTypeTag>();
        private static readonly List<OrderTypeTag> _lstFuturesSpreadOrderTypes = new List<OrderTypeTag>();
        
        private static readonly List<CountryDef> _countries = new List<CountryDef>();
        public static List<CountryDef> Countries { get { return _countries; } }

        public struct OrderType
        {
            public const string Limit = "LMT";
            public const string Market = "MKT";
            public const string StopLimit = "STL";
            public const string StopMarket = "STP";
        }

        public static bool AdvanceOptionEnabledEquities { get; set; }
        public static bool AdvanceOptionEnabledOptions { get; set; }
        public static bool ShowRoute { get; set; }
        public static bool DisableSpreadsTrading { get; set; }
        public static bool IsExerciseOptionEnabled { get; set; }

        public static CultureInfo CurrentCulture { get; set; }
        
        /// <summary>
        /// FromArgb takes alpha first; 255 makes each of these colors fully opaque.
        /// </summary>
        public static Color BuyColor = Color.FromArgb(255, 0, 119, 191);
        public static Color SellColor = Color.FromArgb(255, 191, 0, 0);
        public static Color OpenPLPositiveColor = Color.Green;
        public static Color OpenPLNegativeColor = Color.Red;
        public static Color ErrorForeColor = Color.Red;

        public static Color UpColor = Color.FromArgb(255, 0, 128, 0);
        public static Color DownColor = Color.FromArgb(255, 255, 0, 0);
        public static Color BidUpdateColor = Color.FromArgb(255, 255, 126, 113);
        public static Color AskUpdateColor = Color.FromArgb(255, 77, 160, 210);
    }
}
