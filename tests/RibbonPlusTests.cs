/*
 * Runs part 002's ribbon jobs through PPT.Run scripts and checks the printed shape, slide and
 * message lines, the ribbon state and the saved settings. Lines, Shapes, Pick and Slides parse the
 * printed text, where a two-space indent marks a top-level shape and deeper indents mark grouped
 * ones. Settings is reached by reflection on the first add-in's assembly, and Saved reloads it
 * before reading, so values stored by the add-in are seen. Hold turns modifier keys into a script
 * line, so theory rows of every key share one script shape. Tests that use the task pane first
 * turn its toggle off, because its state and the settings outlive each test.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace Tests
{
    /// <summary>Part 002's ribbon jobs (issue 4), run from the host on scripts.</summary>
    public class RibbonPlusTests
    {
        /// <summary>The printed lines that start with the prefix.</summary>
        private static string[] Lines(string printed, string prefix) { return printed.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(prefix)).ToArray(); }
        /// <summary>The printed top-level shapes.</summary>
        private static string[] Shapes(string printed) { return Lines(printed, "  ").Where(l => l[2] != ' ' && l.Contains(" [")).ToArray(); }

        /// <summary>"N1 x|N2 y|…": of each printed top-level shape, the pattern's first group, a space, then its other groups.</summary>
        private static string Pick(string printed, string pattern)
        {
            // Group 0 is skipped, and an optional group that does not match adds an empty string.
            // For example, "  B [AutoShape Rectangle] 215,30 …" with the pattern in
            // AlignRowsAndColumns gives "B 215,30".
            return string.Join("|", Shapes(printed).Select(l => Regex.Match(l, pattern).Groups.Cast<Group>().Skip(1).Select(g => g.Value))
                .Select(g => g.First() + " " + string.Concat(g.Skip(1))));
        }
        /// <summary>
        /// The current-slide marker is removed, so slide lines compare equal whichever slide is
        /// current.
        /// </summary>
        private static string[] Slides(string printed) { return Lines(printed, "幻灯片 ").Select(l => l.Replace(" (当前)", "")).ToArray(); }
        /// <summary>
        /// With no keys it still gives a line, so every theory row runs the same number of script
        /// lines.
        /// </summary>
        private static string Hold(string keys) { return keys == "" ? "# no key" : "hold " + keys; }

        // Part 002's saved settings (Properties.Settings, internal), read and written as the add-in does.
        private static ApplicationSettingsBase Settings => PPT.On(() => (ApplicationSettingsBase)PPT.Host.AddIns[1].GetType().Assembly
            .GetType("OneKeyToolsPlus.Properties.Settings").GetProperty("Default").GetValue(null));
        /// <summary>
        /// Reload drops any cached values, so the value the add-in last saved is read rather than
        /// an older copy.
        /// </summary>
        private static object Saved(string name) { var s = Settings; return PPT.On(() => { s.Reload(); return s[name]; }); }
        /// <summary>
        /// Save stores the value, so the add-in reads it on its next use of the setting.
        /// </summary>
        private static void Save(string name, object value) { var s = Settings; PPT.On(() => { s[name] = value; s.Save(); return 0; }); }
        private static RibbonToggleButton Toggle(string name) { return PPT.On(() => (RibbonToggleButton)PPT.Host.Ribbon("002:" + name)); }

        [Fact]
        public void TileWall()
        {
            var o = PPT.Run("click 002:button1", "print");
            // 880 = 5 × 160 + 4 × 20 and 530 = 5 × 90 + 4 × 20: a 5x5 grid of tiles with gaps of
            // 20.
            Assert.Contains("[Group] 40,5 880x530 三维 30/320/330 阴影", o);
            Assert.Equal(25, Lines(o, "    ").Count(l => l.Contains("[AutoShape RoundedRectangle]") && l.Contains(" 160x90 ") && !l.Contains("线条")));
            // The last tile sits at 40 + 4 × 180 = 760 and 5 + 4 × 110 = 445.
            Assert.Contains("[AutoShape RoundedRectangle] 760,445 160x90", o);
        }

        [Fact]
        public void SlideSequenceSwapsPlaceAndText()
        {
            // The second click, with only A selected, must stop with a message.
            var o = PPT.Run("rect A 100 100 100 50", "text A 甲", "oval B 300 100 100 50", "text B 乙", "rect C 500 300 100 50", "text C 丙",
                "select A B C", "click 002:button4", "print", "select A", "click 002:button4");
            // Print lists all three slides, so these are A's lines on each slide in order: it
            // takes A's, B's and C's place and text in turn.
            Assert.Equal(new[]
            {
                "  A [AutoShape Rectangle] 100,100 100x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"甲\"",
                "  A [AutoShape Rectangle] 300,100 100x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"乙\"",
                "  A [AutoShape Rectangle] 500,300 100x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"丙\"",
            }, Lines(o, "  A "));
            Assert.Contains("  B [AutoShape Oval] 100,100 100x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"甲\"", o);
            Assert.Equal(3, Lines(o, "幻灯片 ").Length);
            Assert.Contains("消息: 请选中至少2个图形", o);
        }

        [Fact]
        public void ContinueAcrossEdgesUsesSlideIndex()
        {
            // L sticks out past the left edge and R past the right edge (900 + 100 > 960); In
            // stays inside, so it is counted as needing no continuation.
            var o = PPT.Run("slide", "slide", "goto 2", "rect L -50 100 100 50", "rect R 900 200 100 50", "rect In 400 200 50 50",
                "select L R In", "click 002:button12", "print");
            Assert.Contains("消息: 所选对象中，有 1 个不需要衔接", o);
            Assert.Equal(new[] { "幻灯片 1: 1 个形状", "幻灯片 2: 3 个形状", "幻灯片 3: 1 个形状" }, Slides(o));
            // Each copy is shifted by the slide width: −50 + 960 = 910 and 900 − 960 = −60.
            Assert.Contains("  L [AutoShape Rectangle] 910,100 100x50", o);
            Assert.Contains("  R [AutoShape Rectangle] -60,200 100x50", o);
        }

        [Fact]
        public void ContinueAcrossEdgesAddsMissingNeighbours()
        {
            // T crosses the top edge and B the bottom edge (500 + 50 > 540), so slides are added
            // on both sides of the only slide.
            var o = PPT.Run("rect T 300 -20 100 50", "rect B 400 500 100 50", "select T B", "click 002:button12", "print");
            Assert.Equal(new[] { "幻灯片 1: 1 个形状", "幻灯片 2: 2 个形状", "幻灯片 3: 1 个形状" }, Slides(o));
            // Each copy is shifted by the slide height: −20 + 540 = 520 and 500 − 540 = −40.
            Assert.Contains("  T [AutoShape Rectangle] 300,520 100x50", o);
            Assert.Contains("  B [AutoShape Rectangle] 400,-40 100x50", o);
        }

        [Fact]
        public void SplitTextIntoFadingCharacters()
        {
            // T holds two lines, "AB" and "C"; One has a single character and E has no text, so
            // only T is split.
            var o = PPT.Run("textbox T 100 100 200 40 AB\\nC", "textbox One 100 300 200 40 字", "rect E 400 300 100 50",
                "select T One E", "click 002:button7", "print");
            Assert.Equal(new[] { "A", "B", "C" }, Lines(o, "  T ").Select(l => Regex.Match(l, "文字 \"(.*)\"").Groups[1].Value));
            Assert.Contains("  T [TextBox] 100,100 24.3x28.8", o);
            Assert.Contains("  T [TextBox] 116.2,100 24.3x28.8", o);
            Assert.Contains("  T [TextBox] 100,128.8 24.3x28.8", o);
            Assert.Contains("  One [TextBox] 100,300 200x40 无填充 文字 \"字\"", o);
            Assert.Contains("消息: 所选对象中没有找到文本", o);
            var stops = PPT.On(() => PPT.Slide.Shapes.Cast<Shape>().Where(s => s.Name == "T").Select(s => s.TextFrame2.TextRange.Font.Fill)
                .Select(f => f.Type + " " + string.Join("/", f.GradientStops.Cast<GradientStop>().Select(g => g.Color.RGB + "~" + g.Transparency))).Distinct().ToList());
            // Every piece carries the same two-stop gradient of one colour, going from opaque to
            // fully transparent.
            Assert.Equal(new[] { "msoFillGradient 16777215~0/16777215~1" }, stops);
        }

        [Fact]
        public void SwapFillAndOutline()
        {
            // The second click runs with nothing selected.
            var o = PPT.Run("rect X 10 10 50 50", "fill X 255 0 0", "rect Y 100 10 50 50", "nofill Y", "outline Y 0 255 0",
                "select X Y", "click 002:button8", "select", "click 002:button8", "print");
            // X's red fill becomes a red line of width 2 and its fill is removed; Y's green line
            // becomes its fill.
            Assert.Contains("  X [AutoShape Rectangle] 10,10 50x50 无填充 线条 #FF0000 2", o);
            Assert.Contains("  Y [AutoShape Rectangle] 100,10 50x50 填充 #00FF00", Lines(o, "  Y "));
            // With nothing selected the job adds exactly one rounded rectangle.
            Assert.Single(Lines(o, "  Rounded Rectangle ").Where(l => l.EndsWith("[AutoShape RoundedRectangle] 0,0 100x100 填充 #4472C4")));
        }

        [Fact]
        public void EditBoxSetsTheTypedText()
        {
            // P sits inside group G, so selecting G must reach the text of its members; the second
            // edit has nothing selected.
            var o = PPT.Run("rect X 10 10 50 50", "text X 旧", "textbox P 300 400 100 30 旧", "group G P", "select X G",
                "edit 002:editBox1 新文字", "select", "edit 002:editBox1 另一个", "print");
            Assert.Contains("  X [AutoShape Rectangle] 10,10 50x50 填充 #4472C4 线条 #2F4F7F 1 文字 \"新文字\"", o);
            Assert.Contains("    P [TextBox] 300,400 100x30 无填充 文字 \"新文字\"", o);
            Assert.Contains("消息: 请选中矢量形状或文本框", o);
        }

        [Theory]
        [InlineData("", "  A [AutoShape Rectangle] 960,100", "动画 A Fade X 1.05→-0.61 6秒 延迟 0 重复 999")]
        [InlineData("ctrl", "  B [AutoShape Rectangle] -100,100", "动画 B Fade X -0.05→1.61 6秒 延迟 0 重复 999")]
        [InlineData("shift", "  B [AutoShape Rectangle] 100,-50", "动画 B Fade Y -0.05→2.18 6秒 延迟 0 重复 999")]
        [InlineData("ctrl+alt", "  A [AutoShape Rectangle] 100,540", "动画 A Fade Y 1.05→-1.18 6秒 延迟 0 重复 999")]
        public void LoopingScroll(string keys, string copy, string firstEffect)
        {
            // With no key or Ctrl, B is placed beside A; otherwise B is placed below A.
            bool across = keys == "" || keys == "ctrl";
            var o = PPT.Run("rect A 100 100 100 50", across ? "rect B 300 100 100 50" : "rect B 100 300 100 50", "select A B",
                Hold(keys), "click 002:button9", "print");
            // The copy starts just off the slide: 960 (the slide width), −100 (minus its width),
            // −50 (minus its height) or 540 (the slide height).
            Assert.Contains(copy, o);
            var effects = Lines(o, "  动画 ");
            Assert.Equal(across ? 8 : 6, effects.Length);
            Assert.Equal(firstEffect, effects[0].Trim());
            Assert.Contains("选中: ppSelectionNone", o);
        }

        [Fact]
        public void LoopingScrollNeedsPositionsThatDiffer()
        {
            // A and B share x = 100, so nothing is added.
            var o = PPT.Run("rect A 100 100 100 50", "rect B 100 300 100 50", "select A B", "click 002:button9", "print");
            Assert.Contains("消息: 所选对象需要水平位置不同", o);
            Assert.Equal(2, Shapes(o).Length);
        }

        // Two rows (A B, C D) that are also two columns (A C, B D).
        [Theory]
        [InlineData("", "A 10,10|B 215,30|C 20,200|D 205,190")]
        [InlineData("shift", "A 10,15|B 200,20|C 20,205|D 210,190")]
        [InlineData("ctrl", "A 10,10|B 200,30|C 10,200|D 200,190")]
        [InlineData("alt", "A 10,10|B 230,30|C 30,200|D 210,190")]
        [InlineData("ctrl+shift", "A 10,10|B 200,10|C 20,190|D 210,190")]
        [InlineData("ctrl+alt", "A 10,20|B 200,30|C 20,220|D 210,190")]
        public void AlignRowsAndColumns(string keys, string expected)
        {
            var o = PPT.Run("rect A 10 10 80 50", "rect B 200 30 100 40", "rect C 20 200 60 30", "rect D 210 190 120 60", "select A B C D",
                Hold(keys), "click 002:button18", "print");
            // With Ctrl, each column's left edges move to its leftmost one (min(10,20) = 10,
            // min(200,210) = 200). With Ctrl+Shift, each row's tops move to its topmost one
            // (min(10,30) = 10, min(200,190) = 190).
            Assert.Equal(expected, Pick(o, @"^  (\w+) \[[^\]]*\] ([-\d.,]+)"));
        }

        [Fact]
        public void AlignOneShapeToTheSlide()
        {
            var o = PPT.Run("rect S 100 100 100 50", "select S", "hold alt", "click 002:button18", "print", "select", "click 002:button18");
            // The single shape goes to the slide's right edge: 960 − 100 = 860.
            Assert.Contains("  S [AutoShape Rectangle] 860,100 100x50", o);
            Assert.Contains("消息: 请选中对象", o);
        }

        [Theory]
        [InlineData("", "1 10x10|2 10x10|3 10x10|4 10x10|5 40x40|6 18.79x18.79")]
        [InlineData("ctrl", "1 40x40|2 40x40|3 40x40|4 40x40|5 10x10|6 31.21x31.21")]
        [InlineData("shift", "5 40x40|6 40x40")]
        public void EllipseScale(string keys, string expected)
        {
            // Shapes 1–4 sit at the corners, 5 at the centre and 6 at the top middle.
            var o = PPT.Run("rect 1 80 80 40 40", "rect 2 480 80 40 40", "rect 3 80 380 40 40", "rect 4 480 380 40 40", "rect 5 280 230 40 40", "rect 6 280 80 40 40",
                "select 1 2 3 4 5 6", Hold(keys), "click 002:button32", "print");
            // Ctrl reverses the sizes: 6 becomes 50 − 18.79 = 31.21. Shift keeps only 5 and 6.
            Assert.Equal(expected, Pick(o, @"^  (\w+) \[[^\]]*\] [-\d.]+,[-\d.]+ ([\d.x]+)"));
            Assert.DoesNotContain("消息", o);
        }

        [Fact]
        public void EllipseScaleNeedsScatteredShapes()
        {
            var o = PPT.Run("rect X 10 10 40 40", "rect Y 100 10 40 40", "select X Y", "click 002:button32", "print");
            Assert.Contains("消息: 请选中位置分散的图形", o);
            Assert.Contains("  X [AutoShape Rectangle] 10,10 40x40", o);
        }

        // D dark, M grey, L light; P has no fill, is selected first and is smaller: it sets no size.
        [Theory]
        [InlineData("", "P 20x20|D 60x30|M 78.53x39.26|L 100x50")]
        [InlineData("ctrl", "P 20x20|D 100x50|M 81.47x40.74|L 60x30")]
        [InlineData("shift", "P 20x20|D 100x50 深度 -100|M 100x50 深度 -7.37|L 100x50 深度 100")]
        public void LightnessScale(string keys, string expected)
        {
            var o = PPT.Run("rect P 700 100 20 20", "nofill P", "rect D 100 100 100 50", "fill D 40 40 40", "rect M 300 100 100 50", "fill M 128 128 128",
                "rect L 500 100 100 50", "fill L 230 230 230", "select P D M L", Hold(keys), "click 002:button33", "print");
            // Sizes run from 60% for the darkest fill (100x50 becomes 60x30) to full size for the
            // lightest; M falls between. With Shift the size stays the same and only the 深度 value
            // changes.
            Assert.Equal(expected, Pick(o, @"^  (\w+) \[[^\]]*\] [-\d.]+,[-\d.]+ ([\d.x]+)(?:.*?( 深度 [-\d.]+))?"));
        }

        [Fact]
        public void LightnessScaleNeedsTwoFillsOfDifferentLightness()
        {
            // The first click has only one filled shape; the second has two fills of equal
            // lightness.
            var o = PPT.Run("rect P 700 100 20 20", "nofill P", "rect D 100 100 100 50", "fill D 40 40 40", "rect M 300 100 100 50", "fill M 40 40 40",
                "select P D", "click 002:button33", "select D M", "click 002:button33");
            Assert.Contains("消息: 所选对象中带有填充色的形状数量不足2个", o);
            Assert.Contains("消息: 填充色亮度需不同", o);
        }

        [Fact]
        public void ConnectorStyleCyclesAndIsSaved()
        {
            var button = PPT.On(() => PPT.Host.Ribbon("002:button5"));
            // Up to three clicks bring the button back to the elbow label, whatever state was
            // saved before, since the three labels form a cycle.
            for (int i = 0; i < 3 && button.Label != "肘形连接符"; i++) PPT.Run("click 002:button5");
            Assert.Equal("肘形连接符", button.Label);
            foreach (var (label, type) in new[] { ("直线连接符", 2), ("曲线连接符", 3), ("肘形连接符", 1) })
            {
                PPT.Run("click 002:button5");
                Assert.Equal(label, button.Label);
                // Each click stores the new type under connectType.
                Assert.Equal(type, Saved("connectType"));
            }
        }

        // A (100,100 200x100) and the oval B (250,120 100x50) overlap at 250..300.
        public static IEnumerable<object[]> Merges()
        {
            // Keyed by button number: the expected positions and sizes of the freeform pieces.
            var results = new Dictionary<int, string[]>
            {
                { 13, new[] { "100,100 250x100" } }, { 14, new[] { "100,100 250x100" } },
                { 15, new[] { "100,100 200x100", "250,120 50x50", "300,120 50x50" } }, { 16, new[] { "250,120 50x50" } }, { 17, new[] { "100,100 200x100" } },
            };
            // The shapes kept after a merge, indexed by mode, combined with every button: 25 rows.
            var kept = new[] { "", "A", "B", "A B", "B" };
            for (int mode = 0; mode < 5; mode++)
                foreach (var r in results) yield return new object[] { mode, r.Key, kept[mode], r.Value };
        }
        [Theory]
        [MemberData(nameof(Merges))]
        public void MergeShapesInEachMode(int mode, int button, string kept, string[] pieces)
        {
            // Modes 0–4 are picked through toggleButton2 to toggleButton6.
            var o = PPT.Run("rect A 100 100 200 100", "fill A 255 0 0", "oval B 250 120 100 50", "click 002:toggleButton" + (mode + 2),
                "select A B", "click 002:button" + button, "print", "ribbon");
            // Splitting a two-space-indented line on spaces gives "", "" and then the name, so
            // field 2 is the shape's name.
            Assert.Equal(kept, string.Join(" ", Shapes(o).Where(l => !l.StartsWith("  Freeform")).Select(l => l.Split(' ')[2])));
            // Every piece must keep A's red fill.
            Assert.Equal(pieces.OrderBy(x => x), Lines(o, "  Freeform").Select(l => Regex.Match(l, @"\] (\S+ \S+) 填充 #FF0000").Groups[1].Value).OrderBy(x => x));
            Assert.Contains("toggleButton" + (mode + 2) + " " + new[] { "直接运算", "保留首个", "保留末个", "保留全部", "逐个运算" }[mode] + " (选中)", o);
            Assert.Equal(mode, Saved("bullMode"));
        }

        [Fact]
        public void UnionFillsWhatCombineLeavesOpen()
        {
            // Picks mode 0 before both merges are compared.
            PPT.Run("click 002:toggleButton2");
            // After each merge the result is shape 1 of the slide, whose node count is compared.
            int Nodes(string button) { PPT.Run("rect A 100 100 200 100", "oval B 250 120 100 50", "select A B", "click 002:button" + button); return PPT.On(() => PPT.Slide.Shapes[1].Nodes.Count); }
            Assert.True(Nodes("13") < Nodes("14"));
            Assert.Contains("消息: 请选中两个以上对象", PPT.Run("rect A 100 100 200 100", "select A", "click 002:button13"));
        }

        /// <summary>The "windows" lines of the panes, each as "N dock" (N the window, * the active one).</summary>
        private static string Panes(string printed)
        {
            // Only the echoed "> windows" lines and the window lines are kept. A line such as
            // "文档窗口 2 (当前): 任务窗格 "便捷" Top 300x540" becomes "2* Top".
            return string.Join("|", printed.Replace("\r", "").Split('\n').Where(l => l == "> windows" || l.StartsWith("文档窗口"))
                .Select(l => Regex.Replace(l, @"^文档窗口 (\d+)( \(当前\))?: 任务窗格 ""便捷"" (\w+) \d+x\d+$", m => m.Groups[1].Value + (m.Groups[2].Success ? "*" : "") + " " + m.Groups[3].Value)));
        }

        [Fact]
        public void TaskPaneFollowsEachWindowAndTheDockSetting()
        {
            // The toggle is turned off first, so the clicks below start from a closed pane.
            if (Toggle("toggleButton1").Checked) PPT.Run("click 002:toggleButton1");
            // a is the 1-based index of the active window; n is the index the next new window will
            // get.
            int a = PPT.On(() => PPT.Host.App.Windows.IndexOf(PPT.Host.App.ActiveWindow) + 1), n = PPT.On(() => PPT.Host.App.Windows.Count + 1);
            var o = PPT.Run("click 002:toggleButton1", "menu moveToTop", "click 002:toggleButton1", "windows", "click 002:toggleButton1", "windows",
                "newwindow", "windows", $"activate {a}", "windows", "click 002:toggleButton1", "windows", $"activate {n}", "windows", "activate 1");
            // A new window gets a Top pane while the toggle is on. Turning it off removes only the
            // active window's pane, and the other pane is gone once that window is activated.
            Assert.Equal($"> windows|> windows|{a}* Top|> windows|{n}* Top|> windows|{a}* Top|{n} Top|> windows|{n} Top|> windows", Panes(o));
        }

        [Fact]
        public void CtrlClickFlipsOpeningTheTaskPaneByItself()
        {
            var toggle = Toggle("toggleButton1");
            if (toggle.Checked) PPT.Run("click 002:toggleButton1");
            Save("PPane", false);
            // Both settings are seeded so the outcome does not depend on earlier tests.
            Save("PPanelLocation", 1);
            var o = PPT.Run("hold ctrl", "click 002:toggleButton1", "windows");
            Assert.Equal(true, Saved("PPane"));
            Assert.Contains("(当前): 任务窗格 \"便捷\" Right", o);
            // The pane's own close button hides it and turns the toggle off; a window activated then gets a pane by itself.
            PPT.On(() => { foreach (var p in PPT.Host.AddIns.SelectMany(x => x.CustomTaskPanes)) p.Visible = false; return 0; });
            Assert.False(toggle.Checked);
            // n is the index of the second of the two new windows.
            int n = PPT.On(() => PPT.Host.App.Windows.Count) + 2;
            o = PPT.Run("newwindow", "newwindow", "windows", "hold ctrl", "click 002:toggleButton1", "windows", "activate 1");
            // Only the window activated by newwindow gets a pane; after the Ctrl-click, PPane is
            // false again and no pane is listed.
            Assert.Equal($"> windows|{n}* Right|> windows", Panes(o));
            Assert.Equal(false, Saved("PPane"));
        }

        [Fact]
        public void TaskPaneSavedToOpenByItselfOpensOnTheFirstWindowAtTheNextStart()
        {
            // Two starts of the host program, which share settings of their own.
            Func<string, string> start = script =>
            {
                var file = Path.Combine(PPT.Folder, "start.txt");
                File.WriteAllText(file, script);
                var info = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PowerPoint.exe")}\" \"{file}\"")
                    { UseShellExecute = false, RedirectStandardOutput = true };
                // Both starts get the same XDG_DATA_HOME under PPT.Folder.
                info.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(PPT.Folder, "settings");
                // Output is read to the end before WaitForExit, so a full output buffer cannot
                // block the child process.
                using (var p = Process.Start(info)) { var printed = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return printed; }
            };
            // The first start saves the Ctrl-click; the second only prints, so the pane must come
            // from the saved setting.
            start("hold ctrl\nclick 002:toggleButton1");
            var o = start("windows\nribbon");
            Assert.Contains("文档窗口 1 (当前): 任务窗格 \"便捷\"", o);
            Assert.Contains("toggleButton1 便捷面板 (选中)", o);
        }

        [Fact]
        public void ShiftClickSelectsTheStackBetween()
        {
            var o = PPT.Run("rect A 10 10 50 50", "rect B 70 10 50 50", "rect C 130 10 50 50", "rect D 190 10 50 50", "rect E 250 10 50 50",
                "select B", "hold shift", "select D", "print", "select E", "select A", "hold shift", "select A", "print");
            // Shift-clicking D with B as the anchor selects B through D, with the clicked shape
            // listed first.
            Assert.Contains("选中: ppSelectionShapes D, B, C", o);
            // The newline shows that A alone is selected when Shift-clicking the anchor itself.
            Assert.Contains("选中: ppSelectionShapes A\n", o.Replace("\r", ""));
            // An anchor left on another slide or in another window starts no range.
            o = PPT.More("slide", "rect F 10 10 50 50", "rect G 70 10 50 50", "hold shift", "select G", "print", "select F",
                "newwindow", "rect P 10 10 50 50", "rect Q 70 10 50 50", "hold shift", "select Q", "print", "activate 1").Replace("\r", "");
            Assert.Contains("选中: ppSelectionShapes G\n", o);
            Assert.Contains("选中: ppSelectionShapes Q\n", o);
            // An anchor that a job deleted (button32 with Shift keeps 5 and 6) is dropped at the next Shift-click; the one after anchors a range.
            o = PPT.Run("rect 1 80 80 40 40", "rect 2 480 80 40 40", "rect 3 80 380 40 40", "rect 4 480 380 40 40", "rect 5 280 230 40 40", "rect 6 280 80 40 40",
                "select 1 2 3 4 5 6", "hold shift", "click 002:button32", "hold shift", "select 6", "hold shift", "select 5", "hold shift", "select 6", "print").Replace("\r", "");
            // The Shift-click on 6 drops the deleted anchor and selects just 6; the click on 5
            // then ranges back to 6.
            Assert.Contains("选中: ppSelectionShapes 6, 5\n", o);
        }
    }
}
