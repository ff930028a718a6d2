/*
 * Shared state and image helpers for Ribbon1. Ribbon1_Load puts the PowerPoint application into
 * app, which the click handlers use, and restores checkBox2 from the saved fontcan setting. Once
 * ResizeImage has scaled pictures to one pixel per point, Overlap can map the area two shapes
 * share on the slide to pixel offsets in each bitmap.
 */
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    public partial class Ribbon1
    {
        private Microsoft.Office.Interop.PowerPoint.Application app;
        private PicBlend pb = new PicBlend();
        private Bitmap bmp2out;
        private Time_Clock time;
        private Time_Count time_count;
        private OK_Fast ok_fast;

        private void Ribbon1_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {
            app = Globals.ThisAddIn.Application;
            checkBox2.Checked = Properties.Settings.Default.fontcan;
        }

        /// <summary>
        /// 把图片缩放为 w×h 像素（1 像素对应 1 磅），并释放原图，以免图片文件一直被占用
        /// </summary>
        private Bitmap ResizeImage(Bitmap bmp, float w, float h)
        {
            // Each side is at least 1, since a bitmap cannot be zero-sized; fractions are cut off,
            // so 99.7 gives 99.
            Bitmap result = new Bitmap(System.Math.Max(1, (int)w), System.Math.Max(1, (int)h));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, new Rectangle(0, 0, result.Width, result.Height));
            }
            // The input bitmap is disposed, so callers must use only the returned one.
            bmp.Dispose();
            return result;
        }

        /// <summary>
        /// 两张图片在页面上的重合部分：{宽, 高, 在图1中的x, y, 在图2中的x, y}；没有重合时第一个为 -1
        /// </summary>
        private int[] Overlap(Shape shape1, Shape shape2, Bitmap bmp1, Bitmap bmp2)
        {
            float left = System.Math.Max(shape1.Left, shape2.Left);
            float top = System.Math.Max(shape1.Top, shape2.Top);
            int x1 = (int)(left - shape1.Left), y1 = (int)(top - shape1.Top);
            int x2 = (int)(left - shape2.Left), y2 = (int)(top - shape2.Top);
            // Example: shape1 at Left 0, Width 100 and shape2 at Left 60, Width 100 give left 60,
            // x1 60, x2 0 and a width of 40, further limited by what remains of each bitmap.
            int w = System.Math.Min((int)(System.Math.Min(shape1.Left + shape1.Width, shape2.Left + shape2.Width) - left), System.Math.Min(bmp1.Width - x1, bmp2.Width - x2));
            int h = System.Math.Min((int)(System.Math.Min(shape1.Top + shape1.Height, shape2.Top + shape2.Height) - top), System.Math.Min(bmp1.Height - y1, bmp2.Height - y2));
            if (w <= 0 || h <= 0)
            {
                return new int[] { -1, 0, 0, 0, 0, 0 };
            }
            return new int[] { w, h, x1, y1, x2, y2 };
        }
    }
}
