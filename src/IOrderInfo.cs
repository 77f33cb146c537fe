/*
 * Full description of one order: spread identity and side, quotes, pricing and formatting values,
 * routing, duration and account, estimates, an activation rule and its legs, with change
 * notification. Orders can be linked into OCO lists and OSO parent and child trees. Clone and
 * CopyTo duplicate the data into a new or an existing instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AnalyzerInterface
{
    public interface IOrderInfo : INotifyPropertyChanged
    {
        string OrderId { get; set; }
        Side SpreadSide { get; set; }
        string SpreadName { get; set; }
        string SpreadDescription { get; set; }
        string OrderDescription { get; }

        double Bid { get; set; }
        double Ask { get; set; }
        double Mid { get; set; }
        double Last { get; set; }

        string UnderlyingSymbol { get; set; }

        double BigPoint { get; set; }

        string OrderType { get; set; }
        double LimitPrice { get; set; }
        double MinMove { get; set; }
        short BaseCode { get; set; }
        double StopPrice { get; set; }

        bool NotificationsOff { get; set; }
        string Route { get; set; }
        string Duration { get; set; }
        DateTime DurationDate { get; set; }
        string Account { get; set; }
        int QuantityMultiplier { get; set; }
        bool IsSingleLeg { get; }
        PositionActionType PositionAction { get; set; }
        bool PricePinned { get; set; }
        double EstimatedPrice { get; set; }
        double EstimatedCost { get; set; }
        /// <summary>
        /// EstimatedMaxReward and EstimatedMaxRisk are typed object, while the other estimates are
        /// double or nullable double.
        /// </summary>
        object EstimatedMaxReward { get; set; }
        object EstimatedMaxRisk { get; set; }
        double? EstimatedClosingPL { get; set; }
        double? Delta { get; set; }
        double? Theta { get; set; }
        double RealPositionCost { get; set; }
        string ActivationCondition { get; set; }
        /// <summary>
        /// The activation times are nullable here, whereas IActivationRulesDataModel uses plain
        /// DateTime values with separate Set flags.
        /// </summary>
        DateTime? ActivationTime { get; set; }
        DateTime? ActivationEndTime { get; set; }
        string AdvancedOptions { get; set; }
        BindingList<IOrderLegInfo> Legs { get; set; }
        IEnumerable<IOrderLegInfo> AllTargetOptions { get; set; }
        ISynchronizeInvoke Synchronize { get; set; }
        bool IsExercising { get; }
        /// <summary>
        /// OCO is a LinkedList of sibling orders, while OSO uses a parent reference and a sequence
        /// of children.
        /// </summary>
        LinkedList<IOrderInfo> OCO { get; set; }
        IEnumerable<IOrderInfo> OSOChildren { get; set; }
        IOrderInfo OSOParent { get; set; }
        IOrderInfo Clone();
        void CopyTo(IOrderInfo oi);
    }
}
