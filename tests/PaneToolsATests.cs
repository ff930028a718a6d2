/*
 * Drives the add-in's pane with script lines through PPT.Run and PPT.More, then checks the printed
 * slide listing, control layout, shape properties and settings read back from disk. Pane puts a
 * click on toggleButton1 in front of the lines only when no custom task pane is visible, so a test
 * can start whether or not the pane is open. Command goes one step further and chooses a
 * comboBoxPlus2 entry first. The small readers (Ctl, Shown, Saved, Adj, Z, Spacing) all read host
 * state through PPT.On. Picture tests first write p.png into PPT.Folder, and tests that change
 * saved settings restore them in finally blocks.
 */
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
            // Looks at the task panes of every add-in, so any visible pane counts as open.
            bool open = PPT.On(() => PPT.Host.AddIns.SelectMany(a => a.CustomTaskPanes).Any(p => p.Visible));
            // The click goes in front of the caller's lines so the pane exists before they run.
            // When a pane is already visible, the lines pass through unchanged.
            return (open ? new string[0] : new[] { "click 002:toggleButton1" }).Concat(lines).ToArray();
        }
        /// <summary>
        /// Casts the named control to T, so asking for the wrong control type throws
        /// InvalidCastException.
        /// </summary>
        private static T Ctl<T>(string name) where T : Control { return PPT.On(() => (T)PPT.Host.Control(name)); }
        private static bool Shown(string panel) { return PPT.On(() => PPT.Host.Control(panel).Visible); }
        /// <summary>A setting of part 002 as saved on disk.</summary>
        private static object Saved(string name)
        {
            return PPT.On(() =>
            {
                // Finds the settings type by reflection through the assembly of AddIns[1], because
                // the tests do not reference that assembly directly.
                var t = PPT.Host.AddIns[1].GetType().Assembly.GetType("OneKeyToolsPlus.Properties.Settings");
                var s = (System.Configuration.ApplicationSettingsBase)t.GetProperty("Default").GetValue(null);
                // Reload discards the values held in memory and rereads the stored ones, so the
                // check sees what was persisted.
                s.Reload();
                return s[name];
            });
        }
        /// <summary>
        /// For a rounded rectangle the first adjustment is the corner radius as a fraction of the
        /// shorter side. For example, R at 100x50 with 0.2 has a radius of 0.2*50 = 10 points.
        /// </summary>
        private static float Adj(string shape) { return PPT.On(() => PPT.Host.Find(shape).Adjustments[1]); }
        /// <summary>
        /// Escape makes characters such as '(' or '.' in part match literally. Matches are counted
        /// without overlap.
        /// </summary>
        private static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }
        /// <summary>A 40x20 px picture (30x15 pt): left half red, right half blue.</summary>
        private static void Picture()
        {
            PPT.On(() =>
            {
                using (var b = new Bitmap(40, 20))
                {
                    // The blue fill starts at x = 20 with width 20, so exactly the right half of
                    // the 40 px width is blue.
                    using (var g = Graphics.FromImage(b)) { g.Clear(Color.Red); g.FillRectangle(Brushes.Blue, 20, 0, 20, 20); }
                    // Saved into PPT.Folder so the "picture ... p.png" script line can name the
                    // file without a path.
                    b.Save(Path.Combine(PPT.Folder, "p.png"), ImageFormat.Png);
                }
                // The value is never used; the lambda returns something only because PPT.On takes
                // a function that yields a result.
                return 0;
            });
        }

        /// <summary>
        /// Folding section 4 moves label1 and unfolding it brings label1 back to exactly the
        /// baseline Top. The fold state is written to ppTitle4 on disk each time.
        /// </summary>
        [Fact]
        public void FoldEachTitleAndAll()
        {
            PPT.Run(Pane("menu AllUnfold"));
            // This baseline is valid only because every section was unfolded first.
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
            // Range(1, 7) yields 1 to 7, so panel1 through panel7 are all checked.
            Assert.All(Enumerable.Range(1, 7), i => Assert.False(Shown("panel" + i)));
            PPT.More("menu AllUnfold");
            Assert.All(Enumerable.Range(1, 7), i => Assert.True(Shown("panel" + i)));
        }

        /// <summary>
        /// PPanelLocation as asserted here: 0 left, 1 right, 2 top, 3 bottom.
        /// </summary>
        [Fact]
        public void DockEachSideResizesAndSaves()
        {
            string o;
            try
            {
                // The "windows" line prints each pane as side followed by widthxheight, which the
                // patterns below match.
                o = PPT.Run(Pane("menu moveToTop", "windows"));
                // Docked at top or bottom, the pane height must equal panel6's height plus
                // label6's height plus 18.
                int h = PPT.On(() => PPT.Host.Control("panel6").Height + PPT.Host.Control("label6").Height + 18);
                Assert.Matches("任务窗格 \"便捷\" Top \\d+x" + h + "\n", o);
                Assert.Equal(2, Saved("PPanelLocation"));
                // Docked at top, panel1 sits at Top 0; after docking right it is pushed below 0,
                // as checked further down.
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
            // The finally block always re-docks the pane left after setting its width to 300. The
            // width must still come out as w, because the pane is refitted to its content. If the
            // try block failed, its exception propagates after the finally block and these checks
            // never run.
            Assert.Matches("任务窗格 \"便捷\" Left " + w + "x", o);
            Assert.Equal(0, Saved("PPanelLocation"));
            // The fitted width w, not 300, is what gets saved.
            Assert.Equal(w, Saved("ppWidth"));
        }

        [Fact]
        public void CornerRadiusReadThenApplied()
        {
            // R: 100x50 with 0.2, a 10-point radius; R2 takes 10/100, Q (a rectangle) becomes rounded with 10/80.
            PPT.Run(Pane("roundrect R 10 10 100 50", "adjust R 1 0.2", "roundrect R2 200 10 200 100", "rect Q 10 200 80 80",
                "select R", "hold ctrl", "press buttonLight1", "select R2 Q", "press buttonLight1"));
            // Ctrl read a 10-point radius from R. R2's shorter side is 100, so it gets 10/100 =
            // 0.1. Q is 80x80, so it gets 10/80 = 0.125 and changes to a rounded rectangle.
            Assert.Equal(0.1f, Adj("R2"), 4);
            Assert.Equal(0.125f, Adj("Q"), 4);
            Assert.Equal(MsoAutoShapeType.msoShapeRoundedRectangle, PPT.Shape("Q").AutoShapeType);
            // On slides: the rounded rectangles only, inside groups too; other kinds stay as they are.
            PPT.More("slide", "roundrect S 0 0 40 40", "roundrect U 100 0 20 50", "rect V 200 0 50 50", "roundrect W 300 0 50 50", "group G V W",
                "selectslides 2", "press buttonLight1");
            // S is 40x40, giving 10/40 = 0.25. U's shorter side is 20, giving 10/20 = 0.5.
            Assert.Equal(0.25f, Adj("S"), 4);
            Assert.Equal(0.5f, Adj("U"), 4);
            // W inside group G gets 10/50 = 0.2, while the plain rectangle V in the same group
            // keeps its type.
            Assert.Equal(0.2f, Adj("G/W"), 4);
            Assert.Equal(MsoAutoShapeType.msoShapeRectangle, PPT.Shape("G/V").AutoShapeType);
        }

        [Fact]
        public void FormatReadThenApplied()
        {
            // The format read from A has a red fill and a 3-point green outline. It goes to B
            // through the selection, and to every shape on slide 2, text box included, through the
            // slide selection.
            var o = PPT.Run(Pane("rect A 10 10 100 50", "fill A 255 0 0", "outline A 0 255 0 3", "oval B 200 10 50 50",
                "select A", "hold ctrl", "press buttonLight2", "select B", "press buttonLight2",
                "slide", "rect C 0 0 50 50", "textbox T 100 0 50 20 字", "selectslides 2", "press buttonLight2", "print"));
            // The listing prints fill as hex RGB, then outline colour and width.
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
            // Shift applies B's width about the centre: A's centre x is 10 + 50 = 60, so it
            // becomes 40 wide at left 60 - 20 = 40. C's centre x is 330, so its left becomes 310.
            Assert.Contains("A [AutoShape Rectangle] 40,10 40x50", o);
            Assert.Contains("C [AutoShape Rectangle] 310,300 40x20", o);
            // Alt then applies the height: A's centre y is 35, so 40 high gives top 15. C's centre
            // y is 310, giving top 290.
            Assert.Contains("A [AutoShape Rectangle] 40,15 40x40", o);
            Assert.Contains("C [AutoShape Rectangle] 310,290 40x40", o);
            // Two sources give the first and second targets their sizes; a third target is one too many.
            o = PPT.More("rect D 0 400 30 60", "select B D", "hold ctrl", "press buttonLight3", "rect E 500 400 10 10", "rect F 600 400 10 10",
                "select E F", "press buttonLight3", "select A E F", "press buttonLight3", "print");
            // E's centre (505,405) takes B's 40x40, so its corner is at 485,385. F's centre
            // (605,405) takes D's 30x60, so its corner is at 590,375.
            Assert.Contains("E [AutoShape Rectangle] 485,385 40x40", o);
            Assert.Contains("F [AutoShape Rectangle] 590,375 30x60", o);
            // Selecting three targets against two stored sources must raise the message exactly
            // once.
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
            // Slides[1] is the first slide, where P was placed; all four crop values are read at
            // once.
            var crop = PPT.On(() => { var f = PPT.Host.Presentation.Slides[1].Shapes["P"].PictureFormat; return new[] { f.CropLeft, f.CropRight, f.CropTop, f.CropBottom }; });
            // Rounding to one decimal absorbs floating-point drift in the crop values.
            Assert.Equal(new[] { 7.5f, 7.5f, 0f, 0f }, crop.Select(c => (float)Math.Round(c, 1)));
            // The slide-wide press sizes U and V to the 100x100 source about their centres: U's
            // centre (5,5) gives -45,-45, and V's centre (110,115) gives 60,65.
            Assert.Contains("U [AutoShape Rectangle] -45,-45 100x100", o);
            Assert.Contains("V [AutoShape Oval] 60,65 100x100", o);
        }

        [Fact]
        public void CopyPastedInPlaceOnSlides()
        {
            // A is rotated only after Ctrl stored it. Both pasted copies still show the 30-degree
            // rotation, so the paste uses the shapes' state when the button is pressed.
            var o = PPT.Run(Pane("rect A 10 10 100 50", "oval B 200 100 40 40", "select A B", "hold ctrl", "press buttonLight4",
                "rotate A 30", "slide", "slide", "goto 2", "press buttonLight4", "selectslides 3", "press buttonLight4", "print"));
            Assert.Contains("幻灯片 2: 2 个形状\n  A [AutoShape Rectangle] 10,10 100x50 旋转 30", o);
            Assert.Contains("幻灯片 3 (当前): 2 个形状\n  A [AutoShape Rectangle] 10,10 100x50 旋转 30", o);
            // Three matches: the original B plus one pasted copy on each of slides 2 and 3, all at
            // the same position.
            Assert.Equal(3, Count(o, "B [AutoShape Oval] 200,100 40x40"));
            // A stored shape deleted since: the paste fails with a message.
            PPT.On(() => { PPT.Host.Presentation.Slides[1].Shapes["B"].Delete(); return 0; });
            o = PPT.More("press buttonLight4");
            Assert.Contains("消息: 粘贴失败，请按Ctrl重新读取对象", o);
            // The failure must appear as the paste message only, not as the general error text.
            Assert.DoesNotContain("出错", o);
        }

        /// <summary>Line spacing of T1, T2, the table's cells (1,1) and (1,2) and the placeholder Ph; 0 points shows as -0.</summary>
        private static float[] Spacing()
        {
            // When LineRuleWithin is true, SpaceWithin is a number of lines and is returned as is.
            // Otherwise it is in points and is negated, so a points value stays distinguishable,
            // and 0 points becomes -0f.
            return PPT.On(() =>
            {
                var t = PPT.Host.Find("Tb").Table;
                return new[] { PPT.Host.Find("T1"), PPT.Host.Find("T2"), t.Cell(1, 1).Shape, t.Cell(1, 2).Shape, PPT.Host.Find("Ph") }
                    .Select(s => s.TextFrame2.TextRange.ParagraphFormat)
                    .Select(f => f.LineRuleWithin == MsoTriState.msoTrue ? f.SpaceWithin : -f.SpaceWithin).ToArray();
            });
        }

        [Fact]
        public void LineSpacingSavedSetAndSingle()
        {
            // Keeps the saved spacing so the finally block can type it back and save it again with
            // Enter.
            var old = Saved("ppSpacing").ToString();
            try
            {
                // Ctrl sets every text on the selected slide, table cells too; the typed value is saved on Enter.
                PPT.Run(Pane("textbox T1 0 0 100 30 一行", "textbox T2 0 50 100 60 两\\n行", "table Tb 1 2 200 0 200 50", "cell Tb 1 1 a", "cell Tb 1 2 b\\nc"));
                // The placeholder is added directly through interop and named Ph so that
                // Find("Ph") can reach it. The returned text only satisfies PPT.On.
                PPT.On(() => { var p = PPT.Slide.Shapes.AddPlaceholder(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderBody, 0, 120, 100, 30); p.Name = "Ph"; return p.TextFrame2.TextRange.Text = "正文"; });
                // Enter in textBoxPlus1 saves 1.5. Ctrl with slide 1 selected then applies it to
                // all five texts.
                PPT.More("type textBoxPlus1 1.5", "enter textBoxPlus1", "selectslides 1", "hold ctrl", "press buttonLight5");
                Assert.Equal(1.5f, Saved("ppSpacing"));
                Assert.Equal(new[] { 1.5f, 1.5f, 1.5f, 1.5f, 1.5f }, Spacing());
                // 1x without a key: single-line text only, in shapes, placeholders and table cells alike.
                PPT.More("press buttonLight6");
                // T2 and cell (1,2) contain a line break, so they keep 1.5 while the single-line
                // texts become 1x.
                Assert.Equal(new[] { 1f, 1.5f, 1f, 1.5f, 1f }, Spacing());
                // Without Ctrl the set value goes to text of several lines only.
                PPT.More("type textBoxPlus1 2", "select T1 T2 Tb", "press buttonLight5");
                // The value 2 is typed without Enter and is still applied, but only to the two
                // multi-line texts in the selection.
                Assert.Equal(new[] { 1f, 2f, 1f, 2f, 1f }, Spacing());
                // Shift: 0 points; Ctrl with nothing selected: 1x on every slide.
                PPT.More("select T2", "hold shift", "press buttonLight6");
                // Shift sets T2 to 0 points, which Spacing reports as -0f.
                Assert.Equal(new[] { 1f, -0f, 1f, 2f, 1f }, Spacing());
                // A bare "select" line leaves nothing selected, so Ctrl applies 1x to every slide.
                PPT.More("select", "hold ctrl", "press buttonLight6");
                Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f }, Spacing());
            }
            finally { PPT.More("type textBoxPlus1 " + old, "enter textBoxPlus1"); }
        }

        /// <summary>Runs a command of the command box on the lines before it.</summary>
        private static string[] Command(string command, params string[] lines)
        {
            // The command is chosen before the setup lines run; Pane's toggle click, if any, still
            // comes first.
            return Pane(new[] { "choose comboBoxPlus2 " + command }.Concat(lines).ToArray());
        }
        /// <summary>
        /// Reads the depth offset that the last steps of RotationAndDepthStepAsTyped check.
        /// </summary>
        private static float Z(string shape) { return PPT.On(() => PPT.Host.Find(shape).ThreeD.Z); }

        [Fact]
        public void AddOrChangeText()
        {
            // Plain Enter replaces the text with 新, Shift+Enter appends 尾, and Ctrl+Enter prepends
            // 头, giving 头新尾. Inside group G only C, which already had text, is changed.
            var o = PPT.Run(Command("增改文字", "rect A 10 10 100 50", "textbox T 200 10 100 30 原文", "oval C 0 200 50 50", "oval D 100 200 50 50",
                "text C 有", "group G C D", "select A T G", "type textBoxPlus2 新", "enter textBoxPlus2", "type textBoxPlus2 尾",
                "hold shift", "enter textBoxPlus2", "type textBoxPlus2 头", "hold ctrl", "enter textBoxPlus2", "print"));
            Assert.Contains("A [AutoShape Rectangle] 10,10 100x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"头新尾\"", o);
            Assert.Contains("T [TextBox] 200,10 100x30 无填充 文字 \"头新尾\"", o);
            Assert.Contains("C [AutoShape Oval] 0,200 50x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"头新尾\"", o);
            // The trailing newline proves that D's line ends with no text part.
            Assert.Contains("D [AutoShape Oval] 100,200 50x50 填充 #4472C4 线条 #2F4F7F 1\n", o);
        }

        [Fact]
        public void DuplicateInPlaceNTimes()
        {
            // Asking for 2 copies leaves three identical A's, and the new selection lists two
            // shapes named A.
            var o = PPT.Run(Command("批量原位复制", "rect A 10 10 100 50", "rotate A 20", "select A", "type textBoxPlus2 2", "enter textBoxPlus2", "print"));
            Assert.Equal(3, Count(o, "A [AutoShape Rectangle] 10,10 100x50 旋转 20"));
            Assert.Contains("选中: ppSelectionShapes A, A", o);
            // With slide 1 selected, the count 1 makes one copy of the slide, which holds all
            // three shapes.
            o = PPT.More("selectslides 1", "type textBoxPlus2 1", "enter textBoxPlus2", "print");
            Assert.Contains("幻灯片 2: 3 个形状", o);
        }

        [Fact]
        public void RenameShapesGroupsAndSlides()
        {
            // Names are the prefix plus a number in selection order. Members of group G get the
            // group's name, a dash and their own index.
            var o = PPT.Run(Command("批量改名", "rect A 10 10 100 50", "rect B 200 10 100 50", "oval C 10 200 50 50", "oval D 100 200 50 50",
                "group G C D", "select A B G", "type textBoxPlus2 块", "enter textBoxPlus2", "print"));
            Assert.Contains("  块1 [AutoShape Rectangle] 10,10", o);
            Assert.Contains("  块2 [AutoShape Rectangle] 200,10", o);
            Assert.Contains("  块3 [Group]", o);
            Assert.Contains("    块3-1 [AutoShape Oval] 10,200", o);
            Assert.Contains("    块3-2 [AutoShape Oval] 100,200", o);
            // With ",y" added, all three top-level shapes get exactly the prefix, with no number.
            o = PPT.More("type textBoxPlus2 名,y", "enter textBoxPlus2", "print");
            Assert.Equal(3, Count(o, "  名 ["));
            o = PPT.More("selectslides 1", "type textBoxPlus2 页", "enter textBoxPlus2", "print");
            Assert.Contains("  页3 [Group]", o);
            Assert.Contains("    页3-2 [AutoShape Oval]", o);
        }

        [Fact]
        public void NumbersStepWithPrefixAndSuffix()
        {
            // "1 2" means start at 1 and step by 2, so A, B and C read 1, 3, 5.
            var o = PPT.Run(Command("数字递进", "rect A 10 10 100 50", "rect B 200 10 100 50", "rect C 400 10 100 50",
                "select A B C", "type textBoxPlus2 1 2", "enter textBoxPlus2", "print"));
            Assert.Contains("文字 \"1\"\n  B [AutoShape Rectangle] 200,10 100x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"3\"\n  C [AutoShape Rectangle] 400,10 100x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"5\"", o);
            // Full-width commas separate prefix, start, step and suffix: 第, 10, -1, 号 gives 第10号
            // and then 第9号.
            o = PPT.More("type textBoxPlus2 第，10，-1，号", "enter textBoxPlus2", "print");
            Assert.Contains("文字 \"第10号\"\n  B [AutoShape Rectangle] 200,10 100x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"第9号\"", o);
        }

        [Fact]
        public void RatioCropsPicturesAndSizesShapes()
        {
            Picture();
            // At 1:1 the 30x15 picture is cropped to 15x15, keeping its centre: left 10 + 7.5 =
            // 17.5. A at 100x50 becomes 50x50 about its centre x of 250, so its left is 225.
            var o = PPT.Run(Command("图形比例裁剪", "picture P 10 10 -1 -1 p.png", "rect A 200 10 100 50", "select P A",
                "type textBoxPlus2 1:1", "enter textBoxPlus2", "print"));
            Assert.Contains("P [Picture] 17.5,10 15x15 图片", o);
            Assert.Contains("A [AutoShape Rectangle] 225,10 50x50", o);
            Assert.Equal(new[] { 7.5f, 7.5f }, PPT.On(() => { var f = PPT.Host.Find("P").PictureFormat; return new[] { f.CropLeft, f.CropRight }; }).Select(c => (float)Math.Round(c, 1)));
            // 0 uncrops the picture and tells each ratio.
            o = PPT.More("type textBoxPlus2 0", "enter textBoxPlus2", "print");
            Assert.Contains("消息: 2 : 1\n消息: 1 : 1", o);
            Assert.Contains("P [Picture] 10,10 30x15 图片", o);
        }

        [Fact]
        public void SplitPicturesAndShapesIntoTiles()
        {
            Picture();
            // Columns, then rows: "2 1" cuts the picture into a left and a right half.
            var o = PPT.Run(Command("图形分割", "picture P 10 10 -1 -1 p.png", "oval O 200 200 100 100", "select P",
                "type textBoxPlus2 2 1", "enter textBoxPlus2", "select O", "type textBoxPlus2 2 2 1 1", "enter textBoxPlus2", "print"));
            // Six shapes remain: two picture halves and four quarters, so neither source stays on
            // the slide.
            Assert.Contains("幻灯片 1 (当前): 6 个形状", o);
            // The first two shapes in z-order are the picture halves, and their left edges and
            // crops are read together.
            var crops = PPT.On(() => PPT.Slide.Shapes.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().Take(2)
                .Select(s => s.Left + ":" + Math.Round(s.PictureFormat.CropLeft, 1) + "/" + Math.Round(s.PictureFormat.CropRight, 1)).ToArray());
            Assert.Equal(new[] { "10:0/15", "25:15/0" }, crops);
            // A shape is cut with rectangles; 1 cm (28.35 pt) gaps between the four quarters.
            Assert.Contains("[Freeform] 200,200 50x50", o);
            // The last quarter starts at 200 + 50 + 28.35 = 278.35 on both axes.
            Assert.Contains("[Freeform] 278.35,278.35 50x50", o);
        }

        [Fact]
        public void PieSlicesAroundTheCentre()
        {
            // Four slices cut A's 100x100 area into 50x50 quarters filled with A's red, while A
            // itself is moved left by its own width to x = 0.
            var o = PPT.Run(Command("饼形分割", "rect A 100 100 100 100", "fill A 255 0 0", "select A", "type textBoxPlus2 4", "enter textBoxPlus2", "print"));
            Assert.Contains("A [AutoShape Rectangle] 0,100 100x100", o);
            // The .*\n parts require the slices to be printed one after another: top-left,
            // top-right, bottom-right, bottom-left.
            Assert.Matches("\\[Freeform\\] 100,100 50x50 填充 #FF0000.*\\n.*\\[Freeform\\] 150,100 50x50.*\\n.*\\[Freeform\\] 150,150 50x50.*\\n.*\\[Freeform\\] 100,150 50x50", o);
        }

        [Fact]
        public void SizeStepsAboutCentres()
        {
            // A single value scales the one shape about its centre. Two values step across group
            // members from the first percentage to the second.
            var o = PPT.Run(Command("尺寸比例递进", "rect A 100 100 100 100", "rect B 300 100 100 100", "rect C 500 100 100 100", "group G B C",
                "select A", "type textBoxPlus2 50", "enter textBoxPlus2", "select G", "type textBoxPlus2 50 100", "enter textBoxPlus2", "print"));
            // 50% of 100 is 50 about the centre 150, so the left is 150 - 25 = 125.
            Assert.Contains("A [AutoShape Rectangle] 125,125 50x50", o);
            Assert.Contains("B [AutoShape Rectangle] 325,125 50x50", o);
            // C, the last member, gets the end value of 100%, so it is unchanged.
            Assert.Contains("C [AutoShape Rectangle] 500,100 100x100", o);
        }

        [Fact]
        public void ThreeDRotationSteps()
        {
            // One shape takes the end angle; several go from start to end; two values turn further.
            var o = PPT.Run(Command("三维旋转递进", "rect A 100 100 50 50", "rect B 200 100 50 50", "rect C 300 100 50 50",
                "select A", "type textBoxPlus2 y 10 40", "enter textBoxPlus2", "print"));
            // The three angles print as x/y/z, and a single selected shape takes the end value 40.
            Assert.Contains("A [AutoShape Rectangle] 100,100 50x50 填充 #4472C4 线条 #2F4F7F 1 三维 0/40/0", o);
            o = PPT.More("select A B C", "type textBoxPlus2 X 10 40", "enter textBoxPlus2", "type textBoxPlus2 z 30", "enter textBoxPlus2", "print");
            // X from 10 to 40 across three shapes gives x values of 350, 335 and 320: steps of 15
            // printed as 360 minus 10, 25 and 40. z 30 prints as 330 on every shape, and A keeps
            // the y of 40 set earlier.
            Assert.Contains("1 三维 350/40/330\n", o);
            Assert.Contains("1 三维 335/0/330\n", o);
            Assert.Contains("1 三维 320/0/330\n", o);
        }

        [Fact]
        public void RotationAndDepthStepAsTyped()
        {
            // Values take effect while typing, without Enter. "0 90 100" also moves the shapes, as
            // the asserted positions show: B turns 45 degrees to 29.29,29.29 and C turns 90
            // degrees to 100,-100.
            var o = PPT.Run(Command("旋转递进", "rect A 100 100 100 50", "rect B 300 100 100 50", "rect C 500 100 100 50", "select A B C",
                "type textBoxPlus2 30", "print", "type textBoxPlus2 0 90 100", "print"));
            Assert.Equal(3, Count(o, "100x50 旋转 30 "));
            Assert.Contains("B [AutoShape Rectangle] 29.29,29.29 100x50 旋转 45", o);
            Assert.Contains("C [AutoShape Rectangle] 100,-100 100x50 旋转 90", o);
            PPT.More("choose comboBoxPlus2 底边递进", "type textBoxPlus2 10 30");
            // From 10 to 30 across three shapes gives evenly stepped depths of 10, 20 and 30.
            Assert.Equal(new[] { 10f, 20f, 30f }, new[] { Z("A"), Z("B"), Z("C") });
            PPT.More("group G B C", "select G", "type textBoxPlus2 5");
            // With only a group selected, a single value goes to every member.
            Assert.Equal(new[] { 5f, 5f }, new[] { Z("G/B"), Z("G/C") });
        }

        [Fact]
        public void MistakesShowTheirMessageOnce()
        {
            // Four misuses: Ctrl+read with nothing selected, a non-numeric spacing, adding text
            // with nothing selected, and a pie split of a text box with the value x. Saved is
            // evaluated while the script is built, so the last line types back the spacing saved
            // before the run.
            var o = PPT.Run(Pane("hold ctrl", "press buttonLight3", "textbox T 0 0 100 30 字", "select T", "type textBoxPlus1 abc", "press buttonLight5",
                "choose comboBoxPlus2 增改文字", "select", "enter textBoxPlus2", "choose comboBoxPlus2 饼形分割", "select T", "type textBoxPlus2 x", "enter textBoxPlus2",
                "type textBoxPlus1 " + Saved("ppSpacing")));
            Assert.Equal(1, Count(o, "消息: 请选中一个对象，按Ctrl进行读取\n"));
            Assert.Equal(1, Count(o, "消息: 行距值无法转换，请重新输入\n"));
            Assert.Equal(1, Count(o, "消息: 请选中带文字的形状\n"));
            Assert.Equal(1, Count(o, "消息: 发生错误，可能是上一次操作后进行了撤销或者对象不支持布尔运算，请选择新的图形尝试\n"));
            // A total of four proves that no other message appeared.
            Assert.Equal(4, Count(o, "消息: "));
        }
    }
}
