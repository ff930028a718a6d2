/*
 * Ribbon click handlers that edit the shapes on the active PowerPoint slide. One handler flattens
 * each selected shape to a PNG and cuts it into three vertical strips. Each strip gets its own 3D
 * tilt and depth, so the picture looks folded. Two handlers export the selected pictures as PNG
 * files beside the presentation and blend each later picture's overlap with the first one, pixel
 * by pixel, using either a per-channel minimum or a multiply; the result is inserted as a new
 * picture. Two others select every top-level shape that matches the first selected shape, by exact
 * size or by shape type and fill type, after renaming any other shapes that share its name. The
 * rest open a tool window and disable their ribbon button, and every handler reads the selection,
 * active slide and presentation path from the shared app field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    public partial class Ribbon1
    {
        #region //图片3D特效

        /// <summary>
        /// 图片3D特效
        /// </summary>
        public void button69_Click(object sender, RibbonControlEventArgs e)
        {
            Selection select = app.ActiveWindow.Selection;
            // Only shape or text selections go on. With nothing selected, or with slides selected
            // in the thumbnail pane, a message is shown and nothing changes.
            if (select.Type == PpSelectionType.ppSelectionNone || select.Type == PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("请选中一张图片");
                return;
            }
            ShapeRange selSR = select.ShapeRange;
            Slide slide = app.ActiveWindow.View.Slide;
            // The count is taken once, before the loop adds pictures, rectangles and groups to the
            // slide. Only the originally selected shapes are processed.
            int shapesCount = selSR.Count;
            List<string> OldNames = new List<string>();
            List<string> Names = new List<string>();

            // Each selected shape gets its 1-based position appended to its name, e.g. a shape
            // named Picture 3 selected second becomes Picture 3_2. Selected shapes that share a
            // name can then be looked up by name one by one. OldNames keeps the originals at the
            // same indexes for the restore at the end.
            for (int k = 1; k <= selSR.Count; k++)
            {
                OldNames.Add(selSR[k].Name);
                selSR[k].Name += "_" + k;
                Names.Add(selSR[k].Name);
            }
            for (int i = 1; i <= shapesCount; i++)
            {

                Shape temp = slide.Shapes[Names[i - 1]];//传入的是Name,Name在最开始就统一处理好，利用下标取到相应的shape

                #region 处理选中的图片
                temp.Copy();
                // Copying and pasting as PNG flattens the shape, whatever its kind, into a
                // picture, so PictureFormat cropping can be used. The pasted picture serves only
                // as a template for the strips and is deleted at the end of each iteration.
                Shape paste = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                #endregion 处理选中的图片

                #region 复制三个图片市实现3D效果
                // The three duplicates become the left, middle and right thirds of the picture.
                Shape paste1 = paste.Duplicate()[1];
                Shape paste2 = paste.Duplicate()[1];
                Shape paste3 = paste.Duplicate()[1];
                // Crop amounts are measured in from each edge. For a 120-wide picture, paste1
                // keeps 0–40 (crop right 80), paste2 keeps 40–80 (crop 40 on each side) and paste3
                // keeps 80–120 (crop left 80). Each strip is then 40 wide.
                paste1.PictureFormat.CropRight = paste.Width * 2 / 3;
                paste2.PictureFormat.CropLeft = paste.Width / 3;
                paste2.PictureFormat.CropRight = paste.Width / 3;
                paste3.PictureFormat.CropLeft = paste.Width * 2 / 3;
                #endregion 复制三个图片市实现3D效果

                #region 添加透明矩形

                // Each rectangle is five sixths of the full picture width, wider than the strip it
                // is grouped with. For a 120-wide picture that is 100 against a 40-wide strip. The
                // rectangles are made invisible below, and they only set the width of each group's
                // bounding box.
                Shape shp = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, paste.Width * 5 / 6, paste1.Height);
                Shape shp2 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, paste.Width * 5 / 6, paste2.Height);
                Shape shp3 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, paste.Width * 5 / 6, paste3.Height);
                #endregion 添加透明矩形

                // The suffixes are appended so that the name arrays below address each strip when
                // passed to Shapes.Range.
                paste1.Name = paste1.Name + "_1";
                paste2.Name = paste2.Name + "_2";
                paste3.Name = paste3.Name + "_3";

                #region 转换成组
                string[] arr1 = { paste1.Name, shp.Name };
                // The strip is brought to the front so that it sits above its rectangle inside the
                // group. Fill and line are hidden so that only the picture shows.
                paste1.ZOrder(MsoZOrderCmd.msoBringToFront);
                shp.Fill.Visible = MsoTriState.msoFalse;
                shp.Line.Visible = MsoTriState.msoFalse;
                // The left strip is aligned to the left edge of its rectangle, the middle one to
                // the centre, and the right one to the right edge. Each
                // third therefore keeps its side of the wide bounding box, and the groups line up
                // again when placed at one Left/Top.
                slide.Shapes.Range(arr1).Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                slide.Shapes.Range(arr1).Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                // Group returns a new shape that holds the strip and its rectangle. The 3D
                // settings and positions below apply to this group, not to the bare strip.
                Shape group1 = slide.Shapes.Range(arr1).Group();

                string[] arr2 = { paste2.Name, shp2.Name };
                paste2.ZOrder(MsoZOrderCmd.msoBringToFront);
                shp2.Fill.Visible = MsoTriState.msoFalse;
                shp2.Line.Visible = MsoTriState.msoFalse;
                slide.Shapes.Range(arr2).Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                slide.Shapes.Range(arr2).Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                Shape group2 = slide.Shapes.Range(arr2).Group();

                string[] arr3 = { paste3.Name, shp3.Name };
                paste3.ZOrder(MsoZOrderCmd.msoBringToFront);
                shp3.Fill.Visible = MsoTriState.msoFalse;
                shp3.Line.Visible = MsoTriState.msoFalse;
                slide.Shapes.Range(arr3).Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                slide.Shapes.Range(arr3).Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                Shape group3 = slide.Shapes.Range(arr3).Group();
                #endregion 转换成组
                #region 设置3D效果
                // The outer groups get RotationX 30 and the middle group 330, which mirrors the
                // tilt. All three use the same front perspective camera and a 45° field of view,
                // so the strips look like one folded surface.
                group1.ThreeD.Visible = MsoTriState.msoTrue;
                group1.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                group1.ThreeD.RotationX = 30;
                group1.ThreeD.RotationY = 0;
                group1.ThreeD.RotationZ = 0;
                group1.ThreeD.FieldOfView = 45;
                // Each outer strip is cos 30° × half its width away from the middle in depth. For
                // a 100-wide strip that is 100/2 × √3/2 ≈ 43.3. The left one is pushed back by
                // that amount and the right one brought forward by it, so the edges of
                // the tilted strips meet in depth.
                group1.ThreeD.Z = -paste1.Width / 2 * (float)Math.Sqrt(3) / 2;
                group2.ThreeD.Visible = MsoTriState.msoTrue;
                group2.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                group2.ThreeD.RotationX = 330;
                group2.ThreeD.RotationY = 0;
                group2.ThreeD.RotationZ = 0;
                group2.ThreeD.FieldOfView = 45;
                // The middle strip stays at depth 0, and the outer Z offsets are measured from it.
                group2.ThreeD.Z = 0;
                group3.ThreeD.Visible = MsoTriState.msoTrue;
                group3.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                group3.ThreeD.RotationX = 30;
                group3.ThreeD.RotationY = 0;
                group3.ThreeD.RotationZ = 0;
                group3.ThreeD.FieldOfView = 45;
                // This is the positive mirror of group1's offset. For a 40-wide strip it is 40/2 ×
                // √3/2 ≈ 17.3.
                group3.ThreeD.Z = paste3.Width / 2 * (float)Math.Sqrt(3) / 2;
                #endregion 设置3D效果

                #region 调整3D组合的位置
                // The result is centred vertically on the source, and its left edge is half its
                // own width right of the source's centre. For a 200-wide source at Left 50 and a
                // 200-wide paste, the left edge is 50 + 100 + 100 = 250, at the source's right
                // edge.
                paste.Left = temp.Left + temp.Width / 2 + paste.Width / 2;
                paste.Top = temp.Top + temp.Height / 2 - paste.Height / 2;
                group1.Left = paste.Left;
                group1.Top = paste.Top;
                group2.Left = paste.Left;
                group2.Top = paste.Top;
                group3.Left = paste.Left;
                group3.Top = paste.Top;
                // The template is deleted only after its Left and Top have been copied to the
                // groups.
                paste.Delete();
                #endregion 调整3D组合的位置
            }
            // The suffixed names were set before the loop and are not changed by it, so each
            // originally selected shape is found again and gets its old name back.
            for (int k = 0; k < Names.Count(); k++)
            {
                slide.Shapes[Names[k]].Name = OldNames[k];
            }
        }
        #endregion //图片3D特效

        #region //取色器特效
        /// <summary>
        /// 取色器效果
        /// </summary>
        public void button80_Click(object sender, RibbonControlEventArgs e)
        {
            Color_Picker _ColorPicker = null;
            if (_ColorPicker == null || _ColorPicker.IsDisposed == true)
            {
                // A new Color_Picker window is created and shown on each click, and the ribbon
                // button is disabled. This handler does not enable the button again.
                _ColorPicker = new Color_Picker();
                NativeWindow.FromHandle(Process.GetCurrentProcess().MainWindowHandle);
                _ColorPicker.Show();
                button80.Enabled = false;
            }
        }
        #endregion //取色器特效

        #region //设置相似选择

        public void button95_Click(object sender, RibbonControlEventArgs e)//设置相似选择
        {
            Selection sel = app.ActiveWindow.Selection;

            // Only a shape selection is accepted. A text or slide selection shows a hint and
            // stops.
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同尺寸的形状");
                return;
            }
            else
            {
                Slide slide = app.ActiveWindow.View.Slide;

                ShapeRange sr = sel.ShapeRange;
                // The first selected shape is the pattern. When a shape inside a group is
                // selected, ChildShapeRange takes over, so the pattern becomes that inner shape.
                Shape s = sr[1];
                if (sel.HasChildShapeRange)
                {
                    sr = sel.ChildShapeRange;
                    s = sr[1];
                }
                // Top-level shapes that share the pattern's name, other than the pattern itself
                // (matched by Id), get their 1-based slide index appended. For example, another
                // shape named Rectangle 5 at index 7 becomes Rectangle 5_7. Range looks shapes up
                // by name, and this keeps the pattern's name from also standing for another shape.
                for (int j = 1; j <= slide.Shapes.Count; j++)
                {
                    Shape temp = slide.Shapes[j];
                    if (temp.Name == s.Name)
                    {
                        if (temp.Id == s.Id)
                        {
                            continue;
                        }
                        else
                        {
                            temp.Name += "_" + (j);
                        }
                    }
                }
                List<String> newList = new List<string>();
                // Only the top-level shapes of the slide are compared. Shapes inside groups are
                // not visited.
                foreach (Shape shape in slide.Shapes)
                {
                    // Matching uses exact float equality on Height and Width. Sizes that differ
                    // only by rounding are not treated as the same. A top-level pattern always
                    // matches itself; a pattern inside a group may leave the list empty.
                    if (shape.Height == s.Height && shape.Width == s.Width)
                    {
                        newList.Add(shape.Name);
                    }
                }
                // Range is only called with a non-empty list. When nothing matches, the selection
                // is left as it was.
                if (newList.Count > 0)
                    slide.Shapes.Range(newList.ToArray()).Select();
            }
        }
        #endregion //设置相似选择结束

        #region //图片相乘
        /// <summary>
        /// 图片相乘
        /// </summary>
        public void button96_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            Slide slide = app.ActiveWindow.View.Slide;
            // Temporary PNGs are written into the presentation's folder, with a trailing backslash
            // added when needed. For a presentation that has never been saved, Path is empty, so
            // no separator is added and the bare file names are used.
            string pptPath = app.ActivePresentation.Path;
            if (pptPath.Length > 0 && !pptPath.EndsWith("\\"))
            {
                pptPath += "\\";
            }
            // The Count check only runs when shapes or text are selected, because the || short-circuits.
            // Selecting text still yields a ShapeRange, so the type is not checked further here.
            if (sel.Type == PpSelectionType.ppSelectionNone || sel.Type == PpSelectionType.ppSelectionSlides || sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("至少选择两张图片");
                return;
            }
            ShapeRange sr = sel.ShapeRange;
            int shapesCount = sr.Count;
            // bmp1 and shape1 hold the first selected picture, the base layer that every later
            // picture is blended against. left1 and top1 hold its centre only when it was
            // re-pasted.
            System.Drawing.Bitmap bmp1 = null;
            Shape shape1 = null;
            float left1 = 0;
            float top1 = 0;
            for (int i = 1; i <= shapesCount; i++)
            {
                //第一张图切换到相应的版式
                if (i == 1)
                {
                    shape1 = sr[i];
                    // A rotated shape is re-pasted as a flat PNG, which has no rotation. It is
                    // then re-centred on the old centre so the exported pixels line up with the
                    // slide position used for the overlap. Only later pictures are deleted after
                    // re-pasting (below). Here the original stays and the pasted copy becomes
                    // the base layer, deleted once every picture is blended.
                    if (shape1.Rotation != 0)
                    {
                        left1 = shape1.Left + shape1.Width / 2;
                        top1 = shape1.Top + shape1.Height / 2;
                        shape1.Copy();
                        shape1 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                        shape1.Left = left1 - shape1.Width / 2;
                        shape1.Top = top1 - shape1.Height / 2;
                    }
                    // The exported PNG is loaded back into a Bitmap. The file stays on disk until
                    // the end of the handler, after every later picture has been blended against
                    // bmp1.
                    shape1.Export(pptPath + "xshape.png", PpShapeFormat.ppShapeFormatPNG);
                    bmp1 = new System.Drawing.Bitmap(pptPath + "xshape.png");
                    //让第一张图片与边框之外的矩形范围像素变得完全透明，从而剪下
                    bmp1 = ResizeImage(bmp1, shape1.Width, shape1.Height);

                }
                else
                {
                    #region 将后面的图片切换到相同版式
                    Shape shape2 = sr[i];
                    // The centre is read before any re-paste, so both the flat copy and the
                    // blended picture are placed around the original centre.
                    float left2 = shape2.Left + shape2.Width / 2;
                    float top2 = shape2.Top + shape2.Height / 2;
                    if (shape2.Rotation != 0)
                    {
                        shape2.Copy();
                        shape2 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                        shape2.Left = left2 - shape2.Width / 2;
                        shape2.Top = top2 - shape2.Height / 2;
                        // The original rotated picture is deleted, and from here shape2 refers to
                        // its flat copy. The copy is itself deleted after a successful blend.
                        sr[i].Delete();
                    }
                    shape2.Export(pptPath + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG);
                    System.Drawing.Bitmap bmp2 = new System.Drawing.Bitmap(pptPath + "xshape_1.png");

                    //让后面的图片与边框之外的矩形范围像素变得完全透明，从而剪下
                    bmp2 = ResizeImage(bmp2, shape2.Width, shape2.Height);
                    #endregion 将后面的图片切换到相同版式

                    // Overlap returns the overlap as {width, height, x in bmp1, y in bmp1, x in
                    // bmp2, y in bmp2}. The first element is −1 when the pictures do not overlap.
                    int[] SizeArr = Overlap(shape1, shape2, bmp1, bmp2);
                    // With no overlap this picture is left on the slide as it is. The message is
                    // shown only when exactly two pictures are selected. With three or more,
                    // pictures that do not touch the first are skipped without a message.
                    if (SizeArr[0] == -1)
                    {
                        if (shapesCount < 3)
                        {
                            MessageBox.Show("两张照片没有重合部分");
                        }
                        bmp2.Dispose();
                        System.IO.File.Delete(pptPath + "xshape_1.png");
                    }
                    else
                    {
                        int picWidth = SizeArr[0];
                        int picHeight = SizeArr[1];
                        int obj1x = SizeArr[2];
                        int obj1y = SizeArr[3];
                        int obj2x = SizeArr[4];
                        int obj2y = SizeArr[5];
                        #region 将图片相乘，并输出一张新图
                        // PicMix chooses where the blend is written. When it is 1, a new bitmap
                        // the size of bmp2 is used, which starts fully transparent, so the result
                        // shows only the overlap. Otherwise bmp2 itself is changed, so its pixels
                        // outside the overlap remain.
                        if (OneKeyTools_PPT.Properties.Settings.Default.PicMix == 1)
                        {
                            this.bmp2out = new System.Drawing.Bitmap(bmp2.Width, bmp2.Height);
                            // The loop covers picWidth × picHeight pixels. The two offset pairs
                            // map the same point of the overlap into each bitmap.
                            for (int i2 = 0; i2 < picWidth; i2++)
                            {
                                for (int j = 0; j < picHeight; j++)
                                {
                                    System.Drawing.Color color1 = bmp1.GetPixel(obj1x + i2, obj1y + j);
                                    System.Drawing.Color color2 = bmp2.GetPixel(obj2x + i2, obj2y + j);
                                    // Pixels that are fully transparent in either picture are
                                    // skipped, and they stay as they were in the target bitmap.
                                    // Otherwise alpha becomes the product of both alphas over 255:
                                    // 255 and 128 give 128, and 128 and 128 give 64.
                                    int newA = color2.A;
                                    int AA = color1.A;
                                    //予以横纵像素不透明的时候
                                    if (newA != 0 && AA != 0)
                                    {
                                        //设置RGB像素值
                                        int R = 0; int G = 0; int B = 0;
                                        //改变透明度
                                        newA = color2.A * color1.A / 255;
                                        //改变颜色
                                        if (color1.R <= color2.R)
                                        {
                                            // Each channel takes the smaller of the two values.
                                            // For example, (200,50,90) against (100,150,90) gives
                                            // (100,50,90), so the result is never lighter than
                                            // either input.
                                            R = color1.R;
                                        }
                                        else
                                        {
                                            R = color2.R;
                                        }
                                        if (color1.G <= color2.G)
                                        {
                                            G = color1.G;
                                        }
                                        else
                                        {
                                            G = color2.G;
                                        }
                                        if (color1.B <= color2.B)
                                        {
                                            B = color1.B;
                                        }
                                        else
                                        {
                                            B = color2.B;
                                        }

                                        // The pixel is written at bmp2's coordinates, because the
                                        // output bitmap is placed over shape2's position.
                                        this.bmp2out.SetPixel(obj2x + i2, obj2y + j, System.Drawing.Color.FromArgb(newA, R, G, B));

                                    }
                                }
                            }
                            this.bmp2out.Save(pptPath + "xshape2.png");
                            // The result is inserted as an embedded, unlinked picture at shape2's
                            // original centre and at shape2's size. It is added on top of the
                            // slide's shapes.
                            slide.Shapes.AddPicture(pptPath + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, left2 - shape2.Width / 2, top2 - shape2.Height / 2, shape2.Width, shape2.Height);
                            this.bmp2out.Dispose();
                        }
                        else
                        {
                            // This is the same minimum blend, written straight into bmp2, so
                            // pixels outside the overlap keep bmp2's content.
                            for (int i3 = 0; i3 < picWidth; i3++)
                            {
                                for (int j = 0; j < picHeight; j++)
                                {
                                    System.Drawing.Color color1 = bmp1.GetPixel(obj1x + i3, obj1y + j);
                                    System.Drawing.Color color2 = bmp2.GetPixel(obj2x + i3, obj2y + j);
                                    int newA = color2.A;
                                    int AA = color1.A;
                                    //予以横纵像素不透明的时候
                                    if (newA != 0 && AA != 0)
                                    {
                                        //设置RGB像素值
                                        int R = 0; int G = 0; int B = 0;
                                        //改变透明度
                                        newA = color2.A * color1.A / 255;
                                        //改变颜色
                                        if (color1.R <= color2.R)
                                        {
                                            R = color1.R;
                                        }
                                        else
                                        {
                                            R = color2.R;
                                        }
                                        if (color1.G <= color2.G)
                                        {
                                            G = color1.G;
                                        }
                                        else
                                        {
                                            G = color2.G;
                                        }
                                        if (color1.B <= color2.B)
                                        {
                                            B = color1.B;
                                        }
                                        else
                                        {
                                            B = color2.B;
                                        }

                                        bmp2.SetPixel(obj2x + i3, obj2y + j, System.Drawing.Color.FromArgb(newA, R, G, B));

                                    }
                                }
                            }
                            bmp2.Save(pptPath + "xshape2.png");
                            slide.Shapes.AddPicture(pptPath + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, left2 - shape2.Width / 2, top2 - shape2.Height / 2, shape2.Width, shape2.Height);
                        }
                        // After a blend, the temporary files are removed and shape2 is deleted,
                        // which is the original picture or its flat copy. The new picture takes
                        // its place.
                        bmp2.Dispose();
                        System.IO.File.Delete(pptPath + "xshape_1.png");
                        System.IO.File.Delete(pptPath + "xshape2.png");
                        shape2.Delete();
                        #endregion 将图片相乘，并输出一张新图
                    }
                }
            }

            // The base bitmap and its file are released only after every later picture has been
            // processed.
            bmp1.Dispose();
            System.IO.File.Delete(pptPath + "xshape.png");
            // When the first picture was rotated, only its flat copy is deleted here. The original
            // first picture always stays on the slide unchanged.
            if (sr[1].Rotation != 0) shape1.Delete();
        }
        #endregion //图片相乘

        #region //图片正片叠底
        /// <summary>
        /// 图片正片叠底
        /// </summary>
        public void button97_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            Slide slide = app.ActiveWindow.View.Slide;
            string pptPath = app.ActivePresentation.Path;
            if (pptPath.Length > 0 && !pptPath.EndsWith("\\"))
            {
                pptPath += "\\";
            }
            // The same selection rule as the minimum blend applies: at least two shapes must be
            // selected.
            if (sel.Type == PpSelectionType.ppSelectionNone || sel.Type == PpSelectionType.ppSelectionSlides || sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("至少选择两张图片");
                return;
            }
            ShapeRange sr = sel.ShapeRange;
            int shapesCount = sr.Count;
            System.Drawing.Bitmap bmp1 = null;
            Shape shape1 = null;
            float left1 = 0;
            float top1 = 0;
            for (int i = 1; i <= shapesCount; i++)
            {
                //第一张图切换到相应的版式
                if (i == 1)
                {
                    shape1 = sr[i];
                    // A rotated first picture is replaced by a flat PNG copy, centred on the
                    // original and used as the base layer, the same as in the minimum blend.
                    if (shape1.Rotation != 0)
                    {
                        left1 = shape1.Left + shape1.Width / 2;
                        top1 = shape1.Top + shape1.Height / 2;
                        shape1.Copy();
                        shape1 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                        shape1.Left = left1 - shape1.Width / 2;
                        shape1.Top = top1 - shape1.Height / 2;
                    }
                    shape1.Export(pptPath + "xshape.png", PpShapeFormat.ppShapeFormatPNG);
                    bmp1 = new System.Drawing.Bitmap(pptPath + "xshape.png");

                    //让第一张图片与边框之外的矩形范围像素变得完全透明，从而剪下
                    bmp1 = ResizeImage(bmp1, shape1.Width, shape1.Height);
                }
                else
                {

                    #region 将后面的图片切换到相同版式
                    Shape shape2 = sr[i];
                    float left2 = shape2.Left + shape2.Width / 2;
                    float top2 = shape2.Top + shape2.Height / 2;
                    if (shape2.Rotation != 0)
                    {
                        shape2.Copy();
                        shape2 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                        shape2.Left = left2 - shape2.Width / 2;
                        shape2.Top = top2 - shape2.Height / 2;
                        // The original rotated picture is deleted, and shape2 now refers to its
                        // flat copy.
                        sr[i].Delete();
                    }
                    shape2.Export(pptPath + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG);
                    System.Drawing.Bitmap bmp2 = new System.Drawing.Bitmap(pptPath + "xshape_1.png");

                    //让后面的图片与边框之外的矩形范围像素变得完全透明，从而剪下
                    bmp2 = ResizeImage(bmp2, shape2.Width, shape2.Height);

                    #endregion 将后面的图片切换到相同版式

                    int[] SizeArr = Overlap(shape1, shape2, bmp1, bmp2);
                    // When there is no overlap, the picture is kept as it is. The message appears
                    // only when exactly two pictures were selected.
                    if (SizeArr[0] == -1)
                    {
                        if (shapesCount < 3)
                        {
                            MessageBox.Show("两张照片没有重合部分");
                        }
                        bmp2.Dispose();
                        System.IO.File.Delete(pptPath + "xshape_1.png");
                    }
                    else
                    {
                        int picWidth = SizeArr[0];
                        int picHeight = SizeArr[1];
                        int obj1x = SizeArr[2];
                        int obj1y = SizeArr[3];
                        int obj2x = SizeArr[4];
                        int obj2y = SizeArr[5];

                        #region 将图片混合，并输出一张新图
                        // PicMix picks the target bitmap as in the minimum blend. A value of 1
                        // writes into a fresh transparent bitmap, and any other value writes into
                        // bmp2 itself.
                        if (OneKeyTools_PPT.Properties.Settings.Default.PicMix == 1)
                        {
                            this.bmp2out = new System.Drawing.Bitmap(bmp2.Width, bmp2.Height);
                            for (int i2 = 0; i2 < picWidth; i2++)
                            {
                                for (int j = 0; j < picHeight; j++)
                                {
                                    System.Drawing.Color color1 = bmp1.GetPixel(obj1x + i2, obj1y + j);
                                    System.Drawing.Color color2 = bmp2.GetPixel(obj2x + i2, obj2y + j);
                                    // Alpha and each colour channel are multiplied and divided by
                                    // 255, with integer truncation. For example, (200,100,255)
                                    // with (128,255,0) gives (100,100,0). The result is never
                                    // lighter than either input, and a white channel leaves the
                                    // other picture's channel unchanged.
                                    int newA = color2.A;
                                    int AA = color1.A;
                                    //予以横纵像素不透明的时候
                                    if (newA != 0 && AA != 0)
                                    {
                                        //改变透明度
                                        newA = color2.A * color1.A / 255;
                                        //改变颜色
                                        int newR = color2.R * color1.R / 255;
                                        int newG = color2.G * color1.G / 255;
                                        int newB = color2.B * color1.B / 255;

                                        this.bmp2out.SetPixel(obj2x + i2, obj2y + j, System.Drawing.Color.FromArgb(newA, newR, newG, newB));

                                    }
                                }
                            }
                            this.bmp2out.Save(pptPath + "xshape2.png");
                            // The multiplied picture is inserted as an embedded picture at
                            // shape2's original centre and size.
                            slide.Shapes.AddPicture(pptPath + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, left2 - shape2.Width / 2, top2 - shape2.Height / 2, shape2.Width, shape2.Height);
                            this.bmp2out.Dispose();
                        }
                        else
                        {
                            for (int i3 = 0; i3 < picWidth; i3++)
                            {
                                for (int j = 0; j < picHeight; j++)
                                {
                                    System.Drawing.Color color1 = bmp1.GetPixel(obj1x + i3, obj1y + j);
                                    System.Drawing.Color color2 = bmp2.GetPixel(obj2x + i3, obj2y + j);
                                    int newA = color2.A;
                                    int AA = color1.A;
                                    //予以横纵像素不透明的时候
                                    if (newA != 0 && AA != 0)
                                    {
                                        //改变透明度
                                        newA = color2.A * color1.A / 255;
                                        //改变颜色
                                        int newR = color2.R * color1.R / 255;
                                        int newG = color2.G * color1.G / 255;
                                        int newB = color2.B * color1.B / 255;

                                        // Here the multiplied pixel overwrites bmp2 in place, so
                                        // the parts of bmp2 outside the overlap are kept in the
                                        // output.
                                        bmp2.SetPixel(obj2x + i3, obj2y + j, System.Drawing.Color.FromArgb(newA, newR, newG, newB));

                                    }
                                }
                            }
                            bmp2.Save(pptPath + "xshape2.png");
                            slide.Shapes.AddPicture(pptPath + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, left2 - shape2.Width / 2, top2 - shape2.Height / 2, shape2.Width, shape2.Height);
                        }
                        bmp2.Dispose();
                        System.IO.File.Delete(pptPath + "xshape_1.png");
                        System.IO.File.Delete(pptPath + "xshape2.png");
                        // Once the new picture is on the slide, the temporary files are deleted
                        // and the picture that was blended, or its flat copy, is removed.
                        shape2.Delete();
                        #endregion 将图片混合，并输出一张新图
                    }
                }
            }
            bmp1.Dispose();
            System.IO.File.Delete(pptPath + "xshape.png");
            // Only the flat copy of a rotated first picture is deleted. The first selected picture
            // itself remains.
            if (sr[1].Rotation != 0) shape1.Delete();
        }
        #endregion //图片正片叠底
        #region //点击播放PPT上的文字
        public void button27_Click(object sender, RibbonControlEventArgs e)
        {
            Teachers Speech = null;
            if (Speech == null || Speech.IsDisposed == true)
            {
                // A new Teachers window is created and shown on each click, and the ribbon button
                // is disabled. This handler does not enable the button again.
                Speech = new Teachers();
           
                NativeWindow.FromHandle(Process.GetCurrentProcess().MainWindowHandle);
                Speech.Show();
                button27.Enabled = false;
            }
        }
        #endregion //点击播放PPT上的文字

        #region //点击相似填充
        public void button101_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            // Only a shape selection is accepted. Other selection kinds get a hint and stop.
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同填充类型的形状");
                return;
            }
            else
            {
                Slide slide = app.ActiveWindow.View.Slide;
                ShapeRange sr = sel.ShapeRange;
                // The first selected shape is the pattern. When a shape inside a group is
                // selected, the pattern becomes that inner shape.
                Shape s = sr[1];
                if (sel.HasChildShapeRange)
                {
                    sr = sel.ChildShapeRange;
                    s = sr[1];
                }
                // A pattern whose fill type is mixed is rejected with a message. Every other fill
                // type goes on to matching.
                if (s.Fill.Type != MsoFillType.msoFillMixed)//非混合填充才选中
                {
                    // Other top-level shapes that share the pattern's name get their slide index
                    // appended, the same as in the size match, so the name-based Range below
                    // addresses the intended shapes.
                    for (int j = 1; j <= slide.Shapes.Count; j++)
                    {
                        Shape temp = slide.Shapes[j];
                        if (temp.Name == s.Name)
                        {
                            if (temp.Id == s.Id)
                            {
                                continue;
                            }
                            else
                            {
                                temp.Name += "_" + (j);
                            }
                        }
                    }

                    List<String> newList = new List<string>();
                    foreach (Shape shape in slide.Shapes)
                    {
                        // A shape matches when both its shape type and its fill type equal the
                        // pattern's. Colours are not compared, so any two autoshapes with solid
                        // fills match each other.
                        if (shape.Type == s.Type && shape.Fill.Type == s.Fill.Type)//同样的类型,同样的填充才行
                        {
                            newList.Add(shape.Name);
                        }
                    }
                    // Range is called only when something matched. The pattern is itself a
                    // candidate when it is a top-level shape.
                    if (newList.Count > 0)
                        slide.Shapes.Range(newList.ToArray()).Select();
                }
                else
                {
                    MessageBox.Show("形状无填充");
                }
            }
        }
        #endregion //点击相似填充
    }
}
