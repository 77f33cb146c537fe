/*
 * Subscribes an order to market data and raises PriceTick; FullSpread defaults to null and
 * bOpenLegsOnly defaults to false.
 */
namespace AnalyzerInterface
{
    public interface IOrderMarketDataProvider
    {
        event OrderMarketDataEventHandler PriceTick;
        void Subscribe(IOrderInfo oi, ISpread FullSpread = null);
        void Clear();
        HandlerBase GetIndicator(string fieldName);
        void RefreshData();
        void UpdateSpreadPrice(double price);
        ISpread CreateSpread(IOrderInfo oi, bool bOpenLegsOnly = false);
    }
}
