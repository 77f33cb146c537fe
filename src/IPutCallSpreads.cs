/*
 * Pairs a call spread with a put spread.
 */
namespace AnalyzerInterface
{
    public interface IPutCallSpreads
    {
        ISpread Call { get; }
        ISpread Put { get; }
    }

}
