/*
 * Pins down price formatting by base code, the character that picks decimal or fractional display.
 * Formatters come from the factory or are built directly. Formatting is checked for each sign
 * style, plain, credit suffix and minus on both sides. Parsing is checked by round trips, by
 * malformed input that must be rejected, and by the edit masks, format strings, places and
 * increments used for input. The last tests cover NumericFormatProvider's sign affixes and places.
 */
using System;
using Xunit;

namespace AnalyzerInterface.Tests
{
    public class PriceFormatterTests
    {
        [Fact]
        public void FormatsThirtySecondsWithSignPrefixes()
        {
            // With base code 'k', prices are shown in thirty-seconds: 0.53125 × 32 = 17, so
            // 101.53125 is "101 17/32".
            IPriceFormatter f = FormattersFactory.GetPriceFormatterPlusMinus((short)'k');
            Assert.Equal("+101 17/32", f.FormatPrice(101.53125));
            Assert.Equal("-101 17/32", f.FormatPrice(-101.53125));
        }

        [Theory]
        [InlineData('m', 101.53, "+101.53")]
        [InlineData('k', 101.52, "+101 17/32")]
        [InlineData('k', 0.5, "+16/32")]
        [InlineData('u', 101.5078125, "+101 ' 16.2")]
        public void FormatsEachKindOfBaseCode(char baseCode, double price, string expected)
        {
            Assert.Equal(expected, FormattersFactory.GetPriceFormatterPlusMinus((short)baseCode).FormatPrice(price));
        }

        [Fact]
        public void CreditFormatterCarriesTheSignInItsSuffix()
        {
            // Negatives lose the minus and gain " (CR)", while zero prints as a plain "0".
            IPriceFormatter f = FormattersFactory.GetPriceFormatterCR((short)'k');
            Assert.Equal("2 16/32 (CR)", f.FormatPrice(-2.5));
            Assert.Equal("2 16/32", f.FormatPrice(2.5));
            Assert.Equal("0", f.FormatPrice(0));
        }

        [Fact]
        public void MinusMinusFormatterShowsMinusOnBothSides()
        {
            // Both a positive and a negative price come out with a leading minus.
            IPriceFormatter f = FormattersFactory.GetPriceFormatterMinusMinus((short)'m');
            Assert.Equal("-1.50", f.FormatPrice(1.5));
            Assert.Equal("-1.50", f.FormatPrice(-1.5));
        }

        [Fact]
        public void SpreadFormatterTakesTheFirstLegsValidBaseCode()
        {
            // The spread's base code comes from its first leg.
            var spread = new Spread();
            spread.Legs.Add(new Spread.Leg(Fakes.Instrument("AB", baseCode: 'k').Object, 1));
            Assert.Equal((short)'k', FormattersFactory.GetPriceFormatterMinus(spread).BaseCode);

            spread.Legs[0] = new Spread.Leg(Fakes.Instrument("AB", baseCode: '~').Object, 1);
            // '~' lies outside the valid range, so the factory falls back to DefaultBaseCode, as
            // it does for a spread with no legs.
            Assert.Equal(FormattersFactory.DefaultBaseCode, FormattersFactory.GetPriceFormatterMinus(spread).BaseCode);
            Assert.Equal(FormattersFactory.DefaultBaseCode, FormattersFactory.GetPriceFormatterCR(new Spread()).BaseCode);
        }

        [Fact]
        public void ServesAsFormatProviderForPricesOnly()
        {
            var f = (IFormatProvider)FormattersFactory.GetPriceFormatterPlusMinus((short)'k');
            // As a format provider, it formats the double as a price and leaves the int 3 as plain
            // text.
            Assert.Equal("+101 17/32 x 3", string.Format(f, "{0} x {1}", 101.53125, 3));
        }

        [Fact]
        public void DecimalsTypeShowsAFractionalBaseCodeAsDecimals()
        {
            // The Decimals type ignores the fractional display of 'k' and prints every decimal. It
            // also parses a bare ".5".
            var f = new PriceFormatter(formatType: PriceFormatType.Decimals) { BaseCode = (short)'k' };
            Assert.Equal("101.53125", f.FormatPrice(101.53125));
            double price;
            Assert.True(f.ParsePrice(".5", out price));
            Assert.Equal(0.5, price);
        }

