namespace AnalyzerInterface
{
    /// <summary>
    /// Receives the result of a chain load.
    /// </summary>
    public delegate void LoadChainCompletedEventHandler(object sender, LoadCompletedEventArgs e);
}
