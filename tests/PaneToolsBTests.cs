/*
 * Drives the add-in's convenience pane through PPT.Run and PPT.More scripts and checks the
 * outcome. The outcome is read either from the printed dump or from the PowerPoint object model,
 * read on the host's thread through PPT.On. Every script passes through Pane, which prepends the
 * toggle click only when no task pane is visible yet, so the tests do not depend on the order they
 * run in. Run begins a script and More continues it, so later steps in a test rely on the shapes,
 * selection and slider mode left by earlier ones. The helpers format places to one decimal in the
 * invariant culture, read a private pane field and the persisted settings by reflection, and write
 * a small two-colour picture for the picture tests.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

namespace Tests
{
    /// <summary>Part 002's pane "便捷" (opened by toggleButton1): shape tools, slider, structure, colour, align menus, guides.</summary>
    public class PaneToolsBTests
    {
        /// <summary>The lines, after opening the pane if it is not open yet.</summary>
        private static string[] Pane(string[] first, params string[] more) { return Pane(first.Concat(more).ToArray()); }
        /// <summary>
        /// The toggle click is added only when no add-in's custom pane is visible, since pressing
        /// the toggle on an open pane would close it again.
        /// </summary>
        private static string[] Pane(params string[] lines)
        {
            bool open = PPT.On(() => PPT.Host.AddIns.SelectMany(a => a.CustomTaskPanes).Any(p => p.Visible));
            return (open ? new string[0] : new[] { "click 002:toggleButton1" }).Concat(lines).ToArray();
        }
        /// <summary>A printed shape line that ends with the text (name and kind, place, size, formats).</summary>
        private static bool Has(string printed, string end) { return printed.Split('\n').Any(l => l.TrimEnd().EndsWith(end)); }
        /// <summary>
        /// The part is escaped so that '[', '.' and '#' in printed shape lines match literally;
        /// Regex.Matches counts matches that do not overlap.
        /// </summary>
        private static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }
        /// <summary>
        /// Rounds to one decimal (midpoint to even) and prints with the invariant culture, so 257.5
        /// prints as "257.5" and 100.0 as "100" whatever the machine's decimal separator.
        /// </summary>
        private static string N(float f) { return Math.Round(f, 1).ToString(CultureInfo.InvariantCulture); }
        /// <summary>"left,top widthxheight" of shapes on the current slide, to 0.1 pt, joined by "|".</summary>
        private static string Box(params string[] names)
        {
            // Each name goes to PPT.Host.Find unchanged, so a path such as "G/G2" reaches a group
            // member. All shapes are read inside one PPT.On call.
            return PPT.On(() => string.Join("|", names.Select(PPT.Host.Find).Select(s => N(s.Left) + "," + N(s.Top) + " " + N(s.Width) + "x" + N(s.Height))));
        }
        /// <summary>
        /// A thin alias of PPT.On, used where a test reads a value from the object model rather
        /// than from the printed dump.
        /// </summary>
        private static T Model<T>(Func<T> f) { return PPT.On(f); }
        /// <summary>A field of the pane (call on the host's thread).</summary>
        private static object Field(string name)
        {
            // Climbs from panel1 through its parents to the control whose type is named PlusPane.
            // This must run inside PPT.On, and panel1 must sit inside such a control, or the climb
            // reaches a null parent.
            Control c = PPT.Host.Control("panel1");
            while (c.GetType().Name != "PlusPane") c = c.Parent;
            // Reads a non-public instance field by name. GetField returns null for an unknown
            // name, so a misspelt name ends in a NullReferenceException here.
            return c.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(c);
        }
        private static object Saved(string name)
        {
            return PPT.On(() =>
            {
                // The settings type is looked up by reflection in the assembly of AddIns[1], the
                // first add-in in that collection.
                var t = PPT.Host.AddIns[1].GetType().Assembly.GetType("OneKeyToolsPlus.Properties.Settings");
                var s = (System.Configuration.ApplicationSettingsBase)t.GetProperty("Default").GetValue(null);
                // Reload drops the cached values and reads the persisted ones, so the assertion
                // sees what the pane saved rather than what is only held in memory.
                s.Reload();
                return s[name];
            });
        }
        /// <summary>A 40x20 px picture (30x15 pt), left half red, right half blue.</summary>
        private static void Picture()
        {
            // Bitmap.Save needs the folder to exist; pb.png is rewritten on every call.
            Directory.CreateDirectory(PPT.Folder);
            using (var b = new Bitmap(40, 20))
            {
                // Clear paints all 40x20 pixels red, then the rectangle from x = 20 with width 20
                // paints the right half blue.
                using (var g = Graphics.FromImage(b)) { g.Clear(Color.Red); g.FillRectangle(Brushes.Blue, 20, 0, 20, 20); }
                b.Save(Path.Combine(PPT.Folder, "pb.png"), ImageFormat.Png);
            }
        }
        /// <summary>
        /// Prepended to guide tests to remove guides left by earlier ones. With nothing selected,
        /// buttonLight23 is pressed once plain and once with Ctrl held.
        /// </summary>
        private static readonly string[] NoGuides = { "select", "press buttonLight23", "hold ctrl", "press buttonLight23" };

        // ------------------------------------------------------------------ shape tools

        [Fact]
        public void InsertShapeCopiesBoundsOrFillsTheSlide()
        {
            Picture();
            // A rotated rectangle pressed with buttonLight7 yields a rounded rectangle with the
            // same bounds, rotation and fill. The new shape ends up selected.
            var o = PPT.Run(Pane("rect A 100 100 50 40", "rotate A 30", "select A", "press buttonLight7", "print"));
            Assert.True(Has(o, "[AutoShape RoundedRectangle] 100,100 50x40 旋转 30 填充 #4472C4"));
            // The new shape is second in z-order, above A. Its first adjustment is 0, so its
            // corners are not rounded.
            Assert.Equal(0f, Model(() => PPT.Slide.Shapes[2].Adjustments[1]));
            Assert.Contains("选中: ppSelectionShapes Rounded Rectangle", o);
            // With Ctrl held the shape is made to fill the whole slide instead; the picture is
            // cropped to the slide's shape.
            PPT.More("picture P 10 10 -1 -1 pb.png", "select P", "hold ctrl", "press buttonLight7");
            Assert.Equal("0,0 960x540", Box("P"));
            // 30x15 pt is wider than 16:9, so (30 - 15·16/9)/2 is cut from each side.
            Assert.Equal(1.67, Model(() => PPT.Host.Find("P").PictureFormat.CropLeft), 2);
        }

        [Fact]
        public void DuplicateExCopiesInPlaceAndSlides()
        {
            // buttonLight8 copies each selected shape onto the same place with the same name,
            // which is why every printed line appears twice.
            var o = PPT.Run(Pane("rect A 100 100 50 40", "oval B 300 100 20 20", "select A B", "press buttonLight8", "print"));
            Assert.Equal(2, Count(o, "A [AutoShape Rectangle] 100,100 50x40"));
            Assert.Equal(2, Count(o, "B [AutoShape Oval] 300,100 20x20"));
            // The copies are left selected, at z-order 3 and 4, above both originals.
            Assert.Equal(new[] { 3, 4 }, Model(() => PPT.Host.App.ActiveWindow.Selection.ShapeRange.Cast<Shape>().Select(s => s.ZOrderPosition).ToArray()));
            // With a slide selected the same button duplicates the slide, so slide 2 carries all
            // four shapes.
            o = PPT.More("selectslides 1", "press buttonLight8", "print");
            Assert.Contains("幻灯片 2: 4 个形状", o);
        }

        [Fact]
        public void OutCutTrimsWhatLiesOffTheSlide()
        {
            // A spans 900 to 1000 on a 960-pt slide, so trimming leaves 60 pt of its width. The
            // oval lies wholly on the slide, yet it is also turned into a freeform.
            PPT.Run(Pane("rect A 900 100 100 40", "oval O 400 100 40 40", "select A O", "press buttonLight9"));
            var shapes = Model(() => PPT.Slide.Shapes.Cast<Shape>().Select(s => new { s.Type, s.Left, s.Top, s.Width, s.Height }).ToList());
            Assert.Equal(2, shapes.Count);
            Assert.All(shapes, s => Assert.Equal(MsoShapeType.msoFreeform, s.Type));
            // A is the one whose left is past 800. The ranges allow about 1 pt either way, since a
            // freeform's bounds need not be exact.
            var a = shapes.Single(s => s.Left > 800);
            Assert.InRange(a.Width, 59, 61);
            Assert.InRange(a.Height, 39, 41);
        }

        [Fact]
        public void Paste2PicMakesPicturesInPlace()
        {
            // Worked bounds for an 80x60 box turned by 30°: the width is 80·cos30 + 60·sin30 ≈
            // 99.28 and the height is 80·sin30 + 60·cos30 ≈ 91.96, each plus the 1-pt line. Around
            // the centre 140,130 this gives a left of 140 − 50.14 = 89.86.
            var o = PPT.Run(Pane("rect A 100 100 80 60", "rotate A 30", "select A", "press buttonLight10", "print"));
            // The picture takes the turned bounds (line included), centred on the shape.
            Assert.True(Has(o, "[Picture] 89.86,83.52 100.28x92.96 图片"));
            // The source shape A is removed once its picture is in place.
            Assert.DoesNotContain(" A [", o);
            // Ctrl pastes a JPG: no transparent corners around an oval.
            PPT.More("oval B 300 300 40 40", "select B", "hold ctrl", "press buttonLight10");
            // Exports the selected picture to PNG and samples pixel 1,1, which lies outside the
            // circle.
            var corner = Model(() =>
            {
                var f = Path.Combine(PPT.Folder, "corner.png");
                PPT.Host.App.ActiveWindow.Selection.ShapeRange[1].Export(f, PpShapeFormat.ppShapeFormatPNG);
                using (var b = new Bitmap(f)) return b.GetPixel(1, 1);
            });
            Assert.Equal(Color.White.ToArgb(), corner.ToArgb());
            // Shift: a rectangle filled with the exported picture; the file is gone.
            o = PPT.More("rect D 400 300 50 50", "select D", "hold shift", "press buttonLight10", "print");
            Assert.True(Has(o, "[AutoShape Rectangle] 400,300 50x50 图片填充"));
            // The temporary export is deleted once it has been used as the fill.
            Assert.False(File.Exists(Path.Combine(PPT.Folder, "xshape.png")));
            // With the slide selected every shape on it is converted, so the three remaining
            // shapes all become pictures.
            o = PPT.More("selectslides 1", "press buttonLight10", "print");
            Assert.Contains("消息: 已将所选页面中的所有元素转为png/jpg图片", o);
            Assert.Equal(3, Count(o, "[Picture]"));
            // The pictures keep the shapes' stacking order.
            Assert.Equal("89.9 299.5 400", string.Join(" ", Model(() => PPT.Slide.Shapes.Cast<Shape>().Select(s => N(s.Left)))));
        }

        [Fact]
        public void SameSizeByTheFirstShape()
        {
            Picture();
            // B takes the first shape's 100x50 about its own centre 320,120, which puts it at
            // 270,95.
            var o = PPT.Run(Pane("rect A 100 100 100 50", "rect B 300 100 40 40", "select A B", "press buttonLight11", "print"));
            Assert.True(Has(o, "B [AutoShape Rectangle] 270,95 100x50 填充 #4472C4 线条 #2F4F7F 1"));
            // With Ctrl only the width changes: D becomes 100 wide about its centre x 320, so its
            // left is 270, and it keeps its height of 40.
            PPT.More("rect C 100 300 100 50", "rect D 300 300 40 40", "select C D", "hold ctrl", "press buttonLight11");
            Assert.Equal("270,300 100x40", Box("D"));
            // With Shift the height also becomes 50, about D's centre y 320, so its top becomes
            // 295.
            PPT.More("select C D", "hold shift", "press buttonLight11");
            Assert.Equal("270,295 100x50", Box("D"));
            // A picture covers the first shape's size, cropped about its centre.
            PPT.More("rect F 600 100 100 100", "picture P 500 300 -1 -1 pb.png", "select F P", "press buttonLight11");
            // The 30x15-pt picture is centred on 515,307.5, so covering 100x100 places it at
            // 465,257.5.
            Assert.Equal("465,257.5 100x100", Box("P"));
            // The picture is scaled to cover the square while keeping its 2:1 aspect, giving
            // 200x100 before cropping.
            Assert.Equal(200f, Model(() => PPT.Host.Find("P").PictureFormat.Crop.PictureWidth), 1);
            // One group: its members take the first member's size.
            PPT.More("rect G1 100 400 60 20", "rect G2 300 400 20 60", "group G G1 G2", "select G", "press buttonLight11");
            // G2 (20x60, centre 310,430) becomes 60x20 about that centre, which places it at
            // 280,420.
            Assert.Equal("280,420 60x20", Box("G/G2"));
            // Text: every character takes the first one's size.
            PPT.More("textbox T 600 400 200 50 abcd");
            // Only the third character is enlarged, to 30 pt.
            PPT.On(() => PPT.Host.Find("T").TextFrame.TextRange.Characters(3, 1).Font.Size = 30);
            PPT.More("select T", "press buttonLight11");
            // After the press the third character is back to 18 pt, the size of the first
            // character.
            Assert.Equal(18f, Model(() => PPT.Host.Find("T").TextFrame.TextRange.Characters(3, 1).Font.Size));
            // With slides selected there is neither a shape pair nor a text box, so only the
            // message appears.
            Assert.Contains("消息: 请至少选择2个形状或1个文本框", PPT.More("selectslides 1", "press buttonLight11"));
        }

        // ------------------------------------------------------------------ slider

        [Fact]
        public void SliderMovesShapesHorizontallyAndVertically()
        {
            // In horizontal-position mode the slider value is the x of the selection's centre: 480
            // minus half of 100 gives a left of 430.
            PPT.Run(Pane("rect A 100 100 100 50", "select A", "choose comboBoxPlus1 水平位置", "set trackBarPlus1 Value 480"));
            Assert.Equal("430,100 100x50", Box("A"));
            // The box shows the value as a fraction of the 960-pt slide width: 480 / 960 = 0.5.
            Assert.Equal("0.5", Model(() => PPT.Host.Control("textBoxPlus3").Text));
            // 0.25 of 960 is 240, so A's centre moves to 240 and its left to 190.
            PPT.More("type textBoxPlus3 0.25", "enter textBoxPlus3");
            Assert.Equal("190,100 100x50", Box("A"));
            // Several shapes move together: their middle follows the slider.
            PPT.More("rect B 300 200 40 40", "select A B", "choose comboBoxPlus1 垂直位置", "set trackBarPlus1 Value 300");
            Assert.Equal("190,230 100x50", Box("A"));
            Assert.Equal("300,330 40x40", Box("B"));
        }

        [Fact]
        public void SliderShiftsHueSaturationLightnessFromTheStoredColours()
        {
            // Both a solid fill and each stop of a gradient are shifted; the check at 178 covers
            // the gradient stops.
            var o = PPT.Run(Pane("rect A 100 100 100 50", "fill A 255 0 0", "rect B 300 100 40 40", "gradient B 255 0 0 0 0 255",
                "select A B", "choose comboBoxPlus1 饱和度", "set trackBarPlus1 Value -64", "print"));
            Assert.True(Has(o, "填充 #DF2020 线条 #2F4F7F 1"));
            Assert.True(Has(o, "渐变 #DF2020@0/#2020DF@1 线条 #2F4F7F 1"));
            o = PPT.More("choose comboBoxPlus1 亮度", "set trackBarPlus1 Value 50", "print");
            Assert.True(Has(o, "填充 #EB7878 线条 #2F4F7F 1"));
            // Going to 90 and back to 85 gives the same colour as 85 alone. Each value is applied
            // to the colours stored when the mode was chosen, not added onto the last result.
            o = PPT.More("choose comboBoxPlus1 色相", "set trackBarPlus1 Value 85", "set trackBarPlus1 Value 90", "set trackBarPlus1 Value 85", "print");
            Assert.True(Has(o, "填充 #78EB78 线条 #2F4F7F 1"));
            Assert.True(Has(o, "渐变 #78EB78@0/#EB7878@1 线条 #2F4F7F 1"));
            // Saturation and lightness stop at their ends.
            o = PPT.Run(Pane("rect A 100 100 100 50", "fill A 255 0 0", "select A", "choose comboBoxPlus1 饱和度", "set trackBarPlus1 Value 64", "print",
                "choose comboBoxPlus1 亮度", "set trackBarPlus1 Value 128", "print"));
            // Saturation +64 on pure red stays at the end of its range (#FE0101), and lightness
            // +128 reaches white.
            Assert.True(Has(o, "填充 #FE0101 线条 #2F4F7F 1") && Has(o, "填充 #FFFFFF 线条 #2F4F7F 1"));
        }

        [Fact]
        public void SliderWithCtrlRereadsTheShapesAndKeepsTheValueSet()
        {
            // A and B are moved after the mode is chosen. With Ctrl their new places are read (110
            // to 360, middle 235), so the value 200 moves both by −35.
            PPT.Run(Pane("rect A 10 10 100 50", "rect B 200 10 60 60", "select A B", "choose comboBoxPlus1 水平位置",
                "prop A Left 110", "prop B Left 300", "hold ctrl", "set trackBarPlus1 Value 200"));
            Assert.Equal("75,10 100x50|265,10 60x60", Box("A", "B"));
            // The next Ctrl move goes on from the value already set: 0.5 of 960 is 480, which is
            // 280 past 200, so A goes from 75 to 355 and B from 265 to 545.
            PPT.More("type textBoxPlus3 0.5", "hold ctrl", "enter textBoxPlus3");
            Assert.Equal("355,10 100x50|545,10 60x60", Box("A", "B"));
            // With Ctrl the fills set just before are read, so an 85 hue shift turns red to
            // #01FE01 and blue to #FE0101.
            var o = PPT.More("choose comboBoxPlus1 色相", "fill A 255 0 0", "fill B 0 0 255", "hold ctrl", "set trackBarPlus1 Value 85", "print");
            Assert.True(Has(o, "355,10 100x50 填充 #01FE01 线条 #2F4F7F 1") && Has(o, "545,10 60x60 填充 #FE0101 线条 #2F4F7F 1"));
        }

        [Fact]
        public void SliderOffsetsTransparencyWithinZeroAndOne()
        {
            // The typed 30 is an offset of 0.3 in transparency: 0.2 becomes 0.5, and 0.8 stops at
            // 1.
            var o = PPT.Run(Pane("rect A 100 100 100 50", "fill A 255 0 0 0.2", "rect B 300 100 40 40", "fill B 0 0 255 0.8",
                "select A B", "choose comboBoxPlus1 透明度", "type textBoxPlus3 30", "enter textBoxPlus3", "print"));
            Assert.True(Has(o, "填充 #FF0000 透明 0.5 线条 #2F4F7F 1"));
            Assert.True(Has(o, "填充 #0000FF 透明 1 线条 #2F4F7F 1"));
        }

        [Fact]
        public void SliderRepeatsOneShapeOrSpacesSeveral()
        {
            // A value of 3 adds three copies beside A, each touching the previous one, so the last
            // starts at 100 + 3·50 = 250.
            var o = PPT.Run(Pane("rect A 100 100 50 30", "select A", "choose comboBoxPlus1 横向重复", "set trackBarPlus1 Value 3", "print"));
            Assert.Equal(4, Count(o, "A [AutoShape Rectangle] "));
            Assert.True(Has(o, "A [AutoShape Rectangle] 250,100 50x30 填充 #4472C4 线条 #2F4F7F 1"));
            // Lowering the value to 1 replaces the copies rather than adding more, which leaves
            // two shapes.
            o = PPT.More("set trackBarPlus1 Value 1", "print");
            Assert.Contains("幻灯片 1 (当前): 2 个形状", o);
            o = PPT.More("choose comboBoxPlus1 纵向重复", "set trackBarPlus1 Value 2", "print");
            // In vertical repeat the copy sits at 100 + 2·30 = 160.
            Assert.True(Has(o, "A [AutoShape Rectangle] 100,160 50x30 填充 #4472C4 线条 #2F4F7F 1"));
            // Several shapes: the slider is the gap between the runs of shapes, the first run stays.
            PPT.Run(Pane("rect B 100 200 20 20", "rect C 130 200 20 20", "rect D 160 200 20 20", "select B C D",
                "choose comboBoxPlus1 横向重复", "set trackBarPlus1 Value 20"));
            Assert.Equal("100,200 20x20|140,200 20x20|180,200 20x20", Box("B", "C", "D"));
        }

        [Fact]
        public void SliderSetsShapesOnARing()
        {
            // The centres lie at x 100 to 400 on y 200. At 360 they land at quarter turns on a
            // circle around 250,200 with radius 150, and A keeps its place.
            PPT.Run(Pane("rect A 90 190 20 20", "rect B 190 190 20 20", "rect C 290 190 20 20", "rect D 390 190 20 20",
                "select A B C D", "choose comboBoxPlus1 环形", "set trackBarPlus1 Value 360"));
            Assert.Equal("90,190 20x20|240,40 20x20|390,190 20x20|240,340 20x20", Box("A", "B", "C", "D"));
            Assert.Equal(270f, Model(() => PPT.Host.Find("D").Rotation));
        }

        // ------------------------------------------------------------------ structure

        [Fact]
        public void MultiCoverPadsEachShapeByItsModifier()
        {
            // Each shape is grouped with a pad shape named with the prefix 补位_, so both groups
            // span the union of A and B: 100..320 by 100..220, that is 220x120.
            var o = PPT.Run(Pane("rect A 100 100 50 30", "rect B 300 200 20 20", "select A B", "press buttonLight12", "print"));
            Assert.Equal(2, Count(o, "补位_") );
            Assert.Equal(2, Count(o, "[Group] 100,100 220x120"));
            // The modifier picks the side for the pad: Ctrl+Alt puts it below (100 + 30), Alt to
            // the right, Shift above and Ctrl to the left. The pad is always a fully transparent
            // copy of the same size.
            foreach (var (keys, x, y) in new[] { ("ctrl+alt", 500, 130), ("alt", 550, 100), ("shift", 500, 70), ("ctrl", 450, 100) })
            {
                o = PPT.Run(Pane("rect C 500 100 50 30", "select C", "hold " + keys, "press buttonLight12", "print"));
                Assert.True(Has(o, "补位_0 [AutoShape Rectangle] " + x + "," + y + " 50x30 填充 #4472C4 透明 1"), keys);
            }
        }

        [Fact]
        public void NearGroupGroupsByNearnessAndUngroups()
        {
            // The gaps are 5, 5, 230 and 5, so the 230 gap splits the row into groups spanning
            // 100..170 and 400..445.
            var o = PPT.Run(Pane("rect A 100 100 20 20", "rect B 125 100 20 20", "rect C 150 100 20 20", "rect D 400 100 20 20", "rect E 425 100 20 20",
                "select A B C D E", "press buttonLight13", "print"));
            Assert.Contains("[Group] 100,100 70x20", o);
            Assert.Contains("[Group] 400,100 45x20", o);
            // The second shape on the slide is the right group; its generated name is read back
            // for the next steps.
            string right = Model(() => PPT.Slide.Shapes[2].Name);
            // Shift: the visible members of the group of the picked member.
            o = PPT.More("select \"" + right + "/D\"", "hold shift", "press buttonLight13", "print");
            Assert.Contains("选中: ppSelectionShapes D, E", o);
            // Ctrl on the group ungroups it, so the slide holds the left group plus D and E, and D
            // and E stay selected.
            o = PPT.More("select \"" + right + "\"", "hold ctrl", "press buttonLight13", "print");
            Assert.Contains("幻灯片 1 (当前): 3 个形状", o);
            Assert.Contains("选中: ppSelectionShapes D, E", o);
            // Slides: Ctrl+Shift groups each slide's shapes, Ctrl ungroups them all.
            o = PPT.More("selectslides 1", "hold ctrl+shift", "press buttonLight13", "print");
            Assert.Contains("幻灯片 1 (当前): 1 个形状", o);
            Assert.Contains("[Group] 100,100 345x20", o);
            // With slides selected, Ctrl ungroups everything, down to the five single shapes.
            o = PPT.More("selectslides 1", "hold ctrl", "press buttonLight13", "print");
            Assert.Contains("幻灯片 1 (当前): 5 个形状", o);
            // Gaps 40, 5, 25 (mean 23.3): the rise of 20 is no split.
            o = PPT.Run(Pane("rect A 100 100 20 20", "rect B 160 100 20 20", "rect C 185 100 20 20", "rect D 230 100 20 20", "select A B C D", "press buttonLight13", "print"));
            Assert.Contains("[Group] 160,100 90x20", o);
            // Shift on a shape that is no group says so and keeps the selection.
            o = PPT.More("select A", "hold shift", "press buttonLight13", "print");
            Assert.Contains("消息: 请选中一个组合", o);
            Assert.Contains("选中: ppSelectionShapes A", o);
        }

        [Fact]
        public void SimSelSelectsTheMostSimilar()
        {
            // B matches A in kind, size and fill; C differs in all three, so only B joins the
            // selection.
            var o = PPT.Run(Pane("rect A 100 100 50 30", "fill A 255 0 0", "oval C 300 300 20 40", "fill C 0 0 255", "rect B 500 100 50 30", "fill B 255 0 0",
                "select A", "press buttonLight14", "print"));
            Assert.Contains("选中: ppSelectionShapes A, B", o);
            // Lines have no text frame: their outlines still count.
            o = PPT.Run(Pane("line L1 100 100 200 100", "outline L1 255 0 0 2", "line L2 100 200 200 200", "outline L2 255 0 0 2", "line L3 100 300 200 300", "outline L3 0 0 255 2",
                "select L1", "press buttonLight14", "print"));
            // The trailing line break ensures L3 is not appended to the selection list.
            Assert.Contains("选中: ppSelectionShapes L1, L2\n", o);
        }

        [Fact]
        public void SwitchLocationSizeFormatText()
        {
            var setup = new[] { "rect A 100 100 50 30", "fill A 255 0 0", "outline A 0 255 0 3", "text A 甲", "oval B 300 200 20 40", "fill B 0 0 255", "text B 乙", "select A B" };
            // buttonLight15 swaps centres: A (50x30) is centred on B's 310,220, giving 285,205,
            // and B is centred on A's 125,115, giving 115,95.
            PPT.Run(Pane(setup, "press buttonLight15"));
            Assert.Equal("285,205 50x30|115,95 20x40", Box("A", "B"));
            // buttonLight16 swaps sizes about each shape's own centre: A becomes 20x40 around
            // 125,115, which places it at 115,95.
            PPT.Run(Pane(setup, "press buttonLight16"));
            Assert.Equal("115,95 20x40|285,205 50x30", Box("A", "B"));
            // The format swap moves fill and outline together, so A takes B's default outline. The
            // text swap moves the characters while the shape kinds stay.
            var o = PPT.Run(Pane(setup, "press buttonLight17", "press buttonLight18", "print"));
            Assert.True(Has(o, "A [AutoShape Rectangle] 100,100 50x30 填充 #0000FF 线条 #2F4F7F 1 文字 \"乙\""));
            Assert.True(Has(o, "B [AutoShape Oval] 300,200 20x40 填充 #FF0000 线条 #00FF00 3 文字 \"甲\""));
            Assert.Contains("幻灯片 1 (当前): 2 个形状", o);
        }

        // ------------------------------------------------------------------ colour

        [Fact]
        public void ThemeColourFromTheMenuGoesOnFillOutlineAndText()
        {
            // The chosen theme colour is applied three times: plain to the fill, with Alt to the
            // outline and with Shift to the text.
            var o = PPT.Run(Pane("rect A 100 100 50 30", "text A 字", "select A", "menu accent2ToolStripMenuItem", "press buttonLight22",
                "hold alt", "press buttonLight22", "hold shift", "press buttonLight22", "print"));
            Assert.True(Has(o, "A [AutoShape Rectangle] 100,100 50x30 填充 #ED7D31 线条 #ED7D31 1 文字 \"字\""));
            // RGB packs red in the low byte, so #ED7D31 reads as 0x317DED.
            Assert.Equal(0x31_7D_ED, Model(() => PPT.Host.Find("A").TextFrame2.TextRange.Font.Fill.ForeColor.RGB));
            PPT.More("menu saveColorToolStripMenuItem");
            // The saved setting is read back from persisted storage after Reload.
            Assert.Equal(-6, Saved("ppCustomerColor"));
        }

        [Fact]
        public void ThemeColorReadsWithCtrlAndAppliesToShapesAndSlides()
        {
            // Ctrl reads C's fill colour, and the plain press then puts it on B, replacing both
            // gradient stops.
            var o = PPT.Run(Pane("rect C 500 100 50 30", "fill C 10 200 30", "rect B 300 100 50 30", "gradient B 255 0 0 0 0 255",
                "select C", "hold ctrl", "press buttonLight22", "select B", "press buttonLight22", "print"));
            Assert.True(Has(o, "渐变 #0AC81E@0/#0AC81E@1 线条 #2F4F7F 1"));
            // D has no fill, so the colour read with Ctrl is its outline's, C800C8. With slide 1
            // selected, the press puts it on every shape's fill.
            o = PPT.More("rect D 100 300 50 30", "nofill D", "outline D 200 0 200", "select D", "hold ctrl", "press buttonLight22",
                "selectslides 1", "press buttonLight22", "print");
            Assert.True(Has(o, "C [AutoShape Rectangle] 500,100 50x30 填充 #C800C8 线条 #2F4F7F 1"));
        }

        // ------------------------------------------------------------------ align menus

        [Fact]
        public void AlignMenuOnTheFirstShapeOrTheSlide()
        {
            // Each step moves B against A (100,100 100x50) and keeps the previous step's result:
            // the right edge gives 200 − 40 = 160, the middle 125 − 20 = 105 and the bottom 150 −
            // 40 = 110.
            var steps = new[] { ("leftAlign", "100,200"), ("centerAlign", "130,200"), ("rightAlign", "160,200"), ("topAlign", "160,100"), ("middleAlign", "160,105"), ("bottomAlign", "160,110") };
            // With nothing to act on, the button opens the context menu. It is closed directly so
            // that it does not stay open over the next steps.
            PPT.Run(Pane("press buttonLight20"));
            Assert.True(Model(() => ((ToolStripDropDown)Field("aligncontextMenuStripPlus")).Visible));
            PPT.On(() => { ((ToolStripDropDown)Field("aligncontextMenuStripPlus")).Close(); return 0; });
            PPT.Run(Pane("rect A 100 100 100 50", "rect B 300 200 40 40", "select A B"));
            foreach (var (item, at) in steps)
            {
                PPT.More("menu " + item + "ToolStripMenuItem");
                Assert.Equal(at + " 40x40", Box("B"));
            }
            // A single shape aligns to the slide: 960 − 40 = 920 and 540 − 40 = 500.
            PPT.More("select B", "menu rightAlignToolStripMenuItem", "menu bottomAlignToolStripMenuItem");
            Assert.Equal("920,500 40x40", Box("B"));
            PPT.More("menu centerAlignToolStripMenuItem", "menu middleAlignToolStripMenuItem");
            Assert.Equal("460,250 40x40", Box("B"));
            // With slides selected the shapes align to the slide edges, so A moves to 0,0.
            PPT.More("selectslides 1", "menu leftAlignToolStripMenuItem", "menu topAlignToolStripMenuItem");
            Assert.Equal("0,0 100x50", Box("A"));
        }

        [Fact]
        public void DistributeBetweenTheEndsEitherWay()
        {
            // A ends at 200 and C starts at 500. That 300 minus B's 40 leaves 260, a gap of 130 on
            // each side, so B's left is 330.
            PPT.Run(Pane("rect A 100 100 100 50", "rect B 300 250 40 40", "rect C 500 0 30 30", "select A B C", "menu hdistributeToolStripMenuItem"));
            Assert.Equal("330,250 40x40", Box("B"));
            // Reversing the selection order gives the same place, since distribution runs between
            // the outer shapes either way.
            PPT.More("select C B A", "menu hdistributeToolStripMenuItem");
            Assert.Equal("330,250 40x40", Box("B"));
            // The last shape above the first: equal gaps between them, or tops stepped evenly when they do not fit.
            PPT.Run(Pane("rect A 100 300 50 50", "rect B 100 120 50 30", "rect C 100 0 50 50", "select A B C", "menu vdistributeToolStripMenuItem"));
            Assert.Equal("100,160 50x30", Box("B"));
            // B is 280 tall and does not fit in 250, so the tops are stepped evenly from 0 to 300,
            // which puts B at 150.
            PPT.Run(Pane("rect A 100 300 50 50", "rect B 100 20 50 280", "rect C 100 0 50 50", "select A B C", "menu vdistributeToolStripMenuItem"));
            Assert.Equal("100,150 50x280", Box("B"));
            // Group members are ordered as in the group rather than as listed on the slide, and
            // the result matches the ungrouped case.
            PPT.Run(Pane("rect A 100 300 50 50", "rect B 100 120 50 30", "rect C 100 0 50 50", "group G C B A", "select G", "menu vdistributeToolStripMenuItem"));
            Assert.Equal("100,160 50x30", Box("G/B"));
            // Four or more: each top steps from the neighbour already placed.
            var four = new[] { "rect A 100 300 50 50", "rect B 100 20 50 200", "rect C 100 250 50 200", "rect D 100 0 50 50" };
            // The tops step from 300 to 0 in thirds, so B sits at 200 and C at 100.
            PPT.Run(Pane(four, "select A B C D", "menu vdistributeToolStripMenuItem"));
            Assert.Equal("100,200 50x200|100,100 50x200", Box("B", "C"));
            PPT.Run(Pane(four, "group G A B C D", "select G", "menu vdistributeToolStripMenuItem"));
            Assert.Equal("100,200 50x200|100,100 50x200", Box("G/B", "G/C"));
            // Slides selected: the message, not an error.
            var o = PPT.More("selectslides 1", "menu hdistributeToolStripMenuItem", "menu vdistributeToolStripMenuItem");
            Assert.Equal(2, Count(o, "消息: 请至少选择三个形状"));
        }

        [Fact]
        public void AlignExCentresAndChains()
        {
            // A single shape is centred on the slide: 480 − 50 = 430 and 270 − 25 = 245.
            PPT.Run(Pane("rect A 100 100 100 50", "select A", "menu centerMiddletoolStripMenuItem"));
            Assert.Equal("430,245 100x50", Box("A"));
            // Several shapes are centred on their common bounds, x 100..530 and y 0..240, whose
            // centre 315,120 is shared by A, B and C afterwards.
            PPT.Run(Pane("rect A 100 100 100 50", "rect B 300 200 40 40", "rect C 500 0 30 30", "select A B C", "menu centerMiddletoolStripMenuItem"));
            Assert.Equal("265,95 100x50|295,100 40x40|300,105 30x30", Box("A", "B", "C"));
            // Each shape follows the previous one to its right and takes A's top: A ends at 365,
            // so B starts there and C starts at 365 + 40 = 405.
            PPT.More("menu hfollowtoolStripMenuItem");
            Assert.Equal("365,95 40x40|405,95 30x30", Box("B", "C"));
            // Each shape follows the previous one downward and takes A's left: A ends at 145, B at
            // 185.
            PPT.More("menu vfollowtoolStripMenuItem");
            Assert.Equal("265,145 40x40|265,185 30x30", Box("B", "C"));
        }

        // ------------------------------------------------------------------ guides

        [Fact]
        public void GuidesSplitTheSlideAndToggle()
        {
            // Entering 4 is saved as the guide count.
            PPT.Run(Pane(NoGuides, "type textBoxPlus4 4", "enter textBoxPlus4"));
            Assert.Equal(4, Saved("guidesNum"));
            // A count of 4 splits 960 at 240, 480 and 720 and splits 540 at 135, 270 and 405; the
            // Ctrl+Shift press places the layout's horizontal guides.
            var o = PPT.More("press buttonLight19", "hold shift", "press buttonLight19", "hold ctrl+shift", "press buttonLight19", "print");
            Assert.Contains("参考线: 竖 240 480 720 横 135 270 405", o);
            Assert.Contains("版式参考线: 竖  横 135 270 405", o);
            Assert.Equal(MsoTriState.msoTrue, Model(() => PPT.Host.App.DisplayGuides));
            // Another plain press removes the vertical guides again, so that press toggles them.
            o = PPT.More("press buttonLight19", "print");
            Assert.Contains("参考线: 竖  横 135 270 405", o);
        }

        [Fact]
        public void DelGuidesOnShapeEdgesOrCentres()
        {
            // A's edges are at 100 and 150, with centre 125, and at 100 and 130, with centre 115;
            // the two presses together set all six guides.
            var o = PPT.Run(Pane(NoGuides, "rect A 100 100 50 30", "select A", "press buttonLight23", "hold shift", "press buttonLight23", "print"));
            Assert.Contains("参考线: 竖 100 150 125 横 100 130 115", o);
            // One more plain press leaves only the centre guides.
            o = PPT.More("press buttonLight23", "print");
            Assert.Contains("参考线: 竖 125 横 115", o);
            // With nothing selected the press removes every guide.
            o = PPT.More("select", "press buttonLight23", "print");
            Assert.DoesNotContain("参考线", o);
        }

        [Fact]
        public void AlignToGuidesSnapsTheNearestEdge()
        {
            // Shift on G sets guides through its centre only: x 125 and y 107.5.
            PPT.Run(Pane(NoGuides, "rect G 110 100 30 15", "select G", "hold shift", "press buttonLight23", "select",
                "rect B 95 200 30 30", "rect C 310 130 20 20", "select B C", "press buttonLight24"));
            // A plain press snaps across only. B's right edge already lies on 125; C's left at 310
            // is nearer than its right at 330, so C's left moves to 125.
            Assert.Equal("95,200 30x30|125,130 20x20", Box("B", "C"));
            // With Shift, tops are nearer than bottoms for both shapes, so both tops move to
            // 107.5.
            PPT.More("hold shift", "press buttonLight24");
            Assert.Equal("95,107.5 30x30|125,107.5 20x20", Box("B", "C"));
        }

        // ------------------------------------------------------------------ messages

        [Fact]
        public void EachKindShowsItsMessageOnceOnAHarmlessMistake()
        {
            // Every step is a harmless mistake: empty selection, missing pairs, nothing to read, a
            // non-number as the guide count, and 2 typed where a fraction is expected.
            var o = PPT.Run(Pane("select", "press buttonLight8", "press buttonLight15", "hold ctrl", "press buttonLight22", "menu hdistributeToolStripMenuItem",
                "type textBoxPlus4 x", "press buttonLight19",
                "rect A 100 100 20 20", "select A", "choose comboBoxPlus1 垂直位置", "choose comboBoxPlus1 水平位置", "type textBoxPlus3 2", "enter textBoxPlus3"));
            // Each message must appear exactly once, so a message that is raised twice fails as
            // well as one that is missing.
            foreach (var m in new[] { "请选择一个元素", "请选中2个图形", "请选中矢量对象进行读取", "请至少选择三个形状", "请输入大于1的正整数", "数值只能是[0, 1]之间" })
                Assert.Equal(1, Count(o, "消息: " + m));
        }

        [Fact]
        public void SliderDraggedPastAnEndTakesThatEnd()
        {
            PPT.Run(Pane("rect A 100 100 100 50", "select A", "choose comboBoxPlus1 水平位置"));
            // Calls the protected OnMouseMove and OnMouseUp of the track bar on the host's thread,
            // at a given x and y 5.
            Action<int> drag = x => PPT.On(() =>
            {
                var bar = PPT.Host.Control("trackBarPlus1");
                foreach (var m in new[] { "OnMouseMove", "OnMouseUp" })
                    typeof(Control).GetMethod(m, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 0, x, 5, 0) });
                return 0;
            });
            // x = 500 lies beyond the bar's right end, so the value becomes 960, which leaves A's
            // left at 960 − 50 = 910.
            drag(500);
            Assert.Equal("910,100 100x50", Box("A"));
            // A negative x gives the value 0, so A's centre sits at 0 and its left at −50.
            drag(-20);
            Assert.Equal("-50,100 100x50", Box("A"));
        }
    }
}
