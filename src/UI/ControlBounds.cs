/*
 * Holds the four rectangles one control is laid out into, which are set together by the
 * constructor or SetBounds and reset together by Clear. Hit testing uses only the border
 * rectangle. IsValid reports whether any rectangle other than the spacer has a positive size.
 */
using System;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.UI
{
    public class ControlBounds
    {
        public RectangleF SpacerBounds { get; set; }
        public RectangleF BorderBounds { get; set; }
        public RectangleF TextBounds { get; set; }
        public RectangleF ButtonBounds { get; set; }

        public ControlBounds()
        {
            this.SpacerBounds = RectangleF.Empty;
            this.BorderBounds = RectangleF.Empty;
            this.TextBounds = RectangleF.Empty;
            this.ButtonBounds = RectangleF.Empty;
        }

        public ControlBounds(RectangleF spacerBounds, RectangleF borderBounds, RectangleF textBounds, RectangleF buttonBounds)
        {
            this.SpacerBounds = spacerBounds;
            this.BorderBounds = borderBounds;
            this.TextBounds = textBounds;
            this.ButtonBounds = buttonBounds;

        }

        public void SetBounds(RectangleF spacerBounds, RectangleF borderBounds, RectangleF textBounds, RectangleF buttonBounds)
        {
            this.SpacerBounds = spacerBounds;
            this.BorderBounds = borderBounds;
            this.TextBounds = textBounds;
            this.ButtonBounds = buttonBounds;
        }

        public void Clear()
        {
            this.SpacerBounds = RectangleF.Empty;
            this.BorderBounds = RectangleF.Empty;
            this.TextBounds = RectangleF.Empty;
            this.ButtonBounds = RectangleF.Empty;
        }

        /// <summary>
        /// RectangleF.Contains includes the left and top edges but excludes the right and bottom
        /// ones, and an empty border rectangle matches no point.
        /// </summary>
        public bool ContainsInClickableArea(PointF point)
        {
            return BorderBounds.Contains(point);
        }

        /// <summary>
        /// SpacerBounds is ignored here. RectangleF.IsEmpty is true when width or height is zero or
        /// less, so after Clear this returns false.
        /// </summary>
        public bool IsValid()
        {
            return !this.BorderBounds.IsEmpty || !this.TextBounds.IsEmpty || !this.ButtonBounds.IsEmpty;
        }

        public override string ToString() => $"ControlBounds: Spacer={SpacerBounds}, Border={BorderBounds}, Text={TextBounds}, Button={ButtonBounds}";
    }
}
