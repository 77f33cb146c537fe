namespace AnalyzerInterface
{
    /// <summary>
    /// The settings of a strategy search.
    /// </summary>
    public interface ISearchSettings
    {
    }
}
