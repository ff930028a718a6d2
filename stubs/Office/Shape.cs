// Stand-in for PowerPoint's Shape and ShapeRange.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial class Shape
    {
        private float left, top, width, height, rotation;
        internal List<Shape> Items = new List<Shape>();
        internal Slide Slide;
        internal TextStore Text = new TextStore();
        internal float[] Margins = { 7.2f, 7.2f, 3.6f, 3.6f };
        internal MsoAutoSize AutoSizeValue;
        internal MsoTriState WordWrapValue = MsoTriState.msoTrue;
        internal bool HasTextFrameValue, LineFlip, Deleted;
        internal Bitmap Picture;
        internal float NaturalW = 1, NaturalH = 1, PicW, PicH, PicX, PicY, Brightness = 0.5f;
        /// <summary>A freeform's outline, in units of its own frame (0..1).</summary>
        internal GraphicsPath FreePath;
        internal Table TableValue;
        internal ThreeDFormat TextThreeD = new ThreeDFormat();

        internal Shape(Slide slide, MsoShapeType type)
        {
            Slide = slide; Type = type;
            if (slide != null) Id = slide.Presentation.NextId++;
            Fill.OnUserPicture = UserPicture;
        }
        private void UserPicture(string file) { var b = Load(file); SetPicture(b, b.Width * 0.75f, b.Height * 0.75f); }
        /// <summary>A file's pixels, not holding the file open.</summary>
        internal static Bitmap Load(string file) { using (var f = new Bitmap(file)) return new Bitmap(f); }
        internal void SetPicture(Bitmap bmp, float naturalW, float naturalH)
        {
            Picture = bmp; NaturalW = naturalW; NaturalH = naturalH; PicW = Width; PicH = Height; PicX = PicY = 0;
        }

        public string Name { get; set; }
        public int Id { get; }
        public MsoShapeType Type { get; internal set; }
        private MsoAutoShapeType autoShapeType = MsoAutoShapeType.msoShapeNotPrimitive;
        /// <summary>Changing the kind gives the shape that kind's default adjustments.</summary>
        public MsoAutoShapeType AutoShapeType { get => autoShapeType; set { if (autoShapeType != value) Adjustments = Adjustments.For(value); autoShapeType = value; } }
        public Shape ParentGroup { get; internal set; }
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public MsoTriState LockAspectRatio { get; set; } = MsoTriState.msoFalse;
        public FillFormat Fill { get; private set; } = new FillFormat();
        public LineFormat Line { get; private set; } = new LineFormat();
        public ShadowFormat Shadow { get; private set; } = new ShadowFormat();
        public GlowFormat Glow { get; private set; } = new GlowFormat();
        public SoftEdgeFormat SoftEdge { get; private set; } = new SoftEdgeFormat();
        public ReflectionFormat Reflection { get; private set; } = new ReflectionFormat();
        public ThreeDFormat ThreeD { get; private set; } = new ThreeDFormat();
        public Adjustments Adjustments { get; private set; } = new Adjustments();
        public PictureFormat PictureFormat => new PictureFormat(this);
        public GroupShapes GroupItems => Type == MsoShapeType.msoGroup ? new GroupShapes(this) : throw new UnauthorizedAccessException("This member can only be accessed for a group.");
        public MsoTriState HasTextFrame => HasTextFrameValue ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public TextFrame2 TextFrame2 => HasTextFrameValue ? new TextFrame2(this) : throw new ArgumentException("This shape does not have a text frame.");
        public TextFrame TextFrame => HasTextFrameValue ? new TextFrame(this) : throw new ArgumentException("This shape does not have a text frame.");
        public MsoTriState HasTable => TableValue != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public Table Table => TableValue ?? throw new ArgumentException("This shape does not have a table.");
        public Chart Chart { get; } = new Chart();
        public SmartArt SmartArt { get; } = new SmartArt();
        /// <summary>
        /// Always ppMediaTypeOther here, unlike PowerPoint, which reports a sound or movie type for
        /// a media shape.
        /// </summary>
        public PpMediaType MediaType => PpMediaType.ppMediaTypeOther;
        /// <summary>
        /// A new placeholder format is handed out for any shape here, unlike PowerPoint, which
        /// raises an error for a shape that is not a placeholder.
        /// </summary>
        public PlaceholderFormat PlaceholderFormat { get; } = new PlaceholderFormat();
        public ShapeNodes Nodes => new ShapeNodes { count = FreePath?.PointCount ?? 0 };
        public float Rotation
        {
            get => rotation;
            set
            {
                float v = ((value % 360) + 360) % 360;
                if (Type == MsoShapeType.msoGroup)
                {
                    float d = v - rotation, cx = Left + Width / 2, cy = Top + Height / 2;
                    double a = d * Math.PI / 180;
                    foreach (var c in Items)
                    {
                        float x = c.Left + c.Width / 2 - cx, y = c.Top + c.Height / 2 - cy;
                        c.Left += (float)(x * Math.Cos(a) - y * Math.Sin(a)) - x;
                        c.Top += (float)(x * Math.Sin(a) + y * Math.Cos(a)) - y;
                        c.Rotation += d;
                    }
                }
                rotation = v;
            }
        }
        public float Left
        {
            get => Type == MsoShapeType.msoGroup ? Items.Min(c => c.Left) : left;
            set { if (Type == MsoShapeType.msoGroup) { float d = value - Left; foreach (var c in Items) c.Left += d; } else left = value; }
        }
        public float Top
        {
            get => Type == MsoShapeType.msoGroup ? Items.Min(c => c.Top) : top;
            set { if (Type == MsoShapeType.msoGroup) { float d = value - Top; foreach (var c in Items) c.Top += d; } else top = value; }
        }
        public float Width
        {
            get => Type == MsoShapeType.msoGroup ? Items.Max(c => c.Left + c.Width) - Left : width;
            set { if (Type != MsoShapeType.msoGroup && width == 0) { width = value; PicW = value; return; } float f = value / Width; ScaleX(f, Left); if (LockAspectRatio == MsoTriState.msoTrue && Type != MsoShapeType.msoGroup) ScaleY(f, Top); }
        }
        public float Height
        {
            get => Type == MsoShapeType.msoGroup ? Items.Max(c => c.Top + c.Height) - Top : height;
            set { if (Type != MsoShapeType.msoGroup && height == 0) { height = value; PicH = value; return; } float f = value / Height; ScaleY(f, Top); if (LockAspectRatio == MsoTriState.msoTrue && Type != MsoShapeType.msoGroup) ScaleX(f, Left); }
        }
        private void ScaleX(float f, float about)
        {
            if (Type == MsoShapeType.msoGroup) { foreach (var c in Items) { c.left = about + (c.Left - about) * f; c.ScaleX(f, c.Left); } return; }
            left = about + (left - about) * f; width *= f; PicW *= f; PicX *= f;
        }
        private void ScaleY(float f, float about)
        {
            if (Type == MsoShapeType.msoGroup) { foreach (var c in Items) { c.top = about + (c.Top - about) * f; c.ScaleY(f, c.Top); } return; }
            top = about + (top - about) * f; height *= f; PicH *= f; PicY *= f;
        }
        /// <summary>Moves the frame and keeps the picture where it is on the slide (a crop).</summary>
        internal void SetFrame(float l, float t, float w, float h)
        {
            float px = left + width / 2 + PicX, py = top + height / 2 + PicY;
            left = l; top = t; width = w; height = h;
            PicX = px - (l + w / 2); PicY = py - (t + h / 2);
        }
        /// <summary>A picture fill that does not turn with its shape stays upright and stretches over the shape's turned bounds.</summary>
        internal bool FillUpright => Type != MsoShapeType.msoPicture && Fill.Type == MsoFillType.msoFillPicture && Fill.RotateWithObject == MsoTriState.msoFalse;
        /// <summary>The size of the box the picture fills, in frames (1 × 1 unless the fill stays upright).</summary>
        internal SizeF FillBox
        {
            get
            {
                if (!FillUpright) return new SizeF(1, 1);
                double a = rotation * Math.PI / 180, c = Math.Abs(Math.Cos(a)), n = Math.Abs(Math.Sin(a));
                return new SizeF((float)((width * c + height * n) / width), (float)((width * n + height * c) / height));
            }
        }
        public int ZOrderPosition => ParentGroup != null ? ParentGroup.ZOrderPosition + ParentGroup.Items.IndexOf(this) + 1 : Slide.Shapes.List.IndexOf(this) + 1;
        internal List<Shape> Siblings => ParentGroup != null ? ParentGroup.Items : Slide.Shapes.List;

        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            if (Deleted) throw new System.Runtime.InteropServices.COMException("Shape.Select : Invalid request.  The object does not exist.");
            new ShapeRange(new[] { this }).Select(Replace);
        }
        public void Delete()
        {
            Siblings.Remove(this); Deleted = true;
            foreach (var w in Slide.Presentation.Windows) w.Forget(this);
        }
        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            var l = Siblings; int i = l.IndexOf(this); l.RemoveAt(i);
            switch (ZOrderCmd)
            {
                case MsoZOrderCmd.msoBringToFront: l.Add(this); break;
                case MsoZOrderCmd.msoSendToBack: l.Insert(0, this); break;
                case MsoZOrderCmd.msoBringForward: l.Insert(Math.Min(i + 1, l.Count), this); break;
                default: l.Insert(Math.Max(i - 1, 0), this); break;
            }
        }
        public ShapeRange Duplicate() { return new ShapeRange(new[] { Slide.Shapes.Append(CloneTo(Slide, null)) }); }
        public void Copy() { Slide.Application.CopyToClipboard(new[] { this }); }
        public void PickUp() { Slide.Application.FormatClipboard = CloneTo(null, null); }
        /// <summary>Gives this shape the picked-up formats: fill, line, effects and the font's format.</summary>
        public void Apply()
        {
            var f = Slide.Application.FormatClipboard ?? throw new System.Runtime.InteropServices.COMException("Shape.Apply : Invalid request.  Nothing was picked up.");
            f.CopyFormatTo(this);
        }
        internal void CopyFormatTo(Shape s)
        {
            if (s.Type == MsoShapeType.msoGroup) { foreach (var c in s.Items) CopyFormatTo(c); return; }
            var fill = new FillFormat(); Fill.CopyTo(fill); fill.OnUserPicture = s.Fill.OnUserPicture; s.Fill = fill;
            if (Fill.Type == MsoFillType.msoFillPicture && Picture != null) s.SetPicture(Picture, NaturalW, NaturalH);
            s.Line = Line.Clone(); s.Shadow = Shadow.Clone(); s.Glow = Glow.Clone(); s.SoftEdge = SoftEdge.Clone();
            s.Reflection = Reflection.Clone(); s.ThreeD = ThreeD.Clone();
            if (s.HasTextFrameValue && Text.Text.Length > 0) { var fmt = Text.At(0); for (int i = 0; i < s.Text.Formats.Count; i++) s.Text.Formats[i] = fmt.Clone(); s.Text.Default = fmt.Clone(); }
        }
        /// <summary>A copy with every format, not yet on a slide.</summary>
        internal Shape CloneTo(Slide slide, Shape group)
        {
            var s = (Shape)MemberwiseClone();
            typeof(Shape).GetField("<Id>k__BackingField", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(s, slide != null ? slide.Presentation.NextId++ : Id);
            s.Slide = slide ?? Slide; s.ParentGroup = group; s.Deleted = false;
            s.Fill = new FillFormat(); Fill.CopyTo(s.Fill);
            s.Fill.OnUserPicture = s.UserPicture;
            s.Line = Line.Clone(); s.Shadow = Shadow.Clone(); s.Glow = Glow.Clone(); s.SoftEdge = SoftEdge.Clone();
            s.Reflection = Reflection.Clone(); s.ThreeD = ThreeD.Clone(); s.TextThreeD = TextThreeD.Clone(); s.Adjustments = Adjustments.Clone();
            s.Text = Text.Clone(); s.Margins = (float[])Margins.Clone();
            s.FreePath = (GraphicsPath)FreePath?.Clone();
            s.TableValue = TableValue?.CloneFor(s);
            s.Items = Items.Select(c => c.CloneTo(slide, s)).ToList();
            return s;
        }

        public ShapeRange Ungroup()
        {
            if (Type != MsoShapeType.msoGroup) throw new System.Runtime.InteropServices.COMException("Shape.Ungroup : This member can only be accessed for a group.");
            var l = Siblings; int i = l.IndexOf(this);
            l.RemoveAt(i); l.InsertRange(i, Items);
            foreach (var c in Items) c.ParentGroup = ParentGroup;
            var w = Slide.Application.ActiveWindow;
            bool wasSelected = w.SelShapes.Contains(this);
            Deleted = true;
            foreach (var win in Slide.Presentation.Windows) win.Forget(this);
            var r = new ShapeRange(Items);
            if (wasSelected) r.Select();
            return r;
        }

        public void ScaleWidth(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom fScale = MsoScaleFrom.msoScaleFromTopLeft)
        {
            // For a shape without a picture, RelativeToOriginalSize true simply scales the current
            // width here, unlike PowerPoint, which accepts it only for a picture or an OLE object.
            float w = RelativeToOriginalSize != MsoTriState.msoFalse && Picture != null ? NaturalW * Width / PicW * Factor : Width * Factor;
            float l = fScale == MsoScaleFrom.msoScaleFromTopLeft ? Left : fScale == MsoScaleFrom.msoScaleFromMiddle ? Left + (Width - w) / 2 : Left + Width - w;
            var lockA = LockAspectRatio; LockAspectRatio = MsoTriState.msoFalse; Width = w; LockAspectRatio = lockA; Left = l;
        }
        public void ScaleHeight(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom fScale = MsoScaleFrom.msoScaleFromTopLeft)
        {
            // For a shape without a picture, RelativeToOriginalSize true simply scales the current
            // height here, unlike PowerPoint, which accepts it only for a picture or an OLE
            // object.
            float h = RelativeToOriginalSize != MsoTriState.msoFalse && Picture != null ? NaturalH * Height / PicH * Factor : Height * Factor;
            float t = fScale == MsoScaleFrom.msoScaleFromTopLeft ? Top : fScale == MsoScaleFrom.msoScaleFromMiddle ? Top + (Height - h) / 2 : Top + Height - h;
            var lockA = LockAspectRatio; LockAspectRatio = MsoTriState.msoFalse; Height = h; LockAspectRatio = lockA; Top = t;
        }

        /// <summary>Writes a picture of the shape as rendered (its rotated bounds, transparent around it).</summary>
        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide)
        {
            Render.ExportShape(this, PathName, Filter, ScaleWidth, ScaleHeight);
        }

        /// <summary>Sizes the shape to its text (AutoSize to fit): a simple metric, a CJK character as wide as the font size.</summary>
        internal void FitText()
        {
            if (AutoSizeValue != MsoAutoSize.msoAutoSizeShapeToFitText || !HasTextFrameValue) return;
            var lines = Text.Lines(0, Text.Text.Length);
            float lineH = 0, maxW = 0, h = 0;
            foreach (var ln in lines.DefaultIfEmpty(new[] { 0, 0 }))
            {
                float w = 0, size = Text.At(ln[0]).Size;
                for (int i = ln[0]; i < ln[0] + ln[1]; i++) w += Text.At(i).Size * (Text.Text[i] > 0x2E80 ? 1f : 0.55f);
                lineH = size * 1.2f;
                float avail = width - Margins[0] - Margins[1];
                int rows = WordWrapValue != MsoTriState.msoFalse && avail > 0 ? Math.Max(1, (int)Math.Ceiling(w / avail)) : 1;
                h += lineH * rows; maxW = Math.Max(maxW, w);
            }
            if (WordWrapValue == MsoTriState.msoFalse) width = maxW + Margins[0] + Margins[1];
            height = h + Margins[2] + Margins[3];
        }
    }

    /// <summary>Some shapes, in the order given; read-only members answer for the first.</summary>
    public class ShapeRange : IEnumerable
    {
        internal readonly List<Shape> List;
        internal ShapeRange(IEnumerable<Shape> shapes) { List = shapes.ToList(); }
        public int Count => List.Count;
        [System.Runtime.CompilerServices.IndexerName("ItemOf")] public Shape this[object index] => index is string n ? List.First(s => s.Name == n) : List[Convert.ToInt32(index) - 1];
        public Shape Item(object index) { return this[index]; }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
        private Shape First => List[0];

        /// <summary>
        /// The first shape's type is returned even when the range holds different kinds, unlike
        /// PowerPoint, which gives msoShapeMixed then.
        /// </summary>
        public MsoShapeType Type => First.Type;
        /// <summary>
        /// Setting a format through this property changes only the first shape here, unlike
        /// PowerPoint, where a range's fill applies to every shape in it.
        /// </summary>
        public FillFormat Fill => First.Fill;
        public MsoTriState HasTextFrame => First.HasTextFrame;
        public TextFrame TextFrame => First.TextFrame;
        public GroupShapes GroupItems => First.GroupItems;

        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            if (List.Count == 0) return;
            var w = First.Slide.Application.ActiveWindow;
            if (w.CurrentSlide != First.Slide) { w.CurrentSlide = First.Slide; Replace = MsoTriState.msoTrue; }
            w.Select(PpSelectionType.ppSelectionShapes, List, add: Replace == MsoTriState.msoFalse);
        }
        public void Copy()
        {
            if (List.Any(s => s.Deleted)) throw new System.Runtime.InteropServices.COMException("ShapeRange.Copy : Invalid request.  The object does not exist.");
            First.Slide.Application.CopyToClipboard(List.OrderBy(s => s.ZOrderPosition));
        }

        /// <summary>Makes a group of the shapes, at the z-order place of the topmost; a selected member leaves the group selected.</summary>
        public Shape Group()
        {
            var slide = First.Slide; var l = slide.Shapes.List;
            var members = List.OrderBy(s => l.IndexOf(s)).ToList();
            int at = members.Max(s => l.IndexOf(s)) - members.Count + 1;
            foreach (var s in members) l.Remove(s);
            var g = new Shape(slide, MsoShapeType.msoGroup) { Items = members };
            g.Name = "Group " + g.Id;
            foreach (var s in members) s.ParentGroup = g;
            l.Insert(Math.Max(0, at), g);
            var w = slide.Application.ActiveWindow;
            if (members.Any(w.SelShapes.Contains)) g.Select();
            return g;
        }

        /// <summary>Aligns the shapes to their common bounds, or to the slide (RelativeTo true).</summary>
        public void Align(MsoAlignCmd AlignCmd, MsoTriState RelativeTo)
        {
            var ps = First.Slide.Presentation.PageSetup;
            bool slide = RelativeTo != MsoTriState.msoFalse;
            float l = slide ? 0 : List.Min(s => s.Left), t = slide ? 0 : List.Min(s => s.Top);
            float r = slide ? ps.SlideWidth : List.Max(s => s.Left + s.Width), b = slide ? ps.SlideHeight : List.Max(s => s.Top + s.Height);
            foreach (var s in List)
                switch (AlignCmd)
                {
                    case MsoAlignCmd.msoAlignLefts: s.Left = l; break;
                    case MsoAlignCmd.msoAlignCenters: s.Left = (l + r) / 2 - s.Width / 2; break;
                    case MsoAlignCmd.msoAlignRights: s.Left = r - s.Width; break;
                    case MsoAlignCmd.msoAlignTops: s.Top = t; break;
                    case MsoAlignCmd.msoAlignMiddles: s.Top = (t + b) / 2 - s.Height / 2; break;
                    case MsoAlignCmd.msoAlignBottoms: s.Top = b - s.Height; break;
                }
        }
        /// <summary>Equal gaps between the shapes, between the outer two or across the slide (RelativeTo true).</summary>
        public void Distribute(MsoDistributeCmd DistributeCmd, MsoTriState RelativeTo)
        {
            bool h = DistributeCmd == MsoDistributeCmd.msoDistributeHorizontally;
            var ps = First.Slide.Presentation.PageSetup;
            Func<Shape, float> pos = s => h ? s.Left : s.Top, size = s => h ? s.Width : s.Height;
            var sorted = List.OrderBy(pos).ToList();
            float start = RelativeTo != MsoTriState.msoFalse ? 0 : pos(sorted[0]);
            float end = RelativeTo != MsoTriState.msoFalse ? (h ? ps.SlideWidth : ps.SlideHeight) : sorted.Max(s => pos(s) + size(s));
            int gaps = RelativeTo != MsoTriState.msoFalse ? sorted.Count + 1 : sorted.Count - 1;
            if (gaps <= 0) return;
            float gap = (end - start - sorted.Sum(size)) / gaps, x = start + (RelativeTo != MsoTriState.msoFalse ? gap : 0);
            foreach (var s in sorted) { if (h) s.Left = x; else s.Top = x; x += size(s) + gap; }
        }
    }
}
