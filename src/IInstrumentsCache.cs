/*
 * Dictionary of instruments keyed by string that adds symbol lookup, option-to-underlying
 * resolution and XML persistence; its Add and Remove overloads return bool.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public interface IInstrumentsCache : IDictionary<string, IInstrument>
    {
        IInstrument BySymbol(string symbol);
        IInstrument GetUnderlying(IInstrument option);

        bool Add(IInstrument instr);

        bool Remove(string symbol);
        void SaveXml(string file);
        void RestoreXml(string file);
    }
}
