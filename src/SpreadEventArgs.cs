/*
 * Carries one ISpread to handlers, fixed at construction and exposed through Spread.
 */
using AnalyzerInterface;

namespace AnalyzerInterface
{
    public class SpreadEventArgs
    {
        private ISpread _s;

        public ISpread Spread { get { return _s; } }

        public SpreadEventArgs(ISpread s)
            : base()
        {
            _s = s;
        }
    }
}
