/*
 * Bar time scales ordered from finest (Tick, zero) to coarsest (Monthly, five).
 */
namespace AnalyzerInterface
{
    public enum ChartResolution
    {
        Tick,
        Second,
        Minute,
        Daily,
        Weekly,
        Monthly
    }
}
