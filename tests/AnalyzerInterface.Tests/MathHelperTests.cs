/*
 * Checks price-increment and rounding rules, the unpacking of packed min-move values, GCD and LCM,
 * the unit quantity of an order, and the probability helpers. Orders and legs are Moq doubles
 * built here, while instruments come from Fakes. The same min-move cases run through both
 * MathHelper and PriceFunctions.
 */
using System;
using System.ComponentModel;
using AnalyzerInterface.Utils;
using Moq;
using Xunit;

namespace AnalyzerInterface.Tests
{
    public class MathHelperTests
    {
        private static IOrderLegInfo Leg(string symbol, int quantity, InstrumentType type = InstrumentType.StockOption)
        {
            var leg = new Mock<IOrderLegInfo>();
            leg.Setup(l => l.Symbol).Returns(symbol);
            leg.Setup(l => l.Quantity).Returns(quantity);
            leg.Setup(l => l.InstrType).Returns(type);
            return leg.Object;
        }

        /// <summary>
        /// IsSingleLeg follows the number of legs passed. Last is the price that the PriceFunctions
        /// test sizes increments by.
        /// </summary>
        private static IOrderInfo Order(double minMove, char baseCode, double last, params IOrderLegInfo[] legs)
        {
            var oi = new Mock<IOrderInfo>();
            oi.Setup(o => o.Legs).Returns(new BindingList<IOrderLegInfo>(legs));
            oi.Setup(o => o.IsSingleLeg).Returns(legs.Length == 1);
            oi.Setup(o => o.MinMove).Returns(minMove);
            oi.Setup(o => o.BaseCode).Returns((short)baseCode);
            oi.Setup(o => o.Last).Returns(last);
            return oi.Object;
        }

        [Fact]
        public void RoundsAPriceToTheInstrumentsTick()
        {
            // A min move of -3.0510 gives a 0.05 tick up to 3 and 0.10 above it, so 3.26 rounds to
            // 3.3 while 2.96 rounds to 2.95.
            var option = Fakes.Instrument("AB 1C", InstrumentType.StockOption, 'm', -3.0510).Object;
            Assert.Equal(0.10, MathHelper.GetPriceIncrement(3.2, option), 10);
            Assert.Equal(3.3, MathHelper.AdjustPriceToIncrement(3.26, option));
            Assert.Equal(2.95, MathHelper.AdjustPriceToIncrement(2.96, option));
        }

        /// <summary>
        /// A negative min move packs a threshold and two tick sizes, so -1.0510 gives threshold 1,
        /// then 5 and 10. Digits past the fourth decimal are ignored, and a positive value is one
        /// size with threshold 0.
        /// </summary>
        [Theory]
        [InlineData(-1.0510, 1, 5, 10)]
        [InlineData(-1.05104, 1, 5, 10)]
        [InlineData(-3.0502, 3, 5, 2)]
        [InlineData(5, 0, 5, 5)]
        public void MinMoveUnpacksThresholdAndIncrements(double minMove, double threshold, double move1, double move2)
        {
            double t = -1, m1 = -1, m2 = -1;
            MathHelper.GetMinMoveInfo(minMove, ref t, ref m1, ref m2);
            Assert.Equal(new[] { threshold, move1, move2 }, new[] { t, m1, m2 });
            PriceFunctions.GetMinMoveInfo(minMove, ref t, ref m1, ref m2);
            Assert.Equal(new[] { threshold, move1, move2 }, new[] { t, m1, m2 });
        }

        [Fact]
        public void IncrementAboveTheThresholdUsesTheSecondSize()
        {
            // A price equal to the threshold still takes the smaller tick, and one just above it
            // takes the larger. For base m, 5 and 10 come out as 0.05 and 0.10, while a positive
            // min move of 1 with base k gives 1/32 at any price.
            Assert.Equal(0.05, MathHelper.GetPriceIncFromMinMove(-1.0510, 'm', 1.0), 10);
            Assert.Equal(0.10, MathHelper.GetPriceIncFromMinMove(-1.0510, 'm', 1.01), 10);
            Assert.Equal(0.05, MathHelper.GetMinimalPriceIncFromMinMove(-1.0510, 'm'), 10);
            Assert.Equal(1 / 32.0, MathHelper.GetPriceIncFromMinMove(1, 'k', 100));
        }

