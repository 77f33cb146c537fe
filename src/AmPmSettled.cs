/*
 * Two settlement values numbered from one, so a default zero matches neither member.
 */
namespace AnalyzerInterface
{
    public enum AmPmSettled : int
    {
        AMSettled = 1,
        PMSettled = 2,
    }
}
