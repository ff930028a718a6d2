/*
 * Drives line, slide, window and home-page jobs with scripts and checks line weights, fill and
 * text transparency, exported files, slide contents, window controls, speech output and opened
 * targets. Helpers read results inside PPT.On: line weights, shape names per slide, ribbon enabled
 * state and control text. Opened sets OPENED_LOG only for one scripted run and then waits for the
 * log file to appear. PPT.More continues the presentation from the preceding Run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Part 001: line weights and transparency, slide export and spreading, the eight windows, the home page.</summary>
    public class LinesSlidesWindowsTests
    {
        /// <summary>
        /// The three lines start with weights 1, 2 and 5.
        /// </summary>
        private static readonly string[] ThreeLines = { "line L1 10 10 200 10", "line L2 10 40 200 40", "line L3 10 70 200 70",
            "outline L1 0 0 0 1", "outline L2 0 0 0 2", "outline L3 0 0 0 5" };
        private static float[] Weights(params string[] names) { return PPT.On(() => names.Select(n => PPT.Host.Find(n).Line.Weight).ToArray()); }
        private static string Run(string[] first, params string[] more) { return PPT.Run(first.Concat(more).ToArray()); }
        private static string[] Slides()
        {
            // Each slide becomes one comma-joined string of shape names, and an empty slide gives
            // "".
            return PPT.On(() => PPT.Host.Presentation.Slides.Cast<Microsoft.Office.Interop.PowerPoint.Slide>()
                .Select(s => string.Join(",", s.Shapes.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().Select(x => x.Name))).ToArray());
        }
        private static bool Enabled(string button) { return PPT.On(() => PPT.Host.Ribbon(button).Enabled); }
        /// <summary>Plays the script; returns what the shell's stand-ins were asked to open (they run beside the host, so wait a little for them).</summary>
        private static string Opened(params string[] lines)
        {
            string log = Path.Combine(PPT.Folder, "opened.log");
            // Deleting the log first means an earlier run's file can never satisfy this one.
            File.Delete(log);
            Environment.SetEnvironmentVariable("OPENED_LOG", log);
            try { PPT.Run(lines); }
            finally { Environment.SetEnvironmentVariable("OPENED_LOG", null); }
            // Polls for up to 200×10 ms = 2 s. If the file never appears, ReadAllText throws, and
            // the test fails there.
            for (int i = 0; i < 200 && !File.Exists(log); i++) System.Threading.Thread.Sleep(10);
            return File.ReadAllText(log);
        }
        private static string Text(string control) { return PPT.On(() => PPT.Host.Control(control).Text); }

        // ---------------------------------------------------------------- lines
        [Fact]
        public void RandomWeightsStayWithinTheSelectedRange()
        {
            Run(ThreeLines, "select L1 L2 L3", "click button197");
            // With the selected weights 1, 2 and 5, every new weight lands between the smallest
            // and just under the largest.
            Assert.All(Weights("L1", "L2", "L3"), w => Assert.InRange(w, 1f, 4.99f));
        }

        [Fact]
        public void RandomWeightsGiveAZeroWidthLineAWidthEvenBelowHalfAPoint()
        {
            var o = PPT.Run("line L1 10 10 200 10", "line L2 10 40 200 40", "outline L1 0 0 0 0", "outline L2 0 0 0 0.25", "select L1 L2", "click button197");
            Assert.DoesNotContain("出错", o);
            // A zero-width line is given 0.25 even though both inputs are below 0.5. The job must
            // not fail on either.
            Assert.Equal(new[] { 0.25f, 0.25f }, Weights("L1", "L2"));
        }

        [Fact]
        public void RandomTransparencyOfFillsStaysWithinTheirRange()
        {
            PPT.Run("rect A 10 10 50 50", "rect B 70 10 50 50", "rect C 130 10 50 50", "fill A 255 0 0 0.1", "fill B 0 255 0 0.5",
                    "fill C 0 0 255 0.3", "select A B C", "click button198");
            // The fills start at 0.1, 0.5 and 0.3 transparency, so the random values stay within
            // 0.1 and just under the largest, 0.5.
            Assert.All(PPT.On(() => new[] { "A", "B", "C" }.Select(n => PPT.Host.Find(n).Fill.Transparency).ToArray()), t => Assert.InRange(t, 0.1f, 0.49f));
        }

        [Fact]
        public void RandomTransparencyOfTextGivesEachCharacterItsOwn()
        {
            PPT.Run("textbox T 10 10 300 40 abcdefghij", "select T", "click button198");
            var t = PPT.On(() => Enumerable.Range(1, 10).Select(i => PPT.Host.Find("T").TextFrame2.TextRange.get_Characters(i, 1).Font.Fill.Transparency).ToArray());
            Assert.All(t, x => Assert.InRange(x, 0f, 0.99f));
            // At least two distinct values among ten characters shows the job draws per character
            // rather than once for the box.
            Assert.True(t.Distinct().Count() > 1);
        }

        [Fact]
        public void EqualWeightsInAGroupTakeTheFirstItems()
        {
            Run(ThreeLines, "group G L1 L2 L3", "select G", "click button200");
            // The first item, L1 with weight 1, sets the weight for the other group members.
            Assert.Equal(new[] { 1f, 1f, 1f }, Weights("G/L1", "G/L2", "G/L3"));
        }

        [Fact]
        public void RisingWeightsFollowTheSelectionOrder()
        {
            Run(ThreeLines, "select L3 L1 L2", "click button201");
            // The weights step evenly from the smallest (1) to the largest (5) in selection order.
            // With three lines the step is 2, so L3 gets 1, L1 gets 3 and L2 gets 5.
            Assert.Equal(new[] { 1f, 3f, 5f }, Weights("L3", "L1", "L2"));
        }

        [Fact]
        public void FallingWeightsFollowTheSelectionOrder()
        {
            Run(ThreeLines, "select L1 L2 L3", "click button199");
            // Falling order reverses the steps: the first selected line gets 5, then 3, then 1.
            Assert.Equal(new[] { 5f, 3f, 1f }, Weights("L1", "L2", "L3"));
        }

        [Fact]
        public void LinesJobWithNothingSelectedSaysSoOnce()
        {
            Run(ThreeLines, "click button197");
            Assert.Equal(new[] { "请选择至少2个不同宽度的线条" }, PPT.Host.Messages);
            // The refused job must leave every weight unchanged.
            Assert.Equal(new[] { 1f, 2f, 5f }, Weights("L1", "L2", "L3"));
            // Six jobs are clicked with slides selected, and each must add exactly one message, in
            // order.
            Run(ThreeLines, "selectslides 1", "click button196", "click button197", "click button200", "click button201", "click button199", "click button198");
            Assert.Equal(new[] { "请选中至少一个图形，注意不要选占位符", "请选择至少2个不同宽度的线条", "请选中至少2个形状", "请至少选择2个形状", "请至少选择2个形状" }, PPT.Host.Messages.Take(5));
            // The last job's message starts with a list of the cases it supports.
            Assert.StartsWith("支持的情形有：", PPT.Host.Messages[5]);
        }

        // ---------------------------------------------------------------- slides
        [Fact]
        public void LongImageStacksTheSelectedSlidesAndOpensItsFolder()
        {
            string folder = Path.Combine(PPT.Folder, "测试 的幻灯片");
            // A clean folder makes the file list exact.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            var opened = Opened("background 255 255 255", "rect A 100 100 200 100", "fill A 255 0 0", "slide", "background 255 255 255",
                                "oval B 300 200 200 100", "fill B 0 0 255", "selectslides 1 2", "click button163");
            Assert.Equal(new[] { "测试_1.jpg" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            using (var jpg = new Bitmap(Path.Combine(folder, "测试_1.jpg")))
            {
                // Two slides stack vertically at 1280x720 each, a 4/3 scale of 960x540.
                Assert.Equal(new Size(1280, 1440), jpg.Size);
                // The red box centre at slide point 200,150 lands near pixel 266,200 after ×4/3.
                Assert.True(jpg.GetPixel(266, 200).R > 200 && jpg.GetPixel(266, 200).B < 60);         // slide 1: red box
                // The oval's centre 400,250 scales to about 533,333, and adding 720 places it in
                // the second slide's band.
                Assert.True(jpg.GetPixel(533, 720 + 333).B > 200 && jpg.GetPixel(533, 720 + 333).R < 60); // slide 2: blue oval
            }
            Assert.Contains("打开: " + folder + Path.DirectorySeparatorChar, opened);
            // A gap in the numbers (测试_2.jpg gone): the user's 测试_3.jpg stays, the new image takes the next free number.
            using (var own = new Bitmap(10, 10)) own.Save(Path.Combine(folder, "测试_3.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            PPT.More("click button163");
            // The new export takes 4, one past the highest existing number, rather than refilling
            // 2.
            Assert.Equal(new[] { "测试_1.jpg", "测试_3.jpg", "测试_4.jpg" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            // The existing file keeps its 10x10 size, which proves it was not overwritten.
            using (var own = new Bitmap(Path.Combine(folder, "测试_3.jpg"))) Assert.Equal(new Size(10, 10), own.Size);
        }

        [Fact]
        public void LongImageWithNothingSelectedSaysSoOnce()
        {
            PPT.Run("select", "click button163");
            Assert.Equal(new[] { "请选中要导出的幻灯片" }, PPT.Host.Messages);
        }

        [Fact]
        public void SpreadPutsEachShapeOnItsOwnNextSlide()
        {
            // A stays on slide 1, and its copy goes to the next slide beside T. B's copy needs one
            // more slide, so a third slide is added. The copies get _1 and _2 suffixes.
            PPT.Run("rect A 10 10 50 50", "oval B 70 10 50 50", "slide", "textbox T 10 100 100 30 two", "goto 1",
                    "select A B", "click button196");
            Assert.Equal(new[] { "A,B", "T,A_1", "B_2" }, Slides());
        }

        [Fact]
        public void SpreadTakesMembersOfAGroupAndLeavesTheGroupAsItWas()
        {
            PPT.Run("slide", "rect A 10 10 50 50", "oval B 70 10 50 50", "rect C 130 10 50 50", "group G A B C", "slide", "goto 2",
                    "select G/A G/B", "click button196");
            // The copies land on the empty slide 3 and on a new slide 4. Slide 1 stays empty.
            Assert.Equal(new[] { "", "G", "A_1", "B_2" }, Slides());
            Assert.Equal("A,B,C", PPT.On(() => string.Join(",", PPT.Host.Presentation.Slides[2].Shapes["G"].GroupItems.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().Select(x => x.Name))));
        }

        // ---------------------------------------------------------------- windows
        private static readonly (string Button, string Form)[] Windows = { ("button80", "Color_Picker"), ("button27", "Teachers"), ("button73", "Align_Classics"),
            ("button74", "Table_Calculation"), ("button85", "Text_Unity"), ("button25", "Time_Clock"), ("button26", "Time_Count"), ("button90", "OK_Fast") };

        [Fact]
        public void EachWindowDisablesItsButtonUntilItCloses()
        {
            // All eight are clicked, and then the open windows are listed.
            var o = PPT.Run(Windows.Select(w => "click " + w.Button).Concat(new[] { "windows" }).ToArray());
            Assert.All(Windows, w => Assert.Contains("窗口 " + w.Form + " ", o));
            Assert.All(Windows, w => Assert.False(Enabled(w.Button)));
            PPT.More(Windows.Select(w => "close " + w.Form).ToArray());
            Assert.All(Windows, w => Assert.True(Enabled(w.Button)));
        }

        [Fact]
        public void ColourPickerShowsTheFillAndRecoloursItByCommand()
        {
            PPT.Run("rect A 10 10 100 50", "fill A 200 100 50", "select A", "click button80");
            Assert.StartsWith("RGB: 200,100,50" + Environment.NewLine + "HSL: ", Text("label1"));
            PPT.More("type textBox1 rgb 10", "enter textBox1");
            // The command "rgb 10" adds 10 to each channel: 200,100,50 becomes 210,110,60, packed
            // as R + G×256 + B×65536.
            Assert.Equal(210 + 110 * 256 + 60 * 65536, PPT.On(() => PPT.Host.Find("A").Fill.ForeColor.RGB));
            Assert.StartsWith("RGB: 210,110,60", Text("label1"));
        }

        [Fact]
        public void TeachersListsTheEnglishWordsAndSpeaksThem()
        {
            var said = new StringWriter(); var console = Console.Out;
            // Speech output goes to the console, so it is captured here. It is restored in finally
            // before the assertions run.
            Console.SetOut(said);
            try
            {
                PPT.Run("textbox T 10 10 400 40 \"Hello world, 你好 it's fine.\"", "click button27");
                // Only the English words are listed. The comma and full stop are stripped, the
                // apostrophe is kept, and the Chinese is dropped.
                Assert.Equal(new[] { "Hello", "world", "it's", "fine" }, PPT.On(() => ((System.Windows.Forms.ListBox)PPT.Host.Control("listBox1")).Items.Cast<string>().ToArray()));
                PPT.More("choose listBox1 world", "press button1");
            }
            finally { Console.SetOut(console); }
            // Choosing an item speaks that word, and button1 then speaks the whole list joined by
            // spaces.
            Assert.Equal("语音: world\n语音: Hello world it's fine\n", said.ToString().Replace("\r", ""));
        }

        [Fact]
        public void AlignLinesShapesUpOrPutsOneAtTheSlidesEdge()
        {
            PPT.Run("rect A 10 10 100 50", "rect B 200 100 50 80", "select A B", "click button73", "press button1", "select A", "press button6");
            // button1 gives B the same left as A (10). button6 moves A alone to the slide's bottom
            // edge: 540 − 50 = 490.
            Assert.Equal(new[] { 10f, 10f, 490f }, PPT.On(() => new[] { PPT.Host.Find("A").Left, PPT.Host.Find("B").Left, PPT.Host.Find("A").Top }));
        }

        [Fact]
        public void TableSumFillsTheLastColumnAndRow()
        {
            var o = PPT.Run("table Tb 3 3 10 10 300 120", "cell Tb 1 1 1", "cell Tb 1 2 2.5", "cell Tb 2 1 x", "cell Tb 2 2 4",
                            "select Tb", "click button74", "press button1", "print");
            // Rows sum into the last column and columns into the last row. The non-numeric "x"
            // adds nothing, so row 2 totals 4, column 1 totals 1, and the corner is 3.5 + 4 = 7.5.
            Assert.Contains("| 1 | 2.5 | 3.5\n    | x | 4 | 4\n    | 1 | 6.5 | 7.5", o.Replace("\r", ""));
        }

        [Fact]
        public void TextSettingsApplyToTheSelectedShapesOrToWholeSlides()
        {
            PPT.Run("textbox T 10 10 300 40 abc", "textbox U 10 100 300 40 def", "select T", "click button85",
                    "type textBox1 宋体", "type textBox2 30", "press button1");
            Func<string, string> font = n => PPT.On(() => PPT.Host.Find(n).TextFrame2.TextRange.Font.Name + " " + PPT.Host.Find(n).TextFrame2.TextRange.Font.Size);
            Assert.Equal("宋体 30", font("T"));
            // U was not selected, so it keeps its font.
            Assert.NotEqual("宋体 30", font("U"));
            PPT.More("selectslides 1", "type textBox1 黑体", "type textBox2 12", "press button1");
            Assert.Equal(new[] { "黑体 12", "黑体 12" }, new[] { font("T"), font("U") });
        }

        [Fact]
        public void ClockShowsTheTimeEverySecond()
        {
            PPT.Run("click button25");
            var first = Text("label1");
            Assert.Matches(@"^\d\d:\d\d:\d\d$", first);
            PPT.More("wait 1100");
            // After 1.1 s the seconds field must have changed.
            Assert.NotEqual(first, Text("label1"));
        }

        [Fact]
        public void CountdownShowsTimeLeftAndSaysWhenItIsUp()
        {
            PPT.Run("click button26", "type textBox1 0.02", "press button1");
            Assert.Equal("00:02", Text("label1"));
            PPT.More("wait 2300");
            // After 2.3 s the label reads 00:00, and exactly one message is raised.
            Assert.Equal("00:00", Text("label1"));
            Assert.Equal(new[] { "时间到" }, PPT.Host.Messages);
        }

        [Fact]
        public void QuickToolsRunAToolByItsLabel()
        {
            var o = PPT.Run("rect A 10 10 100 50", "fill A 0 128 255", "select A", "click button90", "choose listBox1 颜色转文本", "print",
                            "choose listBox1 时钟", "choose listBox1 时钟", "windows");
            Assert.Contains("文字 \"0,128,255\"", o);
            // Splitting on the listing gives two parts, so the clock window appears once even
            // though it was chosen twice.
            Assert.Equal(2, o.Split(new[] { "窗口 Time_Clock " }, StringSplitOptions.None).Length);
        }

        [Fact]
        public void WindowJobWithNothingSelectedSaysSoOnce()
        {
            PPT.Run("click button74", "select", "press button1");
            // The table window raises one message when it finds no table selected.
            Assert.Equal(new[] { "请先选中一个表格" }, PPT.Host.Messages);
        }

        [Fact]
        public void HomePageOpensInTheBrowser()
        {
            // The whole log must be exactly one open line for the home page.
            Assert.Equal("打开: http://addin-home.example\n", Opened("click button79"));
        }
    }
}
