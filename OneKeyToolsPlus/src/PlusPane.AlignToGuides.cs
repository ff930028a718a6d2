/*
 * Snaps shapes to the nearest PowerPoint guide: for each shape it finds the guide that needs the
 * smallest move to put the shape's near edge, centre or far edge on it, then shifts the shape by
 * that amount. Holding Shift uses horizontal guides and moves shapes up or down; otherwise it uses
 * vertical guides and moves them left or right. Holding Ctrl takes guides from the slide's layout
 * instead of the presentation. With shapes selected it moves those shapes; with slides selected it
 * moves every shape on each selected slide. The same offset rule is written out four times, so a
 * change to one copy needs matching changes in the other three.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;


namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Click handler for the align-to-guides command. Modifier keys are read while the handler
        /// runs, so they must still be held when the click lands.
        /// </summary>
        void AlignToGuides(object sender, EventArgs e)
        {
            PowerPoint.Selection selection = app.ActiveWindow.Selection;

            // Turns guides on if they are hidden, so the user can see the lines the shapes were
            // snapped to.
            if (app.DisplayGuides == MsoTriState.msoFalse)
            {
                app.DisplayGuides = MsoTriState.msoTrue;
            }

            // Only two selection kinds are handled: shapes and slides. Any other selection, such
            // as text, does nothing beyond showing guides.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange shapes = selection.ShapeRange;

                // When shapes inside a group are selected, the child range holds just those
                // shapes, so they move instead of the whole group.
                if (selection.HasChildShapeRange)
                {
                    shapes = selection.ChildShapeRange;
                }
                PowerPoint.Guides guides;
                // Ctrl picks the guides of the current slide's layout; without it the
                // presentation-wide guides are used.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    guides = ((PowerPoint.Slide)app.ActiveWindow.View.Slide).CustomLayout.Guides;
                }
                else
                {
                    guides = app.ActivePresentation.Guides;
                }
                // In shape mode an empty guide collection shows a message and stops. Slide mode
                // below skips such slides silently instead.
                if (guides.Count == 0)
                {
                    MessageBox.Show("没有找到参考线");
                    return;
                }
                // Holds the candidate offsets for the current shape, one per guide of the matching
                // orientation. It is cleared after each shape so offsets never carry over.
                List<float> distance = new List<float>();
                float min_distance;
                // Shift selects the vertical pass, which uses horizontal guides and changes Top.
                // The else branch is the same logic on the Left/Width axis with vertical guides.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    for (int i = 1; i <= shapes.Count; i++)
                    {
                        for (int j = 1; j <= guides.Count; j++)
                        {
                            // Guides of the other orientation are ignored. If none match, the list
                            // stays empty and the shape is not moved.
                            if (guides[j].Orientation == PowerPoint.PpGuideOrientation.ppHorizontalGuide)
                            {
                                // Guide at or above the top edge: the offset is zero or negative,
                                // which moves the shape up until its top sits on the guide.
                                if (guides[j].Position <= shapes[i].Top)
                                {
                                    min_distance = guides[j].Position - shapes[i].Top;
                                }
                                else if (guides[j].Position <= shapes[i].Top + shapes[i].Height / 2)
                                {
                                    // Guide between top and centre: the rule compares its distance
                                    // to the top edge with its distance to the centre and snaps
                                    // the nearer one. On a tie, the top edge wins. Example: Top
                                    // 100, Height 40, guide 115 gives 15 against 5, so the centre
                                    // is used and the offset is 115-100-20 = -5.
                                    if (guides[j].Position - shapes[i].Top <= shapes[i].Top + shapes[i].Height / 2 - guides[j].Position)
                                    {
                                        min_distance = guides[j].Position - shapes[i].Top;
                                    }
                                    else
                                    {
                                        // The offset is negative, so the shape moves up until its
                                        // centre lies on the guide.
                                        min_distance = guides[j].Position - shapes[i].Top - shapes[i].Height / 2;
                                    }
                                }
                                else if (guides[j].Position <= shapes[i].Top + shapes[i].Height)
                                {
                                    // Guide between centre and bottom: the rule snaps the nearer
                                    // of the centre and the bottom edge. On a tie, the centre
                                    // wins. Example: Top 100, Height 40, guide 135 gives 15
                                    // against 5, so the bottom is used and the offset is 135-140 =
                                    // -5.
                                    if (guides[j].Position - shapes[i].Top - shapes[i].Height / 2 <= shapes[i].Top + shapes[i].Height - guides[j].Position)
                                    {
                                        min_distance = guides[j].Position - shapes[i].Top - shapes[i].Height / 2;
                                    }
                                    else
                                    {
                                        min_distance = guides[j].Position - shapes[i].Top - shapes[i].Height;
                                    }
                                }
                                else
                                {
                                    // Guide below the bottom edge: the offset is positive, which
                                    // moves the shape down until its bottom sits on the guide.
                                    min_distance = guides[j].Position - shapes[i].Top - shapes[i].Height;
                                }
                                // Each offset is signed, so adding it to Top later moves the
                                // chosen edge or centre exactly onto that guide.
                                distance.Add(min_distance);
                            }
                        }
                        // The list is empty when there are no horizontal guides, and then the
                        // shape keeps its position.
                        if (distance.Count > 0)
                        {
                            float min = distance[0];
                            // The search picks the offset with the smallest absolute value while
                            // keeping its sign. Because the comparison is strict, the earlier
                            // guide in collection order wins when two are equally close, for
                            // example -5 and +5.
                            for (int k = 0; k < distance.Count; k++)
                            {
                                if (Math.Abs(distance[k]) < Math.Abs(min))
                                {
                                    min = distance[k];
                                }
                            }
                            // Applies the chosen offset. Only Top changes; Left, size and rotation
                            // are left as they are.
                            shapes[i].Top += min;
                            distance.Clear();
                        }
                    }
                }
                else
                {
                    // The horizontal pass mirrors the vertical one: Left stands in for Top, Width
                    // for Height, and vertical guides are used.
                    for (int i = 1; i <= shapes.Count; i++)
                    {
                        for (int j = 1; j <= guides.Count; j++)
                        {
                            if (guides[j].Orientation == PowerPoint.PpGuideOrientation.ppVerticalGuide)
                            {
                                if (guides[j].Position <= shapes[i].Left)
                                {
                                    min_distance = guides[j].Position - shapes[i].Left;
                                }
                                else if (guides[j].Position <= shapes[i].Left + shapes[i].Width / 2)
                                {
                                    // The same nearest-of-two rule on the x axis. Example: Left 0,
                                    // Width 100, guide 20 gives 20 against 30, so the left edge is
                                    // used and the offset is +20.
                                    if (guides[j].Position - shapes[i].Left <= shapes[i].Left + shapes[i].Width / 2 - guides[j].Position)
                                    {
                                        min_distance = guides[j].Position - shapes[i].Left;
                                    }
                                    else
                                    {
                                        min_distance = guides[j].Position - shapes[i].Left - shapes[i].Width / 2;
                                    }
                                }
                                else if (guides[j].Position <= shapes[i].Left + shapes[i].Width)
                                {
                                    // The centre-versus-right comparison. Example: Left 0, Width
                                    // 100, guide 90 gives 40 against 10, so the right edge is used
                                    // and the offset is -10.
                                    if (guides[j].Position - shapes[i].Left - shapes[i].Width / 2 <= shapes[i].Left + shapes[i].Width - guides[j].Position)
                                    {
                                        min_distance = guides[j].Position - shapes[i].Left - shapes[i].Width / 2;
                                    }
                                    else
                                    {
                                        min_distance = guides[j].Position - shapes[i].Left - shapes[i].Width;
                                    }
                                }
                                else
                                {
                                    min_distance = guides[j].Position - shapes[i].Left - shapes[i].Width;
                                }
                                distance.Add(min_distance);
                            }
                        }
                        if (distance.Count > 0)
                        {
                            float min = distance[0];
                            for (int k = 0; k < distance.Count; k++)
                            {
                                if (Math.Abs(distance[k]) < Math.Abs(min))
                                {
                                    min = distance[k];
                                }
                            }
                            // Shifts the shape sideways by the smallest signed offset found among
                            // the vertical guides.
                            shapes[i].Left += min;
                            distance.Clear();
                        }
                    }
                }
            }
            else if (selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // Slide mode reuses one offset list for every shape on every slide. It relies on
                // the Clear after each shape that had candidates.
                List<float> distance = new List<float>();
                float min_distance;
                PowerPoint.Guides guides;
                // Each selected slide is handled on its own, so with Ctrl each slide snaps to its
                // own layout's guides.
                foreach (PowerPoint.Slide slide in selection.SlideRange)
                {
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        guides = slide.CustomLayout.Guides;
                    }
                    else
                    {
                        guides = app.ActivePresentation.Guides;
                    }
                    // A slide with no guides is skipped, and the loop goes on to the next selected
                    // slide.
                    if (guides.Count == 0)
                    {
                        continue;
                    }
                    if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        // Every shape on the slide is processed, selected or not, using the same
                        // Top/Height rule as the shape-selection branch.
                        for (int i = 1; i <= slide.Shapes.Count; i++)
                        {
                            for (int j = 1; j <= guides.Count; j++)
                            {
                                if (guides[j].Orientation == PowerPoint.PpGuideOrientation.ppHorizontalGuide)
                                {
                                    if (guides[j].Position <= slide.Shapes[i].Top)
                                    {
                                        min_distance = guides[j].Position - slide.Shapes[i].Top;
                                    }
                                    else if (guides[j].Position <= slide.Shapes[i].Top + slide.Shapes[i].Height / 2)
                                    {
                                        if (guides[j].Position - slide.Shapes[i].Top <= slide.Shapes[i].Top + slide.Shapes[i].Height / 2 - guides[j].Position)
                                        {
                                            min_distance = guides[j].Position - slide.Shapes[i].Top;
                                        }
                                        else
                                        {
                                            min_distance = guides[j].Position - slide.Shapes[i].Top - slide.Shapes[i].Height / 2;
                                        }
                                    }
                                    else if (guides[j].Position <= slide.Shapes[i].Top + slide.Shapes[i].Height)
                                    {
                                        if (guides[j].Position - slide.Shapes[i].Top - slide.Shapes[i].Height / 2 <= slide.Shapes[i].Top + slide.Shapes[i].Height - guides[j].Position)
                                        {
                                            min_distance = guides[j].Position - slide.Shapes[i].Top - slide.Shapes[i].Height / 2;
                                        }
                                        else
                                        {
                                            min_distance = guides[j].Position - slide.Shapes[i].Top - slide.Shapes[i].Height;
                                        }
                                    }
                                    else
                                    {
                                        min_distance = guides[j].Position - slide.Shapes[i].Top - slide.Shapes[i].Height;
                                    }
                                    distance.Add(min_distance);
                                }
                            }
                            if (distance.Count > 0)
                            {
                                float min = distance[0];
                                for (int k = 0; k < distance.Count; k++)
                                {
                                    if (Math.Abs(distance[k]) < Math.Abs(min))
                                    {
                                        min = distance[k];
                                    }
                                }
                                // Moves this slide's shape vertically by the smallest offset found
                                // for it.
                                slide.Shapes[i].Top += min;
                                distance.Clear();
                            }
                        }
                    }
                    else
                    {
                        // The horizontal counterpart for whole slides, using vertical guides and
                        // Left/Width.
                        for (int i = 1; i <= slide.Shapes.Count; i++)
                        {
                            for (int j = 1; j <= guides.Count; j++)
                            {
                                if (guides[j].Orientation == PowerPoint.PpGuideOrientation.ppVerticalGuide)
                                {
                                    if (guides[j].Position <= slide.Shapes[i].Left)
                                    {
                                        min_distance = guides[j].Position - slide.Shapes[i].Left;
                                    }
                                    else if (guides[j].Position <= slide.Shapes[i].Left + slide.Shapes[i].Width / 2)
                                    {
                                        if (guides[j].Position - slide.Shapes[i].Left <= slide.Shapes[i].Left + slide.Shapes[i].Width / 2 - guides[j].Position)
                                        {
                                            min_distance = guides[j].Position - slide.Shapes[i].Left;
                                        }
                                        else
                                        {
                                            min_distance = guides[j].Position - slide.Shapes[i].Left - slide.Shapes[i].Width / 2;
                                        }
                                    }
                                    else if (guides[j].Position <= slide.Shapes[i].Left + slide.Shapes[i].Width)
                                    {
                                        if (guides[j].Position - slide.Shapes[i].Left - slide.Shapes[i].Width / 2 <= slide.Shapes[i].Left + slide.Shapes[i].Width - guides[j].Position)
                                        {
                                            min_distance = guides[j].Position - slide.Shapes[i].Left - slide.Shapes[i].Width / 2;
                                        }
                                        else
                                        {
                                            min_distance = guides[j].Position - slide.Shapes[i].Left - slide.Shapes[i].Width;
                                        }
                                    }
                                    else
                                    {
                                        min_distance = guides[j].Position - slide.Shapes[i].Left - slide.Shapes[i].Width;
                                    }
                                    distance.Add(min_distance);
                                }
                            }
                            if (distance.Count > 0)
                            {
                                float min = distance[0];
                                for (int k = 0; k < distance.Count; k++)
                                {
                                    if (Math.Abs(distance[k]) < Math.Abs(min))
                                    {
                                        min = distance[k];
                                    }
                                }
                                // Moves this slide's shape horizontally by the smallest offset
                                // found for it.
                                slide.Shapes[i].Left += min;
                                distance.Clear();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Standard control disposal: the designer's component container is released only on an
        /// explicit dispose. It is skipped when called from a finalizer, because managed objects
        /// may already be gone by then.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs last, so the UserControl releases its window handle after the
            // child components are disposed.
            base.Dispose(disposing);
        }

    }
}
