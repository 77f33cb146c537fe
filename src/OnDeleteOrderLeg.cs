namespace AnalyzerInterface
{
    /// <summary>
    /// Raised when a leg is to be removed from an order.
    /// </summary>
    public delegate void OnDeleteOrderLeg(object sender, IOrderLegInfo li);
}
