namespace AnalyzerInterface
{
    /// <summary>
    /// What an order does to the position it acts on.
    /// </summary>
    public enum PositionActionType
    {
    }
}
