/*
 * Caches history records by underlying symbol and can be enumerated as IHistoryRecord; it offers
 * lookup and removal per underlying, plus saving to and restoring from an XML file.
 */
using System.Collections.Generic;
using System.Collections;

namespace AnalyzerInterface
{
    /// <summary>
    /// GetHistory returns plain doubles, while GetHistoryRecords returns the full records for the
    /// same underlying.
    /// </summary>
    public interface IHistoryCache : IEnumerable<IHistoryRecord>
    {
        List<double> GetHistory(string underlying);
        List<IHistoryRecord> GetHistoryRecords(string underlying);
        void Add(IHistoryRecord record);
        void Remove(IHistoryRecord record);
        void Clear();
        void RemoveHistory(string underlying);
        void SaveXml(string file);
        void RestoreXml(string file);
    }
}
