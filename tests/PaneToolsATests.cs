using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;

namespace Tests
{
    /// <summary>Part 002's pane "便捷" (opened by toggleButton1): folding, docking, read-then-apply, line spacing, command box.</summary>
    public class PaneToolsATests
    {
        /// <summary>The lines, after opening the pane if it is not open yet.</summary>
        private static string[] Pane(params string[] lines)
        {
            bool open = PPT.On(() => PPT.Host.AddIns.SelectMany(a => a.CustomTaskPanes).Any(p => p.Visible));
            return (open ? new string[0] : new[] { "click 002:toggleButton1" }).Concat(lines).ToArray();
        }
        private static T Ctl<T>(string name) where T : Control { return PPT.On(() => (T)PPT.Host.Control(name)); }
        private static bool Shown(string panel) { return PPT.On(() => PPT.Host.Control(panel).Visible); }
        /// <summary>A setting of part 002 as saved on disk.</summary>
        private static object Saved(string name)
        {
            return PPT.On(() =>
            {
                var t = PPT.Host.AddIns[1].GetType().Assembly.GetType("OneKeyToolsPlus.Properties.Settings");
                var s = (System.Configuration.ApplicationSettingsBase)t.GetProperty("Default").GetValue(null);
                s.Reload();
                return s[name];
            });
        }
        private static float Adj(string shape) { return PPT.On(() => PPT.Host.Find(shape).Adjustments[1]); }
        private static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }
        /// <summary>A 40x20 px picture (30x15 pt): left half red, right half blue.</summary>
        private static void Picture()
        {
            PPT.On(() =>
            {
                using (var b = new Bitmap(40, 20))
                {
                    using (var g = Graphics.FromImage(b)) { g.Clear(Color.Red); g.FillRectangle(Brushes.Blue, 20, 0, 20, 20); }
                    b.Save(Path.Combine(PPT.Folder, "p.png"), ImageFormat.Png);
                }
                return 0;
            });
        }

        [Fact]
        public void FoldEachTitleAndAll()
        {
            PPT.Run(Pane("menu AllUnfold"));
            int top = Ctl<Label>("label1").Top;
            PPT.More("press label4");
            Assert.False(Shown("panel4"));
            Assert.Equal("title", Ctl<Label>("label4").Tag);
            Assert.True(Ctl<Label>("label1").Top < top);
            Assert.Equal(false, Saved("ppTitle4"));
            PPT.More("press label4");
            Assert.True(Shown("panel4"));
            Assert.Equal(top, Ctl<Label>("label1").Top);
            Assert.Equal(true, Saved("ppTitle4"));
            PPT.More("menu AllFold");
            Assert.All(Enumerable.Range(1, 7), i => Assert.False(Shown("panel" + i)));
            PPT.More("menu AllUnfold");
            Assert.All(Enumerable.Range(1, 7), i => Assert.True(Shown("panel" + i)));
        }

        [Fact]
        public void DockEachSideResizesAndSaves()
        {
            string o;
            try
            {
                o = PPT.Run(Pane("menu moveToTop", "windows"));
                int h = PPT.On(() => PPT.Host.Control("panel6").Height + PPT.Host.Control("label6").Height + 18);
                Assert.Matches("任务窗格 \"便捷\" Top \\d+x" + h + "\n", o);
                Assert.Equal(2, Saved("PPanelLocation"));
                Assert.Equal(0, Ctl<Panel>("panel1").Top);
                Assert.Matches("任务窗格 \"便捷\" Bottom \\d+x" + h + "\n", PPT.More("menu moveToBottom", "windows"));
                Assert.Equal(3, Saved("PPanelLocation"));
                Assert.Contains("任务窗格 \"便捷\" Right", PPT.More("menu moveToRight", "windows"));
                Assert.Equal(1, Saved("PPanelLocation"));
                Assert.True(Ctl<Panel>("panel1").Top > 0);
            }
            finally { o = PPT.More("set PlusPane Width 300", "menu moveToLeft", "windows"); }
            // A pane the user widened is fitted to its content again.
            int w = PPT.On(() => PPT.Host.Control("panel1").Right + PPT.Host.Control("buttonLight7").Width + 7);
            Assert.Matches("任务窗格 \"便捷\" Left " + w + "x", o);
            Assert.Equal(0, Saved("PPanelLocation"));
            Assert.Equal(w, Saved("ppWidth"));
        }

