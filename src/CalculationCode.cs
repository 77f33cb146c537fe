/*
 * Progress codes for a calculation; OK is zero and the others count upward from one.
 */
namespace AnalyzerInterface
{
    public enum CalculationCode : int
    {
        OK = 0,
        WaitingForData,
        NoHistory,
        NoOptions,
        InvalidSymbol,
        Reset
    }
}
