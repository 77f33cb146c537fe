/*
 * Which positions a graph shows: theoretical and real, theoretical only, or real only.
 */
namespace AnalyzerInterface
{
    public enum GraphPositionsType
    {
        [CustomDescription("TheoreticalandReal")]All = 0,
        [CustomDescription("TheoreticalOnly")]Theoretical,
        [CustomDescription("RealOnly")]Real
    }
}
