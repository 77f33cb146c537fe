namespace AnalyzerInterface
{
    /// <summary>
    /// One leg of a spread: an instrument and its ratio.
    /// </summary>
    public interface ISpreadLeg
    {
        IInstrument DataRow { get; }
        int Ratio { get; set; }
    }
}
