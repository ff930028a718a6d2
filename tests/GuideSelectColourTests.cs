/*
 * Runs scripted ribbon clicks through PPT.Run and PPT.More, then checks the printed slide dump,
 * the host's message list or shape properties read inside PPT.On. The scripts cover guide lines,
 * selection helpers, colour tools, text tools and a saved ribbon option. Each guide test goes
 * through the shared Guides method, which checks the same three cases for every guide button.
 * PPT.More continues the presentation that the last PPT.Run built, so in those tests the order of
 * the two calls matters.
 */
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace Tests
{
    /// <summary>Part 001: guides, selection helpers, colour and text tools.</summary>
    public class GuideSelectColourTests
    {
        /// <summary>
        /// Escaping the part makes brackets, dots and '#' match literally, and Matches counts
        /// non-overlapping hits. That is why the assertions can count whole printed lines.
        /// </summary>
        private static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

        // Each guide job: nothing selected (slide guides, black on the white background), a red shape (guides in its
        // box, white from the fill's lightness), two selected slides (slide guides on each). Guides as "left,top wxh".
        private static void Guides(string button, bool dash, string slideV, string slideH, string shapeV, string shapeH)
        {
            // Because the button is clicked three times, slide 1 gets a slide guide pair twice:
            // once with nothing selected and once as one of the two selected slides. Slide 2 gets
            // it once, so each slide guide line is counted 3 times and each shape guide line once.
            var o = PPT.Run("rect R 100 100 200 100", "fill R 255 0 0", "click " + button, "select R", "click " + button,
                "slide", "selectslides 1 2", "click " + button, "print");
            // The trailing newline stops a solid line from also matching the start of a dashed
            // one.
            string Line(string at, string colour) => "line01 [Line] " + at + " 无填充 线条 " + colour + " 1" + (dash ? " Dash" : "") + "\n";
            Assert.Equal(3, Count(o, Line(slideV, "#000000")));
            Assert.Equal(3, Count(o, Line(slideH, "#000000")));
            Assert.Equal(1, Count(o, Line(shapeV, "#FFFFFF")));
            Assert.Equal(1, Count(o, Line(shapeH, "#FFFFFF")));
            // The new slide holds only the two guides drawn while both slides were selected, which
            // proves slide 2 was not skipped.
            Assert.Contains("幻灯片 2: 2 个形状", o);
        }

        /// <summary>
        /// With the 960x540 slide, 960×0.382 = 366.72 and 540×0.382 = 206.28. With the 200x100
        /// shape at 100,100, 100+200×0.382 = 176.4 and 100+100×0.382 = 138.2.
        /// </summary>
        [Fact]
        public void GoldenGuides382() { Guides("button70", false, "366.72,0 0x540", "0,206.28 960x0", "176.4,100 0x100", "100,138.2 200x0"); }

        /// <summary>
        /// The same arithmetic uses 0.618: 960×0.618 = 593.28 and 540×0.618 = 333.72 on the slide,
        /// then 100+123.6 = 223.6 and 100+61.8 = 161.8 in the shape.
        /// </summary>
        [Fact]
        public void GoldenGuides618() { Guides("button71", false, "593.28,0 0x540", "0,333.72 960x0", "223.6,100 0x100", "100,161.8 200x0"); }

        /// <summary>
        /// Both slots hold vertical lines here: thirds of 960 are 320 and 640, and thirds of the
        /// shape's width give 100+66.67 and 100+133.33. The lines are dashed.
        /// </summary>
        [Fact]
        public void ThirdsVertical() { Guides("button86", true, "320,0 0x540", "640,0 0x540", "166.67,100 0x100", "233.33,100 0x100"); }

        /// <summary>
        /// Thirds of 540 are 180 and 360, and thirds of the shape's height give 100+33.33 and
        /// 100+66.67.
        /// </summary>
        [Fact]
        public void ThirdsHorizontal() { Guides("button87", true, "0,180 960x0", "0,360 960x0", "100,133.33 200x0", "100,166.67 200x0"); }

        /// <summary>
        /// The cross passes through the centres: 480,270 for the slide and 200,150 for the 200x100
        /// shape at 100,100.
        /// </summary>
        [Fact]
        public void CentreCross() { Guides("button91", true, "480,0 0x540", "0,270 960x0", "200,100 0x100", "100,150 200x0"); }

        [Fact]
        public void GuideColourFollowsBackgroundForALine()
        {
            // On a black background, the thirds around the selected line give two dashed lines and
            // the cross on the bare slide gives two more. All four come out white.
            var o = PPT.Run("background 0 0 0", "line L 100 100 300 100", "select L", "click button86", "select", "click button91", "print");
            Assert.Equal(4, Count(o, "无填充 线条 #FFFFFF 1 Dash"));
        }

        [Fact]
        public void ClearGuides()
        {
            // A shape selected: nothing is cleared, quietly; nothing selected: the current slide; slides: each of them.
            PPT.Run("rect R 100 100 200 100", "click button70", "slide", "click button91", "slide", "click button86");
            // The first Run left guides on three slides: two on slide 1 beside R, two on slide 2
            // and two on slide 3.
            var o = PPT.More("goto 1", "select R", "click button72", "print", "select", "click button72", "selectslides 2 3", "click button72", "print");
            // With R selected, slide 1 still has R plus its two guides afterwards.
            Assert.Contains("幻灯片 1 (当前): 3 个形状", o);
            Assert.Contains("幻灯片 1: 1 个形状\n  R [AutoShape", o);
            Assert.Contains("幻灯片 2 (当前): 0 个形状", o);
            Assert.Contains("幻灯片 3: 0 个形状", o);
            // Neither a message nor an error line may appear in any of the three clear cases.
            Assert.DoesNotMatch("消息|出错", o);
        }

        [Fact]
        public void SameParitySelect()
        {
            // B is the second shape, so the shapes with even positions are picked. The same rule
            // applies to slides: selecting slide 2 of four picks slides 2 and 4.
            var o = PPT.Run("rect A 10 10 50 50", "rect B 70 10 50 50", "rect C 130 10 50 50", "rect D 190 10 50 50",
                "select B", "click button65", "print", "slide", "slide", "slide", "selectslides 2", "click button65", "print");
            Assert.Contains("选中: ppSelectionShapes B, D", o);
            Assert.Contains("选中: ppSelectionSlides 2, 4", o);
        }

        [Fact]
        public void SameParitySelectWithNothingOrInAGroup()
        {
            // With nothing selected, the odd positions are picked.
            var o = PPT.Run("rect A 10 10 50 50", "rect B 70 10 50 50", "rect C 130 10 50 50", "click button65", "print");
            Assert.Contains("选中: ppSelectionShapes A, C", o);
            // Selecting a member of a group restricts the parity choice to the group's items.
            o = PPT.Run("rect A 10 10 50 50", "rect B 70 10 50 50", "rect C 130 10 50 50", "group G A B C",
                "select G/A", "click button65", "print");
            Assert.Contains("选中: ppSelectionShapes A, C", o);
        }

        [Fact]
        public void SameSizeSelect()
        {
            // Only width and height count: oval B matches rectangle A, and the 80-wide C does not.
            // The second shape named A prints as A_4.
            var o = PPT.Run("rect A 10 10 50 50", "oval B 70 10 50 50", "rect C 130 10 80 50", "rect A 220 10 50 50",
                "select A", "click button95", "print");
            Assert.Contains("A_4 [AutoShape Rectangle] 220,10", o);
            Assert.Contains("选中: ppSelectionShapes A, B, A_4", o);
        }

        [Fact]
        public void SelectionJobWithNothingSelectedSaysSo()
        {
            var o = PPT.Run("rect A 10 10 50 50", "click button95");
            Assert.Equal(1, Count(o, "消息: 本功能可同时选中当前页面中与所选形状相同尺寸的形状"));
        }

        [Fact]
        public void SameFillSelect()
        {
            // A, B and C keep the default solid fill. D's gradient and the text box T are left
            // out, and the newline proves nothing follows C.
            var o = PPT.Run("rect A 10 10 50 50", "oval B 70 10 50 50", "rect C 130 10 80 50", "rect D 220 10 50 50",
                "textbox T 300 10 50 50 x", "gradient D 255 0 0 0 0 255", "select C", "click button101", "print");
            Assert.Contains("选中: ppSelectionShapes A, B, C\n", o);
        }

        [Fact]
        public void MergeTextBoxes()
        {
            // The merged box appears at 220,10, which is T2's left plus its width of 100. The two
            // texts join with no separator.
            var o = PPT.Run("textbox T1 10 10 100 40 Hello", "textbox T2 120 10 100 40 World", "select T1 T2", "click button34", "print");
            Assert.Contains("[TextBox] 220,10 100x", o);
            Assert.Contains("文字 \"HelloWorld\"", o);
            // A slide selection is refused with a single message asking for at least two text
            // boxes.
            PPT.More("selectslides 1", "click button34");
            Assert.Equal(new[] { "请选中至少2个文本框" }, PPT.Host.Messages);
            // A line between the boxes in the selection is passed over rather than breaking the
            // merge.
            o = PPT.Run("textbox T1 10 10 100 40 Hello", "line L 10 60 100 60", "textbox T2 120 10 100 40 World", "select T1 L T2", "click button34", "print");
            Assert.Contains("文字 \"HelloWorld\"", o);
        }

        [Fact]
        public void MergeTextBoxesInsideAGroup()
        {
            var o = PPT.Run("textbox T1 10 10 100 40 Hello", "textbox T2 120 10 100 40 World", "group G T1 T2",
                "select G/T1 G/T2", "click button34", "print");
            Assert.Contains("文字 \"HelloWorld\"", o);
        }

        [Fact]
        public void MarginsToZeroOnWholeSlidesPassOverShapesWithoutText()
        {
            // The line has no text frame to change, yet no error may be printed, and the text box
            // still gets all four margins set to zero.
            var o = PPT.Run("line L 10 200 200 200", "textbox T 10 10 100 40 Hello", "selectslides 1", "click button76");
            Assert.DoesNotContain("出错", o);
            Assert.Equal(new[] { 0f, 0f, 0f, 0f }, PPT.On(() => { var t = PPT.Host.Find("T").TextFrame2; return new[] { t.MarginLeft, t.MarginRight, t.MarginTop, t.MarginBottom }; }));
        }

        [Fact]
        public void GradientToSwatches()
        {
            // Each gradient stop becomes a solid 100x50 swatch. The swatches are stacked at x 820,
            // each one a shape height (50) below the last.
            var o = PPT.Run("rect G 10 10 100 50", "gradient G 255 0 0 0 0 255", "select G", "click button35", "print");
            Assert.Contains("[AutoShape Rectangle] 820,0 100x50 填充 #FF0000\n", o);
            Assert.Contains("[AutoShape Rectangle] 820,50 100x50 填充 #0000FF\n", o);
        }

        [Fact]
        public void SwatchesToGradient()
        {
            // B is the only fill given a fourth value. In the printed result only the middle stop
            // carries the extra ~0.5, while the three stops sit evenly at 0, 0.5 and 1.
            var o = PPT.Run("rect A 10 10 50 50", "rect B 70 10 50 50", "rect C 130 10 50 50", "fill A 255 0 0", "fill B 0 255 0 0.5",
                "fill C 0 0 255", "select A B C", "click button36", "print");
            Assert.Contains("[AutoShape Rectangle] 720,0 100x100 渐变 #FF0000@0/#00FF00@0.5~0.5/#0000FF@1\n", o);
        }

        [Fact]
        public void ColourAsRgbTextInAGroup()
        {
            // Selecting the group converts each member: A's fill 10,20,30 is #0A141E and replaces
            // the text "old". B's default fill #4472C4 prints as 68,114,196.
            var o = PPT.Run("rect A 10 10 50 50", "rect B 70 10 50 50", "fill A 10 20 30", "text A old", "group G A B", "select G", "click button37", "print");
            Assert.Contains("填充 #0A141E 线条 #2F4F7F 1 文字 \"10,20,30\"", o);
            Assert.Contains("填充 #4472C4 线条 #2F4F7F 1 文字 \"68,114,196\"", o);
        }

        [Fact]
        public void ColourAsHslText()
        {
            // HSL on a 0–255 scale: hue 30° × 255/360 = 21.25 rounds to 21, saturation is full at
            // 255, and lightness (255+0)/2 = 127.5 rounds to 128.
            var o = PPT.Run("rect A 10 10 100 50", "fill A 255 128 0", "text A old text", "select A", "click button38", "print");
            Assert.Contains("文字 \"21,255,128\"", o);
        }

        [Fact]
        public void ColourTextJobWithNothingSelectedSaysSo()
        {
            var o = PPT.Run("rect A 10 10 50 50", "click button37");
            Assert.Equal(1, Count(o, "消息: 选中至少1个纯色矢量形状"));
            // Slides selected: each colour job says so too.
            PPT.Run("rect A 10 10 50 50", "selectslides 1", "click button35", "click button36", "click button37", "click button38");
            Assert.Equal(new[] { "请先选中一个带渐变填充的矢量形状", "请选择至少两个纯色矢量形状", "选中至少1个纯色矢量形状", "选中至少1个纯色矢量形状" }, PPT.Host.Messages);
        }

        [Fact]
        public void ColourBrush()
        {
            // The first selected shape, P, is the source. Q takes its fill, and R's gradient is
            // replaced by it. The second brush then uses the line L as the source, so only Q's
            // outline turns green.
            var o = PPT.Run("rect P 10 10 50 50", "fill P 200 0 0", "rect Q 70 10 50 50", "rect R 130 10 50 50", "gradient R 1 2 3 4 5 6",
                "line L 10 100 100 100", "outline L 0 200 0", "select P Q R", "click button93", "select L Q", "click button93", "print");
            Assert.Contains("Q [AutoShape Rectangle] 70,10 50x50 填充 #C80000 线条 #00C800 1\n", o);
            Assert.Contains("R [AutoShape Rectangle] 130,10 50x50 填充 #C80000 线条 #2F4F7F 1\n", o);
        }

        [Fact]
        public void ColourBrushOnText()
        {
            PPT.Run("textbox T 10 10 200 40 abcdef", "font T 18 255 0 0");
            // The int colour 65280 is pure green in the R + G×256 + B×65536 packing, and 255 is
            // pure red.
            PPT.On(() => PPT.Host.Find("T").TextFrame.TextRange.Characters(2, 1).Font.Color.RGB = 65280);
            PPT.More("selecttext T 1 3", "click button93");
            var colours = PPT.On(() => Enumerable.Range(1, 6).Select(i => PPT.Host.Find("T").TextFrame.TextRange.Characters(i, 1).Font.Color.RGB).ToArray());
            // Characters 2 to 4 come out green: the selected run begins with the green character,
            // and its colour spreads to the rest of the run. Characters 1, 5 and 6 stay red.
            Assert.Equal(new[] { 255, 65280, 65280, 65280, 255, 255 }, colours);
        }

        [Fact]
        public void ZeroTextMargins()
        {
            PPT.Run("textbox T 10 10 100 40 Hi", "rect R 200 10 100 40", "select T", "click button76");
            var m = PPT.On(() => new[] { "T", "R" }.SelectMany(n => { var f = PPT.Host.Find(n).TextFrame2; return new[] { f.MarginLeft, f.MarginRight, f.MarginTop, f.MarginBottom }; }).ToArray());
            Assert.Equal(new float[] { 0, 0, 0, 0 }, m.Take(4));
            // R was not selected, so its margins stay at their non-zero defaults.
            Assert.NotEqual(0, m.Skip(4).Sum());
            // A slide selection then reaches R as well.
            PPT.More("selectslides 1", "click button76");
            Assert.Equal(0, PPT.On(() => PPT.Host.Find("R").TextFrame2.MarginLeft));
        }

        [Fact]
        public void FontOptionIsSaved()
        {
            // The settings type is looked up by name across the loaded assemblies, and its static
            // Default instance is read.
            var settings = (ApplicationSettingsBase)System.AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("OneKeyTools_PPT.Properties.Settings"))
                .First(t => t != null).GetProperty("Default").GetValue(null);
            // Two rounds toggle the box on and then off, so the test covers saving both values.
            foreach (var round in new[] { 1, 2 })
            {
                PPT.Run("click checkBox2");
                var on = PPT.On(() => ((RibbonCheckBox)PPT.Host.Ribbon("checkBox2")).Checked);
                // Reload rereads the stored settings, so the assertion sees what was persisted,
                // not the in-memory value.
                settings.Reload();
                Assert.Equal(on, (bool)settings["fontcan"]);
            }
        }
    }
}
