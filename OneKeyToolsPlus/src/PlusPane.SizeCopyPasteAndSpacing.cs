/*
 * Implements four pane actions on the active PowerPoint window: copying stored shape sizes onto
 * other shapes, pasting stored shapes at their stored positions, saving a line-spacing value, and
 * applying that value to text. The size and paste actions work in two steps. A click with Ctrl
 * held stores the current shape selection in sizeshps or copyshps. A later click without Ctrl
 * applies the stored shapes to whatever shapes or slides are then selected. Modifier keys are read
 * through Control.ModifierKeys at the moment of use, so the keys held during the click choose the
 * mode. Line spacing is parsed from textBoxPlus1 each time it is applied, and pressing Enter in
 * that box also saves the value to the settings.
 */
using Microsoft.Office.Interop.PowerPoint;
using MSCore = Microsoft.Office.Core;
using System;
using System.Windows.Forms;


namespace OneKeyToolsPlus
{
   public partial class PlusPane : UserControl
   {
       /// <summary>
       /// Click handler whose outcome is chosen in this order: Ctrl stores the selection as the
       /// size source; otherwise, if a source exists, a shape selection or a slide selection is
       /// resized; anything else shows a hint. Ctrl is tested first, so Ctrl together with Shift or
       /// Alt still only stores. Targets keep their centre while their size changes. With one
       /// stored shape every target takes its size; with several, target n takes stored shape n,
       /// which needs at least as many stored shapes as targets.
       /// </summary>
       private void CrossSize(object sender, EventArgs e)
       {
           // The selection is read once at the start, and the Ctrl test that follows decides
           // between storing and applying.
           Selection selection = app.ActiveWindow.Selection;
           // Storing path: only a shape selection can be stored; any other selection type leaves
           // sizeshps as it was and shows a hint.
           if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
           {
               if (selection.Type == PpSelectionType.ppSelectionShapes)
               {
                   ShapeRange shapeRange = selection.ShapeRange;
                   // When shapes inside a group are selected, the child range holds them, so those
                   // inner shapes are used rather than the whole group; the same switch is made in
                   // every branch below that reads the shape selection.
                   if (selection.HasChildShapeRange) shapeRange = selection.ChildShapeRange;
                   sizeshps = shapeRange;
                   // A null range shows a read-failure message and leaves sizeshps null, so the
                   // apply branches stay unreachable until a successful store.
                   if (sizeshps == null)
                   {
                       MessageBox.Show("读取失败");
                       return;
                   }
               }
               else
               {
                   MessageBox.Show("请选中一个对象，按Ctrl进行读取");
                   return;
               }
           }

           else if (sizeshps != null && selection.Type == PpSelectionType.ppSelectionShapes)
           {
               // Apply to the selected shapes. Shift is checked before Alt, so holding both gives
               // the width-only mode.
               ShapeRange shapeRange = selection.ShapeRange;
               if (selection.HasChildShapeRange) shapeRange = selection.ChildShapeRange;
               if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)//横向尺寸相同
               {
                   if (sizeshps.Count == 1)
                   {
                       for (int n = 1; n <= shapeRange.Count; n++)
                       {
                           // Left is moved by half the width change before Width is set, because
                           // it reads the old Width; e.g. Left 100, Width 40 and a stored width of
                           // 60 give Left 100 + 20 - 30 = 90, and the new centre 90 + 30 = 120
                           // equals the old 100 + 20.
                           shapeRange[n].Left = shapeRange[n].Left + shapeRange[n].Width / 2 - sizeshps[1].Width / 2;
                           shapeRange[n].Width = sizeshps[1].Width;
                       }
                   }
                   else if (sizeshps.Count >= shapeRange.Count)
                   {
                       for (int n = 1; n <= shapeRange.Count; n++)
                       {
                           shapeRange[n].Left = shapeRange[n].Left + shapeRange[n].Width / 2 - sizeshps[n].Width / 2;
                           shapeRange[n].Width = sizeshps[n].Width;
                       }
                   }
                   else
                   {
                       // Reached when two or more shapes are stored but more shapes are selected;
                       // nothing is changed.
                       MessageBox.Show("所选对象数量不能超过初始对象的数量");
                   }
               }
               else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)//纵向尺寸相同
               {
                   // The height-only mode mirrors the Shift branch with Top and Height, so the
                   // vertical centre stays fixed.
                   if (sizeshps.Count == 1)
                   {
                       for (int n = 1; n <= shapeRange.Count; n++)
                       {
                           // As with Left above, Top must be updated while Height still holds the
                           // old value.
                           shapeRange[n].Top = shapeRange[n].Top + shapeRange[n].Height / 2 - sizeshps[1].Height / 2;
                           shapeRange[n].Height = sizeshps[1].Height;
                       }
                   }
                   else if (sizeshps.Count >= shapeRange.Count)
                   {
                       for (int n = 1; n <= shapeRange.Count; n++)
                       {
                           shapeRange[n].Top = shapeRange[n].Top + shapeRange[n].Height / 2 - sizeshps[n].Height / 2;
                           shapeRange[n].Height = sizeshps[n].Height;
                       }
                   }
                   else
                   {
                       MessageBox.Show("所选对象数量不能超过初始对象的数量");
                   }
               }

