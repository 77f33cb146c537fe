namespace AnalyzerInterface
{
    /// <summary>
    /// Raised when an order is cleared.
    /// </summary>
    public delegate void OnClearOrder(object sender);
}
