namespace AnalyzerInterface
{
    /// <summary>
    /// The right an option gives.
    /// </summary>
    public enum OptionType
    {
        [CustomDescription("Call")] Call = 0,
        [CustomDescription("Put")] Put
    }
}
