/*
 * Checks the picture jobs by building shapes with PPT.Run scripts, clicking a ribbon button, and
 * then checking two things: the printed text, and single pixels of the slide exported by Drawn.
 * Pic and RedBlue write the source PNGs into PPT.Folder, so any test that places a picture must
 * call them before its script runs. Near allows a difference of up to 4 in each channel, which
 * absorbs small differences in how the export draws.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Xunit;

namespace Tests
{
    /// <summary>Part 001's picture jobs, checked on the pixels of the slide they leave.</summary>
    public class PictureJobsTests
    {
        /// <summary>Writes a picture into the presentation's folder: 160×80 pixels, coloured by column.</summary>
        private static void Pic(string name, Func<int, Color> colour)
        {
            // CreateDirectory does nothing when the folder already exists, so every call to Pic
            // can make it.
            Directory.CreateDirectory(PPT.Folder);
            using (var b = new Bitmap(160, 80))
            {
                // The colour depends only on the column, so the picture keeps the same left and
                // right parts however it is scaled.
                for (int x = 0; x < 160; x++) for (int y = 0; y < 80; y++) b.SetPixel(x, y, colour(x));
                b.Save(Path.Combine(PPT.Folder, name), System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        /// <summary>
        /// Columns 0–79 are red and 80–159 are blue, so the split sits at the middle of any scaled
        /// copy: a picture placed at 100 with width 240 turns blue at x = 220.
        /// </summary>
        private static void RedBlue() { Pic("rb.png", x => x < 80 ? Color.Red : Color.Blue); }

        /// <summary>The current slide as drawn, one pixel a point.</summary>
        private static Bitmap Drawn()
        {
            var f = Path.Combine(PPT.Folder, "slide.png");
            // Exporting at 960x540, the slide size that FullSlideBackdrop expects, makes one pixel
            // one point. The lambda returns 0 only because PPT.On needs a value to return.
            PPT.On(() => { PPT.Slide.Export(f, "png", 960, 540); return 0; });
            // The copy is made before the file-backed bitmap is disposed, so slide.png is released
            // and the next Drawn call can overwrite it.
            using (var b = new Bitmap(f)) return new Bitmap(b);
        }
        private static void Near(int r, int g, int b, Bitmap bmp, int x, int y)
        {
            var c = bmp.GetPixel(x, y);
            Assert.True(Math.Abs(c.R - r) <= 4 && Math.Abs(c.G - g) <= 4 && Math.Abs(c.B - b) <= 4, $"at {x},{y}: {c} instead of {r},{g},{b}");
        }

        [Fact]
        public void ShapeToPictureFilledRectangle()
        {
            var o = PPT.Run("rect A 100 100 200 100", "fill A 255 0 0", "select A", "click button68",
                            "rect B 100 250 200 100", "fill B 0 255 0", "rotate B 90", "select B", "click button68", "print");
            Assert.Contains("100,100 200x100 图片填充", o);
            // B's centre is (200,300); turned by 90 degrees it gives a 101x201 box with left 200 −
            // 50.5 = 149.5 and top 300 − 100.5 = 199.5.
            Assert.Contains("149.5,199.5 101x201 图片填充", o); // the turned box, centred where B was
            var bmp = Drawn();
            Near(255, 0, 0, bmp, 200, 150);
            // Both points lie in the upright 101x201 box, but y = 380 is below B's unturned extent
            // (250–350), so green there shows that the turn is baked into the picture.
            Near(0, 255, 0, bmp, 160, 300);
            Near(0, 255, 0, bmp, 240, 380);
        }

        [Fact]
        public void FoldedPicture()
        {
            RedBlue();
            var o = PPT.Run("picture P 100 100 120 60 rb.png", "select P", "click button69", "print");
            Assert.Contains("P [Picture] 100,100 120x60", o);
            Assert.Equal("30 330 30", PPT.On(() => string.Join(" ", new[] { 2, 3, 4 }.Select(i => PPT.Slide.Shapes[i].ThreeD.RotationX))));
            Assert.Equal(MsoPresetCamera.msoCameraPerspectiveFront, PPT.On(() => PPT.Slide.Shapes[3].ThreeD.PresetCamera));
            var bmp = Drawn();
            Near(255, 0, 0, bmp, 230, 130); // left third of the picture, at the left
            Near(0, 0, 255, bmp, 310, 130); // right third, at the right
        }

        [Fact]
        public void LongShadow()
        {
            var o = PPT.Run("rect A 100 100 100 100", "fill A 255 0 0", "noline A", "select A", "click button75", "print");
            Assert.Contains("200,100 163.33x163.33 图片", o);
            // The source shape is kept, but with its 3-D look turned off.
            Assert.Equal(MsoTriState.msoFalse, PPT.On(() => PPT.Slide.Shapes[1].ThreeD.Visible));
            var bmp = Drawn();
            Near(255, 0, 0, bmp, 280, 180); // the shape
            Near(127, 0, 0, bmp, 340, 250); // its shadow, down to the right
            Near(242, 242, 242, bmp, 350, 135); // the tile's fill
        }

        [Fact]
        public void CutPictureIntoShapes()
        {
            RedBlue();
            var o = PPT.Run("picture P 100 100 240 120 rb.png", "oval O 110 110 50 50", "rect R 190 140 60 40", "rotate R 30",
                            "select P O R", "click button88", "print");
            Assert.Contains("选中: ppSelectionShapes O, R", o);
            // P is hidden so that only the pieces cut into O and R are drawn.
            PPT.On(() => PPT.Host.Find("P").Visible = MsoTriState.msoFalse);
            var bmp = Drawn();
            // (135,135) is the oval's centre; the oval spans x 110–160, inside the red half of P,
            // which spans 100–220.
            Near(255, 0, 0, bmp, 135, 135);
            Near(255, 0, 0, bmp, 205, 160);
            // x = 235 lies past P's split at 220, so the rectangle shows blue there.
            Near(0, 0, 255, bmp, 235, 160);
            Near(0, 0, 255, bmp, 224, 148); // the picture stays upright in the turned shape
            // x = 170 falls between the oval (ending at 160) and the rectangle (starting at 190),
            // and P is hidden, so the slide's white shows.
            Near(255, 255, 255, bmp, 170, 160); // outside the shapes
        }

        [Fact]
        public void Blends()
        {
            RedBlue();
            Pic("grey.png", x => Color.FromArgb(128, 128, 128));
            Pic("yellow.png", x => Color.FromArgb(200, 200, 0));
            // Each row gives a button, the second picture, and the expected colours at the left
            // and right sample points of the overlap.
            foreach (var (button, second, left, right) in new[] { ("button96", "grey", (128, 0, 0), (0, 0, 128)), ("button97", "grey", (128, 0, 0), (0, 0, 128)), ("button195", "yellow", (200, 0, 0), (0, 0, 200)) })
            {
                // P2 is offset by 40,20, so the overlap is x 140–260, y 120–180; P1 turns blue at
                // x 180.
                var o = PPT.Run("picture P1 100 100 160 80 rb.png", $"picture P2 140 120 160 80 {second}.png", "select P1 P2", "click " + button, "print");
                Assert.Contains("2 个形状", o);
                var bmp = Drawn();
                Near(left.Item1, left.Item2, left.Item3, bmp, 150, 150);
                Near(right.Item1, right.Item2, right.Item3, bmp, 220, 150);
                // x = 280 lies in P2 only (140–300), so P2's own colour is expected there.
                Near(second == "grey" ? 128 : 200, second == "grey" ? 128 : 200, second == "grey" ? 128 : 0, bmp, 280, 150); // outside the overlap
            }
        }

        [Fact]
        public void BlendOfPicturesApart()
        {
            RedBlue();
            // P1 covers 100–260 by 100–180, so P2 at 500,300 shares no area with it.
            var o = PPT.Run("picture P1 100 100 160 80 rb.png", "picture P2 500 300 160 80 rb.png", "select P1 P2", "click button96", "print");
            Assert.Contains("消息: 两张照片没有重合部分", o);
            Assert.Contains("P2 [Picture] 500,300", o);
        }

        [Fact]
        public void FullSlideBackdrop()
        {
            RedBlue();
            var o = PPT.Run("picture P 100 100 160 80 rb.png", "select P", "click button171", "print");
            Assert.Contains("[Group] 0,0 960x540", o);
            // 400 = (960 − 160) / 2 and 230 = (540 − 80) / 2.
            Assert.Contains("P [Picture] 400,230 160x80", o);
            var bmp = Drawn();
            Near(102, 0, 0, bmp, 100, 270); // the backdrop, darkened
            Near(0, 0, 102, bmp, 800, 270);
            // x = 420 is in the picture's red part (400–480); the backdrop stretched behind it
            // splits at 480.
            Near(255, 0, 0, bmp, 420, 270); // the picture, centred
        }

        [Fact]
        public void PictureJobWithNothingOrSlidesSelected()
        {
            // With an empty selection the job stops and records exactly one message.
            var o = PPT.Run("select", "click button69");
            Assert.Single(PPT.Host.Messages);
            Assert.Contains("消息: 请选中一张图片", o);
            // Only the slide is selected, so every button reports its own message in click order,
            // and A keeps its fill.
            o = PPT.Run("rect A 100 100 200 100", "selectslides 1", "click button68", "click button75", "click button69", "click button96", "click button97", "click button195", "print");
            Assert.Equal(new[] { "请先选中一个元素", "请先选中形状", "请选中一张图片", "至少选择两张图片", "至少选择两张图片", "至少选择两张图片" }, PPT.Host.Messages);
            Assert.Contains("A [AutoShape Rectangle] 100,100 200x100 填充", o);
        }
    }
}
