/*
 * Builds IPriceFormatter instances from two shared static settings, DefaultBaseCode and
 * FormatType, and hands out two lazily created NumericFormatProvider instances. Each sign variant
 * constructs a PriceFormatter and then overwrites its format type and base code from the statics.
 * The ISpread and Int16 overloads call the matching parameterless variant first and then try to
 * replace the base code. A replacement is applied only when PriceFormatter.IsValidBaseCode accepts
 * it; otherwise the formatter keeps DefaultBaseCode.
 */
using System;
using System.Globalization;

namespace AnalyzerInterface
{
    //the fractions for 109 basecode are done a little different
    public class FormattersFactory
    {
        /// <summary>
        /// Changing this or FormatType affects only formatters created afterwards, because each
        /// factory call copies the current values into a new object.
        /// </summary>
        private static short _defaultBaseCode = 109;
        public static short DefaultBaseCode
        {
            get { return _defaultBaseCode; }
            set {_defaultBaseCode = value;}
        }
        private static PriceFormatType _formatType = PriceFormatType.Fractions;
        public static PriceFormatType FormatType 
        {
            get { return _formatType; }
            set { _formatType = value; }
        }
        //Control Rod Format - this is the defult that we show for now
        public static IPriceFormatter GetPriceFormatterCR()
        {
            // The initializer overwrites the Fractions passed in with the static FormatType and
            // DefaultBaseCode.
            return new PriceFormatter(null, null, " (CR)", null, decimal.MinValue, decimal.MaxValue, PriceFormatType.Fractions) {FormatType = FormatType,BaseCode=DefaultBaseCode};
        }

        public static IPriceFormatter GetPriceFormatterMinus()
        {
            // The sign is read from the calling thread's current culture when the formatter is
            // created and passed in as a fixed string.
            string MinusSign = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
            return new PriceFormatter(null, null, null, MinusSign, decimal.MinValue, decimal.MaxValue, PriceFormatType.Fractions) {FormatType = FormatType,BaseCode=DefaultBaseCode};
        }
        
        public static IPriceFormatter GetPriceFormatterMinusMinus()
        {
            string MinusSign = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
            // Same as the Minus variant, but the culture's negative sign is also passed in the
            // second argument position.
            return new PriceFormatter(null, MinusSign, null, MinusSign, decimal.MinValue, decimal.MaxValue, PriceFormatType.Fractions) {FormatType = FormatType,BaseCode=DefaultBaseCode};
        }

        public static IPriceFormatter GetPriceFormatterPlusMinus()
        {
            string MinusSign = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
            string PlusSign = CultureInfo.CurrentCulture.NumberFormat.PositiveSign;

            // Passes the culture's positive sign second and its negative sign fourth, where the
            // Minus variant leaves the second position null.
            return new PriceFormatter(null, PlusSign, null, MinusSign, decimal.MinValue, decimal.MaxValue, PriceFormatType.Fractions) {FormatType = FormatType,BaseCode=DefaultBaseCode};
        }

        public static IPriceFormatter GetPriceFormatterCR(ISpread s)
        {
            // Starts from the static defaults; the spread only supplies the base code.
            IPriceFormatter retVal = GetPriceFormatterCR();
            SetBaseCode(retVal, s);
            return retVal;
        }

        public static IPriceFormatter GetPriceFormatterMinus(ISpread s)
        {
            IPriceFormatter retVal = GetPriceFormatterMinus();
            SetBaseCode(retVal, s);
            return retVal;
        }

        public static IPriceFormatter GetPriceFormatterPlusMinus(ISpread s)
        {
            IPriceFormatter retVal = GetPriceFormatterPlusMinus();
            SetBaseCode(retVal, s);
            return retVal;
        }

        public static IPriceFormatter GetPriceFormatterCR(Int16 BaseCode)
        {
            IPriceFormatter retVal = GetPriceFormatterCR();
            SetBaseCode(retVal, BaseCode);
            return retVal;
        }

        public static IPriceFormatter GetPriceFormatterMinus(Int16 BaseCode)
        {
            IPriceFormatter retVal = GetPriceFormatterMinus();
            SetBaseCode(retVal, BaseCode);
            return retVal;
        }

        public static IPriceFormatter GetPriceFormatterMinusMinus(Int16 BaseCode)
        {
            IPriceFormatter retVal = GetPriceFormatterMinusMinus();
            SetBaseCode(retVal, BaseCode);
            return retVal;
        }

        public static IPriceFormatter GetPriceFormatterPlusMinus(Int16 BaseCode)
        {
            IPriceFormatter retVal = GetPriceFormatterPlusMinus();
            SetBaseCode(retVal, BaseCode);
            return retVal;
        }

        private static NumericFormatProvider _greeksFormatProvider;
        public static NumericFormatProvider GreeksFormatProvider
        {
            get
            {
                if (_greeksFormatProvider == null)
                {
                    // Created on first read and reused afterwards; the probability provider below
                    // is built with the same arguments but kept as a separate instance.
                    _greeksFormatProvider = new NumericFormatProvider(2, true, null, null, null, null, null, null, 1e07, -1e07);
                }
                return _greeksFormatProvider;
            }
        }

        private static NumericFormatProvider _probabilitiesFormatProvider;
        public static NumericFormatProvider ProbabilityFormatProvider
        {
            get
            {
                if (_probabilitiesFormatProvider == null)
                {
                    _probabilitiesFormatProvider = new NumericFormatProvider(2, true, null, null, null, null, null, null, 1e07, -1e07);
                }
                return _probabilitiesFormatProvider;
            }
        }

        private static void SetBaseCode(IPriceFormatter pf, ISpread s)
        {
            // Only the first leg's instrument decides the base code; a null spread, a spread
            // without legs or a leg without a DataRow leaves the formatter on DefaultBaseCode.
            IInstrument uData = s == null || s.Legs.Count == 0 ? null : s.Legs[0].DataRow;
            if (uData != null)
            {
                SetBaseCode(pf, uData.BaseCode.Value);                
            }
        }

        private static void SetBaseCode(IPriceFormatter pf, Int16 BaseCode)
        {
            // An invalid code is ignored rather than raising an error, so
            // GetPriceFormatterCR(code) with a rejected code returns the same base code as
            // GetPriceFormatterCR().
            if (PriceFormatter.IsValidBaseCode(BaseCode))
            {
                pf.BaseCode = BaseCode;                
            }
        }
    }
}
