/*
 * Works out price tick sizes from an encoded minimum-move value and snaps prices onto those ticks,
 * alongside integer GCD/LCM, truncation, type-conversion checks, and volatility and
 * normal-distribution helpers. GetMinMoveInfo decodes a minimum move into a price threshold and
 * two tick sizes; GetPriceIncFromMinMove picks one of them by comparing the price to the
 * threshold, while GetMinimalPriceIncFromMinMove always takes the first. The GetPriceIncrement
 * overloads route orders, spreads and instruments to those decoders, and the
 * AdjustPriceToIncrement overloads round a price onto the resulting tick. All members are static
 * and share no state.
 */
using System;
using System.Linq;

namespace AnalyzerInterface
{
    public class MathHelper
    {
        #region MinMove Methods

        /// <summary>
        /// A negative value carries the threshold in its integer part and two two-digit tick sizes
        /// in its first four decimals. For -5.0105 the product is 50105, giving threshold
        /// 50105/10000 = 5 by integer division, first tick (50105/100)%100 = 1 and second tick
        /// 50105%100 = 5. A zero or positive value becomes both ticks, with a zero threshold.
        /// </summary>
        public static void GetMinMoveInfo(double dCALMinMove, ref double pdThreshold, ref double pdMinMove1, ref double pdMinMove2)
        {
            double dThreshold;
            double dMinMove1;
            double dMinMove2;
            if (dCALMinMove < 0)                        // If negative
            {
                // The product is rounded to a whole number, so a value with more than four
                // decimals loses its extra digits.
                int iCALPriceMin = (int)Math.Round(dCALMinMove * -10000); // multiply by -10000
                dThreshold = iCALPriceMin / 10000;      // divide result by 10000 to get price threshold
                dMinMove1 = (iCALPriceMin / 100) % 100; // divide result by 100 and then 100 again to get lower PriceMin
                dMinMove2 = iCALPriceMin % 100;         // divide result by 100 and take the remainder to get upper Price Min
            }
            else                                        // Any value of CALPriceMin of 0 or more results 
            {                                           //   in CALPriceMin1 and CALPriceMin2 being equal 
                dThreshold = 0.0;                       //   and the threshhold being 0.
                dMinMove1 = dCALMinMove;
                dMinMove2 = dCALMinMove;
            }
            pdThreshold = dThreshold;
            pdMinMove1 = dMinMove1;
            pdMinMove2 = dMinMove2;
        }

        /// <summary>
        /// Any futures or futures-option leg takes the first tick regardless of price, and a
        /// single-leg order picks its tick by threshold against this price.
        /// </summary>
        public static double GetPriceIncrement(double price, IOrderInfo oi)
        {
            if (oi.Legs.Any(l => InstrumentHelper.IsFuture(l.InstrType) || InstrumentHelper.IsFutureOption(l.InstrType)))
                return GetMinimalPriceIncFromMinMove(oi.MinMove, (char)oi.BaseCode);
            if (oi.IsSingleLeg)
                    return GetPriceIncFromMinMove(oi.MinMove, (char)oi.BaseCode, price);
            // For a multi leg spread, we just assume $0.01 
            return 0.01;
        }

        /// <summary>
        /// Same routing as the order overload, but the tick always comes from the first leg's data
        /// row, even when only a later leg is the future.
        /// </summary>
        public static double GetPriceIncrement(double price, ISpread s)
        {
            if (s.Legs.Any(l => InstrumentHelper.IsFuture(l.DataRow.Type.Value) || InstrumentHelper.IsFutureOption(l.DataRow.Type.Value)))
                return GetMinimalPriceIncrement(s.Legs[0].DataRow);
            if (s.Legs.Count == 1)
                return GetPriceIncrement(price, s.Legs[0].DataRow);
            // For a multi leg spread, we just assume $0.01 
            return 0.01;
        }

