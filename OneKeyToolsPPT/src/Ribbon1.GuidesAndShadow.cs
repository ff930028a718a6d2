/*
 * Adds ribbon commands that edit the active PowerPoint slide through the Office interop API. They
 * turn selected shapes into picture-filled rectangles, draw and clear guide lines, build a long
 * shadow behind shapes, open a web page and open a text settings window. Each handler reads
 * `app.ActiveWindow.Selection` and `app.ActiveWindow.View.Slide` and branches on the selection
 * type. The guide-line handlers name every line they create "line01", and button72 finds and
 * deletes guides by that name, so the name is the only link between them. The picture and shadow
 * commands copy or export shapes, so they overwrite the clipboard and write a temporary PNG file.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.IO;
using System.Linq;

namespace OneKeyTools_PPT
{
    public partial class Ribbon1
    {


        //将选中的元素转为图片填充的矩形#############################
        public void button68_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection slts = app.ActiveWindow.Selection;
            Microsoft.Office.Interop.PowerPoint.Slide pptslide = app.ActiveWindow.View.Slide;
            // The temporary PNG goes into the presentation's folder. When Path is empty, no
            // separator is added and the bare file name is used.
            string paths = app.ActivePresentation.Path;
            if (paths.Length > 0) paths += System.IO.Path.DirectorySeparatorChar;
            // With nothing selected, or slides selected, there is no range to convert, so the
            // user is prompted and nothing changes.
            if (slts.Type == PpSelectionType.ppSelectionNone || slts.Type == PpSelectionType.ppSelectionSlides)
            {
                System.Windows.Forms.MessageBox.Show("请先选中一个元素");
                return;
            }
            // Selected text also reaches this point, and its ShapeRange holds the shape that
            // contains the text.
            Microsoft.Office.Interop.PowerPoint.ShapeRange TempShapeRange = slts.ShapeRange;
            int tcount = TempShapeRange.Count;
            
            // Interop collections are 1-based, so the loop runs from 1 to Count inclusive.
            for (int i = 1; i <= tcount; i++)
            {

                Microsoft.Office.Interop.PowerPoint.Shape Temp2ExpShape = TempShapeRange[i];

              
                // Every shape is exported to the same file name. The file is deleted at the end of
                // both branches before the next iteration writes it again.
                TempShapeRange[i].Export(paths + @"xshape.png", PpShapeFormat.ppShapeFormatPNG);
                // An unrotated shape can be replaced by a rectangle with the same Left, Top, Width
                // and Height. A rotated shape's exported image matches its rotated outline
                // instead, so the else branch first measures that outline by pasting a PNG copy.
                if (Temp2ExpShape.Rotation==0)
                {
                    // The rectangle takes the original shape's position and size, and the exported
                    // image is stretched over it as a picture fill.
                    Microsoft.Office.Interop.PowerPoint.Shape imgshape = pptslide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, Temp2ExpShape.Left, Temp2ExpShape.Top, Temp2ExpShape.Width, Temp2ExpShape.Height);
                    imgshape.Fill.Visible = MsoTriState.msoTrue;
                    imgshape.Fill.UserPicture(paths + @"xshape.png");
                    imgshape.Line.Visible = MsoTriState.msoFalse;
                    File.Delete(paths + @"xshape.png");
                    // The original is deleted only after its image is saved to disk and loaded
                    // into the new fill.
                    Temp2ExpShape.Delete();
                    // Select with msoTrue replaces the current selection, so after the loop only
                    // the last new shape is selected.
                    imgshape.Select(MsoTriState.msoTrue);
                }
                else
                {
                    // Copy puts the shape on the clipboard. The paste as PNG on the next line
                    // gives a picture whose Width and Height are the rotated shape's visual
                    // bounds.
                    Temp2ExpShape.Copy();
                    Microsoft.Office.Interop.PowerPoint.Shape imgshape = pptslide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse)[1];
                    imgshape.ScaleHeight(1, MsoTriState.msoFalse, MsoScaleFrom.msoScaleFromTopLeft);
                    // The rectangle is centred on the original shape's centre but sized to the
                    // pasted image. For example, Left 100, Width 200 and an image 260 wide give a
                    // left of 100 + 100 - 130 = 70.
                    Microsoft.Office.Interop.PowerPoint.Shape rectshape = pptslide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, Temp2ExpShape.Left + Temp2ExpShape.Width / 2 - imgshape.Width / 2, Temp2ExpShape.Top + Temp2ExpShape.Height / 2 - imgshape.Height / 2, imgshape.Width, imgshape.Height);
                    rectshape.Fill.Visible = MsoTriState.msoTrue;
                    rectshape.Fill.UserPicture(paths + @"xshape.png");
                    rectshape.Line.Visible = MsoTriState.msoFalse;
                    File.Delete(paths + @"xshape.png");
                    // The pasted picture only supplied a size, so it is removed along with the
                    // original.
                    imgshape.Delete();
                    Temp2ExpShape.Delete();
                    rectshape.Select(MsoTriState.msoTrue);
                }
            }
            
        }


        //添加一组参考线
        public void button70_Click(object sender, RibbonControlEventArgs e)
        {
            // Adds one vertical and one horizontal guide at 0.382 of the reference width and
            // height. The reference is the whole slide, the first selected shape, or each selected
            // slide, depending on the selection type. Other selection types, such as text, add
            // nothing.
            Microsoft.Office.Interop.PowerPoint.Slide pptslide = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Selection slcts = app.ActiveWindow.Selection;
            if(slcts.Type== PpSelectionType.ppSelectionNone)
            {
                float multSlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                float multSlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                // For a slide 960 wide and 540 high, the vertical line sits at x = 366.72 and the
                // horizontal line at y = 206.28, each spanning the full slide.
                Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = pptslide.Shapes.AddLine(multSlideWidth * 0.382f, 0, multSlideWidth * 0.382f, multSlideHeight);
                Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = pptslide.Shapes.AddLine(0, multSlideHeight * 0.382f, multSlideWidth, multSlideHeight * 0.382f);
                ppLine01.Visible = MsoTriState.msoTrue;
                ppLine02.Visible = MsoTriState.msoTrue;
                // Both lines get the same name on purpose. button72 deletes every shape named
                // "line01", and PowerPoint allows duplicate shape names.
                ppLine01.Name = "line01";
                ppLine02.Name = "line01";
                // The packed background fill colour is compared as one integer against 13158655.
                // Above it the guides are drawn black (0), otherwise white (16777215, all three
                // bytes at 255).
                if (pptslide.Background.Fill.ForeColor.RGB > 13158655)
                {
                    ppLine01.Line.ForeColor.RGB = 0;
                    ppLine02.Line.ForeColor.RGB = 0;
                }
                else
                {
                    ppLine01.Line.ForeColor.RGB = 16777215;
                    ppLine02.Line.ForeColor.RGB = 16777215;
                }
                ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
                ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
            }
            else if(slcts.Type==PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapes = slcts.ShapeRange;
                // When shapes inside a group are selected, the child range is used so the guides
                // follow the inner shape rather than the whole group.
                if (slcts.HasChildShapeRange) shapes = slcts.ChildShapeRange;
                // Only the first selected shape sets the guide positions. Any others are ignored.
                Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[1];
                float width = shape.Width;
                float height = shape.Height;
                float top = shape.Top ;
                float left = shape.Left ;
                // Positions are offsets from the shape's own top-left corner. A shape at Left 100
                // with Width 200 gets its vertical guide at x = 176.4.
                Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = pptslide.Shapes.AddLine(left + width * 0.382f, top, left + width * 0.382f, top + height);
                Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = pptslide.Shapes.AddLine(left, top + height * 0.382f, left + width, top + height * 0.382f);
                ppLine01.Visible = MsoTriState.msoTrue;
                ppLine02.Visible = MsoTriState.msoTrue;
                ppLine01.Name = "line01";
                ppLine02.Name = "line01";
                // A line shape has no meaningful fill colour to contrast with, so its guides fall
                // back to the slide-background rule.
                if (shape.Type == MsoShapeType.msoLine)
                {
                    if (pptslide.Background.Fill.ForeColor.RGB > 13158655)
                    {
                        ppLine01.Line.ForeColor.RGB = 0;
                        ppLine02.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        ppLine01.Line.ForeColor.RGB = 16777215;
                        ppLine02.Line.ForeColor.RGB = 16777215;
                    }
                }
                else
                {
                    // The packed RGB integer keeps red in the low byte, green in the second byte
                    // and blue in the third. For example, 33023 splits into r = 255, g = 128, b =
                    // 0.
                    int nrgb = shape.Fill.ForeColor.RGB;
                    int nr = nrgb % 256;
                    int ng = (nrgb / 256);
                    ng = ng % 256;
                    int nb = (nrgb / 256) / 256;
                    nb = nb % 256;
                    // The value returned by pb.Rgb2Hsl is split the same way, into its low, second
                    // and third bytes: nh, ns and nl.
                    int ncolor = pb.Rgb2Hsl(nr, ng, nb);
                    int nh = ncolor % 256;
                    int ns = (ncolor / 256);
                    ns = ns % 256;
                    int nl = (ncolor / 256) / 256;
                    nl = nl % 256;
                    int nscolor=0;
                    // When the third byte is above 200, 0 is passed as the third argument to
                    // pb.Hsl2Rgb, otherwise 255. The first two bytes are passed through unchanged.
                    if (nl >200)
                    {
                        nscolor = 0;
                    }
                    else
                    {
                        nscolor = 255;
                    }
                    int nlscolor = pb.Hsl2Rgb(nh, ns, nscolor);
                    ppLine01.Line.ForeColor.RGB = nlscolor;
                    ppLine02.Line.ForeColor.RGB = nlscolor;
                }
                ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
                ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
            }
            else if (slcts.Type == PpSelectionType.ppSelectionSlides)
            {
                // Each selected slide gets its own pair of guides, coloured by that slide's own
                // background fill.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slcts.SlideRange)
                {
                    float multSlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                    float multSlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                    Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = item.Shapes.AddLine(multSlideWidth * 0.382f, 0, multSlideWidth * 0.382f, multSlideHeight);
                    Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = item.Shapes.AddLine(0, multSlideHeight * 0.382f, multSlideWidth, multSlideHeight * 0.382f);
                    ppLine01.Visible = MsoTriState.msoTrue;
                    ppLine02.Visible = MsoTriState.msoTrue;
                    ppLine01.Name = "line01";
                    ppLine02.Name = "line01";
                    if (item.Background.Fill.ForeColor.RGB > 13158655)
                    {
                        ppLine01.Line.ForeColor.RGB = 0;
                        ppLine02.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        ppLine01.Line.ForeColor.RGB = 16777215;
                        ppLine02.Line.ForeColor.RGB = 16777215;
                    }
                    ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
                    ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
                }
            }
        }

        //添加另一组参考线####################################
        public void button71_Click(object sender, RibbonControlEventArgs e)
        {
            // Works the same way as button70, but places the guides at 0.618 instead of 0.382.
            // Both add lines named "line01", so button72 clears either set.
            Microsoft.Office.Interop.PowerPoint.Slide pptslide = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Selection slcts = app.ActiveWindow.Selection;
            if (slcts.Type == PpSelectionType.ppSelectionNone)
            {
                float multSlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                float multSlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                // For a slide 960 by 540, the lines sit at x = 593.28 and y = 333.72.
                Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = pptslide.Shapes.AddLine(multSlideWidth * 0.618f, 0, multSlideWidth * 0.618f, multSlideHeight);
                Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = pptslide.Shapes.AddLine(0, multSlideHeight * 0.618f, multSlideWidth, multSlideHeight * 0.618f);
                ppLine01.Visible = MsoTriState.msoTrue;
                ppLine02.Visible = MsoTriState.msoTrue;
                ppLine01.Name = "line01";
                ppLine02.Name = "line01";
                // The black or white choice uses the same threshold on the background fill colour
                // as the other guide commands.
                if (pptslide.Background.Fill.ForeColor.RGB > 13158655)
                {
                    ppLine01.Line.ForeColor.RGB = 0;
                    ppLine02.Line.ForeColor.RGB = 0;
                }
                else
                {
                    ppLine01.Line.ForeColor.RGB = 16777215;
                    ppLine02.Line.ForeColor.RGB = 16777215;
                }
                ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
                ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
            }
            else if (slcts.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapes = slcts.ShapeRange;
                if (slcts.HasChildShapeRange) shapes = slcts.ChildShapeRange;
                // Only the first shape (or first child shape inside a group) sets the position of
                // the guides.
                Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[1];
                float width = shape.Width;
                float height = shape.Height;
                float top = shape.Top;
                float left = shape.Left;
                // For a shape at Left 100 with Width 200, the vertical guide lands at x = 100 +
                // 123.6 = 223.6.
                Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = pptslide.Shapes.AddLine(left + width * 0.618f, top, left + width * 0.618f, top + height);
                Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = pptslide.Shapes.AddLine(left, top + height * 0.618f, left + width, top + height * 0.618f);
                ppLine01.Visible = MsoTriState.msoTrue;
                ppLine02.Visible = MsoTriState.msoTrue;
                ppLine01.Name = "line01";
                ppLine02.Name = "line01";
                if (shape.Type == MsoShapeType.msoLine)
                {
                    if (pptslide.Background.Fill.ForeColor.RGB > 13158655)
                    {
                        ppLine01.Line.ForeColor.RGB = 0;
                        ppLine02.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        ppLine01.Line.ForeColor.RGB = 16777215;
                        ppLine02.Line.ForeColor.RGB = 16777215;
                    }
                }
                else
                {
                    // The fill colour is unpacked into three bytes, red from the low byte. It then
                    // goes through the same pb.Rgb2Hsl / pb.Hsl2Rgb round trip as in button70,
                    // with the third byte forced to 0 or 255.
                    int nrgb = shape.Fill.ForeColor.RGB;
                    int nr = nrgb % 256;
                    int ng = (nrgb / 256);
                    ng = ng % 256;
                    int nb = (nrgb / 256) / 256;
                    nb = nb % 256;
                    int ncolor = pb.Rgb2Hsl(nr, ng, nb);
                    int nh = ncolor % 256;
                    int ns = (ncolor / 256);
                    ns = ns % 256;
                    int nl = (ncolor / 256) / 256;
                    nl = nl % 256;
                    int nscolor = 0;
                    if (nl > 200)
                    {
                        nscolor = 0;
                    }
                    else
                    {
                        nscolor = 255;
                    }
                    int nlscolor = pb.Hsl2Rgb(nh, ns, nscolor);
                    ppLine01.Line.ForeColor.RGB = nlscolor;
                    ppLine02.Line.ForeColor.RGB = nlscolor;
                }
                ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
                ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
            }
            else if (slcts.Type == PpSelectionType.ppSelectionSlides)
            {
                // Slide dimensions come from the presentation's page setup, so every selected
                // slide gets the same coordinates.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slcts.SlideRange)
                {
                    float multSlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                    float multSlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                    Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = item.Shapes.AddLine(multSlideWidth * 0.618f, 0, multSlideWidth * 0.618f, multSlideHeight);
                    Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = item.Shapes.AddLine(0, multSlideHeight * 0.618f, multSlideWidth, multSlideHeight * 0.618f);
                    ppLine01.Visible = MsoTriState.msoTrue;
                    ppLine02.Visible = MsoTriState.msoTrue;
                    ppLine01.Name = "line01";
                    ppLine02.Name = "line01";
                    if (item.Background.Fill.ForeColor.RGB > 13158655)
                    {
                        ppLine01.Line.ForeColor.RGB = 0;
                        ppLine02.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        ppLine01.Line.ForeColor.RGB = 16777215;
                        ppLine02.Line.ForeColor.RGB = 16777215;
                    }
                    ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
                    ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
                }
            }
        }

        //清除所有的参考线
        public void button72_Click(object sender, RibbonControlEventArgs e)
        {
            // Deletes guides by name only. Any shape named "line01", including one the user named
            // that way, is removed. With shapes selected, nothing is deleted.
            Microsoft.Office.Interop.PowerPoint.Slide pptslide = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Selection slcts = app.ActiveWindow.Selection;
            if (slcts.Type == PpSelectionType.ppSelectionNone)
            {
                // The loop walks from the last index down to 1, because deleting a shape shifts
                // the indices of the shapes after it. A forward loop would skip the neighbour of
                // each deleted shape.
                for (int i = pptslide.Shapes.Count; i > 0; i--)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape = pptslide.Shapes[i];
                    if (shape.Name == "line01")
                    {
                        shape.Delete();
                    }
                }
            }
            else if(slcts.Type == PpSelectionType.ppSelectionSlides)
            {
                // Each selected slide is cleared independently with the same backward loop.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slcts.SlideRange)
                {
                    for (int i = item.Shapes.Count; i > 0; i--)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shape = item.Shapes[i];
                        if (shape.Name == "line01")
                        {
                            shape.Delete();
                        }
                    }
                }
               
            }
        }




        //添加长阴影########################################################
        public void button75_Click(object sender, RibbonControlEventArgs e)
        {
            // Builds a long-shadow picture for each selected shape. It extrudes the shape in 3D,
            // pastes a PNG snapshot of that, crops and masks the snapshot, places it to the right
            // of the shape, then removes the 3D effect again.
            Microsoft.Office.Interop.PowerPoint.Selection slcts = app.ActiveWindow.Selection;
            Microsoft.Office.Interop.PowerPoint.Slide pptslide = app.ActiveWindow.View.Slide;
            // Nothing selected or slides selected is rejected here. Shapes or text go on to read
            // ShapeRange.
            if (slcts.Type == PpSelectionType.ppSelectionNone || slcts.Type == PpSelectionType.ppSelectionSlides)
            {
                System.Windows.Forms.MessageBox.Show("请先选中形状");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = slcts.ShapeRange;
            // A selection inside a group uses the child shapes, so each inner shape gets its own
            // shadow.
            if (slcts.HasChildShapeRange) shapes = slcts.ChildShapeRange;
            int count = shapes.Count;
            // The original names are saved, and each shape gets a temporary unique name with a
            // suffix, such as "Rect_1", "Rect_2". Shapes can then be fetched again by name after
            // pastes change the slide's shape collection. Duplicate original names would otherwise
            // make the lookup ambiguous.
            List<string> shapesname = new List<string>();
            List<string> newshapesname = new List<string>();
            for (int i = 1; i <= shapes.Count; i++)
            {
                shapesname.Add(shapes[i].Name);
                shapes[i].Name = shapes[i].Name + "_" + i;
                newshapesname.Add(shapes[i].Name);
            }
            int rotatedCount = 0;
            for (int i=1;i<=count;i++ )
            {
                // The index i - 1 maps the 1-based loop onto the 0-based list of temporary names.
                Microsoft.Office.Interop.PowerPoint.Shape shape = pptslide.Shapes[newshapesname[i-1]];
                // Rotated shapes are only counted here, not handled differently. The count drives
                // the message at the end.
                if(shape.Rotation!=0) rotatedCount ++;
                shape.ThreeD.Visible = MsoTriState.msoTrue;
                shape.ThreeD.PresetMaterial = MsoPresetMaterial.msoMaterialFlat;
                // A flat material with an oblique camera and zero rotation, plus a 1500-point
                // depth and no bevels, make the extrusion stretch diagonally from the shape toward
                // the bottom right.
                shape.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraObliqueBottomRight);
                shape.ThreeD.RotationX = 0;
                shape.ThreeD.RotationY = 0;
                shape.ThreeD.RotationZ = 0;
                shape.ThreeD.Depth = 1500;
                shape.ThreeD.BevelBottomType = MsoBevelType.msoBevelNone;
                shape.ThreeD.BevelTopType = MsoBevelType.msoBevelNone;
                // Copying the shape while its 3D effect is on captures the extrusion. The pasted
                // PNG then contains the shape plus its long tail.
                shape.Copy();
                Microsoft.Office.Interop.PowerPoint.Shape shape2 = pptslide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse)[1];

                // The picture is cropped to a region about one third larger than the shape,
                // extended outward by negative left and top crops. For example, a 90x90 shape
                // pasted as a 600x600 picture gets CropRight = 600 - 120 = 480, CropBottom = 480,
                // and CropLeft = CropTop = -27.
                if(shape2.Width == shape2.Height)
                {
                    shape2.PictureFormat.CropRight = shape2.Width - shape.Width * 4/3;
                    shape2.PictureFormat.CropBottom = shape2.Height - shape.Height * 4/3;
                    shape2.PictureFormat.CropLeft = - shape.Width * 0.3f;
                    shape2.PictureFormat.CropTop = - shape.Height * 0.3f;
                }
                else if(shape2.Width > shape2.Height)
                {
                    float chai = shape.Width - shape.Height;
                    shape2.PictureFormat.CropRight = shape2.Width - shape.Width- shape.Width/3;
                    shape2.PictureFormat.CropBottom = shape2.Height - shape.Height- shape.Width/3- chai/2;
                    shape2.PictureFormat.CropLeft = -shape.Width * 0.3f;
                    shape2.PictureFormat.CropTop = - shape.Width / 3- (shape.Width - shape.Height) / 2;
                }
                else
                {
                    float chai = shape.Height - shape.Width;
                    shape2.PictureFormat.CropRight = shape2.Width - shape.Width - shape.Height / 3- chai / 2;
                    shape2.PictureFormat.CropBottom = shape2.Height - shape.Height - shape.Height / 3;
                    shape2.PictureFormat.CropLeft = - shape.Height / 3 - (shape.Height - shape.Width) / 2;
                    shape2.PictureFormat.CropTop = - shape.Height * 0.3f;
                }
                // A solid fill colour (15921906) is set on the picture, and its outline is changed
                // to a rounded rectangle.
                shape2.Fill.Visible = MsoTriState.msoTrue;
                shape2.Fill.ForeColor.RGB = 15921906;
                shape2.Fill.Solid();
                shape2.AutoShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle ;
                // The shadow picture is placed directly to the right of the original shape, top
                // edges aligned.
                shape2.Left = shape.Left + shape.Width;
                shape2.Top = shape.Top;
                // The original's 3D effect is switched off after the snapshot, so only the pasted
                // picture shows the extrusion.
                shape.ThreeD.Visible = MsoTriState.msoFalse;
            }
            // The original names are restored in the same order they were saved, using the
            // temporary names to find each shape.
            for (int i=0;i<shapesname.Count();i++)
            {
                pptslide.Shapes[newshapesname[i]].Name = shapesname[i];
            }
            // The message reports how many selected shapes had a nonzero rotation and suggests
            // cropping those pictures by hand.
            if (rotatedCount != 0) System.Windows.Forms.MessageBox.Show("所选图形中有 " + rotatedCount + " 个图形旋转角度不为0，可以手动裁剪图片以达到最佳长阴影效果");
        }

        //打开插件主页#########################################
        public void button79_Click(object sender, RibbonControlEventArgs e)
        {
            // Opens the add-in's home page in whatever program the system uses for web links.
            System.Diagnostics.Process.Start("http://addin-home.example");
        }






        //打开文本设置窗体
        public void button85_Click(object sender, RibbonControlEventArgs e)
        {

            Text_Unity TextUnitys = null;
            if (TextUnitys == null || TextUnitys.IsDisposed)        //判断是否多次打开窗体
            {
                // Creates a new Text_Unity window.
                TextUnitys = new Text_Unity();
                NativeWindow.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                // Show opens the window without blocking, so the handler returns right away while
                // the window stays open.
                TextUnitys.Show();
                // The ribbon button is disabled once the window is shown.
                button85.Enabled = false;           //禁用本按钮
            }
        }

     
        

        //添加三分法参考线###############################
        public void button86_Click(object sender, RibbonControlEventArgs e)
        {
            // Adds two dashed vertical lines at one third and two thirds of the reference width,
            // named "line01" so button72 can clear them. Unlike the golden-ratio commands, no
            // horizontal line is added.
            Microsoft.Office.Interop.PowerPoint.Slide pptslide = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Selection slcts = app.ActiveWindow.Selection;
            if (slcts.Type == PpSelectionType.ppSelectionNone)
            {
                float multSlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                float multSlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                // For a slide 960 wide, the dashed lines sit at x = 320 and x = 640, each running
                // the full slide height.
                Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = pptslide.Shapes.AddLine(multSlideWidth / 3, 0, multSlideWidth / 3, multSlideHeight);
                Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = pptslide.Shapes.AddLine(multSlideWidth * 2 / 3, 0, multSlideWidth * 2 / 3, multSlideHeight);
                ppLine01.Visible = MsoTriState.msoTrue;
                ppLine02.Visible = MsoTriState.msoTrue;
                ppLine01.Name = "line01";
                ppLine02.Name = "line01";
                // Uses the same black or white choice from the background fill as the other guide
                // commands.
                if (pptslide.Background.Fill.ForeColor.RGB > 13158655)
                {
                    ppLine01.Line.ForeColor.RGB = 0;
                    ppLine02.Line.ForeColor.RGB = 0;
                }
                else
                {
                    ppLine01.Line.ForeColor.RGB = 16777215;
                    ppLine02.Line.ForeColor.RGB = 16777215;
                }
                ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            }
            else if (slcts.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapes = slcts.ShapeRange;
                if (slcts.HasChildShapeRange) shapes = slcts.ChildShapeRange;
                // Only the first selected shape (or first child shape) is used. Both lines span
                // its height, from top to top + height.
                Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[1];
                float width = shape.Width;
                float height = shape.Height;
                float top = shape.Top;
                float left = shape.Left;
                // For a shape at Left 90 with Width 300, the lines fall at x = 190 and x = 290.
                Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = pptslide.Shapes.AddLine(left + width / 3, top, left + width / 3, top + height);
                Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = pptslide.Shapes.AddLine(left + width * 2 / 3, top , left + width * 2 / 3, top + height);
                ppLine01.Visible = MsoTriState.msoTrue;
                ppLine02.Visible = MsoTriState.msoTrue;
                ppLine01.Name = "line01";
                ppLine02.Name = "line01";
                // Line shapes take their guide colour from the slide background. Other shapes use
                // the byte unpacking and pb conversion below.
                if (shape.Type == MsoShapeType.msoLine)
                {
                    if (pptslide.Background.Fill.ForeColor.RGB > 13158655)
                    {
                        ppLine01.Line.ForeColor.RGB = 0;
                        ppLine02.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        ppLine01.Line.ForeColor.RGB = 16777215;
                        ppLine02.Line.ForeColor.RGB = 16777215;
                    }
                }
                else
                {
                    int nrgb = shape.Fill.ForeColor.RGB;
                    int nr = nrgb % 256;
                    int ng = (nrgb / 256);
                    ng = ng % 256;
                    int nb = (nrgb / 256) / 256;
                    nb = nb % 256;
                    // As in button70, the packed fill colour is split into three bytes and passed
                    // to pb.Rgb2Hsl. The third byte of the result decides whether 0 or 255 is
                    // passed on to pb.Hsl2Rgb.
                    int ncolor = pb.Rgb2Hsl(nr, ng, nb);
                    int nh = ncolor % 256;
                    int ns = (ncolor / 256);
                    ns = ns % 256;
                    int nl = (ncolor / 256) / 256;
                    nl = nl % 256;
                    int nscolor = 0;
                    if (nl > 200)
                    {
                        nscolor = 0;
                    }
                    else
                    {
                        nscolor = 255;
                    }
                    int nlscolor = pb.Hsl2Rgb(nh, ns, nscolor);
                    ppLine01.Line.ForeColor.RGB = nlscolor;
                    ppLine02.Line.ForeColor.RGB = nlscolor;
                }
                ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            }
            else if (slcts.Type == PpSelectionType.ppSelectionSlides)
            {
                // Each selected slide receives its own dashed pair at one third and two thirds of
                // the slide width.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slcts.SlideRange)
                {
                    float multSlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                    float multSlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                    Microsoft.Office.Interop.PowerPoint.Shape ppLine01 = item.Shapes.AddLine(multSlideWidth / 3, 0, multSlideWidth / 3, multSlideHeight);
                    Microsoft.Office.Interop.PowerPoint.Shape ppLine02 = item.Shapes.AddLine(multSlideWidth * 2 / 3, 0, multSlideWidth * 2 / 3, multSlideHeight);
                    ppLine01.Visible = MsoTriState.msoTrue;
                    ppLine02.Visible = MsoTriState.msoTrue;
                    ppLine01.Name = "line01";
                    ppLine02.Name = "line01";
                    if (item.Background.Fill.ForeColor.RGB > 13158655)
                    {
                        ppLine01.Line.ForeColor.RGB = 0;
                        ppLine02.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        ppLine01.Line.ForeColor.RGB = 16777215;
                        ppLine02.Line.ForeColor.RGB = 16777215;
                    }
                    ppLine01.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                    ppLine02.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                }
            }
        }

        
    }
}
