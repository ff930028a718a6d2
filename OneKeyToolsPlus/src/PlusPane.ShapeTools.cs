/*
 * Event handlers for a PowerPoint add-in pane that edit the active window's current selection:
 * insert borderless rectangles, duplicate shapes or slides in place, trim shapes to the slide
 * bounds, convert shapes to pictures, and give shapes or text a shared size. Each handler reads
 * app.ActiveWindow.Selection and branches on its type (shapes, slides, text) and on whether Ctrl
 * or Shift is held. Several handlers first copy the selected shapes into a List and then call
 * Unselect, so that new shapes can be added to the selection one by one. After that step, the copy
 * remains the only record of the original selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

using System.IO;
using System.Linq;

using Microsoft.Office.Core;



namespace OneKeyToolsPlus

{
    public partial class PlusPane : UserControl //窗口
    {
        /// <summary>
        /// Inserts square-cornered, borderless rounded rectangles, or with Ctrl stretches the
        /// selected shapes to the slide size. With shapes selected, the rectangles match each
        /// shape's position, size and rotation. With no shapes selected, a 100×100 rectangle, or
        /// with Ctrl a rectangle covering the whole slide, goes on each selected slide.
        /// </summary>
        private void InsertShape(object sender, EventArgs e)//插入图形
        {
            // Any exception from the interop calls is swallowed by the empty catch, so the handler
            // quietly stops partway, and shapes already added or changed stay as they are.
            try
            {
                var selection = app.ActiveWindow.Selection;
                if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    // The slide shown in the view is where new rectangles go, so the code assumes
                    // the selected shapes are on that slide.
                    var XSlide = (PowerPoint.Slide)app.ActiveWindow.View.Slide;
                    
                    var selShapes = selection.ShapeRange;//选中的形状集合
                    // When the selection is inside a group, the shapes inside the group are
                    // processed, not the whole group.
                    if(selection.HasChildShapeRange){selShapes = selection.ChildShapeRange;}//如果在组合图形里面，则获取组合图形里面的形状

                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)//按住Ctrl键，将每个形状铺满页面，图片按页面比例裁剪
                    {
                        float sliW = app.ActivePresentation.PageSetup.SlideWidth;
                        float sliH = app.ActivePresentation.PageSetup.SlideHeight;
                        // Width-to-height ratio of the slide, used to crop pictures to the slide's
                        // proportions before they are stretched, so that stretching does not
                        // distort them.
                        float ratio = sliW / sliH;

                        foreach (PowerPoint.Shape shp in selShapes)      //迭代集合中的每一个对象
                        {
                            if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            {
                                // Crop values are measured against the picture's original size, so
                                // the picture is first reset to 100% of that size and its old
                                // crops are cleared.
                                shp.ScaleWidth(1, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromMiddle);     //缩放图片至原始大小，只是为了准确获取图片裁剪尺寸
                                shp.ScaleHeight(1, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromMiddle);

                                shp.PictureFormat.CropLeft = 0;
                                shp.PictureFormat.CropRight = 0;
                                shp.PictureFormat.CropTop = 0;
                                shp.PictureFormat.CropBottom = 0;
                                // Only the dimension that is too long is cropped, equally on both
                                // sides. Example with a 960×540 slide (ratio about 1.778) and a
                                // 1000×1000 picture: 1000 - 1000×1.778 is negative, so the else
                                // branch crops top and bottom by (1000 - 562.5) / 2 = 218.75 each,
                                // leaving 1000×562.5.
                                if (shp.Width >= shp.Height)
                                {
                                    if (shp.Width - shp.Height * ratio >= 0)
                                    {
                                        // The picture is wider than the slide's ratio: the extra
                                        // width, Width minus Height×ratio, is split between the
                                        // left and right crops.
                                        var cut = (shp.Width - shp.Height * ratio) / 2;
                                        shp.PictureFormat.CropLeft = cut;
                                        shp.PictureFormat.CropRight = cut;
                                    }
                                    else
                                    {
                                        // The picture is narrower than the slide's ratio: the
                                        // extra height, Height minus Width/ratio, is split between
                                        // the top and bottom crops.
                                        var cut = (shp.Height - shp.Width / ratio) / 2;
                                        shp.PictureFormat.CropTop = cut;
                                        shp.PictureFormat.CropBottom = cut;
                                    }
                                }else{
                                    // For portrait pictures, the same test is done on height
                                    // first, with the same two outcomes as the landscape branch.
                                    if (shp.Height - shp.Width / ratio >= 0)
                                    {
                                        var cut = (shp.Height - shp.Width / ratio) / 2;
                                        shp.PictureFormat.CropTop = cut;
                                        shp.PictureFormat.CropBottom = cut;
                                    }
                                    else
                                    {
                                        var cut = (shp.Width - shp.Height * ratio) / 2;
                                        shp.PictureFormat.CropLeft = cut;
                                        shp.PictureFormat.CropRight = cut;
                                    }
                                }
                            }

                            // Every selected shape, cropped picture or not, is given exactly the
                            // slide's width and height.
                            shp.Width = sliW;
                            shp.Height = sliH;
                            // Centres the shape on the slide using its size after resizing.
                            shp.Left = sliW / 2 - shp.Width / 2;
                            shp.Top = sliH / 2 - shp.Height / 2;
                        }
                    }
                    
                    else//为每个形状创建与其同样大小的无边框形状
                    {
                        
                        // The shapes are copied into a list before Unselect, because the loop
                        // below works from them after the selection has changed.
                        var selShapeList = new List<PowerPoint.Shape>();

                        foreach (PowerPoint.Shape shape in selShapes)     //迭代集合中的每一个对象
                            selShapeList.Add(shape);

                        // Clearing the selection means the Select(msoFalse) calls below build a
                        // selection of only the new rectangles.
                        selection.Unselect();


                        for (var i = 0; i < selShapeList.Count; i++)
                        {
                            var shape0 = selShapeList[i];
                            // A rounded rectangle with its first adjustment at 0 has square
                            // corners. It is placed on the original's unrotated bounds, and the
                            // rotation is copied afterwards.
                            var rect1 = XSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, shape0.Left, shape0.Top, shape0.Width, shape0.Height); 
                            rect1.Adjustments[1] = 0;

                            // Hides the outline and sets its weight to 0, so the rectangle shows
                            // only its fill.
                            if (rect1.Line.Visible == MsoTriState.msoTrue) 
                                rect1.Line.Visible = MsoTriState.msoFalse;
                            rect1.Line.Weight = 0; 
                            rect1.Rotation = shape0.Rotation;
                            // msoFalse adds to the current selection rather than replacing it, so
                            // all new rectangles end up selected together.
                            rect1.Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)  
                {

                    // Not a shape selection, with Ctrl held: one rectangle the size of the whole
                    // slide on each selected slide.
                    var selSlides = selection.SlideRange;
                    if (selection.SlideRange.Count == 1)
                    {
                        // With one slide, the new rectangle is also selected. In the multi-slide
                        // loop below, nothing is selected.
                        var NewShape = selection.SlideRange[1].Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, app.ActivePresentation.PageSetup.SlideWidth, app.ActivePresentation.PageSetup.SlideHeight);
                        NewShape.Adjustments[1] = 0;

                        if (NewShape.Line.Visible == MsoTriState.msoTrue)
                            NewShape.Line.Visible = MsoTriState.msoFalse;
                        NewShape.Line.Weight = 0;
                        NewShape.Select(MsoTriState.msoTrue);
                    }
                    else
                    {
                        // With several slides, each one gets its own full-slide rectangle, left
                        // unselected.
                        foreach (PowerPoint.Slide slid in selSlides)
                        {
                            var NewShape = slid.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, app.ActivePresentation.PageSetup.SlideWidth, app.ActivePresentation.PageSetup.SlideHeight);
                            NewShape.Adjustments[1] = 0;

                            if (NewShape.Line.Visible == MsoTriState.msoTrue) 
                                NewShape.Line.Visible = MsoTriState.msoFalse;
                            NewShape.Line.Weight = 0;
                        }
                    }
                }else{
                   
                    var selSlides = selection.SlideRange;
                    if (selection.SlideRange.Count == 1)
                    {
                        // Without Ctrl, the rectangle is 100×100 points at the top-left corner,
                        // and it is selected when only one slide is selected.
                        var NewShape = selection.SlideRange[1].Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, 0,0,100,100);
                        NewShape.Adjustments[1] = 0;

                        if (NewShape.Line.Visible == MsoTriState.msoTrue)
                            NewShape.Line.Visible = MsoTriState.msoFalse;
                        NewShape.Line.Weight = 0;
                        NewShape.Select(MsoTriState.msoTrue);
                    }
                    else
                    {
                        // The multi-slide case adds the same 100×100 rectangle to each slide
                        // without selecting any of them.
                        foreach (PowerPoint.Slide slid in selSlides)
                        {
                            var NewShape = slid.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, 100, 100);
                            NewShape.Adjustments[1] = 0;

                            if (NewShape.Line.Visible == MsoTriState.msoTrue)
                                NewShape.Line.Visible = MsoTriState.msoFalse;
                            NewShape.Line.Weight = 0;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Duplicates the selected shapes in place, or duplicates each selected slide. The
        /// originals stay where they are, and only the copies end up selected.
        /// </summary>
        private void DuplicateEx(object sender, EventArgs e)//在原地创建一个副本，原图形不动
        {
            // Nothing selected shows a message and stops. Other selection types not matched below,
            // such as text, do nothing.
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone) 
            { MessageBox.Show("请选择一个元素"); return; }

            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                var selShapes = selection.ShapeRange;//选中的形状集合
                if (selection.HasChildShapeRange) { selShapes = selection.ChildShapeRange; }//如果在组合图形里面，则获取组合图形里面的形状

                // The shape list is kept because the selection is cleared before the copies are
                // made.
                var selShapeList = new List<PowerPoint.Shape>();
                foreach (PowerPoint.Shape shape in selShapes)     //迭代集合中的每一个对象
                    selShapeList.Add(shape);


                selection.Unselect();

                for (int i = 0; i < selShapeList.Count; i++)
                {
                    // Duplicate returns a ShapeRange holding the new copy, which is offset from
                    // the original. Its Left and Top are set back to the original's, so the copy
                    // sits exactly on top.
                    PowerPoint.Shape NewShape = selShapeList[i].Duplicate()[1];
                    NewShape.Left = selShapeList[i].Left;
                    NewShape.Top = selShapeList[i].Top;

                    // Each copy is added to the selection, so after the loop only the copies are
                    // selected.
                    NewShape.Select(MsoTriState.msoFalse);
                }
            }
            // Slide ranges are 1-based, so the loop runs from 1 to Count inclusive.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                var slideRange = selection.SlideRange;
                for(int i = 1; i <= slideRange.Count; i++)
                {
                    slideRange[i].Duplicate();
                }
            }
        }

        /// <summary>
        /// Trims each selected shape of a supported type to the slide bounds. It adds a rectangle
        /// the size of the slide and runs PowerPoint's Intersect merge command on the shape and
        /// that rectangle, which keeps only the area they share.
        /// </summary>
        private void OutCut(object sender, EventArgs e)//形状扩封面背景，通过裁切将形状扩展到封面背景
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                var XSlide = (PowerPoint.Slide)app.ActiveWindow.View.Slide;
                float sliW = app.ActivePresentation.PageSetup.SlideWidth;
                float sliH = app.ActivePresentation.PageSetup.SlideHeight;

                // Unlike the other handlers, this one uses ShapeRange directly and ignores any
                // child shapes selected inside a group.
                var selShapes = selection.ShapeRange;
                var selShapeList1 = new List<PowerPoint.Shape>();       
                foreach (PowerPoint.Shape shape in selShapes)     //迭代集合中的每一个对象
                    selShapeList1.Add(shape);

                for (var i = 0; i < selShapeList1.Count; i++)
                {
                    // Only autoshapes, freeforms, text boxes and pictures are processed. Other
                    // types, such as groups, charts or tables, are skipped without a message.
                    if (selShapeList1[i].Type == MsoShapeType.msoAutoShape || selShapeList1[i].Type == MsoShapeType.msoFreeform || selShapeList1[i].Type == MsoShapeType.msoTextBox|| selShapeList1[i].Type == MsoShapeType.msoPicture)
                    {
                        // A new slide-sized rectangle is made for each shape, because the merge
                        // consumes the rectangle along with the shape.
                        var slideRect = XSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, sliW, sliH);
                        // msoTrue replaces the selection, so each intersect sees exactly two
                        // shapes: the current shape, then the slide rectangle added to it.
                        selShapeList1[i].Select(MsoTriState.msoTrue);
                        slideRect.Select(MsoTriState.msoFalse);

                        // The Intersect command runs on whatever is selected at that moment, which
                        // is why the selection is rebuilt just before it.
                        Globals.ThisAddIn.Application.CommandBars.ExecuteMso("ShapesIntersect");
                    }
                }

            }
            else { MessageBox.Show("请选中图形"); }
        }

        /// <summary>
        /// Replaces the selected shapes with pictures in the same place. With Shift they become
        /// PNG-filled rectangles. With Ctrl they are pasted as JPG pictures, otherwise as PNG
        /// pictures. With slides selected, every shape on each slide is converted. The originals
        /// are deleted.
        /// </summary>
        private void Paste2Pic(object sender, EventArgs e)//原位将当前形状转成图片，png格式或jpg格式
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone) 
            { MessageBox.Show("请选中元素或幻灯片，且做好备份！"); return; }

            // For a shape selection, the list is copied before Unselect, because the shapes
            // themselves are deleted as they are converted.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                var XSlide = (PowerPoint.Slide)app.ActiveWindow.View.Slide;
                var selShapes = selection.ShapeRange;
                var selShapeList1 = new List<PowerPoint.Shape>();
                foreach (PowerPoint.Shape shape in selShapes)     //迭代集合中的每一个对象
                    selShapeList1.Add(shape);

                selection.Unselect();

                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)//按住shift，导出为png并填充到同位置的矩形中
                {
                    // One temporary file beside the presentation is reused for every shape and
                    // deleted after each one; an unsaved presentation has no path, so it goes to
                    // the temporary folder.
                    var mypath = Path.Combine(app.ActivePresentation.Path == "" ? Path.GetTempPath() : app.ActivePresentation.Path, "xshape.png");

                    for (int i = 0; i < selShapeList1.Count; i++)
                    {
                        PowerPoint.Shape sel1 = selShapeList1[i];
                        // Writes the shape's rendered PNG to the temporary path. The zero width
                        // and height arguments are passed through to Export.
                        sel1.Export(mypath, PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0);
                        
                        // An unrotated shape keeps its exact bounds: a plain rectangle of the same
                        // Left, Top, Width and Height is filled with the exported image.
                        if(sel1.Rotation==0)//不旋转
                        {
                            // The outline is hidden so that only the picture fill shows.
                            var sp1 = XSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, sel1.Left, sel1.Top, sel1.Width, sel1.Height);
                            sp1.Fill.Visible= MsoTriState.msoTrue;
                            sp1.Fill.UserPicture(mypath);
                            sp1.Line.Visible = MsoTriState.msoFalse;

                            // The temporary file is deleted once the fill has loaded it, so the
                            // same path can be reused for the next shape.
                            File.Delete(mypath);
                            sel1.Delete();
                            sp1.Select(MsoTriState.msoFalse);
                        }else{
                            // For a rotated shape, the shape is copied and pasted as a PNG only to
                            // learn the size of its rendered image. This pasted picture is deleted
                            // after its size is read.
                            sel1.Copy();
                            var sp1 = XSlide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                            // Resets the pasted picture to its original size, so that its Width
                            // and Height match the rendered image.
                            sp1.ScaleHeight(1, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromTopLeft);
                            // The fill rectangle takes the pasted picture's size and is centred on
                            // the rotated shape's centre, where the rendered image belongs.
                            var sp2 = XSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, sel1.Left + sel1.Width / 2 - sp1.Width / 2, sel1.Top + sel1.Height / 2 - sp1.Height / 2, sp1.Width, sp1.Height);
                            sp2.Fill.Visible = MsoTriState.msoTrue;
                            sp2.Fill.UserPicture(mypath);
                            sp2.Line.Visible = MsoTriState.msoFalse;

                            File.Delete(mypath);
                            sp1.Delete();
                            sel1.Delete();
                            sp2.Select(MsoTriState.msoFalse);
                        }
                    }
                }else{//将选中的转为图片，记得提示立即备份
                    // Without Shift, each shape goes through the clipboard and is pasted back as a
                    // picture.
                    for (int i = 0; i < selShapeList1.Count; i++)
                    {
                        var sel1 = selShapeList1[i];
                        // Copy puts the shape on the clipboard, and PasteSpecial then returns a
                        // ShapeRange whose first item is the new picture.
                        sel1.Copy();
                        PowerPoint.Shape sel2 = null;
                        // JPG is used when Ctrl is held and PNG otherwise. If either paste format
                        // throws, the code falls back to pasting as a bitmap.
                        try
                        {
                            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)//按住ctrl，转jpg，否则转Png
                            {
                                 sel2 = XSlide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteJPG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                            }
                            else
                            {
                                sel2 = XSlide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                            }
                        }
                        catch
                        {
                            sel2 = XSlide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteBitmap, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                        }

                        // Resets the picture to its original size before placing it.
                        sel2.ScaleHeight(1, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromMiddle);

                        // Centres the picture on the original shape's centre. The picture can
                        // differ in size from the shape, for example when the shape is rotated.
                        sel2.Left = sel1.Left + sel1.Width / 2 - sel2.Width / 2;
                        sel2.Top = sel1.Top + sel1.Height / 2 - sel2.Height / 2;

                        // The original shape is deleted, and the picture is added to the
                        // selection, so only the pictures end up selected.
                        sel1.Delete();
                        sel2.Select(MsoTriState.msoFalse);
                    }
                }
            }
            else if (selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {

                // With slides selected, every shape on each selected slide is converted, using the
                // same paste-and-fallback rules as the shape branch.
                foreach (PowerPoint.Slide slide in selection.SlideRange)//将全部转为图片，记得提示立即备份
                {
                    // Each pass converts the bottom shape, Shapes[1], and deletes it; its picture
                    // goes on top of the pictures before it, so the stacking order is kept.
                    for (int i = slide.Shapes.Count; i >= 1; i--)
                    {
                        // The count is read once at the start of the loop, and each pass removes
                        // exactly one original, so the loop runs once per original shape.
                        slide.Shapes[1].Copy();
                        PowerPoint.Shape sp2 = null;
                        try
                        {
                            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                sp2 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteJPG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                            }
                            else
                            {
                                sp2 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                            }
                        }
                        catch
                        {
                            sp2 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteBitmap, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                        }
                        // The picture is reset to its original size, then centred on the original
                        // shape's centre, before the original is deleted.
                        sp2.ScaleHeight(1, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromMiddle);
                        sp2.Left = slide.Shapes[1].Left + slide.Shapes[1].Width / 2 - sp2.Width / 2;
                        sp2.Top = slide.Shapes[1].Top + slide.Shapes[1].Height / 2 - sp2.Height / 2;
                        // The pasted picture is added at the end of the collection, so index 1 is
                        // still the original.
                        slide.Shapes[1].Delete();
                    }
                }

                // The message appears only after the slides branch. Shape selections finish
                // without a message.
                MessageBox.Show("已将所选页面中的所有元素转为png/jpg图片");
            }
        }

        /// <summary>
        /// Makes sizes match the first selected item. For text, every character takes the first
        /// character's font size. For shapes, with Ctrl only widths match, with Shift only heights
        /// match, otherwise both do. Each resized shape keeps its centre.
        /// </summary>
        private void SameSize(object sender, EventArgs e)//形状统一尺寸：宽度、高度、长宽；文本统一字号
        {
            var selection = app.ActiveWindow.Selection;
            // Slide selections and empty selections are refused with a message before any size is
            // read.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone || selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides) { MessageBox.Show("请至少选择2个形状或1个文本框"); return; }//请选中两个及以上的形状

            // Because && binds tighter than ||, this branch runs either for a single selected
            // shape that contains text, or for any text selection.
            if (selection.Type==PowerPoint.PpSelectionType.ppSelectionShapes && selection.ShapeRange.Count == 1 && selection.ShapeRange.HasTextFrame == MsoTriState.msoTrue && selection.ShapeRange.TextFrame.HasText == MsoTriState.msoTrue || selection.Type == PowerPoint.PpSelectionType.ppSelectionText)
            { 
                PowerPoint.TextRange rang = selection.TextRange;
                // The font size of character 1 is the reference, and it is applied to positions 2
                // through the length of the text.
                float tSize = rang.Characters(1, -1).Font.Size;
                for (int i2 = 2; i2 <= rang.Text.Count(); i2++)
                {
                    rang.Characters(i2, -1).Font.Size = tSize;//字体大小统一
                }
            }
            else//形状统一宽度、高度、长宽
            {
                var selShapes = selection.ShapeRange;//选中的形状集合
                if (selection.HasChildShapeRange) { selShapes = selection.ChildShapeRange; }//如果在组合图形里面，则获取组合图形里面的形状

                // The first shape in the range is the reference for every other shape. With one
                // shape, it must be a group, and the group's first item is the reference.
                int n = selShapes.Count;//选中的形状数量
                // Ctrl: only widths change. The left edge is moved by half the difference in
                // width, so the horizontal centre stays put.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)//宽度
                {
                    if (n == 1)
                    {
                        if (selShapes[1].Type == MsoShapeType.msoGroup)
                        {
                            // A single group works on its own items: item 1 is the reference, and
                            // items 2 onward are resized about their centres.
                            for (int i2 = 2; i2 <= selShapes[1].GroupItems.Count; i2++)
                            {
                                // Example: an item at Left 100, Width 50 (centre 125), with a
                                // reference width of 80. The new Left is 100 + 25 - 40 = 85 and
                                // the Width is 80, so the centre stays at 125.
                                selShapes[1].GroupItems[i2].Left = selShapes[1].GroupItems[i2].Left + selShapes[1].GroupItems[i2].Width / 2 - selShapes[1].GroupItems[1].Width / 2;
                                selShapes[1].GroupItems[i2].Width = selShapes[1].GroupItems[1].Width;
                            }

                        }
                        else { MessageBox.Show("请选中一个组合或者两个以上形状"); return; }
                    }
                    else if (n >= 2)
                    {
                        // With two or more shapes, shapes 2 to n take shape 1's width about their
                        // own horizontal centres.
                        for (int i1 = 2; i1 <= n; i1++)
                        {
                                selShapes[i1].Left = selShapes[i1].Left + selShapes[i1].Width / 2 - selShapes[1].Width / 2;
                                selShapes[i1].Width = selShapes[1].Width;
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)//高度
                {
                    // Shift: heights change instead. Top is moved by half the difference in
                    // height, so the vertical centre stays put.
                    if (n == 1)
                    {
                        if (selShapes[1].Type == MsoShapeType.msoGroup)
                        {
                            for (int i2 = 2; i2 <= selShapes[1].GroupItems.Count; i2++)
                            {
                                selShapes[1].GroupItems[i2].Top = selShapes[1].GroupItems[i2].Top + selShapes[1].GroupItems[i2].Height / 2 - selShapes[1].GroupItems[1].Height / 2;
                                selShapes[1].GroupItems[i2].Height = selShapes[1].GroupItems[1].Height;
                            }
                        }
                        else { MessageBox.Show("请选中一个组合或者两个以上形状"); return; }
                    }
                    else if (n >= 2)
                    {
                        for (int i1 = 2; i1 <= n; i1++)
                        {
                            selShapes[i1].Top = selShapes[i1].Top + selShapes[i1].Height / 2 - selShapes[1].Height / 2;
                            selShapes[i1].Height = selShapes[1].Height;
                        }
                    }
                }
                else//统一长宽
                {
                    // Neither key held: both width and height are copied from the reference.
                    if (n == 1)
                    {
                        if (selShapes[1].Type == MsoShapeType.msoGroup)
                        {
                            for (int i2 = 2; i2 <= selShapes[1].GroupItems.Count; i2++)
                            {
                                // The centre is stored before resizing, and Left and Top are
                                // worked out from it afterwards, because changing Height or Width
                                // moves the shape's centre.
                                float t1 = selShapes[1].GroupItems[i2].Top + selShapes[1].GroupItems[i2].Height / 2;
                                float t2 = selShapes[1].GroupItems[i2].Left + selShapes[1].GroupItems[i2].Width / 2;
                                selShapes[1].GroupItems[i2].Height = selShapes[1].GroupItems[1].Height;
                                selShapes[1].GroupItems[i2].Width = selShapes[1].GroupItems[1].Width;
                                selShapes[1].GroupItems[i2].Left = t2 - selShapes[1].GroupItems[i2].Width / 2;
                                selShapes[1].GroupItems[i2].Top = t1 - selShapes[1].GroupItems[i2].Height / 2;
                            }
                        }
                        else { MessageBox.Show("请选中一个组合或者两个以上形状"); return; }
                    }
                    else if (n >= 2)
                    {
                        // Pictures get their own branch, which uses cropping so that the image is
                        // not stretched to the new proportions. Other shapes are simply resized.
                        for (int i1 = 2; i1 <= n; i1++)
                        {
                                // For a picture, the crop frame is first reset to the full picture
                                // size, then the shape is given the reference width, then the
                                // height is cropped or filled to the reference height.
                                if (selShapes[i1].Type == MsoShapeType.msoPicture)       //比例一致 否则大小设置错误
                                {
                                    float hMid = selShapes[i1].Left + selShapes[i1].Width / 2;
                                    float vMid = selShapes[i1].Top + selShapes[i1].Height / 2;
                                    // Sets the crop frame to the picture's own dimensions,
                                    // removing any earlier crop, and re-centres the picture on its
                                    // stored centre.
                                    selShapes[i1].PictureFormat.Crop.ShapeHeight = selShapes[i1].PictureFormat.Crop.PictureHeight;//临时；设置图形的尺寸为原图尺寸 
                                    selShapes[i1].PictureFormat.Crop.ShapeWidth = selShapes[i1].PictureFormat.Crop.PictureWidth;
                                    selShapes[i1].Top = vMid - selShapes[i1].Height / 2;
                                    selShapes[i1].Left = hMid - selShapes[i1].Width / 2;
                                    // Gives the picture the reference width and re-centres it
                                    // horizontally. The branches below then compare its resulting
                                    // height with the reference height.
                                    selShapes[i1].Width = selShapes[1].Width;
                                    selShapes[i1].Left = hMid - selShapes[i1].Width / 2;
                                    // If the picture is now taller than the reference, the crop
                                    // frame's height is cut to the reference height and
                                    // re-centred, and PictureOffsetY is set from the difference
                                    // between frame and picture height.
                                    if (selShapes[i1].Height > selShapes[1].Height) 
                                    {
                                        selShapes[i1].PictureFormat.Crop.ShapeHeight = selShapes[1].Height;
                                        selShapes[i1].Top = vMid - selShapes[i1].Height / 2;
                                        selShapes[i1].PictureFormat.Crop.PictureOffsetY = (selShapes[i1].PictureFormat.Crop.ShapeHeight - selShapes[i1].PictureFormat.Crop.PictureHeight) / 2 / 1024;
                                    }
                                    else if (selShapes[i1].Height < selShapes[1].Height)
                                    {
                                        // If the picture is shorter than the reference, it is
                                        // given the reference height, the crop frame's width is
                                        // set back to the reference width, and PictureOffsetX is
                                        // set from the difference between picture and shape width.
                                        selShapes[i1].Height = selShapes[1].Height;
                                        selShapes[i1].Top = vMid - selShapes[i1].Height / 2;
                                        selShapes[i1].PictureFormat.Crop.ShapeWidth = selShapes[1].Width;
                                        selShapes[i1].Left = hMid - selShapes[i1].Width / 2;
                                        selShapes[i1].PictureFormat.Crop.PictureOffsetX = (selShapes[i1].PictureFormat.Crop.PictureWidth - selShapes[i1].Width) / 2 / 1024;
                                    }
                                    else selShapes[i1].Top = vMid - selShapes[i1].Height / 2;
                                }
                                else
                                {
                                    // Non-picture shapes are resized to the reference size
                                    // directly and moved back to their stored centre.
                                    float vMid = selShapes[i1].Top + selShapes[i1].Height / 2;
                                    float hMid = selShapes[i1].Left + selShapes[i1].Width / 2;
                                    selShapes[i1].Height = selShapes[1].Height;
                                    selShapes[i1].Width = selShapes[1].Width;
                                    selShapes[i1].Left = hMid - selShapes[i1].Width / 2;
                                    selShapes[i1].Top = vMid - selShapes[i1].Height / 2;
                                }
                        }
                    }
                }
            }
        }

    }
}
