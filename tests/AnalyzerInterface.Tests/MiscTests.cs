/*
 * Unit tests for the library's small helpers, each class checking one helper on its own. The tag
 * registry, graph buffers and data-ready notice come first, then colour blending, bitmap
 * transparency and the bundled bitmap resource. String HTML helpers and copying serializable
 * members come last. The tag test relies on registrations that outlive the instances that made
 * them.
 */
using System;
using System.Drawing;
using System.Resources;
using AnalyzerInterface.Utils;
using Xunit;

namespace AnalyzerInterface.Tests
{
    public class TagTests
    {
        [Fact]
        public void TagsDisplayTheFirstTextRegisteredForThem()
        {
            // A second registration of the same code does not replace the first text, so "Other"
            // is never shown.
            new DurationTag("GTC", "Good Till Cancel");
            new DurationTag("GTC", "Other");
            Assert.Equal("Good Till Cancel", new DurationTag("GTC").Display);
            // A code that was never registered displays the code itself.
            Assert.Equal("DAY+", new DurationTag("DAY+").Display);

            new OrderTypeTag("LMT", "Limit");
            new OrderTypeTag("LMT", "Other");
            Assert.Equal("Limit", new OrderTypeTag("LMT").Display);
            // The static lookup gives the same fallback without building a tag.
            Assert.Equal("STP", OrderTypeTag.GetDisplay("STP"));
        }
    }

    public class GraphDataTests
    {
        [Fact]
        public void BuffersHoldMaxSetsTimesMaxPoints()
        {
            // Buffers are sized for the maximum 2 sets × 3 points, so each array has 6 slots.
            var g = new GraphData(2, 3);
            Assert.Equal(6, g.XData.Length);
            Assert.Equal(2, g.Sets);
            g.XData[0] = 1;
            // Lowering Sets and Points neither reallocates nor clears the data, so XData[0] keeps
            // its 1.
            g.Sets = 1;
            g.Points = 2;
            Assert.Equal(1, g.XData[0]);

            // Raising Sets again, within the maximum it was built with, still keeps the stored
            // values.
            g.Sets = 2;
            Assert.Equal(1, g.XData[0]);
            Assert.Equal(6, g.YData.Length);

            g.ZData[5] = 4;
            // Reset zeroes every slot and restores Sets and Points to the constructor's maxima.
            g.Reset();
            Assert.Equal(0, g.ZData[5]);
            Assert.Equal(new[] { 2, 3 }, new[] { g.Sets, g.Points });
            Assert.Equal(3000, new GraphData().ZData.Length);
        }
    }

    public class DataNoticeTests
    {
        [Fact]
        public void DataReadyIsSetBeforeHandlersRun()
        {
            var notifier = new DataReadyNotifier();
            bool seen = false;
            // The handler reads the notifier's own DataReady flag, so seen ends true only if the
            // flag is already set when handlers run.
            notifier.OnDataReady += (sender, ready) => seen = notifier.DataReady && ready;
            notifier.RaiseDataReady(this, true);
            Assert.True(seen);
            // Raising with no subscribers must not throw.
            new DataReadyNotifier().RaiseDataReady(this, true);
        }

        [Fact]
        public void DataWithStatusShowsItsData()
        {
            Assert.Equal("1.5", new DataWithStatus<double, IVStatus>(1.5, IVStatus.OK).ToString());
            // Null data shows as an empty string rather than throwing.
            Assert.Equal("", new DataWithStatus<string, CalcStatus>(null, CalcStatus.Error).ToString());
            Assert.Equal(CalcStatus.Error.GetHashCode(), new DataWithStatus<string, CalcStatus>(null, CalcStatus.Error).GetHashCode());
        }
    }

    public class ColorHelperTests
    {
        [Fact]
        public void LerpAndShade()
        {
            // The expected values match a + (b - a) × t: 0 + 10 × 0.25 = 2.5.
            Assert.Equal(2.5f, 0f.Lerp(10f, 0.25f));
            // 255 × 0.5 = 127.5, and the expected channel is 127, so fractions are truncated.
            Assert.Equal(Color.FromArgb(127, 127, 127), Color.Black.Lerp(Color.White, 0.5f));
            // Both expectations match moving a quarter toward the opposite extreme: 255 - 63.75
            // truncates to 191, 0 + 63.75 to 63.
            Assert.Equal(Color.FromArgb(191, 191, 191), Color.White.Shade(0.25f));
            Assert.Equal(Color.FromArgb(63, 63, 63), Color.Black.Shade(0.25f));
        }

        [Fact]
        public void MakesTheTopLeftColourTransparentOnACopy()
        {
            using (var bmp = new Bitmap(2, 2))
            {
                // The top-left pixel is red, so every red pixel, including (0,1), should become
                // transparent while blue stays opaque.
                bmp.SetPixel(0, 0, Color.Red);
                bmp.SetPixel(1, 0, Color.Blue);
                bmp.SetPixel(0, 1, Color.Red);
                using (var result = bmp.MakeTransparentByTopLeft())
                {
                    Assert.Equal(0, result.GetPixel(0, 1).A);
                    Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(1, 0).ToArgb());
                    // The source bitmap keeps full alpha, which shows the method works on a copy.
                    Assert.Equal(255, bmp.GetPixel(0, 0).A);
                }
            }
        }

        [Fact]
        public void TheBitmapResourceLoads()
        {
            // The resources are looked up in the assembly that defines Enums, under this base
            // name.
            var rm = new ResourceManager("AnalyzerInterface.Properties.Resources", typeof(Enums).Assembly);
            Assert.IsType<Bitmap>(rm.GetObject("OptionStationPro"));
        }
    }

    public class StringHelperTests
    {
        [Fact]
        public void StripHtmlRemovesTagsAndTheLinesTheyLeaveBlank()
        {
            // Tags are removed, and the line that held only <br/> is dropped because it is left
            // blank.
            Assert.Equal("Hi\nthere", "<b>Hi</b>\n<br/>\nthere".StripHtml());
        }

        [Theory]
        [InlineData("<b>bold</b>", true)]
        [InlineData("<p class=\"x\">a</ p>", true)]
        [InlineData("<br/>", false)]
        [InlineData("<b>open", false)]
        [InlineData("a < b", false)]
        public void ContainsHtmlNeedsAMatchingClosingTag(string text, bool html)
        {
            // The expected values show an opening tag needs a matching closing tag, which may
            // contain a space as in "</ p>". A self-closing tag, a lone opening tag and a bare "<"
            // do not count.
            Assert.Equal(html, text.ContainsHtml());
        }
    }

    public class ObjectHelperTests
    {
        [Serializable]
        private class Settings
        {
            public int Places = 2;
            private string name = "x";
            [NonSerialized] public int Cache = 5;
            public string Name { get { return name; } }
        }

        [Fact]
        public void CopiesSerializableMembersOnly()
        {
            var source = new Settings { Places = 4, Cache = 9 };
            // name has no setter, so the source's private field is changed through reflection.
            typeof(Settings).GetField("name", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(source, "y");
            var target = new Settings();
            ObjectHelper.InitializeSerializableMembers(source, target);
            Assert.Equal(4, target.Places);
            Assert.Equal("y", target.Name);
            // Cache is [NonSerialized], so the target keeps its own 5 instead of the source's 9.
            Assert.Equal(5, target.Cache);
            // A null source throws NullReferenceException.
            Assert.Throws<NullReferenceException>(() => ObjectHelper.InitializeSerializableMembers(null, target));
        }
    }
}
