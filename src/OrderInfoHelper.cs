using System;
using System.Collections.Generic;
using System.Linq;

namespace AnalyzerInterface
{
    public static class OrderInfoHelper
    {
        // "Unit" is the smallest spread that can be right used structurally to compare positions to an order
        public static Int32 QtyOfUnits(this IOrderInfo oi)
        {
            var gr = oi.Legs.Where(l => l.Quantity != 0).GroupBy(l=>l.Symbol);
            var list = new List<Int32>();
            foreach (var item in gr)
                list.Add( item.Sum(l=>l.Quantity));
            return MathHelper.GCD(list.ToArray());
        }
    }
}