        [Fact]
        public void FuturesAlwaysUseTheSmallerIncrement()
        {
            // A future takes the 0.05 tick even at 50, far above the threshold of 1.
            var future = Fakes.Instrument("/ABZ", InstrumentType.Future, 'm', -1.0510).Object;
            Assert.Equal(0.05, MathHelper.GetPriceIncrement(50, future), 10);
            Assert.Equal(0.05, MathHelper.GetMinimalPriceIncrement(future), 10);
        }

        [Fact]
        public void SpreadIncrementDependsOnItsLegs()
        {
            var stock = Fakes.Instrument("AB", InstrumentType.Stock, 'm', -1.0510).Object;
            var future = Fakes.Instrument("/ABZ", InstrumentType.Future, 'm', 25).Object;
            var single = new Spread();
            single.Legs.Add(new Spread.Leg(stock, 1));
            // A one-leg spread prices like its instrument, giving 0.10 at 2. A two-leg stock
            // spread drops to a flat 0.01, and once a future leg joins, both queries give 0.05.
            Assert.Equal(0.10, MathHelper.GetPriceIncrement(2, single), 10);
            Assert.Equal(0.05, MathHelper.GetMinimalPriceIncrement(single), 10);

            var pair = new Spread(single);
            pair.Legs.Add(new Spread.Leg(stock, -1));
            Assert.Equal(0.01, MathHelper.GetPriceIncrement(2, pair));
            Assert.Equal(0.01, MathHelper.GetMinimalPriceIncrement(pair));

            pair.Legs.Add(new Spread.Leg(future, 1));
            Assert.Equal(0.05, MathHelper.GetPriceIncrement(2, pair), 10);
            Assert.Equal(0.05, MathHelper.GetMinimalPriceIncrement(pair), 10);
        }

        [Fact]
        public void OrderIncrementDependsOnItsLegs()
        {
            // Orders follow the same pattern: one leg uses its min move, two option legs give
            // 0.01, and a future option leg brings back 0.05. On a single leg, 2.07 rounds to the
            // 0.10 tick, giving 2.1.
            Assert.Equal(0.10, MathHelper.GetPriceIncrement(2, Order(-1.0510, 'm', 0, Leg("A", 1))), 10);
            Assert.Equal(0.01, MathHelper.GetPriceIncrement(2, Order(-1.0510, 'm', 0, Leg("A", 1), Leg("B", -1))));
            Assert.Equal(0.05, MathHelper.GetPriceIncrement(2, Order(-1.0510, 'm', 0, Leg("A", 1), Leg("B", -1, InstrumentType.FutureOption))), 10);
            Assert.Equal(2.1, MathHelper.AdjustPriceToIncrement(2.07, Order(-1.0510, 'm', 0, Leg("A", 1))));
            Assert.Equal(0.01, MathHelper.AdjustPriceToIncrement(2.07, (IOrderInfo)null));
        }

        [Fact]
        public void AdjustPriceToIncrementRoundsHalfwayToTheEvenTick()
        {
            // Price over increment is rounded half to even. 1.03/0.05 = 20.6 gives 21 ticks, or
            // 1.05; 5/2 = 2.5 and 3/2 = 1.5 both give 2 ticks, or 4. The decimal overload behaves
            // the same, and a zero increment leaves the price as it is.
            Assert.Equal(1.05, MathHelper.AdjustPriceToIncrement(1.03, 0.05));
            Assert.Equal(4, MathHelper.AdjustPriceToIncrement(5.0, 2.0));
            Assert.Equal(4, MathHelper.AdjustPriceToIncrement(3.0, 2.0));
            Assert.Equal(4m, MathHelper.AdjustPriceToIncrement(5m, 2m));
            Assert.Equal(1.05m, MathHelper.AdjustPriceToIncrement(1.03m, 0.05m));
            Assert.Equal(1.03, MathHelper.AdjustPriceToIncrement(1.03, 0.0));
            Assert.Equal(0.01, MathHelper.AdjustPriceToIncrement(7, (IInstrument)null));
        }

