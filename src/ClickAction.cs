/*
 * Action a click performs, each member tagged with its display description.
 */
namespace AnalyzerInterface
{
    public enum ClickAction
    {
        [CustomDescription("Trade")] Trade = 0,
        [CustomDescription("Analyze Trade")] Analyze = 1
    }
}
