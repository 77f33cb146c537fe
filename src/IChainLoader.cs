/*
 * Loads chains by symbol asynchronously and signals through completion events; BackLoadChainAsync
 * also takes a caller-supplied user data object.
 */
namespace AnalyzerInterface
{
    public interface IChainLoader
    {
        event LoadChainCompletedEventHandler BackLoadChainCompleted;
        event LoadChainCompletedEventHandler LoadChainCompleted;
        bool IsChainLoaded(string symbol);
        void LoadChainAsync(string symbol);
        void BackLoadChainAsync(string symbol, object UserData);
    }
}
