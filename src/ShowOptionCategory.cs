namespace AnalyzerInterface
{
    /// <summary>
    /// Which option categories a market outlook builder shows.
    /// </summary>
    public enum ShowOptionCategory
    {
    }
}
