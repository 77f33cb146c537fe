/*
 * Holds one symbol search match: symbol, description, exchange, country, and bid, ask and last
 * prices.
 */
namespace AnalyzerInterface
{
    public class SymbolSearchResult
    {
        public string Symbol { get; set; }
        public string Description { get; set; }
        public string Exchange { get; set; }
        public string Country { get; set; }
        public double Bid { get; set; }
        public double Ask { get; set; }
        public double Last { get; set; }
    }

}
