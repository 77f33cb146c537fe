/*
 * Extends Spread with the trade cost, open profit and loss, and account name of a held position.
 * It also adds a leg type that passes its arguments straight to the Spread.Leg constructors.
 */
using System;

namespace AnalyzerInterface
{
    public class RealPositionSpread : Spread, ISpread
    {
        public RealPositionSpread()
            : base()
        {
        }

        public RealPositionSpread(string name)
            : base(name)
        {
        }

        public RealPositionSpread(string name, String account)
            : base(name)
        {
            // Account is set after the base constructor has built the empty leg list.
            Account = account;
        }

        public double TradeCost { get; set; }

        public double TradeOpenPL { get; set; }

        public string Account { get; set; }
    }

    public class RealPositionLeg : Spread.Leg
    {
        public RealPositionLeg(Spread.Leg other)
            : base(other)
        {
        }
        public RealPositionLeg(IInstrument instr, int Ratio)
            : base(instr, Ratio)
        {
        }
    }
}
