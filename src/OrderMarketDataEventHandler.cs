namespace AnalyzerInterface
{
    /// <summary>
    /// Raised on every market data update of an order.
    /// </summary>
    public delegate void OrderMarketDataEventHandler(object sender);
}
