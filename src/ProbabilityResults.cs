namespace AnalyzerInterface
{
    /// <summary>
    /// The results of a probability of profit calculation, filled in by reference.
    /// </summary>
    public struct ProbabilityResults
    {
    }
}
