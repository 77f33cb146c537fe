/*
 * Predicate over instruments: Match tells whether an instrument passes the filter.
 */
namespace AnalyzerInterface
{
    public interface IInstrumentFilter
    {
        bool Match(IInstrument instr);
    }
}
