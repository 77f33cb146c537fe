/*
 * Model for a strategy search control. It holds settings, generated info and result rows, receives
 * search lifecycle calls for start, results and errors, and re-raises user actions as the
 * RunSearch and CopyToTheoretical events.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public interface ISearchControlDataModel
    {
        ISearchSettings Settings { get; }
        ISearchControlGeneratedInfo GeneratedInfo { get; }
        IList<ISearchDataRow> DataSource { get; }

       
        void SetStrategies(IEnumerable<object> strategies, int catcount = -1);
        void SearchStarted();
        void SetResults(IList<ISearchDataRow> rows, int TotalSearched);
        void SetError(string err);
        void RaiseCopyToTheoretical(object sender, ISearchDataRow sdr);
        void RaiseRunSearch(object sender);

        bool IsRunning { get; set; }
        void Clear();

        event OnRunSearch RunSearch;
        event OnCopyToTheoretical CopyToTheoretical;
    }
}
