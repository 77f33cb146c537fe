using System.Collections.Generic;

namespace AnalyzerInterface
{
    /// <summary>
    /// A named, sided set of legs.
    /// </summary>
    public interface ISpread
    {
        string Name { get; set; }
        Side Side { get; set; }
        int SpreadID { get; set; }
        List<ISpreadLeg> Legs { get; }
    }
}
