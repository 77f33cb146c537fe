/*
 * Builds market outlook categories and option strategies, and generates candidate spreads for an
 * underlier from either a whole category or a single strategy.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public interface IMarketOutlookCategoryBuilder
    {
        ShowOptionCategory ShowOptions { get; set;}
        ISpreadBuilder SpreadBuilder { get; }
        /// <summary>
        /// Count of root categories, exposed separately from the full list that
        /// GetAllMarketOutlookCategories returns.
        /// </summary>
        int CategoriesRootCount { get; }
        IList<IMarketOutlookCategory> GetAllMarketOutlookCategories();
        IList<IOptionStrategy> GetAllOptionStrategies();

        /// <summary>
        /// Every GetSpreads overload takes the same strike-proximity below and above and
        /// number-of-expirations arguments; the overloads with ExpWidth add an expiration width
        /// next to SpreadWidth.
        /// </summary>
        IEnumerable<ISpread> GetSpreads(IMarketOutlookCategory category, int SpreadWidth, string underlier, int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations);
        IEnumerable<ISpread> GetSpreads(IMarketOutlookCategory category, int SpreadWidth, int ExpWidth, string underlier, int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations);

        IEnumerable<ISpread> GetSpreads(IOptionStrategy strategy, int SpreadWidth, string underlier, int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations);
        IEnumerable<ISpread> GetSpreads(IOptionStrategy strategy, int SpreadWidth, int ExpWidth, string underlier, int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations);
    }
}
