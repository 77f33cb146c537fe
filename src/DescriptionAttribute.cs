/*
 * Defines an attribute holding one text string, given to its constructor and kept in a public
 * field.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;

namespace AnalyzerInterface
{
    public class DescriptionAttribute : Attribute
    {
        public string Text;
        public DescriptionAttribute(string text)
        {
            this.Text = text;
        }
    }
}
