/*
 * Position lookups across equities and futures accounts: quantities by symbol or by option group,
 * and conversion of a spread into a RealPositionSpread.
 */
namespace AnalyzerInterface
{
    public interface IPositionInformationProvider
    {
        string UnderlyingSymbol { get; set; }
        string EquitiesAccount { get; set; }
        string FuturesAccount { get; set; }
        bool AggreagateAccountView { get; }
        PositionQuantity GetPositionQuantity(string symbol);
        PositionQuantity GetGroupPositionQuantity(IInstrument sampleOption);
        RealPositionSpread CreateRealSpread(ISpread s);
        bool Connected { get; set; }
    }
}
