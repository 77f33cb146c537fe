namespace AnalyzerInterface
{
    /// <summary>
    /// The quantity held in a real position.
    /// </summary>
    public class PositionQuantity
    {
    }
}
