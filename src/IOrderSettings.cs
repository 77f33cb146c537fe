/*
 * Order entry choices: bindable lists of accounts, durations, order types and routes, each with a
 * default held as a string, plus default quantity, quantity increment and display options, with
 * change notification.
 */
using System.ComponentModel;

namespace AnalyzerInterface
{
    public interface IOrderSettings : INotifyPropertyChanged
    {
        BindingList<AccountData> Accounts { get; set; }
        BindingList<DurationTag> Durations { get; set; }
        BindingList<OrderTypeTag> OrderTypes { get; set; }
        BindingList<string> Routes { get; set; }
        string DefaultAccount { get; set; }
        string DefaultDuration { get; set; }
        string DefaultOrderType { get; set; }
        string DefaultRoute { get; set; }

        int DefaultQuantity { get; set; }
        bool ShowConfirmation { get; set; }
        bool ShowAlias { get; set; }
        ISynchronizeInvoke Synchronize { get; set; }

        int QuantityIncrement { get; set; }
    }
}
