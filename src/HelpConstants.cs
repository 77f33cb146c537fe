/*
 * Groups help-related constants: a custom window message number and identifiers for the
 * application's panels.
 */
namespace AnalyzerInterface
{
    public static class HelpConstants
    {
        private const int WmUser = 0x0400;
        /// <summary>
        /// Adds 2 to the Windows user-message base 0x0400, giving 0x0402 (1026).
        /// </summary>
        public const int DxCustomhelp = (WmUser + 2);

        /// <summary>
        /// None is zero and the other members carry distinct, nonsequential numbers; the
        /// symbol-search entries run from 77101 to 77104, right after ActivationRule at 77100.
        /// </summary>
        public enum ActivePanelEnum
        {
            None = 0,
            Main = 70100,
            Underlier = 70000,
            Spread = 71000,
            TwoDGraph = 72000,
            ThreeDGraph = 73000,
            Settings = 74000,
            RealPosition = 75000,
            Theoretical = 76000,
            OrderBar = 77000,
            OrderList = 78000,
            Search = 79000,
            ActivationRule = 77100,
            SymbolSearchStocksTab = 77101,
            SymbolSearchOptionsTab = 77102,
            SymbolSearchIndexTab = 77103,
            SymbolSearchOptionsFilterWindow = 77104
        }

   
    }
}
