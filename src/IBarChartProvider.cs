/*
 * Chart bar source with a single current symbol; UnSubscribeBars takes no symbol, bars are exposed
 * as a binding list, and the bar size is given in seconds.
 */
using System.ComponentModel;

namespace AnalyzerInterface
{
    public interface IBarChartProvider
    {
        string CurrentSymbol { get; }
        void SubscribeBars(string Symbol);
        void UnSubscribeBars();
        BindingList<ChartBar> BarData { get; }
        int BarsBack { get; set; }
        int ChartResolutionSeconds { get; set; }
    }
}
