/*
 * Converts enum members to their description text and back through TypeDescriptor converters.
 * ConvertTo handles only a string target with an Enum value, and ConvertFrom scans every member of
 * EnumType for a description equal to the value.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace AnalyzerInterface
{
    /// <summary>
    /// Shows each enum member by its description and turns that text back into the member.
    /// </summary>
    public class EnumToStringUsingDescription : EnumConverter
    {
        public EnumToStringUsingDescription(Type type) : base(type) { }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Enum)
                return ((Enum)value).GetDescription();
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            foreach (Enum member in Enum.GetValues(EnumType))
            {
                if (member.GetDescription().Equals(value))
                    return member;
            }
            // No description matched, so the base EnumConverter parses the value as a member name.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
