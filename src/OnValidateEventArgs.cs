/*
 * Hands order info to handlers along with a settable Cancel flag.
 */
using System;

namespace AnalyzerInterface
{
    public class OnValidateEventArgs :EventArgs
    {
        public OnValidateEventArgs()
        { }
        public IOrderInfo OrderInfo { get; set; }
        public bool Cancel { get;set;}
    }
}
