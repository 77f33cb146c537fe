/*
 * Pairs a history cache with an instruments cache and supports clearing it or merging another set
 * into it.
 */
namespace AnalyzerInterface
{
    public interface IInstrumentsDataSet
    {
        IHistoryCache History { get; }
        IInstrumentsCache Instruments { get; }
        void Clear();
        void Merge(IInstrumentsDataSet other);
    }
}
