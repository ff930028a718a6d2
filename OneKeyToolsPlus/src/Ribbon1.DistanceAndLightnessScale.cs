/*
 * Resizes, trims or restacks the selected PowerPoint shapes by where their centres sit or by how
 * light their fills are, producing a depth or perspective look. Both click handlers read the
 * active window's selection. Each first gathers per-shape centres and the largest and smallest
 * widths and heights, then picks a mode from the Ctrl or Shift key held at click time. Every
 * resize puts the shape back on its original centre. Shapes are addressed through both a 0-based
 * list index and the 1-based ShapeRange index, so the two orders must stay matched.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using System.Collections.Generic;
using System.Linq;


namespace OneKeyToolsPlus
{
    public partial class Ribbon1
    {
        /// <summary>
        /// Scales or deletes shapes by their distance from the middle of the box spanned by their
        /// centres. The distance is measured on an ellipse stretched to that box's aspect ratio.
        /// </summary>
        private void Button32_Click(object sender, RibbonControlEventArgs e)
        {
            Selection Sel = this.app.ActiveWindow.Selection;
            // Needs at least two shapes, because the centre spread and size range come from
            // comparing them.
            if ((Sel.Type == PpSelectionType.ppSelectionShapes) && (Sel.ShapeRange.Count > 1))
            {
                 ShapeRange NSR = Sel.ShapeRange;

                float xmax = 0.0f;//宽度
                // Minimums start from the first shape's size, not zero, so the loop can only lower
                // them to a real size.
                float xmin = NSR[1].Width;//宽度
                List<float> xmid = new List<float>();//中心点
                float ymax = 0.0f;//高度
                float ymin = NSR[1].Height;//高度
                List<float> ymid = new List<float>();//中心点
                // The foreach order fills xmid and ymid so that entry i belongs to NSR[i + 1] in
                // the loops below.
                foreach(Shape ns in NSR)
                {
                    xmid.Add(ns.Left + ns.Width / 2);
                    ymid.Add(ns.Top + ns.Height / 2);
                    xmax = Math.Max(xmax, ns.Width);
                    xmin = Math.Min(xmin, ns.Width);
                    ymax = Math.Max(ymax, ns.Height);
                    ymin = Math.Min(ymin, ns.Height);
                }
                float x1 = xmid.Max();
                float x0 = xmid.Min();
                float y1 = ymid.Max();
                float y0 = ymid.Min();
                // A zero spread on either axis would make the aspect factor k divide by zero, so
                // shapes sharing a row or column are rejected.
                if (x1 == x0 || y1 == y0)
                {
                    MessageBox.Show("请选中位置分散的图形");
                    return;
                }
                else
                {
                    // With equal sizes the range would be empty and nothing would change. The
                    // minimum becomes a quarter of the common size, so all widths of 80 give a
                    // range of 20 to 80.
                    if (xmax == xmin)
                    {
                        xmin = xmax / 4;
                    }
                    if (ymax == ymin)
                    {
                        ymin = ymax / 4;
                    }
                }
                
                // (mx, my) is the middle of the centres' bounding box, not the mean of the
                // centres.
                float mx = x0 + (x1 - x0) / 2;
                float my = y0 + (y1 - y0) / 2;
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    //近大远小
                    float k = (float)Math.Pow((x1 - x0) / (y1 - y0), 2);
                    float r1 = 0.0f;
                    float r2 = 0.0f;
                    // k is the squared width-to-height ratio of the centres' box. Multiplying dy²
                    // by k stretches y to match x when k >= 1; dividing by k shrinks x to match y
                    // otherwise. Either way the box maps to a square.
                    if (k >= 1)
                    {
                        // r1 is the scaled distance from a box corner, so a corner centre gets
                        // zoom 1 and the middle gets 0. For centres spanning 0..200 by 0..100, k =
                        // 4 and r1 = sqrt(100² + 50²·4) ≈ 141.4.
                        r1 = (float)Math.Sqrt(Math.Pow(x0 - mx, 2) + Math.Pow(y0 - my, 2) * k);
                    }
                    else
                    {
                        r2 = (float)Math.Sqrt((Math.Pow(x0 - mx, 2) + Math.Pow(y0 - my, 2) * k) / k);
                    }
                    for (int i = 0; i < NSR.Count; i++)
                    {
                        float zoom;
                        if (k >= 1)
                        {
                            // With the box above, a centre at (200, 50) gives 100 / 141.4 ≈ 0.71
                            // zoom. With widths of 20 to 60, its width becomes 20 + 40·0.71 ≈
                            // 48.3, so shapes farther out grow.
                            zoom = (float)Math.Sqrt(Math.Pow(xmid[i] - mx, 2) + Math.Pow(ymid[i] - my, 2) * k) / r1;
                            NSR[i + 1].Width = xmin + (xmax - xmin) * zoom;
                            NSR[i + 1].Left = xmid[i] - NSR[i + 1].Width / 2;
                            // A locked shape changes its height along with its width, so height is
                            // only set directly when the lock is off. Top is recomputed either way
                            // to keep the centre fixed.
                            if (NSR[i + 1].LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                NSR[i + 1].Height = ymin + (ymax - ymin) * zoom;
                            } 
                            NSR[i + 1].Top = ymid[i] - NSR[i + 1].Height / 2;
                        }
                        else
                        {
                            // When the box is taller than wide, height drives the scaling and
                            // width follows only for unlocked shapes.
                            zoom = (float)Math.Sqrt((Math.Pow(xmid[i] - mx, 2) + Math.Pow(ymid[i] - my, 2) * k) / k) / r2;
                            NSR[i + 1].Height = ymin + (ymax - ymin) * zoom;
                            NSR[i + 1].Top = ymid[i] - NSR[i + 1].Height / 2;
                            if (NSR[i + 1].LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                NSR[i + 1].Width = xmin + (xmax - xmin) * zoom;
                            } 
                            NSR[i + 1].Left = xmid[i] - NSR[i + 1].Width / 2;
                        }
                        
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    //修剪超出范围的对象

                    //计算调节范围
                    float k = (float)Math.Pow((x1 - x0) / (y1 - y0), 2);
                    // The radii are the box's half-width and half-height, so the kept area is the
                    // ellipse inscribed in the centres' box.
                    float r1 = (x1 - x0) / 2;
                    float r2 = (y1 - y0) / 2;

                    //计算操作范围内的对象
                    List<Shape> ls = new List<Shape>();
                    // The copy keeps shape i paired with xmid[i] and ymid[i] while shapes are
                    // being deleted.
                    foreach(Shape ns in NSR)
                    {
                        ls.Add(ns);
                    }
                    for (int i = ls.Count - 1; i >= 0; i--)
                    {
                        if (k >= 1)
                        {
                            // The extra 3 leaves a small margin for centres on the ellipse edge.
                            // In the 0..200 by 0..100 box, the centre (200, 50) scores 100 and is
                            // kept, while the corner (0, 0) scores 141.4 and is deleted.
                            if ((float)Math.Sqrt(Math.Pow(xmid[i] - mx, 2) + Math.Pow(ymid[i] - my, 2) * k) > r1+3)
                                ls[i].Delete();
                        }
                        else
                        {
                            if ((float)Math.Sqrt((Math.Pow(xmid[i] - mx, 2) + Math.Pow(ymid[i] - my, 2) * k) / k) > r2+3)
                                ls[i].Delete();
                        }
                    }
                }
                else
                {
                    //远大近小
                    float k = (float)Math.Pow((x1 - x0) / (y1 - y0), 2);
                    float r1 = 0.0f;
                    float r2 = 0.0f;
                    if (k >= 1)
                    {
                        r1 = (float)Math.Sqrt(Math.Pow(x0 - mx, 2) + Math.Pow(y0 - my, 2) * k);
                    }
                    else
                    {
                        r2 = (float)Math.Sqrt((Math.Pow(x0 - mx, 2) + Math.Pow(y0 - my, 2) * k) / k);
                    }
                    for (int i = 0; i < NSR.Count; i++)
                    {
                        float zoom;
                        if (k >= 1)
                        {
                            // Subtracting from 1 reverses the Ctrl mode: the middle of the box
                            // gets zoom 1 and the largest size, and a box corner gets zoom 0 and
                            // the smallest.
                            zoom = 1-(float)Math.Sqrt(Math.Pow(xmid[i] - mx, 2) + Math.Pow(ymid[i] - my, 2) * k) / r1;
                            NSR[i + 1].Width = xmin + (xmax - xmin) * zoom;
                            NSR[i + 1].Left = xmid[i] - NSR[i + 1].Width / 2;
                            if (NSR[i + 1].LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                NSR[i + 1].Height = ymin + (ymax - ymin) * zoom;
                            }
                            NSR[i + 1].Top = ymid[i] - NSR[i + 1].Height / 2;
                        }
                        else
                        {
                            zoom = 1- (float)Math.Sqrt((Math.Pow(xmid[i] - mx, 2) + Math.Pow(ymid[i] - my, 2) * k) / k) / r2;
                            NSR[i + 1].Height = ymin + (ymax - ymin) * zoom;
                            NSR[i + 1].Top = ymid[i] - NSR[i + 1].Height / 2;
                            if (NSR[i + 1].LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                NSR[i + 1].Width = xmin + (xmax - xmin) * zoom;
                            }
                            NSR[i + 1].Left = xmid[i] - NSR[i + 1].Width / 2;
                        }
                    }

                }
            }
            else
            {
                MessageBox.Show("请选中2个以上图形");
            }
        }

        /// <summary>
        /// Sizes or positions the shapes with a solid or gradient fill along their spread of fill
        /// lightness. Shapes with other fills are skipped and left untouched.
        /// </summary>
        private void Button33_Click(object sender, RibbonControlEventArgs e)
        {
            Selection Sel = this.app.ActiveWindow.Selection;
            if ((Sel.Type == PpSelectionType.ppSelectionShapes) && (Sel.ShapeRange.Count > 1))
            {
                ShapeRange NSR = Sel.ShapeRange;
                List<ColouredShape> ls = new List<ColouredShape>();
                float xmax = 0.0f;//宽度
                float xmin = float.MaxValue;//宽度
                float ymax = 0.0f;//高度
                float ymin = float.MaxValue;//高度
                ColouredShape nss;
                foreach(Shape ns in NSR)
                {
                    if (ns.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    { 
                        if (ns.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid || ns.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                        {
                            nss = new ColouredShape();
                            nss.shape = ns;
                            nss.rgb = ns.Fill.ForeColor.RGB;
                            // Shift mode only moves shapes in depth, so centres and size extremes
                            // are gathered only without Shift.
                            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                            {
                                nss.midX = ns.Left + ns.Width / 2;
                                nss.midY = ns.Top + ns.Height / 2;
                                xmax = Math.Max(xmax, ns.Width);
                                xmin = Math.Min(xmin, ns.Width);
                                ymax = Math.Max(ymax, ns.Height);
                                ymin = Math.Min(ymin, ns.Height);
                            }
                            
                            ls.Add(nss);
                        }
                        
                    }
                }
                if (ls.Count < 2)
                {
                    MessageBox.Show("所选对象中带有填充色的形状数量不足2个");
                    return;
                }
                ColorPlus cp = new ColorPlus();
                // Bits 16 to 23 of Rgb2Hsl2's packed result serve as the lightness value compared
                // here. c1 and c0 hold its highest and lowest value.
                int c1 = cp.Rgb2Hsl2(ls[0].rgb) / 256 / 256 % 256;
                int c0 = c1;
                for (int i = 1; i < ls.Count; i++)
                {
                    int li = cp.Rgb2Hsl2(ls[i].rgb) / 256 / 256 % 256;
                    c1 = Math.Max(c1, li);
                    c0 = Math.Min(c0, li);
                }
                // Equal lightness would make c1 - c0 zero in every zoom division below.
                if (c1 == c0)
                {
                    MessageBox.Show("填充色亮度需不同");
                    return;
                }
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    //近大远小
                    if (xmax == xmin)
                    {
                        // With equal sizes, the smallest size becomes 60% of the common one, so
                        // all widths of 100 give a range of 60 to 100.
                        xmin = xmax * 0.6f;
                    }
                    if (ymax == ymin)
                    {
                        ymin = ymax * 0.6f;
                    }
                    for (int i = 0; i < ls.Count; i++)
                    {
                        int c = cp.Rgb2Hsl2(ls[i].rgb) / 256 / 256 % 256;
                        // The lowest lightness gets zoom 1 and the largest size. For c0 = 50 and
                        // c1 = 200, a shape at c = 125 gets 0.5 zoom, so a 60 to 100 width range
                        // yields 80.
                        float zoom = 1 - (float)(c - c0) / (float)(c1 - c0);
                        float rx = xmin + (xmax - xmin) * zoom;
                        ls[i].shape.Width = rx;
                        ls[i].shape.Left = ls[i].midX - rx / 2;
                        if (ls[i].shape.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoFalse)
                        {
                            ls[i].shape.Height = ymin + (ymax - ymin) * zoom;
                        }
                        ls[i].shape.Top = ls[i].midY - ls[i].shape.Height / 2;
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    //空间距离
                    List<float> lz = new List<float>();
                    // Only Z values within ±4000 count toward the depth range. Shapes outside it
                    // are still moved to a new Z.
                    for (int i = 0; i < ls.Count; i++)
                    {
                        float z = ls[i].shape.ThreeD.Z;
                        if (z >= -4000 && z <= 4000)
                        {
                            lz.Add(z);
                        }
                    }
                    float mz1;
                    float mz0;
                    // With no usable Z, the range falls back to -100 to 100.
                    if (lz.Count > 0)
                    {
                        mz1 = lz.Max();
                        mz0 = lz.Min();
                    }
                    else
                    {
                        mz0 = -100.0f;
                        mz1 = 100.0f;
                    }
                    // A single shared depth gives no range to map onto. Zero becomes -100 to 100,
                    // and any other value is mirrored, so a shared 50 gives -50 to 50.
                    if (mz0 == mz1)
                    {
                        if (mz0 == 0)
                        {
                            mz0 = -100.0f;
                            mz1 = 100.0f;
                        }
                        else
                        {
                            mz0 = -mz1;
                        }
                    }
                    for (int i = 0; i < ls.Count; i++)
                    {
                        int c = cp.Rgb2Hsl2(ls[i].rgb) / 256 / 256 % 256;
                        float zoom = (float)(c - c0) / (float)(c1 - c0);
                        // Depth rises with lightness: the lowest lightness goes to mz0 and the
                        // highest to mz1.
                        ls[i].shape.ThreeD.Z = mz0 + (mz1 - mz0) * zoom;
                    }
                }
                else
                {
                    //远大近小
                    if (xmax == xmin)
                    {
                        xmin = xmax * 0.6f;
                    }
                    if (ymax == ymin)
                    {
                        ymin = ymax * 0.6f;
                    }
                    for (int i = 0; i < ls.Count; i++)
                    {
                        int c = cp.Rgb2Hsl2(ls[i].rgb) / 256 / 256 % 256;
                        // Without the 1 - reversal, the lightest fill gets the largest size and
                        // the darkest gets the smallest.
                        float zoom = (float)(c - c0) / (float)(c1 - c0);
                        float rx = xmin + (xmax - xmin) * zoom;
                        ls[i].shape.Width = rx;
                        ls[i].shape.Left = ls[i].midX - rx / 2;
                        if (ls[i].shape.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoFalse)
                        {
                            ls[i].shape.Height = ymin + (ymax - ymin) * zoom;
                        }
                        ls[i].shape.Top = ls[i].midY - ls[i].shape.Height / 2;
                    }
                }
                
            }
            else
            {
                MessageBox.Show("请选中2个以上图形");
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose call, not during
        /// finalization. The base class disposal runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
