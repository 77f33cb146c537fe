/*
 * Optimistic or pessimistic expected-move mode, with string conversion routed through
 * EnumToStringUsingDescription by the TypeConverter attribute.
 */
namespace AnalyzerInterface
{
    [System.ComponentModel.TypeConverter(typeof(EnumToStringUsingDescription))]
    public enum ExpectedMoveCalculation
    {
        [CustomDescription("Optimistic")] Optimistic = 0,
        [CustomDescription("Pessimistic")] Pessimistic
    }
}
