/*
 * Gathers small static helpers used across the analyzer. They include a settable main window
 * handle and a help call that posts a message to it. InstrumentHelper adds extension methods that
 * classify InstrumentType values and read IInstrument data. GraphData is a buffer of three float
 * arrays for graph points, and LoadCompletedEventArgs carries the result of a finished symbol
 * load. GraphData keeps its capacity (MaxSets by MaxPoints) separate from the counts in use and
 * reallocates only when a count grows past capacity.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using AnalyzerInterface.Utils;

namespace AnalyzerInterface
{
    /// <summary>
    /// Mantain compatibility with RTSExcelWrapper which uses RTSAnalyzer without the Gui
    /// </summary>
    public static class AppWindowHandles
    {
        /// <summary>
        /// Defaults to IntPtr.Zero until a caller assigns it; InvokeHelp posts to whatever value it
        /// holds at call time.
        /// </summary>
        public static IntPtr MainWindowHandle
        {
            get;
            set;
        }
    }

    public static class HelpHelper
    {
        public static void InvokeHelp(HelpConstants.ActivePanelEnum helpId)
        {
            // The help id passes through int into the wParam slot and lParam is zero;
            // HelpConstants.DxCustomhelp is passed as the message.
            NativeInterops.PostMessage(AppWindowHandles.MainWindowHandle, HelpConstants.DxCustomhelp, (IntPtr)(int)helpId, IntPtr.Zero);
        }
    }

    public static class InstrumentHelper
    {
        /// <summary>
        /// Internal future roots are plain roots with this prefix: MakeInternalFutureRoot("ABC")
        /// gives "/ABC" and GetActualFutureRoot("/ABC") gives "ABC".
        /// </summary>
        private const string FutureRootPrefix = "/";

        public static bool IsInternalFutureRoot(string symbol)
        {
            // A null symbol throws NullReferenceException here, unlike the two helpers below,
            // which return an empty string for null or empty input.
            return symbol.StartsWith(FutureRootPrefix);
        }

        public static string GetActualFutureRoot(string symbol)
        {
            if (String.IsNullOrEmpty(symbol))
                return "";
            if (IsInternalFutureRoot(symbol))
                return symbol.Substring(FutureRootPrefix.Length);
            return symbol;
        }

        public static string MakeInternalFutureRoot(string symbol)
        {
            if (String.IsNullOrEmpty(symbol))
                return "";
            // There is no check for an existing prefix, so "/ABC" becomes "//ABC".
            return symbol.Insert(0, FutureRootPrefix);
        }

        public static bool IsOption(this InstrumentType t)
        {
            // The option and underlying groups are disjoint and FutureRoot belongs to neither, so
            // IsOption and IsUnderlying can both be false.
            return t == InstrumentType.StockOption || t == InstrumentType.IndexOption || t == InstrumentType.FutureOption;
        }

        public static bool IsFutureOption(this InstrumentType t)
        {
            return t == InstrumentType.FutureOption;
        }

        public static bool IsUnderlying(this InstrumentType t)
        {
            return t == InstrumentType.Stock || t == InstrumentType.Index || t == InstrumentType.Future;
        }

        public static bool IsStockOrIndex(this InstrumentType t)
        {
            return t == InstrumentType.Stock || t == InstrumentType.Index;
        }

        public static bool IsFuture(this InstrumentType t)
        {
            return t == InstrumentType.Future;
        }

        public static bool IsFutureRoot(this InstrumentType t)
        {
            return t == InstrumentType.FutureRoot;
        }

        /// <summary>
        /// Gets the underlying reference to an option. Returns itself for non-options.
        /// </summary>
        public static IInstrument GetUnderlying(this IInstrument i)
        {
            // Without a Cache no lookup is possible and null is returned; otherwise the result is
            // whatever the cache gives for UnderlyingSymbol, which GetUnderlyingRoot checks for
            // null.
            if (i.Cache == null)
                return null;

            return i.Cache.BySymbol(i.UnderlyingSymbol.Value);
        }

        /// <summary>
        /// For a spread, gets the underlying of the first leg; for an option, underlying of an option;
        /// for others, the current symbol.
        /// </summary>
        public static string GetUnderlyingRoot(this IInstrument i)
        {
            var ul = GetUnderlying(i);
            if (ul != null)
            {
                return ul.Root.Value;
            }
            // Falls back to the instrument's own root when no underlying is found, for example
            // when Cache is null.
            return i.Root.Value;
        }

        #region Aliasing of type checks

        public static bool IsOption(this IInstrument i)
        {
            // These aliases let callers test an instrument directly instead of going through
            // Type.Value.
            return i.Type.Value.IsOption();
        }

        public static bool IsUnderlying(this IInstrument i)
        {
            return i.Type.Value.IsUnderlying();
        }

        public static bool IsStockOrIndex(this IInstrument i)
        {
            return i.Type.Value.IsStockOrIndex();
        }

        public static bool IsFuture(this IInstrument i)
        {
            return i.Type.Value.IsFuture();
        }

        public static bool IsFutureOption(this IInstrument i)
        {
            return i.Type.Value.IsFutureOption();
        }

        public static bool IsFutureRoot(this IInstrument i)
        {
            return i.Type.Value.IsFutureRoot();
        }

        #endregion

        #region IV and hist volatility
        /// <summary>
        /// Returns true if IV is present in the instrument's data
        /// </summary>
        public static bool IsIvOK(this IInstrument i)
        {
            return i.Volatility.Value.Status == IVStatus.OK;
        }

        /// <summary>
        /// Returns true if both bid and ask on the instrument are zero
        /// </summary>
        public static bool IsBidAskZero(this IInstrument i)
         {
            // Rounding to 8 decimals makes residues such as 1e-9 count as zero, while 1e-8 stays
            // 0.00000001 and does not.
            return Math.Round(i.Bid.Value, 8) == 0 && Math.Round(i.Ask.Value, 8) == 0;
         }

        // NOTE: an arbitrary getter like this should only be used when the value is retrieved only once
        // for caching purposes we might want to retrieve them in the calling code and then pass them to the arithmetic/regulatory classes

        /// <summary>
        /// Returns the IV value from the instrument
        /// </summary>
        public static double GetIV(this IInstrument i)
        {
            // Returns Data whatever the Status, so pair it with IsIvOK, and GetHistVolatility with
            // IsHistVolatilityOK.
            return i.Volatility.Value.Data;
        }

        public static bool IsHistVolatilityOK(this IInstrument i)
        {
            return i.HstVolatility.Value.Status == CalcStatus.OK;
        }

        public static double GetHistVolatility(this IInstrument i)
        {
            return i.HstVolatility.Value.Data;
        }

        #endregion

        #region Useful business queries

        public static bool IsStandardOption(this IInstrument ins)
        {
            // A null, empty or exactly "Mini" deliverable counts as standard; any other text,
            // including a differently cased "mini", does not.
            return string.IsNullOrEmpty(ins.Deliverable.Value) || ins.Deliverable.Value == "Mini";
        }

        public static bool IsMini(this IInstrument ins)
        {
            return ins.MiniOption.Value;
        }

        public static string DisplaySymbol(this IInstrument ins)
        {
            // Delayed quotes get a "(D)" suffix: symbol "ABC" with MinutesDelayed 15 displays as
            // "ABC(D)"; 0 or less shows the plain symbol.
            return ins.MinutesDelayed.Value > 0 ? String.Format("{0}(D)", ins.Symbol.Value) : ins.Symbol.Value;
        }

        public static string DisplayDescription(this IInstrument ins)
        {
            return ins.MinutesDelayed.Value > 0 ? String.Format("{0}(D)", ins.Description.Value) : ins.Description.Value;
        }

        public static double DaysLeft(this IInstrument ins)
        {
            if (ins.EndTradingTime.Value > DateTime.Now)
            {
                // TimeSpan.Days keeps whole days only, so 2 days 23 hours left gives 2; a past or
                // current end time gives 0.
                return (ins.EndTradingTime.Value - DateTime.Now).Days;
            }
            return 0;
        }
        #endregion
    }

    /// <summary>
    /// Holds three parallel float arrays, each MaxSets * MaxPoints long, with Sets and Points
    /// marking how much is in use; the defaults 10 and 300 give 3000 elements per array.
    /// </summary>
    public class GraphData
    {
        public GraphData(int MaxSets, int MaxPoints)
        {
            // The constructor arguments set both capacity and in-use counts, whereas the
            // parameterless constructor leaves Sets and Points at 0 with the default capacity.
            m_sets = m_MaxSets = MaxSets;
            m_points = m_MaxPoints = MaxPoints;
            Allocate();
        }

        public GraphData()
        {
            Allocate();
        }

        public void Reset()
        {
            // Zeroes all data and restores the in-use counts to full capacity; the arrays
            // themselves are kept.
            Array.Clear(xData, 0, xData.Length);
            Array.Clear(yData, 0, yData.Length);
            Array.Clear(zData, 0, zData.Length);
            m_sets = m_MaxSets;
            m_points = m_MaxPoints;
        }

        public int MaxSets
        {
            get { return m_MaxSets; }
        }

        public int MaxPoints
        {
            get { return m_MaxPoints; }
        }

        public int Sets
        {
            get { return m_sets; }
            set
            {
                // Raising the count past MaxSets raises MaxSets too and replaces all three arrays,
                // discarding their contents. Any other count keeps the data.
                if (m_MaxSets < value)
                {
                    m_MaxSets = m_sets = value;
                    Allocate();
                }
                else
                {
                    m_sets = value;
                }
            }
        }

        public int Points
        {
            get { return m_points; }
            set
            {
                // Same rule as Sets: with a capacity of 10 sets, raising Points from 300 to 400
                // allocates new 4000-element arrays and drops the old data, while lowering Points
                // never shrinks them.
                if (m_MaxPoints < value)
                {
                    m_MaxPoints = m_points = value;
                    Allocate();
                }
                else
                {
                    m_points = value;
                }
            }
        }

        public float[] XData
        {
            // The live array is returned, so a reference taken before a reallocation keeps
            // pointing at the old, replaced array.
            get { return xData; }
        }

        public float[] YData
        {
            get { return yData; }
        }

        public float[] ZData
        {
            get { return zData; }
        }

        private int m_sets;
        private int m_points;
        private float[] xData;
        private float[] yData;
        private float[] zData;
        private int m_MaxSets = 10;
        private int m_MaxPoints = 300;

        private void Allocate()
        {
            // Sizes come from the maximum counts, not from Sets and Points.
            int Elements = m_MaxSets * m_MaxPoints;
            xData = new float[Elements];
            yData = new float[Elements];
            zData = new float[Elements];
        }

    }
    
    public class LoadCompletedEventArgs : EventArgs
    {
        public LoadCompletedEventArgs(string symbol, bool cancelled, string error)
        {
            this.symbol = symbol;
            this.cancelled = cancelled;
            this.error = error;
        }

        /// <summary>
        /// The three-argument constructor leaves UserData null.
        /// </summary>
        public LoadCompletedEventArgs(string symbol, bool cancelled, string error, object userData)
        {
            this.symbol = symbol;
            this.cancelled = cancelled;
            this.error = error;
            this.userData = userData;
        }

        public string Symbol
        {
            get { return symbol; }
        }

        public bool Cancelled
        {
            get { return cancelled; }
        }

        public string Error
        {
            get { return error; }
        }

        public object UserData
        {
            get { return userData; }
        }

        private string symbol; 
        private bool cancelled; 
        private string error; 
        private object userData;
    }
}
