/*
 * Decides open or close for a trade, returning any problem text through error.
 */
namespace AnalyzerInterface
{
    public interface IPositionOpenCloseProvider
    {
        PositionOpenClose GetInstrumentOpenClose(string symbol, string account, int qty, Side side, out string error);
    }
}
