namespace AnalyzerInterface
{
    /// <summary>
    /// How a price formatter shows fractional base codes.
    /// </summary>
    public enum PriceFormatType
    {
        Fractions = 0,
        Decimals,
        EasyFractions
    }
}
