using System.Drawing;

namespace AnalyzerInterface
{
    public static class ColorHelper
    {
        public static float Lerp(this float start, float end, float amount)
        {
            var difference = end - start;
            var adjusted = difference*amount;
            return start + adjusted;
        }

        /// <summary>
        /// Alpha is dropped, so the result is always opaque. The channels are truncated toward zero
        /// rather than rounded.
        /// </summary>
        public static Color Lerp(this Color colour, Color to, float amount)
        {
            // start colours as lerp-able floats
            float sr = colour.R;
            float sg = colour.G;
            float sb = colour.B;

            // end colours as lerp-able floats
            float er = to.R;
            float eg = to.G;
            float eb = to.B;

            // lerp the colours to get the difference
            var r = (byte) Lerp(sr, er, amount);
            var g = (byte) Lerp(sg, eg, amount);
            var b = (byte) Lerp(sb, eb, amount);

            // return the new colour
            return Color.FromArgb(r, g, b);
        }

        // Given a C# Color, make a new Color that is a shade lighter/darker
        // based on its luminance
        public static Color Shade(this Color colour, float amount)
        {
            // if luminance is more than half, shade towards black
            // otherwise shade towards white
            var to = colour.GetBrightness() > 0.5 ? Color.Black : Color.White;

            // return a colour that is moved by the given amount
            // towards the chosen colour
            return Lerp(colour, to, amount);
        }

        // makes the colour of the top left pixel transparent
        // and returns a new bitmap.
        // This is needed when using image resources from outside the
        // application to ensure they are loaded properly by winforms.
        public static Bitmap MakeTransparentByTopLeft(this Bitmap bmp)
        {
            // The input bitmap is copied and left unchanged. The caller owns and disposes the
            // returned bitmap.
            var newBmp = new Bitmap(bmp);
            newBmp.MakeTransparent(newBmp.GetPixel(0, 0));
            return newBmp;
        }
    }
}
