using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using OneKeyToolsPlus.Properties;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        //窗格启动
        private void PlusPane_Load(object sender, EventArgs e)
        {
            // The folded titles get their Tag here, so the theme below colours them as folded.
            ShowPanel();

            var Position = Settings.Default.PPanelLocation;
            moveToLeft.Checked = Position == 0;
            moveToRight.Checked = Position == 1;
            moveToTop.Checked = Position == 2;
            moveToBottom.Checked = Position == 3;
            PpResize();

            dm.DarkTheme2(this, Settings.Default.DarkMode);

            textBoxPlus1.Text = Settings.Default.ppSpacing.ToString();
            textBoxPlus4.Text = Settings.Default.guidesNum.ToString();
            tColor = Settings.Default.ppCustomerColor;

            app.WindowSelectionChange += App_WindowSelectionChange;
        }

        //选择滑块模式
        private void ComboBoxPlus1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are in mode order: item 0 is mode 1 (horizontal position), item 8 is
            // mode 9 (ring).
            mode = comboBoxPlus1.SelectedIndex + 1;
            livePick = mode > 0;
            RefreshShp();
        }

        //读取所选对象，刷新滑块
        // keepValue: re-read just before the user's value is applied (Ctrl held in TrackText), so
        // the slider and the box keep that value.
        private void RefreshShp(bool keepValue = false)
        {
            // The slider is set here without running TrackScroll, so taking the snapshot moves
            // nothing.
            trackBarPlus1.ValueChanged -= TrackScroll;
            try
            {
                oshps.Clear();
                ocol.Clear();
                otr.Clear();
                dshps78.Clear();
                oshps78.Clear();
                tmpid78.Clear();

                var d = app.ActiveWindow.Selection;
                if (d.Type == PpSelectionType.ppSelectionShapes)
                {
                    var s = d.ShapeRange;
                    if (d.HasChildShapeRange) s = d.ChildShapeRange;
                    foreach (Shape shp in s)
                        oshps.Add(shp);
                }

                float sw = app.ActivePresentation.PageSetup.SlideWidth;
                float sh = app.ActivePresentation.PageSetup.SlideHeight;
                int min = 0, max = 10, val = 0;

                if (mode == 1 || mode == 2)//位置：滑块为所选对象的中心
                {
                    max = (int)(mode == 1 ? sw : sh);
                    if (oshps.Count > 0)
                    {
                        float a = float.MaxValue, b = float.MinValue;
                        foreach (Shape shp in oshps)
                        {
                            float st = mode == 1 ? shp.Left : shp.Top;
                            a = Math.Min(a, st);
                            b = Math.Max(b, st + (mode == 1 ? shp.Width : shp.Height));
                        }
                        val = (int)((a + b) / 2);
                    }
                }
                else if (mode >= 3 && mode <= 5)//色相、饱和、亮度：记录纯色与渐变光圈的HSL
                {
                    min = -128;
                    max = 128;
                    // One entry per solid fill and per gradient stop, in the order TrackText
                    // visits them; picture fills take none.
                    foreach (Shape shp in oshps)
                    {
                        if (shp.Fill.Type == MsoFillType.msoFillSolid)
                            ocol.Add(cp.Rgb2Hsl2(shp.Fill.ForeColor.RGB));
                        else if (shp.Fill.Type == MsoFillType.msoFillGradient)
                            for (int i = 1; i <= shp.Fill.GradientStops.Count; i++)
                                ocol.Add(cp.Rgb2Hsl2(shp.Fill.GradientStops[i].Color.RGB));
                    }
                }
                else if (mode == 6)//透明度：记录纯色、图片与渐变光圈的透明度
                {
                    min = -100;
                    max = 100;
                    foreach (Shape shp in oshps)
                    {
                        if (shp.Fill.Type == MsoFillType.msoFillSolid || shp.Fill.Type == MsoFillType.msoFillPicture)
                            otr.Add(shp.Fill.Transparency);
                        else if (shp.Fill.Type == MsoFillType.msoFillGradient)
                            for (int i = 1; i <= shp.Fill.GradientStops.Count; i++)
                                otr.Add(shp.Fill.GradientStops[i].Transparency);
                    }
                }
                else if (mode == 7 || mode == 8)//重复移动
                {
                    if (oshps.Count == 1)
                    {
                        // The first copy starts at the shape's far edge.
                        lwth78 = mode == 7 ? oshps[0].Left + oshps[0].Width : oshps[0].Top + oshps[0].Height;
                    }
                    else if (oshps.Count > 1)
                    {
                        max = (int)(mode == 7 ? sw : sh);
                        // x holds Left for mode 7 and Top for mode 8.
                        foreach (Shape shp in oshps)
                            oshps78.Add(new Shapex { shape = shp, x = mode == 7 ? shp.Left : shp.Top });
                        oshps78 = oshps78.OrderBy(a => a.x).ToList();
                        // A new group starts at a shape that begins past the far edge of every
                        // shape before it (1 point of overlap allowed). The slider starts at the
                        // gap before the second group.
                        float far = oshps78[0].x + (mode == 7 ? oshps78[0].shape.Width : oshps78[0].shape.Height);
                        for (int i = 1; i < oshps78.Count; i++)
                        {
                            if (oshps78[i].x + 1 >= far)
                            {
                                if (tmpid78.Count == 0) val = (int)(oshps78[i].x - far);
                                tmpid78.Add(i);
                            }
                            far = Math.Max(far, oshps78[i].x + (mode == 7 ? oshps78[i].shape.Width : oshps78[i].shape.Height));
                        }
                        // Shapes that all overlap are spread one by one.
                        if (tmpid78.Count == 0)
                            for (int i = 1; i < oshps78.Count; i++)
                                tmpid78.Add(i);
                    }
                }
                else if (mode == 9)//环形移动：水平跨度为直径
                {
                    min = -360;
                    max = 360;
                    if (oshps.Count > 1)
                    {
                        float l0 = float.MaxValue, l1 = float.MinValue, t0 = float.MaxValue, t1 = float.MinValue;
                        foreach (Shape shp in oshps)
                        {
                            float cx = shp.Left + shp.Width / 2;
                            float cy = shp.Top + shp.Height / 2;
                            l0 = Math.Min(l0, cx);
                            l1 = Math.Max(l1, cx);
                            t0 = Math.Min(t0, cy);
                            t1 = Math.Max(t1, cy);
                        }
                        // The ring's centre is the middle of the shapes' centres.
                        minl9 = l0;
                        radius9 = (l1 - l0) / 2;
                        mint9 = (t0 + t1) / 2;
                        val = (int)oshps[0].Rotation;
                    }
                }

                val = Math.Max(min, Math.Min(max, val));
                // MaxNum must stay above MinNum at every step, so the order depends on where the
                // old range lies.
                if (max > trackBarPlus1.MinNum)
                {
                    trackBarPlus1.MaxNum = max;
                    trackBarPlus1.MinNum = min;
                }
                else
                {
                    trackBarPlus1.MinNum = min;
                    trackBarPlus1.MaxNum = max;
                }
                if (mode == 1 || mode == 2)
                    mid = val;
                if (!keepValue)
                {
                    trackBarPlus1.Value = val;
                    textBoxPlus3.Text = mode == 1 || mode == 2 ? Math.Round((float)val / (mode == 1 ? sw : sh), 2).ToString() : val.ToString();
                }
            }
            catch
            {
            }
            trackBarPlus1.ValueChanged += TrackScroll;
        }
    }
}
