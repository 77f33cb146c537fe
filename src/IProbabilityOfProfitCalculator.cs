/*
 * Computes probability results for a spread from a projected price range, a volatility, a date, a
 * standard-deviation count and a volatility strategy; Calculate fills the ref results and returns
 * a bool.
 */
using System;

namespace AnalyzerInterface
{
    public interface IProbabilityOfProfitCalculator
    {
        int StandardDeviations { get; set; }
        double ProjectedStockPriceLow { get; set; }
        double ProjectedStockPriceHigh { get; set; }
        double ProjectedStockVolatility { get; set; }
        DateTime DateRequested { get; set; }
        IVolatilityStrategy VolatilityStrategy { get; set; }
        bool Calculate(ISpread sw, ref ProbabilityResults r);
    }
}
