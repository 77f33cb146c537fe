namespace AnalyzerInterface
{
    /// <summary>
    /// Whether an order leg opens or closes a position.
    /// </summary>
    public enum PositionOpenClose
    {
        [CustomDescription("Open")] Open = 0,
        [CustomDescription("Close")] Close
    }
}
