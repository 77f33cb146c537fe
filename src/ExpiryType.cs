/*
 * Expiry cycle categories, each with a description key; NotApplicable is zero and EOM is described
 * as EndOfMonth.
 */
namespace AnalyzerInterface
{
    public enum ExpiryType
    {
        [CustomDescription("NotApplicable")] NotApplicable = 0,
        [CustomDescription("Weekly")] Weekly,
        [CustomDescription("Monthly")] Monthly,
        [CustomDescription("Quarterly")] Quarterly,
        [CustomDescription("EndOfMonth")] EOM,
        [CustomDescription("")] Other
    }
}
