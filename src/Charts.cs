/*
 * Defines a chart bar and an item that pairs a strike with an IV value and an option type. The bar
 * holds a date, open, high, low and close prices, a volume, an ID and an end-of-session flag.
 */
using System;

namespace AnalyzerInterface
{
    public class ChartBar
    {
        public DateTime Date { get; set; }
        public decimal Open { get; set; }
        public decimal High { get; set; }
        public decimal Low { get; set; }
        public decimal Close { get; set; }
        public Int32 Volume { get; set; }
        public String ID { get; set; }
        public Boolean EndSession { get; set; }
    }

    public class IVSkewItem
    {
        public Double Strike { get; set; }
        public Double IV { get; set; }
        public OptionType OType { get; set; }
    }

}
