/*
 * Start and stop control for a spread calculator driven by market data.
 */
namespace AnalyzerInterface
{
    public interface IMarketDataSpreadCalculator
    {
        void Start();
        void Stop();
    }
}
