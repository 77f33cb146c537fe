namespace AnalyzerInterface
{
    /// <summary>
    /// A control that looks up symbols.
    /// </summary>
    public interface ISymbolSearchControl
    {
    }
}
