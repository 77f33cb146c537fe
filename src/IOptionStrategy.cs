/*
 * Strategy menu link with switches for including puts, calls, longs and shorts.
 */
namespace AnalyzerInterface
{
    public interface IOptionStrategy : ISpreadMenuLink
    {
        bool IncludePut { get; set; }
        bool IncludeCall { get; set; }
        bool IncludeLong { get; set; }
        bool IncludeShort { get; set; }
    }
}
