namespace AnalyzerInterface
{
    /// <summary>
    /// An entry of the spread menu.
    /// </summary>
    public interface ISpreadMenuLink
    {
    }
}
