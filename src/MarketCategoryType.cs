namespace AnalyzerInterface
{
    /// <summary>
    /// The market outlook of a strategy category.
    /// </summary>
    public enum MarketCategoryType
    {
    }
}
