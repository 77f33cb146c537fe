/*
 * Computes option statistics: last, change, volume, bid, ask and 52-week range as NVP values, plus
 * implied volatility level, rank and percentile, put and call volume and open interest with their
 * ratios, liquidity rank and beta correlation. It notifies property changes, raises OnExpirationIV
 * and reports progress through CalculationStatus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AnalyzerInterface
{
    public interface IOptionsStatisticsCalculator : INotifyPropertyChanged
    {
        event OnDataDelegate OnExpirationIV;

        /// <summary>
        /// Settable ISynchronizeInvoke target; the same property appears on IOrderInfo,
        /// IOrderLegInfo and IOrderSettings.
        /// </summary>
        ISynchronizeInvoke Synchronize { get; set; }

        NVP Last { get; }
        NVP Change { get; }
        NVP Volume { get; }
        NVP Bid { get; }
        NVP Ask { get; }
        NVP High52Week { get; }
        NVP Low52Week { get; }

        /// <summary>
        /// The IV and volume figures are plain doubles, unlike the NVP market values above.
        /// </summary>
        double IV { get; }
        double IV52WkMax { get; }
        double IV52WkMin { get; }
        double IVRank { get; }
        double IVNetChgPct { get; }
        double IVRankNetChgPct { get; }
        double IVMedian { get; }
        double LiquidityRank { get; }
        double BetaCorrelation { get; }
        double TotalContractsVolume { get; }
        double PutVolume { get; }
        double CallVolume { get; }
        double PutCallRatio { get; }
        double AverageContractsVolume { get; }
        double AveragePutVolume { get; }
        double AverageCallVolume { get; }
        double PutOpenInterest { get; }
        double CallOpenInterest { get; }
        double PutCallOpenInterestRatio { get; }
        double IVPercentile { get; }
        double IVPercentileNetChgPct { get; }

        // will return an array of expirations and their IV values
        KeyValuePair<DateTime, double>[] GetIVPerExpiration();

        /// <summary>
        /// History bars are exposed as an untyped IBindingList rather than a typed collection.
        /// </summary>
        IBindingList ChartHistoryBars { get; }

        List<IVSkewItem> IVSkew { get; }


        ChartResolution ChartResolution { get; set; }
        /// <summary>
        /// Besides OK, the status can be WaitingForData, NoHistory, NoOptions, InvalidSymbol or
        /// Reset.
        /// </summary>
        CalculationCode CalculationStatus { get; }
    }
}
