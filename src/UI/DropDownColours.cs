/*
 * Dropdown palette matching ButtonColours, with the same base colour and the same light and dark
 * variants derived through its blend helpers. It has no hover or clickable-area entries.
 */
using System.Drawing;

namespace GrasshopperNorbeviaLink.UI
{
    public class DropDownColours
    {
        // core colour options
        static readonly Color Primary = Color.FromArgb(62, 61, 69);
        /// <summary>
        /// Because the blends use ButtonColours.WhiteOverlay and Overlay, these values equal
        /// ButtonColours' own, (123,123,128) and (42,41,46).
        /// </summary>
        static readonly Color Primary_light = ButtonColours.WhiteOverlay(Primary, 0.32);
        static readonly Color Primary_dark = ButtonColours.Overlay(Primary, Color.Black, 0.32);

        // derived colours for buttons:
        // left-to-right
        public static Brush ButtonColor { get => new SolidBrush(Primary); }
        public static Brush ClickedButtonColor { get => new SolidBrush(Primary_light); }

        // left-to-right
        public static Color BorderColour { get => Primary_dark; }
        public static Color ClickedBorderColour { get => Primary; }

        // separator between dropdown button and full-size button

        public static Color SpacerColour { get => Color.DarkGray; }


        // left-to-right
        public static Brush AnnotationTextDark { get => Brushes.Black; }
        public static Brush AnnotationTextBright { get => Brushes.White; }
    }
}
