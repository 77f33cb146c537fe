/*
 * Probability basis for graphs, ITM or OTM, with ITM as the zero default.
 */
namespace AnalyzerInterface
{
    public enum GraphProbabilityType
    {
        ITM,
        OTM
    }
}
