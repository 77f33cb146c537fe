/*
 * Data model for activation rules: a start time, an end time and a condition string, each paired
 * with a boolean Set flag, plus the instrument provider and symbol search control to use.
 */
using System;

namespace AnalyzerInterface
{
    public interface IActivationRulesDataModel
    {
        IInstrumentProvider InstrumentProvider { get; set; }
        ISymbolSearchControl SymbolSearchControl { get; set; }

        DateTime ActivationTime { get; set; }
        DateTime ActivationEndTime { get; set; }
        string ActivationCondition { get; set; }

        bool ActivationTimeSet { get; set; }
        bool ActivationEndTimeSet { get; set; }
        bool ActivationConditionSet { get; set; }
    }
}
