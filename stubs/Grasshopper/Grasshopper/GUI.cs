// Stand-in of Grasshopper (the canvas host of Rhino) for this project: not the real library.
// Canvas side: attributes (layout, drawing, mouse, persistence), the canvas and its mouse events,
// fonts and text formats, cursor server and document editor.
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GH_IO;
using GH_IO.Serialization;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

namespace Grasshopper.Kernel
{
    public interface IGH_Attributes : GH_ISerializable
    {
        RectangleF Bounds { get; set; }
        PointF Pivot { get; set; }
        bool Selected { get; set; }
        IGH_DocumentObject DocObject { get; }
        void ExpireLayout();
        void PerformLayout();
        void RenderToCanvas(GH_Canvas canvas, GH_CanvasChannel channel);
        GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e);
        GH_ObjectResponse RespondToMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e);
        GH_ObjectResponse RespondToMouseMove(GH_Canvas sender, GH_CanvasMouseEvent e);
        GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e);
    }

    public abstract class GH_Attributes<T> : IGH_Attributes where T : class, IGH_DocumentObject
    {
        private bool _layoutExpired = true;

        protected GH_Attributes(T owner) { Owner = owner; }

        public T Owner { get; }
        public IGH_DocumentObject DocObject => Owner;
        public virtual RectangleF Bounds { get; set; }
        public virtual PointF Pivot { get; set; }
        public bool Selected { get; set; }

        public void ExpireLayout() => _layoutExpired = true;

        /// <summary>Runs Layout when the layout has expired.</summary>
        public void PerformLayout()
        {
            if (!_layoutExpired) return;
            _layoutExpired = false;
            Layout();
        }

        protected virtual void Layout() { }

        public void RenderToCanvas(GH_Canvas canvas, GH_CanvasChannel channel)
        {
            PerformLayout();
            Render(canvas, canvas.Graphics, channel);
        }

        protected virtual void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel) { }

        public virtual GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
        public virtual GH_ObjectResponse RespondToMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
        public virtual GH_ObjectResponse RespondToMouseMove(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
        public virtual GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
        public virtual bool Write(GH_IWriter writer) => true;
        public virtual bool Read(GH_IReader reader) => true;
    }
}

namespace Grasshopper.Kernel.Attributes
{
    /// <summary>Attributes of a parameter that belongs to a component (its grip on the component's edge).</summary>
    public class GH_LinkedParamAttributes : GH_Attributes<IGH_Param>
    {
        public GH_LinkedParamAttributes(IGH_Param param, IGH_Attributes parent) : base(param) { Parent = parent; }
        public IGH_Attributes Parent { get; set; }
    }

    /// <summary>A component box: a name column (ContentBox) centred on Pivot, the inputs' grips on the left,
    /// the outputs' on the right, one row per parameter.</summary>
    public class GH_ComponentAttributes : GH_Attributes<IGH_Component>
    {
        private const float RowHeight = 20f, NameWidth = 24f;

        public GH_ComponentAttributes(IGH_Component component) : base(component) { }

        public RectangleF ContentBox { get; protected set; }

        protected override void Layout()
        {
            var ins = Owner.Params.Input;
            var outs = Owner.Params.Output;
            float Width(System.Collections.Generic.List<IGH_Param> ps) =>
                ps.Count == 0 ? 0f : Math.Max(20f, ps.Max(p => GH_FontServer.StringWidth(p.NickName, GH_FontServer.Standard) + 10f));
            float inW = Width(ins), outW = Width(outs);
            float h = RowHeight * Math.Max(2, Math.Max(ins.Count, outs.Count));
            ContentBox = new RectangleF(Pivot.X - NameWidth / 2f, Pivot.Y - h / 2f, NameWidth, h);
            for (int i = 0; i < ins.Count; i++)
            {
                float ph = h / ins.Count;
                var b = new RectangleF(ContentBox.Left - inW, ContentBox.Top + i * ph, inW, ph);
                Place(ins[i], b, new PointF(b.Left, b.Top + ph / 2f));
            }
            for (int i = 0; i < outs.Count; i++)
            {
                float ph = h / outs.Count;
                var b = new RectangleF(ContentBox.Right, ContentBox.Top + i * ph, outW, ph);
                Place(outs[i], b, new PointF(b.Right, b.Top + ph / 2f));
            }
            Bounds = new RectangleF(ContentBox.Left - inW, ContentBox.Top, inW + NameWidth + outW, h);
        }

        private void Place(IGH_Param p, RectangleF bounds, PointF grip)
        {
            if (p.Attributes is GH_LinkedParamAttributes linked) linked.Parent = this;
            p.Attributes.Bounds = bounds;
            p.Attributes.Pivot = grip;
        }

