/*
 * Ribbon handlers that edit the current PowerPoint selection. One opens a RandShow window. One
 * copies shapes that overhang a slide edge onto the neighbouring slide so they appear to continue
 * there. One splits text into one shape per character with a fading gradient. One swaps a shape's
 * fill and outline, and the edit box writes its text into the selected shapes. The shape handlers
 * each read app.ActiveWindow.Selection when they run, and the randShow field is the only state
 * kept between clicks.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;

namespace OneKeyToolsPlus
{
    public partial class Ribbon1 : RibbonBase
    {
        // Kept so that a click opens a second window only once the first is closed.
        RandShow randShow;

        private void Button11_Click(object sender, RibbonControlEventArgs e)
        {
            if (randShow == null || randShow.IsDisposed)
            {
                randShow = new RandShow();
                randShow.Show();
            }
        }

        /// <summary>
        /// Copies each selected shape that crosses a slide edge onto the previous or next slide,
        /// offset by one slide width or height so the overhanging part lines up with the matching
        /// edge there. The original shape stays where it is.
        /// </summary>
        private void Button12_Click(object sender, RibbonControlEventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                Slide slide = app.ActiveWindow.View.Slide;
                Slide AddNewSlide = null;
                int isAddNewSlide = 0;
                // Slide dimensions in points, used as the offset between the current slide and its
                // neighbour.
                float width = app.ActivePresentation.PageSetup.SlideWidth;
                float height = app.ActivePresentation.PageSetup.SlideHeight;
                var shpArr = selection.ShapeRange;
                int IsNotHitAreaShapeNum = 0;

                // ShapeRange is 1-based. Each shape is tested against left, top, bottom and right
                // in that order, and only the first edge it crosses is handled, so a shape over a
                // corner is copied once.
                for (int i = 1; i <= shpArr.Count; i++)
                {
                    Shape shp = shpArr[i];
                    if (shp.Left < 0)
                    {
                        // The first slide has no previous slide, so one is inserted at index 1
                        // with the same layout, and the current slide moves to 2. Later shapes
                        // that cross the left or top edge also insert a slide when SlideIndex is
                        // still 1.
                        if (slide.SlideIndex == 1)
                        {
                            AddNewSlide = app.ActivePresentation.Slides.AddSlide(slide.SlideIndex, slide.CustomLayout);
                            isAddNewSlide = 1;
                        }
                        else
                        {
                            AddNewSlide = app.ActivePresentation.Slides[slide.SlideIndex - 1];
                        }

                        // Copy and Paste go through the clipboard, and the pasted shape is
                        // appended last, which is why it is fetched by Shapes.Count.
                        shp.Copy();
                        AddNewSlide.Shapes.Paste();
                        Shape anotherShp = AddNewSlide.Shapes[AddNewSlide.Shapes.Count];

                        anotherShp.Top = shp.Top;
                        // With a slide width of 960 and a shape at Left -100, the copy lands at
                        // Left 860, so the 100 points hanging off the left side appear at the
                        // right edge of the previous slide.
                        anotherShp.Left = width + shp.Left;
                        continue;
                    }

                    if (shp.Top < 0)
                    {
                        if (slide.SlideIndex == 1)
                        {
                            AddNewSlide = app.ActivePresentation.Slides.AddSlide(slide.SlideIndex, slide.CustomLayout);
                            isAddNewSlide = 1;
                        }
                        else
                        {
                            AddNewSlide = app.ActivePresentation.Slides[slide.SlideIndex - 1];
                        }

                        shp.Copy();
                        AddNewSlide.Shapes.Paste();
                        Shape anotherShp = AddNewSlide.Shapes[AddNewSlide.Shapes.Count];

                        anotherShp.Left = shp.Left;
                        // Same mapping vertically: with a height of 540 and Top -60, the copy sits
                        // at Top 480 on the previous slide.
                        anotherShp.Top = height + shp.Top;
                        continue;
                    }

                    // A shape running past the bottom goes to the next slide, and a new slide is
                    // appended after it when the current slide is the last one.
                    if (shp.Top + shp.Height > height)
                    {
                        if (slide.SlideIndex == app.ActivePresentation.Slides.Count)
                        {
                            AddNewSlide = app.ActivePresentation.Slides.AddSlide(slide.SlideIndex + 1, slide.CustomLayout);
                            isAddNewSlide = 1;
                        }
                        else
                        {
                            AddNewSlide = app.ActivePresentation.Slides[slide.SlideIndex + 1];
                        }

                        shp.Copy();
                        AddNewSlide.Shapes.Paste();
                        Shape anotherShp = AddNewSlide.Shapes[AddNewSlide.Shapes.Count];

                        anotherShp.Left = shp.Left;
                        // With a height of 540, a shape at Top 500 with height 100 is copied to
                        // Top -40, so its lower 60 points show at the top of the next slide.
                        anotherShp.Top = shp.Top - height;
                        continue;
                    }

                    if (shp.Left + shp.Width > width)
                    {
                        if (slide.SlideIndex == app.ActivePresentation.Slides.Count)
                        {
                            AddNewSlide = app.ActivePresentation.Slides.AddSlide(slide.SlideIndex + 1, slide.CustomLayout);
                            isAddNewSlide = 1;
                        }
                        else
                        {
                            AddNewSlide = app.ActivePresentation.Slides[slide.SlideIndex + 1];
                        }

                        shp.Copy();
                        AddNewSlide.Shapes.Paste();
                        Shape anotherShp = AddNewSlide.Shapes[AddNewSlide.Shapes.Count];

                        anotherShp.Top = shp.Top;
                        // With a width of 960, Left 900 becomes Left -60 on the next slide.
                        anotherShp.Left = shp.Left - width;
                        continue;
                    }

                    // Counts shapes that lie fully inside the slide and so were not copied.
                    IsNotHitAreaShapeNum = IsNotHitAreaShapeNum + 1;
                }

                if (isAddNewSlide == 1 && IsNotHitAreaShapeNum == shpArr.Count)
                {
                    AddNewSlide.Delete();
                }

                // Reports how many selected shapes needed no copy. If there is no shape selection,
                // the else branch asks the user to select an object.
                if (IsNotHitAreaShapeNum != 0)
                {
                    System.Windows.Forms.MessageBox.Show("所选对象中，有 " + IsNotHitAreaShapeNum + " 个不需要衔接");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中1个对象");
            }
        }

        /// <summary>
        /// Replaces each selected text shape with one shape per character, laid out left to right
        /// in overlapping steps, and starts a new line at each paragraph break. Every character
        /// keeps a horizontal one-colour gradient that fades from opaque to fully transparent.
        /// </summary>
        private void Button7_Click(object sender, RibbonControlEventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                var shpList = selection.ShapeRange;
                // Takes a snapshot of the selected shapes before the loop starts duplicating and
                // deleting shapes.
                var splitShps = new List<Shape>();

                foreach (Shape splitShp in shpList) {
                    splitShps.Add(splitShp);
                 } 

                int fadeColor = 0xFFFFFF; //如果渐变色在最右面，修改为白色

                for (int v = 0; v < splitShps.Count; v++)
                {
                    Shape shape = splitShps[v];

                    // A shape without text gets a message box and is skipped, so a mixed selection
                    // can show the message more than once.
                    if (shape.HasTextFrame != MsoTriState.msoTrue || shape.TextFrame2.HasText != MsoTriState.msoTrue)
                    {
                        System.Windows.Forms.MessageBox.Show("所选对象中没有找到文本");
                        continue;
                    }

                    // Both gradient stops get the same colour, and their transparency goes from 0
                    // to 1, so the text fades across its width. Angle 0 gives the left-to-right
                    // direction.
                    shape.TextFrame2.TextRange.Font.Fill.Solid();
                    shape.TextFrame2.TextRange.Font.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1f);
                    shape.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB = fadeColor;
                    shape.TextFrame2.TextRange.Font.Fill.GradientStops[1].Transparency = 0;
                    shape.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = fadeColor;
                    shape.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = 1;
                    shape.TextFrame2.TextRange.Font.Fill.GradientAngle = 0;


                    // The length includes paragraph-break characters, which the loop turns into
                    // line breaks.
                    var textLength = shape.TextFrame2.TextRange.Text.Length;
                    float tempTop = shape.Top;
                    float tempLeft = shape.Left;

                    // Single-character text keeps the gradient but is not split and not deleted.
                    if (textLength > 1)
                    {
                        // Character n is isolated from a fresh duplicate of the original. For
                        // "AB\rC" (length 4), n=1 deletes [2,3] and leaves "A", and n=4 deletes
                        // only [1,3] and leaves "C".
                        for (int n = 1; n <= textLength; n++)
                        {
                            var newShape = shape.Duplicate()[1];
                            if (n < textLength)
                            {
                                // The trailing text is deleted first so that deleting the leading
                                // range afterwards does not shift the indices this step relies on.
                                newShape.TextFrame2.TextRange[n + 1, textLength - n].Delete();
                            }

                            if (n >= 2)
                            {
                                newShape.TextFrame2.TextRange[1, n - 1].Delete();
                            }

                            // Wrap is turned off and the shape is resized to fit its text, so
                            // Width and Height measure the single character when the next position
                            // is worked out.
                            newShape.TextFrame.WordWrap = MsoTriState.msoFalse;
                            newShape.TextFrame.AutoSize =
                                PpAutoSize.ppAutoSizeShapeToFitText;

                            // A visible character is placed at the running position. The next one
                            // starts two thirds of this width further right, so neighbouring
                            // characters overlap.
                            if (newShape.TextFrame2.HasText == MsoTriState.msoTrue && newShape.TextFrame2.TextRange.Text != "\r")
                            {
                                newShape.Left = tempLeft;
                                newShape.Top = tempTop;
                                tempLeft = tempLeft + newShape.Width * 2 / 3;
                            }
                            else
                            {
                                // A paragraph break moves the running position down by the height
                                // of that shape and back to the original left edge. The shape
                                // itself is then removed.
                                tempTop = tempTop + newShape.Height;
                                tempLeft = shape.Left;
                                newShape.Delete();
                            }
                        }

                        // The original shape is deleted only after every duplicate has been made
                        // from it.
                        shape.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Swaps fill and outline. A filled shape with a solid, gradient or textured fill becomes
        /// an outline of weight 2 in the fill's fore colour with no fill. Otherwise, a shape with a
        /// visible line becomes filled in the line colour with no line. With no shape selection, it
        /// draws a new filled rounded square instead.
        /// </summary>
        private void Button8_Click(object sender, RibbonControlEventArgs e)
        {
           Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                var shpList = selection.ShapeRange;
                // When shapes inside a group are selected, the group members themselves are
                // handled instead of the whole group.
                if (selection.HasChildShapeRange)
                {
                    shpList = selection.ChildShapeRange;
                }

                int invalidCount = 0;
                foreach (Shape shap in shpList)
                {
                    if (shap.Type == MsoShapeType.msoAutoShape || shap.Type == MsoShapeType.msoFreeform ||
                        shap.Type == MsoShapeType.msoTextBox || shap.Type == MsoShapeType.msoPlaceholder)
                    {
                        if (shap.Fill.Visible == MsoTriState.msoTrue)
                        {
                            if (shap.Fill.Type == MsoFillType.msoFillSolid || shap.Fill.Type == MsoFillType.msoFillGradient ||
                                shap.Fill.Type == MsoFillType.msoFillTextured)
                            {
                                shap.Line.Visible = MsoTriState.msoTrue;
                                // The continue below stops the line-to-fill branch from undoing
                                // the conversion just made.
                                shap.Line.Weight = 2;
                                shap.Line.ForeColor.RGB = shap.Fill.ForeColor.RGB;
                                shap.Fill.Visible = MsoTriState.msoFalse;
                                continue;
                            }
                        }

                        // Also reached when the fill is visible but of another type, such as a
                        // picture fill. The fill is then recoloured with the line colour.
                        if (shap.Line.Visible == MsoTriState.msoTrue)
                        {
                            shap.Fill.Visible = MsoTriState.msoTrue;
                            shap.Fill.ForeColor.RGB = shap.Line.ForeColor.RGB;
                            shap.Line.Weight = 0;
                            shap.Line.Visible = MsoTriState.msoFalse;
                        }
                        continue;
                    }

                    // Every member of a selected group is toggled with the same rules, without the
                    // type check used for top-level shapes.
                    if (shap.Type == MsoShapeType.msoGroup)
                    {
                        foreach (Shape chidShap in shap.GroupItems)
                        {
                            if (chidShap.Fill.Visible == MsoTriState.msoTrue)
                            {
                                if (chidShap.Fill.Type == MsoFillType.msoFillSolid || chidShap.Fill.Type == MsoFillType.msoFillGradient ||
                                    chidShap.Fill.Type == MsoFillType.msoFillTextured)
                                {
                                    chidShap.Line.Visible = MsoTriState.msoTrue;
                                    chidShap.Line.Weight = 2;
                                    chidShap.Line.ForeColor.RGB = chidShap.Fill.ForeColor.RGB;
                                    chidShap.Fill.Visible = MsoTriState.msoFalse;
                                    continue;
                                }
                            }

                            if (chidShap.Line.Visible == MsoTriState.msoTrue)
                            {
                                chidShap.Fill.Visible = MsoTriState.msoTrue;
                                chidShap.Fill.ForeColor.RGB = chidShap.Line.ForeColor.RGB;
                                chidShap.Line.Weight = 0;
                                chidShap.Line.Visible = MsoTriState.msoFalse;
                            }
                        }
                        continue;
                    }
                    // Anything that is neither a supported shape type nor a group is counted and
                    // reported once after the loop.
                    invalidCount++;
                }

                if (invalidCount > 0)
                {
                    System.Windows.Forms.MessageBox.Show("有 " + invalidCount + " 个对象不能切换");
                }
            }
            else
            {
                //创建一个形状
                Slide slide = app.ActiveWindow.View.Slide;
                // A 100 by 100 rounded rectangle at the slide's top-left corner. Adjustment 1 sets
                // its corner rounding.
                var shp = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, 100, 100);
                shp.Adjustments[1] = 0.1f;
                if (shp.Fill.Visible == MsoTriState.msoFalse)
                {
                    shp.Fill.Visible = MsoTriState.msoTrue;
                }

                shp.Fill.Solid();

                if (shp.Line.Visible == MsoTriState.msoTrue)
                {
                    // The line weight is set to 0 as well as hidden, leaving the new shape with
                    // only its solid fill.
                    shp.Line.Weight = 0;
                    shp.Line.Visible = MsoTriState.msoFalse;
                }
            }
        }

        /// <summary>
        /// Runs on every edit of the ribbon edit box and overwrites the whole text of every
        /// supported selected shape with the box's current text.
        /// </summary>
        private void EditBox1_TextChanged(object sender, RibbonControlEventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                var ss = editBox1.Text;
                var invalidCount = 0;

                var shpList = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    // When shapes inside a group are selected, they pass through the top-level
                    // branch below, so they are written even if they held no text before.
                    shpList = selection.ChildShapeRange;
                }

                foreach (Shape shape in shpList)
                {
                    if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform ||
                        shape.Type == MsoShapeType.msoTextBox || shape.Type == MsoShapeType.msoPlaceholder)
                    {
                        // Top-level shapes get the typed text whenever they have a text frame.
                        // Group members get it only when they already hold text.
                        if (shape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            shape.TextFrame2.TextRange.Text = ss;
                        }
                        continue;
                    }

                    if (shape.Type == MsoShapeType.msoGroup)
                    {
                        foreach (Shape chidShape in shape.GroupItems)
                        {
                            // Group members of unsupported types are skipped silently and are not
                            // added to invalidCount.
                            if (chidShape.Type == MsoShapeType.msoAutoShape || chidShape.Type == MsoShapeType.msoFreeform ||
                                chidShape.Type == MsoShapeType.msoTextBox || chidShape.Type == MsoShapeType.msoPlaceholder)
                            {
                                if (chidShape.HasTextFrame == MsoTriState.msoTrue &&
                                    chidShape.TextFrame2.HasText == MsoTriState.msoTrue)
                                {
                                    chidShape.TextFrame2.TextRange.Text = ss;
                                }
                            }
                        }
                        continue;
                    }

                    // Only top-level shapes that are neither supported types nor groups are
                    // counted here.
                    invalidCount++;
                }

                if (invalidCount > 0)
                {
                    System.Windows.Forms.MessageBox.Show("有 " + invalidCount + " 个不支持的对象");

                }
            }

            else
            {
                // Shown when nothing or only text inside a shape is selected. The edit box text is
                // then left unapplied.
                System.Windows.Forms.MessageBox.Show("请选中矢量形状或文本框");
            }
        }

    }
}
