/*
 * Carries an arbitrary tag object and a sequence of NVP values to handlers. Both are fixed at
 * construction and exposed read-only as the same references.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public class DataTickEventArgs
    {
        private object _tag;
        private IEnumerable<NVP> _vals;

        public object Tag { get { return _tag; } }
        public IEnumerable<NVP> Values { get { return _vals; } }

        public DataTickEventArgs(object tag, IEnumerable<NVP> vals)
        {
            _tag = tag;
            _vals = vals;
        }

    }
}
