namespace AnalyzerInterface
{
    /// <summary>
    /// Chooses the volatility used in probability calculations.
    /// </summary>
    public interface IVolatilityStrategy
    {
    }
}
