/*
 * Named list of option strategies, with a category type and a risk level.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public interface IMarketOutlookCategory : IList<IOptionStrategy>
    {
        string Name { get; }
        MarketCategoryType Type { get; }
        CategoryRisk Risk { get; }
    }
}
