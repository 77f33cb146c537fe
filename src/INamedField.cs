/*
 * Untyped view of a named field: its value as an object, plus Dirty and Empty flags.
 */
namespace AnalyzerInterface
{
    public interface INamedField
    {
        object ValueAsObject { get; set; }
        bool Dirty { get; set; }
        bool Empty { get; set; }
        string FieldName { get; }
    }
}