               else
               {

                   // Without Shift or Alt both dimensions are copied. Pictures are sized through
                   // their crop settings instead of being scaled freely.
                   if (sizeshps.Count == 1)
                   {
                       for (int n = 1; n <= shapeRange.Count; n++)
                       {
                           // Picture path: the picture reaches the stored size by setting the
                           // width first, then either cropping or growing along the height, with
                           // its centre kept at (cx, cy) throughout.
                           if (shapeRange[n].Type == MSCore.MsoShapeType.msoPicture)
                           {
                               // The centre is captured before any change, because every later
                               // step places the shape around it again.
                               float cx = shapeRange[n].Left + shapeRange[n].Width / 2;
                               float cy = shapeRange[n].Top + shapeRange[n].Height / 2;
                               // Makes the crop frame the size of the picture itself, so the steps
                               // below start from the picture's own dimensions; the shape is then
                               // re-centred.
                               shapeRange[n].PictureFormat.Crop.ShapeHeight = shapeRange[n].PictureFormat.Crop.PictureHeight;
                               shapeRange[n].PictureFormat.Crop.ShapeWidth = shapeRange[n].PictureFormat.Crop.PictureWidth;
                               shapeRange[n].Top = cy - shapeRange[n].Height / 2;
                               shapeRange[n].Left = cx - shapeRange[n].Width / 2;
                               // Height is compared only after Width is set, because setting Width
                               // also changes Height when the shape's aspect ratio is locked.
                               shapeRange[n].Width = sizeshps[1].Width;
                               shapeRange[n].Left = cx - shapeRange[n].Width / 2;
                               // Three cases follow. A picture that is too tall is cropped in
                               // height. One that is too short is grown, then cropped in width. An
                               // exact match is only re-centred vertically.
                               if (shapeRange[n].Height > sizeshps[1].Height)
                               {
                                   // Too tall: the crop frame's height is cut to the stored
                                   // height, the shape is re-centred vertically, and the vertical
                                   // picture offset is set from half the gap between frame height
                                   // and picture height.
                                   shapeRange[n].PictureFormat.Crop.ShapeHeight = sizeshps[1].Height;
                                   shapeRange[n].Top = cy - shapeRange[n].Height / 2;
                                   shapeRange[n].PictureFormat.Crop.PictureOffsetY = (shapeRange[n].PictureFormat.Crop.ShapeHeight - shapeRange[n].PictureFormat.Crop.PictureHeight) / 2 / 1024;
                               }
                               else if (shapeRange[n].Height < sizeshps[1].Height)
                               {
                                   // Too short: Height is raised to the stored height, which also
                                   // widens the shape when the aspect ratio is locked. The crop
                                   // frame's width is then cut back to the stored width, the shape
                                   // is re-centred horizontally, and the horizontal offset is set
                                   // from half the gap between picture width and the new width.
                                   shapeRange[n].Height = sizeshps[1].Height;
                                   shapeRange[n].Top = cy - shapeRange[n].Height / 2;
                                   shapeRange[n].PictureFormat.Crop.ShapeWidth = sizeshps[1].Width;
                                   shapeRange[n].Left = cx - shapeRange[n].Width / 2;
                                   shapeRange[n].PictureFormat.Crop.PictureOffsetX = (shapeRange[n].PictureFormat.Crop.PictureWidth - shapeRange[n].Width) / 2 / 1024;
                               }
                               else { shapeRange[n].Top = cy - shapeRange[n].Height / 2; }
                           }
                           else
                           {
                               // Non-picture shapes: both sizes are set, then the shape is moved
                               // back around its old centre; e.g. Top 50 and Height 20 give cy 60,
                               // and a stored height of 40 puts Top at 60 - 20 = 40.
                               float cy = shapeRange[n].Top + shapeRange[n].Height / 2;
                               float cx = shapeRange[n].Left + shapeRange[n].Width / 2;
                               shapeRange[n].Height = sizeshps[1].Height;
                               shapeRange[n].Width = sizeshps[1].Width;
                               shapeRange[n].Left = cx - shapeRange[n].Width / 2;
                               shapeRange[n].Top = cy - shapeRange[n].Height / 2;
                           }
                       }
                   }
                   else if (sizeshps.Count >= shapeRange.Count)
                   {
                       // Same steps as the single-source branch, except that target n takes its
                       // size from stored shape n.
                       for (int n = 1; n <= shapeRange.Count; n++)
                       {
                           if (shapeRange[n].Type == MSCore.MsoShapeType.msoPicture)
                           {
                               float cx = shapeRange[n].Left + shapeRange[n].Width / 2;
                               float cy = shapeRange[n].Top + shapeRange[n].Height / 2;
                               shapeRange[n].PictureFormat.Crop.ShapeHeight = shapeRange[n].PictureFormat.Crop.PictureHeight;
                               shapeRange[n].PictureFormat.Crop.ShapeWidth = shapeRange[n].PictureFormat.Crop.PictureWidth;
                               shapeRange[n].Top = cy - shapeRange[n].Height / 2;
                               shapeRange[n].Left = cx - shapeRange[n].Width / 2;
                               shapeRange[n].Width = sizeshps[n].Width;
                               shapeRange[n].Left = cx - shapeRange[n].Width / 2;
                               if (shapeRange[n].Height > sizeshps[n].Height)
                               {
                                   shapeRange[n].PictureFormat.Crop.ShapeHeight = sizeshps[n].Height;
                                   shapeRange[n].Top = cy - shapeRange[n].Height / 2;
                                   shapeRange[n].PictureFormat.Crop.PictureOffsetY = (shapeRange[n].PictureFormat.Crop.ShapeHeight - shapeRange[n].PictureFormat.Crop.PictureHeight) / 2 / 1024;
                               }
                               else if (shapeRange[n].Height < sizeshps[n].Height)
                               {
                                   shapeRange[n].Height = sizeshps[n].Height;
                                   shapeRange[n].Top = cy - shapeRange[n].Height / 2;
                                   shapeRange[n].PictureFormat.Crop.ShapeWidth = sizeshps[n].Width;
                                   shapeRange[n].Left = cx - shapeRange[n].Width / 2;
                                   shapeRange[n].PictureFormat.Crop.PictureOffsetX = (shapeRange[n].PictureFormat.Crop.PictureWidth - shapeRange[n].Width) / 2 / 1024;
                               }
                               else { shapeRange[n].Top = cy - shapeRange[n].Height / 2; }
                           }
                           else
                           {
                               float cy = shapeRange[n].Top + shapeRange[n].Height / 2;
                               float cx = shapeRange[n].Left + shapeRange[n].Width / 2;
                               shapeRange[n].Height = sizeshps[n].Height;
                               shapeRange[n].Width = sizeshps[n].Width;
                               shapeRange[n].Left = cx - shapeRange[n].Width / 2;
                               shapeRange[n].Top = cy - shapeRange[n].Height / 2;
                           }
                       }
                   }
                   else
                   {
                       MessageBox.Show("所选对象数量不能超过初始对象的数量");
                   }
               }
           }
           else if (sizeshps != null && selection.Type == PpSelectionType.ppSelectionSlides)
           {
               // Slide selection: every shape on each selected slide is a target, with the same
               // three modes as above. Pairing by index follows each slide's Shapes order.
               foreach (Slide slide in selection.SlideRange)
               {
                   // Slides without shapes are skipped.
                   if (slide.Shapes.Count > 0)
                   {
                       Shapes shapes = slide.Shapes;
                       // Unlike the shape-selection branch, when several shapes are stored and a
                       // slide has more shapes than that, the slide is left unchanged without a
                       // message; this holds in all three modes.
                       if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)//横向尺寸相同
                       {
                           if (sizeshps.Count == 1)
                           {
                               for (int n = 1; n <= shapes.Count; n++)
                               {
                                   shapes[n].Left = shapes[n].Left + shapes[n].Width / 2 - sizeshps[1].Width / 2;
                                   shapes[n].Width = sizeshps[1].Width;
                               }
                           }
                           else if (sizeshps.Count >= shapes.Count)
                           {
                               for (int n = 1; n <= shapes.Count; n++)
                               {
                                   shapes[n].Left = shapes[n].Left + shapes[n].Width / 2 - sizeshps[n].Width / 2;
                                   shapes[n].Width = sizeshps[n].Width;
                               }
                           }
                       }
                       else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)//纵向尺寸相同
                       {
                           if (sizeshps.Count == 1)
                           {
                               for (int n = 1; n <= shapes.Count; n++)
                               {
                                   shapes[n].Top = shapes[n].Top + shapes[n].Height / 2 - sizeshps[1].Height / 2;
                                   shapes[n].Height = sizeshps[1].Height;
                               }
                           }
                           else if (sizeshps.Count >= shapes.Count)
                           {
                               for (int n = 1; n <= shapes.Count; n++)
                               {
                                   shapes[n].Top = shapes[n].Top + shapes[n].Height / 2 - sizeshps[n].Height / 2;
                                   shapes[n].Height = sizeshps[n].Height;
                               }
                           }
                       }
                       else
                       {
                           // Both-dimension mode for slides; the picture and non-picture steps
                           // match the shape-selection branch line for line.
                           if (sizeshps.Count == 1)
                           {
                               for (int n = 1; n <= shapes.Count; n++)
                               {
                                   if (shapes[n].Type == MSCore.MsoShapeType.msoPicture)
                                   {
                                       float cx = shapes[n].Left + shapes[n].Width / 2;
                                       float cy = shapes[n].Top + shapes[n].Height / 2;
                                       shapes[n].PictureFormat.Crop.ShapeHeight = shapes[n].PictureFormat.Crop.PictureHeight;
                                       shapes[n].PictureFormat.Crop.ShapeWidth = shapes[n].PictureFormat.Crop.PictureWidth;
                                       shapes[n].Top = cy - shapes[n].Height / 2;
                                       shapes[n].Left = cx - shapes[n].Width / 2;
                                       shapes[n].Width = sizeshps[1].Width;
                                       shapes[n].Left = cx - shapes[n].Width / 2;
                                       if (shapes[n].Height > sizeshps[1].Height)
                                       {
                                           shapes[n].PictureFormat.Crop.ShapeHeight = sizeshps[1].Height;
                                           shapes[n].Top = cy - shapes[n].Height / 2;
                                           shapes[n].PictureFormat.Crop.PictureOffsetY = (shapes[n].PictureFormat.Crop.ShapeHeight - shapes[n].PictureFormat.Crop.PictureHeight) / 2 / 1024;
                                       }
                                       else if (shapes[n].Height < sizeshps[1].Height)
                                       {
                                           shapes[n].Height = sizeshps[1].Height;
                                           shapes[n].Top = cy - shapes[n].Height / 2;
                                           shapes[n].PictureFormat.Crop.ShapeWidth = sizeshps[1].Width;
                                           shapes[n].Left = cx - shapes[n].Width / 2;
                                           shapes[n].PictureFormat.Crop.PictureOffsetX = (shapes[n].PictureFormat.Crop.PictureWidth - shapes[n].Width) / 2 / 1024;
                                       }
                                       else { shapes[n].Top = cy - shapes[n].Height / 2; }
                                   }
                                   else
                                   {
                                       float cy = shapes[n].Top + shapes[n].Height / 2;
                                       float cx = shapes[n].Left + shapes[n].Width / 2;
                                       shapes[n].Height = sizeshps[1].Height;
                                       shapes[n].Width = sizeshps[1].Width;
                                       shapes[n].Left = cx - shapes[n].Width / 2;
                                       shapes[n].Top = cy - shapes[n].Height / 2;
                                   }
                               }
                           }
                           else if (sizeshps.Count >= shapes.Count)
                           {
                               for (int n = 1; n <= shapes.Count; n++)
                               {
                                   if (shapes[n].Type == MSCore.MsoShapeType.msoPicture)
                                   {
                                       float cx = shapes[n].Left + shapes[n].Width / 2;
                                       float cy = shapes[n].Top + shapes[n].Height / 2;
                                       shapes[n].PictureFormat.Crop.ShapeHeight = shapes[n].PictureFormat.Crop.PictureHeight;
                                       shapes[n].PictureFormat.Crop.ShapeWidth = shapes[n].PictureFormat.Crop.PictureWidth;
                                       shapes[n].Top = cy - shapes[n].Height / 2;
                                       shapes[n].Left = cx - shapes[n].Width / 2;
                                       shapes[n].Width = sizeshps[n].Width;
                                       shapes[n].Left = cx - shapes[n].Width / 2;
                                       if (shapes[n].Height > sizeshps[n].Height)
                                       {
                                           shapes[n].PictureFormat.Crop.ShapeHeight = sizeshps[n].Height;
                                           shapes[n].Top = cy - shapes[n].Height / 2;
                                           shapes[n].PictureFormat.Crop.PictureOffsetY = (shapes[n].PictureFormat.Crop.ShapeHeight - shapes[n].PictureFormat.Crop.PictureHeight) / 2 / 1024;
                                       }
                                       else if (shapes[n].Height < sizeshps[n].Height)
                                       {
                                           shapes[n].Height = sizeshps[n].Height;
                                           shapes[n].Top = cy - shapes[n].Height / 2;
                                           shapes[n].PictureFormat.Crop.ShapeWidth = sizeshps[n].Width;
                                           shapes[n].Left = cx - shapes[n].Width / 2;
                                           shapes[n].PictureFormat.Crop.PictureOffsetX = (shapes[n].PictureFormat.Crop.PictureWidth - shapes[n].Width) / 2 / 1024;
                                       }
                                       else { shapes[n].Top = cy - shapes[n].Height / 2; }
                                   }
                                   else
                                   {
                                       float cy = shapes[n].Top + shapes[n].Height / 2;
                                       float cx = shapes[n].Left + shapes[n].Width / 2;
                                       shapes[n].Height = sizeshps[n].Height;
                                       shapes[n].Width = sizeshps[n].Width;
                                       shapes[n].Left = cx - shapes[n].Width / 2;
                                       shapes[n].Top = cy - shapes[n].Height / 2;
                                   }
                               }
                           }
                       }

                   }

               }
           }
           else
           {
               // Reached when nothing has been stored yet, or when the selection is neither shapes
               // nor slides.
               MessageBox.Show("找不到初始对象，或请选中要粘贴对象的幻灯片");
           }
       }


        /// <summary>
        /// Same two-step pattern as CrossSize. Ctrl stores the shape selection in copyshps. A later
        /// click without Ctrl pastes copies of the stored shapes and moves the n-th pasted shape to
        /// the Left and Top of the n-th stored shape. A non-slide selection pastes onto the slide
        /// shown in the active window, and a slide selection pastes onto every selected slide.
        /// </summary>
        private void CopyPaste(object sender, EventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                
                if (selection.Type == PpSelectionType.ppSelectionShapes)
                {
                    ShapeRange shapeRange = selection.ShapeRange;
                    if (selection.HasChildShapeRange) shapeRange = selection.ChildShapeRange;
                    // As in CrossSize, a null range leaves copyshps null, so neither paste branch
                    // can run until a successful store.
                    copyshps = shapeRange;
                    if (copyshps == null)
                    {
                        MessageBox.Show("读取失败");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("请选中一个对象，按Ctrl进行读取");
                    return;
                }
            }
            else if ( copyshps != null && selection.Type != PpSelectionType.ppSelectionSlides)
            {
                // Any selection other than slides, including a text selection or an empty one,
                // pastes onto the slide currently shown in the active window's view.
                Microsoft.Office.Interop.PowerPoint.Slide slide1 = app.ActiveWindow.View.Slide;
                try
                {
                    // Copy runs just before each paste, because the clipboard may have changed
                    // since the shapes were stored; it fails once a stored shape is deleted.
                    copyshps.Copy();
                    // Paste returns the new shapes as a range. They first land wherever PowerPoint
                    // places pasted shapes, and the loop then moves them.
                    ShapeRange shapeRange = slide1.Shapes.Paste();
                    // Positions are paired by index, so pasted shape n takes the coordinates of
                    // stored shape n and the copies sit where the stored shapes sit on their own
                    // slide.
                    for (int n = 1; n <= shapeRange.Count; n++)
                    {
                        
                        shapeRange[n].Left = copyshps[n].Left;
                        shapeRange[n].Top = copyshps[n].Top;
                    }
                }
                catch
                {
                    // Any failure in copying, pasting or positioning ends here, and the user is
                    // asked to store the shapes again with Ctrl.
                    MessageBox.Show("粘贴失败，请按Ctrl重新读取对象");
                }
            }
            else if (copyshps != null && selection.Type == PpSelectionType.ppSelectionSlides)
            {
                // One copy and one paste per selected slide, so each slide receives its own set of
                // pasted shapes.
                foreach (Slide slide2 in selection.SlideRange)
                {
                    // The try is inside the loop, so a failure on one slide shows the message and
                    // the loop continues with the next slide; the message can therefore appear
                    // once per slide.
                    try
                    {
                        copyshps.Copy();
                        ShapeRange shapeRange = slide2.Shapes.Paste();
                        for (int n = 1; n <= shapeRange.Count; n++)
                        {

                            shapeRange[n].Left = copyshps[n].Left;
                            shapeRange[n].Top = copyshps[n].Top;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("粘贴失败，请按Ctrl重新读取对象");
                    }
                }
            }
            else
            {
                MessageBox.Show("找不到初始对象，或请选中要粘贴对象的幻灯片");
            }
        }

        /// <summary>
        /// Pressing Enter (character 13) in textBoxPlus1 saves its number as the ppSpacing setting;
        /// other keys pass through untouched.
        /// </summary>
        private void TextBoxPlus1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar==Convert.ToChar(13))
            {
                try
                {
                    // float.Parse uses the current culture and throws on empty or non-numeric
                    // text, which leaves the setting unchanged. A failed Save comes after the
                    // in-memory assignment. Both failures show the same combined message.
                    float a = float.Parse(this.textBoxPlus1.Text.Trim());
                    Properties.Settings.Default.ppSpacing = a;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                    MessageBox.Show("发生错误，可能是数值有误或配置文件无法保存");
                }
                // Set outside the try, so Enter is consumed whether or not the value was valid and
                // the text box does not process the key itself.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the number typed in textBoxPlus1 as line spacing within paragraphs, counted in
        /// lines, to text in the selected slides or shapes. With Ctrl held every text item found is
        /// changed. Otherwise only text that lays out on more than one line is changed, so
        /// single-line text keeps its spacing.
        /// </summary>
        private void SetLineSpacing(object sender, EventArgs e)
        {
            try
            {
                // The value is parsed on every click rather than read from the saved setting, so
                // text typed without pressing Enter still applies.
                float spacing = float.Parse(this.textBoxPlus1.Text.Trim());
                Selection selection = app.ActiveWindow.Selection;
                // Both branches visit the same three kinds of item: text shapes directly inside a
                // group (placeholders not included), top-level text shapes including placeholders,
                // and every cell of a table.
                if (selection.Type == PpSelectionType.ppSelectionSlides)
                {
                    foreach (Slide sld in selection.SlideRange)
                    {
                        foreach (Shape shp in sld.Shapes)
                        {
                            if (shp.Type == MSCore.MsoShapeType.msoGroup)
                            {
                                foreach (Shape shpgr in shp.GroupItems)
                                {
                                    // Group items must be autoshapes, freeforms or text boxes
                                    // whose text frame actually contains text; empty boxes are
                                    // skipped in both Ctrl and non-Ctrl modes.
                                    if (shpgr.Type == MSCore.MsoShapeType.msoAutoShape || shpgr.Type == MSCore.MsoShapeType.msoFreeform || shpgr.Type == MSCore.MsoShapeType.msoTextBox)
                                    {
                                        if (shpgr.HasTextFrame == MSCore.MsoTriState.msoTrue && shpgr.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
                                        {
                                            // LineRuleWithin is set to true before SpaceWithin, so
                                            // the value is taken as a number of lines; e.g. 1.5
                                            // gives one and a half lines rather than 1.5 points.
                                            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                            {
                                                shpgr.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                                shpgr.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                            }
                                            else if (shpgr.TextFrame2.TextRange.get_Lines(-1, -1).Count > 1)
                                            {
                                                shpgr.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                                shpgr.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (shp.Type == MSCore.MsoShapeType.msoAutoShape || shp.Type == MSCore.MsoShapeType.msoFreeform || shp.Type == MSCore.MsoShapeType.msoTextBox || shp.Type == MSCore.MsoShapeType.msoPlaceholder)
                            {
                                // Top-level shapes pass the same text test as group items, but
                                // placeholders are accepted here as well.
                                if (shp.HasTextFrame == MSCore.MsoTriState.msoTrue && shp.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
                                {
                                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                        shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                    }
                                    else if (shp.TextFrame2.TextRange.get_Lines(-1, -1).Count > 1)
                                    {
                                        shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                        shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                    }
                                }
                            }
                            else if (shp.HasTable == MSCore.MsoTriState.msoTrue)
                            {
                                // Table cells are not checked for text first, so with Ctrl held
                                // every cell gets the spacing, empty ones included.
                                int rc = shp.Table.Rows.Count;
                                int cc = shp.Table.Columns.Count;
                                for (int r = 1; r <= rc; r++)//改行间距
                                {
                                    for (int c = 1; c <= cc; c++)
                                    {
                                        // ModifierKeys is read again for each cell, so releasing
                                        // Ctrl during a long run switches the remaining cells to
                                        // the multi-line-only rule.
                                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                        {
                                            shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                            shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                        }
                                        else if (shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.get_Lines(-1, -1).Count > 1)
                                        {
                                            shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                            shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (selection.Type == PpSelectionType.ppSelectionShapes)
                {
                    // The shape selection applies the same rules as the slide branch to each
                    // selected shape, or to the selected items inside a group.
                    ShapeRange shapeRange = selection.ShapeRange;
                    if (selection.HasChildShapeRange) shapeRange = selection.ChildShapeRange;
                    foreach (Shape shp in shapeRange)
                    {
                        if (shp.Type == MSCore.MsoShapeType.msoGroup)
                        {
                            foreach (Shape shpgr in shp.GroupItems)
                            {
                                if (shpgr.Type == MSCore.MsoShapeType.msoAutoShape || shpgr.Type == MSCore.MsoShapeType.msoFreeform || shpgr.Type == MSCore.MsoShapeType.msoTextBox)
                                {
                                    if (shpgr.HasTextFrame == MSCore.MsoTriState.msoTrue && shpgr.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
                                    {
                                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                        {
                                            shpgr.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                            shpgr.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                        }
                                        else if (shpgr.TextFrame2.TextRange.get_Lines(-1, -1).Count > 1)
                                        {
                                            shpgr.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                            shpgr.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                        }
                                    }
                                }
                            }
                        }
                        else if (shp.Type == MSCore.MsoShapeType.msoAutoShape || shp.Type == MSCore.MsoShapeType.msoFreeform || shp.Type == MSCore.MsoShapeType.msoTextBox || shp.Type == MSCore.MsoShapeType.msoPlaceholder)
                        {
                            if (shp.HasTextFrame == MSCore.MsoTriState.msoTrue && shp.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
                            {
                                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                    shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                }
                                else if (shp.TextFrame2.TextRange.get_Lines(-1, -1).Count > 1)
                                {
                                    shp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                    shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                }
                            }
                        }
                        else if (shp.HasTable == MSCore.MsoTriState.msoTrue)
                        {
                            int rc = shp.Table.Rows.Count;
                            int cc = shp.Table.Columns.Count;
                            for (int r = 1; r <= rc; r++)//改行间距
                            {
                                for (int c = 1; c <= cc; c++)
                                {
                                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                        shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                    }
                                    else if (shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.get_Lines(-1, -1).Count > 1)
                                    {
                                        shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MSCore.MsoTriState.msoTrue;
                                        shp.Table.Rows[r].Cells[c].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = spacing;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other selection type, such as text being edited, changes nothing.
                    MessageBox.Show("请选中幻灯片或包含文字的形状");
                }

            }
            catch
            {
                // This catch covers the whole method, so any exception, not only a failed parse,
                // shows the conversion message; shapes changed before the failure stay changed.
                MessageBox.Show("行距值无法转换，请重新输入");
            }

        }
    }
}
