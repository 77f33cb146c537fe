/*
 * Converts deltas into beta-weighted values against BetaSymbol, either for a whole spread or for
 * one instrument, and raises BetaSymbolChanged.
 */
namespace AnalyzerInterface
{
    public interface IBetaWeightingProvider
    {
        event BetaSymbolChangedEventHandler BetaSymbolChanged;

        string BetaSymbol { get; set; }
        NVP GetBetaWeightedDelta(ISpread s, NVP PosDelta);
        double GetBetaWeightedDelta(IInstrument i);
    }
}