        [Fact]
        public void CornerRadiusReadThenApplied()
        {
            // R: 100x50 with 0.2, a 10-point radius; R2 takes 10/100, Q (a rectangle) becomes rounded with 10/80.
            PPT.Run(Pane("roundrect R 10 10 100 50", "adjust R 1 0.2", "roundrect R2 200 10 200 100", "rect Q 10 200 80 80",
                "select R", "hold ctrl", "press buttonLight1", "select R2 Q", "press buttonLight1"));
            Assert.Equal(0.1f, Adj("R2"), 4);
            Assert.Equal(0.125f, Adj("Q"), 4);
            Assert.Equal(MsoAutoShapeType.msoShapeRoundedRectangle, PPT.Shape("Q").AutoShapeType);
            // On slides: the rounded rectangles only, inside groups too; other kinds stay as they are.
            PPT.More("slide", "roundrect S 0 0 40 40", "roundrect U 100 0 20 50", "rect V 200 0 50 50", "roundrect W 300 0 50 50", "group G V W",
                "selectslides 2", "press buttonLight1");
            Assert.Equal(0.25f, Adj("S"), 4);
            Assert.Equal(0.5f, Adj("U"), 4);
            Assert.Equal(0.2f, Adj("G/W"), 4);
            Assert.Equal(MsoAutoShapeType.msoShapeRectangle, PPT.Shape("G/V").AutoShapeType);
        }

        [Fact]
        public void FormatReadThenApplied()
        {
            var o = PPT.Run(Pane("rect A 10 10 100 50", "fill A 255 0 0", "outline A 0 255 0 3", "oval B 200 10 50 50",
                "select A", "hold ctrl", "press buttonLight2", "select B", "press buttonLight2",
                "slide", "rect C 0 0 50 50", "textbox T 100 0 50 20 字", "selectslides 2", "press buttonLight2", "print"));
            Assert.Contains("B [AutoShape Oval] 200,10 50x50 填充 #FF0000 线条 #00FF00 3", o);
            Assert.Contains("C [AutoShape Rectangle] 0,0 50x50 填充 #FF0000 线条 #00FF00 3", o);
            Assert.Contains("T [TextBox] 100,0 50x20 填充 #FF0000 线条 #00FF00 3", o);
        }

        [Fact]
        public void SizeReadThenApplied()
        {
            // B (40x40) is the source: Shift gives widths, Alt heights, each about its centre.
            var o = PPT.Run(Pane("rect A 10 10 100 50", "rect B 200 100 40 40", "rect C 300 300 60 20",
                "select B", "hold ctrl", "press buttonLight3", "select A C", "hold shift", "press buttonLight3", "print",
                "hold alt", "press buttonLight3", "print"));
            Assert.Contains("A [AutoShape Rectangle] 40,10 40x50", o);
            Assert.Contains("C [AutoShape Rectangle] 310,300 40x20", o);
            Assert.Contains("A [AutoShape Rectangle] 40,15 40x40", o);
            Assert.Contains("C [AutoShape Rectangle] 310,290 40x40", o);
            // Two sources give the first and second targets their sizes; a third target is one too many.
            o = PPT.More("rect D 0 400 30 60", "select B D", "hold ctrl", "press buttonLight3", "rect E 500 400 10 10", "rect F 600 400 10 10",
                "select E F", "press buttonLight3", "select A E F", "press buttonLight3", "print");
            Assert.Contains("E [AutoShape Rectangle] 485,385 40x40", o);
            Assert.Contains("F [AutoShape Rectangle] 590,375 30x60", o);
            Assert.Equal(1, Count(o, "消息: 所选对象数量不能超过初始对象的数量"));
        }

