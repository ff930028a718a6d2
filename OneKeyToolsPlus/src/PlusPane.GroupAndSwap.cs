/*
 * Pane button handlers that reshape the active PowerPoint window's selection: grouping shapes with
 * invisible padding rectangles or by how close they lie, ungrouping, selecting matched shapes, and
 * swapping position, size, format or text between two shapes. Each handler reads
 * app.ActiveWindow.Selection and checks its type and count; when the selection does not fit, it
 * shows a Chinese message box and returns. Several handlers pick a mode from the Ctrl, Alt and
 * Shift keys held at click time. Grouping relies on the selection being live: the code clears it,
 * adds shapes with Select(msoFalse), then groups slcs.ShapeRange, so the order of the Unselect,
 * Select and Group calls carries the logic.
 */
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using System;
using System.Linq;
using System.Collections.Generic;
using ppt = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Groups every selected shape with a new transparent, borderless rectangle, so each
        /// group's bounds grow by that empty area. The held modifier keys decide where the
        /// rectangle goes. At the end the new groups, not the source shapes, are left selected.
        /// </summary>
        private void MultiCover(object sender, EventArgs e)
        {
            // Any COM failure, such as a shape that cannot be grouped, lands in the catch below.
            // Groups already made before the failure stay on the slide.
            try
            {
                ppt.Selection slcs = app.ActiveWindow.Selection;
                // A single selected shape passes this check too and is padded like any other.
                if (slcs.Type != ppt.PpSelectionType.ppSelectionShapes)
                {
                    MessageBox.Show("请选中多个图形");
                    return;
                }
                ppt.Slide slide = app.ActiveWindow.View.Slide;
                ppt.ShapeRange shpr = slcs.ShapeRange;
                // The shapes are copied out before the selection is cleared, because later steps
                // rebuild the selection shape by shape and need a stable list to walk.
                List<ppt.Shape> shprlist = new List<ppt.Shape>();
                List<ppt.Shape> shprgrouplist = new List<ppt.Shape>();
                foreach (ppt.Shape shp in shpr)
                {
                    shprlist.Add(shp);
                }
                // slcs stays bound to the window's live selection, so after this call
                // slcs.ShapeRange reflects only what the loops below select.
                slcs.Unselect();
                // Ctrl+Alt must be tested before Alt or Ctrl alone, since those tests would also
                // match it. Ctrl+Shift falls into the Shift branch, and Alt+Shift falls into the
                // Alt branch.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    for (int i = 0; i < shprlist.Count; i++)
                    {
                        ppt.Shape shp = shprlist[i];
                        // The pad has the shape's own size and sits directly below it, so the
                        // group is twice as tall. For example, a 40×20 shape at Left 100, Top 50
                        // gets a pad at Left 100, Top 70, giving a 40×40 group.
                        ppt.Shape addshp = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, shp.Left, shp.Top + shp.Height, shp.Width, shp.Height);
                        // Full transparency plus no outline makes the pad invisible, while it
                        // still counts toward the group's bounds.
                        addshp.Fill.Transparency = 1;
                        addshp.Line.Visible = Office.MsoTriState.msoFalse;
                        addshp.Name = "补位_" + i.ToString();
                        // Sending the pad to the back places it behind every other shape on the
                        // slide.
                        addshp.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
                        // Select() with no argument replaces the selection, so each group holds
                        // exactly this shape and its pad; the pad is then added with msoFalse.
                        shp.Select();
                        addshp.Select(Office.MsoTriState.msoFalse);
                        // Grouping the live selection returns the new group shape, which is kept
                        // for the final reselection.
                        shprgrouplist.Add(slcs.ShapeRange.Group());
                    }
                }
                else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    for (int i = 0; i < shprlist.Count; i++)
                    {
                        ppt.Shape shp = shprlist[i];
                        // Alt places the pad to the right, at Left + Width, doubling the width.
                        // For example, Left 100 and Width 40 give a pad at Left 140 and an 80-wide
                        // group.
                        ppt.Shape addshp = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, shp.Left + shp.Width, shp.Top, shp.Width, shp.Height);
                        addshp.Fill.Transparency = 1;
                        addshp.Line.Visible = Office.MsoTriState.msoFalse;
                        addshp.Name = "补位_" + i.ToString();
                        addshp.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
                        // msoTrue replaces the selection, which has the same effect as the plain
                        // Select() in the first branch.
                        shp.Select(Office.MsoTriState.msoTrue);
                        addshp.Select(Office.MsoTriState.msoFalse);
                        shprgrouplist.Add(slcs.ShapeRange.Group());
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    for (int i = 0; i < shprlist.Count; i++)
                    {
                        ppt.Shape shp = shprlist[i];
                        // Shift places the pad directly above, at Top − Height. A shape near the
                        // top edge therefore gets a pad that lies partly above the slide.
                        ppt.Shape addshp = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, shp.Left, shp.Top - shp.Height, shp.Width, shp.Height);
                        addshp.Fill.Transparency = 1;
                        addshp.Line.Visible = Office.MsoTriState.msoFalse;
                        addshp.Name = "补位_" + i.ToString();
                        addshp.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
                        shp.Select(Office.MsoTriState.msoTrue);
                        addshp.Select(Office.MsoTriState.msoFalse);
                        shprgrouplist.Add(slcs.ShapeRange.Group());
                    }
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    for (int i = 0; i < shprlist.Count; i++)
                    {
                        ppt.Shape shp = shprlist[i];
                        // Ctrl places the pad to the left, at Left − Width, so a shape at Left 100
                        // with Width 40 gets a pad at Left 60.
                        ppt.Shape addshp = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, shp.Left - shp.Width, shp.Top, shp.Width, shp.Height);
                        addshp.Fill.Transparency = 1;
                        addshp.Line.Visible = Office.MsoTriState.msoFalse;
                        addshp.Name = "补位_" + i.ToString();
                        addshp.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
                        shp.Select(Office.MsoTriState.msoTrue);
                        addshp.Select(Office.MsoTriState.msoFalse);
                        shprgrouplist.Add(slcs.ShapeRange.Group());
                    }
                }
                else
                {
                    // With no modifier, every pad is the bounding box of the whole selection, so
                    // all resulting groups share the same outer bounds. The box starts from the
                    // first shape and widens over the rest.
                    float maxleft = shprlist[0].Left + shprlist[0].Width;
                    float minleft = shprlist[0].Left;
                    float maxtop = shprlist[0].Top + shprlist[0].Height;
                    float mintop = shprlist[0].Top;
                    for (int i = 1; i < shprlist.Count(); i++)
                    {
                        // For example, shapes at (0,0) 10×10 and (30,20) 10×10 give minleft 0,
                        // mintop 0, maxleft 40 and maxtop 30, so every pad is 40×30 at (0,0).
                        minleft = Math.Min(shprlist[i].Left, minleft);
                        mintop = Math.Min(shprlist[i].Top, mintop);                        
                        maxleft = Math.Max((shprlist[i].Left + shprlist[i].Width), maxleft);
                        maxtop = Math.Max((shprlist[i].Top + shprlist[i].Height), maxtop);
                    }
                    for (int i = 0; i < shprlist.Count; i++)
                    {
                        ppt.Shape shp = shprlist[i];
                        // One full-size pad is made per shape rather than one shared pad, so n
                        // selected shapes yield n overlapping groups with equal bounds.
                        ppt.Shape addshp = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, minleft, mintop, maxleft - minleft, maxtop - mintop);
                        addshp.Fill.Transparency = 1;
                        addshp.Line.Visible = Office.MsoTriState.msoFalse;
                        // Names use the shape's index in the copied list, for example 补位_0 for the
                        // first shape.
                        addshp.Name = "补位_" + i.ToString();
                        addshp.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
                        shp.Select(Office.MsoTriState.msoTrue);
                        addshp.Select(Office.MsoTriState.msoFalse);
                        shprgrouplist.Add(slcs.ShapeRange.Group());
                    }
                }
                // Each Group call leaves only its own group selected, so all the new groups are
                // reselected together here.
                if (shprgrouplist.Count > 0)
                {
                    slcs.Unselect();
                    foreach (ppt.Shape shp in shprgrouplist)
                    {
                        shp.Select(Office.MsoTriState.msoFalse);
                    }
                }

            }
            catch
            {
                MessageBox.Show("补位组合出错，可能所选对象中有无法组合的图形（如占位符）");
            }
        }

        /// <summary>
        /// The mode depends on the keys held. With no Ctrl, Shift selects the visible members of
        /// one group, and no Shift clusters the selected shapes into groups by the gaps between
        /// them. With Ctrl, a shape selection has its groups ungrouped. On a slide selection,
        /// Ctrl+Shift groups each slide's shapes and Ctrl alone ungroups them.
        /// </summary>
        private void NearGroup(object sender, EventArgs e)
        {
            ppt.Selection slcs = app.ActiveWindow.Selection;
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Only the first selected shape is checked for being a group, unless the
                    // selection is already inside a group, in which case that enclosing group is
                    // used.
                    if (slcs.Type == ppt.PpSelectionType.ppSelectionShapes
                        && (slcs.HasChildShapeRange || slcs.ShapeRange[1].Type == Office.MsoShapeType.msoGroup))
                    {
                        // When the user has clicked into a group, ChildShapeRange holds the inner
                        // selection, and its first item's ParentGroup is the enclosing group.
                        if (slcs.HasChildShapeRange)
                        {
                            List<ppt.Shape> shapes = new List<ppt.Shape>
                            {
                                slcs.ChildShapeRange[1].ParentGroup
                            };
                            // The selection is cleared first, so the additive selects below leave
                            // only members of this group selected.
                            slcs.Unselect();
                            for (int j = 1; j <= shapes[0].GroupItems.Count; j++)
                            {
                                // Hidden members are skipped and stay out of the selection.
                                if (shapes[0].GroupItems[j].Visible == Office.MsoTriState.msoTrue)
                                {
                                    shapes[0].GroupItems[j].Select(Office.MsoTriState.msoFalse);
                                }
                            }
                        }
                        else
                        {
                            List<ppt.Shape> shapes = new List<ppt.Shape>
                            {
                                slcs.ShapeRange[1]
                            };
                            slcs.Unselect();
                            for (int j = 1; j <= shapes[0].GroupItems.Count; j++)
                            {
                                if (shapes[0].GroupItems[j].Visible == Office.MsoTriState.msoTrue)
                                {
                                    shapes[0].GroupItems[j].Select(Office.MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请选中一个组合");
                        return;
                    }
                }
                else
                {
                    if (slcs.Type == ppt.PpSelectionType.ppSelectionShapes)
                    {
                        ppt.ShapeRange shprlist = slcs.ShapeRange;

                        // Clustering needs at least two shapes; with fewer, the prompt below is
                        // shown.
                        if (shprlist.Count > 1)
                        {
                            // Clustering first orders the shapes into a chain by nearest
                            // neighbour: it starts at shape 1, then repeatedly steps from the last
                            // chain shape to the closest shape not yet in the chain. The list
                            // shapes records each chain shape with the gap to its successor, edges
                            // holds the chain's 1-based indices, and border holds every index
                            // stepped from.
                            List<ShapeSpacing> shapes = new List<ShapeSpacing>();
                            List<int> edges = new List<int>();
                            List<int> border = new List<int>();
                            edges.Add(1);
                            // This loop runs Count − 1 times and adds one chain member per pass. A
                            // candidate always remains, so edges ends holding all Count indices,
                            // each once.
                            for (int i = 1; i < shprlist.Count; i++)
                            {
                                ppt.Shape temp = shprlist[edges[edges.Count - 1]];
                                border.Add(edges[edges.Count - 1]);
                                float sp = 0;
                                List<float> shapespacing = new List<float>();
                                float leastspacing = 0;
                                int leastspacingindex = 0;
                                int count = 0;
                                for (int j = 1; j <= shprlist.Count; j++)
                                {
                                    if (j != edges[edges.Count - 1] && !edges.Contains(j))
                                    {
                                        ppt.Shape newshapee = shprlist[j];
                                        float xspacing = 0;
                                        float yspacing = 0;
                                        //向左上右下查找新图形
                                        if (temp.Left + temp.Width <= newshapee.Left)
                                        {
                                            // The gap on each axis is the empty distance between
                                            // the two boxes, or 0 when they overlap on that axis.
                                            // For example, temp spanning Left 0–10 and a candidate
                                            // at Left 25 give an xspacing of 15.
                                            xspacing = newshapee.Left - temp.Left - temp.Width;
                                        }
                                        else if (temp.Left >= newshapee.Left + newshapee.Width)
                                        {
                                            xspacing = temp.Left - newshapee.Left - newshapee.Width;
                                        }
                                        if (temp.Top >= newshapee.Top + newshapee.Height)
                                        {
                                            yspacing = temp.Top - newshapee.Top - newshapee.Height;
                                        }
                                        else if (temp.Top + temp.Height <= newshapee.Top)
                                        {
                                            yspacing = newshapee.Top - temp.Top - temp.Height;
                                        }
                                        // The larger of the two axis gaps is the distance used.
                                        // Shapes side by side in a row score by their horizontal
                                        // gap, and boxes that overlap on both axes score 0.
                                        if (xspacing < yspacing)
                                        {
                                            sp = yspacing;
                                        }
                                        else
                                        {
                                            sp = xspacing;
                                        }
                                        shapespacing.Add(sp);
                                        //查找出距离最近的图形，加入组合
                                        if (count == 0)
                                        {
                                            // The first candidate seeds the minimum. Later
                                            // candidates replace it only when strictly smaller, so
                                            // ties go to the lowest index.
                                            leastspacing = sp;
                                            leastspacingindex = j;
                                            count = 1;
                                        }

                                        if (leastspacing > sp)
                                        {
                                            leastspacing = sp;
                                            leastspacingindex = j;
                                        }
                                    }
                                }
                                // The nearest shape becomes the next chain link, and the next pass
                                // measures from it.
                                edges.Add(leastspacingindex);
                                ShapeSpacing ssp = new ShapeSpacing();
                                // Each record pairs a chain shape with the gap to the next link,
                                // so shapes[i].sp is the gap after shapes[i].
                                ssp.shape = temp;
                                ssp.sp = leastspacing;
                                shapes.Add(ssp);
                            }
                            // border lacks only the last chain link, since that link was never
                            // stepped from. This loop adds that shape with the previous gap
                            // copied, so the list has one record per selected shape.
                            for (int i = 1; i <= shprlist.Count; i++)
                            {
                                if (!border.Contains(i))
                                {
                                    ShapeSpacing ssp = new ShapeSpacing();
                                    ssp.shape = shprlist[i];
                                    ssp.sp = shapes[shapes.Count - 1].sp;
                                    shapes.Add(ssp);
                                    break;
                                }
                            }
                            // 统计图形间距的平均值并以平均值为标杆进行合并
                            float mean = 0;
                            // The mean leaves out the copied final gap. Dividing by shapes.Count −
                            // 1 cannot hit zero, because at least two shapes reach this point.
                            for (int i = 0; i < shapes.Count - 1; i++) 
                            {
                                mean += shapes[i].sp;
                            }
                            float meanvalue = mean / (shapes.Count - 1);
                            // path holds the start index in shapes of each cluster and always
                            // begins with 0. A gap that exceeds the previous gap by more than the
                            // mean starts a new cluster two places later. A gap that exceeds the
                            // next gap by more than the mean starts a new cluster right after its
                            // own shape.
                            List<int> path = new List<int>();
                            path.Add(0);
                            for (int i = 0; i < shapes.Count - 1; i++)
                            {
                                // For example, take shapes A at Left 0, B at Left 15 and C at Left
                                // 60, each 10 wide in a row. The chain is A→B→C with gaps 5, 35
                                // and the copied 35, and the mean is (5+35)/2 = 20. At i = 0, 35 −
                                // 5 = 30 > 20, so index 2 is added and path becomes [0, 2],
                                // splitting {A, B} from {C}.
                                if (shapes[i + 1].sp - shapes[i].sp > meanvalue)
                                {
                                    // The Contains checks keep path free of duplicates. Because i
                                    // rises, entries come in ascending order, and an entry can
                                    // equal shapes.Count.
                                    if (!path.Contains(i + 2))
                                    {
                                        path.Add(i + 2);
                                    }
                                }
                                else if (shapes[i].sp - shapes[i + 1].sp > meanvalue)
                                {
                                    if (!path.Contains(i + 1))
                                    {
                                        path.Add(i + 1);
                                    }
                                }
                            }
                            // Each pass clears the selection, selects shapes from path[k] up to
                            // the next start − 1 (or to the end, for the last cluster), and groups
                            // them.
                            for (int k = 0; k < path.Count; k++)
                            {
                                slcs.Unselect();
                                for (int i = path[k]; i < shapes.Count; i++)
                                {
                                    if (k < path.Count - 1)
                                    {
                                        if (i <= path[k + 1] - 1)
                                        {
                                            shapes[i].shape.Select(Office.MsoTriState.msoFalse);
                                        }
                                        if (i == path[k + 1] - 1)
                                        {

                                            // A one-shape cluster, such as C in the example, is
                                            // left ungrouped. A failed Group is swallowed, so the
                                            // remaining clusters are still processed.
                                            if (slcs.Type == ppt.PpSelectionType.ppSelectionShapes && slcs.ShapeRange.Count > 1)
                                            {
                                                try
                                                {
                                                    slcs.ShapeRange.Group();
                                                }
                                                catch { }
                                                break;
                                            }
                                            break;
                                        }
                                        continue;

                                    }
                                    // The last cluster runs to the end of shapes. When path's last
                                    // entry equals shapes.Count, this loop body never runs and
                                    // nothing is grouped for that cluster.
                                    if (k == path.Count - 1)
                                    {

                                        if (i <= shapes.Count - 1)
                                        {
                                            shapes[i].shape.Select(Office.MsoTriState.msoFalse);
                                        }
                                        if (i == shapes.Count - 1)
                                        {

                                            if (slcs.Type == ppt.PpSelectionType.ppSelectionShapes && slcs.ShapeRange.Count > 1)
                                            {
                                                try
                                                {

                                                    slcs.ShapeRange.Group();
                                                }
                                                catch { }
                                            }
                                        }
                                    }

                                }
                            }
                            return;

                        }
                        MessageBox.Show("请选中多个对象");
                        return;
                    }
                    MessageBox.Show("请选中多个对象");
                    return;
                }
            }
            else
            {
                // Ctrl on a shape selection, with or without Shift, ungroups the selected groups
                // all the way down and then selects their former members.
                if (slcs.Type == ppt.PpSelectionType.ppSelectionShapes)
                {
                    List<ppt.Shape> shapes = new List<ppt.Shape>();
                    foreach (ppt.Shape shp in slcs.ShapeRange)
                    {
                        if (shp.Type == Office.MsoShapeType.msoGroup)
                        {
                            shapes.Add(shp);
                        }
                    }
                    if (shapes.Count > 0)
                    {
                        // Names are taken before ungrouping, because the group objects are gone
                        // afterwards. The names are later used to look the shapes up again on the
                        // slide.
                        List<string> lastshapename = new List<string>();
                        for (int i = 0; i < shapes.Count; i++)
                        {
                            foreach (ppt.Shape shape in shapes[i].GroupItems)
                            {
                                lastshapename.Add(shape.Name);
                            }
                        }
                        // shapes grows while it is walked, since shapes.Count is read again on
                        // each pass. Every shape an Ungroup returns is appended, and any that is
                        // itself a group is ungrouped on a later pass, so nested groups are
                        // flattened fully.
                        for (int i = 0; i < shapes.Count; i++)
                        {
                            if (shapes[i].Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (ppt.Shape shp in shapes[i].Ungroup())
                                {
                                    shapes.Add(shp);
                                }
                            }
                        }
                        // Range with a name array looks up the recorded members, and msoTrue makes
                        // them replace the current selection.
                        app.ActiveWindow.View.Slide.Shapes.Range(lastshapename.ToArray()).Select(Office.MsoTriState.msoTrue);
                    }
                    else
                    {
                        MessageBox.Show("请选中对象");
                        return;
                    }
                }
                else if (slcs.Type == ppt.PpSelectionType.ppSelectionSlides)
                {
                    // Ctrl+Shift groups the shapes of each slide; Ctrl alone ungroups every group
                    // on the slides.
                    if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        // The slides are copied out first, because the Unselect and per-slide
                        // Select calls change slcs.SlideRange.
                        List<ppt.Slide> slcsdslidetmp = new List<ppt.Slide>();
                        foreach (ppt.Slide slide in slcs.SlideRange)
                        {
                            slcsdslidetmp.Add(slide);
                        }
                        slcs.Unselect();
                        foreach (ppt.Slide slide in slcsdslidetmp)
                        {
                            // Selecting the slide first lets the shape Select calls below build a
                            // selection on that slide, which slcs then reports.
                            slide.Select();
                            for (int i = 1; i <= slide.Shapes.Count; i++)
                            {
                                // Only these shape types are gathered. Other types, such as
                                // placeholders, tables or media, are left out of the group.
                                if (slide.Shapes[i].Type == Office.MsoShapeType.msoAutoShape ||
                                    slide.Shapes[i].Type == Office.MsoShapeType.msoFreeform ||
                                    slide.Shapes[i].Type == Office.MsoShapeType.msoTextBox ||
                                    slide.Shapes[i].Type == Office.MsoShapeType.msoLine ||
                                    slide.Shapes[i].Type == Office.MsoShapeType.msoPicture ||
                                    slide.Shapes[i].Type == Office.MsoShapeType.msoGroup ||
                                    slide.Shapes[i].Type == Office.MsoShapeType.msoChart ||
                                    slide.Shapes[i].Type == Office.MsoShapeType.msoSmartArt)
                                {
                                    slide.Shapes[i].Select(Office.MsoTriState.msoFalse);
                                }
                            }


                            // A slide with fewer than two matching shapes is not grouped, and a
                            // failed Group is ignored.
                            if (slcs.Type == ppt.PpSelectionType.ppSelectionShapes && slcs.ShapeRange.Count > 1)
                            {
                                try
                                {
                                    slcs.ShapeRange.Group();
                                }
                                catch { }
                            }
                            slcs.Unselect();
                        }

                        // The command ends by selecting the first slide that was processed.
                        slcsdslidetmp[0].Select();

                    }
                    else
                    {
                        // Ctrl alone on slides flattens every group on each selected slide, using
                        // the same growing-list walk as the shape branch.
                        foreach (ppt.Slide slide in slcs.SlideRange)
                        {
                            List<ppt.Shape> shapes = new List<ppt.Shape>();
                            foreach (ppt.Shape shp in slide.Shapes)
                            {
                                shapes.Add(shp);
                            }
                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (shapes[i].Type == Office.MsoShapeType.msoGroup)
                                {
                                    foreach (ppt.Shape shp in shapes[i].Ungroup())
                                    {
                                        shapes.Add(shp);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("请选中对象或幻灯片");
                    return;
                }
            }
        }

        /// <summary>
        /// Passes the first selected shape and a set of candidates to ps.ShapeSimilarGroup or
        /// ps.ShapeSimilar, then replaces the selection with the shapes returned.
        /// </summary>
        private void SimSel(object sender, EventArgs e)
        {

            ppt.Selection slcs = app.ActiveWindow.Selection;

            if (slcs.Type != ppt.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中对象");
                return;
            }
            ppt.ShapeRange shpr = slcs.ShapeRange;
            // After a click inside a group, the first inner shape is the reference, and the
            // candidates are the members of the first selected top-level shape, which is that
            // group.
            if (slcs.HasChildShapeRange)
            {
                List<ppt.Shape> shprnew = ps.ShapeSimilarGroup(slcs.ChildShapeRange[1], shpr[1].GroupItems);
                if (shprnew.Count > 0)
                {
                    // The old selection is cleared only when something was returned, so an empty
                    // result keeps the user's selection and shows the not-found prompt.
                    slcs.Unselect();
                    for (int i = 0; i < shprnew.Count; i++)
                    {
                        try
                        {
                            // Each returned shape is added with msoFalse. A shape that cannot be
                            // selected is skipped silently instead of stopping the rest.
                            shprnew[i].Select(Office.MsoTriState.msoFalse);
                        }
                        catch { }
                    }
                }
                else
                {
                    MessageBox.Show("没找到相似度很高的其余对象");
                    return;
                }
            }
            else
            {
                ppt.Slide slide = app.ActiveWindow.View.Slide;
                // The candidates are all shapes on the slide shown in the active window, taken
                // through Shapes.Range() with no argument.
                List<ppt.Shape> shprnew = ps.ShapeSimilar(shpr[1], slide.Shapes.Range());
                if (shprnew.Count > 0)
                {
                    slcs.Unselect();
                    for (int i = 0; i < shprnew.Count; i++)
                    {
                        try
                        {
                            shprnew[i].Select(Office.MsoTriState.msoFalse);
                        }
                        catch { }
                    }
                }
                else
                {
                    MessageBox.Show("没找到相似度很高的其余对象");
                    return;
                }
            }
        }

        /// <summary>
        /// Swaps the centre points of exactly two shapes, so shapes of different sizes trade places
        /// without shifting. Inside a group, the two selected members are swapped instead of
        /// top-level shapes.
        /// </summary>
        private void SwitchLocation(object sender, EventArgs e)
        {
            ppt.Selection slcs = app.ActiveWindow.Selection;
            if (slcs.Type != ppt.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中2个图形");
                return;
            }
            ppt.ShapeRange shpr = slcs.ShapeRange;
            if (slcs.HasChildShapeRange)
            {
                shpr = slcs.ChildShapeRange;
            }
            if (shpr.Count == 2)
            {
                // Both centres are captured before either shape moves, because shape 1's position
                // is overwritten before shape 2's target is used. For example, a 20×10 shape at
                // (0,0) with centre (10,5) and a 40×20 shape at (100,50) with centre (120,60) end
                // at (110,55) and (−10,−5).
                float shpr1left = shpr[1].Left + shpr[1].Width / 2;
                float shpr1top = shpr[1].Top + shpr[1].Height / 2;
                float shpr2left = shpr[2].Left + shpr[2].Width / 2;
                float shpr2top = shpr[2].Top + shpr[2].Height / 2;
                shpr[1].Left = shpr2left - shpr[1].Width / 2;
                shpr[1].Top = shpr2top - shpr[1].Height / 2;
                shpr[2].Left = shpr1left - shpr[2].Width / 2;
                shpr[2].Top = shpr1top - shpr[2].Height / 2;
            }
            else
            {
                MessageBox.Show("请仅选中2个图形");
                return;
            }
        }

        /// <summary>
        /// Swaps the width and height of exactly two shapes while each keeps its own centre. Their
        /// aspect-ratio locks are swapped as well.
        /// </summary>
        private void SwitchSize(object sender, EventArgs e)
        {
            ppt.Selection slcs = app.ActiveWindow.Selection;
            if (slcs.Type != ppt.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中2个图形");
                return;
            }
            ppt.ShapeRange shpr = slcs.ShapeRange;
            if (slcs.HasChildShapeRange)
            {
                shpr = slcs.ChildShapeRange;
            }
            if (shpr.Count == 2)
            {
                float shpr1left = shpr[1].Left + shpr[1].Width / 2;
                float shpr1top = shpr[1].Top + shpr[1].Height / 2;
                float shpr2left = shpr[2].Left + shpr[2].Width / 2;
                float shpr2top = shpr[2].Top + shpr[2].Height / 2;
                // Shape 1's original size and lock are saved, because both are overwritten before
                // shape 2 receives them.
                Boolean isLockA = false;
                float shp1w = shpr[1].Width;
                float shp1h = shpr[1].Height;
                if (shpr[1].LockAspectRatio == Office.MsoTriState.msoTrue)
                {
                    isLockA = true;
                }
                // The lock is turned off before Width and Height are written. With the lock on,
                // setting one dimension also rescales the other, so the pair of assignments would
                // not land on the target size.
                shpr[1].LockAspectRatio = Office.MsoTriState.msoFalse;
                shpr[1].Width = shpr[2].Width;
                shpr[1].Height = shpr[2].Height;
                // Shape 1 takes shape 2's lock state. If shape 2 was unlocked, shape 1 stays
                // unlocked from the line above.
                if (shpr[2].LockAspectRatio == Office.MsoTriState.msoTrue)
                {
                    shpr[1].LockAspectRatio = Office.MsoTriState.msoTrue;
                }
                // The shape is re-centred on its saved centre. For example, a 20×10 shape centred
                // at (10,5) that becomes 40×20 moves to Left −10, Top −5.
                shpr[1].Left = shpr1left - shpr[1].Width / 2;
                shpr[1].Top = shpr1top - shpr[1].Height / 2;
                shpr[2].LockAspectRatio = Office.MsoTriState.msoFalse;
                shpr[2].Width = shp1w;
                shpr[2].Height = shp1h;
                // Shape 2 gets shape 1's original lock, which completes the swap.
                if (isLockA)
                {
                    shpr[2].LockAspectRatio = Office.MsoTriState.msoTrue;
                }
                shpr[2].Left = shpr2left - shpr[2].Width / 2;
                shpr[2].Top = shpr2top - shpr[2].Height / 2;
            }
            else
            {
                MessageBox.Show("请仅选中2个图形");
                return;
            }
        }


        /// <summary>
        /// Exchanges formatting between two shapes through the format painter calls PickUp and
        /// Apply.
        /// </summary>
        private void SwitchFormat(object sender, EventArgs e)
        {
            ppt.Selection slcs = app.ActiveWindow.Selection;
            if (slcs.Type != ppt.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中2个图形");
                return;
            }
            ppt.ShapeRange shpr = slcs.ShapeRange;
            if (slcs.HasChildShapeRange)
            {
                shpr = slcs.ChildShapeRange;
            }
            if (shpr.Count == 2)
            {
                // A temporary copy keeps shape 1's original formatting, because shape 1 is
                // restyled before shape 2 can pick that formatting up. The copy is deleted on both
                // success and failure.
                ppt.Shape shpr1 = shpr[1].Duplicate()[1];
                try
                {
                    // The order is shape 2's style onto shape 1, then the copy's style (shape 1's
                    // old one) onto shape 2.
                    shpr[2].PickUp();
                    shpr[1].Apply();
                    shpr1.PickUp();
                    shpr[2].Apply();
                    shpr1.Delete();
                }
                catch
                {
                    shpr1.Delete();
                    MessageBox.Show("发生错误，可能是所选对象不支持格式刷");
                }
            }
            else
            {
                MessageBox.Show("请仅选中2个图形");
                return;
            }
        }

        /// <summary>
        /// Swaps the plain text of two shapes through TextFrame2.TextRange.Text.
        /// </summary>
        private void SwitchText(object sender, EventArgs e)
        {
            ppt.Selection slcs = app.ActiveWindow.Selection;
            if (slcs.Type != ppt.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中2个图形");
                return;
            }
            ppt.ShapeRange shpr = slcs.ShapeRange;
            if (slcs.HasChildShapeRange)
            {
                shpr = slcs.ChildShapeRange;
            }
            if (shpr.Count == 2)
            {
                try
                {
                    // Shape 1's text is read first, so it survives being overwritten. An exception
                    // from a shape without a text frame is swallowed silently.
                    string shpr1text = shpr[1].TextFrame2.TextRange.Text;
                    shpr[1].TextFrame2.TextRange.Text = shpr[2].TextFrame2.TextRange.Text;
                    shpr[2].TextFrame2.TextRange.Text = shpr1text;
                }
                catch { }
            }
            else
            {
                MessageBox.Show("请仅选中2个图形");
                return;
            }
        }
    }
}
