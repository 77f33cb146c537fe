/*
 * Builds Moq doubles. Field wraps any value in an ISynchronized<T> whose Value returns it, and
 * Instrument fills an IInstrument's Symbol, Type, BaseCode and MinMove with such fields.
 */
using System;
using Moq;

namespace AnalyzerInterface.Tests
{
    /// <summary>
    /// Test doubles for the interfaces that callers hand in.
    /// </summary>
    internal static class Fakes
    {
        public static ISynchronized<T> Field<T>(T value)
        {
            var field = new Mock<ISynchronized<T>>();
            field.Setup(f => f.Value).Returns(value);
            return field.Object;
        }

        /// <summary>
        /// Returns the Mock rather than its Object, so tests can add or replace setups. The base
        /// code char is stored as a short.
        /// </summary>
        public static Mock<IInstrument> Instrument(string symbol, InstrumentType type = InstrumentType.Stock, char baseCode = 'm', double minMove = 1)
        {
            var i = new Mock<IInstrument>();
            i.Setup(x => x.Symbol).Returns(Field(symbol));
            i.Setup(x => x.Type).Returns(Field(type));
            i.Setup(x => x.BaseCode).Returns(Field((short)baseCode));
            i.Setup(x => x.MinMove).Returns(Field(minMove));
            return i;
        }
    }
}
