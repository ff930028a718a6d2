/*
 * Builds an endless scrolling band of animated shapes on the current slide from two or more
 * selected shapes. The modifier keys held at click time pick the direction: none scrolls a row
 * leftward, Ctrl scrolls a row rightward, Shift scrolls a column downward and Ctrl+Alt scrolls a
 * column upward. Each branch orders the shapes along the scroll axis and measures the band's
 * period as its span plus the first gap. It then duplicates the whole set enough times to cover
 * the slide and parks the copies just off the slide. Finally every shape, original and copy, gets
 * a looping fade effect whose second behavior is replaced by a two-point position path, with
 * delays that keep the spacing between shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Control.ModifierKeys is read while the click is handled, so the keys must be held as the
        /// button is pressed. At least two shapes are needed because pad is measured between the
        /// first and second sorted shapes (list[1]). Each branch either adds the effects, shows a
        /// message, or returns early when more than 50 copy rounds would be needed.
        /// </summary>
        private void Button9_Click(object sender, RibbonControlEventArgs e)
        {
            // 连续播放
            try
            {
                // Any selection that is not shapes, or holds a single shape, goes to the message
                // at the end.
                PowerPoint.Selection sel = app.ActiveWindow.Selection;
                if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes && sel.ShapeRange.Count > 1)
                {
                    // The effects go into this slide's main sequence, and it is the slide shown in
                    // the active view.
                    PowerPoint.Slide curSlide = app.ActiveWindow.View.Slide;
                    PowerPoint.ShapeRange sr = sel.ShapeRange;
                    // Ctrl+Alt has to be tested before the Ctrl-only branch, which checks only
                    // Ctrl and would otherwise catch this combination too. This branch sorts by
                    // Top and works in heights against the slide height.
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Alt) == Keys.Alt) // 对象横放上下循环
                    {
                        // Each Shapex pairs a shape with its sort key x; here x is the shape's
                        // Top, so sorting runs from top to bottom.
                        List<Shapex> list = new List<Shapex>();
                        // ShapeRange is 1-based. maxw ends up as the largest height in this
                        // branch, and the path end points are offset by half of it.
                        float maxw = sr[1].Height;
                        foreach (PowerPoint.Shape item in sr)
                        {
                            Shapex ex = new Shapex();
                            ex.shape = item;
                            ex.x = item.Top;
                            list.Add(ex);
                            if (item.Height > maxw)
                            {
                                maxw = item.Height;
                            }                            
                        }
                        // After sorting, list[0] is the shape nearest the edge the band is
                        // measured from; len and pad below depend on this order.
                        list = list.OrderBy(a => a.x).ToList();
                        // len spans from the first shape's start to the last shape's end. pad is
                        // only the gap between the first two shapes, but it is used as the gap
                        // between all neighbours and between copy rounds.
                        float len = list[list.Count - 1].x + list[list.Count - 1].shape.Height - list[0].x;
                        float pad = list[1].x - list[0].x - list[0].shape.Height;
                        // A period of zero or less leads to the message in the else branch.
                        if ((len + pad) > 0)
                        {
                            float Wd = app.ActivePresentation.PageSetup.SlideHeight;
                            // times is how many extra copies of the whole band are needed to fill
                            // the slide height. The next lines round it up, and a whole number
                            // stays as it is: a 540 pt slide and a 250 pt period give 2.16, which
                            // becomes 3.
                            float times = (Wd / (len + pad));
                            if ((int)times < times)
                            {
                                times = (int)times + 1;
                            }
                            else
                            {
                                times = (int)times;
                            }
                            // Nothing has been duplicated yet at this point, so this return leaves
                            // the slide unchanged.
                            if(times>50)
                            {
                                MessageBox.Show("对象复制次数超过50次，操作被强制终止，请拉开对象间距");
                                return;
                            }
                            PowerPoint.Shape shape;
                            List<PowerPoint.Shape> shapeList = new List<PowerPoint.Shape>();
                            float duration;
                            PowerPoint.Sequence seq;
                            PowerPoint.Effect effect;
                            List<float> delays;
                            float now;
                            // Originals come first in sorted order, then the copies round by round
                            // in the same order. Index order in shapeList is therefore the order
                            // along the scroll axis, and the delay loop depends on it.
                            for (int i = 0; i < list.Count(); i++)
                            {
                                shapeList.Add(list[i].shape);
                            }
                            for (int j = 0; j < times; j++)
                            {
                                for (int i = 0; i < list.Count(); i++)
                                {
                                    // Duplicate returns a ShapeRange, and [1] is its new shape.
                                    // Each copy is placed at Top = slide height, just below the
                                    // bottom edge, and keeps its original's Left so the column
                                    // stays aligned.
                                    shape = list[i].shape.Duplicate()[1];
                                    shape.Top = Wd;
                                    shape.Left = list[i].shape.Left;
                                    shapeList.Add(shape);
                                }
                            }
                            // duration is the travel distance in points: one period per copy round
                            // plus one, less half the largest size. Both values are then divided
                            // by the slide size into slide fractions, and maxw becomes minus half
                            // the largest size.
                            duration = (len + pad) * (times + 1) - maxw / 2;
                            maxw /= Wd;
                            duration /= Wd;
                            maxw = -maxw / 2;
                            // Effects are added to the main sequence of the slide taken above.
                            seq = curSlide.TimeLine.MainSequence;
                            // The first shape starts with no delay, and every later delay is
                            // accumulated from it.
                            delays = new List<float>();
                            delays.Add(0);
                            now = 0;
                            for (int i = 1; i < shapeList.Count; i++)
                            {
                                // Each step adds the centre-to-centre distance, (previous +
                                // current)/2 + pad, as a fraction of the slide height. Dividing
                                // the running total by the whole travel (duration - maxw) and
                                // multiplying by the 6-second duration gives the delay. Since all
                                // shapes move at the same speed, each trails the one before by
                                // exactly its spacing.
                                now += (shapeList[i - 1].Height + (shapeList[i].Height - shapeList[i - 1].Height) / 2 + pad) / app.ActivePresentation.PageSetup.SlideHeight;
                                delays.Add(now / (duration - maxw) * 6);
                            }
                            for (int i = 0; i < shapeList.Count; i++)
                            {
                                // Both arms add the same fade with a With Previous trigger, so all
                                // the effects start together and differ only by their delays.
                                if (i == 0) effect = seq.AddEffect(shapeList[i], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                                else effect = seq.AddEffect(shapeList[i], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                                // This removes the fade's second behavior (the collection is
                                // 1-based), and the property behavior added next supplies the
                                // motion.
                                effect.Behaviors[2].Delete();
                                PowerPoint.AnimationBehavior behavior = effect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                                // The two points, at times 0 and 1, span the whole 6-second
                                // effect.
                                behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimY;
                                PowerPoint.AnimationPoint point = behavior.PropertyEffect.Points.Add();
                                point.Time = 0;
                                // The path starts at 1 - maxw, half the largest height below the
                                // bottom edge, and ends at 1 - duration, above the top, so the
                                // shapes travel upward.
                                point.Value = 1 - maxw;
                                PowerPoint.AnimationPoint point1 = behavior.PropertyEffect.Points.Add();
                                point1.Time = 1;
                                point1.Value = 1 - duration;
                                // The 6 seconds here must match the factor 6 used for the delays,
                                // or the spacing drifts. RepeatCount 999 keeps each shape cycling.
                                effect.Timing.Duration = 6;
                                effect.Timing.TriggerDelayTime = delays[i];
                                effect.Timing.RepeatCount = 999;
                            }
                            // The originals are deselected once all effects exist.
                            sel.Unselect();
                        }
                        else
                        {
                            // Reached when the sorted shapes give a period of zero or less.
                            MessageBox.Show("所选对象需要垂直位置不同");
                        }
                    }
                    else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)//横行
                    {
                        List<Shapex> list = new List<Shapex>();
                        float Wd = app.ActivePresentation.PageSetup.SlideWidth;
                        float maxw = sr[1].Width;
                        foreach (PowerPoint.Shape item in sr)
                        {
                            Shapex ex = new Shapex();
                            ex.shape = item;
                            // x is the distance from the slide's right edge to the shape's right
                            // edge. x + Width is then the distance to the shape's left edge, which
                            // is what len uses for the last shape.
                            ex.x = Wd - (item.Left + item.Width);
                            list.Add(ex);
                            if (item.Width > maxw)
                            {
                                maxw = item.Width;
                            }
                        }
                        list = list.OrderBy(a => a.x).ToList();
                        float len = list[list.Count - 1].x + list[list.Count - 1].shape.Width - list[0].x;
                        float pad = list[1].x - list[0].x - list[0].shape.Width;
                        if ((len + pad) > 0)
                        {
                            // Same rounding up as in the other branches, here against the slide
                            // width.
                            float times = (Wd / (len + pad));
                            if ((int)times < times)
                            {
                                times = (int)times + 1;
                            }
                            else
                            {
                                times = (int)times;
                            }
                            if (times > 50)
                            {
                                // The same limit applies; nothing has been created yet when it
                                // stops.
                                MessageBox.Show("对象复制次数超过50次，操作被强制终止，请拉开对象间距");
                                return;
                            }
                            PowerPoint.Shape shape;
                            List<PowerPoint.Shape> shapeList = new List<PowerPoint.Shape>();
                            float duration;
                            PowerPoint.Sequence seq;
                            PowerPoint.Effect effect;
                            List<float> delays;
                            float now;
                            for (int i = 0; i < list.Count(); i++)
                            {
                                shapeList.Add(list[i].shape);
                            }
                            for (int j = 0; j < times; j++)
                            {
                                for (int i = 0; i < list.Count(); i++)
                                {
                                    // Copies are parked one width left of the slide (Left =
                                    // -Width) and keep their original's Top.
                                    shape = list[i].shape.Duplicate()[1];
                                    shape.Left = -shape.Width;
                                    shape.Top = list[i].shape.Top;
                                    shapeList.Add(shape);
                                }
                            }
                            // Same travel and edge offset as the default branch, mirrored by the
                            // point values below.
                            duration = (len + pad) * (times + 1) - maxw / 2;
                            maxw /= Wd;
                            duration /= Wd;
                            maxw = -maxw / 2;
                            seq = curSlide.TimeLine.MainSequence;
                            delays = new List<float>();
                            delays.Add(0);
                            now = 0;
                            for (int i = 1; i < shapeList.Count; i++)
                            {
                                // Widths against the slide width; the step is the same
                                // centre-to-centre spacing as in the other branches.
                                now += (shapeList[i - 1].Width + (shapeList[i].Width - shapeList[i - 1].Width) / 2 + pad) / app.ActivePresentation.PageSetup.SlideWidth;
                                delays.Add(now / (duration - maxw) * 6);
                            }
                            for (int i = 0; i < shapeList.Count; i++)
                            {
                                if (i == 0) effect = seq.AddEffect(shapeList[i], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                                else effect = seq.AddEffect(shapeList[i], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                                effect.Behaviors[2].Delete();
                                PowerPoint.AnimationBehavior behavior = effect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                                // The X property is animated here, and the Y property in the
                                // column branches.
                                behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimX;
                                PowerPoint.AnimationPoint point = behavior.PropertyEffect.Points.Add();
                                point.Time = 0;
                                // The path starts at maxw, half the largest width left of the
                                // edge, and ends at duration, past the right side, so the shapes
                                // travel left to right.
                                point.Value = maxw;
                                PowerPoint.AnimationPoint point1 = behavior.PropertyEffect.Points.Add();
                                point1.Time = 1;
                                point1.Value = duration;
                                effect.Timing.Duration = 6;
                                effect.Timing.TriggerDelayTime = delays[i];
                                effect.Timing.RepeatCount = 999;
                            }
                            // The originals are deselected after the effects are added.
                            sel.Unselect();
                        }
                        else
                        {
                            // Reached when the period along the row is zero or less.
                            MessageBox.Show("所选对象需要水平位置不同");
                        }
                    }
                    else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)//竖列
                    {
                        List<Shapex> list = new List<Shapex>();
                        float Wd = app.ActivePresentation.PageSetup.SlideHeight;
                        float maxw = sr[1].Height;
                        foreach (PowerPoint.Shape item in sr)
                        {
                            Shapex ex = new Shapex();
                            ex.shape = item;
                            ex.x = Wd - (item.Top + item.Height);
                            list.Add(ex);
                            if (item.Height > maxw)
                            {
                                maxw = item.Height;
                            }
                        }
                        list = list.OrderBy(a => a.x).ToList();
                        // This mirrors the Ctrl branch, with heights in place of widths.
                        float len = list[list.Count - 1].x + list[list.Count - 1].shape.Height - list[0].x;
                        float pad = list[1].x - list[0].x - list[0].shape.Height;
                        if ((len + pad) > 0)
                        {
                            // The number of copy rounds comes from the slide height divided by the
                            // period, rounded up.
                            float times = (Wd / (len + pad));
                            if ((int)times < times)
                            {
                                times = (int)times + 1;
                            }
                            else
                            {
                                times = (int)times;
                            }
                            if (times > 50)
                            {
                                MessageBox.Show("对象复制次数超过50次，操作被强制终止，请拉开对象间距");
                                return;
                            }
                            PowerPoint.Shape shape;
                            List<PowerPoint.Shape> shapeList = new List<PowerPoint.Shape>();
                            float duration;
                            PowerPoint.Sequence seq;
                            PowerPoint.Effect effect;
                            List<float> delays;
                            float now;
                            for (int i = 0; i < list.Count(); i++)
                            {
                                shapeList.Add(list[i].shape);
                            }
                            for (int j = 0; j < times; j++)
                            {
                                for (int i = 0; i < list.Count(); i++)
                                {
                                    shape = list[i].shape.Duplicate()[1];
                                    // Copies are parked one height above the slide and keep their
                                    // original's Left.
                                    shape.Top = -shape.Height;
                                    shape.Left = list[i].shape.Left;
                                    shapeList.Add(shape);
                                }
                            }
                            duration = (len + pad) * (times + 1) - maxw / 2;
                            maxw /= Wd;
                            duration /= Wd;
                            maxw = -maxw / 2;
                            seq = curSlide.TimeLine.MainSequence;
                            delays = new List<float>();
                            delays.Add(0);
                            now = 0;
                            for (int i = 1; i < shapeList.Count; i++)
                            {
                                // The spacing step is in heights over the slide height, as in the
                                // Ctrl+Alt branch.
                                now += (shapeList[i - 1].Height + (shapeList[i].Height - shapeList[i - 1].Height) / 2 + pad) / app.ActivePresentation.PageSetup.SlideHeight;
                                delays.Add(now / (duration - maxw) * 6);
                            }
                            for (int i = 0; i < shapeList.Count; i++)
                            {
                                if (i == 0) effect = seq.AddEffect(shapeList[i], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                                else effect = seq.AddEffect(shapeList[i], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                                effect.Behaviors[2].Delete();
                                PowerPoint.AnimationBehavior behavior = effect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                                behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimY;
                                PowerPoint.AnimationPoint point = behavior.PropertyEffect.Points.Add();
                                point.Time = 0;
                                // The path runs from half the largest height above the top to
                                // duration, below the bottom edge, so the shapes travel downward.
                                point.Value = maxw;
                                PowerPoint.AnimationPoint point1 = behavior.PropertyEffect.Points.Add();
                                point1.Time = 1;
                                point1.Value = duration;
                                effect.Timing.Duration = 6;
                                effect.Timing.TriggerDelayTime = delays[i];
                                effect.Timing.RepeatCount = 999;
                            }
                            // The originals are deselected after the effects are added.
                            sel.Unselect();
                        }
                        else
                        {
                            // Reached when the period in the column is zero or less.
                            MessageBox.Show("所选对象需要垂直位置不同");
                        }
                    }
                    else //横行
                    {
                        // Default with no modifiers: a row scrolling leftward, sorted by Left.
                        List<Shapex> list = new List<Shapex>();                        
                        float maxw = sr[1].Width;
                        foreach (PowerPoint.Shape item in sr)
                        {
                            Shapex ex = new Shapex();
                            ex.shape = item;
                            ex.x = item.Left;
                            list.Add(ex);
                            if (item.Width > maxw)
                            {
                                maxw = item.Width;
                            }
                        }
                        list = list.OrderBy(a => a.x).ToList();
                        // Example: a 960 pt slide with three 100 pt shapes at Left 0, 150 and 300
                        // gives len = 300 + 100 - 0 = 400, pad = 150 - 0 - 100 = 50, and a period
                        // of 450.
                        float len = list[list.Count - 1].x + list[list.Count - 1].shape.Width - list[0].x;
                        float pad = list[1].x - list[0].x - list[0].shape.Width;
                        if ((len + pad) > 0)
                        {
                            float Wd = app.ActivePresentation.PageSetup.SlideWidth;
                            // Continuing the example, 960 / 450 = 2.13 rounds up to 3, so 9 copies
                            // join the 3 originals for 12 animated shapes.
                            float times = (Wd / (len + pad));
                            if ((int)times < times)
                            {
                                times = (int)times + 1;
                            }
                            else
                            {
                                times = (int)times;
                            }
                            if (times > 50)
                            {
                                MessageBox.Show("对象复制次数超过50次，操作被强制终止，请拉开对象间距");
                                return;
                            }
                            PowerPoint.Shape shape;
                            List<PowerPoint.Shape> shapeList = new List<PowerPoint.Shape>();
                            float duration;
                            PowerPoint.Sequence seq;
                            PowerPoint.Effect effect;
                            List<float> delays;
                            float now;
                            for (int i = 0; i < list.Count(); i++)
                            {
                                shapeList.Add(list[i].shape);
                            }
                            for (int j = 0; j < times; j++)
                            {
                                for (int i = 0; i < list.Count(); i++)
                                {
                                    shape = list[i].shape.Duplicate()[1];
                                    // Copies are placed at Left = slide width, just past the right
                                    // edge, and keep their original's Top.
                                    shape.Left = Wd;
                                    shape.Top = list[i].shape.Top;
                                    shapeList.Add(shape);
                                }
                            }
                            // Continuing the example, duration = 450 * 4 - 100 / 2 = 1750 pt,
                            // which is 1.8229 of the width, and maxw becomes -(100 / 960) / 2 ≈
                            // -0.0521. The travel is therefore 1.875.
                            duration = (len + pad) * (times+1) - maxw / 2;
                            maxw /= Wd;
                            duration /= Wd;
                            maxw = -maxw / 2;
                            seq = curSlide.TimeLine.MainSequence;
                            delays = new List<float>();
                            delays.Add(0);
                            now = 0;
                            for (int i = 1; i < shapeList.Count; i++)
                            {
                                // Continuing the example, each step is (100 + 100) / 2 + 50 = 150
                                // pt = 0.15625, and 0.15625 / 1.875 * 6 = 0.5, so the shapes start
                                // half a second apart.
                                now += (shapeList[i - 1].Width + (shapeList[i].Width - shapeList[i - 1].Width) / 2 + pad) / app.ActivePresentation.PageSetup.SlideWidth;
                                delays.Add(now / (duration - maxw) * 6);
                            }
                            for (int i = 0; i < shapeList.Count; i++)
                            {
                                if (i == 0) effect = seq.AddEffect(shapeList[i], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                                else effect = seq.AddEffect(shapeList[i], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                                effect.Behaviors[2].Delete();
                                PowerPoint.AnimationBehavior behavior = effect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                                behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimX;
                                PowerPoint.AnimationPoint point = behavior.PropertyEffect.Points.Add();
                                point.Time = 0;
                                // The path runs from 1.0521 to -0.8229 in the example, from just
                                // past the right edge to beyond the left edge.
                                point.Value = 1 - maxw;
                                PowerPoint.AnimationPoint point1 = behavior.PropertyEffect.Points.Add();
                                point1.Time = 1;
                                point1.Value = 1 - duration;
                                effect.Timing.Duration = 6;
                                effect.Timing.TriggerDelayTime = delays[i];
                                effect.Timing.RepeatCount = 999;
                            }
                            // The originals are deselected after the effects are added.
                            sel.Unselect();
                        }
                        else
                        {
                            // Reached when the period along the row is zero or less.
                            MessageBox.Show("所选对象需要水平位置不同");
                        }
                    }
                }
                else
                {
                    // Reached when the selection is not shapes or holds only one shape.
                    MessageBox.Show("请选中2个以上形状，且间距不可过小");
                }
            }
            catch (Exception ex)
            {
                // Copies and effects made before the failure stay on the slide.
                MessageBox.Show("发生错误，连续播放未完成：" + ex.Message);
            }
        }
    }
}
