/*
 * Holds one bar of price history: its date, open, high, low and close prices, volume and a string
 * ID.
 */
using System;

namespace AnalyzerInterface
{
    public class ChartHistoryBar
    {
        public DateTime Date { get; set; }
        public decimal Open { get; set; }
        public decimal High { get; set; }
        public decimal Low { get; set; }
        public decimal Close { get; set; }
        public Int32 Volume { get; set; }
        public String ID { get; set; }
    }
}
