/*
 * Applies one value from a slider or a text box to the current PowerPoint shape selection, in one
 * of nine modes picked by the mode field: horizontal or vertical position, hue, saturation or
 * lightness shift, transparency shift, horizontal or vertical repetition and spacing, and
 * arrangement around a circle. TrackText does all the work. TrackScroll calls it with isTrack true
 * when the slider moves. Pressing Enter in the text box calls it with false, so the typed value is
 * checked and copied into the slider before it is applied. It reads state kept on the class
 * (oshps, ocol, otr, mid, the *78 lists, the *9 values), and any exception falls back to
 * RefreshShp().
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace OneKeyToolsPlus
{
    public partial class PlusPane
    {
        /// <summary>
        /// With isTrack true, the slider already holds the new value and the text box is rewritten
        /// to match it. With false, the text box is parsed, checked against the mode's range,
        /// written into trackBarPlus1, and then applied the same way. Any mode value other than 1
        /// to 9 changes nothing.
        /// </summary>
        private void TrackText(bool isTrack)
        {
            // Holding Ctrl while adjusting calls RefreshShp(true) before the mode's work runs.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                RefreshShp(true);
            // A parse failure, a COM error or an index past the end of ocol, otr or tmpid78 all
            // land in the catch below.
            try
            {
                if (mode == 1)//1是左右移动
                {
                    float tmp;
                    if (!isTrack)
                    {
                        // The text box holds a fraction of the slide width, which is turned into
                        // points for the slider. For example, 0.25 on a 960-point slide gives 240.
                        tmp = float.Parse(textBoxPlus3.Text.Trim());
                        if (tmp > 1 || tmp < 0)
                        {
                            MessageBox.Show("数值只能是[0, 1]之间");
                            return;
                        }
                        trackBarPlus1.Value = (int)(tmp * app.ActivePresentation.PageSetup.SlideWidth);
                    }
                    // A single shape is centred on the slider value. Several shapes are shifted as
                    // a group by how far the slider moved since the last call.
                    if (oshps.Count == 1)
                    {
                        // The slider value is the shape's centre x. For example, value 480 and
                        // width 100 give Left 430, and the text box then shows 480/960 = 0.5.
                        oshps[0].Left = (float)(trackBarPlus1.Value) - oshps[0].Width / 2;
                        if (isTrack)
                            textBoxPlus3.Text = Math.Round((float)(trackBarPlus1.Value) / app.ActivePresentation.PageSetup.SlideWidth, 2).ToString();
                    }
                    else
                    {
                        // mid must hold the slider position applied last time. Otherwise the first
                        // move jumps the group by the wrong amount.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oshp in oshps)
                            oshp.Left += (float)(trackBarPlus1.Value) - mid;
                        // Storing the new position makes the next call move only by the new
                        // difference, not the total.
                        mid = (float)(trackBarPlus1.Value);
                        if (isTrack)
                            textBoxPlus3.Text = Math.Round(mid / app.ActivePresentation.PageSetup.SlideWidth, 2).ToString();
                    }
                }
                else if (mode == 2)//2是上下移动
                {
                    float tmp;
                    if (!isTrack)
                    {
                        tmp = float.Parse(textBoxPlus3.Text.Trim());
                        if (tmp > 1 || tmp < 0)
                        {
                            MessageBox.Show("数值只能是[0, 1]之间");
                            return;
                        }
                        // Same conversion as mode 1, but against the slide height, and the value
                        // is applied to Top instead of Left.
                        trackBarPlus1.Value = (int)(tmp * app.ActivePresentation.PageSetup.SlideHeight);
                    }
                    if (oshps.Count == 1)
                    {
                        oshps[0].Top = (float)(trackBarPlus1.Value) - oshps[0].Height / 2;
                        if (isTrack)
                            textBoxPlus3.Text = Math.Round((float)(trackBarPlus1.Value) / app.ActivePresentation.PageSetup.SlideHeight, 2).ToString();
                    }
                    else
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oshp in oshps)
                            oshp.Top += (float)(trackBarPlus1.Value) - mid;
                        mid = (float)(trackBarPlus1.Value);
                        if (isTrack)
                            textBoxPlus3.Text = Math.Round(mid / app.ActivePresentation.PageSetup.SlideHeight, 2).ToString();
                    }
                }
                else if (mode == 3)//3色相偏移
                {
                    int tmp;
                    if (!isTrack)
                    {
                        // Hue offset entered as an integer. It is applied to the hue stored at
                        // refresh time, not the current one, so repeated entries do not add up.
                        tmp = int.Parse(textBoxPlus3.Text.Trim());
                        if (tmp > 128 || tmp < -128)
                        {
                            MessageBox.Show("数值只能是[-128, 128]之间");
                            return;
                        }
                        trackBarPlus1.Value = tmp;
                    }
                    else
                    {
                        tmp = trackBarPlus1.Value;
                        textBoxPlus3.Text = tmp.ToString();
                    }
                    // ix walks ocol in a fixed order: one entry per solid-filled shape and one per
                    // gradient stop, with other fill types skipped. ocol must have been filled in
                    // that same order.
                    int ix = 0;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oshp in oshps)
                    {
                        if (oshp.Fill.Type == MsoFillType.msoFillSolid)
                        {
                            // The three parts are packed in base 256 with hue lowest. For example,
                            // 197121 = 3·65536 + 2·256 + 1 gives h 1, s 2, l 3.
                            hsl = ocol[ix];
                            this.h = hsl % 256;
                            this.s = ((hsl / 256) % 256);
                            this.l = ((hsl / 256) / 256) % 256;
                            this.h += tmp;
                            // Hue wraps around instead of clamping: 200 + 100 = 300 becomes 44,
                            // and 10 − 50 = −40 becomes 216.
                            if (h > 255) h %= 256;
                            else if (h < 0) h = 256 + h;
                            oshp.Fill.ForeColor.RGB = cp.Hsl2Rgb(h, s, l);
                            ix++;
                        }
                        else if (oshp.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            // Gradient stops are indexed from 1 in the interop collection, and
                            // each stop uses its own ocol entry.
                            float trans = 0;
                            for (int i = 1; i <= oshp.Fill.GradientStops.Count; i++)
                            {
                                // The stop's transparency is read before the colour is written and
                                // put back afterwards, so only the colour of the stop changes.
                                trans = oshp.Fill.GradientStops[i].Transparency;
                                hsl = ocol[ix];
                                this.h = hsl % 256;
                                this.s = ((hsl / 256) % 256);
                                this.l = ((hsl / 256) / 256) % 256;
                                this.h += tmp;
                                if (h > 255) h %= 256;
                                else if (h < 0) h = 256 + h;
                                oshp.Fill.GradientStops[i].Color.RGB = cp.Hsl2Rgb(h, s, l);
                                oshp.Fill.GradientStops[i].Transparency = trans;
                                ix++;
                            }
                        }
                    }
                }
                else if (mode == 4)//4饱和偏移
                {
                    int tmp;
                    if (!isTrack)
                    {
                        // Saturation uses the same input range, storage order and unpacking as the
                        // hue mode. Only s is offset.
                        tmp = int.Parse(textBoxPlus3.Text.Trim());
                        if (tmp > 128 || tmp < -128)
                        {
                            MessageBox.Show("数值只能是[-128, 128]之间");
                            return;
                        }
                        trackBarPlus1.Value = tmp;
                    }
                    else
                    {
                        tmp = trackBarPlus1.Value;
                        textBoxPlus3.Text = tmp.ToString();
                    }
                    int ix = 0;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oshp in oshps)
                    {
                        if (oshp.Fill.Type == MsoFillType.msoFillSolid)
                        {
                            hsl = ocol[ix];
                            this.h = hsl % 256;
                            this.s = ((hsl / 256) % 256);
                            this.l = ((hsl / 256) / 256) % 256;
                            this.s += tmp;
                            // Unlike hue, saturation is clamped, so 250 + 10 gives 255.
                            if (s > 255) s = 255;
                            else if (s < 0) s = 0;
                            oshp.Fill.ForeColor.RGB = cp.Hsl2Rgb(h, s, l);
                            ix++;
                        }
                        else if (oshp.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            float trans = 0;
                            for (int i = 1; i <= oshp.Fill.GradientStops.Count; i++)
                            {
                                trans = oshp.Fill.GradientStops[i].Transparency;
                                hsl = ocol[ix];
                                this.h = hsl % 256;
                                this.s = ((hsl / 256) % 256);
                                this.l = ((hsl / 256) / 256) % 256;
                                this.s += tmp;
                                if (s > 255) s = 255;
                                else if (s < 0) s = 0;
                                oshp.Fill.GradientStops[i].Color.RGB = cp.Hsl2Rgb(h, s, l);
                                oshp.Fill.GradientStops[i].Transparency = trans;
                                ix++;
                            }
                        }
                    }
                }
                else if (mode == 5)//5亮度偏移
                {
                    int tmp;
                    if (!isTrack)
                    {
                        tmp = int.Parse(textBoxPlus3.Text.Trim());
                        if (tmp > 128 || tmp < -128)
                        {
                            MessageBox.Show("数值只能是[-128, 128]之间");
                            return;
                        }
                        trackBarPlus1.Value = tmp;
                    }
                    else
                    {
                        tmp = trackBarPlus1.Value;
                        textBoxPlus3.Text = tmp.ToString();
                    }
                    int ix = 0;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oshp in oshps)
                    {
                        if (oshp.Fill.Type == MsoFillType.msoFillSolid)
                        {
                            hsl = ocol[ix];
                            this.h = hsl % 256;
                            this.s = ((hsl / 256) % 256);
                            this.l = ((hsl / 256) / 256) % 256;
                            // Lightness is offset and clamped to [0, 255], like saturation. For
                            // example, 20 − 50 gives 0.
                            this.l += tmp;
                            if (l > 255) l = 255;
                            else if (l < 0) l = 0;
                            oshp.Fill.ForeColor.RGB = cp.Hsl2Rgb(h, s, l);
                            ix++;
                        }
                        else if (oshp.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            float trans = 0;
                            for (int i = 1; i <= oshp.Fill.GradientStops.Count; i++)
                            {
                                trans = oshp.Fill.GradientStops[i].Transparency;
                                hsl = ocol[ix];
                                this.h = hsl % 256;
                                this.s = ((hsl / 256) % 256);
                                this.l = ((hsl / 256) / 256) % 256;
                                this.l += tmp;
                                if (l > 255) l = 255;
                                else if (l < 0) l = 0;
                                oshp.Fill.GradientStops[i].Color.RGB = cp.Hsl2Rgb(h, s, l);
                                oshp.Fill.GradientStops[i].Transparency = trans;
                                ix++;
                            }
                        }
                    }
                }
                else if (mode == 6)//6透明度偏移
                {
                    float tmp;
                    if (!isTrack)
                    {
                        // Transparency is entered as a percent from −100 to 100 and truncated to
                        // an integer for the slider.
                        tmp = float.Parse(textBoxPlus3.Text.Trim());
                        if (tmp > 100 || tmp < -100)
                        {
                            MessageBox.Show("数值只能是[-100, 100]之间");
                            return;
                        }
                        trackBarPlus1.Value = (int)(tmp);
                    }
                    else
                    {
                        tmp = trackBarPlus1.Value;
                        textBoxPlus3.Text = tmp.ToString();
                    }
                    // The percent from the slider or text box becomes a fraction. Stored per-fill
                    // transparencies (otr) are combined with it and kept in [0, 1] by clamping:
                    // 0.8 + 0.3 gives 1, and 0.2 - 0.5 gives 0.
                    tmp /= 100;
                    int ix = 0;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oshp in oshps)
                    {
                        float trans;
                        // Picture fills count like solid fills: each takes one otr entry.
                        // Gradients take one otr entry per stop, in the same walk order as ocol.
                        if (oshp.Fill.Type == MsoFillType.msoFillSolid || oshp.Fill.Type == MsoFillType.msoFillPicture)
                        {
                            trans = otr[ix] + tmp;
                            if (trans > 1) trans = 1;
                            else if (trans < 0) trans = 0;
                            oshp.Fill.Transparency = trans;
                            ix++;
                        }
                        else if (oshp.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            for (int i = 1; i <= oshp.Fill.GradientStops.Count; i++)
                            {
                                trans = otr[ix] + tmp;
                                if (trans > 1) trans = 1;
                                else if (trans < 0) trans = 0;
                                oshp.Fill.GradientStops[i].Transparency = trans;
                                ix++;
                            }
                        }
                    }
                }
                else if (mode == 7)//横向重复移动
                {
                    if (!isTrack)
                    {
                        // With one shape, the value is how many copies to make. With several, it
                        // is the gap in points between groups.
                        int tmp = int.Parse(textBoxPlus3.Text.Trim());
                        if (oshps.Count == 1)
                        {
                            if (tmp < 0)
                            {
                                textBoxPlus3.Text = "0";
                                MessageBox.Show("数值不能小于0");
                                return;
                            }
                            else if (tmp > 10)
                                trackBarPlus1.MaxNum = tmp;
                        }
                        else if (tmp > app.ActivePresentation.PageSetup.SlideWidth || tmp < 0)
                        {
                            // An out-of-range gap is replaced by an even split of the slide width,
                            // and nothing moves. For example, 960 / (3 groups + 1) gives 240.
                            textBoxPlus3.Text = (app.ActivePresentation.PageSetup.SlideWidth / (tmpid78.Count + 1)).ToString();
                            return;
                        }
                        // For one shape, a count above 10 has already raised trackBarPlus1.MaxNum
                        // to that count, so the slider can hold it.
                        trackBarPlus1.Value = tmp;
                    }
                    else
                        textBoxPlus3.Text = trackBarPlus1.Value.ToString();
                    if (oshps.Count == 1)
                    {
                        // dshps78 holds the copies made so far, and lwth78 is the x where the next
                        // copy goes. Changing the count only adds or removes copies at the end.
                        if (trackBarPlus1.Value > 0)
                        {
                            if (trackBarPlus1.Value < dshps78.Count)
                            {
                                // Deletes from the end down to the new count. For example, 5
                                // copies and value 2 remove indices 4, 3 and 2, and lwth78 moves
                                // back by their widths.
                                for (int i = dshps78.Count - 1; i > trackBarPlus1.Value - 1; i--)
                                {
                                    lwth78 -= dshps78[i].Width;
                                    dshps78[i].Delete();
                                    dshps78.RemoveAt(i);
                                }
                            }
                            else if (trackBarPlus1.Value > dshps78.Count)
                            {
                                // Adds the missing copies side by side from lwth78, on the
                                // original's Top, and moves lwth78 on by each copy's width.
                                int all = trackBarPlus1.Value - dshps78.Count;
                                for (int i = 1; i <= all; i++)
                                {
                                    // The copy is the first shape of the
                                    // duplicate range; the interop collection starts at index 1.
                                    Microsoft.Office.Interop.PowerPoint.Shape tsh = oshps[0].Duplicate()[1];
                                    tsh.Left = lwth78;
                                    tsh.Top = oshps[0].Top;
                                    lwth78 += tsh.Width;
                                    dshps78.Add(tsh);
                                }
                            }
                        }
                        else
                        {
                            // A count of zero deletes every copy and resets the next slot to the
                            // original's right edge, ready for growing again.
                            if (dshps78.Count > 0)
                            {
                                for (int i = dshps78.Count - 1; i >= 0; i--)
                                    dshps78[i].Delete();
                                dshps78.Clear();
                            }
                            lwth78 = oshps[0].Left + oshps[0].Width;
                        }
                    }
                    else
                    {
                        // tmpid78 lists, in ascending order, the oshps78 indexes where each group
                        // starts. Shapes before the first start are not moved, and only widen
                        // alllen. Each group is packed after the previous one with the gap times
                        // its group number, so it keeps its inner layout.
                        float tmp = (float)(trackBarPlus1.Value);
                        int nowid = 0;
                        int afid = 1;
                        float afwi = 0;
                        float maxwi = 0;
                        float alllen = 0;
                        int tmpbg = 0;
                        for (int i = 0; i < oshps78.Count; i++)
                        {
                            // Before the first group, alllen becomes the right-most edge, x +
                            // width, of the shapes left in place.
                            if (i >= tmpid78[nowid])
                            {
                                // At a group's first shape, alllen grows by the previous group's
                                // full width, kept in maxwi, and that width starts again.
                                if (i == tmpid78[nowid])
                                {
                                    tmpbg = i;
                                    afwi = 0;
                                    alllen += maxwi;
                                    maxwi = oshps78[i].shape.Width;
                                }
                                else
                                {
                                    // Offset from the group's first shape, using the stored x
                                    // values. maxwi keeps the group's right-most extent.
                                    afwi = oshps78[i].x - oshps78[tmpbg].x;
                                    maxwi = Math.Max(afwi + oshps78[i].shape.Width, maxwi);
                                }
                                // Worked example: groups start at [0, 2], shapes at x 0 and 30
                                // with widths 50 and 40, gap g. The first two get Left g and 30 +
                                // g. The group width is 70, so shape 2 gets 70 + 2g.
                                oshps78[i].shape.Left = alllen + afwi + tmp * afid;
                                // Moves to the next group when the following index is that group's
                                // start. afid counts the groups, so the gaps add up.
                                if (i != oshps78.Count - 1 && nowid != tmpid78.Count - 1 && i + 1 >= tmpid78[nowid + 1])
                                {
                                    nowid++;
                                    afid++;
                                }
                            }
                            else
                                alllen = Math.Max(oshps78[i].x + oshps78[i].shape.Width, alllen);
                        }
                    }
                }
                else if (mode == 8)//纵向重复移动
                {
                    if (!isTrack)
                    {
                        // Vertical twin of mode 7: copies stack downward by height, and the gap is
                        // checked against the slide height.
                        int tmp = int.Parse(textBoxPlus3.Text.Trim());
                        if (oshps.Count == 1)
                        {
                            if (tmp < 0)
                            {
                                textBoxPlus3.Text = "0";
                                MessageBox.Show("数值不能小于0");
                                return;
                            }
                            else if (tmp > 10)
                                trackBarPlus1.MaxNum = tmp;
                        }
                        else if (tmp > app.ActivePresentation.PageSetup.SlideHeight || tmp < 0)
                        {
                            // An invalid gap is replaced by the slide height divided by the group
                            // count plus one, and nothing moves.
                            textBoxPlus3.Text = (app.ActivePresentation.PageSetup.SlideHeight / (tmpid78.Count + 1)).ToString();
                            return;
                        }
                        trackBarPlus1.Value = tmp;
                    }
                    else
                        textBoxPlus3.Text = trackBarPlus1.Value.ToString();
                    if (oshps.Count == 1)
                    {
                        if (trackBarPlus1.Value > 0)
                        {
                            if (trackBarPlus1.Value < dshps78.Count)
                            {
                                for (int i = dshps78.Count - 1; i > trackBarPlus1.Value - 1; i--)
                                {
                                    // lwth78 here is the y for the next copy, so removing a copy
                                    // takes its height off.
                                    lwth78 -= dshps78[i].Height;
                                    dshps78[i].Delete();
                                    dshps78.RemoveAt(i);
                                }
                            }
                            else if (trackBarPlus1.Value > dshps78.Count)
                            {
                                int all = trackBarPlus1.Value - dshps78.Count;
                                for (int i = 1; i <= all; i++)
                                {
                                    Microsoft.Office.Interop.PowerPoint.Shape tsh = oshps[0].Duplicate()[1];
                                    tsh.Top = lwth78;
                                    tsh.Left = oshps[0].Left;
                                    lwth78 += tsh.Height;
                                    dshps78.Add(tsh);
                                }
                            }
                        }
                        else
                        {
                            if (dshps78.Count > 0)
                            {
                                for (int i = dshps78.Count - 1; i >= 0; i--)
                                    dshps78[i].Delete();
                                dshps78.Clear();
                            }
                            lwth78 = oshps[0].Top + oshps[0].Height;
                        }
                    }
                    else
                    {
                        // Same group packing as mode 7. Each entry's x is offset against heights
                        // and written to Top.
                        float tmp = (float)(trackBarPlus1.Value);
                        int nowid = 0;
                        int afid = 1;
                        float afwi = 0;
                        float maxwi = 0;
                        float alllen = 0;
                        int tmpbg = 0;
                        for (int i = 0; i < oshps78.Count; i++)
                        {
                            if (i >= tmpid78[nowid])
                            {
                                if (i == tmpid78[nowid])
                                {
                                    tmpbg = i;
                                    afwi = 0;
                                    alllen += maxwi;
                                    maxwi = oshps78[i].shape.Height;
                                }
                                else
                                {
                                    afwi = oshps78[i].x - oshps78[tmpbg].x;
                                    maxwi = Math.Max(afwi + oshps78[i].shape.Height, maxwi);
                                }
                                oshps78[i].shape.Top = alllen + afwi + tmp * afid;
                                if (i != oshps78.Count - 1 && nowid != tmpid78.Count - 1 && i + 1 >= tmpid78[nowid + 1])
                                {
                                    nowid++;
                                    afid++;
                                }
                            }
                            else
                                alllen = Math.Max(oshps78[i].x + oshps78[i].shape.Height, alllen);
                        }
                    }
                }
                else if (mode == 9)//环形移动
                {
                    // The value is the end angle in degrees and has no range check. Text that does
                    // not parse goes to the catch.
                    if (!isTrack)
                        trackBarPlus1.Value = int.Parse(textBoxPlus3.Text.Trim());
                    else
                        textBoxPlus3.Text = trackBarPlus1.Value.ToString();
                    // A circle needs at least two shapes, so a single selection is left untouched.
                    if (oshps.Count > 1)
                    {
                        float angle = (float)(trackBarPlus1.Value);
                        // radius9 must be positive, meaning the selection has some horizontal
                        // spread; otherwise the user is asked to widen it.
                        if (radius9 > 0)
                        {
                            // The first shape's current rotation is the start angle. The loop
                            // gives the first shape exactly that rotation, so the start stays
                            // fixed between slider moves.
                            float tmpangle = oshps[0].Rotation;
                            double spanangle = angle - tmpangle;
                            // A whole number of turns divides by the shape count, so the last
                            // shape does not land on the first one. Any other sweep divides by
                            // count − 1, so both ends are used. For example, 4 shapes over 360°
                            // give 90° steps, and over 180° they give 60° steps.
                            if (spanangle % 360 == 0)
                                spanangle = (spanangle * Math.PI / 180) / (float)(oshps.Count);
                            else
                                spanangle = (spanangle * Math.PI / 180) / (float)(oshps.Count - 1);
                            float tmpleft, tmptop;
                            // The circle's centre is radius9 right of minl9 at height mint9. Angle 0
                            // puts a shape at the left end, and each shape is turned to its own
                            // angle.
                            float tmpx = minl9 + radius9;
                            float tmpy = mint9;
                            double tmparg = (tmpangle * Math.PI / 180);
                            for (int i = 0; i < oshps.Count; i++)
                            {
                                // Each shape's centre is placed at centre − r·(cos θ, sin θ).
                                // Because Top grows downward, θ = 90° puts a shape radius9 above
                                // mint9.
                                tmpleft = tmpx - radius9 * (float)Math.Cos(tmparg) - oshps[i].Width / 2.0f;
                                tmptop = tmpy - radius9 * (float)Math.Sin(tmparg) - oshps[i].Height / 2.0f;
                                oshps[i].Left = tmpleft;
                                oshps[i].Top = tmptop;
                                // The shape is rotated to match its angle on the circle.
                                oshps[i].Rotation = (float)(tmparg * 180 / Math.PI);
                                tmparg += spanangle;
                            }
                        }
                        else
                            MessageBox.Show("请拉开水平距离以确定分布的直径");
                    }
                }
            }
            catch
            {
                // After any failure in the steps above, RefreshShp() is called without the Ctrl
                // flag.
                RefreshShp();
            }
        }
        /// <summary>
        /// Slider handler: the slider value is the source, and the text box is updated to show it.
        /// </summary>
        private void TrackScroll(System.Object sender, System.EventArgs e)
        {
            TrackText(true);
        }
        /// <summary>
        /// Only Enter applies the typed value. Other keys reach the text box as usual.
        /// </summary>
        private void TextBoxPlus3_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
                {
                    TrackText(false);
                    // Marking the key handled stops the text box from processing Enter any
                    // further.
                    e.Handled = true;
                }
            }
            catch
            {
                // TrackText already catches its own errors, so this only covers a failure in the
                // key check or in that catch.
                RefreshShp();
            }
        }
    }
}
