namespace AnalyzerInterface
{
    /// <summary>
    /// A named field of a dynamic record that holds a typed value.
    /// </summary>
    public interface ISynchronized<T> : INamedField
    {
        T Value { get; }
    }
}
