/*
 * Describes one instrument as a dynamic record in which every standard value is an ISynchronized
 * field. The fields cover identity and contract terms, fast-changing quotes and greeks, and slower
 * statistics such as historical volatility, probabilities and max risk or reward. Because it
 * extends IDynamicRecord, further fields can be added and read by name beyond those declared here.
 * Cache returns an IInstrumentsCache, whose GetUnderlying maps an option to its underlying
 * instrument.
 */
using System;

namespace AnalyzerInterface
{
    public interface IInstrument : IDynamicRecord
    {
        //Non Persisted Fields
        IInstrumentsCache Cache { get; }
        //Permanent Fields
        ISynchronized<string> Symbol { get;  }
        ISynchronized<string> Root { get;  }
        ISynchronized<InstrumentType> Type { get; }
        ISynchronized<string> UnderlyingSymbol { get;  }
        ISynchronized<string> Description { get; }
        ISynchronized<double> Strike { get;  }
        ISynchronized<OptionType> OptType { get;  }
        ISynchronized<DateTime> Expiration { get;  }
        ISynchronized<DateTime> EndTradingTime { get; }
        /// <summary>
        /// ExpirStyle is a flags value, so it can hold Weekly combined with American or European
        /// (for example European | Weekly = 6).
        /// </summary>
        ISynchronized<ExpirationStyle> ExpirStyle { get; }
        ISynchronized<ExpiryType> ExpirType { get; }
        ISynchronized<string> SettlementType { get; }
        ISynchronized<string> Deliverable { get; }
        ISynchronized<int> ContractSize { get; }
        /// <summary>
        /// AmPmSettled has no zero member, so an unset value matches neither AMSettled nor
        /// PMSettled.
        /// </summary>
        ISynchronized<AmPmSettled> AmPmSettle { get; }
        ISynchronized<DateTime> Session1Open { get; }
        ISynchronized<DateTime> Session1Close { get; }
        ISynchronized<int> ExchangeTimeOffset { get; }
        ISynchronized<int> LocalTimeOffset { get; }
        /// <summary>
        /// BaseCode is a short, the same type as the BaseCode on IPriceFormatter and IOrderInfo.
        /// </summary>
        ISynchronized<short> BaseCode { get; }

        //Quick Update Fields
        ISynchronized<double> Bid { get; }
        ISynchronized<double> Ask { get; }
        ISynchronized<int> BidSize { get; }
        ISynchronized<int> AskSize { get; }
        ISynchronized<double> Last { get; }
        ISynchronized<double> NetChg { get;  }
        ISynchronized<double> Open { get; }
        ISynchronized<double> High { get; }
        ISynchronized<double> Low { get; }
        ISynchronized<double> High52Wk { get; }
        ISynchronized<double> Low52Wk { get; }
        ISynchronized<double> NetChgPct { get; }
        ISynchronized<double> PrevVolume { get; }
        /// <summary>
        /// Volatility, like IVOnMid, pairs its value with an IVStatus, whereas the historical and
        /// VIX volatilities pair theirs with a CalcStatus.
        /// </summary>
        ISynchronized<DataWithStatus<double, IVStatus>> Volatility { get;  }
        ISynchronized<double> TV { get;  }
        ISynchronized<double> TV_IV { get;  }
        ISynchronized<double> Delta { get;  }
        ISynchronized<double> Gamma { get;  }
        ISynchronized<double> Theta { get;  }
        ISynchronized<double> Rho { get;  }
        ISynchronized<double> Vega { get; }
        ISynchronized<double> Extrinsic { get;  }
        ISynchronized<int> OpIntst { get; }
        ISynchronized<int> Volume { get;  }
        ISynchronized<double> Intrinsic { get;  }
        ISynchronized<double> Mid { get; }

        //Slow Update Fields
        ISynchronized<DataWithStatus<double, CalcStatus>> HstVolatility { get; }
        /// <summary>
        /// These two carry a CalcStatus of OK, NotReliable or Error alongside the number.
        /// </summary>
        ISynchronized<DataWithStatus<double, CalcStatus>> VIXVolatility { get; }
        ISynchronized<double> Close { get; }
        ISynchronized<double> PrevClose { get; }
        ISynchronized<double> MinMove { get; }
        ISynchronized<DateTime> CalculationTime { get; }
        ISynchronized<int> PutVol { get; }
        ISynchronized<int> CallVol { get; }
        ISynchronized<double> PutCallVolRatio { get; }
        ISynchronized<DateTime> LoadTime { get; }
        ISynchronized<double> MaxRisk { get; }
        ISynchronized<double> MaxReward { get; }
        /// <summary>
        /// The probabilities come in pairs, each plain value with an _IV variant, mirroring the TV
        /// and TV_IV pair above.
        /// </summary>
        ISynchronized<double> ProbabilityITM { get; }
        ISynchronized<double> ProbabilityBE { get; }
        ISynchronized<double> ProbabilityITM_IV { get; }
        ISynchronized<double> ProbabilityBE_IV { get; }
        ISynchronized<double> PercentToDouble { get; }
        ISynchronized<double> ProbabilityOfTouch { get; }
        ISynchronized<double> ApproximatedIV { get; }
        ISynchronized<bool> MiniOption { get; }
        ISynchronized<int> MinutesDelayed { get; }
        ISynchronized<DataWithStatus<double, IVStatus>> IVOnMid { get; }
        ISynchronized<double> Beta { get; }
        ISynchronized<string> Industry { get; }
        ISynchronized<string> Sector { get; }
    }
}
