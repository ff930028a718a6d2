/*
 * Runs shape operations for five ribbon buttons on the active PowerPoint window. Each handler
 * first checks that at least two shapes are selected. It then branches on the shared bullmode
 * field to decide which shapes are copied, which are put into the selection and which originals
 * are removed afterwards. Each handler passes its own code, 1 through 5, to BullBat, and the
 * selection built just before each call is the state in which BullBat runs. Modes 1 to 3 replace
 * the selection with same-position duplicates of every selected shape, mode 4 pairs each earlier
 * shape in turn with a fresh copy of the last one, and mode 0 calls BullBat on the selection as it
 * is; an exception in any branch is caught and reported in a message box, and steps already done
 * are not undone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
namespace OneKeyToolsPlus
{
    public partial class Ribbon1
    {
        /// <summary>
        /// Click handler that drives BullBat with code 1. The four handlers below repeat this
        /// structure and differ only in that code. The branch is chosen by bullmode; a value
        /// outside 0 to 4 matches no branch, so the handler then does nothing and shows no message.
        /// </summary>
        private void UnionBull(object sender, RibbonControlEventArgs e)
        {
            // The selection is read from the active window, so the handler acts on whatever the
            // user has selected when the button is clicked. The later Unselect and Select calls
            // change this same selection.
            Microsoft.Office.Interop.PowerPoint.Selection mySelection = app.ActiveWindow.Selection;
            // Proceeds only when the selection is made of shapes and holds at least two of them. A
            // text or slide selection, or a single shape, falls through to the message in the else
            // branch.
            if (mySelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && mySelection.ShapeRange.Count > 1)
            {
   
                Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;

                // 1.获取选中的形状(对象)
                Microsoft.Office.Interop.PowerPoint.ShapeRange myRange = mySelection.ShapeRange;
                // Everything up to the catch runs in one try. An exception from any Duplicate,
                // Select, Delete or BullBat call stops the branch at that point, and duplicates
                // already made or originals already deleted stay as they are.
                try
                {
                    // Mode 1 runs BullBat on copies and afterwards keeps only the first original.
                    // With A, B and C selected, copies A', B' and C' become the selection and
                    // BullBat(1) runs. Then C and B are deleted, and A stays on the slide with
                    // whatever BullBat left.
                    if (bullmode ==1)
                    {
                        // The selected shapes are copied into a list so later steps reach them by
                        // index here rather than through the selection, which is changed right
                        // after.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        // The selection must be cleared first so that each duplicate is added to
                        // an empty selection and BullBat sees only the copies. Without this, the
                        // originals would stay selected alongside them.
                        mySelection.Unselect();
                        for (int i = 0; i < shps.Count; i++)
                        {
                            // Duplicate returns a ShapeRange, and its single new shape is taken
                            // with index 1 because Office collections count from 1.
                            var dup = shps[i].Duplicate()[1];
                            // PowerPoint places a duplicate offset from its source, so Left and
                            // Top are copied back to lay the copy exactly over the original.
                            dup.Left = shps[i].Left;
                            dup.Top = shps[i].Top;
                            // msoFalse adds the copy to the current selection instead of replacing
                            // it, so after the loop all copies are selected together.
                            dup.Select(MsoTriState.msoFalse);
                            dups.Add(dup);
                        }
                        // BullBat(1) runs with only the duplicates selected; the originals have
                        // not been touched at this point.
                        BullBat(1); 
                        // Deletes originals from the last index down to 1. The loop stops before
                        // index 0, so the first shape in the list survives; with two shapes, only
                        // index 1 is deleted.
                        for (int i = shps.Count - 1; i > 0; i--)
                        {
                            shps[i].Delete();

                        }
                    }
                    else if (bullmode == 2)
                    {
                        // Mode 2 prepares the selection exactly as mode 1 does but afterwards
                        // keeps the last original instead of the first.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            // The selection is cleared so that only the duplicates added below are
                            // selected when BullBat runs.
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(1);
                            // Starts at Count - 2, which skips the last shape, and deletes down to
                            // index 0. With A, B and C selected, B and then A are removed and C
                            // remains.
                            for (int i = shps.Count - 2; i >= 0; --i)
                            {
                                shps[i].Delete();
                            }
                        }
                    }
                    else if (bullmode == 3)
                    {
                        // Mode 3 does the same duplicate-and-select steps and calls BullBat, with
                        // no deletion afterwards, so every originally selected shape is left on
                        // the slide.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(1);
                        }
                    }
                    else if (bullmode == 4)
                    {
                        // Mode 4 works in pairs: the last selected shape is the source, and it is
                        // copied once for each of the other shapes.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        mySelection.Unselect();
                        // Runs Count - 1 times, once for every shape except the last. With A, B
                        // and C selected, the first pass pairs A with one copy of C and the second
                        // pairs B with another copy, calling BullBat after each pair; C itself is
                        // never put into the selection here.
                        for (int i = 0; i < (shps.Count - 1); i++)
                        {
                            // A new copy of the last shape is made on each pass and moved back
                            // onto that shape's position, so every pass starts from an untouched
                            // copy.
                            var dup = shps.Last().Duplicate()[1];
                            dup.Left = shps.Last().Left;
                            dup.Top = shps.Last().Top;
                            // msoTrue replaces whatever the previous pass left selected, so each
                            // BullBat call sees just shps[i] plus the fresh copy added with
                            // msoFalse on the next line.
                            shps[i].Select(MsoTriState.msoTrue);
                            dup.Select(MsoTriState.msoFalse);
                            BullBat(1);
                        }
                    }
                    else if (bullmode == 0)
                    {
                        // Mode 0 skips all copying and deletion and hands the user's own selection
                        // straight to BullBat(1).
                        BullBat(1);
                    }

                }
                catch
                {

                    // The bare catch takes any exception type and shows one fixed message. The
                    // message suggests the user may have manually undone the previous operation
                    // and asks them to select new shapes, or copy the selected ones, and try
                    // again.
                    MessageBox.Show("发生错误，可能是用户手动撤销上一次操作导致。请选中新形状或复制所选形状再重试");
                }
            }
            else
            {
                // Shown when the selection is not shapes or holds fewer than two; the message asks
                // the user to select two or more objects.
                MessageBox.Show("请选中两个以上对象");
            }
        }


        /// <summary>
        /// Same flow as UnionBull, with BullBat called with code 2 in every branch. The selection
        /// check, mode branches, deletion order and messages match UnionBull.
        /// </summary>
        private void CombineBull(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection mySelection = app.ActiveWindow.Selection;
            // Requires at least two selected shapes, the same gate as the handler above.
            if (mySelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && mySelection.ShapeRange.Count > 1)
            {
               
                Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;

                // 1.获取选中的形状(对象)
                Microsoft.Office.Interop.PowerPoint.ShapeRange myRange = mySelection.ShapeRange;
                try
                {
                    // Mode 1: copies of all selected shapes are combined through BullBat(2), then
                    // every original except the first is deleted.
                    if (bullmode == 1)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        // Unselect comes before the duplication loop so the copies added with
                        // msoFalse form the whole selection.
                        mySelection.Unselect();
                        for (int i = 0; i < shps.Count; i++)
                        {
                            var dup = shps[i].Duplicate()[1];
                            dup.Left = shps[i].Left;
                            dup.Top = shps[i].Top;
                            dup.Select(MsoTriState.msoFalse);
                            dups.Add(dup);
                        }
                        BullBat(2);
                        // With four shapes A to D, this deletes D, C and B and keeps A.
                        for (int i = shps.Count - 1; i > 0; i--)
                        {
                            shps[i].Delete();

                        }
                    }
                    else if (bullmode == 2)
                    {
                        // Mode 2: the same copy-and-select steps, but the last original is the one
                        // kept afterwards.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(2);
                            // With two shapes, Count - 2 is 0, so only the first original is
                            // deleted and the second remains.
                            for (int i = shps.Count - 2; i >= 0; --i)
                            {
                                shps[i].Delete();
                            }
                        }
                    }
                    else if (bullmode == 3)
                    {
                        // Mode 3 leaves all originals in place and calls BullBat(2) on the
                        // overlaid copies only.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(2);
                        }
                    }
                    else if (bullmode == 4)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        mySelection.Unselect();
                        // Mode 4 with two shapes makes exactly one pass: A is selected with a
                        // single copy of B, and BullBat(2) runs once.
                        for (int i = 0; i < (shps.Count - 1); i++)
                        {
                            var dup = shps.Last().Duplicate()[1];
                            dup.Left = shps.Last().Left;
                            dup.Top = shps.Last().Top;
                            // Replacing the selection here keeps each pass independent of the
                            // shapes chosen on the pass before.
                            shps[i].Select(MsoTriState.msoTrue);
                            dup.Select(MsoTriState.msoFalse);
                            BullBat(2);
                        }
                    }
                    else if (bullmode == 0)
                    {
                        // Mode 0 calls BullBat(2) on the current selection with no copies made.
                        BullBat(2);
                    }




                }
                catch
                {
                    // Any failure in the branches above ends here with the same undo-related
                    // message used by every handler in this file.
                    MessageBox.Show("发生错误，可能是用户手动撤销上一次操作导致。请选中新形状或复制所选形状再重试");
                }
            }
            else
            {
                // Same two-or-more-objects message as the other handlers.
                MessageBox.Show("请选中两个以上对象");
            }
        }

        /// <summary>
        /// Same flow as UnionBull with code 3 passed to BullBat in every branch.
        /// </summary>
        private void FragmentBull(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection mySelection = app.ActiveWindow.Selection;
            // Both conditions are evaluated against the same selection object read on the line
            // above.
            if (mySelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && mySelection.ShapeRange.Count > 1)
            {

    
                Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;

                // 1.获取选中的形状(对象)
                Microsoft.Office.Interop.PowerPoint.ShapeRange myRange = mySelection.ShapeRange;
                try
                {
                    // Mode 1 keeps the first original after BullBat(3) has run on the copies.
                    if (bullmode == 1)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        // Clearing the selection makes the copies the only shapes BullBat(3) sees.
                        mySelection.Unselect();
                        for (int i = 0; i < shps.Count; i++)
                        {
                            // Each copy is taken from the range Duplicate returns, at index 1.
                            var dup = shps[i].Duplicate()[1];
                            // The position is reset because a duplicate is placed offset from its
                            // source.
                            dup.Left = shps[i].Left;
                            dup.Top = shps[i].Top;
                            dup.Select(MsoTriState.msoFalse);
                            dups.Add(dup);
                        }
                        BullBat(3);
                        // Deletes from the end down to index 1, keeping shps[0].
                        for (int i = shps.Count - 1; i > 0; i--)
                        {
                            shps[i].Delete();

                        }
                    }
                    else if (bullmode == 2)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(3);
                            // With three shapes, indexes 1 and then 0 are deleted, leaving index
                            // 2.
                            for (int i = shps.Count - 2; i >= 0; --i)
                            {
                                shps[i].Delete();
                            }
                        }
                    }
                    else if (bullmode == 3)
                    {
                        // Mode 3 keeps every original and only adds BullBat(3)'s work on the
                        // copies.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(3);
                        }
                    }
                    else if (bullmode == 4)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        mySelection.Unselect();
                        // Mode 4 calls BullBat(3) once per shape other than the last; with five
                        // shapes that is four calls, each on a new copy of the fifth shape.
                        for (int i = 0; i < (shps.Count - 1); i++)
                        {
                            var dup = shps.Last().Duplicate()[1];
                            dup.Left = shps.Last().Left;
                            dup.Top = shps.Last().Top;
                            // msoTrue starts a fresh selection with shps[i]; the copy is then
                            // added with msoFalse.
                            shps[i].Select(MsoTriState.msoTrue);
                            dup.Select(MsoTriState.msoFalse);
                            BullBat(3);
                        }
                    }
                    else if (bullmode == 0)
                    {
                        // Mode 0 passes the untouched selection to BullBat(3).
                        BullBat(3);
                    }




                }
                catch
                {
                    // Any exception in this handler is caught here and reported with the same
                    // message.
                    MessageBox.Show("发生错误，可能是用户手动撤销上一次操作导致。请选中新形状或复制所选形状再重试");
                }
            }
            else
            {
                MessageBox.Show("请选中两个以上对象");
            }
        }

        /// <summary>
        /// Same flow as UnionBull with code 4 passed to BullBat in every branch.
        /// </summary>
        private void IntersectBull(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection mySelection = app.ActiveWindow.Selection;
            // Proceeds only for a shape selection of two or more.
            if (mySelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && mySelection.ShapeRange.Count > 1)
            {

         
                Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;

                // 1.获取选中的形状(对象)
                Microsoft.Office.Interop.PowerPoint.ShapeRange myRange = mySelection.ShapeRange;
                try
                {
                    // Mode 1 runs BullBat(4) on overlaid copies, then removes every original but
                    // the first.
                    if (bullmode == 1)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        // Without this Unselect, the originals would remain selected together with
                        // their copies.
                        mySelection.Unselect();
                        for (int i = 0; i < shps.Count; i++)
                        {
                            var dup = shps[i].Duplicate()[1];
                            // Copies the source coordinates so the copy sits exactly over its
                            // original.
                            dup.Left = shps[i].Left;
                            dup.Top = shps[i].Top;
                            dup.Select(MsoTriState.msoFalse);
                            dups.Add(dup);
                        }
                        BullBat(4);
                        // With A, B and C selected, C and B are deleted and A remains.
                        for (int i = shps.Count - 1; i > 0; i--)
                        {
                            shps[i].Delete();

                        }
                    }
                    else if (bullmode == 2)
                    {
                        // Mode 2 repeats mode 1's preparation and keeps the last original instead.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(4);
                            // Deletion skips the last list entry by starting at Count - 2.
                            for (int i = shps.Count - 2; i >= 0; --i)
                            {
                                shps[i].Delete();
                            }
                        }
                    }
                    else if (bullmode == 3)
                    {
                        // Mode 3 ends right after BullBat(4), so every original stays.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(4);
                        }
                    }
                    else if (bullmode == 4)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        mySelection.Unselect();
                        // Mode 4 pairs shps[0] up to shps[Count - 2], in that order, each with its
                        // own copy of the last shape.
                        for (int i = 0; i < (shps.Count - 1); i++)
                        {
                            var dup = shps.Last().Duplicate()[1];
                            dup.Left = shps.Last().Left;
                            dup.Top = shps.Last().Top;
                            // Each pass selects a single earlier shape with msoTrue before its
                            // copy of the last shape is added.
                            shps[i].Select(MsoTriState.msoTrue);
                            dup.Select(MsoTriState.msoFalse);
                            BullBat(4);
                        }
                    }
                    else if (bullmode == 0)
                    {
                        // Mode 0 calls BullBat(4) on the selection as the user left it.
                        BullBat(4);
                    }




                }
                catch
                {
                    // Shows the same fixed message used in the other handlers, whatever the
                    // exception was.
                    MessageBox.Show("发生错误，可能是用户手动撤销上一次操作导致。请选中新形状或复制所选形状再重试");
                }
            }
            else
            {
                // Reached when fewer than two shapes, or no shapes, are selected.
                MessageBox.Show("请选中两个以上对象");
            }
        }

        /// <summary>
        /// Same flow as UnionBull with code 5 passed to BullBat in every branch.
        /// </summary>
        private void SubtractBull(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection mySelection = app.ActiveWindow.Selection;
            // Same two-shape minimum as the handlers above.
            if (mySelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && mySelection.ShapeRange.Count > 1)
            {
            
                Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;

                // 1.获取选中的形状(对象)
                Microsoft.Office.Interop.PowerPoint.ShapeRange myRange = mySelection.ShapeRange;
                try
                {
                    // Mode 1: BullBat(5) runs on copies, then the originals after the first are
                    // deleted.
                    if (bullmode == 1)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        // The selection is emptied so the loop below can build it from copies
                        // alone.
                        mySelection.Unselect();
                        for (int i = 0; i < shps.Count; i++)
                        {
                            var dup = shps[i].Duplicate()[1];
                            dup.Left = shps[i].Left;
                            dup.Top = shps[i].Top;
                            dup.Select(MsoTriState.msoFalse);
                            dups.Add(dup);
                        }
                        BullBat(5);
                        // With two shapes, only index 1 is deleted and index 0 remains.
                        for (int i = shps.Count - 1; i > 0; i--)
                        {
                            shps[i].Delete();

                        }
                    }
                    else if (bullmode == 2)
                    {
                        // Mode 2: BullBat(5) on copies, then every original except the last is
                        // deleted.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(5);
                            // With A, B and C selected, B and then A are deleted and C stays.
                            for (int i = shps.Count - 2; i >= 0; --i)
                            {
                                shps[i].Delete();
                            }
                        }
                    }
                    else if (bullmode == 3)
                    {
                        // Mode 3 keeps all originals and calls BullBat(5) on the copies.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> dups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                            mySelection.Unselect();
                            for (int i = 0; i < shps.Count; i++)
                            {
                                var dup = shps[i].Duplicate()[1];
                                dup.Left = shps[i].Left;
                                dup.Top = shps[i].Top;
                                dup.Select(MsoTriState.msoFalse);
                                dups.Add(dup);
                            }
                            BullBat(5);
                        }
                    }
                    else if (bullmode == 4)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in myRange)
                        {
                            shps.Add(shp);
                        }
                        mySelection.Unselect();
                        // Mode 4 with A, B and C selected calls BullBat(5) twice, once with A and
                        // once with B, each paired with a new copy of C laid over C.
                        for (int i = 0; i < (shps.Count - 1); i++)
                        {
                            var dup = shps.Last().Duplicate()[1];
                            dup.Left = shps.Last().Left;
                            dup.Top = shps.Last().Top;
                            // The earlier shape is selected first with msoTrue, and the copy is
                            // added next with msoFalse.
                            shps[i].Select(MsoTriState.msoTrue);
                            dup.Select(MsoTriState.msoFalse);
                            BullBat(5);
                        }
                    }
                    else if (bullmode == 0)
                    {
                        // Mode 0 calls BullBat(5) directly on the user's selection.
                        BullBat(5);
                    }




                }
                catch
                {
                    // Catches any exception from the branches above and shows the shared
                    // undo-related message.
                    MessageBox.Show("发生错误，可能是用户手动撤销上一次操作导致。请选中新形状或复制所选形状再重试");
                }
            }
            else
            {
                // Asks the user to select two or more objects when the check above fails.
                MessageBox.Show("请选中两个以上对象");
            }
        }
    }
}
