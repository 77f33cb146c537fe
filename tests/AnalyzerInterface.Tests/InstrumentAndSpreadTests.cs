/*
 * Checks instrument helpers and spread types against Moq instruments built by Fakes: delay marks,
 * future root naming, type predicates, underlying lookup through a cache, and volatility and quote
 * status. It also covers spread and leg copies, user-priced legs, and the equality and ordering of
 * option expiration group keys. Spread copies are expected to make new leg objects while sharing
 * the instruments those legs point at.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using Xunit;

namespace AnalyzerInterface.Tests
{
    public class InstrumentHelperTests
    {
        [Fact]
        public void DelayedInstrumentsShowAMarkAfterSymbolAndDescription()
        {
            var i = Fakes.Instrument("AB");
            i.Setup(x => x.Description).Returns(Fakes.Field("AB Corp"));
            // Any nonzero delay appends (D). The later setup with zero replaces the first one, and
            // the mark goes away.
            i.Setup(x => x.MinutesDelayed).Returns(Fakes.Field(15));
            Assert.Equal("AB(D)", i.Object.DisplaySymbol());
            Assert.Equal("AB Corp(D)", i.Object.DisplayDescription());
            i.Setup(x => x.MinutesDelayed).Returns(Fakes.Field(0));
            Assert.Equal("AB", i.Object.DisplaySymbol());
            Assert.Equal("AB Corp", i.Object.DisplayDescription());
        }

        [Fact]
        public void FutureRootNaming()
        {
            // A leading slash marks the internal form. GetActualFutureRoot strips just one slash
            // and maps null to an empty string, and MakeInternalFutureRoot leaves an empty string
            // empty.
            Assert.True(InstrumentHelper.IsInternalFutureRoot("/AB"));
            Assert.False(InstrumentHelper.IsInternalFutureRoot("AB"));
            Assert.Equal("AB", InstrumentHelper.GetActualFutureRoot("/AB"));
            Assert.Equal("/AB", InstrumentHelper.GetActualFutureRoot("//AB"));
            Assert.Equal("AB", InstrumentHelper.GetActualFutureRoot("AB"));
            Assert.Equal("", InstrumentHelper.GetActualFutureRoot(null));
            Assert.Equal("/AB", InstrumentHelper.MakeInternalFutureRoot("AB"));
            Assert.Equal("", InstrumentHelper.MakeInternalFutureRoot(""));
        }

        /// <summary>
        /// Columns follow the asserted order: option, underlying, stock or index, future, future
        /// option, future root. A future root is none of the others, and a future counts as an
        /// underlying but not as stock or index.
        /// </summary>
        [Theory]
        [InlineData(InstrumentType.Stock, false, true, true, false, false, false)]
        [InlineData(InstrumentType.Index, false, true, true, false, false, false)]
        [InlineData(InstrumentType.Future, false, true, false, true, false, false)]
        [InlineData(InstrumentType.StockOption, true, false, false, false, false, false)]
        [InlineData(InstrumentType.IndexOption, true, false, false, false, false, false)]
        [InlineData(InstrumentType.FutureOption, true, false, false, false, true, false)]
        [InlineData(InstrumentType.FutureRoot, false, false, false, false, false, true)]
        public void TypeChecks(InstrumentType type, bool option, bool underlying, bool stockOrIndex, bool future, bool futureOption, bool futureRoot)
        {
            var i = Fakes.Instrument("X", type).Object;
            Assert.Equal(new[] { option, underlying, stockOrIndex, future, futureOption, futureRoot },
                new[] { i.IsOption(), i.IsUnderlying(), i.IsStockOrIndex(), i.IsFuture(), i.IsFutureOption(), i.IsFutureRoot() });
        }

        [Fact]
        public void UnderlyingComesFromTheCache()
        {
            var option = Fakes.Instrument("AB 1C", InstrumentType.StockOption);
            option.Setup(x => x.UnderlyingSymbol).Returns(Fakes.Field("AB"));
            option.Setup(x => x.Root).Returns(Fakes.Field("ABO"));
            // Without a Cache setup the loose mock returns null, so no underlying is found and the
            // root falls back to the option's own Root.
            Assert.Null(option.Object.GetUnderlying());
            Assert.Equal("ABO", option.Object.GetUnderlyingRoot());

            var underlying = Fakes.Instrument("AB");
            underlying.Setup(x => x.Root).Returns(Fakes.Field("AB"));
            var cache = new Mock<IInstrumentsCache>();
            cache.Setup(c => c.BySymbol("AB")).Returns(underlying.Object);
            option.Setup(x => x.Cache).Returns(cache.Object);
            // Once the cache resolves the underlying symbol, both the instrument and its root come
            // from there.
            Assert.Same(underlying.Object, option.Object.GetUnderlying());
            Assert.Equal("AB", option.Object.GetUnderlyingRoot());
        }

        [Fact]
        public void VolatilityAndQuoteStatus()
        {
            var i = Fakes.Instrument("AB");
            i.Setup(x => x.Volatility).Returns(Fakes.Field(new DataWithStatus<double, IVStatus>(0.3, IVStatus.OK)));
            i.Setup(x => x.HstVolatility).Returns(Fakes.Field(new DataWithStatus<double, CalcStatus>(0.2, CalcStatus.NotReliable)));
            // A bid of 1e-9 still counts as zero for IsBidAskZero, while an ask of 0.05 makes it
            // false.
            i.Setup(x => x.Bid).Returns(Fakes.Field(1e-9));
            i.Setup(x => x.Ask).Returns(Fakes.Field(0.0));
            Assert.True(i.Object.IsIvOK());
            Assert.Equal(0.3, i.Object.GetIV());
            // NotReliable status fails the check, yet GetHistVolatility still returns the value.
            Assert.False(i.Object.IsHistVolatilityOK());
            Assert.Equal(0.2, i.Object.GetHistVolatility());
            Assert.True(i.Object.IsBidAskZero());
            i.Setup(x => x.Ask).Returns(Fakes.Field(0.05));
            Assert.False(i.Object.IsBidAskZero());
        }

        [Fact]
        public void BusinessQueries()
        {
            var i = Fakes.Instrument("AB 1C", InstrumentType.StockOption);
            i.Setup(x => x.EndTradingTime).Returns(Fakes.Field(DateTime.Now.AddDays(2).AddHours(23)));
            i.Setup(x => x.Deliverable).Returns(Fakes.Field("Mini"));
            i.Setup(x => x.MiniOption).Returns(Fakes.Field(true));
            // Two days and 23 hours left give 2, so partial days are dropped. An end time an hour
            // in the past gives 0.
            Assert.Equal(2, i.Object.DaysLeft());
            Assert.True(i.Object.IsStandardOption());
            Assert.True(i.Object.IsMini());

            i.Setup(x => x.EndTradingTime).Returns(Fakes.Field(DateTime.Now.AddHours(-1)));
            i.Setup(x => x.Deliverable).Returns(Fakes.Field("100 AB"));
            Assert.Equal(0, i.Object.DaysLeft());
            Assert.False(i.Object.IsStandardOption());
        }
    }

    public class SpreadTests
    {
        private static readonly IInstrument Call = Fakes.Instrument("AB 1C").Object;
        private static readonly IInstrument Put = Fakes.Instrument("AB 1P").Object;

        [Fact]
        public void CopyMakesNewLegsOverTheSameInstruments()
        {
            // A RealPositionSpread with a RealPositionLeg goes into a plain Spread copy, which
            // keeps the ID, name and side.
            var position = new RealPositionSpread("Vertical", "ACC1") { SpreadID = 7, Side = Side.Long };
            position.Legs.Add(new RealPositionLeg(Call, 1) { Id = 3 });
            position.Legs.Add(new Spread.Leg(Put, -2));

            var copy = new Spread(position);
            Assert.Equal(7, copy.SpreadID);
            Assert.Equal("Vertical", copy.Name);
            Assert.Equal(Side.Long, copy.Side);
            Assert.Equal(2, copy.Legs.Count);
            // Legs are new objects over the same instruments. The copied leg's Id is -1 even
            // though the source leg's Id was 3.
            Assert.NotSame(position.Legs[0], copy.Legs[0]);
            Assert.Same(Call, copy.Legs[0].DataRow);
            Assert.Equal(-2, copy.Legs[1].Ratio);
            Assert.Equal(-1, ((Spread.Leg)copy.Legs[0]).Id);
            // A leg needs an instrument; null throws.
            Assert.Throws<ArgumentNullException>(() => new Spread.Leg(null, 1));
        }

        [Fact]
        public void UserPricedLegsTellSetValuesFromZero()
        {
            // A price set to 0 still counts as set, so IsSet tracks which value was given, not
            // whether it is nonzero. NotSet never reports as set.
            var leg = new UserPricedLeg(Call, 1, UserPricedLeg.UserValue.Price, 0);
            Assert.True(leg.IsSet(UserPricedLeg.UserValue.Price));
            Assert.False(leg.IsSet(UserPricedLeg.UserValue.Volatility));
            Assert.False(leg.IsSet(UserPricedLeg.UserValue.NotSet));
            Assert.Equal(0, leg.UserVolatility);

            // Wrapping a plain leg with NotSet leaves both values unset. The copy constructor
            // keeps whichever flag the source had.
            var none = new UserPricedLeg(new Spread.Leg(Put, 1), UserPricedLeg.UserValue.NotSet, 5);
            Assert.False(none.IsSet(UserPricedLeg.UserValue.Price));
            Assert.False(new UserPricedLeg(none).IsSet(UserPricedLeg.UserValue.Volatility));
            Assert.True(new UserPricedLeg(leg).IsSet(UserPricedLeg.UserValue.Price));
            // The form taking both a price and a volatility marks the volatility as set.
            Assert.True(new UserPricedLeg(Put, 1, 2.5, 0.3).IsSet(UserPricedLeg.UserValue.Volatility));

            var spread = new UserPricedSpread("Call", 1.25);
            spread.Legs.Add(leg);
            var copy = new UserPricedSpread(spread);
            Assert.Equal(1.25, copy.UserPrice);
            // Copying a UserPricedSpread keeps its UserPrice but turns its legs into plain legs.
            Assert.IsNotType<UserPricedLeg>(copy.Legs[0]);
        }

        [Fact]
        public void PutCallSpreadsEnumeratePutFirst()
        {
            var pc = new PutCallSpreads();
            // Put comes first when enumerated, and the two spreads are separate objects.
            Assert.Equal(new[] { pc.Put, pc.Call }, pc.ToEnumerable());
            Assert.NotSame(pc.Put, pc.Call);
        }

        [Fact]
        public void SpreadWithValuesCopyHasItsOwnSpreadAndDictionary()
        {
            var spread = new Spread("Call");
            spread.Legs.Add(new Spread.Leg(Call, 1));
            var original = new SpreadWithValues(spread);
            original.Values["Delta"] = new NVP("Delta", 0.5);

            var copy = new SpreadWithValues(original);
            copy.Values["Theta"] = new NVP("Theta", -0.1);
            Assert.NotSame(spread, copy.Spread);
            Assert.Same(Call, copy.Spread.Legs[0].DataRow);
            // Entries are shared by reference while the dictionaries are separate, so a key added
            // to the copy does not show up in the original.
            Assert.Same(original.Values["Delta"], copy.Values["Delta"]);
            Assert.False(original.Values.ContainsKey("Theta"));
        }
    }

    public class OptionExpirationGroupKeyTests
    {
        /// <summary>
        /// Builds a key from a mock option whose expiration day, contract size and deliverable vary
        /// while style and type stay fixed.
        /// </summary>
        private static OptionExpirationGroupKey Key(int day, int size = 100, string deliverable = "100 AB")
        {
            var o = new Mock<IInstrument>();
            o.Setup(x => x.Expiration).Returns(Fakes.Field(new DateTime(2026, 6, day)));
            o.Setup(x => x.ContractSize).Returns(Fakes.Field(size));
            o.Setup(x => x.Deliverable).Returns(Fakes.Field(deliverable));
            o.Setup(x => x.ExpirStyle).Returns(Fakes.Field(ExpirationStyle.American));
            o.Setup(x => x.ExpirType).Returns(Fakes.Field(ExpiryType.Monthly));
            return new OptionExpirationGroupKey(o.Object);
        }

        [Fact]
        public void GroupsSeriesWithEqualKeys()
        {
            // Keys equal in all fields group together in first-seen order: two at the 19th with
            // size 100, then the 12th, then the 19th with size 10.
            var groups = new[] { Key(19), Key(12), Key(19), Key(19, 10) }.GroupBy(k => k).ToList();
            Assert.Equal(new[] { 2, 1, 1 }, groups.Select(g => g.Count()));
            Assert.False(Key(19).Equals("not a key"));
        }

        [Fact]
        public void SortsByExpirationThenContractSizeThenDeliverable()
        {
            // Sort orders by expiration, then by ascending contract size, then by deliverable
            // text.
            var keys = new List<OptionExpirationGroupKey> { Key(19, 100), Key(12, 100), Key(19, 10), Key(19, 10, "10 AB") };
            keys.Sort();
            Assert.Equal(new[] { "12/100/100 AB", "19/10/10 AB", "19/10/100 AB", "19/100/100 AB" },
                keys.Select(k => k.Expiration.Day + "/" + k.ContractSize + "/" + k.Deliverable));
            // Comparing with a non-key gives -1 instead of throwing.
            Assert.Equal(-1, Key(19).CompareTo("not a key"));
            Assert.Equal(0, Key(19).CompareTo(Key(19)));
        }
    }
}
