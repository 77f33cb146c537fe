/*
 * Model behind an order control. It combines order settings, the current order, generated view
 * data and symbol search. It answers whether a given leg or order field may be edited and which
 * choices a leg field offers. It raises events for placing, clearing, validating and analyzing
 * orders and for deleting a leg.
 */
using System;
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public interface IOrderControlDataModel
    {
        IOrderSettings OrderSettings { get; }
        IOrderInfo OrderInfo { get; set; }
        IGeneratedData GeneratedInfo { get; }
        ISymbolSearchControl SymbolSearchControl { get; set; }
        bool CanEditLegValue(IOrderLegInfo li, string FieldName);
        bool CanEditOrderValue(string FieldName);
        IEnumerable<object> GetLegValueChoices(IOrderLegInfo li, string FieldName);
        string BarTitle { get; }
        /// <summary>
        /// OnActionMenuClick has the standard EventHandler shape, so it can be attached directly to
        /// a Click event.
        /// </summary>
        void OnActionMenuClick(Object sender, EventArgs e);
        void DeleteLegRow(IOrderLegInfo li);
        void Clear();
        void Analyze();
        event OnPlaceOrder PlaceOrder;
        event OnClearOrder ClearOrder;
        event OnValidateOrder ValidateOrder;
        event OnAnalyzeOrder AnalyzeOrder;
        event OnDeleteOrderLeg DeleteOrderLeg;
    }
}