        [Fact]
        public void PriceFunctionsScaleTheOptionIncrementByThePreference()
        {
            // The option increment is multiplied by the preference, so 0.10 at price 3 becomes 0.2
            // and 0.05 at price 1 becomes 0.1. A preference of 0 or a two-leg order gives 0.01.
            Assert.Equal(0.2, PriceFunctions.GetOptionPriceIncFromMinMove(-1.0510, 'm', 3, 2), 10);
            Assert.Equal(0.1, PriceFunctions.GetOptionPriceIncFromMinMove(-1.0510, 'm', 1, 2), 10);
            Assert.Equal(0.2, PriceFunctions.GetPriceIncrement(Order(-1.0510, 'm', 3, Leg("A", 1)), 2), 10);
            Assert.Equal(0.01, PriceFunctions.GetPriceIncrement(Order(-1.0510, 'm', 3, Leg("A", 1)), 0));
            Assert.Equal(0.01, PriceFunctions.GetPriceIncrement(Order(-1.0510, 'm', 3, Leg("A", 1), Leg("B", 1)), 2));
        }

        [Fact]
        public void QtyOfUnitsIsTheGcdOfTheNetQuantityPerSymbol()
        {
            // A nets to 4 and B to -6 across legs, giving 2; C's zero quantity does not pull the
            // result down.
            var oi = Order(1, 'm', 0, Leg("A", 2), Leg("A", 2), Leg("B", -6), Leg("C", 0));
            Assert.Equal(2, oi.QtyOfUnits());
        }

        [Fact]
        public void GcdAndLcm()
        {
            // GCD works on absolute values, and an empty array gives 0. LCM's result is positive,
            // and an overflowing product throws instead of wrapping.
            Assert.Equal(6, MathHelper.GCD(12, 18));
            Assert.Equal(6, MathHelper.GCD(-18, 12));
            Assert.Equal(7, MathHelper.GCD(7, 7));
            Assert.Equal(1, MathHelper.GCD(0, 6));
            Assert.Equal(2, MathHelper.GCD(new[] { -4, 6, 8 }));
            Assert.Equal(0, MathHelper.GCD(new int[0]));
            Assert.Equal(12, MathHelper.LCM(4, -6));
            Assert.Throws<OverflowException>(() => MathHelper.LCM(int.MaxValue, int.MaxValue - 1));
        }

        [Fact]
        public void ProbabilityMath()
        {
            // The future price is price times exp(sign × volatility × sqrt(days/365)), and a
            // quarter year halves the root, so 0.2 becomes 0.1. CalcProbability is the same factor
            // minus 1.
            Assert.Equal(100 * Math.Exp(0.2), MathHelper.CalcFuturePrice(100, 1, 0.2, 365), 10);
            Assert.Equal(100 * Math.Exp(-0.1), MathHelper.CalcFuturePrice(100, -1, 0.2, 91.25), 10);
            Assert.Equal(Math.Exp(0.2) - 1, MathHelper.CalcProbability(1, 0.2, 365), 10);
            // NDist is the standard normal distribution function, symmetric so that N(x) + N(-x) =
            // 1.
            Assert.Equal(0.5, MathHelper.NDist(0), 6);
            Assert.Equal(0.975, MathHelper.NDist(1.96), 4);
            Assert.Equal(0.025, MathHelper.NDist(-1.96), 4);
            Assert.Equal(1.0, MathHelper.NDist(0.7) + MathHelper.NDist(-0.7), 10);
            // Truncate cuts toward zero for both signs.
            Assert.Equal(1.23, MathHelper.Truncate(1.239, 2), 10);
            Assert.Equal(-1.23, MathHelper.Truncate(-1.239, 2), 10);
        }

        [Fact]
        public void CanChangeTypeOnlyForConvertibleValues()
        {
            // CanChangeType answers false without throwing for unparsable text, a null value, a
            // null type and an object with no conversion.
            Assert.True(MathHelper.CanChangeType(typeof(int), "12"));
            Assert.False(MathHelper.CanChangeType(typeof(int), "abc"));
            Assert.False(MathHelper.CanChangeType(typeof(int), null));
            Assert.False(MathHelper.CanChangeType(null, "12"));
            Assert.False(MathHelper.CanChangeType(typeof(string), new object()));
        }
    }
}
