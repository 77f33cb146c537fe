/*
 * Flag set of expiration styles, so Weekly can combine with American or European, as in American |
 * Weekly = 5.
 */
using System;

namespace AnalyzerInterface
{
    [Flags]
    public enum ExpirationStyle
    {
        Unknown = 0,
        American = 1,
        European = 2,
        Weekly = 4
    }
}
