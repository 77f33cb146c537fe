namespace AnalyzerInterface
{
    /// <summary>
    /// Raised when portfolio totals change.
    /// </summary>
    public delegate void OnTotalChanged(object sender);
}
