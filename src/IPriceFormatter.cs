/*
 * Formats and parses prices for one display format, with bounds, edit mask, decimal places and
 * base code; ParsePrice returns a bool alongside its out value.
 */
namespace AnalyzerInterface
{
    public interface IPriceFormatter
    {
        string FormatPrice(double Price);
        bool ParsePrice(string strPrice, out double price);
        decimal MinValue { get; set; }
        decimal MaxValue { get; set; }
        string FormatString { get; }
        string EditMask { get; }
        PriceFormatType FormatType { get; set; }
        bool IsDecimal();
        int Places { get; }
        short BaseCode { get; set; }
    }
}
