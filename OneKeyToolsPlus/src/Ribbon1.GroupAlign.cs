/*
 * Aligns the selected PowerPoint shapes along an edge chosen by the modifier keys held when the
 * ribbon button is clicked: Ctrl+Alt for bottoms, Ctrl+Shift for tops, Ctrl for lefts, Alt for
 * rights, Shift for vertical middles, and no key for horizontal centres. A single shape is moved
 * against the slide itself, using the page setup size. Several shapes are first sorted along the
 * working axis. They are then split into rows or columns wherever a shape starts past the end of
 * the one before it, and each group is aligned on its own. The split is carried out through the
 * live selection: shapes are reselected group by group, the selection's range is read again, and
 * Align is called on that range, so these steps must run in that order. At the end, every
 * processed shape is added back to the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using System.Linq;

using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// The type Ribbon 1.
    /// </summary>
    public partial class Ribbon1
    {
        #region Ribbons
        /// <summary>
        /// Ribbon click handler that works on the shapes of the active window's selection, or on
        /// the shapes picked inside a group when there are any. The modifier tests run from the
        /// most specific combination down. Ctrl+Alt, with or without Shift, is caught first, then
        /// Ctrl+Shift, then Ctrl alone, then Alt alone and Shift alone; no modifier falls through
        /// to horizontal centring. Each mode repeats the same collect, sort, split and realign
        /// steps, changing only the axis and the Align command. Any selection that is not a set of
        /// shapes just shows a prompt.
        /// </summary>
        private void AlignGroup(object sender, RibbonControlEventArgs e)
        {
            // This Selection object is queried again after each reselection below, and its
            // ShapeRange or ChildShapeRange is what gets aligned, so the earlier range variable
            // only serves for collecting.
            Selection selection = app.ActiveWindow.Selection;

            // Only a shape selection is processed; any other selection type, including none, goes
            // to the prompt at the end.
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                // Top-level range by default; it is swapped for the child range below when the
                // pick lies inside a group.
                ShapeRange range = selection.ShapeRange;
                bool isChildRange = false;
                // Shapes picked inside a group come as a child range. isChildRange remembers this so that
                // every later re-read of the selection uses the same kind of range.
                if (selection.HasChildShapeRange)
                {
                    range = selection.ChildShapeRange;
                    isChildRange = true;
                }

                // Working list for the multi-shape cases. Each entry pairs a shape with its
                // position on the sort axis: Top in the vertical modes, Left in the horizontal
                // ones. It stays empty when a single shape is selected, which makes the final
                // reselect loop do nothing in that case.
                List<Shapex> shapes = new List<Shapex>();

                // Indices into the sorted shapes list at which a new row or column begins. Entries
                // are added in ascending order and never twice, so they can be walked with j in
                // step with the shape index. An empty list means all shapes form one group.
                List<int> layers = new List<int>();

                //按ctrl+alt键贴底部
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    // A single shape has nothing to line up with, so it is placed against the
                    // slide instead of being aligned.
                    if (range.Count == 1)
                    {
                        // Flush with the slide's bottom edge: with a slide height of 540 and a
                        // shape height of 100, Top becomes 440.
                        range[1].Top = app.ActivePresentation.PageSetup.SlideHeight - range[1].Height;
                    }
                    else
                    {
                        // PowerPoint ranges are 1-based, so i runs from 1 to Count, while the
                        // shapes list built here is 0-based.
                        for (int i = 1; i <= range.Count; i++)
                        {
                            // x keeps the Top read now; it is the sort key and feeds the
                            // bottom-edge sums below.
                            Shapex x = new Shapex
                            {
                                shape = range[i],
                                x = range[i].Top
                            };
                            shapes.Add(x);
                        }

                        // Ascending by Top, so index 0 is the highest shape and each later shape
                        // starts at or below the one before it. OrderBy is stable, so shapes with
                        // equal Top keep their range order.
                        shapes = shapes.OrderBy(a => a.x).ToList();

                        // With exactly two shapes, layers is set to [1] with no geometry check.
                        // This sends them to the dedicated two-shape branch, where both are
                        // aligned together wherever they sit.
                        if (shapes.Count == 2)
                        {
                            layers.Add(1);
                        }
                        else if (shapes.Count > 2)
                        {
                            // i covers the inner indices 1 to Count-2, and each pass tests the
                            // pairs (i-1, i) and (i, i+1). Every adjacent pair in sorted order is
                            // therefore examined, and the last index gets its check through the
                            // second test.
                            for (int i = 1; i < shapes.Count - 1; i++)
                            {
                                // maxLen and minLen are the larger and smaller of two sums built
                                // from the stored Tops and Heights. The first is the bottom of
                                // shape i minus the bottom of shape i-1; the second is Top minus
                                // Height of shape i+1, minus the bottom of shape i. Example: Tops
                                // 0, 50 and 120, all with Height 40, give 90-40=50 and
                                // 120-40-90=-10, so maxLen is 50 and minLen is -10.
                                float maxLen = Math.Max(shapes[i].x + shapes[i].shape.Height - shapes[i - 1].x - shapes[i - 1].shape.Height, shapes[i + 1].x - shapes[i + 1].shape.Height - shapes[i].x - shapes[i].shape.Height);
                                float minLen = Math.Min(shapes[i].x + shapes[i].shape.Height - shapes[i - 1].x - shapes[i - 1].shape.Height, shapes[i + 1].x - shapes[i + 1].shape.Height - shapes[i].x - shapes[i].shape.Height);

                                // Shape i opens a new row when its top is at most 1 point above
                                // the bottom of the shape just before it in sorted order. Example:
                                // with the previous shape at Top 0 and Height 100, a Top of 99.5
                                // gives 100.5 >= 100 and opens a new row, while a Top of 90 gives
                                // 91 and stays in the row. Only the immediate predecessor is
                                // compared, not the tallest shape of the row.
                                if (shapes[i].shape.Top + 1 >= shapes[i - 1].x + shapes[i - 1].shape.Height)
                                {
                                    // Compares the horizontal distance between the two shapes'
                                    // centres with the bounds. Since minLen never exceeds maxLen,
                                    // any distance is either at most maxLen or at least minLen.
                                    // The test therefore always passes, and the vertical gap check
                                    // above alone decides the split.
                                    if (Math.Abs(shapes[i].shape.Left + shapes[i].shape.Width / 2 - shapes[i - 1].shape.Left - shapes[i - 1].shape.Width / 2) <= maxLen || Math.Abs(shapes[i].shape.Left + shapes[i].shape.Width / 2 - shapes[i - 1].shape.Left - shapes[i - 1].shape.Width / 2) >= minLen)
                                    {
                                        // i may already have been recorded as i+1 in the previous
                                        // pass, so it is added only once.
                                        if (!layers.Contains(i))
                                        {
                                            layers.Add(i);
                                        }
                                    }
                                }

                                // Same gap test for the following pair; this is how the last
                                // shape, which is never the loop's i, gets checked.
                                if (shapes[i + 1].shape.Top + 1 >= shapes[i].x + shapes[i].shape.Height)
                                {
                                    // Same centre-distance test for the next pair; as above, one
                                    // side of the OR always holds.
                                    if (Math.Abs(shapes[i + 1].shape.Left + shapes[i + 1].shape.Width / 2 - shapes[i].shape.Left - shapes[i].shape.Width / 2) <= maxLen || Math.Abs(shapes[i + 1].shape.Left + shapes[i + 1].shape.Width / 2 - shapes[i].shape.Left - shapes[i].shape.Width / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i + 1))
                                        {
                                            layers.Add(i + 1);
                                        }
                                    }
                                }
                            }
                        }

                        // Index into layers of the group currently being built; it only moves
                        // forward.
                        int j = 0;

                        // The selection is cleared so that shapes can be reselected one group at a
                        // time; each group's range is then read back from the selection.
                        selection.Unselect();

                        // No split was found, so every shape is added to the selection and a
                        // single Align runs once the last one is in.
                        if (layers.Count == 0)
                        {
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i != shapes.Count - 1)
                                {
                                    // msoFalse adds the shape to the current selection instead of
                                    // replacing it.
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChildRange)
                                    {
                                        // The range is fetched again after the selection has
                                        // changed, so range holds just the shapes picked so far.
                                        range = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        range = selection.ShapeRange;
                                    }
                                    // This branch is reached only with three or more shapes.
                                    // msoFalse makes Align line the shapes up with each other
                                    // rather than with the slide.
                                    if (range.Count > 1)
                                    {
                                        range.Align(MsoAlignCmd.msoAlignBottoms, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (layers.Count == 1 && shapes.Count == 2)
                        {
                            // Two shapes, with layers always [1]. Both are reselected and aligned
                            // together with no count check, since exactly two are present.
                            shapes[0].shape.Select(MsoTriState.msoFalse);
                            shapes[1].shape.Select(MsoTriState.msoFalse);
                            if (isChildRange)
                            {
                                range = selection.ChildShapeRange;
                            }
                            else
                            {
                                range = selection.ShapeRange;
                            }
                            range.Align(MsoAlignCmd.msoAlignBottoms, MsoTriState.msoFalse);
                        }
                        else
                        {
                            // Several groups. Each sorted shape is added to the selection. When a
                            // shape's index equals the current group start, the shapes gathered so
                            // far are aligned and the selection is replaced by that shape alone.
                            // Example: five shapes with layers [2,4] form the groups {0,1}, {2,3}
                            // and {4}. {0,1} is aligned at i=2, {2,3} at i=4, and the lone shape 4
                            // is left unaligned.
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                // Indices below layers[0] belong to the first group and fall to
                                // the else branch; from layers[0] on, j marks the group start
                                // being handled.
                                if (i >= layers[j])
                                {
                                    if (i == layers[j])
                                    {
                                        // Reading the range here captures the group that just
                                        // ended, before shape i changes the selection.
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        // A group holding just one shape is not aligned.
                                        if (range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignBottoms, MsoTriState.msoFalse);
                                        }

                                        // msoTrue replaces the selection, so shape i becomes the
                                        // first member of the new group.
                                        shapes[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        // Later members join the open group. The range is read
                                        // each time but used for aligning only at the last shape,
                                        // which closes the final group.
                                        shapes[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        if (i == shapes.Count - 1 && range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignBottoms, MsoTriState.msoFalse);
                                        }
                                    }

                                    // Moves j on when the next shape opens the following group.
                                    // The guards keep layers[j + 1] in range and stop advancing at
                                    // the last shape. Example: with layers [2,4], i=3 sees 4 >= 4
                                    // and sets j to 1.
                                    if (i != shapes.Count - 1 && j != layers.Count - 1 && i + 1 >= layers[j + 1])
                                    {
                                        j++;
                                    }
                                }
                                else
                                {
                                    // Shapes before the first split point are simply gathered into
                                    // the first group.
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                //按ctrl+shift键贴顶部
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Ctrl+Shift with one shape: it is moved to the slide's top edge instead of
                    // being aligned.
                    if (range.Count == 1)
                    {
                        // Top 0 puts the shape's upper edge on the slide's top edge, whatever its
                        // height.
                        range[1].Top = 0;
                    }
                    else
                    {
                        // Several shapes go through the same collection as the bottom mode, keyed
                        // by Top.
                        for (int i = 1; i <= range.Count; i++)
                        {
                            Shapex x = new Shapex
                            {
                                shape = range[i],
                                x = range[i].Top
                            };
                            shapes.Add(x);
                        }

                        // Sorted by Top, so rows are found from the top of the slide downward.
                        shapes = shapes.OrderBy(a => a.x).ToList();

                        // Two shapes skip the geometry and are aligned together as one pair.
                        if (shapes.Count == 2)
                        {
                            layers.Add(1);
                        }
                        else if (shapes.Count > 2)
                        {
                            // Row detection matches the bottom mode: a row ends where the next
                            // shape's top lies no more than 1 point above the previous shape's
                            // bottom.
                            for (int i = 1; i < shapes.Count - 1; i++)
                            {
                                // Bounds from bottom-edge differences, worked the same way as in
                                // the bottom mode.
                                float maxLen = Math.Max(shapes[i].x + shapes[i].shape.Height - shapes[i - 1].x - shapes[i - 1].shape.Height, shapes[i + 1].x - shapes[i + 1].shape.Height - shapes[i].x - shapes[i].shape.Height);
                                float minLen = Math.Min(shapes[i].x + shapes[i].shape.Height - shapes[i - 1].x - shapes[i - 1].shape.Height, shapes[i + 1].x - shapes[i + 1].shape.Height - shapes[i].x - shapes[i].shape.Height);

                                // New row when shape i starts at or below, within 1 point, the
                                // bottom of shape i-1.
                                if (shapes[i].shape.Top + 1 >= shapes[i - 1].x + shapes[i - 1].shape.Height)
                                {
                                    // The centre-distance check accepts any distance, as minLen
                                    // never exceeds maxLen.
                                    if (Math.Abs(shapes[i].shape.Left + shapes[i].shape.Width / 2 - shapes[i - 1].shape.Left - shapes[i - 1].shape.Width / 2) <= maxLen || Math.Abs(shapes[i].shape.Left + shapes[i].shape.Width / 2 - shapes[i - 1].shape.Left - shapes[i - 1].shape.Width / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i))
                                        {
                                            layers.Add(i);
                                        }
                                    }
                                }

                                // Checks the pair (i, i+1), reaching the last sorted shape.
                                if (shapes[i + 1].shape.Top + 1 >= shapes[i].x + shapes[i].shape.Height)
                                {
                                    if (Math.Abs(shapes[i + 1].shape.Left + shapes[i + 1].shape.Width / 2 - shapes[i].shape.Left - shapes[i].shape.Width / 2) <= maxLen || Math.Abs(shapes[i + 1].shape.Left + shapes[i + 1].shape.Width / 2 - shapes[i].shape.Left - shapes[i].shape.Width / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i + 1))
                                        {
                                            layers.Add(i + 1);
                                        }
                                    }
                                }
                            }
                        }

                        int j = 0;

                        // Cleared so that the rows can be rebuilt in the selection one at a time.
                        selection.Unselect();

                        // One row only: every shape is gathered and their tops are aligned
                        // together at the end.
                        if (layers.Count == 0)
                        {
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i != shapes.Count - 1)
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChildRange)
                                    {
                                        range = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        range = selection.ShapeRange;
                                    }
                                    if (range.Count > 1)
                                    {
                                        // Tops are lined up with each other, not with the slide's
                                        // top edge as in the single-shape case.
                                        range.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (layers.Count == 1 && shapes.Count == 2)
                        {
                            // Pair case: both shapes are selected and their tops aligned.
                            shapes[0].shape.Select(MsoTriState.msoFalse);
                            shapes[1].shape.Select(MsoTriState.msoFalse);
                            if (isChildRange)
                            {
                                range = selection.ChildShapeRange;
                            }
                            else
                            {
                                range = selection.ShapeRange;
                            }
                            range.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
                        }
                        else
                        {
                            // Same group walk as the bottom mode, closing each row with a tops
                            // alignment.
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i >= layers[j])
                                {
                                    if (i == layers[j])
                                    {
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        // Aligns the row just finished, provided it holds two or
                                        // more shapes.
                                        if (range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
                                        }

                                        // Starts the next row with shape i alone in the selection.
                                        shapes[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        shapes[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        // Only the final shape closes the last row and triggers
                                        // its alignment.
                                        if (i == shapes.Count - 1 && range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
                                        }
                                    }

                                    // Advances to the next row start when shape i+1 begins it.
                                    if (i != shapes.Count - 1 && j != layers.Count - 1 && i + 1 >= layers[j + 1])
                                    {
                                        j++;
                                    }
                                }
                                else
                                {
                                    // Shapes ahead of the first row break join the first row.
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                //按ctrl键贴左侧
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Ctrl alone: a single shape is moved to the slide's left edge.
                    if (range.Count == 1)
                    {
                        // Left 0 puts the shape's left edge on the slide's left edge.
                        range[1].Left = 0;
                    }
                    else
                    {
                        // Several shapes are collected by Left and split into columns instead of
                        // rows.
                        for (int i = 1; i <= range.Count; i++)
                        {
                            // x holds Left here, so widths rather than heights feed the sums
                            // below.
                            Shapex x = new Shapex
                            {
                                shape = range[i],
                                x = range[i].Left
                            };
                            shapes.Add(x);
                        }

                        // Ascending by Left, so columns are found from left to right.
                        shapes = shapes.OrderBy(a => a.x).ToList();

                        // Exactly two shapes skip column detection and are aligned as one pair.
                        if (shapes.Count == 2)
                        {
                            layers.Add(1);
                        }
                        else if (shapes.Count > 2)
                        {
                            // Each pass checks the adjacent pairs (i-1, i) and (i, i+1) along the
                            // horizontal axis.
                            for (int i = 1; i < shapes.Count - 1; i++)
                            {
                                // Here the bounds use right edges. The first sum is the right edge
                                // of shape i minus that of shape i-1; the second is Left minus
                                // Width of shape i+1, minus the right edge of shape i. Example:
                                // Lefts 0, 60 and 130, all with Width 50, give 110-50=60 and
                                // 130-50-110=-30, so minLen is -30 and maxLen is 60.
                                float minLen = Math.Min(shapes[i].x + shapes[i].shape.Width - shapes[i - 1].x - shapes[i - 1].shape.Width, shapes[i + 1].x - shapes[i + 1].shape.Width - shapes[i].x - shapes[i].shape.Width);
                                float maxLen = Math.Max(shapes[i].x + shapes[i].shape.Width - shapes[i - 1].x - shapes[i - 1].shape.Width, shapes[i + 1].x - shapes[i + 1].shape.Width - shapes[i].x - shapes[i].shape.Width);

                                // A new column starts when shape i's left edge is at most 1 point
                                // short of the previous shape's right edge. Example: the previous
                                // shape at Left 0 with Width 50 and a current Left of 49.5 gives
                                // 50.5 >= 50, so a new column starts.
                                if (shapes[i].shape.Left + 1 >= shapes[i - 1].x + shapes[i - 1].shape.Width)
                                {
                                    // The distance compared here is between vertical centres; as
                                    // in the other modes, one side of the OR always holds.
                                    if (Math.Abs(shapes[i].shape.Top + shapes[i].shape.Height / 2 - shapes[i - 1].shape.Top - shapes[i - 1].shape.Height / 2) <= maxLen || Math.Abs(shapes[i].shape.Top + shapes[i].shape.Height / 2 - shapes[i - 1].shape.Top - shapes[i - 1].shape.Height / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i))
                                        {
                                            layers.Add(i);
                                        }
                                    }
                                }

                                // The same column test for the next pair, which covers the
                                // rightmost shape.
                                if (shapes[i + 1].shape.Left + 1 >= shapes[i].x + shapes[i].shape.Width)
                                {
                                    if (Math.Abs(shapes[i + 1].shape.Top + shapes[i + 1].shape.Height / 2 - shapes[i].shape.Top - shapes[i].shape.Height / 2) <= maxLen || Math.Abs(shapes[i + 1].shape.Top + shapes[i + 1].shape.Height / 2 - shapes[i].shape.Top - shapes[i].shape.Height / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i + 1))
                                        {
                                            layers.Add(i + 1);
                                        }
                                    }
                                }
                            }
                        }

                        int j = 0;

                        // Cleared so that each column can be reselected and aligned on its own.
                        selection.Unselect();

                        // No column break: all shapes are gathered and aligned together.
                        if (layers.Count == 0)
                        {
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i != shapes.Count - 1)
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChildRange)
                                    {
                                        range = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        range = selection.ShapeRange;
                                    }
                                    if (range.Count > 1)
                                    {
                                        // Left edges are lined up with each other, not with the
                                        // slide edge used for a single shape.
                                        range.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (layers.Count == 1 && shapes.Count == 2)
                        {
                            // Pair case: both shapes are selected and their left edges aligned.
                            shapes[0].shape.Select(MsoTriState.msoFalse);
                            shapes[1].shape.Select(MsoTriState.msoFalse);
                            if (isChildRange)
                            {
                                range = selection.ChildShapeRange;
                            }
                            else
                            {
                                range = selection.ShapeRange;
                            }
                            range.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                        }
                        else
                        {
                            // Walks the sorted shapes column by column, aligning each finished
                            // column before starting the next.
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i >= layers[j])
                                {
                                    if (i == layers[j])
                                    {
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        // Skips aligning a column that holds only one shape.
                                        if (range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                                        }

                                        // Replaces the selection with shape i, which opens the
                                        // next column.
                                        shapes[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        shapes[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        // The last shape closes the final column and triggers its
                                        // alignment.
                                        if (i == shapes.Count - 1 && range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                                        }
                                    }

                                    // Advances to the next column start when shape i+1 begins it.
                                    if (i != shapes.Count - 1 && j != layers.Count - 1 && i + 1 >= layers[j + 1])
                                    {
                                        j++;
                                    }
                                }
                                else
                                {
                                    // Shapes left of the first column break make up the first
                                    // column.
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }

                        }
                    }
                }
                //按alt键贴右侧
                else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    // Alt alone: a single shape is placed flush with the slide's right edge.
                    if (range.Count == 1)
                    {
                        // Example: with a slide width of 960 and a shape width of 200, Left
                        // becomes 760.
                        range[1].Left = app.ActivePresentation.PageSetup.SlideWidth - range[1].Width;
                    }
                    else
                    {
                        // Several shapes are collected by Left, exactly as in the Ctrl mode.
                        for (int i = 1; i <= range.Count; i++)
                        {
                            Shapex x = new Shapex
                            {
                                shape = range[i],
                                x = range[i].Left
                            };
                            shapes.Add(x);
                        }

                        // Ascending by Left, so columns run from left to right.
                        shapes = shapes.OrderBy(a => a.x).ToList();

                        // Two shapes always form a single pair for alignment.
                        if (shapes.Count == 2)
                        {
                            layers.Add(1);
                        }
                        else if (shapes.Count > 2)
                        {
                            for (int i = 1; i < shapes.Count - 1; i++)
                            {
                                // Right-edge bounds, computed as in the Ctrl mode.
                                float minLen = Math.Min(shapes[i].x + shapes[i].shape.Width - shapes[i - 1].x - shapes[i - 1].shape.Width, shapes[i + 1].x - shapes[i + 1].shape.Width - shapes[i].x - shapes[i].shape.Width);
                                float maxLen = Math.Max(shapes[i].x + shapes[i].shape.Width - shapes[i - 1].x - shapes[i - 1].shape.Width, shapes[i + 1].x - shapes[i + 1].shape.Width - shapes[i].x - shapes[i].shape.Width);

                                // New column when shape i starts within 1 point of, or past, the
                                // right edge of shape i-1.
                                if (shapes[i].shape.Left + 1 >= shapes[i - 1].x + shapes[i - 1].shape.Width)
                                {
                                    // The vertical-centre check here passes for any distance,
                                    // leaving the edge test to decide.
                                    if (Math.Abs(shapes[i].shape.Top + shapes[i].shape.Height / 2 - shapes[i - 1].shape.Top - shapes[i - 1].shape.Height / 2) <= maxLen || Math.Abs(shapes[i].shape.Top + shapes[i].shape.Height / 2 - shapes[i - 1].shape.Top - shapes[i - 1].shape.Height / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i))
                                        {
                                            layers.Add(i);
                                        }
                                    }
                                }

                                // Tests the pair (i, i+1), so the rightmost shape is covered too.
                                if (shapes[i + 1].shape.Left + 1 >= shapes[i].x + shapes[i].shape.Width)
                                {
                                    if (Math.Abs(shapes[i + 1].shape.Top + shapes[i + 1].shape.Height / 2 - shapes[i].shape.Top - shapes[i].shape.Height / 2) <= maxLen || Math.Abs(shapes[i + 1].shape.Top + shapes[i + 1].shape.Height / 2 - shapes[i].shape.Top - shapes[i].shape.Height / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i + 1))
                                        {
                                            layers.Add(i + 1);
                                        }
                                    }
                                }
                            }
                        }

                        int j = 0;

                        // Cleared before the columns are rebuilt one at a time.
                        selection.Unselect();

                        // No break: all shapes are aligned as one column.
                        if (layers.Count == 0)
                        {
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i != shapes.Count - 1)
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChildRange)
                                    {
                                        range = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        range = selection.ShapeRange;
                                    }
                                    if (range.Count > 1)
                                    {
                                        // Right edges are lined up with each other, not with the
                                        // slide's right edge.
                                        range.Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (layers.Count == 1 && shapes.Count == 2)
                        {
                            // Pair case: both shapes are selected and their right edges aligned.
                            shapes[0].shape.Select(MsoTriState.msoFalse);
                            shapes[1].shape.Select(MsoTriState.msoFalse);
                            if (isChildRange)
                            {
                                range = selection.ChildShapeRange;
                            }
                            else
                            {
                                range = selection.ShapeRange;
                            }
                            range.Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                        }
                        else
                        {
                            // Column-by-column walk that ends each column with a rights alignment.
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i >= layers[j])
                                {
                                    if (i == layers[j])
                                    {
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        if (range.Count > 1)
                                        {
                                            // Aligns the column just finished when it has two or
                                            // more shapes.
                                            range.Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                                        }

                                        // Shape i replaces the selection and opens a new column.
                                        shapes[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        shapes[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        // The final shape triggers alignment of the last column.
                                        if (i == shapes.Count - 1 && range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                                        }
                                    }

                                    // Moves j on when shape i+1 starts the next column.
                                    if (i != shapes.Count - 1 && j != layers.Count - 1 && i + 1 >= layers[j + 1])
                                    {
                                        j++;
                                    }
                                }
                                else
                                {
                                    // Shapes before the first break belong to the first column.
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                //按shift键贴中间
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Shift alone: a single shape is centred vertically on the slide.
                    if (range.Count == 1)
                    {
                        // Example: with a slide height of 540 and a shape height of 100, Top
                        // becomes 220.
                        range[1].Top = (app.ActivePresentation.PageSetup.SlideHeight - range[1].Height) / 2;
                    }
                    else
                    {
                        // Several shapes are keyed by Top and split into rows, as in the bottom
                        // and top modes.
                        for (int i = 1; i <= range.Count; i++)
                        {
                            Shapex x = new Shapex
                            {
                                shape = range[i],
                                x = range[i].Top
                            };
                            shapes.Add(x);
                        }

                        // Ascending by Top, so rows are found from the top downward.
                        shapes = shapes.OrderBy(a => a.x).ToList();

                        // Two shapes skip row detection and have their middles aligned together.
                        if (shapes.Count == 2)
                        {
                            layers.Add(1);
                        }
                        else if (shapes.Count > 2)
                        {
                            for (int i = 1; i < shapes.Count - 1; i++)
                            {
                                // Bottom-edge bounds, computed as in the bottom mode.
                                float maxLen = Math.Max(shapes[i].x + shapes[i].shape.Height - shapes[i - 1].x - shapes[i - 1].shape.Height, shapes[i + 1].x - shapes[i + 1].shape.Height - shapes[i].x - shapes[i].shape.Height);
                                float minLen = Math.Min(shapes[i].x + shapes[i].shape.Height - shapes[i - 1].x - shapes[i - 1].shape.Height, shapes[i + 1].x - shapes[i + 1].shape.Height - shapes[i].x - shapes[i].shape.Height);

                                // New row when shape i starts no more than 1 point above the
                                // previous shape's bottom.
                                if (shapes[i].shape.Top + 1 >= shapes[i - 1].x + shapes[i - 1].shape.Height)
                                {
                                    // The horizontal-centre distance test always holds here, so
                                    // the edge check alone splits rows.
                                    if (Math.Abs(shapes[i].shape.Left + shapes[i].shape.Width / 2 - shapes[i - 1].shape.Left - shapes[i - 1].shape.Width / 2) <= maxLen || Math.Abs(shapes[i].shape.Left + shapes[i].shape.Width / 2 - shapes[i - 1].shape.Left - shapes[i - 1].shape.Width / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i))
                                        {
                                            layers.Add(i);
                                        }
                                    }
                                }

                                // Pair (i, i+1) check, which also covers the bottom-most shape.
                                if (shapes[i + 1].shape.Top + 1 >= shapes[i].x + shapes[i].shape.Height)
                                {
                                    if (Math.Abs(shapes[i + 1].shape.Left + shapes[i + 1].shape.Width / 2 - shapes[i].shape.Left - shapes[i].shape.Width / 2) <= maxLen || Math.Abs(shapes[i + 1].shape.Left + shapes[i + 1].shape.Width / 2 - shapes[i].shape.Left - shapes[i].shape.Width / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i + 1))
                                        {
                                            layers.Add(i + 1);
                                        }
                                    }
                                }
                            }
                        }

                        int j = 0;

                        // Cleared so that rows can be reselected and centred one at a time.
                        selection.Unselect();

                        // A single row has all of its vertical middles aligned together.
                        if (layers.Count == 0)
                        {
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i != shapes.Count - 1)
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChildRange)
                                    {
                                        range = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        range = selection.ShapeRange;
                                    }
                                    if (range.Count > 1)
                                    {
                                        // Middles are lined up with each other, not with the slide
                                        // centre used for one shape.
                                        range.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (layers.Count == 1 && shapes.Count == 2)
                        {
                            // Pair case: both shapes are selected and their vertical middles
                            // aligned.
                            shapes[0].shape.Select(MsoTriState.msoFalse);
                            shapes[1].shape.Select(MsoTriState.msoFalse);
                            if (isChildRange)
                            {
                                range = selection.ChildShapeRange;
                            }
                            else
                            {
                                range = selection.ShapeRange;
                            }
                            range.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                        }
                        else
                        {
                            // Row-by-row walk that closes each row with a middles alignment.
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i >= layers[j])
                                {
                                    if (i == layers[j])
                                    {
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        if (range.Count > 1)
                                        {
                                            // Aligns the finished row only when it holds two or
                                            // more shapes.
                                            range.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                                        }

                                        // Shape i alone in the selection opens the next row.
                                        shapes[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        shapes[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        // The final shape closes the last row and triggers its
                                        // alignment.
                                        if (i == shapes.Count - 1 && range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                                        }
                                    }

                                    // Advances j when shape i+1 starts the next row.
                                    if (i != shapes.Count - 1 && j != layers.Count - 1 && i + 1 >= layers[j + 1])
                                    {
                                        j++;
                                    }
                                }
                                else
                                {
                                    // Shapes above the first row break join the first row.
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                //贴中间
                else
                {
                    // No modifier: a single shape is centred horizontally on the slide.
                    if (range.Count == 1)
                    {
                        // Example: with a slide width of 960 and a shape width of 200, Left
                        // becomes 380.
                        range[1].Left = (app.ActivePresentation.PageSetup.SlideWidth - range[1].Width) / 2;
                    }
                    else
                    {
                        // Several shapes are keyed by Left and split into columns.
                        for (int i = 1; i <= range.Count; i++)
                        {
                            Shapex x = new Shapex
                            {
                                shape = range[i],
                                x = range[i].Left
                            };
                            shapes.Add(x);
                        }

                        // Ascending by Left, so columns are found left to right.
                        shapes = shapes.OrderBy(a => a.x).ToList();

                        // Two shapes are centred together as a pair, regardless of their spacing.
                        if (shapes.Count == 2)
                        {
                            layers.Add(1);
                        }
                        else if (shapes.Count > 2)
                        {
                            for (int i = 1; i < shapes.Count - 1; i++)
                            {
                                // Right-edge bounds, computed as in the Ctrl mode.
                                float minLen = Math.Min(shapes[i].x + shapes[i].shape.Width - shapes[i - 1].x - shapes[i - 1].shape.Width, shapes[i + 1].x - shapes[i + 1].shape.Width - shapes[i].x - shapes[i].shape.Width);
                                float maxLen = Math.Max(shapes[i].x + shapes[i].shape.Width - shapes[i - 1].x - shapes[i - 1].shape.Width, shapes[i + 1].x - shapes[i + 1].shape.Width - shapes[i].x - shapes[i].shape.Width);

                                // New column when shape i's left edge reaches, within 1 point, the
                                // previous shape's right edge.
                                if (shapes[i].shape.Left + 1 >= shapes[i - 1].x + shapes[i - 1].shape.Width)
                                {
                                    // The vertical-centre distance test always passes, leaving the
                                    // edge check to decide.
                                    if (Math.Abs(shapes[i].shape.Top + shapes[i].shape.Height / 2 - shapes[i - 1].shape.Top - shapes[i - 1].shape.Height / 2) <= maxLen || Math.Abs(shapes[i].shape.Top + shapes[i].shape.Height / 2 - shapes[i - 1].shape.Top - shapes[i - 1].shape.Height / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i))
                                        {
                                            layers.Add(i);
                                        }
                                    }
                                }

                                // Pair (i, i+1) check, which covers the rightmost shape.
                                if (shapes[i + 1].shape.Left + 1 >= shapes[i].x + shapes[i].shape.Width)
                                {
                                    if (Math.Abs(shapes[i + 1].shape.Top + shapes[i + 1].shape.Height / 2 - shapes[i].shape.Top - shapes[i].shape.Height / 2) <= maxLen || Math.Abs(shapes[i + 1].shape.Top + shapes[i + 1].shape.Height / 2 - shapes[i].shape.Top - shapes[i].shape.Height / 2) >= minLen)
                                    {
                                        if (!layers.Contains(i + 1))
                                        {
                                            layers.Add(i + 1);
                                        }
                                    }
                                }
                            }
                        }

                        int j = 0;

                        // Cleared so that each column can be centred on its own.
                        selection.Unselect();

                        // No column break: all horizontal centres are aligned together.
                        if (layers.Count == 0)
                        {
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i != shapes.Count - 1)
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChildRange)
                                    {
                                        range = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        range = selection.ShapeRange;
                                    }
                                    if (range.Count > 1)
                                    {
                                        // Centres are lined up with each other, not with the slide
                                        // centre used for one shape.
                                        range.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (layers.Count == 1 && shapes.Count == 2)
                        {
                            // Pair case: both shapes are selected and their horizontal centres
                            // aligned.
                            shapes[0].shape.Select(MsoTriState.msoFalse);
                            shapes[1].shape.Select(MsoTriState.msoFalse);
                            if (isChildRange)
                            {
                                range = selection.ChildShapeRange;
                            }
                            else
                            {
                                range = selection.ShapeRange;
                            }
                            range.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                        }
                        else
                        {
                            // Column-by-column walk that closes each column with a centres
                            // alignment.
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (i >= layers[j])
                                {
                                    if (i == layers[j])
                                    {
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        if (range.Count > 1)
                                        {
                                            // Aligns the finished column when it has more than one
                                            // shape.
                                            range.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                                        }

                                        // Shape i replaces the selection and starts the next
                                        // column.
                                        shapes[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        shapes[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChildRange)
                                        {
                                            range = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            range = selection.ShapeRange;
                                        }
                                        // The last shape triggers alignment of the final column.
                                        if (i == shapes.Count - 1 && range.Count > 1)
                                        {
                                            range.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                                        }
                                    }

                                    // Moves j on when shape i+1 opens the next column.
                                    if (i != shapes.Count - 1 && j != layers.Count - 1 && i + 1 >= layers[j + 1])
                                    {
                                        j++;
                                    }
                                }
                                else
                                {
                                    // Shapes before the first break form the first column.
                                    shapes[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }

                // Adds every processed shape back to the selection, so after the group-by-group
                // work the whole sorted set ends up selected. When only one shape was chosen the
                // list is empty, and that shape's selection stays as it was.
                for (int i = 0; i < shapes.Count; i++)
                {
                    shapes[i].shape.Select(MsoTriState.msoFalse);
                }
            }
            else
            {
                // Reached when the selection is not a set of shapes; the message asks the user to
                // select objects, and nothing on the slide changes.
                MessageBox.Show("请选中对象");
                return;
            }
        }

        #endregion
    }
}
