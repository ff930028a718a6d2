/*
 * Starts the part's windows the way the host's ribbon does and checks their controls, the files
 * they write and their effect on the slides. The tests cover the pane's titled panels, the about
 * box, the effect-tidying window, the random-show window and the picture-transparency window.
 * Scripts run through PPT.Run and continue with PPT.More; other checks read controls and bitmaps
 * directly. Text reads a control's text on the host's thread, Alphas samples the transparency of
 * saved pictures, and RedBluePicture writes an input picture into PPT.Folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Part 002 started as the host starts it: its pane, and its windows 关于, 形文规整, 随机放映 and 图片透明.</summary>
    public class Part002WindowsTests
    {
        private static string Text(string control) { return PPT.On(() => PPT.Host.Control(control).Text); }
        /// <summary>The alpha of a saved picture's pixels across its middle row, at the given fractions of its width.</summary>
        private static int[] Alphas(string file, params double[] at)
        {
            // Each fraction x picks the column x·(Width − 1), so 1.0 is the last column, on the
            // middle row.
            using (var b = new Bitmap(Path.Combine(PPT.Folder, file)))
                return at.Select(x => (int)b.GetPixel((int)(x * (b.Width - 1)), b.Height / 2).A).ToArray();
        }
        private static void RedBluePicture(string file)
        {
            // The picture is written on the host's thread. The 0 is returned only because On takes
            // a function that returns a value.
            PPT.On(() =>
            {
                using (var b = new Bitmap(40, 20))
                {
                    using (var g = Graphics.FromImage(b)) { g.Clear(Color.Red); g.FillRectangle(Brushes.Blue, 20, 0, 20, 20); }
                    b.Save(Path.Combine(PPT.Folder, file), System.Drawing.Imaging.ImageFormat.Png);
                }
                return 0;
            });
        }

        [Fact]
        public void PaneOpensWithItsSevenTitledPanels()
        {
            bool open = PPT.On(() => PPT.Host.AddIns.SelectMany(a => a.CustomTaskPanes).Any(p => p.Visible));
            // The toggle click is sent only when no pane is visible, so the pane ends up open
            // either way.
            var o = PPT.Run(open ? "windows" : "click 002:toggleButton1", "windows");
            Assert.Contains("任务窗格 \"便捷\"", o);
            Assert.Equal(new[] { "读取粘贴", "行距设置", "参数命令", "图形工具", "滑块调节", "组合交换", "对齐参考线" },
                         Enumerable.Range(1, 7).Select(i => Text("label" + i)));
            // Each label's parent must hold exactly one direct child, not nested deeper, named
            // with the same number.
            Assert.All(Enumerable.Range(1, 7), i => Assert.Equal("panel" + i, PPT.On(() => PPT.Host.Control("label" + i).Parent.Controls.Find("panel" + i, false).Single().Name)));
        }

        [Fact]
        public void AboutShowsTitleVersionAndCopyright()
        {
            var o = PPT.Run("click 002:button3", "windows");
            Assert.Contains("窗口 AboutOKPlus \"关于\"", o);
            Assert.Equal(new[] { "OneKeyTools", "版本：1.0.0.0", "Copyright © 2018" }, new[] { "labelN1", "labelN2", "labelN3" }.Select(Text));
        }

        [Fact]
        public void TidyShapesRemovesTheCheckedEffectsOnTheSelectedSlidesOnly()
        {
            // Slide 1 has A with shadow, glow and reflection, plus a group whose member C has
            // glow; slide 2 has E with a shadow. Only slide 1 is selected when the tidy runs.
            var o = PPT.Run("rect A 10 10 100 50", "prop A Shadow.Visible msoTrue", "prop A Glow.Radius 5", "prop A Reflection.Type msoReflectionType1",
                            "oval C 300 100 50 50", "oval D 400 100 50 50", "group G C D", "prop G/C Glow.Radius 5",
                            "slide", "rect E 10 10 100 50", "prop E Shadow.Visible msoTrue",
                            "click 002:button2", "selectslides 1", "check checkBoxPlus1", "check checkBoxPlus3", "press buttonDark1", "print");
            // The line break after 映像 shows that A keeps only its reflection; the \r characters
            // are removed first.
            Assert.Contains("A [AutoShape Rectangle] 10,10 100x50 填充 #4472C4 线条 #2F4F7F 1 映像\n", o.Replace("\r", ""));
            Assert.Contains("C [AutoShape Oval] 300,100 50x50 填充 #4472C4 线条 #2F4F7F 1\n", o.Replace("\r", ""));
            // E is on the unselected slide, so its shadow stays.
            Assert.Contains("E [AutoShape Rectangle] 10,10 100x50 填充 #4472C4 线条 #2F4F7F 1 阴影", o);
        }

        [Fact]
        public void TidyTextRemovesTheCheckedTextEffectsAndNeedsSlides()
        {
            // The first press happens with a shape selected, which gives the message; the second
            // press, with slide 1 selected, removes the checked effects.
            var o = PPT.Run("textbox T 10 10 200 40 你好", "prop T TextFrame2.TextRange.Font.Bold msoTrue", "prop T TextFrame2.TextRange.Font.Italic msoTrue",
                            "prop T TextFrame2.TextRange.Font.Glow.Radius 3", "click 002:button2", "select T", "press buttonLight1",
                            "selectslides 1", "check checkBoxPlus3", "check checkBoxPlus6", "press buttonLight1", "print");
            Assert.Contains("消息: 请选中幻灯片", o);
            // Bold and glow are gone and only the italic style is still listed.
            Assert.Contains("文字 \"你好\" (斜体)", o);
        }

        [Fact]
        public void RandomShowShufflesRunsAndRestoresOnClosing()
        {
            // A show started another way reaches the form at its begin (shuffled into "OKPlus") and at its end (slide 1 selected).
            var o = PPT.Run("slide", "slide", "slide", "click 002:button11", "ribbon", "show", "windows", "goto 3", "endshow", "print");
            // The button is unavailable while the form is open.
            Assert.Contains("button11 随机放映 (不可用)", o);
            Assert.Contains("放映设置: ppShowNamedSlideShow OKPlus (自定义放映: OKPlus)", o);
            Assert.Contains("选中: ppSelectionSlides 1", o);
            o = PPT.More("press buttonDark1", "windows", "endshow", "close RandShow", "ribbon", "windows");
            // The slide order shown for the show is taken from the line that starts with 放映.
            var order = o.Split('\n').Single(l => l.StartsWith("放映: ")).Trim().Substring("放映: 幻灯片 ".Length).Split(new[] { ", " }, StringSplitOptions.None);
            // Sorted, the order must be exactly 1 to 4: each slide is shown once, in some order.
            Assert.Equal(new[] { "1", "2", "3", "4" }, order.OrderBy(x => x));
            Assert.Single(o.Split('\n'), l => l.StartsWith("放映设置"));
            // After the form is closed the button is listed without the unavailable mark.
            Assert.Contains("button11 随机放映,", o);
        }

        [Fact]
        public void PicTransparentImportsFadesAndExportsInPlaceOfTheShape()
        {
            var o = PPT.Run("rect A 100 100 200 100", "fill A 255 0 0", "click 002:button6", "check checkBoxPlus1", "select A", "press buttonDark1",
                            "set TtrackBarPlus Value 50", "press TtrackBarPlus", "answer pt-h.png", "press pictureBox1 right",
                            "press vradioButtonPlus", "type TtextBoxPlus 100", "enter TtextBoxPlus", "answer pt-v.png", "press pictureBox1 right",
                            "press buttonLight1", "print");
            Assert.Contains("保存文件: pt-h.png", o);
            Assert.DoesNotContain("出错", o);
            // After the horizontal fade, the left edge is almost transparent, the point at 0.2 is
            // part-transparent and the point at 0.75 is opaque.
            var h = Alphas("pt-h.png", 0.02, 0.2, 0.75);
            Assert.True(h[0] < 20 && h[1] > 80 && h[1] < 180 && h[2] == 255, string.Join(",", h));
            // After the vertical fade, the top rows are nearly transparent and the bottom rows are
            // nearly opaque.
            using (var v = new Bitmap(Path.Combine(PPT.Folder, "pt-v.png")))
                Assert.True(v.GetPixel(v.Width * 3 / 4, 2).A < 10 && v.GetPixel(v.Width * 3 / 4, v.Height - 3).A > 200);
            // The last press pastes the picture at the shape's place with a height of 100 and
            // removes A.
            Assert.Matches(@"Picture \d+ \[Picture\] 100,100 [\d.]+x100 图片", o);
            Assert.DoesNotContain("A [AutoShape", o.Substring(o.LastIndexOf("> print")));
        }

        [Fact]
        public void PicTransparentOpensAFileFlipsItFadesItEvenlyThenDownwardAndPastesItCentred()
        {
            // The input picture is red on the left half and blue on the right half, 40x20 px.
            RedBluePicture("pt-in.png");
            var o = PPT.Run("click 002:button6", "check checkBoxPlus1", "answer pt-in.png", "press pictureBox1 left", "check checkBoxPlus1",
                            "press allradioButtonPlus");
            // A paste of line breaks only into the value box pastes nothing and leaves the clipboard as it was.
            Assert.Equal("\r\n", PPT.On(() =>
            {
                // Sends the paste message (0x0302) straight to the box's WndProc with the
                // clipboard holding only a line break.
                var box = PPT.Host.Control("TtextBoxPlus");
                System.Windows.Forms.Clipboard.SetText("\r\n");
                box.GetType().GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                   .Invoke(box, new object[] { System.Windows.Forms.Message.Create(box.Handle, 0x0302, IntPtr.Zero, IntPtr.Zero) });
                return System.Windows.Forms.Clipboard.GetText();
            }));
            o += PPT.More("type TtextBoxPlus 40", "enter TtextBoxPlus", "answer pt-out.png", "press pictureBox1 right",
                          "press vradioButtonPlus", "type TtextBoxPlus 50", "enter TtextBoxPlus", "answer pt-v2.png", "press pictureBox1 right",
                          "press buttonLight1", "print");
            Assert.Contains("打开文件: pt-in.png", o);
            using (var b = new Bitmap(Path.Combine(PPT.Folder, "pt-out.png")))
            {
                Color left = b.GetPixel(2, 10), right = b.GetPixel(37, 10);
                // The colours are swapped left to right, so the picture was flipped. An opacity of
                // 40 leaves 255 × 0.6 = 153 on every pixel.
                Assert.True(left.A == 153 && left.B > 250 && left.R < 5 && right.A == 153 && right.R > 250 && right.B < 5, left + " " + right);
            }
            // The vertical fade takes the evened picture as its base and fades its top half row by row.
            using (var b = new Bitmap(Path.Combine(PPT.Folder, "pt-v2.png")))
                Assert.Equal("76 76 153 153", string.Join(" ", b.GetPixel(2, 5).A, b.GetPixel(37, 5).A, b.GetPixel(2, 15).A, b.GetPixel(37, 15).A));
            // The 30x15-pt picture is pasted centred on the slide: (960 − 30)/2 = 465 and (540 −
            // 15)/2 = 262.5.
            Assert.Contains("[Picture] 465,262.5 30x15 图片", o);
        }
    }
}
