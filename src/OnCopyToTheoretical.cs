namespace AnalyzerInterface
{
    /// <summary>
    /// Raised when a search row is to be copied to the theoretical spreads.
    /// </summary>
    public delegate void OnCopyToTheoretical(object sender, ISearchDataRow sdr);
}
