using System.Collections.Generic;

namespace AnalyzerInterface
{
    /// <summary>
    /// A spread with its calculated values, keyed by field name.
    /// </summary>
    public interface ISpreadWithValues
    {
        ISpread Spread { get; }
        IDictionary<string, NVP> Values { get; }
    }
}
