/*
 * Builds a .NET custom numeric format string from a count of decimal places, a group-separator
 * flag, prefix and suffix texts and value bounds, and applies it to arguments formatted through
 * this provider. BuildFormat recomputes Format and its composite pattern whenever a setting that
 * shapes them changes. GetFormat hands the instance out as the ICustomFormatter, whose Format
 * method applies that pattern. With defaults the format is "#######,0.00", so 1234.5 becomes
 * "1,234.50" in a culture that groups with commas.
 */
using System;
using System.Text;

namespace AnalyzerInterface
{
    public class NumericFormatProvider : IFormatProvider, ICustomFormatter
    {
        private Int32 _places = 2;
        private bool _coma = true;
        private string _suffix;
        private string _prefix;
        private string _positiveSuffix;
        private string _positivePrefix;
        private string _negativeSuffix;
        private string _negativePrefix;

        private double _maxValue = 10000000.0;
        private double _minValue = -10000000.0;

        private string _format;
        private string _argumentFormatString;

        private void Copy(NumericFormatProvider other)
        {
            _places = other._places;
            _coma = other._coma;
            _suffix = other._suffix;
            _prefix = other._prefix;
            _positiveSuffix = other._positiveSuffix;
            _positivePrefix = other._positivePrefix;
            _negativeSuffix = other._negativeSuffix;
            _negativePrefix = other._negativePrefix;
            _maxValue = other._maxValue;
            _minValue = other._minValue;

            _format = other._format;
            _argumentFormatString = other._argumentFormatString;
        }

        public NumericFormatProvider(Int32 places=2, bool coma=true, string suffix=null,
             string prefix = null, string positiveSuffix = null, string positivePrefix = null,
             string negativeSuffix = null, string negativePrefix = null,
             double maxValue = 10000000, double minValue = -10000000)
        {
            _places = places;
            _coma = coma;
            _suffix = suffix;
            _prefix = prefix;
            _positiveSuffix = positiveSuffix;
            _positivePrefix = positivePrefix;
            _negativeSuffix = negativeSuffix;
            _negativePrefix = negativePrefix;
            _maxValue = maxValue;
            _minValue = minValue;
            BuildFormat();
        }

        public NumericFormatProvider(NumericFormatProvider other)
        {
            Copy(other);
            // Copy also takes Format and the pattern, but BuildFormat rebuilds both from the
            // copied settings.
            BuildFormat();
        }

        public object GetFormat(Type formatType)
        {
            // Only a request for ICustomFormatter returns this instance, so
            // string.Format(provider, "{0}", x) routes each argument to Format below.
            if (formatType == typeof(ICustomFormatter))
                return this;
            return null;
        }

        string ICustomFormatter.Format(string format, object arg, IFormatProvider formatProvider)
        {
            // The format and provider passed in are ignored; the argument is formatted with the
            // built pattern under the current culture. A non-numeric argument such as a string
            // passes through unchanged.
            return string.Format(_argumentFormatString, arg);
        }

        public string Format { get { return _format; } }

        /// <summary>
        /// Changing either bound does not call BuildFormat; it takes effect when another setter or
        /// a constructor rebuilds the format.
        /// </summary>
        public double MaxValue { get { return _maxValue; } set { _maxValue = value; } }
        public double MinValue { get { return _minValue; } set { _minValue = value; } }

        public Int32 Places { get { return _places; } set { _places = value; BuildFormat(); } }
        public bool Coma { get { return _coma; } set { _coma = value; BuildFormat(); } }
        public string Prefix { get { return _prefix; } set { _prefix = value; BuildFormat(); } }
        public string Suffix { get { return _suffix; } set { _suffix = value; BuildFormat(); } }
        public string PositivePrefix { get { return _positivePrefix; } set { _positivePrefix = value; BuildFormat(); } }
        public string PositiveSuffix { get { return _positiveSuffix; } set { _positiveSuffix = value; BuildFormat(); } }
        public string NegativePrefix { get { return _negativePrefix; } set { _negativePrefix = value; BuildFormat(); } }
        public string NegativeSuffix { get { return _negativeSuffix; } set { _negativeSuffix = value; BuildFormat(); } }

        /// <summary>
        /// Any signed prefix or suffix calls for a separate negative section, even when only the
        /// positive side has one.
        /// </summary>
        private bool is2parts()
        {
            return !string.IsNullOrEmpty(_positiveSuffix) ||
                   !string.IsNullOrEmpty(_positivePrefix) ||
                   !string.IsNullOrEmpty(_negativeSuffix) ||
                   !string.IsNullOrEmpty(_negativePrefix)
                ;
        }
        private void BuildFormat()
        {
            // Places must not be negative, or the string constructor throws.
            var places = new string('0', _places);
            var f = new StringBuilder();
            if (!string.IsNullOrEmpty(_prefix))
                f.Append(_prefix);

            if (!string.IsNullOrEmpty(_positivePrefix))
                f.Append(_positivePrefix);

            // The '#' placeholders add no padding and never cut off wider values; a bound of
            // 10000000 gives seven and a bound of 1 gives none.
            f.Append('#', Math.Max(0, (Int32)Math.Ceiling(Math.Log10(Math.Abs(_maxValue))))); // Math.Ceiling(Math.Log10(val)) is number of digits in integer part of val        
            // A comma between digit placeholders turns on the culture's group separator.
            if (_coma)
                f.Append(',');
            f.Append('0');                                                      // leading 0 for numbers like 0.0005
            if (_places > 0)
                f.AppendFormat(".{0}", places);

            if (!string.IsNullOrEmpty(_positiveSuffix))
                f.Append(_positiveSuffix);

            //Negative
            if (is2parts())
            {
                // The positive section ends with the common suffix, and the negative one starts
                // with the common prefix.
                if (!string.IsNullOrEmpty(_suffix))
                    f.Append(_suffix);
                // In a two-section format the second section applies to negatives and prints no
                // minus sign of its own, so the sign must come from NegativePrefix or
                // NegativeSuffix. With PositivePrefix "+" and NegativePrefix "-" the defaults give
                // "+#######,0.00;-#######,0.00". With one section, negatives get an automatic
                // minus sign.
                f.Append(";");
                if (!string.IsNullOrEmpty(_prefix))
                    f.Append(_prefix);
                if (!string.IsNullOrEmpty(_negativePrefix))
                    f.Append(_negativePrefix);


                f.Append('#', Math.Max(0, (Int32)Math.Ceiling(Math.Log10(Math.Abs(_minValue))))); // Math.Ceiling(Math.Log10(val)) is number of digits in integer part of val        
                if (_coma)
                    f.Append(',');
                f.Append('0');                                                      // leading 0 for numbers like 0.0005
                if (_places > 0)
                    f.AppendFormat(".{0}", places);

                if (!string.IsNullOrEmpty(_negativeSuffix))
                    f.Append(_negativeSuffix);
            }

            // The common suffix ends the last section.
            if (!string.IsNullOrEmpty(_suffix))
                f.Append(_suffix);

            _format = f.ToString();

            // Wrapping Format as "{0:...}" gives the composite pattern that Format applies to one
            // argument.
            _argumentFormatString = String.Format("{{0:{0}}}", _format);
        }


    }
}
