/*
 * Callback signature for announcing a new beta symbol, passed as a plain string.
 */
namespace AnalyzerInterface
{
    public delegate void BetaSymbolChangedEventHandler(object sender, string newSymbol);
}
