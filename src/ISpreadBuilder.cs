namespace AnalyzerInterface
{
    /// <summary>
    /// Builds the spreads of a strategy.
    /// </summary>
    public interface ISpreadBuilder
    {
    }
}