        /// <summary>
        /// The futures branch and the single-leg branch make the same call, so the price never
        /// affects the result here.
        /// </summary>
        public static double GetMinimalPriceIncrement(ISpread s)
        {
            if (s.Legs.Any(l => InstrumentHelper.IsFuture(l.DataRow.Type.Value) || InstrumentHelper.IsFutureOption(l.DataRow.Type.Value)))
                return GetMinimalPriceIncrement(s.Legs[0].DataRow);
            if (s.Legs.Count == 1)
                return GetMinimalPriceIncrement(s.Legs[0].DataRow);
            // For a multi leg spread, we just assume $0.01 
            return 0.01;
        }

        /// <summary>
        /// Futures and futures options ignore the price and take the first tick; any other
        /// instrument picks its tick by threshold.
        /// </summary>
        public static double GetPriceIncrement(double price, IInstrument i)
        {
            if (InstrumentHelper.IsFuture(i) || InstrumentHelper.IsFutureOption(i))
                return GetMinimalPriceIncFromMinMove(i.MinMove.Value, (char)i.BaseCode.Value);
            return GetPriceIncFromMinMove(i.MinMove.Value, (char)i.BaseCode.Value, price);
        }
        
        public static double GetMinimalPriceIncrement(IInstrument i)
        {
            return GetMinimalPriceIncFromMinMove(i.MinMove.Value, (char)i.BaseCode.Value);            
        }

        /// <summary>
        /// Prices at or below the threshold use the first tick and higher prices use the second,
        /// and then the tick is scaled by the base code's decimal factor. With a minimum move of
        /// -5.0105, a price of 5 gets tick 1 and a price of 5.5 gets tick 5, each times that
        /// factor.
        /// </summary>
        public static double GetPriceIncFromMinMove(double minMove, char basecode, double price)
        {
            double dThreshold = 0;
            double dMinMove1 = 0;
            double dMinMove2 = 0;
            GetMinMoveInfo(minMove, ref dThreshold, ref dMinMove1, ref dMinMove2);
            minMove = price <= dThreshold ? dMinMove1 : dMinMove2;                        
            return minMove * PriceFormatter.GetBaseCodeDecimalFactor((short)basecode);
        }

        public static double GetMinimalPriceIncFromMinMove(double minMove, char basecode)
        {
            double dThreshold = 0;
            double dMinMove1 = 0;
            double dMinMove2 = 0;
            GetMinMoveInfo(minMove, ref dThreshold, ref dMinMove1, ref dMinMove2);
            minMove = dMinMove1;
            return minMove * PriceFormatter.GetBaseCodeDecimalFactor((short)basecode);
        }
        #endregion MinMove Methods        

        #region GCDandLCM

        /// <summary>
        /// Folds the pairwise GCD across the array, starting from the first element's absolute
        /// value. An empty array gives 0 and a single element gives its absolute value. Because the
        /// pairwise GCD returns 1 when either argument is zero, any zero in an array of two or more
        /// elements makes the result 1.
        /// </summary>
        public static Int32 GCD(Int32[] arr)
        {
            if (arr.Length == 0) return 0;
            Int32 result = Math.Abs(arr[0]);
            for (int i = 1; i < arr.Length; i++)
                result = GCD(result, Math.Abs(arr[i]));
            return result;
        }

        public static int GCD(int Value1, int Value2)
        {
            try
            {
                // A zero in either argument returns 1 rather than the other value, which also
                // keeps the modulo below from dividing by zero.
                if ((Value1 != 0) && (Value2 != 0))
                {

                    var A = Math.Abs(Value1);
                    var B = Math.Abs(Value2);

                    // Equal values and exact divisors return early; the loop below would reach the
                    // same answer.
                    if (A == B)
                        return A;
                    if (A > B)
                    {
                        if ((A % B) == 0)
                            return B;
                    }
                    else
                    {
                        if ((B % A) == 0)
                            return A;
                    }
                    int temp;
                    // Euclid's loop runs until the remainder is zero: 12 and 18 go (12,18) to
                    // (18,12) to (12,6) to (6,0), returning 6.
                    while (B != 0)
                    {
                        temp = A;
                        A = B;
                        B = temp % B;
                    }
                    return A;
                }
                else
                    return 1;
            }
            catch { throw; }
        }

