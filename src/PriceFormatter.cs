/*
 * Formats prices as decimals or fractions and parses user text back into doubles. A one-letter
 * base code picks a row of a fixed definition table, and FormatType can change how that row is
 * used. GetFormat maps the code to a FormatDefinition. FormatPrice, ParsePrice, FormatString,
 * EditMask, Places and Increment all read that row together with FormatType. Optional positive and
 * negative prefixes and suffixes are added when formatting and stripped when parsing, and they are
 * also written into the edit regex and the .NET format string. The class is its own
 * IFormatProvider, so String.Format calls given an instance send decimal and double arguments to
 * FormatPrice.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
namespace AnalyzerInterface
{
    public class PriceFormatter : IPriceFormatter, IFormatProvider, ICustomFormatter
    {
        private string _positiveSuffix;
        private string _positivePrefix;
        private string _negativeSuffix;
        /// <summary>
        /// When either negative affix is set, FormatPrice writes negative fractions without a minus
        /// sign. removePrefixSuffix reports a matched negative affix so the parsers can negate the
        /// value.
        /// </summary>
        private string _negativePrefix;
        /// <summary>
        /// Zero means no override, and Increment then derives the step from the format table.
        /// </summary>
        private decimal _increment;
        private PriceFormatType _formatType;
        //Implement custom IFormatProvider for Price Values
        #region IFormatProvider Members

        object IFormatProvider.GetFormat(Type formatType)
        {
            // String.Format asks for ICustomFormatter. Answering with this instance sends every
            // format item through Format below.
            if (formatType == typeof(ICustomFormatter))
                return this;

            return null;
        }

        #endregion

        #region ICustomFormatter Members

        /// <summary>
        /// Only decimal and double are handled, and only when the provider passed in is a
        /// PriceFormatter. That provider's settings are used, which need not be this instance's.
        /// The format part of the item is ignored, and any other argument falls back to ToString.
        /// </summary>
        string ICustomFormatter.Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is decimal || arg is double)
            {
                if (formatProvider is PriceFormatter)
                {
                    PriceFormatter fmt = (PriceFormatter)formatProvider;
                    // Decimals are converted, so FormatPrice always works in double precision.
                    double price = Convert.ToDouble(arg); 
                    return fmt.FormatPrice(price);
                }
            }
            return arg.ToString();
        }

        #endregion

        /// <summary>
        /// These are edit-mask regex patterns, picked up through the table's Mask column. GetMask
        /// adds the affix patterns around them. DoubleFraction and EasyFraction are a single
        /// catch-all group.
        /// </summary>
        private static readonly string NoFraction = @"(-)?\d*";
        private static readonly string Decimal1 = @"(-)?\d*\R.\d{0,1}";
        private static readonly string Decimal2 = @"(-)?\d*\R.\d{0,2}";
        private static readonly string Decimal3 = @"(-)?\d*\R.\d{0,3}";
        private static readonly string Decimal4 = @"(-)?\d*\R.\d{0,4}";
        private static readonly string Decimal5 = @"(-)?\d*\R.\d{0,5}";
        private static readonly string Decimal6 = @"(-)?\d*\R.\d{0,6}";
        /// <summary>
        /// GetMask uses this pattern for two-part rows in Decimals mode.
        /// </summary>
        private static readonly string Decimal7 = @"(-)?\d*(\R.\d{0,7})?";
        private static readonly string SingleFraction1 = @"(-)?\d*(\s)?(\d{1}/\d{1})?";
        private static readonly string SingleFraction2 = @"(-)?\d*(\s)?(\d{1,2}/\d{2})?";
        private static readonly string SingleFraction3 = @"(-)?\d*(\s)?(\d{1,3}/\d{3})?";
        private static readonly string DoubleFraction = @"(.*)";
        private static readonly string EasyFraction = @"(.*)";


        /// <summary>
        /// One row of the price table. FractionalParts is 1 for a whole part plus n/Denom1. It is 2
        /// when the fraction is counted in Denom1 units whose decimal part holds Denom2 steps.
        /// DecimalDigits is the rounding precision. Digits1 is the fixed decimal count in decimal
        /// output and the integer width of the units in two-part output, and Digits2 is their
        /// decimal count.
        /// </summary>
        struct FormatDefinition
        {
            public readonly int FractionalParts;
            public readonly int Denom1;
            public readonly int Denom2;
            public readonly int Digits1;
            public readonly int Digits2;
            public readonly int DecimalDigits;
            public readonly int Base;
            public readonly String Mask;

            public FormatDefinition(int fractionParts, int denom1, int denom2, int digits1, int digits2, int decimalDigits, int bse, String mask)
            {
                FractionalParts = fractionParts;
                Denom1 = denom1;
                Denom2 = denom2;
                Digits1 = digits1;
                Digits2 = digits2;
                DecimalDigits = decimalDigits;
                Base = bse;
                Mask = mask;
            }
        };

        /// <summary>
        /// GetFormat indexes this table. Codes 'e' through '{' map to rows 0 through 22 by
        /// subtracting 101, while 'a' to 'd' reuse rows 10, 9, 8 and 4. For two-part rows the step
        /// is 1/(Denom1*Denom2), so row 14 is 32nds in tenths, a step of 1/320.
        /// </summary>
        private static readonly PriceFormatter.FormatDefinition[] FormatDefinitions = {
            //(FractionalParts, Denom1, Denom2, Digits1, Digits2, DecimalDigits, Base, Mask)
            new PriceFormatter.FormatDefinition(0,      1,      0,      1,      0,      0,     10,      NoFraction),
            new PriceFormatter.FormatDefinition(1,      2,      0,      1,      0,      1,      2,      SingleFraction1),   
            new PriceFormatter.FormatDefinition(1,      4,      0,      1,      0,      2,      2,      SingleFraction1),
            new PriceFormatter.FormatDefinition(1,      8,      0,      1,      0,      3,      2,      SingleFraction1),
            new PriceFormatter.FormatDefinition(1,      10,     0,      1,      0,      1,     10,      Decimal1),
            new PriceFormatter.FormatDefinition(1,      16,     0,      2,      0,      4,      2,      SingleFraction2),
            new PriceFormatter.FormatDefinition(1,      32,     0,      2,      0,      5,      2,      SingleFraction2),
            new PriceFormatter.FormatDefinition(1,      64,     0,      2,      0,      6,      2,      SingleFraction2),
            new PriceFormatter.FormatDefinition(1,      100,    0,      2,      0,      2,     10,      Decimal2),
            new PriceFormatter.FormatDefinition(1,      1000,   0,      3,      0,      3,     10,      Decimal3),
            new PriceFormatter.FormatDefinition(1,      10000,  0,      4,      0,      4,     10,      Decimal4),
            new PriceFormatter.FormatDefinition(1,      100000, 0,      5,      0,      5,     10,      Decimal5),
            new PriceFormatter.FormatDefinition(1,      128,    0,      3,      0,      7,      2,      SingleFraction3),
            new PriceFormatter.FormatDefinition(1,      256,    0,      3,      0,      8,      2,      SingleFraction3),
            new PriceFormatter.FormatDefinition(2,      32,     10,     2,      1,      6,     10,      DoubleFraction),
            new PriceFormatter.FormatDefinition(2,      10,     4,      1,      1,      3,     10,      DoubleFraction),
            new PriceFormatter.FormatDefinition(2,      32,     4,      2,      1,      7,      2,      DoubleFraction),
            new PriceFormatter.FormatDefinition(2,      64,     10,     2,      1,      7,     10,      DoubleFraction),
            new PriceFormatter.FormatDefinition(1,      1000000, 0,     6,      0,      6,     10,      Decimal6),
            new PriceFormatter.FormatDefinition(2,      32,     2,      2,      1,      6,      2,      DoubleFraction),
            new PriceFormatter.FormatDefinition(2,      64,     2,      2,      1,      7,      2,      DoubleFraction),
            new PriceFormatter.FormatDefinition(1,      1000,   0,      3,      0,      3,     10,      Decimal2),
            new PriceFormatter.FormatDefinition(2,      32,     8,      2,      1,      8,      2,      DoubleFraction)
            
        };

        /// <summary>
        /// The default 'm' (109) selects row 8, hundredths. That is the same row as 'c' and as any
        /// invalid code.
        /// </summary>
        private short _baseCode = ((short)'m');
        private decimal _minValue = -100000000m;
        private decimal _maxValue = 100000000m;

        /// <summary>
        /// Min and max default to the full decimal range. BaseCode is not a parameter and stays 'm'
        /// until the property is set.
        /// </summary>
        public PriceFormatter(
            string positiveSuffix = null,
            string positivePrefix = null,
            string negativeSuffix = null,
            string negativePrefix = null,
            decimal minValue = decimal.MinValue,
            decimal maxValue = decimal.MaxValue,
            PriceFormatType formatType = PriceFormatType.Fractions)
        {
            this._positiveSuffix = positiveSuffix;
            this._positivePrefix = positivePrefix;
            this._negativeSuffix = negativeSuffix;
            this._negativePrefix = negativePrefix;
            this._minValue = minValue;
            this._maxValue = maxValue;
            this._formatType = formatType;
        }

        public string PositivePrefix
        {
            get { return _positivePrefix; }
            set { _positivePrefix = value; }
        }

        public string PositiveSuffix
        {
            get { return _positiveSuffix; }
            set { _positiveSuffix = value; }
        }

        public string NegativePrefix
        {
            get { return _negativePrefix; }
            set { _negativePrefix = value; }
        }

        public string NegativeSuffix
        {
            get { return _negativeSuffix; }
            set { _negativeSuffix = value; }
        }

        /// <summary>
        /// Any short is accepted, because GetFormat falls back to row 8 for codes outside 'a'
        /// through '{'.
        /// </summary>
        public short BaseCode
        {
            get { return _baseCode; }
            set { _baseCode = value; }
        }

        /// <summary>
        /// Decimals forces decimal output and parsing even for fractional codes. EasyFractions
        /// switches two-part codes to an n/d style.
        /// </summary>
        public PriceFormatType FormatType
        {
            get { return _formatType; }
            set { _formatType = value; }
        }

        /// <summary>
        /// Cuts toward zero after the given digit, without rounding. Truncate(16.57, 1) gives 16.5,
        /// and Truncate(-16.57, 1) gives -16.5.
        /// </summary>
        public static double Truncate(double value, int digits)
        {
            double factor = Math.Pow(10, digits);
            return Math.Truncate(value * factor) / factor;
        }

        public static bool IsValidBaseCode(short BaseCode)
        {
            // The range is inclusive, 97 to 123, which is exactly the 27 codes GetFormat can
            // resolve: four special letters plus 23 table rows.
            return BaseCode >= ((short)'a') && BaseCode <= ((short)'{');
        }

        private static FormatDefinition GetFormat(short BaseCode)
        {
            // Invalid codes get the same row as 'c'.
            if (!IsValidBaseCode(BaseCode))
                return FormatDefinitions[8]; /* 'c' */
            switch (BaseCode)
            {
                case ((short)'a'):
                    return FormatDefinitions[10];
                case ((short)'b'):
                    return FormatDefinitions[9];
                case ((short)'c'):
                    return FormatDefinitions[8];
                case ((short)'d'):
                    return FormatDefinitions[4];
                default:
                    // 'e' (101) gives row 0, 'k' (107) gives row 6, which is 32nds, and '{' (123)
                    // gives row 22. The range check above keeps the index inside the 23 rows.
                    return FormatDefinitions[BaseCode - 101];
            }
        }

        /// <summary>
        /// A code counts as decimal when its denominator is 1 or a power of ten. So 'm' (100) is
        /// decimal, and so is row 15, a two-part row with Denom1 10. 32nds are not decimal.
        /// </summary>
        public bool IsDecimal()
        {
            FormatDefinition fd = GetFormat(this.BaseCode);
            return fd.Denom1 == 1 ? true : IsDecimal(fd);
        }

        private bool IsDecimal(FormatDefinition fd)
        {
            // Tests whether log10 of Denom1 has no fractional part. log10(100) is 2, so that row
            // is decimal. log10(32) is about 1.505, so that row is not.
            double log = Math.Log10(fd.Denom1);
            return (log - Math.Truncate(log)) == 0;
        }

        /// <summary>
        /// True when any of the four affixes is set. GetDecimalFormatString then adds a second,
        /// negative section.
        /// </summary>
        private bool is2parts()
        {
            return (
                !String.IsNullOrEmpty(_positiveSuffix) ||
                !String.IsNullOrEmpty(_positivePrefix) ||
                !String.IsNullOrEmpty(_negativeSuffix) ||
                !String.IsNullOrEmpty(_negativePrefix));
        }

        public decimal MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                _minValue = value;
            }
        }

        public decimal MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
            }
        }

        public virtual decimal Increment
        {
            get
            { if (_increment != 0) // The _increment property overrides the format definition
                return _increment;
              else {
                  FormatDefinition fd = GetFormat(this.BaseCode);
                // The step is one smallest unit of the code, for example 0.01 for 'm' and 1/320 =
                // 0.003125 for row 14. The division is done in double, then cast to decimal.
                return (decimal)(1d / (fd.Denom1 * (fd.Denom2 != 0 ? fd.Denom2 : 1)));
              }}
            set
            {
                _increment = value;
            }
        }

        public static double GetBaseCodeDecimalFactor(short BaseCode)
        {
            FormatDefinition fd = GetFormat(BaseCode);
            // Same step as Increment without an override. FormatPrice snaps prices to multiples of
            // it.
            return 1d / (fd.Denom1 * (fd.Denom2 != 0 ? fd.Denom2 : 1));
        }
        /// <summary>
        /// Returns C# formatting string
        /// </summary>
        public virtual string FormatString
        {
            get
            {
                // Decimal codes get a .NET custom numeric format. Other codes get a fixed
                // placeholder string.
                if (IsDecimal())
                    return GetDecimalFormatString();
                return "{0:BB}";
            }

        }

        public virtual string EditMask
        {
            get
            {
                return GetMask();
            }
        }

        public virtual int Places
        {
            get
            {
                FormatDefinition fd = GetFormat(this.BaseCode);
                // For example 2 for 'm', and 5 for 32nds, because 1/32 = 0.03125 needs five
                // decimals.
                return fd.DecimalDigits;
            }
        }

        /// <summary>
        /// Builds a custom numeric format string from the prefix, a grouped integer part, the
        /// decimals and the suffix. When any affix is set, it adds a second section after ';',
        /// which .NET applies to negative values without adding a minus sign. For 'm' with no
        /// affixes the result is #########,0.00. With negative prefix ( and suffix ) it is
        /// #########,0.00;(#########,0.00).
        /// </summary>
        private string GetDecimalFormatString()
        {
            FormatDefinition fd = GetFormat(this.BaseCode);
            StringBuilder sb = new StringBuilder();
            if (!String.IsNullOrEmpty(_positivePrefix))
                sb.Append(_positivePrefix);
            String format;
            // A fractional code in Decimals mode gets DecimalDigits optional digits, for example
            // #####, five of them, for 32nds. A decimal code gets Digits1 fixed zeros.
            if (!IsDecimal())
                format = new string('#', fd.DecimalDigits);
            else
                format = new string('0', fd.Digits1);
            sb.AppendFormat("#########,0.{0}", format);
            if (!String.IsNullOrEmpty(_positiveSuffix))
                sb.Append(_positiveSuffix);
            if (is2parts())
            {
                sb.Append(";");
                if (!String.IsNullOrEmpty(_negativePrefix))
                    sb.Append(_negativePrefix);
                sb.AppendFormat("#########,0.{0}", format);
                if (!String.IsNullOrEmpty(_negativeSuffix))
                    sb.Append(_negativeSuffix);
            }
            return sb.ToString();
        }



        /// <summary>
        /// Decimal codes and Decimals mode format the raw Price with the decimal format string.
        /// Otherwise the price is snapped to the code's step and split into a whole part and a
        /// fraction. One-part rows are written as whole n/Denom1, and two-part rows as whole '
        /// units. The affix is chosen by the sign of the original Price.
        /// </summary>
        public virtual string FormatPrice(double Price)
        {
            FormatDefinition fd = GetFormat(this.BaseCode);
            //round to correct number of digits
            double rPrice = Price;
            // This rounded copy feeds only the fractional paths. The decimal branch below formats
            // the unrounded Price and lets the format string do the rounding.
            rPrice = Math.Round(rPrice, fd.DecimalDigits);

            if (IsDecimal() || FormatType == PriceFormatType.Decimals)
            {
                // The inner Format wraps the pattern as {0:pattern}. For 'm', 1234.567 then prints
                // as 1,234.57 with the current culture's separators.
                return String.Format(String.Format("{{0:{0}}}", GetDecimalFormatString()), Price);
            }
            if (rPrice < 0 && (!String.IsNullOrEmpty(_negativePrefix) || !String.IsNullOrEmpty(_negativeSuffix)))
            {
                rPrice = Math.Abs(Price);  //if negative format is specified, then negative sign is part of the suffix/prefix and not in the proper part
            }
            double df = GetBaseCodeDecimalFactor(this.BaseCode);
            // Snaps to the nearest multiple of the step, and Math.Round uses banker's rounding at
            // exact halves. In 32nds, 101.41 / 0.03125 = 3245.12, which rounds to 3245 and gives
            // 101.40625.
            rPrice = Math.Round(rPrice / df) * df;
            // rInt keeps the sign and rFrac is never negative. So -2.5 gives rInt -2 and rFrac
            // 0.5, and the minus sign appears once, on the whole part. Rounding rFrac to
            // DecimalDigits removes float noise left by the subtraction.
            double rInt = Math.Truncate(rPrice);
            double rFrac = Math.Round(Math.Abs(rPrice - rInt), fd.DecimalDigits);
            if (fd.FractionalParts == 1)
            {
                // Zero is returned as a bare 0 with no affix.
                if (Price == 0)
                    return "0";
                StringBuilder sb = new StringBuilder();
                prependPrefix(Price, sb);
                // With no negative affix, a price between -1 and 0 has no whole part to carry the
                // minus sign, so it is written here.
                if (rPrice < 0 && rInt == 0)
                    sb.Append('-');
                // 101.40625 in 32nds gives rInt 101, rFrac 0.40625 and numerator 13, written as
                // 101 13/32. In halves, 0.5 is written as 1/2 and 3.0 as just 3.
                int numerator = (int)Math.Round(rFrac * fd.Denom1);
                // A nonzero price that snaps to zero, such as 0.01 in halves, also returns a bare
                // 0. This drops the prefix already added.
                if (rInt == 0 && numerator == 0)
                    return "0";
                else if (rInt == 0)
                    sb.AppendFormat("{0}/{1}", numerator, fd.Denom1);
                else if (rFrac == 0)
                    sb.AppendFormat("{0}", rInt);
                else
                    sb.AppendFormat("{0} {1}/{2}", rInt, numerator, fd.Denom1);
                appendSuffix(Price, sb);
                return sb.ToString();
            }
            // Two-part rows: the fraction is counted in Denom1 units, with a decimal part for the
            // Denom2 steps.
            if (fd.FractionalParts == 2)
            {
                StringBuilder sb = new StringBuilder();
                prependPrefix(Price, sb);
                if (rPrice < 0 && rInt == 0)
                    sb.Append('-');

                if (Price < 0 && (!String.IsNullOrEmpty(_negativePrefix) || !String.IsNullOrEmpty(_negativeSuffix)))
                {
                    rInt = Math.Abs(rInt);  //if negative format is specified, then negative sign is part of the suffix/prefix and not in the proper part
                }
                // The fraction in Denom1 units. For row 14, 0.515625 * 32 = 16.5.
                double rNum = rFrac * ((double)fd.Denom1);
                // Writes whole ' units/Denom1, for example 101 ' 16.5/32. A zero whole part
                // shortens this to 16.5/32, and an exact whole number drops the fraction.
                if (FormatType == PriceFormatType.EasyFractions)
                {
                    if (rInt == 0 && rNum == 0)
                        return "0";
                    else if (rInt == 0)
                        sb.AppendFormat("{0}/{1}", rNum, fd.Denom1);
                    else if (rFrac == 0)
                        sb.AppendFormat("{0}", rInt);
                    else
                        sb.AppendFormat("{0:#0} ' {1}/{2}", rInt, rNum, fd.Denom1);
                    appendSuffix(Price, sb);
                    return sb.ToString();
                }
                // Builds a composite format with rInt as item 0 and the units as item 1, padded to
                // Digits1.Digits2, which is 00.0 for row 14. So 101.515625 becomes 101 ' 16.5,
                // 101.03125 becomes 101 ' 01.0, and zero becomes 0 ' 00.0 because this path has no
                // zero shortcut.
                String fmt = String.Format("{0}.{1}", new string('0', fd.Digits1), new string('0', fd.Digits2));
                sb.AppendFormat("{{0:#0}} ' {{1:{0}}}",
                    fmt
                    );
                // The suffix is added to sb before the final Format call, so it becomes part of
                // the format text.
                appendSuffix(Price, sb);
                return String.Format(sb.ToString(),
                    rInt,
                    Truncate(rNum, fd.Digits2)
                    );
            }
            return "";
        }

        /// <summary>
        /// Mirrors FormatPrice. When the text does not fit the code's shape it returns false with
        /// price 0 instead of throwing. Numbers are read with double.TryParse in the current
        /// culture.
        /// </summary>
        public bool ParsePrice(String strPrice, out double price)
        {
            price = 0;
            FormatDefinition fd = GetFormat(this.BaseCode);
            if (IsDecimal() || FormatType == PriceFormatType.Decimals)
            {
                String s = strPrice;
                // .5 becomes 0.5 before parsing.
                if (s.StartsWith("."))
                    s = "0" + s;
                bool bNeg = removePrefixSuffix(ref s);
                if (double.TryParse(s, out price))
                {
                    if (bNeg)
                        price = -price;
                    return true;
                }
                return false;
            }

            if (fd.FractionalParts == 1)
            {
                String s = strPrice;
                bool bNeg = removePrefixSuffix(ref s);
                // Splitting on space and slash gives 1 part for 101, 2 for 13/32 and 3 for 101
                // 13/32. Any other count, such as one caused by a double space, falls through to
                // return false.
                String[] parts = s.Split(new char[] { ' ', '/' });
                if (parts.Length == 1)
                {
                    if (double.TryParse(parts[0], out price))
                    {
                        if (bNeg)
                            price = -price;
                        return true;
                    }
                    else return false;
                }
                if (parts.Length == 2)
                {
                    double d, n;
                    // An empty numerator, as in /32, reads as 0.
                    if (parts[0] == "")
                        n = 0;
                    else if (!double.TryParse(parts[0], out n)) return false;
                    if (!double.TryParse(parts[1], out d)) return false;
                    // The denominator must be exactly this code's Denom1 and the numerator must be
                    // below it. So under 32nds, 3/4 is refused and so is 32/32.
                    if (d != fd.Denom1) return false;
                    if (n >= d) return false;
                    price = n / d;
                    if (bNeg)
                        price = -price;
                    return true;
                }
                if (parts.Length == 3)
                {
                    double i;
                    if (!double.TryParse(parts[0], out i)) return false;
                    double d, n;
                    if (parts[1] == "")
                        n = 0;
                    else if (!double.TryParse(parts[1], out n)) return false;
                    if (!double.TryParse(parts[2], out d)) return false;
                    if (d != fd.Denom1) return false;
                    if (n >= d) return false;
                    // A minus sign on the whole part applies to the fraction too.
                    price = parts[0].StartsWith("-") ? i - n / d : i + n / d;
                    if (bNeg)
                        price = -price;
                    return true;
                }
            }
            if (fd.FractionalParts == 2)
            {
                var s = strPrice;
                // More than one apostrophe or dot rejects the text before either two-part parser
                // runs.
                if (s.Count(c => c == '\'') > 1 || s.Count(c => c == '.') > 1)
                    return false;
                if (FormatType == PriceFormatType.EasyFractions)
                    return ParseEasyFractions(s, fd, out price);
                return ParseDoubleFractions(s, fd, out price);
            }
            return false;
        }



        /// <summary>
        /// Accepts whole ' units, for example 101 ' 16.5 for row 14. The units are turned into a
        /// fraction of Denom1 and must fall exactly on a Denom2 step.
        /// </summary>
        private bool ParseDoubleFractions(String s, FormatDefinition fd, out double price)
        {
            price = 0;
            bool bNeg = removePrefixSuffix(ref s);

            double i = 0, f = 0;

            // Exactly one apostrophe must separate the two parts. Spaces around it are optional,
            // up to two in total.
            var parts = s.Split(new char[] { '\'', ' ' },StringSplitOptions.RemoveEmptyEntries);
            if(parts.Length == 2 )
            {
                if(s.Count(c => c == '\'') != 1 || s.Count(c => c == ' ') >2)
                  return false;
                if(!double.TryParse(parts[0],out i) )
                    return false;
                if(!double.TryParse(parts[1],out f) )
                    return false;
                if(f >= fd.Denom1) return false;
                // need to round up the remaining f
                var rf = Math.Ceiling(f*fd.Denom2)/(fd.Denom1*fd.Denom2);
                // Round-trip check. For 16.5, ceil(165)/320 = 0.515625, which maps back to 16.5
                // and is accepted. For 16.55 it gives 166/320, whose units do not come back as
                // 16.55, so the text is rejected.
                var ff =Truncate(rf*fd.Denom1, fd.Digits2);
                if( f != ff) return false;
                // -101 ' 16.5 gives -101.515625.
                price = parts[0].StartsWith("-") ? i - rf : i + rf;
                // A negative affix flips only a positive result, so a minus sign plus a negative
                // affix still gives a single negative value.
                if (price > 0 && bNeg)
                    price = -price;
                    return true;
            }   
            return false; // must have exactly one ' char 
                
        }


        /// <summary>
        /// Accepts a whole number, n/d, or whole ' n/d, where d must equal Denom1 and n must be
        /// below it. n need not sit on a Denom2 step, so 101 ' 16.3/32 gives 101 + 16.3/32. Empty
        /// text splits into no parts and fails.
        /// </summary>
        private bool ParseEasyFractions(String s, FormatDefinition fd, out double price)
        {
            price = 0;
            if (s.Count(c => c == ' ') > 2) return false; //can't have more than two delimiters
            bool bNeg = removePrefixSuffix(ref s);
            double i = 0, n = 0, d = 1;
            var parts = s.Split(new char[] { '\'', ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 1)
            {
                if (!double.TryParse(parts[0], out i)) return false;
                price = i;
            }
            else if (parts.Length == 2)
            {
                if (!double.TryParse(parts[0], out n)) return false;
                if (!double.TryParse(parts[1], out d)) return false;
                if (d != fd.Denom1) return false;
                if (n >= d) return false;
                price = n/d;
            }
            else if (parts.Length == 3)
            {
                if(s.Count(c => c == '\'') != 1) return false; // must have exactly one quote
                if (!double.TryParse(parts[0], out i)) return false;
                if (!double.TryParse(parts[1], out n)) return false;
                if (!double.TryParse(parts[2], out d)) return false;
                if (d != fd.Denom1) return false;
                if (n >= d) return false;
                price = parts[0].StartsWith("-") ? i - n / d : i + n / d;
            }
            else return false;
            if (bNeg)
                price = -price;
            return true;

        }

        /// <summary>
        /// Starts from the row's mask, which is swapped for two-part rows in EasyFractions or
        /// Decimals mode. It then appends an optional space and optional escaped suffixes, and puts
        /// an optional group of escaped prefixes joined by | in front. With negative prefix ( and
        /// suffix ) the mask gets (\()? in front and (\s)?(\))? at the end.
        /// </summary>
        private String GetMask()
        {
            FormatDefinition fd = GetFormat(this.BaseCode);
            String mask = fd.Mask;
            if (fd.FractionalParts == 2 && FormatType == PriceFormatType.EasyFractions)
                mask = EasyFraction;
            if (fd.FractionalParts == 2 && FormatType == PriceFormatType.Decimals)
                mask = Decimal7;

            if (!String.IsNullOrEmpty(_positiveSuffix) || !String.IsNullOrEmpty(_negativeSuffix))
            {
                string s = @"(\s)?";
                if (!String.IsNullOrEmpty(_negativeSuffix))
                    s += string.Format(@"({0})?", Regex.Escape(_negativeSuffix));
                if (!String.IsNullOrEmpty(_positiveSuffix))
                    s += string.Format(@"({0})?", Regex.Escape(_positiveSuffix));
                mask += s;
            }
            if (!String.IsNullOrEmpty(_positivePrefix) || !String.IsNullOrEmpty(_negativePrefix))
            {
                string s = "";
                if (!String.IsNullOrEmpty(_negativePrefix))
                    s = Regex.Escape(_negativePrefix);
                if (!String.IsNullOrEmpty(_positivePrefix))
                {
                    if (s != "")
                        s += @"|";
                    s += Regex.Escape(_positivePrefix);
                }
                s = String.Format("({0})?", s);

                mask = s + mask;
            }
            return mask;
        }

        /// <summary>
        /// Chooses the affix by the sign of the unrounded Price, and zero gets none. appendSuffix
        /// below follows the same rule.
        /// </summary>
        private void prependPrefix(double Price, StringBuilder sb)
        {
            if (Price > 0 && !String.IsNullOrEmpty(_positivePrefix))
            {
                sb.Append(_positivePrefix);
            }
            else if (Price < 0 && !String.IsNullOrEmpty(_negativePrefix))
            {
                sb.Append(_negativePrefix);
            }
        }

        private void appendSuffix(double Price, StringBuilder sb)
        {
            if (Price > 0 && !String.IsNullOrEmpty(_positiveSuffix))
            {
                sb.Append(_positiveSuffix);
            }
            else if (Price < 0 && !String.IsNullOrEmpty(_negativeSuffix))
            {
                sb.Append(_negativeSuffix);
            }
        }

        // returns IsNegative
        private bool removePrefixSuffix(ref String s)
        {

            // Strips at most one prefix and one suffix, checking the positive one first. If both
            // prefixes start the same way, the positive one wins. With negative affixes ( and ),
            // the text (1.5) becomes 1.5 and the method returns true.
            bool bNegative = false;
            if (!String.IsNullOrEmpty(_positivePrefix) && s.StartsWith(_positivePrefix))
            {
                s = s.Substring(_positivePrefix.Length);
            }
            else if (!String.IsNullOrEmpty(_negativePrefix) && s.StartsWith(_negativePrefix))
            {
                s = s.Substring(_negativePrefix.Length);
                bNegative = true;
            }
            if (!String.IsNullOrEmpty(_positiveSuffix) && (s.EndsWith(_positiveSuffix)))
            {
                s = s.Substring(0, s.Length - _positiveSuffix.Length);
            }
            else if (!String.IsNullOrEmpty(_negativeSuffix) && s.EndsWith(_negativeSuffix))
            {
                s = s.Substring(0, s.Length - _negativeSuffix.Length);
                bNegative = true;
            }
            return bNegative;
        }

        #region Copy Member
        /// <summary>
        /// Copies every setting except _increment, so an increment override is not carried over.
        /// </summary>
        private void Copy(PriceFormatter other)
        {
            _positiveSuffix = other._positiveSuffix;
            _positivePrefix = other._positivePrefix;
            _negativeSuffix = other._negativeSuffix;
            _negativePrefix = other._negativePrefix;
            _baseCode = other._baseCode;
            _minValue = other._minValue;
            _maxValue = other._maxValue;
            _formatType = other._formatType;
        }
        #endregion Copy Members
    }

}