        /// <summary>Draws (on the Objects channel) the box, the nickname in the name column and the parameters' nicknames.</summary>
        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            if (channel != GH_CanvasChannel.Objects || graphics == null) return;
            using (var fill = new SolidBrush(Selected ? Color.FromArgb(200, 230, 200) : Color.FromArgb(215, 215, 215)))
                graphics.FillRectangle(fill, Bounds);
            graphics.DrawRectangle(Pens.Black, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            graphics.FillRectangle(Brushes.DimGray, ContentBox);
            var state = graphics.Save();
            graphics.TranslateTransform(ContentBox.X + ContentBox.Width / 2f, ContentBox.Y + ContentBox.Height / 2f);
            graphics.RotateTransform(-90f);
            var turned = new RectangleF(-ContentBox.Height / 2f, -ContentBox.Width / 2f, ContentBox.Height, ContentBox.Width);
            graphics.DrawString(Owner.NickName, GH_FontServer.Standard, Brushes.White, turned, GH_TextRenderingConstants.CenterCenter);
            graphics.Restore(state);
            foreach (var p in Owner.Params.Input)
                graphics.DrawString(p.NickName, GH_FontServer.Standard, Brushes.Black, p.Attributes.Bounds, GH_TextRenderingConstants.NearCenter);
            using (var farCenter = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
                foreach (var p in Owner.Params.Output)
                    graphics.DrawString(p.NickName, GH_FontServer.Standard, Brushes.Black, p.Attributes.Bounds, farCenter);
        }
    }
}

namespace Grasshopper.GUI
{
    public static class GH_FontServer
    {
        private static readonly Graphics Measure = Graphics.FromImage(new Bitmap(1, 1));
        private static Font _standard, _small;

        public static FontFamily FamilyStandard => FontFamily.GenericSansSerif;
        public static Font Standard => _standard ?? (_standard = new Font(FamilyStandard, 8f));
        public static Font Small => _small ?? (_small = new Font(FamilyStandard, 7f));

        /// <summary>Width in pixels of text drawn in font.</summary>
        public static int StringWidth(string text, Font font)
        {
            lock (Measure) return (int)Math.Ceiling(Measure.MeasureString(text ?? "", font).Width);
        }
    }

    public static class GH_TextRenderingConstants
    {
        public static StringFormat NearCenter => new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center };
        public static StringFormat CenterCenter => new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
    }

    public static class GH_GraphicsUtil
    {
        /// <summary>Screen scaling of the interface (no scaling here).</summary>
        public static float UiScale => 1f;
    }

    public class GH_CursorServer
    {
        public void ResetCursor(GH_Canvas canvas) => canvas.Cursor = Cursors.Default;
    }

    public class GH_DocumentEditor
    {
        /// <summary>Runs action on the thread that runs the active document's solve loop: queued for it when
        /// called from another thread while the loop runs, else run now.</summary>
        public void Invoke(Action action)
        {
            var doc = Instances.ActiveCanvas.Document;
            var loop = doc?.loopThread;
            if (loop != null && loop != Thread.CurrentThread) doc.editorActions.Enqueue(action);
            else action();
        }
    }
}

namespace Grasshopper.GUI.Canvas
{
    public enum GH_ObjectResponse { Ignore = 0, Capture = 1, Release = 2, Handled = 3 }

    public enum GH_CanvasChannel { Groups = 10, Wires = 20, Objects = 30, Overlay = 40 }

    public class GH_CanvasMouseEvent
    {
        /// <summary>An event at a canvas location (host helper constructor).</summary>
        public GH_CanvasMouseEvent(PointF canvasLocation, MouseButtons button) { CanvasLocation = canvasLocation; Button = button; }
        public PointF CanvasLocation { get; }
        public MouseButtons Button { get; }
    }

    /// <summary>A headless canvas: the document shown and the Graphics to draw on (set by the host).</summary>
    public class GH_Canvas
    {
        public Kernel.GH_Document Document { get; set; }
        public Graphics Graphics { get; set; }
        public Cursor Cursor { get; set; }

        /// <summary>Asks for a repaint; a headless canvas is drawn only when the host renders it, so nothing to do.</summary>
        public void Invalidate() { }
    }
}

// Namespaces the plug-in names in using directives only.
namespace Grasshopper.Kernel.Special { internal static class NamespaceAnchor { } }
namespace Grasshopper.GUI.Gradient { internal static class NamespaceAnchor { } }
namespace Grasshopper.GUI.HTML { internal static class NamespaceAnchor { } }
namespace Grasshopper.GUI.Ribbon { internal static class NamespaceAnchor { } }
