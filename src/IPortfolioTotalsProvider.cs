/*
 * Delta, theta and P/L indicators for an account, recalculated on demand and signalled through
 * TotalChanged.
 */
namespace AnalyzerInterface
{
    public interface IPortfolioTotalsProvider
    {
        event OnTotalChanged TotalChanged;
        HandlerBase DeltaIndicator { get; }
        HandlerBase ThetaIndicator { get; }
        HandlerBase PLIndicator { get; }
        string Account { get; set; }
        void Recalculate();
    }
}
