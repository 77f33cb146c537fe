namespace AnalyzerInterface
{
    /// <summary>
    /// Raised when a search is asked for.
    /// </summary>
    public delegate void OnRunSearch(object sender);
}
