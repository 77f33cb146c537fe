namespace AnalyzerInterface
{
    /// <summary>
    /// Raised when an order is to be placed.
    /// </summary>
    public delegate void OnPlaceOrder(object sender);
}
