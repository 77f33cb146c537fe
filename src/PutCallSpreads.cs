/*
 * Holds one call spread and one put spread, each created empty by the constructor and exposed
 * read-only. An extension method returns them as a two-item sequence, with the put first.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public class PutCallSpreads : IPutCallSpreads
    {
        private ISpread call;
        private ISpread put;

        public PutCallSpreads()
        {
            call = new Spread();
            put = new Spread();
        }

        public ISpread Call
        {
            get { return call; }
        }

        public ISpread Put
        {
            get { return put; }
        }
    }

    public static class PutCallHelper
    {
        public static IEnumerable<ISpread> ToEnumerable(this IPutCallSpreads pc)
        {
            var list = new ISpread[] { pc.Put, pc.Call };

            return list;
        }
    }
}
