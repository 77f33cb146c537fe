namespace AnalyzerInterface
{
    /// <summary>
    /// The kind of an instrument; FutureRoot stands for a future's root symbol.
    /// </summary>
    public enum InstrumentType
    {
        [CustomDescription("Stock")] Stock = 0,
        [CustomDescription("Index")] Index,
        [CustomDescription("Future")] Future,
        [CustomDescription("StockOption")] StockOption,
        [CustomDescription("IndexOption")] IndexOption,
        [CustomDescription("FutureOption")] FutureOption,
        [CustomDescription("FutureRoot")] FutureRoot
    }
}
