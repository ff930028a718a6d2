// Stand-in for PowerPoint's rendering (export, paste as picture) and shape merging, drawn with System.Drawing:
// the outline filled with its colour, gradient or picture, the line, the text, turned by the rotation, an oblique 3-D depth.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    internal static class Render
    {
        internal static Color ToColor(int rgb, float transparency = 0)
        {
            return Color.FromArgb((int)Math.Round(255 * (1 - Math.Max(0, Math.Min(1, transparency)))), rgb & 255, (rgb >> 8) & 255, (rgb >> 16) & 255);
        }
        private static float Adj(Shape s, int i, float dflt) { return s.Adjustments.Count >= i ? s.Adjustments[i] : dflt; }

        /// <summary>The shape's outline in slide points, before rotation.</summary>
        internal static GraphicsPath Outline(Shape s)
        {
            var p = new GraphicsPath();
            float l = s.Left, t = s.Top, w = Math.Max(s.Width, 0.01f), h = Math.Max(s.Height, 0.01f);
            if (s.FreePath != null)
            {
                p.AddPath(s.FreePath, false);
                p.Transform(new Matrix(w, 0, 0, h, l, t));
                return p;
            }
            if (s.Type == MsoShapeType.msoLine) { if (s.LineFlip) p.AddLine(l, t + h, l + w, t); else p.AddLine(l, t, l + w, t + h); return p; }
            switch (s.AutoShapeType)
            {
                case MsoAutoShapeType.msoShapeOval: p.AddEllipse(l, t, w, h); break;
                case MsoAutoShapeType.msoShapeRoundedRectangle:
                    float r = Math.Max(0.01f, Math.Min(0.5f, Adj(s, 1, 0.16667f)) * Math.Min(w, h) * 2);
                    p.AddArc(l, t, r, r, 180, 90); p.AddArc(l + w - r, t, r, r, 270, 90);
                    p.AddArc(l + w - r, t + h - r, r, r, 0, 90); p.AddArc(l, t + h - r, r, r, 90, 90); p.CloseFigure(); break;
                case MsoAutoShapeType.msoShapePie:
                    float a1 = Adj(s, 1, 0), a2 = Adj(s, 2, 270), sweep = ((a2 - a1) % 360 + 360) % 360;
                    p.AddPie(l, t, w, h, a1, sweep == 0 ? 360 : sweep); break;
                case MsoAutoShapeType.msoShapeParallelogram:
                    float o = Adj(s, 1, 0.25f) * Math.Min(w, h);
                    p.AddPolygon(new[] { new PointF(l + o, t), new PointF(l + w, t), new PointF(l + w - o, t + h), new PointF(l, t + h) }); break;
                case MsoAutoShapeType.msoShapeIsoscelesTriangle:
                    p.AddPolygon(new[] { new PointF(l + w / 2, t), new PointF(l + w, t + h), new PointF(l, t + h) }); break;
                case MsoAutoShapeType.msoShapeDiamond:
                    p.AddPolygon(new[] { new PointF(l + w / 2, t), new PointF(l + w, t + h / 2), new PointF(l + w / 2, t + h), new PointF(l, t + h / 2) }); break;
                // Any other autoshape kind, such as a star or an arrow, is outlined here as its
                // frame rectangle, unlike PowerPoint, which uses the kind's own geometry; drawing,
                // bounds and merging all take this outline.
                default: p.AddRectangle(new RectangleF(l, t, w, h)); break;
            }
            return p;
        }
        internal static Matrix Turn(Shape s)
        {
            var m = new Matrix();
            m.RotateAt(s.Rotation, new PointF(s.Left + s.Width / 2, s.Top + s.Height / 2));
            return m;
        }
        /// <summary>The union of the shapes' rotated bounds, in slide points.</summary>
        internal static RectangleF Bounds(IEnumerable<Shape> shapes)
        {
            var boxes = shapes.SelectMany(Leaves).Select(s =>
            {
                var pts = new[] { new PointF(s.Left, s.Top), new PointF(s.Left + s.Width, s.Top), new PointF(s.Left, s.Top + s.Height), new PointF(s.Left + s.Width, s.Top + s.Height) };
                Turn(s).TransformPoints(pts);
                float grow = s.Line.Visible != MsoTriState.msoFalse ? s.Line.Weight / 2 : 0;
                var ex = Extrusion(s);
                if (ex.IsEmpty && s.ThreeD.Visible != MsoTriState.msoFalse) grow += s.ThreeD.Depth;
                return RectangleF.FromLTRB(pts.Min(p => p.X) - grow, pts.Min(p => p.Y) - grow, pts.Max(p => p.X) + grow + ex.Width, pts.Max(p => p.Y) + grow + ex.Height);
            }).ToList();
            return RectangleF.FromLTRB(boxes.Min(b => b.Left), boxes.Min(b => b.Top), boxes.Max(b => b.Right), boxes.Max(b => b.Bottom));
        }
        /// <summary>Where an oblique camera draws the 3-D depth: towards its corner, at half its length (45°).</summary>
        internal static SizeF Extrusion(Shape s)
        {
            if (s.ThreeD.Visible == MsoTriState.msoFalse || s.ThreeD.PresetCamera != MsoPresetCamera.msoCameraObliqueBottomRight) return SizeF.Empty;
            float d = s.ThreeD.Depth / 2 * (float)Math.Sqrt(0.5);
            return new SizeF(d, d);
        }
        internal static IEnumerable<Shape> Leaves(Shape s) { return s.Type == MsoShapeType.msoGroup ? s.Items.SelectMany(Leaves) : new[] { s }; }

        /// <summary>A picture of the shapes: the box (slide points) at scale pixels a point.</summary>
        internal static Bitmap Draw(IEnumerable<Shape> shapes, RectangleF box, float scale, Color background)
        {
            var bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(box.Width * scale)), Math.Max(1, (int)Math.Ceiling(box.Height * scale)), PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(background);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.ScaleTransform(scale, scale);
                g.TranslateTransform(-box.Left, -box.Top);
                foreach (var s in shapes) DrawShape(g, s);
            }
            return bmp;
        }
        internal static void DrawShape(Graphics g, Shape s)
        {
            if (s.Visible == MsoTriState.msoFalse) return;
            if (s.Type == MsoShapeType.msoGroup) { foreach (var c in s.Items) DrawShape(g, c); return; }
            // Shadow, glow, soft edge and reflection formats are kept on the shape but never drawn
            // here, unlike PowerPoint, which renders these effects in exports and pasted pictures.
            var state = g.Save();
            var ex = Extrusion(s);
            if (!ex.IsEmpty) // the depth: the outline drawn along it, in shade
            {
                var shade = ToColor(s.Fill.ForeColor.RGB, s.Fill.Transparency);
                using (var side = Outline(s))
                using (var br = new SolidBrush(Color.FromArgb(shade.A, shade.R / 2, shade.G / 2, shade.B / 2)))
                {
                    side.Transform(Turn(s));
                    int n = (int)Math.Ceiling(Math.Max(ex.Width, ex.Height));
                    for (int i = n; i > 0; i--)
                    {
                        g.TranslateTransform(ex.Width * i / n, ex.Height * i / n);
                        g.FillPath(br, side);
                        g.TranslateTransform(-ex.Width * i / n, -ex.Height * i / n);
                    }
                }
            }
            g.MultiplyTransform(Turn(s));
            using (var path = Outline(s))
            {
                var f = s.Fill;
                if (s.Type == MsoShapeType.msoPicture || (f.Type == MsoFillType.msoFillPicture && f.Visible != MsoTriState.msoFalse))
                {
                    if (s.Type == MsoShapeType.msoPicture && f.Visible != MsoTriState.msoFalse && f.Type == MsoFillType.msoFillSolid)
                        using (var br = new SolidBrush(ToColor(f.ForeColor.RGB, f.Transparency))) g.FillPath(br, path);
                    if (s.Picture != null)
                    {
                        var clip = g.Clip; g.SetClip(path, CombineMode.Intersect);
                        var ia = new ImageAttributes();
                        // A brightness above 0.5 leaves the picture unchanged in this stub, unlike
                        // PowerPoint, which lightens it; contrast is not applied at all.
                        float dim = Math.Min(1, s.Brightness * 2); // a brightness under 0.5 darkens
                        ia.SetColorMatrix(new ColorMatrix { Matrix00 = dim, Matrix11 = dim, Matrix22 = dim, Matrix33 = 1 - f.Transparency * (s.Type == MsoShapeType.msoPicture ? 0 : 1) });
                        var box = s.FillBox;
                        var rect = new RectangleF(s.Left + s.Width / 2 + (s.PicX - s.PicW / 2) * box.Width, s.Top + s.Height / 2 + (s.PicY - s.PicH / 2) * box.Height, s.PicW * box.Width, s.PicH * box.Height);
                        var pic = g.Save();
                        if (s.FillUpright) { var upright = Turn(s); upright.Invert(); g.MultiplyTransform(upright); } // it does not turn with the shape
                        // (libgdiplus misplaces DrawImage to points under a moved transform: place it by the transform)
                        g.TranslateTransform(rect.X, rect.Y);
                        g.ScaleTransform(rect.Width / s.Picture.Width, rect.Height / s.Picture.Height);
                        g.DrawImage(s.Picture, new Rectangle(0, 0, s.Picture.Width, s.Picture.Height), 0, 0, s.Picture.Width, s.Picture.Height, GraphicsUnit.Pixel, ia);
                        g.Restore(pic);
                        g.Clip = clip;
                    }
                }
                else if (f.Visible != MsoTriState.msoFalse && s.Type != MsoShapeType.msoLine)
                {
                    // Only a linear gradient at GradientAngle is drawn here, whatever the gradient
                    // style, unlike PowerPoint, which also draws radial, rectangular and path
                    // gradients.
                    if (f.Type == MsoFillType.msoFillGradient && f.GradientStops.Count >= 2)
                    {
                        var b = path.GetBounds();
                        using (var br = new LinearGradientBrush(new RectangleF(b.X - 0.5f, b.Y, b.Width + 1, Math.Max(b.Height, 1)), Color.Black, Color.White, f.GradientAngle))
                        {
                            var stops = f.GradientStops.List.OrderBy(x => x.Position).ToList();
                            var blend = new ColorBlend(stops.Count + 2);
                            var cols = new List<Color> { ToColor(stops[0].Color.RGB, stops[0].Transparency) };
                            var pos = new List<float> { 0 };
                            foreach (var st in stops) { cols.Add(ToColor(st.Color.RGB, st.Transparency)); pos.Add(Math.Max(0, Math.Min(1, st.Position))); }
                            cols.Add(cols.Last()); pos.Add(1);
                            blend.Colors = cols.ToArray(); blend.Positions = pos.ToArray();
                            br.InterpolationColors = blend;
                            g.FillPath(br, path);
                        }
                    }
                    else using (var br = new SolidBrush(ToColor(f.ForeColor.RGB, f.Transparency))) g.FillPath(br, path);
                }
                if (s.TableValue != null) DrawTable(g, s);
                if (s.Line.Visible != MsoTriState.msoFalse && s.Line.Weight > 0)
                    using (var pen = new Pen(ToColor(s.Line.ForeColor.RGB, s.Line.Transparency), s.Line.Weight))
                    {
                        // Every dash style other than msoLineDash is drawn solid here, unlike
                        // PowerPoint, which draws each style's own pattern.
                        if (s.Line.DashStyle == MsoLineDashStyle.msoLineDash) pen.DashStyle = DashStyle.Dash;
                        g.DrawPath(pen, path);
                    }
                // Autoshape text is centred both ways and other text starts at the top left,
                // regardless of the paragraph alignment and vertical anchor, which PowerPoint
                // honours.
                if (s.HasTextFrameValue && s.Text.Text.Length > 0)
                    DrawText(g, s.Text, new RectangleF(s.Left + s.Margins[0], s.Top + s.Margins[2], s.Width - s.Margins[0] - s.Margins[1], s.Height - s.Margins[2] - s.Margins[3]), s.Type == MsoShapeType.msoAutoShape);
            }
            g.Restore(state);
        }
        private static void DrawText(Graphics g, TextStore t, RectangleF r, bool centre)
        {
            var c = t.At(0);
            // The whole text takes the first character's size, bold, italic and colour, in a
            // generic sans-serif family, unlike PowerPoint, which draws each run in its own font
            // and format.
            using (var font = new System.Drawing.Font(FontFamily.GenericSansSerif, Math.Max(1, c.Size), (c.Bold ? FontStyle.Bold : 0) | (c.Italic ? FontStyle.Italic : 0), GraphicsUnit.Pixel))
            using (var br = new SolidBrush(ToColor(c.Color, c.Transparency)))
            using (var sf = new StringFormat { Alignment = centre ? StringAlignment.Center : StringAlignment.Near, LineAlignment = centre ? StringAlignment.Center : StringAlignment.Near })
                g.DrawString(t.Text.Replace('\r', '\n'), font, br, r, sf);
        }
        private static void DrawTable(Graphics g, Shape s)
        {
            var t = s.TableValue; float y = s.Top;
            for (int r = 1; r <= t.Rows.Count; r++)
            {
                float x = s.Left, h = s.Height / t.Rows.Count;
                for (int c = 1; c <= t.Columns.Count; c++)
                {
                    // Every cell here is an equal share of the frame with a thin black border,
                    // unlike PowerPoint, which uses each row's height, each column's width and the
                    // table's own borders and fills.
                    float w = s.Width / t.Columns.Count;
                    g.DrawRectangle(Pens.Black, x, y, w, h);
                    DrawText(g, t.Cell(r, c).Shape.Text, new RectangleF(x + 3, y + 3, w - 6, h - 6), false);
                    x += w;
                }
                y += h;
            }
        }
        private static ImageFormat Format(string filter)
        {
            switch (filter.ToLowerInvariant().TrimStart('.'))
            {
                case "jpg": case "jpeg": return ImageFormat.Jpeg;
                case "bmp": return ImageFormat.Bmp;
                case "gif": return ImageFormat.Gif;
                // Any other filter, such as "tif", writes PNG data here, unlike PowerPoint, which
                // writes a TIFF for that filter.
                default: return ImageFormat.Png;
            }
        }
        internal static void ExportShape(Shape s, string path, PpShapeFormat filter, int w, int h)
        {
            var box = Bounds(new[] { s });
            float scale = w > 0 ? w / box.Width : 96f / 72f;
            using (var bmp = Draw(new[] { s }, box, scale, filter == PpShapeFormat.ppShapeFormatPNG || filter == PpShapeFormat.ppShapeFormatGIF ? Color.Transparent : Color.White))
                bmp.Save(path, filter == PpShapeFormat.ppShapeFormatJPG ? ImageFormat.Jpeg : filter == PpShapeFormat.ppShapeFormatBMP ? ImageFormat.Bmp : filter == PpShapeFormat.ppShapeFormatGIF ? ImageFormat.Gif : ImageFormat.Png);
        }
        internal static void ExportSlide(Slide slide, string path, string filter, int w, int h)
        {
            var ps = slide.Presentation.PageSetup;
            if (w <= 0) w = (int)(ps.SlideWidth * 96 / 72);
            if (h <= 0) h = (int)(w * ps.SlideHeight / ps.SlideWidth);
            using (var bmp = new Bitmap(w, h))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(ToColor(slide.Background.Fill.ForeColor.RGB));
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.ScaleTransform(w / ps.SlideWidth, h / ps.SlideHeight);
                    foreach (Shape s in slide.Shapes.List) DrawShape(g, s);
                }
                bmp.Save(path, Format(filter));
            }
        }
    }

    /// <summary>Merge shapes (CommandBars.ExecuteMso "Shapes…"): regions of the selected shapes' outlines.</summary>
    internal static class Merge
    {
        private const float Fine = 4; // region cells a point, fewer where a shape is large (GDI+ builds a region of at most 2M cells)

        internal static void Execute(Application app, string cmd)
        {
            var w = app.ActiveWindow;
            if (!cmd.StartsWith("Shapes")) throw new System.Runtime.InteropServices.COMException("ExecuteMso: " + cmd + " is not known.");
            var shapes = w.Selection.ShapeRange.List;
            if (shapes.Count < 2) throw new System.Runtime.InteropServices.COMException("ExecuteMso: " + cmd + " needs two shapes.");
            var paths = shapes.Select(PathOf).ToList();
            float fine = Math.Min(Fine, (float)Math.Sqrt(2000000 / paths.Max(x => { var b = x.GetBounds(); return (b.Width + 1) * (b.Height + 1); })));
            var regions = paths.Select(x => { x.Transform(new Matrix(fine, 0, 0, fine, 0, 0)); return new Region(x); }).ToList();
            var pieces = new List<Region>();
            var r = regions[0].Clone();
            switch (cmd)
            {
                case "ShapesUnion": foreach (var x in regions.Skip(1)) r.Union(x); pieces.Add(r); break;
                case "ShapesCombine": foreach (var x in regions.Skip(1)) r.Xor(x); pieces.Add(r); break;
                case "ShapesIntersect": foreach (var x in regions.Skip(1)) r.Intersect(x); pieces.Add(r); break;
                case "ShapesSubtract": foreach (var x in regions.Skip(1)) r.Exclude(x); pieces.Add(r); break;
                case "ShapesFragment":
                    for (int mask = 1; mask < 1 << regions.Count; mask++)
                    {
                        Region p = null; // from a region in the piece: an infinite region cannot be scanned
                        for (int i = 0; i < regions.Count; i++) if ((mask & 1 << i) != 0) { if (p == null) p = regions[i].Clone(); else p.Intersect(regions[i]); }
                        for (int i = 0; i < regions.Count; i++) if ((mask & 1 << i) == 0) p.Exclude(regions[i]);
                        pieces.Add(p);
                    }
                    break;
                default: throw new System.Runtime.InteropServices.COMException("ExecuteMso: " + cmd + " is not known.");
            }
            var slide = shapes[0].Slide;
            var made = new List<Shape>();
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            using (var m = new Matrix())
                foreach (var p in pieces)
                {
                    var scans = p.GetRegionScans(m);
                    if (scans.Length == 0) continue;
                    var b = p.GetBounds(g);
                    var path = new GraphicsPath();
                    // The merged outline is a staircase of scan rectangles at fine cells a point,
                    // unlike PowerPoint, which builds an exact vector outline from the curves.
                    foreach (var sc in scans) path.AddRectangle(new RectangleF((sc.X - b.X) / b.Width, (sc.Y - b.Y) / b.Height, sc.Width / b.Width, sc.Height / b.Height));
                    var first = shapes[0];
                    var s = first.CloneTo(slide, null);
                    s.Type = MsoShapeType.msoFreeform; s.AutoShapeType = MsoAutoShapeType.msoShapeNotPrimitive; s.Rotation = 0;
                    s.Items = new List<Shape>(); s.TableValue = null; s.Text = new TextStore(); s.HasTextFrameValue = true;
                    s.Name = "Freeform " + s.Id; s.FreePath = path;
                    s.LockAspectRatio = MsoTriState.msoFalse;
                    s.SetFrame(b.X / fine, b.Y / fine, b.Width / fine, b.Height / fine);
                    if (first.Picture != null) { s.Fill.Type = MsoFillType.msoFillPicture; s.Fill.Visible = MsoTriState.msoTrue; }
                    made.Add(slide.Shapes.Append(s));
                }
            if (made.Count == 0) return;
            foreach (var s in shapes) s.Delete();
            new ShapeRange(made).Select();
        }
        private static GraphicsPath PathOf(Shape s)
        {
            var path = new GraphicsPath();
            foreach (var leaf in Render.Leaves(s))
            {
                var p = Render.Outline(leaf);
                if (leaf.Type == MsoShapeType.msoLine) p.Widen(new Pen(Color.Black, Math.Max(1, leaf.Line.Weight)));
                p.Transform(Render.Turn(leaf));
                path.AddPath(p, false);
            }
            return path;
        }
    }
}
