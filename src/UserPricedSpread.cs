/*
 * Extends Spread with a single user price, and Spread.Leg with an optional user price and user
 * volatility per leg. Nullable fields record whether each leg value was given, and IsSet reports
 * this.
 */
namespace AnalyzerInterface
{
    public class UserPricedSpread : Spread, ISpread
    {
        public double UserPrice { get; set; }

        public UserPricedSpread() { }

        public UserPricedSpread(int id) : base(id)
        {
        }

        public UserPricedSpread(string name)
            : base(name)
        {
        }

        public UserPricedSpread(string name, double userPrice)
            : base(name)
        {
            UserPrice = userPrice;
        }

        /// <summary>
        /// Spread's copy constructor rebuilds legs as plain Spread.Leg objects, so per-leg user
        /// values are not carried over. Only the spread's own UserPrice is copied.
        /// </summary>
        public UserPricedSpread(UserPricedSpread other)
            : base(other)
        {
            UserPrice = other.UserPrice;
        }
    }

    public class UserPricedLeg : Spread.Leg, ISpreadLeg
    {
        /// <summary>
        /// IsSet and the selecting constructors act only on Price and Volatility. NotSet selects
        /// neither.
        /// </summary>
        public enum UserValue
        {
            NotSet = -1, Price = 1, Volatility = 2
        }

        /// <summary>
        /// Null means not set. The property then reads 0, so use IsSet to tell an unset value from
        /// a real 0.
        /// </summary>
        private double? userPrice;

        public double UserPrice
        {
            get { return userPrice ?? 0; }
            // Assigning any value, even 0, marks the price as set.
            set { userPrice = value; }
        }

        private double? userVolatility;

        public double UserVolatility
        {
            get { return userVolatility ?? 0; }
            set { userVolatility = value; }
        }


        /// <summary>
        /// NotSet and any other value return false.
        /// </summary>
        public bool IsSet(UserValue which)
        {
            switch (which)
            {
                case UserValue.Price: return userPrice != null;
                case UserValue.Volatility: return userVolatility != null;
                default: return false;
            }
        }

        /// <summary>
        /// Sets only the price, so volatility stays unset.
        /// </summary>
        public UserPricedLeg(ISpreadLeg other, double dUserPrice) : base(other)
        {
            userPrice = dUserPrice;
        }

        public UserPricedLeg(ISpreadLeg other, UserValue whichValue, double val)
            : base(other)
        {
            // NotSet, or any value other than Price and Volatility, leaves both fields unset.
            switch (whichValue)
            {
                case UserValue.Price:
                    userPrice = val;
                    break;
                case UserValue.Volatility:
                    userVolatility = val;
                    break;
            }
        }

        /// <summary>
        /// Marks both values as set.
        /// </summary>
        public UserPricedLeg(ISpreadLeg other, double dUserPrice, double dUserVolatility)
            : base(other)
        {
            userPrice = dUserPrice;
            userVolatility = dUserVolatility;
        }

        public UserPricedLeg(IInstrument instr, int Ratio, double dUserPrice)
            : base(instr, Ratio)
        {
            userPrice = dUserPrice;
        }

        public UserPricedLeg(IInstrument instr, int Ratio, double dUserPrice, double dUserVolatility)
            : base(instr, Ratio)
        {
            userPrice = dUserPrice;
            userVolatility = dUserVolatility;
        }

        public UserPricedLeg(IInstrument instr, int Ratio, UserValue which, double val)
            : base(instr, Ratio)
        {
            // Uses the same selection rule as the ISpreadLeg overload above.
            switch (which)
            {
                case UserValue.Price:
                    userPrice = val;
                    break;
                case UserValue.Volatility:
                    userVolatility = val;
                    break;
            }
        }

        /// <summary>
        /// The copy reads the fields, so a value that was never set stays unset.
        /// </summary>
        public UserPricedLeg(UserPricedLeg other)
            : base(other)
        {
            userPrice = other.userPrice;
            userVolatility = other.userVolatility;
        }
    }
}
