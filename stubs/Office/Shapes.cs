// Stand-in for PowerPoint's shapes: one object per shape for its whole life; groups move, size and turn their members;
// pictures keep their pixels and a crop; copy/paste goes through the application's clipboard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpPasteDataType { ppPasteDefault = 0, ppPasteBitmap = 1, ppPasteGIF = 4, ppPasteJPG = 5, ppPastePNG = 6 }
    public enum PpShapeFormat { ppShapeFormatGIF = 0, ppShapeFormatJPG = 1, ppShapeFormatPNG = 2, ppShapeFormatBMP = 3 }
    public enum PpExportMode { ppRelativeToSlide = 1 }
    public enum PpMediaType { ppMediaTypeOther = 1, ppMediaTypeMovie = 3 }
    public enum PpPlaceholderType { ppPlaceholderBody = 2 }

    public class Shapes : IEnumerable
    {
        private readonly Slide slide;
        internal readonly List<Shape> List = new List<Shape>();
        internal Shapes(Slide slide) { this.slide = slide; }
        public int Count => List.Count;
        /// <summary>
        /// An index outside 1 to Count throws ArgumentOutOfRangeException from the list in this
        /// stub, whereas PowerPoint raises a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ItemOf")] public Shape this[int index] => List[index - 1];
        /// <summary>As in PowerPoint, a name that no top-level shape has finds a shape inside a group.</summary>
        [System.Runtime.CompilerServices.IndexerName("ItemOf")] public Shape this[string name] => (List.FirstOrDefault(s => s.Name == name) ?? List.SelectMany(Render.Leaves).FirstOrDefault(s => s.Name == name))
            ?? throw new ArgumentException("The item with the specified name wasn't found.");
        public Shape Item(object index) { return index is string n ? this[n] : this[Convert.ToInt32(index)]; }
        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
        internal Shape Append(Shape s) { s.Slide = slide; s.ParentGroup = null; List.Add(s); return s; }
        private Shape New(MsoShapeType type, string name, float l, float t, float w, float h)
        {
            var s = new Shape(slide, type) { Left = l, Top = t, Width = w, Height = h };
            s.Name = name + " " + s.Id;
            return Append(s);
        }
        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            var s = New(MsoShapeType.msoAutoShape, Type == MsoAutoShapeType.msoShapeOval ? "Oval" : Type == MsoAutoShapeType.msoShapeRoundedRectangle ? "Rounded Rectangle" : "Rectangle", Left, Top, Width, Height);
            // The fill, line and text colours are fixed values in this stub, whereas PowerPoint
            // takes a new shape's colours from the presentation's theme.
            s.AutoShapeType = Type; s.Fill.ForeColor.RGB = 0xC4_72_44; s.Line.ForeColor.RGB = 0x7F_4F_2F;
            s.Text.Default.Color = 0xFFFFFF; s.HasTextFrameValue = true;
            return s;
        }
        /// <summary>
        /// Orientation is ignored in this stub, so vertical or upward text comes out horizontal,
        /// unlike PowerPoint, which sets the text frame's orientation from it.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            var s = New(MsoShapeType.msoTextBox, "TextBox", Left, Top, Width, Height);
            s.AutoShapeType = MsoAutoShapeType.msoShapeRectangle; s.Fill.Visible = MsoTriState.msoFalse; s.Line.Visible = MsoTriState.msoFalse;
            s.HasTextFrameValue = true; s.WordWrapValue = MsoTriState.msoTrue; s.AutoSizeValue = MsoAutoSize.msoAutoSizeShapeToFitText;
            return s;
        }
        /// <summary>
        /// This stub always creates a new placeholder, whereas PowerPoint's AddPlaceholder restores
        /// a placeholder that was deleted earlier from the slide.
        /// </summary>
        public Shape AddPlaceholder(PpPlaceholderType Type, float Left, float Top, float Width, float Height)
        {
            var s = New(MsoShapeType.msoPlaceholder, "Content Placeholder", Left, Top, Width, Height);
            s.AutoShapeType = MsoAutoShapeType.msoShapeRectangle; s.Fill.Visible = MsoTriState.msoFalse; s.Line.Visible = MsoTriState.msoFalse;
            s.HasTextFrameValue = true; s.PlaceholderFormat.Type = Type;
            return s;
        }
        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY)
        {
            var s = New(MsoShapeType.msoLine, "Straight Connector", Math.Min(BeginX, EndX), Math.Min(BeginY, EndY), Math.Abs(EndX - BeginX), Math.Abs(EndY - BeginY));
            s.LineFlip = (BeginX > EndX) != (BeginY > EndY); s.Fill.Visible = MsoTriState.msoFalse;
            return s;
        }
        /// <summary>A picture from a file; its size is the file's at 96 dpi unless given.</summary>
        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
        {
            return AddPictureBitmap(Shape.Load(FileName), Left, Top, Width, Height);
        }
        internal Shape AddPictureBitmap(Bitmap bmp, float Left, float Top, float Width = -1, float Height = -1)
        {
            float nw = bmp.Width * 72f / 96f, nh = bmp.Height * 72f / 96f;
            if (Width < 0 && Height < 0) { Width = nw; Height = nh; }
            else if (Width < 0) Width = Height * nw / nh;
            else if (Height < 0) Height = Width * nh / nw;
            var s = New(MsoShapeType.msoPicture, "Picture", Left, Top, Width, Height);
            s.Fill.Visible = MsoTriState.msoFalse; s.Line.Visible = MsoTriState.msoFalse; s.LockAspectRatio = MsoTriState.msoTrue;
            s.SetPicture(bmp, nw, nh);
            return s;
        }
        public Shape AddTable(int NumRows, int NumColumns, float Left = -1, float Top = -1, float Width = -1, float Height = -1)
        {
            if (Width < 0) Width = 100 * NumColumns;
            if (Height < 0) Height = 30 * NumRows;
            var s = New(MsoShapeType.msoTable, "Table", Math.Max(0, Left), Math.Max(0, Top), Width, Height);
            s.Fill.Visible = MsoTriState.msoFalse;
            s.TableValue = new Table(s, NumRows, NumColumns);
            return s;
        }
        public ShapeRange Range(object Index = null)
        {
            if (Index == null) return new ShapeRange(List);
            if (Index is string || Index is int) return new ShapeRange(new[] { Item(Index) });
            return new ShapeRange(((IEnumerable)Index).Cast<object>().Select(Item).ToList());
        }
        /// <summary>Appends copies of the clipboard's shapes, in order; a picture put on the system clipboard after them comes in centred.</summary>
        public ShapeRange Paste()
        {
            var app = slide.Application;
            var pic = app.ForeignPicture();
            if (pic != null)
            {
                var p = AddPictureBitmap(pic, 0, 0);
                p.Left = (slide.Presentation.PageSetup.SlideWidth - p.Width) / 2; p.Top = (slide.Presentation.PageSetup.SlideHeight - p.Height) / 2;
                return Selected(p);
            }
            if (app.Clipboard.Count == 0) throw new System.Runtime.InteropServices.COMException("Shapes.Paste : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");
            return Selected(app.Clipboard.Select(c => Append(c.CloneTo(slide, null))).ToArray());
        }
        private static ShapeRange Selected(params Shape[] shapes) { var r = new ShapeRange(shapes); r.Select(); return r; }
        /// <summary>As a picture format: one picture of the clipboard's shapes as rendered, sized to their rotated bounds.</summary>
        public ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault, MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse)
        {
            var app = slide.Application;
            if (DataType != PpPasteDataType.ppPastePNG && DataType != PpPasteDataType.ppPasteJPG && DataType != PpPasteDataType.ppPasteBitmap && DataType != PpPasteDataType.ppPasteGIF) return Paste();
            if (app.Clipboard.Count == 0) throw new System.Runtime.InteropServices.COMException("Shapes.PasteSpecial : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");
            var box = Render.Bounds(app.Clipboard);
            var bmp = Render.Draw(app.Clipboard, box, 96f / 72f, DataType == PpPasteDataType.ppPasteJPG || DataType == PpPasteDataType.ppPasteBitmap ? Color.White : Color.Transparent);
            var s = AddPictureBitmap(bmp, box.Left, box.Top, box.Width, box.Height);
            s.NaturalW = box.Width; s.NaturalH = box.Height; // its own size is the bounds it was drawn from
            return Selected(s);
        }
    }

    public class Adjustments
    {
        internal readonly List<float> Values = new List<float>();
        public int Count => Values.Count;
        public float this[int index]
        {
            get => Values[index - 1];
            set { while (Values.Count < index) Values.Add(0); Values[index - 1] = value; }
        }
        internal Adjustments Clone() { var a = new Adjustments(); a.Values.AddRange(Values); return a; }
        /// <summary>A kind's default adjustments, as PowerPoint gives them.</summary>
        internal static Adjustments For(MsoAutoShapeType kind)
        {
            var a = new Adjustments();
            switch (kind)
            {
                case MsoAutoShapeType.msoShapeRoundedRectangle: a.Values.Add(0.16667f); break;
                case MsoAutoShapeType.msoShapeParallelogram: case MsoAutoShapeType.msoShapeTrapezoid: case MsoAutoShapeType.msoShapeHexagon: a.Values.Add(0.25f); break;
                case MsoAutoShapeType.msoShapeOctagon: a.Values.Add(0.29289f); break;
                case MsoAutoShapeType.msoShapeIsoscelesTriangle: a.Values.Add(0.5f); break;
                case MsoAutoShapeType.msoShapePie: a.Values.Add(0); a.Values.Add(270); break;
            }
            return a;
        }
    }

    public class Crop
    {
        private readonly Shape s;
        internal Crop(Shape s) { this.s = s; }
        /// <summary>The frame's size: setting it crops (the picture stays where it is).</summary>
        public float ShapeWidth { get => s.Width; set => s.SetFrame(s.Left, s.Top, value, s.Height); }
        public float ShapeHeight { get => s.Height; set => s.SetFrame(s.Left, s.Top, s.Width, value); }
        public float PictureWidth { get => s.PicW * s.FillBox.Width; set => s.PicW = value / s.FillBox.Width; }
        public float PictureHeight { get => s.PicH * s.FillBox.Height; set => s.PicH = value / s.FillBox.Height; }
        /// <summary>Offset of the picture's centre from the shape's centre.</summary>
        public float PictureOffsetX { get => s.PicX * s.FillBox.Width; set => s.PicX = value / s.FillBox.Width; }
        public float PictureOffsetY { get => s.PicY * s.FillBox.Height; set => s.PicY = value / s.FillBox.Height; }
    }

    /// <summary>A picture's crop; CropLeft etc. are in points of the picture's original size.</summary>
    public class PictureFormat
    {
        private readonly Shape s;
        internal PictureFormat(Shape s) { this.s = s; }
        public Crop Crop => new Crop(s);
        public float Brightness { get => s.Brightness; set => s.Brightness = value; }
        private float Sx => s.PicW / s.NaturalW;
        private float Sy => s.PicH / s.NaturalH;
        private float PicLeft => s.Left + s.Width / 2 + s.PicX - s.PicW / 2;
        private float PicTop => s.Top + s.Height / 2 + s.PicY - s.PicH / 2;
        public float CropLeft { get => (s.Left - PicLeft) / Sx; set => s.SetFrame(PicLeft + value * Sx, s.Top, s.Left + s.Width - (PicLeft + value * Sx), s.Height); }
        public float CropTop { get => (s.Top - PicTop) / Sy; set => s.SetFrame(s.Left, PicTop + value * Sy, s.Width, s.Top + s.Height - (PicTop + value * Sy)); }
        public float CropRight { get => (PicLeft + s.PicW - s.Left - s.Width) / Sx; set => s.SetFrame(s.Left, s.Top, PicLeft + s.PicW - value * Sx - s.Left, s.Height); }
        public float CropBottom { get => (PicTop + s.PicH - s.Top - s.Height) / Sy; set => s.SetFrame(s.Left, s.Top, s.Width, PicTop + s.PicH - value * Sy - s.Top); }
    }

    public class Cell
    {
        internal Cell(Shape s) { Shape = s; }
        public Shape Shape { get; }
    }
    public class CellRange : IEnumerable
    {
        private readonly List<Cell> cells;
        internal CellRange(List<Cell> cells) { this.cells = cells; }
        public Cell this[int index] => cells[index - 1];
        public IEnumerator GetEnumerator() { return cells.GetEnumerator(); }
    }
    public class Row { internal List<Cell> List = new List<Cell>(); public CellRange Cells => new CellRange(List); public float Height { get; set; } }
    public class Column { public float Width { get; set; } }
    public class Rows : IEnumerable
    {
        internal List<Row> List = new List<Row>();
        public int Count => List.Count;
        public Row this[int index] => List[index - 1];
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
    public class Columns : IEnumerable
    {
        internal List<Column> List = new List<Column>();
        public int Count => List.Count;
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
    /// <summary>A table: rows × columns of cells, each cell a text shape.</summary>
    public class Table
    {
        internal Table(Shape owner, int rows, int cols)
        {
            for (int r = 0; r < rows; r++) Rows.List.Add(new Row { Height = owner.Height / rows });
            for (int c = 0; c < cols; c++) Columns.List.Add(new Column { Width = owner.Width / cols });
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                {
                    var cell = new Cell(new Shape(owner.Slide, MsoShapeType.msoTextBox) { HasTextFrameValue = true, Name = "Cell" });
                    Rows.List[r].List.Add(cell);
                }
        }
        public Rows Rows { get; } = new Rows();
        public Columns Columns { get; } = new Columns();
        public Cell Cell(int Row, int Column) { return Rows[Row].Cells[Column]; }
        internal Table CloneFor(Shape owner)
        {
            var t = new Table(owner, Rows.Count, Columns.Count);
            for (int r = 1; r <= Rows.Count; r++)
                for (int c = 1; c <= Columns.Count; c++) t.Cell(r, c).Shape.Text = Cell(r, c).Shape.Text.Clone();
            return t;
        }
    }

    public class Chart { public int Type { get; set; } }
    public class SmartArt
    {
        public object Layout { get; set; }
        public SmartArtQuickStyle QuickStyle { get; } = new SmartArtQuickStyle();
        public SmartArtColor Color { get; } = new SmartArtColor();
        public ShapeNodes AllNodes { get; } = new ShapeNodes();
    }
    public class SmartArtQuickStyle { public string Id { get; set; } }
    public class SmartArtColor { public string Id { get; set; } }
    public class PlaceholderFormat { public PpPlaceholderType Type { get; set; } = PpPlaceholderType.ppPlaceholderBody; }
    public class ShapeNodes { internal int count; public int Count => count; }

    /// <summary>The leaf shapes of a group.</summary>
    public class GroupShapes : IEnumerable
    {
        private readonly Shape g;
        internal GroupShapes(Shape g) { this.g = g; }
        internal List<Shape> Leaves => g.Items.SelectMany(s => s.Type == MsoShapeType.msoGroup ? s.GroupItems.Leaves : new List<Shape> { s }).ToList();
        public int Count => Leaves.Count;
        public Shape this[object index] => index is string n ? Leaves.First(s => s.Name == n) : Leaves[Convert.ToInt32(index) - 1];
        public ShapeRange Range(object Index) { return new ShapeRange(((IEnumerable)Index).Cast<object>().Select(i => this[i]).ToList()); }
        public IEnumerator GetEnumerator() { return Leaves.GetEnumerator(); }
    }
}
