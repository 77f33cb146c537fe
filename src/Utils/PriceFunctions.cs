namespace AnalyzerInterface.Utils
{
    public class PriceFunctions
    {
        /// <summary>
        /// This method seperates the raw MinMove value in Exchange into three parts: threshold, Size 1 and Size 2. 
        /// </summary>
        /// <param name="dCALMinMove">Raw min move value</param>
        /// <param name="pdThreshold">Threshold of price to determine which min move (size 1/size 2) will be used</param>
        /// <param name="pdMinMove1">The size of the first increment range</param>
        /// <param name="pdMinMove2">The size of the second increment range</param>
        public static void GetMinMoveInfo(double dCALMinMove, ref double pdThreshold, ref double pdMinMove1, ref double pdMinMove2)
        {
            double thrshld, move1, move2;

            if (dCALMinMove < 0)
            {
                // A negative value packs three fields: e.g. -1.0502 gives 10502, threshold 1, size
                // 1 = 5, size 2 = 2. The product is rounded to the nearest whole number, so digits
                // past the fourth decimal are rounded off.
                int intMinMove = (int)System.Math.Round(dCALMinMove * -10000);

                // Integer division happens before the result is stored as a double, so the
                // threshold is always a whole number.
                thrshld = intMinMove / 10000;
                move1 = (intMinMove / 100) % 100;
                move2 = intMinMove % 100;
            }
            else
            {
                // A zero or positive value is one plain step, used on both sides of a threshold of
                // 0.
                thrshld = 0;
                move1 = dCALMinMove;
                move2 = dCALMinMove;
            }

            pdThreshold = thrshld;
            pdMinMove1 = move1;
            pdMinMove2 = move2;
        }

        /// <summary>
        /// Get valid price increment value. It retrieves raw and valid min move from Exchange then calculates the price increment
        /// </summary>
        /// <param name="dPreferenceInc">
        /// Optional value to return price increment. 0 or less indicates that default value will be used
        /// </param>
        public static double GetPriceIncrement(IOrderInfo spread, double dPreferenceInc)
        {
            double dPriceInc = 0.01;

            // A preference of 0 or less, a multi-leg order or an order with no legs keeps the 0.01
            // default.
            if (spread.IsSingleLeg && (spread.Legs.Count > 0) && (dPreferenceInc > 0))
            {
                dPriceInc = GetOptionPriceIncFromMinMove(spread.MinMove, (char)spread.BaseCode, spread.Last, dPreferenceInc);
            }
            return dPriceInc;
        }

        public static double GetOptionPriceIncFromMinMove(double minMove,
                                        char basecode,
                                        double last,
                                        double dPreferenceInc)
        {
            double dThrshld = 0, dThrshldMove1 = 0, dThrshldMove2 = 0;
            PriceFunctions.GetMinMoveInfo(minMove, ref dThrshld, ref dThrshldMove1, ref dThrshldMove2);

            // A last price equal to the threshold takes size 1; only prices above it take size 2.
            minMove = last <= dThrshld ? dThrshldMove1 : dThrshldMove2;

            return minMove * PriceFormatter.GetBaseCodeDecimalFactor((short)basecode) * dPreferenceInc;
        }
    }
}
