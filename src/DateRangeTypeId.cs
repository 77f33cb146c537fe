/*
 * Chooses a date range: from now to the earliest or latest expiration, or a custom range.
 */
namespace AnalyzerInterface
{
    public enum DateRangeTypeId
    {
        [CustomDescription("NowToEarliestExpiration")] ToEarliest = 0,
        [CustomDescription("NowToLatestExpiration")] ToLatest,
        [CustomDescription("Custom")] Custom
    }
}
