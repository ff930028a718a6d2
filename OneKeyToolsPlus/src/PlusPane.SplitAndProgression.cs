/*
 * Turns the text typed in the pane's parameter box into edits on the current PowerPoint selection:
 * grid or pie-wedge splitting, ratio cropping, and size, rotation and 3D-depth values spread
 * across the selected shapes. The combo box text picks the routine. Pressing Enter runs most of
 * them, while two rerun on every text change for a live preview. Parameters are numbers separated
 * by spaces or commas, parsed fresh on each call. Several routines depend on selection order: they
 * clear the selection, select the pieces they made, then group them or run the Shape Intersect
 * command, both of which act on whatever is currently selected.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;
namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Splits by rasterising: the shape is pasted back as a PNG, and that PNG is duplicated
        /// once per cell and cropped down to one cell. n1 is the row count, n2 the column count,
        /// and hp and vp are gaps in points. Both the PNG and the original are deleted at the end,
        /// so only the tiles remain.
        /// </summary>
        private void OtherSplit(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Shape pic, int n1, int n2, float hp, float vp, int mode)  // 图片切分
        {
            //左闭右开 [1,3) [3,5)
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            // PasteSpecial returns a ShapeRange; [1] is the single pasted PNG on the target slide.
            pic.Copy();
            Microsoft.Office.Interop.PowerPoint.Shape pastepic = slide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
            // The PNG is centred on the original's centre, so the tiles line up with the original
            // even if the pasted size differs from the shape's bounds.
            pastepic.Left = pic.Left + pic.Width / 2 - pastepic.Width / 2;
            pastepic.Top = pic.Top + pic.Height / 2 - pastepic.Height / 2;
            // Cell size: for a 300×200 PNG with n1 = 2 and n2 = 3, each tile is 100×100.
            float newwidth = pastepic.Width / n2;
            float newheight = pastepic.Height / n1;
            // PictureOffset is measured from the crop centre, so this half-difference is the shift
            // that shows the leftmost column. For 300 wide and 3 columns it is (300 − 100) / 2 =
            // 100.
            float offsetX = (pastepic.Width - newwidth) / 2;   //中间值
            float offsetY = (pastepic.Height - newheight) / 2;  //中间值
            // The selection must start empty because the loop adds each tile to it, and mode 1
            // groups exactly sel.ShapeRange.
            sel.Unselect();   //避免选择形状比图片要大，导致複制后面图层较大形状
            for (int y = 0; y < n1; y++)
            {
                for (int x = 0; x < n2; x++)
                {
                    // Each tile is duplicated from the untouched PNG, so every crop starts from
                    // the full image.
                    Microsoft.Office.Interop.PowerPoint.Shape newobj = pastepic.Duplicate()[1];
                    newobj.PictureFormat.Crop.ShapeWidth = newwidth;
                    newobj.PictureFormat.Crop.ShapeHeight = newheight;

                    // Grid position plus accumulated gaps: with 100-wide tiles and hp = 10, column
                    // 2 sits 220 points right of the PNG's left edge.
                    newobj.Left = pastepic.Left + (newwidth + hp) * x;
                    newobj.Top = pastepic.Top + (newheight + vp) * y;

                    // Slide the picture inside the crop window so that tile x shows column x. With
                    // offsetX = 100 and tiles 100 wide, column 0 gets 100, column 1 gets 0 and column 2
                    // gets -100.
                    newobj.PictureFormat.Crop.PictureOffsetX = offsetX - newwidth * x;
                    // Same shift as for columns, applied per row: with offsetY = 50 and 100-high
                    // tiles, row 0 gets 50 and row 1 gets −50.
                    newobj.PictureFormat.Crop.PictureOffsetY = offsetY - newheight * y;
                    // msoFalse adds to the existing selection instead of replacing it, so all
                    // tiles stay selected for grouping.
                    newobj.Select(MsoTriState.msoFalse);  //选择形状

                }
            }
            // Mode 1 scales the whole grid back to the PNG's footprint, so the gaps shrink the
            // tiles instead of enlarging the total. Example: three 100-wide columns with hp = 10
            // form a 320-wide group, which is squeezed to 300.
            if (mode == 1)
            {
                PPT.Shape shp = sel.ShapeRange.Group();
                shp.Width = pastepic.Width;
                shp.Height = pastepic.Height;
                shp.Left = pastepic.Left;
                shp.Top = pastepic.Top;
                // Ungrouping leaves the tiles as separate shapes at their scaled sizes.
                shp.Ungroup();
            }
            // The original is removed last because its position was needed until the tiles were
            // placed.
            pastepic.Delete();
            pic.Delete();

        }

        /// <summary>
        /// Splits with the Shape Intersect command. For each cell it adds a rectangle and a
        /// duplicate of the shape at the original spot, intersects the two, and takes the result as
        /// one piece. Rotation is cleared first so the axis-aligned grid matches the shape. It is
        /// reapplied afterwards to the grouped pieces, so they turn together about the common
        /// centre.
        /// </summary>
        private void ShapeSplit(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Shape pic, int n1, int n2, float hp, float vp, int mode)
        {
            //左闭右开 [1,3) [3,5)
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            // The intersect result is read from the slide shown in the active window, not from the
            // slide parameter.
            PPT.Slide viewSlide = app.ActiveWindow.View.Slide;
            List<PPT.Shape> newshps = new List<PPT.Shape>();
            // Cell size uses n2 as columns and n1 as rows, the same as OtherSplit.
            float p_width = pic.Width / n2;
            float p_height = pic.Height / n1;
            float p_rotation = 0;
            // The angle is saved and the shape set upright, because the cell rectangles are laid
            // out on unrotated bounds.
            if (pic.Rotation != 0)
            {
                p_rotation = pic.Rotation;
                pic.Rotation = 0;
            }
            sel.Unselect();   //避免预选中形状
            for (int y = 0; y < n1; y++)   //从左上角开始，切分第一行
            {
                for (int x = 0; x < n2; x++)
                {
                    // Cells are placed without gaps; the gap is applied to the finished piece,
                    // since the rectangle must overlap the shape exactly.
                    PPT.Shape cutRect = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, pic.Left + p_width * x, pic.Top + p_height * y, p_width, p_height);
                    // 框
                    PPT.Shape picCopy = pic.Duplicate()[1]; //复制图片
                    picCopy.Left = pic.Left;
                    picCopy.Top = pic.Top;    //贴到同一个位置
                    // msoTrue replaces the selection, so only this duplicate and its cell
                    // rectangle are selected when the command runs.
                    picCopy.Select(MsoTriState.msoTrue);  //选择形状

                    cutRect.Select(MsoTriState.msoFalse);   //选择框
                    // ShapesIntersect acts on the current selection and leaves one shape, the
                    // overlap of the duplicate and the rectangle.
                    Globals.ThisAddIn.Application.CommandBars.ExecuteMso("ShapesIntersect");  //执行梱包命令（图片，框）+

                    // The newest shape is taken as the piece because it is the last one in the
                    // slide's shape collection after the command.
                    PPT.Shape piece = viewSlide.Shapes[viewSlide.Shapes.Count];  //选择梱包结果

                    // Gap offset grows with the index: with hp = 10, column 2 moves 20 points
                    // right.
                    piece.Left = piece.Left + hp * x;        //加偏移
                    piece.Top = piece.Top + vp * y;

                    newshps.Add(piece);

                }
            }
            // Grouping is needed either to fit the pieces back into the original bounds (mode 1)
            // or to rotate them as one unit about the group centre.
            if (mode == 1 || p_rotation != 0)
            {
                // PowerPoint can group only two or more shapes, so a single piece is left as it
                // is.
                if (newshps.Count > 1)
                {
                    sel.Unselect();   //避免预选中形状
                    foreach (PPT.Shape oldshp in newshps)
                    {
                        oldshp.Select(MsoTriState.msoFalse);   //选择框
                    }
                    // sel.ShapeRange now holds exactly the pieces selected in the loop above.
                    PPT.Shape grouped = sel.ShapeRange.Group();   //组合
                    if (mode == 1)
                    {
                        // pic.Width and pic.Height are the unrotated size here, because its
                        // rotation was zeroed earlier.
                        grouped.Width = pic.Width;
                        grouped.Height = pic.Height;
                        grouped.Left = pic.Left;
                        grouped.Top = pic.Top;
                    }
                    if (p_rotation != 0)
                    {
                        // Rotating the group turns the whole grid about its centre, restoring the
                        // original orientation of the layout.
                        grouped.Rotation = p_rotation;
                    }
                    grouped.Ungroup();    //解组
                }
            }

            // The original is deleted only after its size and position have been copied to the
            // group.
            pic.Delete();
            

        }

        /// <summary>
        /// Parses "columns rows [hgap vgap [mode]]" and splits each selected shape with the routine
        /// suited to its type. Any exception, including a parse failure, is swallowed by the empty
        /// catch.
        /// </summary>
        private void ShpSplit(string txt)    //形状切分
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
                if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)   //如果选中了图形
                {
                    PPT.Slide viewSlide = app.ActiveWindow.View.Slide;     //获取窗口被激活的演示文稿的幻灯片对象
                    PPT.ShapeRange shapes = sel.ShapeRange;
                    int n = shapes.Count;    //选中的图形数量

                    //解析参数
                    string[] p = txt.Trim().Split(char.Parse(" "), char.Parse("，"), char.Parse(",")).ToArray();
                    // The split routines take the rows as n1 and the columns as n2.
                    int cols = int.Parse(p[0]);   //分割列数（竖线）
                    // Input is split on space, full-width comma and ASCII comma. Doubled
                    // separators yield empty entries that make int.Parse throw, so "3  2" silently
                    // does nothing, while "3 2" gives 3 columns and 2 rows.
                    int rows = int.Parse(p[1]);   //分割行数（横线）
                    float h_hp = 0;   //增加横向间距单元格（竖线方向）
                    float h_vp = 0;   //增加横向间距单元格（横线方向）
                    int mode = 0;   //保持原始状态（切分完成后是否与原始尺寸一致）
                    // Gaps are read only when exactly four or five values are given; three values
                    // leave both gaps at zero and ignore the third.
                    if (p.Count() == 4)
                    {
                        // Gaps are entered in centimetres and converted to points at 72 per inch
                        // over 2.54 cm per inch. For example, 0.5 cm becomes about 14.17 points.
                        h_hp = float.Parse(p[2]) * 72 / 2.54f;
                        h_vp = float.Parse(p[3]) * 72 / 2.54f;
                    }
                    else if (p.Count() == 5)
                    {
                        h_hp = float.Parse(p[2]) * 72 / 2.54f;
                        h_vp = float.Parse(p[3]) * 72 / 2.54f;
                        mode = int.Parse(p[4]);
                    }
                    string pp = app.ActivePresentation.Path;   //演示文件路径

                    // sel.ShapeRange follows the live selection, which every split routine clears
                    // and rebuilds. This list keeps references to the shapes chosen at the start.
                    List<PPT.Shape> objs = new List<PPT.Shape>();   //复制到新的list，防止原对象和新对象干扰

                    for (int i = 1; i <= n; i++)
                    {
                        objs.Add(shapes[i]);   //通过拷贝原始形状列表的索引避免污染情况（搞不清楚为啥）
                    }
                    sel.Unselect();   //避免预选中形状



                    // Major version from the application's version string: "16.0" gives 16.
                    // Versions 14 and above take the intersect path.
                    int officever = int.Parse(Globals.ThisAddIn.Application.Version.Split(char.Parse(".")).ToArray()[0]);
                    for (int i = 0; i < objs.Count; i++)
                    {


                        PPT.Shape obj = objs[i];

                        // Picture-filled autoshapes and freeforms go to PicSplit when rectangular
                        // and to the raster split otherwise. Unfilled ones use intersect on newer
                        // versions and the raster split on older ones.
                        if (obj.Type == MsoShapeType.msoAutoShape || obj.Type == MsoShapeType.msoFreeform)
                        {
                            //AutoShap 和完整结构的任意多边形
                            if (obj.Fill.Type == MsoFillType.msoFillPicture)
                            {
                                if (obj.AutoShapeType == MsoAutoShapeType.msoShapeRectangle)
                                {
                                    PicSplit(obj, rows, cols, h_hp, h_vp, mode);
                                }
                                else
                                {
                                    OtherSplit(viewSlide, obj, rows, cols, h_hp, h_vp, mode);
                                }
                            }
                            else if (officever >= 14)
                            {
                                //旧版office不支持Intersect方法
                                ShapeSplit(viewSlide, obj, rows, cols, h_hp, h_vp, mode);
                            }
                            else
                            {
                                OtherSplit(viewSlide, obj, rows, cols, h_hp, h_vp, mode);
                            }
                        }
                        else if (obj.Type == MsoShapeType.msoPicture)
                        {
                            //图片类型
                            if (obj.AutoShapeType == MsoAutoShapeType.msoShapeRectangle)
                            {
                                // Rectangular pictures go to PicSplit, other picture outlines to
                                // the raster split.
                                PicSplit(obj, rows, cols, h_hp, h_vp, mode);
                            }
                            else
                            {
                                OtherSplit(viewSlide, obj, rows, cols, h_hp, h_vp, mode);
                            }
                        }
                        else
                        {
                            // Any other shape type, such as a group or text box, is rasterised.
                            OtherSplit(viewSlide, obj, rows, cols, h_hp, h_vp, mode);
                        }
                    }
                }



            }
            catch
            {
            }
        }

        /// <summary>
        /// Cuts each selected shape into count pie wedges of 360 / count degrees each. Each wedge
        /// is intersected with a fresh duplicate of the shape. Input is "count" or "start count",
        /// and failures show a message box.
        /// </summary>
        private void PieSplit(string txt)  //饼形切分
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
                if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)   //如果选中了图形
                {
                     // Split returns at least one entry even for empty text; an empty entry then
                     // fails int.Parse and ends in the catch.
                     string[] p = txt.Trim().Split(char.Parse(" "), char.Parse("，"), char.Parse(",")).ToArray();
                    if (p.Length > 0)
                    {
                        PPT.Slide viewSlide = app.ActiveWindow.View.Slide;
                       
                        PPT.ShapeRange shapes = sel.ShapeRange;
                       
                        List<PPT.Shape> objs = new List<PPT.Shape>();   //复制到新的list，防止原对象和新对象干扰
                        foreach (PPT.Shape shp in shapes)
                        {
                            objs.Add(shp);   //通过拷贝原始形状列表的索引避免污染情况（搞不清楚为啥）

                        }
                        float angle;
                        int count;
                        if (p.Length > 1)
                        {
                            // 180 is added to the typed start angle. For example, "30 4" starts
                            // the first wedge at 210 degrees.
                            angle = 180 + int.Parse(p[0]); //起始角度
                            count = int.Parse(p[1]);    //输入数量
                        }
                        else
                        {
                            angle = 180;
                            count = int.Parse(p[0]);    //输入数量
                        }



                        // Each wedge spans the same angle: with 4 wedges, operangle is 90.
                        float operangle = 360f / count;
                        // flag records whether pic is a temporary PNG that must be deleted after
                        // cutting.
                        bool flag = false;
                        for (int j = 0; j < objs.Count; j++)
                        {
                            flag = false;
                            PPT.Shape pic;
                            // These types are intersected directly. Any other type, such as a
                            // picture or a group, is first pasted back as a PNG and cut from that.
                            if (objs[j].Type == MsoShapeType.msoAutoShape || objs[j].Type == MsoShapeType.msoFreeform || objs[j].Type == MsoShapeType.msoTextBox||objs[j].Type == MsoShapeType.msoPlaceholder||(objs[j].Type == MsoShapeType.msoMedia&& objs[j].MediaType==PpMediaType.ppMediaTypeMovie))   //不需要转换图片的类型
                            {
                                pic = objs[j];
                            }
                            else
                            {
                                //转换为图片

                                objs[j].Copy();//复制
                                pic = viewSlide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                                // The PNG is centred on the source shape, so the wedges share its
                                // centre.
                                pic.Left = objs[j].Left + objs[j].Width / 2 - pic.Width / 2;
                                pic.Top = objs[j].Top + objs[j].Height / 2 - pic.Height / 2;
                                flag = true;
                            }

                            // The pie's radius is twice the shape's diagonal, while half the
                            // diagonal is enough to reach every corner. So each wedge covers its
                            // sector entirely. Example: a 300×400 shape has diagonal 500, giving a
                            // 2000-point pie.
                            float pieWidth = (float)Math.Sqrt(pic.Width * pic.Width + pic.Height * pic.Height) * 4;  //将宽度设置为图片宽度的4倍，足以覆盖到整张幻灯片
                            for (int i = 1; i <= count; i++)
                            {
                                // The pie is centred on the shape's centre, so every wedge
                                // radiates from the same point.
                                PPT.Shape pie = viewSlide.Shapes.AddShape(MsoAutoShapeType.msoShapePie, pic.Left + pic.Width / 2 - pieWidth / 2, pic.Top + pic.Height / 2 - pieWidth / 2, pieWidth, pieWidth);
                                // Wedge i runs from angle + (i − 1) × operangle to angle + i ×
                                // operangle. With no start and count 4 this gives 180–270,
                                // 270–360, 360–450 and 450–540.
                                pie.Adjustments[1] = angle + ((i - 1) * operangle);
                                pie.Adjustments[2] = angle + (i * operangle);
                                // A duplicate is cut each time, so pic stays whole for the next
                                // wedge.
                                PPT.Shape c = pic.Duplicate()[1]; //复制图片
                                c.Left = pic.Left;
                                c.Top = pic.Top;    //贴到同一个位置

                                // The duplicate replaces the selection and the pie is added, so
                                // the intersect sees exactly these two shapes.
                                c.Select(MsoTriState.msoTrue);  //选择形状
                                pie.Select(MsoTriState.msoFalse);   //选择形状

                                // Each run leaves one wedge-shaped piece; the duplicate and the
                                // pie are consumed.
                                Globals.ThisAddIn.Application.CommandBars.ExecuteMso("ShapesIntersect");  //执行梱包命令（图片，框）+
                                
                            }
                            
                            // Only the temporary PNG is deleted; an original that was cut directly
                            // stays in objs.
                            if (flag)
                            {
                                pic.Delete();
                            }


                        }
                        // The original shapes are moved left by their own width, so they no longer
                        // cover the pieces, and are left selected. For example, a 200-wide shape
                        // at Left 500 moves to Left 300.
                        sel.Unselect();
                        for (int i = 0; i < objs.Count; i++)
                        {

                            objs[i].Left -= objs[i].Width;

                            objs[i].Select(MsoTriState.msoFalse);

                        }
                    }
                    else
                    {
                        MessageBox.Show("请输入大于1的数值");
                    }

                }
                else
                {
                    MessageBox.Show("请选中图形对象");
                }
            }

            catch
            {

                MessageBox.Show("发生错误，可能是上一次操作后进行了撤销或者对象不支持布尔运算，请选择新的图形尝试");





            }
        }

        /// <summary>
        /// Crops pictures, or resizes other shapes, to a typed width:height ratio, keeping the
        /// centre. The dimension that is too large is shrunk. Empty input or "0" instead uncrops
        /// pictures and reports the current ratio. There is no catch here, so parse errors reach
        /// the caller.
        /// </summary>
        private void ShpRatio(string txt)  //比例裁剪
        {


            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)   //如果选中了图形
            {
                PPT.ShapeRange shapes = sel.ShapeRange;
                // When shapes inside a group are selected, those child shapes are used instead of
                // the whole group.
                if (sel.HasChildShapeRange)
                {
                    shapes = sel.ChildShapeRange;
                }
                int n = shapes.Count;
                // Colons are also separators here, so "16:9" parses as 16 and 9.
                var p = txt.Trim().Split(char.Parse(" "), char.Parse("，"), char.Parse(","), char.Parse(":"), char.Parse("：")).ToArray();   //分割
                for (int i = 1; i <= n; i++)
                {
                    PPT.Shape shp = shapes[i];
                    // Pictures and picture-filled shapes are cropped; everything else is resized.
                    if (shp.Type == MsoShapeType.msoPicture || shp.Fill.Type == MsoFillType.msoFillPicture)
                    {
                        // The centre is recorded because cropping changes the size, and the shape
                        // is moved back onto it afterwards.
                        float M_left = shp.Left + shp.Width / 2;
                        float M_top = shp.Top + shp.Height / 2;
                        // Fewer than two values, or a first value of 0, means reset. So a lone "2"
                        // also uncrops instead of failing.
                        if (p.Count() <= 1 || p[0] == "0")
                        {

                            // The crop window is set to the full picture size, removing any
                            // cropping.
                            shp.PictureFormat.Crop.ShapeWidth = shp.PictureFormat.Crop.PictureWidth;
                            shp.PictureFormat.Crop.ShapeHeight = shp.PictureFormat.Crop.PictureHeight;
                            // After the two assignments above, the differences are zero, so both
                            // offsets reset and the picture is centred in the crop.
                            shp.PictureFormat.Crop.PictureOffsetX = (shp.PictureFormat.Crop.ShapeWidth - shp.PictureFormat.Crop.PictureWidth) / 1024f;
                            shp.PictureFormat.Crop.PictureOffsetY = (shp.PictureFormat.Crop.ShapeHeight - shp.PictureFormat.Crop.PictureHeight) / 1024f;
                            // Shows the ratio rounded to two places, for example "1.78 : 1".
                            MessageBox.Show(Math.Round((double)(shp.Width / shp.Height), 2) + " : 1");

                        }
                        else
                        {
                            float width = float.Parse(p[0]);
                            float height = float.Parse(p[1]);
                            // True when the target is at least as wide relative to its height as
                            // the shape. Then the width is kept and the height is reduced.
                            // Example: a 400×400 shape with "16:9" gets height 400 × 9 / 16 = 225.
                            if (width >= (shp.Width / shp.Height) * height)  //相比原始比例，宽的更小
                            {

                                // The offset is set before ShapeHeight, so shp.Height here is
                                // still the old height. For the example above it is −(400 − 225) /
                                // 2 = −87.5.
                                shp.PictureFormat.Crop.PictureOffsetY = -(shp.Height - (height / width) * shp.Width) / 2;
                                shp.PictureFormat.Crop.ShapeHeight = (height / width) * shp.Width;

                            }
                            else
                            {
                                // Otherwise the height is kept and the width reduced: a 400×400
                                // shape with "9:16" becomes 225 wide.
                                shp.PictureFormat.Crop.PictureOffsetX = -(shp.Width - (width / height) * shp.Height) / 2;
                                shp.PictureFormat.Crop.ShapeWidth = (width / height) * shp.Height;

                            }
                        }
                        // The shape is re-centred on the saved centre after its size changed.
                        shp.Left = M_left - shp.Width / 2;
                        shp.Top = M_top - shp.Height / 2;
                    }
                    else
                    {
                        // Non-picture shapes only report their ratio in reset mode.
                        if (p.Count() <= 1 || p[0] == "0")
                        {

                            MessageBox.Show(Math.Round((double)(shp.Width / shp.Height), 2) + " : 1");

                        }
                        else
                        {
                            float M_left = shp.Left + shp.Width / 2;
                            float M_top = shp.Top + shp.Height / 2;
                            float width = float.Parse(p[0]);
                            float height = float.Parse(p[1]);
                            // With the aspect ratio locked, setting Height would also rescale
                            // Width. The lock is lifted for the change and restored afterwards.
                            int M_LockAspectRatio = 0;  //记录是否锁定了比例 如果锁定了 则需要解锁后更改大小  结束后再锁定
                            if (shp.LockAspectRatio == MsoTriState.msoTrue)
                            {
                                shp.LockAspectRatio = MsoTriState.msoFalse;
                                M_LockAspectRatio = 1;
                            }

                            if (width >= (shp.Width / shp.Height) * height)  //相比原始比例，宽的更小
                            {


                                // Only the height changes, and Top is recomputed so the centre
                                // stays fixed.
                                shp.Height = (height / width) * shp.Width;
                                shp.Top = M_top - shp.Height / 2;

                            }
                            else
                            {
                                // Only the width changes, and Left is recomputed so the centre
                                // stays fixed.
                                shp.Width = (width / height) * shp.Height;
                                shp.Left = M_left - shp.Width / 2;

                            }

                            if (M_LockAspectRatio == 1)
                            {
                                shp.LockAspectRatio = MsoTriState.msoTrue;
                            }
                        }

                    }
                }
            }

            



        }

        /// <summary>
        /// Scales shapes about their own centres by percentages. One value scales everything by the
        /// same amount. Two values scale from the start percentage to the end percentage in
        /// ShapeRange order. A single selected group has its member shapes scaled instead of the
        /// group.
        /// </summary>
        private void SizeDegree(string txt)    //大小比例递进
        {

            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)   //如果选中了图形
            {

                PPT.ShapeRange shapes = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shapes = sel.ChildShapeRange;
                }
                int n = shapes.Count;
                var p = txt.Trim().Split(char.Parse(" "), char.Parse("，"), char.Parse(",")).ToArray();
                // Split always returns at least one entry, so this branch means exactly one value.
                if (p.Count() <= 1)
                {
                    // Percent to factor: 50 becomes 0.5.
                    float p_a = (float.Parse(p[0])) * 0.01f;//比例
                    // For a one-group selection the range's Type is msoGroup and GroupItems lists
                    // its members; each member is scaled in place.
                    if (n == 1 && shapes.Type == MsoShapeType.msoGroup)   //如果选中只有一个组，则将组碎片化
                    {
                        for (int i = 1; i <= shapes.GroupItems.Count; i++)
                        {
                            //获取当前形状的高度、宽度、中心位置
                            float w = shapes[1].GroupItems[i].Width;
                            float h = shapes[1].GroupItems[i].Height;
                            float aa = shapes[1].GroupItems[i].Left + w / 2;
                            float bb = shapes[1].GroupItems[i].Top + h / 2;
                            //计算缩放后的比例
                            w = w * p_a;
                            // Width and height take the same factor, and the position is
                            // recomputed from the saved centre.
                            h = h * p_a;
                            //定位到正确的位置
                            shapes[1].GroupItems[i].Width = w;
                            shapes[1].GroupItems[i].Height = h;
                            shapes[1].GroupItems[i].Left = aa - w / 2;
                            shapes[1].GroupItems[i].Top = bb - h / 2;
                        }
                    }
                    else
                    {
                        // Each selected shape is scaled about its own centre, not about the
                        // selection's centre.
                        for (int i = 1; i <= n; i++)
                        {
                            //获取当前形状的高度、宽度、中心位置
                            float w = shapes[i].Width;
                            float h = shapes[i].Height;
                            float a = shapes[i].Left + w / 2;
                            float b = shapes[i].Top + h / 2;
                            //计算缩放后的比例
                            w = w * p_a;
                            h = h * p_a;
                            //定位到正确的位置
                            shapes[i].Width = w;
                            shapes[i].Height = h;
                            shapes[i].Left = a - w / 2;
                            shapes[i].Top = b - h / 2;
                        }
                    }
                }
                else
                {
                    float p_a = (float.Parse(p[0])) * 0.01f;//起始
                    float p_b = (float.Parse(p[1])) * 0.01f;//中止
                    float p_step;
                    if (n == 1 && shapes.Type == MsoShapeType.msoGroup)   //如果选中只有一个组，则将组碎片化
                    {
                        // Linear step across the members: 5 members from 100 to 200 give factors
                        // 1, 1.25, 1.5, 1.75 and 2.
                        p_step = (p_b - p_a) / (shapes.GroupItems.Count - 1);
                        for (int i = 1; i <= shapes.GroupItems.Count; i++)
                        {
                            //获取当前形状的高度、宽度、中心位置
                            float w = shapes[1].GroupItems[i].Width;
                            float h = shapes[1].GroupItems[i].Height;
                            float aa = shapes[1].GroupItems[i].Left + w / 2;
                            float bb = shapes[1].GroupItems[i].Top + h / 2;
                            //计算缩放后的比例
                            w = w * (p_a + p_step * (i - 1));
                            // The factor for item i is p_a + p_step × (i − 1), so the first item
                            // always gets the start factor.
                            h = h * (p_a + p_step * (i - 1));
                            //定位到正确的位置
                            shapes[1].GroupItems[i].Width = w;
                            shapes[1].GroupItems[i].Height = h;
                            shapes[1].GroupItems[i].Left = aa - w / 2;
                            shapes[1].GroupItems[i].Top = bb - h / 2;
                        }
                    }
                    else
                    {
                        // A lone shape takes the start percentage, avoiding division by zero.
                        if (n == 1)
                        {
                            p_step = 0;
                        }
                        else
                        {
                            // With 3 shapes from 50 to 150 the step is 0.5, giving factors 0.5, 1
                            // and 1.5.
                            p_step = (p_b - p_a) / (n - 1);//比例(默认对象按顺序排列布局)
                        }

                        for (int i = 1; i <= n; i++)
                        {
                            //获取当前形状的高度、宽度、中心位置
                            float w = shapes[i].Width;
                            float h = shapes[i].Height;
                            float a = shapes[i].Left + w / 2;
                            float b = shapes[i].Top + h / 2;
                            //计算缩放后的比例
                            w = w * (p_a + p_step * (i - 1));
                            h = h * (p_a + p_step * (i - 1));
                            //定位到正确的位置
                            shapes[i].Width = w;
                            shapes[i].Height = h;
                            shapes[i].Left = a - w / 2;
                            shapes[i].Top = b - h / 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets rotation on the selected shapes. One value gives every shape the same angle. Two
        /// values spread angles evenly from start to end. Three values also lay the shapes out
        /// along their rotation direction, spaced by the third value from the first shape's centre.
        /// It runs on every text change, so incomplete input simply ends in the empty catch.
        /// </summary>
        private void RotationDegree(string txt)   //角度旋转递进
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
                if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)   //如果选中了图形
                {
                    PPT.ShapeRange shapes = sel.ShapeRange;
                    if (sel.HasChildShapeRange)
                    {
                        shapes = sel.ChildShapeRange;
                    }
                    // Trailing separators break parsing: "30," splits into "30" and an empty
                    // entry, and the empty entry throws.
                    var p = txt.Trim().Split(char.Parse(" "), char.Parse("，"), char.Parse(",")).ToArray();

                    if (p.Count() == 1)
                    {
                        for (int i = 1; i <= shapes.Count; i++)
                        {
                            // Every shape gets the same absolute angle; the previous rotation is
                            // replaced, not added to.
                            shapes[i].Rotation = float.Parse(p[0]);
                        }
                    }
                    else if (p.Count() == 2)
                    {
                        float start = float.Parse(p[0]); //起始角度
                        // Two values spread the angles evenly from start to end in selection
                        // order. One shape takes the start angle.
                        float angle = (float.Parse(p[1]) - start) / Math.Max(shapes.Count - 1, 1);//度数相加(默认对象按顺序排列布局)
                        for (int i = 1; i <= shapes.Count; i++)
                        {
                            shapes[i].Rotation = start + angle * (i - 1);
                        }
                    }
                    else if (p.Count() == 3)    //旋转半径递进布局
                    {
                        float start = float.Parse(p[0]); //起始角度
                        float end = float.Parse(p[1]); //终止角度
                        float space = float.Parse(p[2]); //间距
                        // Example: start 0, end 90 and 4 shapes give a step of 30, so 0, 30, 60
                        // and 90.
                        float angle = (end - start) / Math.Max(shapes.Count - 1, 1);//度数相加(默认对象按顺序排列布局)
                        for (int i = 1; i <= shapes.Count; i++)
                        {
                            double angle_t = start + angle * (i - 1);
                            shapes[i].Rotation = (float)angle_t;
                            // Degrees are converted to radians for Math.Cos and Math.Sin.
                            angle_t = angle_t * Math.PI / 180;
                            // Each shape is placed space × (i − 1) points back from the first
                            // shape's centre along its own angle. The first shape reads its own
                            // centre and stays put, so later shapes measure from an unmoved
                            // anchor.
                            float xx = shapes[1].Left + shapes[1].Width / 2 - space * (i - 1) * (float)Math.Cos(angle_t);
                            float yy = shapes[1].Top + shapes[1].Height / 2 - space * (i - 1) * (float)Math.Sin(angle_t);

                            // The shape is centred on the computed point by subtracting half its
                            // size.
                            shapes[i].Left = xx - shapes[i].Width / 2;
                            shapes[i].Top = yy - shapes[i].Height / 2;
                        }
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies 3D rotation about the axes named in the first value (x, y, z or a combination,
        /// in either case). Two values add an angle to the current rotation; three values set
        /// angles spread from start to end. X and Z take 360 minus the angle and Y takes the angle
        /// itself. An axis string that matches no case changes nothing except making 3D visible.
        /// </summary>
        private void ThreeDRotationDegree(string txt)   //三维角度旋转递进
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
                if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)   //如果选中了图形
                {

                    PPT.ShapeRange shapes = sel.ShapeRange;
                    int n = shapes.Count;
                    var p = txt.Trim().Split(char.Parse(" "), char.Parse("，"), char.Parse(",")).ToArray();
                    if (p.Count() == 2)
                    {
                        string drvect = p[0];
                        float start = float.Parse(p[1]); //起始角度

                        for (int i = 1; i <= n; i++)
                        {
                            PPT.Shape shp = shapes[i];
                            // 3D formatting is switched on first so the rotation values take
                            // effect on the shape.
                            shp.ThreeD.Visible = MsoTriState.msoTrue;
                            
                            if (drvect == "x" || drvect == "X")
                            {
                                // For X and Z the increment is 360 − start: start 30 adds 330,
                                // while Y adds 30.
                                shp.ThreeD.RotationX += 360 - start;
                            }
                            if (drvect == "y" || drvect == "Y")
                            {
                                shp.ThreeD.RotationY += start;
                            }
                            if (drvect == "z" || drvect == "Z")
                            {
                                shp.ThreeD.RotationZ += 360 - start;
                            }
                            if (drvect == "xy" || drvect == "XY")
                            {
                                shp.ThreeD.RotationX += 360 - start;
                                shp.ThreeD.RotationY += start;
                            }
                            if (drvect == "xz" || drvect == "XZ")
                            {
                                shp.ThreeD.RotationX += 360 - start;
                                shp.ThreeD.RotationZ += 360 - start;
                            }
                            if (drvect == "yz" || drvect == "YZ")
                            {
                                shp.ThreeD.RotationY += start;
                                shp.ThreeD.RotationZ += 360 - start;
                            }
                            if (drvect == "xyz" || drvect == "XYZ")
                            {
                                shp.ThreeD.RotationX += 360 - start;
                                shp.ThreeD.RotationY += start;
                                shp.ThreeD.RotationZ += 360 - start;
                            }
                        }
                    }
                    else if (p.Count() == 3)
                    {

                        string drvect = p[0];
                        float start = float.Parse(p[1]); //起始角度
                        float end = float.Parse(p[2]); //终止角度
                        float angle = 0;
                        // A single shape takes the end angle.
                        if (n == 1)
                        {
                            start = end;//度数相加(默认对象按顺序排列布局)
                        }
                        else if (n > 1)
                        {
                            // Example: 3 shapes from 0 to 60 give k = 0, 30 and 60, so RotationX
                            // becomes 360, 330 and 300.
                            angle = (end - start) / (n - 1);//度数相加(默认对象按顺序排列布局)
                        }
                        for (int i = 1; i <= n; i++)
                        {
                            PPT.Shape shp = shapes[i];
                            shp.ThreeD.Visible = MsoTriState.msoTrue;
                            float k = start + angle * (i - 1);
                            if (drvect == "x" || drvect == "X")
                            {
                                shp.ThreeD.RotationX = 360 - k;
                            }
                            if (drvect == "y" || drvect == "Y")
                            {
                                shp.ThreeD.RotationY = k;
                            }
                            if (drvect == "z" || drvect == "Z")
                            {
                                shp.ThreeD.RotationZ = 360 - k;
                            }
                            if (drvect == "xy" || drvect == "XY")
                            {
                                shp.ThreeD.RotationX = 360 - k;
                                shp.ThreeD.RotationY = k;
                            }
                            if (drvect == "xz" || drvect == "XZ")
                            {
                                shp.ThreeD.RotationX = 360 - k;
                                shp.ThreeD.RotationZ = 360 - k;
                            }
                            if (drvect == "yz" || drvect == "YZ")
                            {
                                shp.ThreeD.RotationY = k;
                                shp.ThreeD.RotationZ = 360 - k;
                            }
                            if (drvect == "xyz" || drvect == "XYZ")
                            {
                                shp.ThreeD.RotationX = 360 - k;
                                shp.ThreeD.RotationY = k;
                                shp.ThreeD.RotationZ = 360 - k;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void ThreeDZDegree(string txt)   //三维底边递进
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
                if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)
                {
                    PPT.ShapeRange shapes = sel.ShapeRange;
                    if (sel.HasChildShapeRange)
                    {
                        shapes = sel.ChildShapeRange;
                    }
                    int n = shapes.Count;
                    var p = txt.Trim().Split(char.Parse(" "), char.Parse("，"), char.Parse(",")).ToArray();



                    // One value sets the same Z depth everywhere; two or more spread it from the
                    // first value to the second. A single selected group has its member shapes set
                    // instead of the group.
                    if (p.Count() == 1)
                    {
                        float z_start = (float.Parse(p[0])); //起始深度
                        // shapes[1] of a one-shape range is the group itself, and its members
                        // receive the depth.
                        if (n == 1 && shapes[1].Type == MsoShapeType.msoGroup)
                        {
                            foreach (PPT.Shape shp in shapes[1].GroupItems)
                            {
                                shp.ThreeD.Z = z_start;
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= n; i++)
                            {
                                PPT.Shape shp = shapes[i];
                                shp.ThreeD.Z = z_start;

                            }
                        }
                    }
                    else if (p.Count() > 1)
                    {
                        float z_start = (float.Parse(p[0])); //起始深度
                        float z_end = (float.Parse(p[1])); //终止深度
                        if (n == 1 && shapes[1].Type == MsoShapeType.msoGroup)
                        {
                            for (int i = 1; i <= shapes[1].GroupItems.Count; i++)
                            {
                                // The step is worked out again on each pass. One shape (n = 1
                                // below) takes the start depth.
                                float z_step2 = (z_end - z_start) / (shapes[1].GroupItems.Count - 1);
                                // Example: 3 members from 0 to 100 get 0, 50 and 100.
                                shapes[1].GroupItems[i].ThreeD.Z = z_start + z_step2 * (i - 1);

                            }
                        }
                        else
                        {
                            for (int i = 1; i <= n; i++)
                            {
                                // Math.Max keeps the divisor at least 1. So 4 shapes from 0 to 30
                                // get 0, 10, 20 and 30.
                                float z_step = (z_end - z_start) / Math.Max(n - 1, 1);
                                PPT.Shape shp = shapes[i];
                                shp.ThreeD.Z = z_start + z_step * (i - 1);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }





        #region 生成带参数的函数调用组件


        /// <summary>
        /// On Enter, runs the routine named by the combo box text with the typed parameters.
        /// Exceptions from routines without their own catch, such as ShpRatio and SizeDegree, are
        /// swallowed here.
        /// </summary>
        private void TextBoxPlus2_KeyPress(object sender, KeyPressEventArgs e)   //当前活动文本框按下回车响应函数
        {
            try
            {
                // Character 13 is the carriage return produced by the Enter key.
                if (e.KeyChar == Convert.ToChar(13))

                {
                    // The combo box text is compared with fixed labels; text matching none of them
                    // does nothing.
                    string M_mycombo = comboBoxPlus2.Text;
                    string paramText = textBoxPlus2.Text;

                    //添加执行代码
                    if (M_mycombo == "增改文字")
                    {
                        ModifyWord(paramText);
                    }
                    else if (M_mycombo == "批量原位复制")
                    {
                        DuplicateEx(paramText);
                    }
                    else if (M_mycombo == "批量改名")
                    {
                        ModifyName(paramText);
                    }
                    else if (M_mycombo == "数字递进")
                    {
                        ModifyNum(paramText);
                    }
                    else if (M_mycombo == "图形比例裁剪")
                    {
                        ShpRatio(paramText);
                    }
                    else if (M_mycombo == "图形分割")
                    {
                        ShpSplit(paramText);
                    }
                    else if (M_mycombo == "饼形分割")
                    {
                        PieSplit(paramText);
                    }
                    else if (M_mycombo == "尺寸比例递进")
                    {
                        SizeDegree(paramText);
                    }
                    else if (M_mycombo == "三维旋转递进")
                    {
                        ThreeDRotationDegree(paramText);
                    }
                    // Handled is set only for Enter, so every other key still types into the box.
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reruns the rotation or depth progression on every edit, giving a live preview. Both
        /// routines catch their own errors, so partial input such as "30," leaves the shapes
        /// unchanged.
        /// </summary>
        private void TextBoxPlus2_TextChanged(object sender, EventArgs e)   //当前活动文本框文本改变响应函数
        {
            string M_mycombo = comboBoxPlus2.Text;
            string paramText = textBoxPlus2.Text;



            // Only these two labels react to typing; the other routines wait for Enter.
            if (M_mycombo == "旋转递进")
            {
                RotationDegree(paramText);
            }
            else if (M_mycombo == "底边递进")
            {
                ThreeDZDegree(paramText);
            }
        }




        #endregion  //这里是函数结束

    }
}
