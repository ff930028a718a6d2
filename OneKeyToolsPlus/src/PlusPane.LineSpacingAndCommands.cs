/*
 * Batch edits for the current PowerPoint selection, all reached through the app field: line
 * spacing, text insertion, duplication of shapes or slides, renaming, numbering and cutting a
 * picture into a grid of tiles. Each handler reads app.ActiveWindow.Selection once and branches on
 * its type, so the same action covers selected slides, selected shapes or, in some cases, the
 * whole presentation. Several handlers check ModifierKeys while they run to pick a mode, and Ctrl
 * is tested before Shift, so holding both acts as Ctrl. Most handlers use ChildShapeRange when
 * shapes inside a group are selected. ModifyName relies on RenameRecursive for group members, and
 * ModifyWord, ModifyName and ModifyNum swallow any exception, which leaves the changes made before
 * the failure in place.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        //行距设置（Ctrl设1倍行距，Shift设0倍行距，否则仅单行文字设1倍行距）
        private void SingleLineSpacing(object sender, EventArgs e)
        {
            // The selection type sets the scope: selected slides take every shape on them,
            // selected shapes take just those shapes, no selection takes every slide of the
            // presentation, and any other type only shows a message. Within each scope the same
            // three-way rule is applied to group members, text shapes and table cells.
            Microsoft.Office.Interop.PowerPoint.Selection Sel = this.app.ActiveWindow.Selection;
            //如果选择幻灯片
            if (Sel.Type == PpSelectionType.ppSelectionSlides)
            {
                // Every shape on each selected slide is visited, whatever is selected on the slide
                // itself.
                foreach (Slide sld in Sel.SlideRange)
                {
                    foreach (Shape shp in sld.Shapes)
                    {
                        // For a group only the items in GroupItems are examined, and only
                        // autoshapes, freeforms and text boxes among them; placeholders are not in
                        // this list.
                        if (shp.Type == MsoShapeType.msoGroup)
                        {
                            foreach (Shape shp1 in shp.GroupItems)
                            {
                                if (shp1.Type == MsoShapeType.msoAutoShape || shp1.Type == MsoShapeType.msoFreeform || shp1.Type == MsoShapeType.msoTextBox)
                                {
                                    // Shapes whose frame holds no text are skipped, so empty boxes
                                    // keep their spacing in every mode.
                                    if (shp1.HasTextFrame == MsoTriState.msoTrue && shp1.TextFrame.HasText == MsoTriState.msoTrue)
                                    {
                                        // ModifierKeys is read again for each shape, so the key
                                        // state while the loop runs decides the mode; Ctrl is
                                        // checked first, so Ctrl+Shift behaves like Ctrl.
                                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                                        {
                                            // With LineRuleWithin on, SpaceWithin counts lines
                                            // rather than points, so the 1f that follows means
                                            // single spacing.
                                            shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                            shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                        }
                                        else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                        {
                                            // Turning the line rule off makes SpaceWithin a value
                                            // in points, and the rule is only written when it is
                                            // currently on; the 0 that follows is then applied as
                                            // points.
                                            if (shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                            shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                                        }
                                        else
                                        {
                                            // Lines[-1, -1] yields all laid-out lines of the text,
                                            // so Count is how many lines it currently wraps to; a
                                            // box that wraps to two lines keeps its spacing.
                                            if (shp1.TextFrame2.TextRange.Lines[-1, -1].Count == 1) //当且仅当一行时设置行距为1倍行
                                            {
                                                shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                                shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (shp.Type == MsoShapeType.msoAutoShape || shp.Type == MsoShapeType.msoFreeform || shp.Type == MsoShapeType.msoTextBox || shp.Type == MsoShapeType.msoPlaceholder)
                        {
                            // At the top level placeholders are accepted too, unlike inside
                            // groups.
                            if (shp.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                if ((ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                    shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                }
                                else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    if (shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                    shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                                }
                                else
                                {
                                    if (shp.TextFrame2.TextRange.Lines[-1, -1].Count == 1) 
                                    {
                                        shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                        shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                    }
                                }
                            }
                        }
                        else if (shp.HasTable == MsoTriState.msoTrue)
                        {
                            // Rows and columns are 1-based, hence the loops from 1 to the counts;
                            // every cell is visited with no HasText check, so in the Ctrl and
                            // Shift modes empty cells also get the new spacing.
                            int rows = shp.Table.Rows.Count;//总行数
                            int cols = shp.Table.Columns.Count;//总列数
                            //循环所有单元格
                            for (int i = 1; i <= rows; i++)
                            {
                                for (int j = 1; j <= cols; j++)
                                {
                                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        // A cell's text is reached through its Shape's TextFrame2,
                                        // using the same two properties as for ordinary shapes.
                                        shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                        shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                    }
                                    else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                    {
                                        if (shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                        shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                                    }
                                    else
                                    {
                                        // In the default mode each cell is judged on its own line
                                        // count, so a table can end up with mixed spacing.
                                        if (shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.Lines[-1, -1].Count == 1) 
                                        {
                                            shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                            shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (Sel.Type == PpSelectionType.ppSelectionShapes)
            {
                // When shapes inside a group are selected, ChildShapeRange holds just those
                // children and replaces the top-level range, so only they are changed.
                ShapeRange shpRange = Sel.ShapeRange;
                if (Sel.HasChildShapeRange) shpRange = Sel.ChildShapeRange;
                foreach (Shape shp in shpRange)
                {
                    // A selected group is handled like a group on a slide: its items are checked
                    // one by one with the same type and text tests.
                    if (shp.Type == MsoShapeType.msoGroup)
                    {

                        foreach (Shape shp1 in shp.GroupItems)
                        {
                            if (shp1.Type == MsoShapeType.msoAutoShape || shp1.Type == MsoShapeType.msoFreeform || shp1.Type == MsoShapeType.msoTextBox)
                            {

                                if (shp1.HasTextFrame == MsoTriState.msoTrue && shp1.TextFrame.HasText == MsoTriState.msoTrue)
                                {
                                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                        shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                    }
                                    else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                    {
                                        if (shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                        shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                                    }
                                    else
                                    {
                                        if (shp1.TextFrame2.TextRange.Lines[-1, -1].Count == 1)
                                        {
                                            shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                            shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (shp.Type == MsoShapeType.msoAutoShape || shp.Type == MsoShapeType.msoFreeform || shp.Type == MsoShapeType.msoTextBox || shp.Type == MsoShapeType.msoPlaceholder)
                    {
                        if (shp.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            if ((ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                            }
                            else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                            {
                                if (shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                            }
                            else
                            {
                                if (shp.TextFrame2.TextRange.Lines[-1, -1].Count == 1)
                                {
                                    shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                    shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                }
                            }
                        }
                    }
                    else if (shp.HasTable == MsoTriState.msoTrue)
                    {
                        int rows = shp.Table.Rows.Count;//总行数
                        int cols = shp.Table.Columns.Count;//总列数
                        //循环所有单元格
                        for (int i = 1; i <= rows; i++)
                        {
                            for (int j = 1; j <= cols; j++)
                            {
                                if ((ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                    shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                }
                                else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    if (shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                    shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                                }
                                else
                                {
                                    if (shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.Lines[-1, -1].Count == 1)
                                    {
                                        shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                        shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (Sel.Type == PpSelectionType.ppSelectionNone)//没有选中内容，默认选择全部幻灯页
            {
                // With nothing selected the scope widens to every slide in the active
                // presentation, with the same per-shape rules as for selected slides.
                foreach (Slide sld in this.app.ActivePresentation.Slides)
                {
                    foreach (Shape shp in sld.Shapes)
                    {
                        if (shp.Type == MsoShapeType.msoGroup)
                        {
                            foreach (Shape shp1 in shp.GroupItems)
                            {
                                if (shp1.Type == MsoShapeType.msoAutoShape || shp1.Type == MsoShapeType.msoFreeform || shp1.Type == MsoShapeType.msoTextBox)
                                {
                                    if (shp1.HasTextFrame == MsoTriState.msoTrue && shp1.TextFrame.HasText == MsoTriState.msoTrue)
                                    {
                                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                                        {
                                            shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                            shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                        }
                                        else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                        {
                                            if (shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                            shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                                        }
                                        else
                                        {
                                            if (shp1.TextFrame2.TextRange.Lines[-1, -1].Count == 1) //当且仅当一行时设置行距为1倍行
                                            {
                                                shp1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                                shp1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (shp.Type == MsoShapeType.msoAutoShape || shp.Type == MsoShapeType.msoFreeform || shp.Type == MsoShapeType.msoTextBox || shp.Type == MsoShapeType.msoPlaceholder)
                        {
                            if (shp.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                if ((ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                    shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                }
                                else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    if (shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                    shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                                }
                                else
                                {
                                    if (shp.TextFrame2.TextRange.Lines[-1, -1].Count == 1)
                                    {
                                        shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                        shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                    }
                                }
                            }
                        }
                        else if (shp.HasTable == MsoTriState.msoTrue)
                        {
                            int rows = shp.Table.Rows.Count;//总行数
                            int cols = shp.Table.Columns.Count;//总列数
                            //循环所有单元格
                            for (int i = 1; i <= rows; i++)
                            {
                                for (int j = 1; j <= cols; j++)
                                {
                                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                        shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                    }
                                    else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                    {
                                        if (shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue) shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                                        shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
                                    }
                                    else
                                    {
                                        if (shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.Lines[-1, -1].Count == 1)
                                        {
                                            shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                                            shp.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other selection type, such as a text selection inside a shape, falls through
                // to here and nothing is changed.
                MessageBox.Show("请选中幻灯片或包含文字的形状");
            }
        }

        //快速改字（Ctrl在前面添加，Shift在后面追加，否则替换文字）
        private void ModifyWord(string text)
        {
            // Any exception ends the method silently; shapes processed before it keep their new
            // text.
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection Sel = this.app.ActiveWindow.Selection;
                if (Sel.Type == PpSelectionType.ppSelectionShapes)
                {
                    // Only Sel.ShapeRange is used here; ChildShapeRange is not consulted.
                    foreach (Shape shp in Sel.ShapeRange)
                    {
                        if (shp.Type == MsoShapeType.msoGroup)
                        {
                            foreach (Shape p in shp.GroupItems)
                            {
                                // Inside a group an item must have a text frame that already holds
                                // text, so empty members are left alone.
                                if (p.HasTextFrame == MsoTriState.msoTrue && p.TextFrame2.HasText == MsoTriState.msoTrue)
                                {
                                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        // Ctrl puts the new text first: with existing text "B" and
                                        // text "A" the result is "AB".
                                        p.TextFrame2.TextRange.Text = text + p.TextFrame2.TextRange.Text;
                                    }
                                    else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                    {
                                        // Shift appends instead: existing "B" plus "A" gives "BA".
                                        p.TextFrame2.TextRange.Text = p.TextFrame2.TextRange.Text + text;
                                    }
                                    else
                                    {
                                        // With no modifier the whole existing text is replaced by
                                        // text.
                                        p.TextFrame2.TextRange.Text = text;
                                    }
                                }
                            }
                        }
                        else if (shp.HasTextFrame == MsoTriState.msoTrue)
                        {
                            // Top-level shapes need only a text frame, not existing text, so an
                            // empty text box also receives text here.
                            if ((ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                shp.TextFrame2.TextRange.Text = text + shp.TextFrame2.TextRange.Text;
                            }
                            else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                            {
                                shp.TextFrame2.TextRange.Text = shp.TextFrame2.TextRange.Text + text;
                            }
                            else
                            {
                                shp.TextFrame2.TextRange.Text = text;
                            }
                        }
                    }
                }
                else
                {
                    // Slides, text selections and no selection all end here without changes.
                    MessageBox.Show("请选中带文字的形状");
                }
            }
            catch
            { }
        }

        //快速复制 页或元素 TXT为倍数
        private void DuplicateEx(String txt)
        {
            // Copies each selected shape, or each selected slide, num times, where num comes from
            // txt.
            Microsoft.Office.Interop.PowerPoint.Selection Sel = this.app.ActiveWindow.Selection;
            if (Sel.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选择一个元素");
                return;
            }
            // txt must parse as an integer; a non-numeric value makes int.Parse throw
            // FormatException before anything is copied, and zero or a negative number leaves the
            // copy loops empty.
            int num = int.Parse(txt);
            if (Sel.Type == PpSelectionType.ppSelectionShapes)//元素复制
            {
                
                // If shapes inside a group are selected, the children are copied instead of the
                // whole group.
                ShapeRange shpRange = Sel.ShapeRange;
                if (Sel.HasChildShapeRange)
                {
                    shpRange = Sel.ChildShapeRange;
                }

                // The shapes are gathered into a list first so the set to copy is fixed before the
                // selection is cleared and the new copies are added to it.
                List<Shape> shps = new List<Shape>();
                foreach (Shape shp in shpRange)
                {
                    shps.Add(shp);
                }


                // After Unselect, each copy is added with Select(msoFalse), which extends rather
                // than replaces the selection, so at the end only the new copies are selected.
                Sel.Unselect();
                for (int i = 0; i < shps.Count; i++)
                {
                    Shape shp = shps[i];
                    for (int j = 1; j <= num; j++)
                    {
                        // Duplicate returns a ShapeRange and the 1-based index 1 takes its single
                        // new shape.
                        Shape ssp = shp.Duplicate()[1];
                        // Duplicate places the copy offset from its source; these two lines move
                        // it back onto the source's exact position, since the added term always
                        // evaluates to 0, so all copies stack on the original.
                        ssp.Left = shp.Left + (j - j) * 0;
                        ssp.Top = shp.Top;
                        ssp.Select(MsoTriState.msoFalse);
                    }
                }

            }
            if (Sel.Type == PpSelectionType.ppSelectionSlides)//页复制
            {
                SlideRange sldRange = Sel.SlideRange;
                // The count is taken once before any slide is added, so the inner loop covers only
                // the originally selected slides.
                int selSldCount = sldRange.Count;
                for (int i = 1; i <= num; i++)
                {
                    for (int j = 1; j <= selSldCount; j++)
                    {
                        // The index reduces to j, so each of the num passes duplicates the same
                        // selected slides; with 2 slides selected and num 3, six new slides are
                        // created.
                        sldRange[j + (i - i) * selSldCount].Duplicate();
                    }
                }
            }
        }


        //批量重命名，递归子集的所有组及子组内形状（支持占位符）
        private void RenameRecursive(Shape shp, String txt)
        {
            // A group takes txt as its name and each of its items takes txt plus "-" and its
            // 1-based position, recursing into any item that is itself a group: a group renamed
            // "A" with three items gives "A", "A-1", "A-2" and "A-3".
            if (shp.Type == MsoShapeType.msoGroup)
            {
                shp.Name = txt;
                //循环子集的每个形状
                for (int h = 1; h <= shp.GroupItems.Count; h++)
                {
                    // GroupItems is 1-based, so h starts at 1 and doubles as the number in the
                    // suffix.
                    RenameRecursive(shp.GroupItems[h], txt + "-" + h);
                }
            }
            else
            {
                shp.Name = txt;
            }
        }
        private void ModifyName(String txt)
        {
            try
            {
                // Any exception ends the method silently, leaving the names set before it in
                // place.
                Microsoft.Office.Interop.PowerPoint.Selection Sel = this.app.ActiveWindow.Selection;


                // Both the full-width and the ASCII comma split the input. "Box,Item" gives two
                // parts, and "Box," gives "Box" and an empty part, which still counts as two and
                // takes the multi-name branch.
                string[] parts = txt.Trim().Split(char.Parse("，"), char.Parse(",")).ToArray();
                if (parts.Count() < 2) //单命名
                {
                    if (Sel.Type == PpSelectionType.ppSelectionShapes)
                    {

                        ShapeRange shpRange = Sel.ShapeRange;
                        if (Sel.HasChildShapeRange)
                        {
                            shpRange = Sel.ChildShapeRange;
                        }

                        // An input with no comma that is only blanks trims to empty here, and the
                        // shapes are then named by number alone.
                        if (parts[0].Trim() != "")
                        {
                            // A single shape gets txt exactly, with no number.
                            if (shpRange.Count == 1)
                            {
                                this.RenameRecursive(shpRange[1], txt);
                            }
                            else
                            {
                                // Several shapes get txt followed by their 1-based position in the
                                // range: "Box" over three shapes gives Box1, Box2 and Box3, and
                                // members of a group named Box2 become Box2-1, Box2-2 and so on.
                                for (int i = 1; i <= shpRange.Count; i++)
                                {
                                    this.RenameRecursive(shpRange[i], txt + i);
                                }
                            }
                        }
                        else
                        {
                            // With an empty name the shapes are named "1", "2", "3" in range
                            // order.
                            for (int i = 1; i <= shpRange.Count; i++)
                            {
                                this.RenameRecursive(shpRange[i], i + "");
                            }
                        }
                    }
                    else if (Sel.Type == PpSelectionType.ppSelectionSlides)
                    {
                        // Numbering restarts at 1 on every slide, and a slide holding one shape
                        // names it txt with no number.
                        foreach (Slide oSld in Sel.SlideRange)
                        {
                            if (parts[0].Trim() != "")
                            {
                                // The test is on the shape count of each slide, so the same txt
                                // gives numbered names on one slide and a plain name on another.
                                if (oSld.Shapes.Count == 1)
                                {
                                    this.RenameRecursive(oSld.Shapes[1], txt);
                                }
                                else
                                {
                                    for (int i = 1; i <= oSld.Shapes.Count; i++)
                                    {
                                        this.RenameRecursive(oSld.Shapes[i], txt + i);
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 1; i <= oSld.Shapes.Count; i++)
                                {
                                    this.RenameRecursive(oSld.Shapes[i], i + "");
                                }
                            }
                        }
                    }
                }
                else //多命名（统一使用第一个名称）
                {
                    // Every shape gets the first part unchanged and any further parts are unused;
                    // group members still receive -1, -2 suffixes through RenameRecursive.
                    if (Sel.Type == PpSelectionType.ppSelectionShapes)
                    {
                        ShapeRange shpRange = Sel.ShapeRange;
                        if (Sel.HasChildShapeRange)
                        {
                            shpRange = Sel.ChildShapeRange;
                        }

                        if (parts[0].Trim() != "")
                        {
                            for (int i = 1; i <= shpRange.Count; i++)
                            {
                                this.RenameRecursive(shpRange[i], parts[0]);
                            }
                        }
                        else
                        {
                            // An empty first part, as in ",Item", renames nothing and only shows
                            // this message.
                            MessageBox.Show("名称不能为空");
                        }
                    }
                    else if (Sel.Type == PpSelectionType.ppSelectionSlides)
                    {
                        // The empty-name check is made once, before any slide is touched.
                        if (parts[0].Trim() != "")
                        {
                            foreach (Slide oSld in Sel.SlideRange)
                            {
                                for (int i = 1; i <= oSld.Shapes.Count; i++)
                                {
                                    this.RenameRecursive(oSld.Shapes[i], parts[0]);
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("名称不能为空");
                        }
                    }
                }
            }
            catch
            { }
        }

        //批量编号 TXT (前缀 起始值 增量 后缀)
        private void ModifyNum(String txt)
        {
            // Any exception, for example a part that float.Parse rejects, ends the method
            // silently, and shapes numbered before it keep their new text.
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection Sel = this.app.ActiveWindow.Selection;
                if (Sel.Type == PpSelectionType.ppSelectionShapes)
                {
                    ShapeRange shpRange = Sel.ShapeRange;
                    if (Sel.HasChildShapeRange)
                    {
                        shpRange = Sel.ChildShapeRange;
                    }

                    // Spaces and both kinds of comma split the input; two separators in a row
                    // yield an empty part, which changes the part count and so the branch taken.
                    string[] parts = txt.Trim().Split(char.Parse(" "), char.Parse("，"), char.Parse(",")).ToArray();
                    // Two parts are start and increment: "1 2" over three shapes writes 1, 3 and
                    // 5. Part counts other than 2, 3 or 4 change nothing.
                    if (parts.Count() == 2) //编号
                    {
                        float first = float.Parse(parts[0]);
                        float increment = float.Parse(parts[1]);
                        int shpCount = shpRange.Count;
                        for (int i = 1; i <= shpCount; i++)
                        {
                            // Characters[-1, -1] covers the whole text, so each shape's text is
                            // replaced, not appended; the value is computed in float, so "0.5 0.5"
                            // writes 0.5, 1 and 1.5.
                            shpRange[i].TextFrame2.TextRange.Characters[-1, -1].Text = Convert.ToString(first + (increment * (i - 1)));
                        }
                    }
                    else if (parts.Count() == 3) //编号(前置编号)
                    {
                        // Three parts are prefix, start and increment: "No 1 1" over three shapes
                        // writes No1, No2 and No3.
                        float first = float.Parse(parts[1]);
                        float increment = float.Parse(parts[2]);
                        int shpCount = shpRange.Count;
                        for (int i = 1; i <= shpCount; i++)
                        {
                            shpRange[i].TextFrame2.TextRange.Characters[-1, -1].Text = parts[0] + Convert.ToString(first + (increment * (i - 1)));
                        }
                    }
                    else if (parts.Count() == 4) //编号(前置后置编号)
                    {
                        // Four parts add a suffix taken from the last part: "P 1 1 x" writes P1x,
                        // P2x, P3x.
                        float first = float.Parse(parts[1]);
                        float increment = float.Parse(parts[2]);
                        int shpCount = shpRange.Count;
                        for (int i = 1; i <= shpCount; i++)
                        {
                            shpRange[i].TextFrame2.TextRange.Characters[-1, -1].Text = parts[0] + Convert.ToString(first + (increment * (i - 1))) + parts[3];
                        }
                    }
                }
            }
            catch
            { }
        }

        //快速拆分图片 n1 x n2,水平边距，垂直边距，mode（为0时切割后仍是单独目标；为1时切割后是组合目标。如果图片原本有旋转会转换为组合目标）
        /// <summary>
        /// 快速拆分图片
        /// </summary>
        /// <param name="pic">形状</param>
        /// <param name="n1">行数</param>
        /// <param name="n2">列数</param>
        /// <param name="hp">水平边距</param>
        /// <param name="vp">垂直边距</param>
        /// <param name="mode">是否组合</param>
        private void PicSplit(Microsoft.Office.Interop.PowerPoint.Shape pic, int n1, int n2, float hp, float vp, int mode)
        {
            //先取消旋转，稍后恢复
            float orignRt = 0;
            // A rotation of 0 leaves orignRt at 0, which later means there is no rotation to
            // restore and no forced grouping.
            if (pic.Rotation != 0)
            {
                orignRt = pic.Rotation;
                pic.Rotation = 0;
            }

            // Each tile is one cell of an n1-by-n2 grid. For a 300x200 picture split 2 rows by 3
            // columns, tileW = 100 and tileH = 100. n1 or n2 of zero gives an infinite size.
            float tileW = pic.Width / n2;
            float tileH = pic.Height / n1;
            // This is how far a centred tile of size tileW x tileH sits inside the full picture. For
            // the example above, cropW = (300-100)/2 = 100 and cropT = (200-100)/2 = 50.
            float cropW = (pic.Width - tileW) / 2;
            float cropT = (pic.Height - tileH) / 2;

            // Sel is the live selection, so the tiles selected below are exactly what
            // Sel.ShapeRange holds later.
            Microsoft.Office.Interop.PowerPoint.Selection Sel = this.app.ActiveWindow.Selection;
            // The selection is cleared so that the only selected shapes are the tiles added below.
            // The Group call below groups exactly that selection.
            Sel.Unselect();
            // Rows form the outer loop and columns the inner one, so tiles are created row by row
            // from the top left.
            for (int i = 0; i < n1; i++)
            {
                for (int j = 0; j < n2; j++)
                {
                    // Each tile starts as a full copy of the picture and is then cropped down to
                    // one cell.
                    Microsoft.Office.Interop.PowerPoint.Shape ssp = pic.Duplicate()[1];
                    // The visible crop frame is shrunk to one tile's size before it is placed and
                    // the picture is shifted inside it.
                    ssp.PictureFormat.Crop.ShapeWidth = tileW;
                    ssp.PictureFormat.Crop.ShapeHeight = tileH;
                    // Tiles are laid out with gaps of hp and vp between neighbours: with tileW 100
                    // and hp 10 the third column starts at pic.Left + 220.
                    ssp.Left = pic.Left + (tileW + hp) * j;
                    ssp.Top = pic.Top + (tileH + vp) * i;
                    // The offset is the distance from the tile's centre to the picture's centre.
                    // For a 300x200 picture split into 2x3, column 0 gets 100 (tile centre at 50,
                    // picture centre at 150), column 1 gets 0 and column 2 gets -100, while row 0
                    // gets 50 and row 1 gets -50.
                    ssp.PictureFormat.Crop.PictureOffsetX = cropW - tileW * j;
                    ssp.PictureFormat.Crop.PictureOffsetY = cropT - tileH * i;
                    // msoFalse adds each tile to the selection instead of replacing it, building
                    // the set that is grouped below.
                    ssp.Select(MsoTriState.msoFalse);
                }
            }
            // Putting the rotation back on the group turns the whole grid about its common centre
            // instead of turning each tile about its own.
            if (mode == 1 || (orignRt != 0))// 先组合，还原旋转，成组大小回到原始尺寸，成组解散
            {
                // Only the tiles are selected at this point, so the group contains them and not
                // the original picture.
                Microsoft.Office.Interop.PowerPoint.Shape ssp = Sel.ShapeRange.Group();
                if (orignRt != 0)
                {
                    ssp.Rotation = orignRt;
                }
                if (mode == 1)
                {
                    // With mode 1 the group is fitted back to the original picture's box, which
                    // scales the hp and vp gaps away: a 3-column grid with hp 10 is 320 wide and
                    // is scaled to 300.
                    ssp.Width = pic.Width;
                    ssp.Height = pic.Height;
                    ssp.Left = pic.Left;
                    ssp.Top = pic.Top;
                }
                // Ungrouping returns the tiles to separate shapes while keeping the rotation and
                // sizing just applied through the group.
                ssp.Ungroup();
            }
            // The original picture is deleted, so only the tiles remain.
            pic.Delete();
        }
    }
}
