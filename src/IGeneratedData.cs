/*
 * Order-related view data. It extends ISpreadProvider with change notification and exposes
 * separate price formatters for limit and stop prices, flags that say which order fields are
 * required or editable, and pluggable market data and open/close providers.
 */
using System.ComponentModel;
using System.Drawing;

namespace AnalyzerInterface
{
    public interface IGeneratedData : ISpreadProvider, INotifyPropertyChanged
    {
        IInstrumentProvider InstrumentProvider { get; set; }
        IPriceFormatter PriceFormatterLimit { get; }
        IPriceFormatter PriceFormatterStop { get; }
        void StopDataUpdate();
        bool ShowAdvanced { get; }
        bool ShowRoutes { get; }
        bool UseMidPrice { get; set; }
        CreditDebit OrderCreditOrDebit { get; }
        /// <summary>
        /// The Required flags below can be set, unlike the read-only CanChange flags.
        /// </summary>
        bool DurationDateRequired { get; set; }
        bool LimitPriceRequired { get; set; }
        bool StopPriceRequired { get; set; }
        bool CanChangeOrderType { get; }
        bool CanChangeAccount { get; }
        bool CanChangeQuantityMultiplier { get; }
        string Status { get; }
        bool AllowTrade { get; set; }
        bool ActivationRuleDefined { get; set; }
        bool CanChangeActivationRule { get; }
        Color PlaceOrderColor { get; set; }
        string LegsDesc { get; set; }
        IOrderMarketDataProvider OrderMarketDataProvider { get; set; }
        IPositionOpenCloseProvider PositionOpenCloseProvider { get; set; }
        void InvertOrder();
        bool AllowAnalyze { get; set; }
    }
}
