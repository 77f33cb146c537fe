/*
 * Carries a slice index and an x value to handlers, both set once in the constructor. The members
 * are marked as non-user code, so the debugger steps over them.
 */
using System;
using System.Diagnostics;

namespace AnalyzerInterface
{
    public class OnSliceXMovedEventArgs : EventArgs
    {
        private double x;
        private int slice;

        [DebuggerNonUserCode]
        public OnSliceXMovedEventArgs(int slice, double x)
        {
            this.slice = slice;
            this.x = x;
        }

        [DebuggerNonUserCode]
        public int SliceIndex { get { return slice; } }
        [DebuggerNonUserCode]
        public double XGraph { get { return x; } }
    }
}
