/*
 * Display values for the search control: price, days-left and volatility descriptions, whether put
 * and call strategies can be included, result and strategy summaries, and a stock price range.
 */
using System.ComponentModel;

namespace AnalyzerInterface
{
    public interface ISearchControlGeneratedInfo : INotifyPropertyChanged
    {
        string PriceDescription { get; set; }
        string DaysLeft { get; set; }
        string StockVolatilityDescription { get; set; }
        bool IncludeCallStrategiesEnabled { get; set; }
        bool IncludePutStrategiesEnabled { get; set; }
        
        string SearchResults { get; set; }
        string Strategies { get; set; }
        double StockPriceLow { get; set; }
        double StockPriceHigh { get; set; }
    }
}
