/*
 * Builds a fixed palette for button drawing by blending one base grey-violet colour toward white
 * or black. The helpers do a straight linear blend per RGB channel and always return an opaque
 * colour. The brush properties return fresh brushes and the colour properties return plain colour
 * values, and the dropdown palette reuses both helpers.
 */
using System.Drawing;

namespace GrasshopperNorbeviaLink.UI
{
    class ButtonColours
    {
        // core colour options
        static readonly Color Primary = Color.FromArgb(62, 61, 69);
        /// <summary>
        /// Static initializers run in textual order, so Primary must stay declared above these two
        /// or they would blend from an empty colour.
        /// </summary>
        static readonly Color Primary_light = WhiteOverlay(Primary, 0.32);
        static readonly Color Primary_dark = Overlay(Primary, Color.Black, 0.32);

        // derived colours for buttons:
        // left-to-right
        public static Brush ButtonColor { get => new SolidBrush(Primary); }
        /// <summary>
        /// Each read allocates a new SolidBrush, which is IDisposable, so callers hold the only
        /// reference.
        /// </summary>
        public static Brush ClickedButtonColor { get => new SolidBrush(Primary_light); }

        // left-to-right
        public static Color BorderColour { get => Primary_dark; }
        public static Color ClickedBorderColour { get => Primary; }

        public static Color SpacerColour { get => Color.DarkGray; }

        // left-to-right
        public static Brush AnnotationTextDark { get => Brushes.Black; }
        public static Brush AnnotationTextBright { get => Brushes.White; }

        // clickable area colours
        public static Brush ClickedButtonColour { get => new SolidBrush(Primary_light); }
        public static Brush HoverButtonColour { get => new SolidBrush(Overlay(Primary, Color.Black, 0.04)); }

        public static Color HoverBorderColour { get => WhiteOverlay(Primary, 0.86); }



        /// <summary>
        /// Blends toward white by ratio and truncates each channel; for Primary at 0.32, red is
        /// 0.32*255 + 0.68*62 = 123.76, giving 123, and the result is (123,123,128).
        /// </summary>
        public static Color WhiteOverlay(Color original, double ratio)
        {
            Color overlay = Color.White;
            return Color.FromArgb(255,
                (int)(ratio * overlay.R + (1 - ratio) * original.R),
                (int)(ratio * overlay.G + (1 - ratio) * original.G),
                (int)(ratio * overlay.B + (1 - ratio) * original.B));
        }

        /// <summary>
        /// Ratios outside 0 to 1 can push a channel past 0..255, and Color.FromArgb then throws
        /// ArgumentException.
        /// </summary>
        public static Color Overlay(Color original, Color overlay, double ratio)
        {
            return Color.FromArgb(255,
                (int)(ratio * overlay.R + (1 - ratio) * original.R),
                (int)(ratio * overlay.G + (1 - ratio) * original.G),
                (int)(ratio * overlay.B + (1 - ratio) * original.B));
        }
    }
}
