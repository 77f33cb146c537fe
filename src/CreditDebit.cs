/*
 * Credit or debit label for an order; None is described as a single space.
 */
namespace AnalyzerInterface
{
    public enum CreditDebit
    {
        [CustomDescription(" ")] None = 0,
        [CustomDescription("CREDIT")] CREDIT,
        [CustomDescription("DEBIT")] DEBIT
    }
}
