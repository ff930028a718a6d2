// Stand-in for PowerPoint's text objects: TextFrame/TextRange/Font (PowerPoint) and TextFrame2/TextRange2/Font2 (Core)
// are two views of one text per shape, with a format per character.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    internal class CharFormat
    {
        /// <summary>
        /// The default font name and size are fixed values in this stub, whereas PowerPoint takes
        /// them from the theme and the kind of shape.
        /// </summary>
        public string Name = "等线", NameFarEast = "等线";
        public float Size = 18;
        public bool Bold, Italic;
        public int Color;
        public float Transparency;
        public MsoFillType FillType = MsoFillType.msoFillSolid;
        public GradientStops Stops = new GradientStops();
        public float Angle;
        public CharFormat Clone() { var c = (CharFormat)MemberwiseClone(); c.Stops = new GradientStops { List = Stops.List.Select(g => g.Clone()).ToList() }; return c; }
    }

    /// <summary>One shape's text: the characters (paragraphs end with "\r") and a format per character.</summary>
    internal class TextStore
    {
        public string Text = "";
        public List<CharFormat> Formats = new List<CharFormat>();
        public CharFormat Default = new CharFormat();
        public ShadowFormat Shadow = new ShadowFormat();
        public GlowFormat Glow = new GlowFormat();
        public ReflectionFormat Reflection = new ReflectionFormat();
        public MsoSoftEdgeType SoftEdge;
        public ParagraphFormat2 Paragraph = new ParagraphFormat2();
        public CharFormat At(int i) { return i < Formats.Count ? Formats[i] : (Formats.Count > 0 ? Formats[Formats.Count - 1] : Default); }
        public void Replace(int start, int length, string s)
        {
            var fmt = At(start > 0 && start >= Text.Length ? start - 1 : start).Clone();
            Text = Text.Remove(start, length).Insert(start, s);
            Formats.RemoveRange(start, Math.Min(length, Formats.Count - start));
            Formats.InsertRange(start, s.Select(c => fmt.Clone()));
        }
        public TextStore Clone()
        {
            var t = (TextStore)MemberwiseClone();
            t.Formats = Formats.Select(f => f.Clone()).ToList(); t.Default = Default.Clone();
            t.Shadow = Shadow.Clone(); t.Glow = Glow.Clone(); t.Reflection = Reflection.Clone();
            t.Paragraph = (ParagraphFormat2)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Paragraph, null);
            return t;
        }
        /// <summary>(start, length) of the piece that Characters(start, length) names: -1,-1 all; i,-1 one character.</summary>
        public static void Span(int textLength, int offset, int spanLength, int start, int length, out int s, out int l)
        {
            if (start == -1 && length == -1) { s = offset; l = spanLength; return; }
            if (start < 1) start = 1;
            if (length == -1) length = 1;
            s = offset + Math.Min(start - 1, spanLength);
            l = Math.Max(0, Math.Min(length, offset + spanLength - s));
        }
        /// <summary>The lines (paragraphs) of a span, each as (start, length) without its "\r".</summary>
        public List<int[]> Lines(int offset, int length)
        {
            var r = new List<int[]>();
            int s = offset;
            for (int i = offset; i <= offset + length; i++)
                if (i == offset + length || Text[i] == '\r') { if (i > s || i < offset + length) r.Add(new[] { s, i - s }); s = i + 1; }
            return r;
        }
    }

    public class Font2
    {
        internal readonly TextStore Store; internal readonly int Start, Length;
        internal Font2(TextStore store, int start, int length) { Store = store; Start = start; Length = length; }
        private CharFormat First => Store.At(Start);
        private void Set(Action<CharFormat> a) { if (Length == 0) a(Store.Default); for (int i = Start; i < Start + Length; i++) a(Store.At(i)); }
        public string Name { get => First.Name; set => Set(f => f.Name = value); }
        public string NameFarEast { get => First.NameFarEast; set => Set(f => f.NameFarEast = value); }
        public float Size { get => First.Size; set => Set(f => f.Size = value); }
        public MsoTriState Bold { get => First.Bold ? MsoTriState.msoTrue : MsoTriState.msoFalse; set => Set(f => f.Bold = value != MsoTriState.msoFalse); }
        public MsoTriState Italic { get => First.Italic ? MsoTriState.msoTrue : MsoTriState.msoFalse; set => Set(f => f.Italic = value != MsoTriState.msoFalse); }
        public FillFormat Fill => new CharFill(this);
        /// <summary>
        /// Shadow, glow, reflection and soft edge are held once per shape in this stub, so setting
        /// them on any range changes the whole text, unlike PowerPoint, where they apply to the
        /// range's characters.
        /// </summary>
        public ShadowFormat Shadow => Store.Shadow;
        public GlowFormat Glow => Store.Glow;
        public ReflectionFormat Reflection => Store.Reflection;
        public MsoSoftEdgeType SoftEdgeFormat { get => Store.SoftEdge; set => Store.SoftEdge = value; }

        private class CharFill : FillFormat
        {
            private readonly Font2 font;
            public CharFill(Font2 font)
            {
                this.font = font;
                ForeColor = new ColorFormat { Getter = () => font.First.Color, Setter = v => font.Set(f => f.Color = v) };
            }
            public override float Transparency { get => font.First.Transparency; set => font.Set(f => f.Transparency = value); }
            public override MsoFillType Type { get => font.First.FillType; set => font.Set(f => f.FillType = value); }
            public override GradientStops GradientStops { get => font.First.Stops; internal set => font.Set(f => f.Stops = value); }
            public override float GradientAngle { get => font.First.Angle; set => font.Set(f => f.Angle = value); }
        }
    }

    /// <summary>A piece of a shape's text (Office 2007+ view).</summary>
    public class TextRange2 : System.Collections.IEnumerable
    {
        internal readonly TextStore Store; internal readonly int Start, Len; private readonly int count;
        internal TextRange2(TextStore store, int start, int length, int count = 1) { Store = store; Start = start; Len = length; this.count = count; }
        public string Text
        {
            get => Store.Text.Substring(Start, Len);
            set => Store.Replace(Start, Len, value.Replace("\r\n", "\r").Replace('\n', '\r'));
        }
        public int Count => count;
        public Font2 Font => new Font2(Store, Start, Len);
        /// <summary>
        /// One paragraph format is shared by the whole text in this stub, whereas PowerPoint keeps
        /// a format for each paragraph.
        /// </summary>
        public ParagraphFormat2 ParagraphFormat => Store.Paragraph;
        public TextRange2 this[int Start, int Length = -1] => get_Characters(Start, Length);
        public TextRange2 get_Characters(int Start = -1, int Length = -1)
        {
            TextStore.Span(Store.Text.Length, this.Start, this.Len, Start, Length, out var s, out var l);
            return new TextRange2(Store, s, l, l);
        }
        public Indexed Characters => new Indexed(get_Characters);
        /// <summary>
        /// Lines are paragraphs in this stub, so a paragraph that wraps still counts as one line,
        /// whereas PowerPoint's Lines follow the text as it is laid out.
        /// </summary>
        public TextRange2 get_Lines(int Start = -1, int Length = -1)
        {
            var lines = Store.Lines(this.Start, this.Len);
            if (Start == -1 && Length == -1) return new TextRange2(Store, this.Start, this.Len, lines.Count);
            if (Length == -1) Length = 1;
            var pick = lines.Skip(Start - 1).Take(Length).ToList();
            if (pick.Count == 0) return new TextRange2(Store, this.Start + this.Len, 0, 0);
            return new TextRange2(Store, pick[0][0], pick.Last()[0] + pick.Last()[1] - pick[0][0], pick.Count);
        }
        public Indexed Lines => new Indexed(get_Lines);
        public void Delete() { Store.Replace(Start, Len, ""); }
        public System.Collections.IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Len; i++) yield return new TextRange2(Store, Start + i, 1);
        }

        /// <summary>An indexed property (Characters[s, l], Lines[s, l]) as the interop exposes it.</summary>
        public class Indexed
        {
            private readonly Func<int, int, TextRange2> get;
            internal Indexed(Func<int, int, TextRange2> get) { this.get = get; }
            public TextRange2 this[int Start = -1, int Length = -1] => get(Start, Length);
        }
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>The Office 2007+ text frame of a shape.</summary>
    public class TextFrame2
    {
        private readonly Shape shape;
        internal TextFrame2(Shape shape) { this.shape = shape; }
        public TextRange2 TextRange => new TextRange2(shape.Text, 0, shape.Text.Text.Length);
        public MsoTriState HasText => shape.Text.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public float MarginLeft { get => shape.Margins[0]; set => shape.Margins[0] = value; }
        public float MarginRight { get => shape.Margins[1]; set => shape.Margins[1] = value; }
        public float MarginTop { get => shape.Margins[2]; set => shape.Margins[2] = value; }
        public float MarginBottom { get => shape.Margins[3]; set => shape.Margins[3] = value; }
        public MsoAutoSize AutoSize { get => shape.AutoSizeValue; set { shape.AutoSizeValue = value; shape.FitText(); } }
        public MsoVerticalAnchor VerticalAnchor { get; set; } = MsoVerticalAnchor.msoAnchorTop;
        public ThreeDFormat ThreeD => shape.TextThreeD;
        public void DeleteText() { shape.Text.Replace(0, shape.Text.Text.Length, ""); }
    }

    public enum PpAutoSize { ppAutoSizeShapeToFitText = 1 }

    /// <summary>The older text frame of a shape.</summary>
    public class TextFrame
    {
        private readonly Shape shape;
        internal TextFrame(Shape shape) { this.shape = shape; }
        public TextRange TextRange => new TextRange(shape.Text, 0, shape.Text.Text.Length);
        public MsoTriState HasText => shape.Text.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public PpAutoSize AutoSize { get => (PpAutoSize)shape.AutoSizeValue; set { shape.AutoSizeValue = (MsoAutoSize)value; shape.FitText(); } }
        public MsoTriState WordWrap { get => shape.WordWrapValue; set { shape.WordWrapValue = value; shape.FitText(); } }
    }

    public class Font
    {
        private readonly Font2 f;
        internal Font(TextStore store, int start, int length) { f = new Font2(store, start, length); }
        public ColorFormat Color => f.Fill.ForeColor;
        public float Size { get => f.Size; set => f.Size = value; }
    }
    public class ParagraphFormat
    {
        private readonly ParagraphFormat2 p;
        internal ParagraphFormat(ParagraphFormat2 p) { this.p = p; }
        public MsoTriState LineRuleWithin { get => p.LineRuleWithin; set => p.LineRuleWithin = value; }
    }

    /// <summary>A piece of text (older view). From a selection of several shapes it spans them all, one item each.</summary>
    public class TextRange
    {
        private readonly TextStore store; private readonly int start, length;
        private readonly List<TextRange> parts;
        internal TextRange(TextStore store, int start, int length) { this.store = store; this.start = start; this.length = length; }
        internal TextRange(List<TextRange> parts) : this(parts[0].store, parts[0].start, parts[0].length) { this.parts = parts; }
        public string Text
        {
            get => parts != null ? string.Join("\r", parts.Select(p => p.Text)) : store.Text.Substring(start, length);
            set => store.Replace(start, length, value.Replace("\r\n", "\r").Replace('\n', '\r'));
        }
        public int Count => parts?.Count ?? 1;
        public Font Font => new Font(store, start, length);
        public ParagraphFormat ParagraphFormat => new ParagraphFormat(store.Paragraph);
        public TextRange Characters(int Start = -1, int Length = -1)
        {
            TextStore.Span(store.Text.Length, start, length, Start, Length, out var s, out var l);
            return new TextRange(store, s, l);
        }
    }
}
