namespace AnalyzerInterface
{
    /// <summary>
    /// Provides the spread an order is built from.
    /// </summary>
    public interface ISpreadProvider
    {
    }
}
