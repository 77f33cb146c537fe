namespace AnalyzerInterface
{
    /// <summary>
    /// Whether an implied volatility value is usable.
    /// </summary>
    public enum IVStatus
    {
        OK = 0
    }
}
