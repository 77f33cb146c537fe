/*
 * Pairs a spread with named values keyed by string. The first constructor keeps the given spread
 * and starts with no values. The copy constructor makes a new Spread and a new dictionary that
 * holds the same entries.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public class SpreadWithValues : ISpreadWithValues
    {
        private ISpread _s;
        private Dictionary<string, NVP> _values;

        public SpreadWithValues(ISpread s)
        {
            this._s = s;
            this._values = new Dictionary<string, NVP>();
        }

        public SpreadWithValues(ISpreadWithValues s)
        {
            this._s = new Spread(s.Spread);
            this._values = new Dictionary<string, NVP>(s.Values);
        }

        public ISpread Spread
        {
            get { return _s; }
        }

        public IDictionary<string, NVP> Values
        {
            get { return _values; }
        }
    }
}