        /// <summary>
        /// Dividing by the GCD before multiplying keeps the intermediate small, and the checked
        /// context turns any remaining overflow into an OverflowException. If either value is zero
        /// the GCD helper returns 1, so the result is 0. For example, 4 and 6 give 4/2*6 = 12.
        /// </summary>
        public static int LCM(int Value1, int Value2)
        {
            try
            {
                int a = Math.Abs(Value1);
                int b = Math.Abs(Value2);

                return checked(a / MathHelper.GCD(a, b) * b);
            }
            catch { throw; }
        }
        #endregion GCDandLCM

        #region Increment Adjustments

        /// <summary>
        /// Reads the decimal scale, the number of digits after the point, from the third byte of
        /// the flags word of decimal.GetBits, which holds bits 16 to 23 on a little-endian machine.
        /// Convert.ToDecimal keeps at most 15 significant digits of a double, so 0.25 gives 2 and
        /// 0.1 gives 1. The cap of 15 is the largest digit count Math.Round accepts for a double.
        /// </summary>
        private static int GetDecimals(double d)
        {
            int decimals = BitConverter.GetBytes(decimal.GetBits(Convert.ToDecimal(d))[3])[2];
            return decimals <= 15 ? decimals : 15;
        }

        /// <summary>
        /// Same scale read for a decimal; the cap of 15 is kept even though Math.Round accepts up
        /// to 28 digits for decimal.
        /// </summary>
        private static int GetDecimals(decimal d)
        {
            int decimals = BitConverter.GetBytes(decimal.GetBits(d)[3])[2];
            return decimals <= 15 ? decimals : 15;
        }

        /// <summary>
        /// Adjust the price based on the increment provided.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="increment"></param>
        /// <returns></returns>
        public static double AdjustPriceToIncrement(double d, double increment)
        {
            // A zero increment returns the price unchanged, which also avoids dividing by zero
            // below.
            if (increment == 0)
                return d;
            var places = GetDecimals(increment);
            // The price is rounded to the increment's places, divided into steps, and the step
            // count is rounded with the default to-even rule. It is then multiplied back and
            // rounded again to clear floating-point residue. For 10.237 with increment 0.05, this
            // gives 10.24, then 204.8 steps rounded to 205, then 205 × 0.05 = 10.25.
            d = Math.Round(d, places, MidpointRounding.AwayFromZero);
            var roundedPrice = Math.Round(Math.Round(d / increment, 0) * increment, places);
            return roundedPrice;
        }

        /// <summary>
        /// Adjust the price based on the increment provided.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="increment"></param>
        /// <returns></returns>
        public static decimal AdjustPriceToIncrement(decimal d, decimal increment)
        {
            if (increment == 0)
                return d;
            var places = GetDecimals(increment);
            // Same steps as the double overload, but done in decimal arithmetic, so 10.24/0.05 is
            // exactly 204.8.
            d = Math.Round(d, places, MidpointRounding.AwayFromZero);
            var roundedPrice = Math.Round(Math.Round(d / increment, 0) * increment, places);
            return roundedPrice;
        }

        /// <summary>
        /// Adjust the price based on the increment of the instrument.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="ins"></param>
        /// <returns></returns>
        public static double AdjustPriceToIncrement(double d, IInstrument ins)
        {
            // A null instrument returns 0.01 itself, not the input price.
            if (ins == null)
                return 0.01;
            
            // The increment depends on the price because a non-future instrument picks its tick by
            // threshold.
            var increment = GetPriceIncrement(d, ins);
            if (increment == 0)
                return d;

            var places = GetDecimals(increment);
            d = Math.Round(d, places, MidpointRounding.AwayFromZero);
            var roundedPrice = Math.Round(Math.Round(d / increment, 0) * increment, places);
            return roundedPrice;
        }

