/*
 * Horizontal alignment options, converted to and from strings by the standard EnumConverter.
 */
using System.ComponentModel;

namespace AnalyzerInterface
{
    [TypeConverter(typeof(EnumConverter))]
    public enum HorzAlignment
    {
        Default = 0,
        Near = 1,
        Center = 2,
        Far = 3
    }
}
