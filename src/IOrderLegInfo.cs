/*
 * One leg of an order: the instrument symbol and type, option terms held as nullable values, side,
 * quantity and open/close values. It supports per-property error reporting and holds a back
 * reference to its IOrderInfo.
 */
using System;
using System.ComponentModel;

namespace AnalyzerInterface
{
    public interface IOrderLegInfo : INotifyPropertyChanged
    {
        string Symbol { get; set; }
        string Description { get; }
        string UnderlyingSymbol { get; set; }
        DateTime? ExpirationDate { get; set; }
        DateTime? EndTradingLocalTime { get; set; }
        double? StrikePrice { get; set; }
        OptionType? OptionType { get; set; }
        InstrumentType InstrType { get; set; }
        Side Side { get; set; }
        int Quantity { get; set; }
        bool IsOption { get; }
        /// <summary>
        /// A roll target leg can refer to the leg it rolls from through RollSource.
        /// </summary>
        bool IsRollTarget { get; set; }
        int ContractSize { get; set; }
        IOrderLegInfo RollSource { get; set; }
        ExpiryType? ExpiryType { get; set; }
        PositionOpenClose OpenClose { get; set; }
        PositionOpenClose CorrectOpenClose { get; set; }
        IOrderLegInfo Clone();
        IOrderInfo OrderInfo { get; set; }
        void SetPropertyError(string PropertyName, string error);
        void ClearPropertyErrors();
        ISynchronizeInvoke Synchronize { get; set; }
    }
}
