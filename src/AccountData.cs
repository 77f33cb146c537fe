/*
 * Holds an account, its alias, whether to show that alias, and an instrument type.
 */
using System;

namespace AnalyzerInterface
{
    public class AccountData
    {
        public string Account { get; set; }
        public string Alias { get; set; }
        public bool ShowAlias { get; set; }
        public InstrumentType Type { get; set; }
    }
}
