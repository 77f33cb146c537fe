namespace AnalyzerInterface
{
    /// <summary>
    /// Buy and Sell for orders, Long and Short for positions; NoSide is the default value.
    /// </summary>
    public enum Side
    {
        [CustomDescription("NoSide")] NoSide = 0,
        [CustomDescription("Buy")] Buy,
        [CustomDescription("Sell")] Sell,
        [CustomDescription("Long")] Long,
        [CustomDescription("Short")] Short
    }
}
