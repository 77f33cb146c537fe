namespace AnalyzerInterface
{
    /// <summary>
    /// One result row of a strategy search.
    /// </summary>
    public interface ISearchDataRow
    {
    }
}