        /// <summary>
        /// Adjust the price based on the increment of the order.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="oi"></param>
        /// <returns></returns>
        public static double AdjustPriceToIncrement(double d, IOrderInfo oi)
        {
            // As with the instrument overload, a null order yields 0.01 rather than the price.
            if (oi == null)
                return 0.01;

            var increment = GetPriceIncrement(d, oi);
            if (increment == 0)
                return d;

            var places = GetDecimals(increment);
            d = Math.Round(d, places, MidpointRounding.AwayFromZero);
            var roundedPrice = Math.Round(Math.Round(d / increment, 0) * increment, places);
            return roundedPrice;
        }

        #endregion Increment Adjustments

        /// <summary>
        /// Scales by 10^digits, truncates toward zero and scales back: 3.789 with 2 digits gives
        /// 378.9, then 378, then 3.78, and -3.789 gives -3.78.
        /// </summary>
        public static double Truncate(double value, int digits)
        {
            double pow = Math.Pow(10, digits);
            return (Math.Truncate(value * pow) / pow);
        }

        /// <summary>
        /// A null type, a null value or a value that is not IConvertible returns false before any
        /// attempt. Otherwise the conversion is actually performed, and any exception it throws
        /// means false.
        /// </summary>
        public static Boolean CanChangeType(Type conversionType, object value)
        {
            if (conversionType == null) return false;
            if (value == null) return false;
            if (value is IConvertible == false) return false;

            try { Convert.ChangeType(value, conversionType); return true; }
            catch (Exception) { return false; }
        }
        /// <summary>
        /// Scales annual volatility to the horizon by the square root of DaysOut/365, then moves
        /// the price that many deviations on a log scale. Volatility 0.2 over 365 days at one
        /// deviation gives about 1.2214 times the current price.
        /// </summary>
        public static double CalcFuturePrice(double S_CurrentPrice, double Z_stdDevs, double HistVol, double DaysOut)
        {
            double VolAdj = HistVol * Math.Sqrt(DaysOut / 365);
            double FuturePriceSDeviation = S_CurrentPrice * Math.Exp(Z_stdDevs * VolAdj);
            return FuturePriceSDeviation;
        }


        /// <summary>
        /// Returns the fractional move for the same inputs, which is CalcFuturePrice's result
        /// divided by the current price, minus one; the 0.2, 365-day, one-deviation case gives
        /// about 0.2214.
        /// </summary>
        public static double CalcProbability(double stdDevs, double HistVol, double DaysOut)
        {
            double IVadj = HistVol * Math.Sqrt(DaysOut / 365);
            double dProb = Math.Exp(stdDevs * IVadj) - 1;

            return dProb;
        }

        /// <summary>
        /// Cumulative Normal Distribution
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static double NDist(double x)
        {
            // Abramovitz and Stegun
            if (x >= 0.0)
            {
                var t = 1.0 / (1.0 + 0.2316419 * x);
                return 1.0 - 0.39894228 * Math.Exp(-x * x / 2) * t *
             (t * (t * (t * (t * 1.330274429 + -1.821255978) + 1.781477937) + -0.356563782) + 0.31938153);
            }

            // For negative x, 1 - 0.2316419·x equals 1 + 0.2316419·|x|, so the same polynomial is
            // evaluated at |x|. The tail value is returned directly rather than subtracted from
            // one, using the normal curve's symmetry.
            double t2 = 1 / (1 - 0.2316419 * x);
            return 0.39894228 * Math.Exp(-x * x / 2) * t2 *
             (t2 * (t2 * (t2 *(t2* 1.330274429 + -1.821255978) + 1.781477937) + -0.356563782) + 0.31938153);
        }
    }
}
