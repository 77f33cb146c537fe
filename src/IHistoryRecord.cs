/*
 * One history bar for a symbol: timestamp, open, high, low and close, call and put volume and open
 * interest, implied volatility and a bar index, each wrapped in ISynchronized.
 */
using System;

namespace AnalyzerInterface
{
    public interface IHistoryRecord
    {
        ISynchronized<string> HR_Symbol { get; }
        ISynchronized<DateTime> HR_TimeStamp { get; }
        ISynchronized<double> HR_Close { get; }
        ISynchronized<double> HR_Open { get; }
        ISynchronized<double> HR_High { get; }
        ISynchronized<double> HR_Low { get; }
        ISynchronized<int> HR_CallOpenInterest { get; }
        /// <summary>
        /// Volumes are unsigned, while open interest and the bar index are signed ints.
        /// </summary>
        ISynchronized<uint> HR_CallVolume { get; }
        ISynchronized<double> HR_ImpliedVolatility { get; }
        ISynchronized<int> HR_PutOpenInterest { get; }
        ISynchronized<uint> HR_PutVolume { get; }
        ISynchronized<int> HR_Barindex { get; }
    }
}