        [Theory]
        [InlineData('m', PriceFormatType.Fractions, -101.53)]
        [InlineData('k', PriceFormatType.Fractions, -101.53125)]
        [InlineData('u', PriceFormatType.Fractions, -101.5078125)]
        [InlineData('u', PriceFormatType.EasyFractions, -101.5078125)]
        [InlineData('u', PriceFormatType.EasyFractions, 0.5078125)]
        public void ParsesBackWhatItFormats(char baseCode, PriceFormatType type, double price)
        {
            IPriceFormatter f = FormattersFactory.GetPriceFormatterPlusMinus((short)baseCode);
            f.FormatType = type;
            double parsed;
            Assert.True(f.ParsePrice(f.FormatPrice(price), out parsed));
            // Values must match to 10 decimal places after formatting and parsing back.
            Assert.Equal(price, parsed, 10);
        }

        [Theory]
        [InlineData('k', PriceFormatType.Fractions, -0.5, "-16/32")]
        [InlineData('k', PriceFormatType.Fractions, -1.5, "-1 16/32")]
        [InlineData('u', PriceFormatType.Fractions, -0.5078125, "-0 ' 16.2")]
        [InlineData('u', PriceFormatType.Fractions, -1.5078125, "-1 ' 16.2")]
        [InlineData('u', PriceFormatType.EasyFractions, -0.5078125, "-16.25/32")]
        [InlineData('u', PriceFormatType.EasyFractions, -1.5078125, "-1 ' 16.25/32")]
        public void WithoutSignAffixesTheMinusSignCoversTheFraction(char baseCode, PriceFormatType type, double price, string text)
        {
            var f = new PriceFormatter(formatType: type) { BaseCode = (short)baseCode };
            Assert.Equal(text, f.FormatPrice(price));
            double parsed;
            Assert.True(f.ParsePrice(text, out parsed));
            Assert.Equal(price, parsed, 10);
        }

        [Fact]
        public void EasyFractionsShowTheSubTickAsAFractionOfTheFirstDenominator()
        {
            var f = new PriceFormatter(formatType: PriceFormatType.EasyFractions) { BaseCode = (short)'u' };
            // EasyFractions writes the sub-tick in full as 16.25/32, where Fractions shows "16.2".
            Assert.Equal("101 ' 16.25/32", f.FormatPrice(101.5078125));
        }

        [Fact]
        public void ParsesANegativeSuffix()
        {
            double price;
            // The " (CR)" suffix parses back as a negative price: 2 16/32 becomes -2.5.
            Assert.True(FormattersFactory.GetPriceFormatterCR((short)'k').ParsePrice("2 16/32 (CR)", out price));
            Assert.Equal(-2.5, price);
        }

        [Theory]
        [InlineData('k', "33/32")]
        [InlineData('k', "1 3/16")]
        [InlineData('k', "")]
        [InlineData('k', "1 x/32")]
        [InlineData('m', "")]
        [InlineData('m', "1.2.3")]
        [InlineData('u', "101 ' 16.2 '")]
        [InlineData('u', "101 ' 32.0")]
        [InlineData('u', "101 ' 16.3")]
        [InlineData('u', "101.5")]
        public void RejectsMalformedText(char baseCode, string text)
        {
            double price;
            Assert.False(FormattersFactory.GetPriceFormatterPlusMinus((short)baseCode).ParsePrice(text, out price));
        }

        [Fact]
        public void EasyFractionsNeedTheQuoteBetweenWholeAndFraction()
        {
            var f = new PriceFormatter(formatType: PriceFormatType.EasyFractions) { BaseCode = (short)'u' };
            double price;
            // Without the quote between the whole and fraction parts the text fails, and so does a
            // denominator other than 32. A bare whole number still parses.
            Assert.False(f.ParsePrice("101 16/32", out price));
            Assert.False(f.ParsePrice("16/64", out price));
            Assert.True(f.ParsePrice("101", out price));
            Assert.Equal(101, price);
        }

        [Fact]
        public void EditSettingsOfAFractionalFormatter()
        {
            IPriceFormatter f = FormattersFactory.GetPriceFormatterPlusMinus((short)'k');
            // The mask allows optional signs, digits, an optional space and a fraction of one or
            // two digits over two. Places is 5 because the tick 1/32 = 0.03125 has five decimals.
            Assert.Equal(@"(-|\+)?(-)?\d*(\s)?(\d{1,2}/\d{2})?", f.EditMask);
            Assert.Equal("{0:BB}", f.FormatString);
            Assert.Equal(5, f.Places);
            Assert.False(f.IsDecimal());
            Assert.Equal(0.03125m, ((PriceFormatter)f).Increment);
        }

