/*
 * Loads, looks up and subscribes or unsubscribes instruments by symbol, and exposes an
 * IInstrumentsDataSet holding the instrument and history caches.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public interface IInstrumentProvider
    {
        bool IsLoaded(string symbol);
        IInstrument GetInstrument(string symbol);
        void LoadInstruments(string[] symbols);
        void SubscribeInstruments(IEnumerable<string> symbols);
        void UnsubscribeInstruments(IEnumerable<string> symbols);
        IInstrumentsDataSet DataSet { get; }
    }
}