        [Fact]
        public void SizeOnPicturesCoversAndOnSlides()
        {
            // The 30x15 picture covers the 100x100 source: scaled to 200x100, cropped 50 a side (7.5 of its own 30 points).
            Picture();
            var o = PPT.Run(Pane("rect A 10 10 100 100", "picture P 200 100 -1 -1 p.png", "select A", "hold ctrl", "press buttonLight3",
                "select P", "press buttonLight3", "slide", "rect U 0 0 10 10", "oval V 100 100 20 30", "selectslides 2", "press buttonLight3", "print"));
            Assert.Contains("P [Picture] 165,57.5 100x100 图片", o);
            var crop = PPT.On(() => { var f = PPT.Host.Presentation.Slides[1].Shapes["P"].PictureFormat; return new[] { f.CropLeft, f.CropRight, f.CropTop, f.CropBottom }; });
            Assert.Equal(new[] { 7.5f, 7.5f, 0f, 0f }, crop.Select(c => (float)Math.Round(c, 1)));
            Assert.Contains("U [AutoShape Rectangle] -45,-45 100x100", o);
            Assert.Contains("V [AutoShape Oval] 60,65 100x100", o);
        }

        [Fact]
        public void CopyPastedInPlaceOnSlides()
        {
            var o = PPT.Run(Pane("rect A 10 10 100 50", "oval B 200 100 40 40", "select A B", "hold ctrl", "press buttonLight4",
                "rotate A 30", "slide", "slide", "goto 2", "press buttonLight4", "selectslides 3", "press buttonLight4", "print"));
            Assert.Contains("幻灯片 2: 2 个形状\n  A [AutoShape Rectangle] 10,10 100x50 旋转 30", o);
            Assert.Contains("幻灯片 3 (当前): 2 个形状\n  A [AutoShape Rectangle] 10,10 100x50 旋转 30", o);
            Assert.Equal(3, Count(o, "B [AutoShape Oval] 200,100 40x40"));
        }

        /// <summary>Line spacing of T1, T2 and the table's cells (1,1) and (1,2); 0 points shows as -0.</summary>
        private static float[] Spacing()
        {
            return PPT.On(() =>
            {
                var t = PPT.Host.Find("Tb").Table;
                return new[] { PPT.Host.Find("T1"), PPT.Host.Find("T2"), t.Cell(1, 1).Shape, t.Cell(1, 2).Shape }
                    .Select(s => s.TextFrame2.TextRange.ParagraphFormat)
                    .Select(f => f.LineRuleWithin == MsoTriState.msoTrue ? f.SpaceWithin : -f.SpaceWithin).ToArray();
            });
        }

        [Fact]
        public void LineSpacingSavedSetAndSingle()
        {
            var old = Saved("ppSpacing").ToString();
            try
            {
                // Ctrl sets every text on the selected slide, table cells too; the typed value is saved on Enter.
                PPT.Run(Pane("textbox T1 0 0 100 30 一行", "textbox T2 0 50 100 60 两\\n行", "table Tb 1 2 200 0 200 50", "cell Tb 1 1 a", "cell Tb 1 2 b\\nc",
                    "type textBoxPlus1 1.5", "enter textBoxPlus1", "selectslides 1", "hold ctrl", "press buttonLight5"));
                Assert.Equal(1.5f, Saved("ppSpacing"));
                Assert.Equal(new[] { 1.5f, 1.5f, 1.5f, 1.5f }, Spacing());
                // 1x without a key: single-line text only, in shapes and in table cells alike.
                PPT.More("press buttonLight6");
                Assert.Equal(new[] { 1f, 1.5f, 1f, 1.5f }, Spacing());
                // Without Ctrl the set value goes to text of several lines only.
                PPT.More("type textBoxPlus1 2", "select T1 T2 Tb", "press buttonLight5");
                Assert.Equal(new[] { 1f, 2f, 1f, 2f }, Spacing());
                // Shift: 0 points; Ctrl with nothing selected: 1x on every slide.
                PPT.More("select T2", "hold shift", "press buttonLight6");
                Assert.Equal(new[] { 1f, -0f, 1f, 2f }, Spacing());
                PPT.More("select", "hold ctrl", "press buttonLight6");
                Assert.Equal(new[] { 1f, 1f, 1f, 1f }, Spacing());
            }
            finally { PPT.More("type textBoxPlus1 " + old, "enter textBoxPlus1"); }
        }
    }
}
