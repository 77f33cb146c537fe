/*
 * Holds one option search match: symbol, exchange, country code, option type, strike, expiration,
 * and bid, ask and last prices.
 */
using System;

namespace AnalyzerInterface
{
    public class OptionSearchResult
    {
        public string Symbol { get; set; }
        public string Exchange { get; set; }
        public string CountryCode { get; set; }
        public OptionType OpType { get; set; }
        public double Strike { get; set; }
        public DateTime Expiration { get; set; }
        public double Bid { get; set; }
        public double Ask { get; set; }
        public double Last { get; set; }
    }
}
