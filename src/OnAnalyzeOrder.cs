namespace AnalyzerInterface
{
    /// <summary>
    /// Raised when an order is to be analyzed.
    /// </summary>
    public delegate void OnAnalyzeOrder(object sender);
}
