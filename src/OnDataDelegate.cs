namespace AnalyzerInterface
{
    /// <summary>
    /// Raised when new data is available.
    /// </summary>
    public delegate void OnDataDelegate(object sender);
}
