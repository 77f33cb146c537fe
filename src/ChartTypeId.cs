/*
 * Selects which value a chart plots; each member carries a description key, with PnL keyed as
 * TheoValuePL.
 */
namespace AnalyzerInterface
{
    public enum ChartTypeId
    {
        [CustomDescription("TheoValuePL")] PnL = 0,
        [CustomDescription("Delta")] Delta,
        [CustomDescription("Theta")] Theta,
        [CustomDescription("Gamma")] Gamma,
        [CustomDescription("Vega")] Vega,
        [CustomDescription("Rho")] Rho
    }
}
