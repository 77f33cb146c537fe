/*
 * Status paired with calculated values: OK is zero, followed by NotReliable and Error.
 */
namespace AnalyzerInterface
{
    public enum CalcStatus : int
    {
        OK = 0,
        NotReliable,
        Error
    }
}
