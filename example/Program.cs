using System;
using System.Globalization;
using AnalyzerInterface;

namespace Example
{
    /// <summary>
    /// Does a caller's part: formats, parses and rounds a price, shows a display text, writes a log
    /// line and asks for help on a panel. The price may be given as the first argument.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            double price = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 101.53125;

            IPriceFormatter thirtySeconds = FormattersFactory.GetPriceFormatterPlusMinus((short)'k');
            string text = thirtySeconds.FormatPrice(price);
            double parsed;
            thirtySeconds.ParsePrice(text, out parsed);
            Console.WriteLine("32nds: {0} parses back to {1}", text, parsed);

            IPriceFormatter hundredths = FormattersFactory.GetPriceFormatterMinus((short)'m');
            text = hundredths.FormatPrice(-price);
            hundredths.ParsePrice(text, out parsed);
            Console.WriteLine("decimal: {0} parses back to {1}", text, parsed);

            Console.WriteLine("rounded to a 0.05 tick: {0}", MathHelper.AdjustPriceToIncrement(price, 0.05));
            Console.WriteLine("display text of ExpiryType.EOM: {0}", ExpiryType.EOM.GetDescription());

            LogHelper.For(typeof(Program)).Info("Example ran with price " + price);
            Console.WriteLine("log file: {0}", ((log4net.Appender.FileAppender)LogHelper.For(typeof(Program)).Logger.Repository.GetAppenders()[0]).File);

            HelpHelper.InvokeHelp(HelpConstants.ActivePanelEnum.Settings);
        }
    }
}
