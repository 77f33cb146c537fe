namespace AnalyzerInterface
{
    /// <summary>
    /// Lets a handler check an order and cancel it.
    /// </summary>
    public delegate void OnValidateOrder(object sender, OnValidateEventArgs e);
}
