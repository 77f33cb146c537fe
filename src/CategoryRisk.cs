/*
 * Risk level of a market outlook category, with NoRisk as the zero default.
 */
namespace AnalyzerInterface
{
    public enum CategoryRisk
    {
        NoRisk = 0,
        Limited,
        Unlimited
    }
}
