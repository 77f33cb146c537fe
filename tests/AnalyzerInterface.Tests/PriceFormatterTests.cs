using AnalyzerInterface;
using Xunit;

namespace AnalyzerInterface.Tests
{
    public class PriceFormatterTests
    {
        [Fact]
        public void FormatsThirtySecondsWithPlusSign()
        {
            IPriceFormatter f = FormattersFactory.GetPriceFormatterPlusMinus((short)'k');
            Assert.Equal("+101 17/32", f.FormatPrice(101.53125));
        }
    }
}