        [Fact]
        public void EditSettingsOfADecimalFormatter()
        {
            IPriceFormatter f = FormattersFactory.GetPriceFormatterCR((short)'m');
            Assert.Equal(@"(-)?\d*\R.\d{0,2}(\s)?(\ \(CR\))?", f.EditMask);
            // The second section after ";" formats negatives with the " (CR)" suffix and no minus.
            Assert.Equal("#########,0.00;#########,0.00 (CR)", f.FormatString);
            Assert.Equal(2, f.Places);
            Assert.True(f.IsDecimal());
        }

        [Fact]
        public void TwoPartFormatsSwitchTheirMaskWithTheFormatType()
        {
            var f = new PriceFormatter { BaseCode = (short)'u' };
            // In the default format type, a two-part base code like 'u' gets a mask that accepts
            // any text.
            Assert.Equal("(.*)", f.EditMask);
            f.FormatType = PriceFormatType.Decimals;
            Assert.Equal(@"(-)?\d*(\R.\d{0,7})?", f.EditMask);
            // Under Decimals, the tick 1/128 = 0.0078125 gives seven decimals, matching \d{0,7} in
            // the mask. Setting Increment replaces that derived value.
            Assert.Equal(0.0078125m, f.Increment);
            f.Increment = 0.25m;
            Assert.Equal(0.25m, f.Increment);
        }

        [Fact]
        public void BaseCodesRunFromAToBraceAndOthersFallBackToHundredths()
        {
            Assert.True(PriceFormatter.IsValidBaseCode((short)'a'));
            // Valid codes run from 'a' to '{'; '`' sits just below the range and '|' just above
            // it.
            Assert.True(PriceFormatter.IsValidBaseCode((short)'{'));
            Assert.False(PriceFormatter.IsValidBaseCode((short)'`'));
            Assert.False(PriceFormatter.IsValidBaseCode((short)'|'));
            Assert.Equal(0.0001, PriceFormatter.GetBaseCodeDecimalFactor((short)'a'), 12);
            Assert.Equal(1 / 128.0, PriceFormatter.GetBaseCodeDecimalFactor((short)'u'));
            // An invalid code such as 5 falls back to hundredths, giving a factor of 0.01 and 2
            // places.
            Assert.Equal(0.01, PriceFormatter.GetBaseCodeDecimalFactor(5));
            Assert.Equal(2, new PriceFormatter { BaseCode = 5 }.Places);
        }

        [Fact]
        public void NumericFormatProviderBuildsOnePatternForAnyArgument()
        {
            // The defaults give thousands grouping and two places.
            Assert.Equal("1,234.50", string.Format(new NumericFormatProvider(), "{0}", 1234.5));
            Assert.Equal("-0.50", string.Format(FormattersFactory.GreeksFormatProvider, "{0}", -0.5));
            // The "P" specifier is ignored, so 0.25 is not shown as a percentage.
            Assert.Equal("0.25", string.Format(FormattersFactory.ProbabilityFormatProvider, "{0:P}", 0.25));
        }

        [Fact]
        public void NumericFormatProviderSignAffixesAndPlaces()
        {
            // With one place, 2.26 rounds to 2.3, and with coma false 1234 has no grouping.
            var p = new NumericFormatProvider(places: 1, coma: false, positivePrefix: "+", negativeSuffix: " dr");
            Assert.Equal("+2.3", string.Format(p, "{0}", 2.26));
            // A negative drops its minus and takes the " dr" suffix instead.
            Assert.Equal("2.3 dr", string.Format(p, "{0}", -2.26));
            // Changing Places after construction affects later formatting.
            p.Places = 0;
            Assert.Equal("+1234", string.Format(p, "{0}", 1234.4));

            var money = new NumericFormatProvider(prefix: "$", suffix: " USD", negativePrefix: "(", negativeSuffix: ")");
            Assert.Equal("$1.00 USD", string.Format(money, "{0}", 1.0));
            // The prefix and suffix wrap the negative affixes, giving "$(1.00) USD".
            Assert.Equal("$(1.00) USD", string.Format(money, "{0}", -1.0));
        }
    }
}
