/*
 * Tests the settings and value types behind the analyzer's handlers and cells. HandlerBase
 * subclasses read properties from an override dictionary with DefaultValue fallbacks, and take
 * edit snapshots of browsable properties. NVP cells track a dirty flag, format and compare values,
 * and copy content. NotifyPropertyChangeImpl raises change notices only on real changes, and can
 * route them through an ISynchronizeInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Moq;
using Xunit;

namespace AnalyzerInterface.Tests
{
    public class HandlerTests
    {
        /// <summary>
        /// Getters read through GetProp, which the tests show falls back to the DefaultValue
        /// attribute. Setters write into Overrides under the property name. Color is not browsable,
        /// so edits leave it out.
        /// </summary>
        private class DeltaHandler : HandlerBase
        {
            public DeltaHandler() : base("Delta") { Caption = "Delta"; }

            [DefaultValue(2)]
            public int Places { get { return GetProp<int>(); } set { Overrides["Places"] = value; } }

            [DefaultValue("black"), Browsable(false)]
            public string Color { get { return GetProp<string>(); } set { Overrides["Color"] = value; } }

            public override NVP Process(ISpreadWithValues s) { return null; }
        }

        private class HiddenHandler : HandlerBase
        {
            /// <summary>
            /// The only property is non-browsable, so this handler has nothing editable.
            /// </summary>
            public HiddenHandler() : base("Hidden") { }

            [Browsable(false)]
            public int Places { get; set; }

            public override NVP Process(ISpreadWithValues s) { return null; }
        }

        [Fact]
        public void OverridesWinOverDefaultsUntilReset()
        {
            var h = new DeltaHandler();
            Assert.Equal(2, h.Places);
            Assert.Equal("black", h.Color);
            Assert.False(h.HasOverrides());
            Assert.Equal("Delta", h.Caption);

            h.Places = 4;
            Assert.Equal(4, h.Places);
            Assert.True(h.HasOverrides());
            // The caption gains a "*" while any override is present.
            Assert.Equal("Delta*", h.Caption);

            h.ResetToDefaults();
            Assert.Equal(2, h.Places);
            Assert.False(h.HasOverrides());
            // After reset the field-name entry stays in Overrides, and HasOverrides still reports
            // false.
            Assert.Equal("Delta", h.Overrides[HandlerBase.FieldNameKey]);
            Assert.Equal("Delta", h.FieldName);
        }

        [Fact]
        public void DefaultsCanBeSetAndUnknownKeysGiveTheTypeDefault()
        {
            var h = new DeltaHandler();
            // Only properties with a DefaultValue attribute have defaults, so Caption has none.
            Assert.True(h.HasDefault("Places"));
            Assert.False(h.HasDefault("Caption"));
            // An unknown key gives the type's default, 0 for int.
            Assert.Equal(0, h.GetDefault<int>("Nothing"));
            // A new default changes what an unoverridden property returns.
            h.SetDefault("Places", 3);
            Assert.Equal(3, h.Places);
        }

        [Fact]
        public void OnlyBrowsableReadWritePropertiesAreEditable()
        {
            Assert.True(new DeltaHandler().HasEditableProperties());
            Assert.False(new HiddenHandler().HasEditableProperties());
        }

        [Fact]
        public void CancelEditRestoresOnlyBrowsableValues()
        {
            var h = new DeltaHandler();
            h.BeginEdit();
            Assert.True(h.IsEditing);
            h.Places = 7;
            h.Color = "red";
            // A second BeginEdit while editing does not retake the snapshot, so cancelling
            // restores the 2 from the first call.
            h.BeginEdit();
            h.Places = 8;
            h.CancelEdit();
            Assert.False(h.IsEditing);
            Assert.Equal(2, h.Places);
            // Color is non-browsable, so CancelEdit leaves its "red" in place.
            Assert.Equal("red", h.Color);

            h.Places = 9;
            // CancelEdit outside an edit does nothing, so 9 stays.
            h.CancelEdit();
            Assert.Equal(9, h.Places);
        }

        [Fact]
        public void EndEditKeepsTheNewValues()
        {
            var h = new DeltaHandler();
            h.BeginEdit();
            h.Places = 7;
            h.EndEdit();
            Assert.False(h.IsEditing);
            // Once EndEdit commits, a later CancelEdit has no snapshot to restore.
            h.CancelEdit();
            Assert.Equal(7, h.Places);
            Assert.False(new HiddenHandler().IsEditing);
        }
    }

    public class NvpTests
    {
        [Fact]
        public void ChangesMarkTheCellDirty()
        {
            var cell = new NVP("Delta", 1.5, "0.00");
            // A new cell starts dirty and formats its value with the given "0.00".
            Assert.True(cell.Dirty);
            Assert.Equal("1.50", cell.ToString());
            cell.Dirty = false;
            cell.Value = 1.5;
            cell.StringValue = "1.50";
            cell.ForeColor = Color.Transparent;
            // Assigning values equal to the current ones does not mark the cell dirty.
            Assert.False(cell.Dirty);
            cell.Value = 2.0;
            Assert.True(cell.Dirty);
            cell.Dirty = false;
            cell.BackColor = Color.Red;
            // Setting BackColor marks the cell dirty and turns on UseBackColor.
            Assert.True(cell.Dirty);
            Assert.True(cell.UseBackColor);
        }

        [Fact]
        public void ShowsDisplayTextThenValueThenNothing()
        {
            // Display text wins over the value even when empty. A cell with neither shows nothing,
            // even when a format is given.
            Assert.Equal("", new NVP("x", "", 3).ToString());
            Assert.Equal("3", new NVP("x", 3).ToString());
            Assert.Equal("", new NVP("x").ToString());
            Assert.Equal("", new NVP("x").FormatValue("0.00"));
        }

        [Fact]
        public void ComparesValuesOfTheSameTypeOnly()
        {
            Assert.True(new NVP("a", 1.0).CompareTo(new NVP("b", 2.0)) < 0);
            // Values of different types compare as equal (0), as does a non-NVP argument.
            Assert.Equal(0, new NVP("a", 1.0).CompareTo(new NVP("b", 2)));
            Assert.Equal(0, new NVP("a", 1.0).CompareTo("b"));
        }

        [Fact]
        public void AssignAndCloneCopyContentAndColorChoices()
        {
            var source = new NVP("Theta", "x", 4) { ForeColor = Color.Red, UseForeColor = false, BackColor = Color.Blue };
            // Assign copies value, text and colour choices but keeps the target's own Field.
            var target = new NVP("Other").Assign(source);
            Assert.Equal("Other", target.Field);
            Assert.Equal(4, target.Value);
            Assert.Equal("x", target.StringValue);
            Assert.Equal(Color.Red, target.ForeColor);
            Assert.False(target.UseForeColor);
            Assert.True(target.UseBackColor);

            source.Dirty = false;
            var clone = source.Clone();
            Assert.Equal("Theta", clone.Field);
            Assert.Equal(Color.Blue, clone.BackColor);
            // A clone is dirty even though the source was just cleared.
            Assert.True(clone.Dirty);
        }
    }

    public class NotifyPropertyChangeTests
    {
        private class Quote : NotifyPropertyChangeImpl
        {
            /// <summary>
            /// Values are stored by property name, which is why the notice reports "Bid". An unset
            /// value reads as 0.
            /// </summary>
            public double Bid { get { return GetValue<double>(); } set { SetValue(value); } }
        }

        [Fact]
        public void RaisesOncePerRealChangeAndNothingWhileOff()
        {
            var q = new Quote();
            var raised = new List<string>();
            q.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            Assert.Equal(0, q.Bid);
            q.Bid = 1;
            // Setting the same value again raises nothing, so only one notice is recorded.
            q.Bid = 1;
            Assert.Equal(new[] { "Bid" }, raised);

            q.NotificationsOff = true;
            // With notifications off the value is still stored, but no notice is raised.
            q.Bid = 2;
            Assert.Equal(2, q.Bid);
            Assert.Single(raised);
        }

        [Fact]
        public void MarshalsNoticesThroughSynchronize()
        {
            bool onOwnerThread = false;
            var sync = new Mock<ISynchronizeInvoke>();
            // InvokeRequired reports true except inside the mocked BeginInvoke, which runs the
            // delegate synchronously with onOwnerThread set. A handler seeing true shows the
            // notice went through BeginInvoke.
            sync.Setup(s => s.InvokeRequired).Returns(() => !onOwnerThread);
            sync.Setup(s => s.BeginInvoke(It.IsAny<Delegate>(), It.IsAny<object[]>()))
                .Callback<Delegate, object[]>((d, args) => { onOwnerThread = true; d.DynamicInvoke(args); onOwnerThread = false; })
                .Returns((IAsyncResult)null);
            var q = new Quote { Synchronize = sync.Object };
            var seenOnOwner = new List<bool>();
            q.PropertyChanged += (s, e) => seenOnOwner.Add(onOwnerThread);
            q.Bid = 3;
            Assert.Equal(new[] { true }, seenOnOwner);
        }
    }
}
