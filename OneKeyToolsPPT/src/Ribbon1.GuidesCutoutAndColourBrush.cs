/*
 * Ribbon click handlers that draw dashed guide lines, fill shapes with a picture of another shape,
 * copy a colour from one selected item to the others, and open three tool windows. Each handler
 * reads app.ActiveWindow.Selection and branches on its type. The two guide handlers share three
 * cases: with nothing selected they draw on the slide in the active window, with shapes selected
 * they use the first shape's box, and with slides selected they draw on each of those slides. Both
 * pick line colours by the same background threshold. The picture handler exports the first
 * selected shape to a temporary PNG, uses it as the fill of every other selected shape, then
 * deletes the file and restores temporary names. The window handlers keep one form instance each
 * in fields of this partial class and disable their button after showing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
namespace OneKeyTools_PPT
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Draws two dashed guide lines that split an area into horizontal thirds. The area is the
        /// current slide when nothing is selected, the first selected shape's box when shapes are
        /// selected, and each selected slide when slides are selected. Other selection types, such
        /// as text, add nothing.
        /// </summary>
        public void button87_Click(object sender, RibbonControlEventArgs e)
        {
            // View.Slide is read up front, so the no-selection and shape branches draw on the
            // slide shown in the active window. The slide branch ignores it and uses each selected
            // slide instead.
            Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Selection currenSelection = app.ActiveWindow.Selection;
            //如果选中了幻灯片，直接在幻灯片上添加辅助线
            if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)//没有选中元素的情况下
            {
                // Sizes come from page setup in points; on a 960 by 540 slide the lines run the
                // full width at y 180 and y 360.
                float w = app.ActivePresentation.PageSetup.SlideWidth;
                float h = app.ActivePresentation.PageSetup.SlideHeight;
                Microsoft.Office.Interop.PowerPoint.Shape newLine = currentSlide.Shapes.AddLine(0, h / 3, w, h / 3);
                Microsoft.Office.Interop.PowerPoint.Shape newLine2 = currentSlide.Shapes.AddLine(0, h * 2 / 3, w, h * 2 / 3);
                newLine.Visible = MsoTriState.msoTrue;
                newLine2.Visible = MsoTriState.msoTrue;
                newLine.Name = "line01";
                newLine2.Name = "line01";

                // RGB packs red in the low byte, green in the middle and blue in the high byte, so
                // 13158655 works mainly as a blue test: a value above it needs blue over 200, or
                // blue exactly 200 with green over 200. White (16777215) gets black lines; pure
                // yellow (65535) falls below and gets white lines.
                if (currentSlide.Background.Fill.ForeColor.RGB > 200 * 65536 + 200 * 256 + 255)
                {
                    // In this packing 0 is black and 16777215 is white.
                    newLine.Line.ForeColor.RGB = 0;
                    newLine2.Line.ForeColor.RGB = 0;
                }
                else
                {
                    newLine.Line.ForeColor.RGB = 16777215;
                    newLine2.Line.ForeColor.RGB = 16777215;
                }
                newLine.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                newLine2.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;


            }

            else if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes) // 在选中形状的情况下
            {
                // 如果选中了一个形状，则获取其宽度、高度、左边到坐标原点的距离、上边到坐标原点的距离4个参数值，随后将设置辅助线的长度
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = currenSelection.ShapeRange;
                // Shapes chosen inside a group come from ChildShapeRange; the guides are still
                // added to the slide, not to the group.
                if (currenSelection.HasChildShapeRange)
                {
                    shapes = currenSelection.ChildShapeRange; // 当进入形状编辑模式，ShapeRange的集合的元素数量始终为1
                }
                // Only the first selected shape is used (1-based index); any further selected
                // shapes are ignored.
                Microsoft.Office.Interop.PowerPoint.Shape currentShape = shapes[1]; // 抓取选中的元素
                float wid = currentShape.Width; // 获取其宽度
                float hei = currentShape.Height; // 高度

                float top = currentShape.Top; // 上边到坐标原点的距离
                float left = currentShape.Left; // 左边


                // For a shape at Left 100, Top 50, 300 wide and 90 high, both lines run from x 100
                // to 400, at y 80 and y 110.
                Microsoft.Office.Interop.PowerPoint.Shape newLine = currentSlide.Shapes.AddLine(left, top + hei / 3, left + wid, top + hei / 3);
                Microsoft.Office.Interop.PowerPoint.Shape newLine2 = currentSlide.Shapes.AddLine(left, top + hei * 2 / 3, left + wid, top + hei * 2 / 3);
                //改变辅助线颜色
                newLine.Visible = MsoTriState.msoTrue;
                newLine2.Visible = MsoTriState.msoTrue;
                newLine.Name = "line01";
                newLine2.Name = "line01";

                // Guides drawn for a selected line use the background rule rather than a colour
                // derived from the shape.
                if (currentShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)//如果选中的形状为辅助线
                {
                    if (currentSlide.Background.Fill.ForeColor.RGB > 200 * 65536 + 200 * 256 + 255)
                    {
                        newLine.Line.ForeColor.RGB = 0;
                        newLine2.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        newLine.Line.ForeColor.RGB = 16777215;
                        newLine2.Line.ForeColor.RGB = 16777215;
                    }
                }
                else//不是辅助线
                {
                    // The fill RGB is split into bytes with red lowest; 16711680, for example,
                    // gives R 0, G 0 and B 255.
                    int originRGB = currentShape.Fill.ForeColor.RGB;
                    int R = originRGB % 256;
                    int G = (originRGB / 256) % 256;
                    int B = ((originRGB / 256) / 256) % 256;
                    // The value returned by pb.Rgb2Hsl is unpacked the same way: first component
                    // in the low byte, second in the middle byte, third in the high byte, each
                    // taken modulo 256.
                    int originHSL = pb.Rgb2Hsl(R, G, B);//转成HSL

                    //提取hsl值
                    int H0 = originHSL % 256;
                    int S0 = (originHSL / 256) % 256;
                    int L0 = ((originHSL / 256) / 256) % 256;

                    //调整饱和度
                    int S = 0;
                    // The third argument passed to pb.Hsl2Rgb is 0 when L0 is above 200 and 255
                    // otherwise, while H0 and S0 pass through unchanged; both guides take the
                    // returned value.
                    if (L0 > 200)
                        S = 0;
                    else
                        S = 255;

                    //合并，转为十进制
                    int lineColor = pb.Hsl2Rgb(H0, S0, S);
                    newLine.Line.ForeColor.RGB = lineColor;
                    newLine2.Line.ForeColor.RGB = lineColor;
                }


                //改变辅助线样式, msoLineDash表示为虚线
                newLine.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                newLine2.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            }

            else if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // Background colour is read per slide, so slides with different backgrounds can
                // get differently coloured lines.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sldParam in currenSelection.SlideRange)
                {
                    float w = app.ActivePresentation.PageSetup.SlideWidth;
                    float h = app.ActivePresentation.PageSetup.SlideHeight;
                    Microsoft.Office.Interop.PowerPoint.Shape newLine = sldParam.Shapes.AddLine(0, h / 3, w, h / 3);
                    Microsoft.Office.Interop.PowerPoint.Shape newLine2 = sldParam.Shapes.AddLine(0, h * 2 / 3, w, h * 2 / 3);
                    newLine.Visible = MsoTriState.msoTrue;
                    newLine2.Visible = MsoTriState.msoTrue;
                    newLine.Name = "line01";
                    newLine2.Name = "line01";

                    if (sldParam.Background.Fill.ForeColor.RGB > 200 * 65536 + 200 * 256 + 255)
                    {
                        newLine.Line.ForeColor.RGB = 0;
                        newLine2.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        newLine.Line.ForeColor.RGB = 16777215;
                        newLine2.Line.ForeColor.RGB = 16777215;
                    }
                    newLine.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                    newLine2.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                }
            }
        }

        /// <summary>
        /// Uses the first selected shape as a picture source. It is exported to a temporary PNG,
        /// and each other selected shape gets that PNG as its fill, resized to the source's size
        /// and offset using the source's centre. Target names carry a suffix during the work and
        /// are restored at the end, leaving the targets selected.
        /// </summary>
        public void button88_Click(object sender, RibbonControlEventArgs e)
        {

            Microsoft.Office.Interop.PowerPoint.Selection Sel = app.ActiveWindow.Selection; //获取选区
            // Path is empty for an unsaved presentation; then no separator is added and the PNG
            // name is used as a bare relative name.
            String filePath = app.ActivePresentation.Path;
            if (filePath.Length > 0) filePath += System.IO.Path.DirectorySeparatorChar;
            //判断选区是否合法
            if (Sel.Type !=
                  Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes||Sel.ShapeRange.Count<2)
            {
                MessageBox.Show("至少选中2个图形，并将矢量形状置于要裁剪的图片之上，形状不要旋转");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = Sel.ShapeRange;
            int nn = shapeRange.Count;
            // aliaList holds the original names of shapes 2 to n and aliaList2 their temporary
            // names, both in selection order, so index k in either list refers to shapeRange[k +
            // 2].
            List<String> aliaList = new List<String>();//创建别名数组以保存别名
            List<String> aliaList2 = new List<String>();

            Microsoft.Office.Interop.PowerPoint.Shape shape;

            //给图形一个别名
            for (int i = 2; i <= shapeRange.Count; i++)
            {
                aliaList.Add(shapeRange[i].Name);//保存别名
                // Appending the selection index keeps target names apart: two shapes both named
                // Rectangle 5 become Rectangle 5_2 and Rectangle 5_3, so the slide lookup below
                // reaches each one separately.
                shapeRange[i].Name = shapeRange[i].Name+"_"+i;
                aliaList2.Add(shapeRange[i].Name);//替换名字
            }
            shape = shapeRange[1];
            // Every target below loads this same PNG path, and the file is deleted once the loop
            // ends.
            shape.Export(filePath +
             "xshape" + ".png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);//用于切图
            for (int i = 2; i <= nn; i++)
            {
                // aliaList2[i - 2] is the temporary name given to shapeRange[i], so this fetches
                // that target from the slide.
                Shape myshapeR = currentSlide.Shapes[aliaList2[i - 2]];
                if (myshapeR.Rotation
              == 0)//没有旋转，直接切图
                {


                    // With TextureTile off, one copy of the picture is stretched over the fill
                    // instead of being repeated.
                    myshapeR.Fill.Visible = MsoTriState.msoTrue;
                    myshapeR.Fill.UserPicture(filePath + "xshape" + ".png");
                    myshapeR.Fill.TextureTile = MsoTriState.msoFalse;
                    myshapeR.Fill.RotateWithObject = MsoTriState.msoTrue;
                    // Offsets are computed before PictureWidth and PictureHeight change, so they
                    // use the picture size the fill starts with. Example: source Left 100 and
                    // Width 200 (centre x 200), target Left 150 and starting picture width 80 give
                    // PictureOffsetX = 200 − 150 − 40 = 10.
                    myshapeR.PictureFormat.Crop.PictureOffsetX = shape.Left +
                        shape.Width / 2 - myshapeR.Left - myshapeR.PictureFormat.Crop.PictureWidth / 2;
                    myshapeR.PictureFormat.Crop.PictureOffsetY = shape.Top +
                        shape.Height / 2 - myshapeR.Top -
                        myshapeR.PictureFormat.Crop.PictureHeight / 2;
                    // Sizing the picture to the source's height and width shows it at the size the
                    // source has on the slide.
                    myshapeR.PictureFormat.Crop.PictureHeight =
                      shape.Height;
                    myshapeR.PictureFormat.Crop.PictureWidth =
                      shape.Width;


                }

                 else//不是没有角度，旋转可回不来
                {
                    // Copy and PasteSpecial as PNG create a temporary picture of the rotated
                    // target, and Item(1) takes the first pasted shape. Copy replaces whatever was
                    // on the clipboard.
                    myshapeR.Copy();
                    Microsoft.Office.Interop.PowerPoint.Shape cprShape = currentSlide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse ).Item(1);
                    // Centring the temporary picture on the target gives the Left and Top that the
                    // offsets below measure from; a target centre x of 300 and a picture width of
                    // 260 give cprShape.Left 170.
                    cprShape.Left = myshapeR.Left + myshapeR.Width / 2 - cprShape.Width / 2;
                    cprShape.Top = myshapeR.Top + myshapeR.Height / 2 - cprShape.Height / 2;

                    myshapeR.Fill.Visible = MsoTriState.msoTrue;
                    myshapeR.Fill.UserPicture(filePath + "xshape" + ".png");
                    myshapeR.Fill.TextureTile = MsoTriState.msoFalse;
                    // Unlike the unrotated case, RotateWithObject is off here, so the fill does
                    // not turn with the shape's rotation.
                    myshapeR.Fill.RotateWithObject= MsoTriState.msoFalse;
                    myshapeR.PictureFormat.Crop.PictureOffsetX = shape.Left +
                        shape.Width / 2 - cprShape.Left - myshapeR.PictureFormat.Crop.PictureWidth/2;
                    myshapeR.PictureFormat.Crop.PictureOffsetY = shape.Top +
                        shape.Height / 2 - cprShape.Top -
                        myshapeR.PictureFormat.Crop.PictureHeight/2;
                    myshapeR.PictureFormat.Crop.PictureHeight =
                        shape.Height;
                    myshapeR.PictureFormat.Crop.PictureWidth =
                         shape.Width;
                    // The temporary picture is removed once the offsets have been computed from
                    // it.
                    cprShape.Delete();
                }
                   


            }

            // The PNG is deleted only after every target has loaded it.
            File.Delete(filePath + "xshape" + ".png");

            //别名换回来
            for (int i = 0; i < aliaList.ToArray().Count(); i++)
            {
                // Each temporary name in aliaList2[i] is looked up on the slide and given back the
                // original name in aliaList[i].
                currentSlide.Shapes[aliaList2[i]].Name = aliaList[i];
            }

            //选中图片
            currentSlide.Shapes.Range(aliaList.ToArray()).Select();

        }

        

        /// <summary>
        /// Follows the same three selection cases and colour rules as the thirds handler, but draws
        /// a cross: a vertical line at half the width and a horizontal line at half the height of
        /// the slide or of the first selected shape.
        /// </summary>
        public void button91_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Selection currenSelection = app.ActiveWindow.Selection;
            //如果选中了幻灯片，直接在幻灯片上添加辅助线
            if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)//没有选中元素的情况下
            {
                float w = app.ActivePresentation.PageSetup.SlideWidth;
                float h = app.ActivePresentation.PageSetup.SlideHeight;
                // On a 960 by 540 slide the vertical line runs at x 480 from top to bottom and the
                // horizontal one at y 270 across the full width.
                Microsoft.Office.Interop.PowerPoint.Shape newLine = currentSlide.Shapes.AddLine(w * 1 / 2, 0, w * 1 / 2, h);
                Microsoft.Office.Interop.PowerPoint.Shape newLine2 = currentSlide.Shapes.AddLine(0, h * 1 / 2, w, h * 1 / 2);
                newLine.Visible = MsoTriState.msoTrue;
                newLine2.Visible = MsoTriState.msoTrue;
                newLine.Name = "line01";
                newLine2.Name = "line01";
                // Same threshold as the thirds handler: backgrounds with high blue get black
                // lines, the rest white.
                if (currentSlide.Background.Fill.ForeColor.RGB > 200 * 65536 + 200 * 256 + 255)
                {
                    newLine.Line.ForeColor.RGB = 0;
                    newLine2.Line.ForeColor.RGB = 0;
                }
                else
                {
                    newLine.Line.ForeColor.RGB = 16777215;
                    newLine2.Line.ForeColor.RGB = 16777215;
                }
                newLine.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                newLine2.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            }

            else if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes) // 在选中形状的情况下
            {
                // 如果选中了一个形状，则获取其宽度、高度、左边到坐标原点的距离、上边到坐标原点的距离4个参数值，随后将设置辅助线的长度
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = currenSelection.ShapeRange;
                // Shapes selected inside a group come from ChildShapeRange; the cross is still
                // added to the slide.
                if (currenSelection.HasChildShapeRange)
                {
                    shapes = currenSelection.ChildShapeRange; // 当进入形状编辑模式，ShapeRange的集合的元素数量始终为1
                }
                Microsoft.Office.Interop.PowerPoint.Shape currentShape = shapes[1]; // 抓取选中的元素
                float wid = currentShape.Width; // 获取其宽度
                float hei = currentShape.Height; // 高度

                float top = currentShape.Top; // 上边到坐标原点的距离
                float left = currentShape.Left; // 左边


                // For a shape at Left 100, Top 50, 300 wide and 90 high, the vertical line is at x
                // 250 from y 50 to 140, and the horizontal one is at y 95 from x 100 to 400.
                Microsoft.Office.Interop.PowerPoint.Shape newLine = currentSlide.Shapes.AddLine(left + wid * 1 / 2, top, left + wid * 1 / 2, top + hei);
                Microsoft.Office.Interop.PowerPoint.Shape newLine2 = currentSlide.Shapes.AddLine(left, top + hei * 1 / 2, left + wid, top + hei * 1 / 2);
                //改变辅助线颜色
                newLine.Visible = MsoTriState.msoTrue;
                newLine2.Visible = MsoTriState.msoTrue;
                newLine.Name = "line01";
                newLine2.Name = "line01";

                // A selected line uses the background rule; any other shape has its fill colour
                // turned into the guide colour, as in the thirds handler.
                if (currentShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)//如果选中的形状为辅助线
                {
                    if (currentSlide.Background.Fill.ForeColor.RGB > 200 * 65536 + 200 * 256 + 255)
                    {
                        newLine.Line.ForeColor.RGB = 0;
                        newLine2.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        newLine.Line.ForeColor.RGB = 16777215;
                        newLine2.Line.ForeColor.RGB = 16777215;
                    }
                }
                else//不是辅助线
                {
                    // Byte decoding matches the thirds handler: red low, green middle, blue high.
                    int originRGB = currentShape.Fill.ForeColor.RGB;
                    int R = originRGB % 256;
                    int G = (originRGB / 256) % 256;
                    int B = ((originRGB / 256) / 256) % 256;
                    int originHSL = pb.Rgb2Hsl(R, G, B);//转成HSL

                    //提取hsl值
                    int H0 = originHSL % 256;
                    int S0 = (originHSL / 256) % 256;
                    int L0 = ((originHSL / 256) / 256) % 256;

                    //调整饱和度
                    int S = 0;
                    // L0 above 200 makes the third argument 0, otherwise 255.
                    if (L0 > 200)
                        S = 0;
                    else
                        S = 255;

                    //合并，转为十进制
                    int lineColor = pb.Hsl2Rgb(H0, S0, S);
                    newLine.Line.ForeColor.RGB = lineColor;
                    newLine2.Line.ForeColor.RGB = lineColor;
                }


                //改变辅助线样式, msoLineDash表示为虚线
                newLine.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                newLine2.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            }
            else if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {

                // Each selected slide gets its own cross, coloured against that slide's own
                // background.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sldParam in currenSelection.SlideRange)
                {
                    float w = app.ActivePresentation.PageSetup.SlideWidth;
                    float h = app.ActivePresentation.PageSetup.SlideHeight;
                    Microsoft.Office.Interop.PowerPoint.Shape newLine = sldParam.Shapes.AddLine(w * 1 / 2, 0, w * 1 / 2, h);
                    Microsoft.Office.Interop.PowerPoint.Shape newLine2 = sldParam.Shapes.AddLine(0, h * 1 / 2, w, h * 1 / 2);
                    newLine.Visible = MsoTriState.msoTrue;
                    newLine2.Visible = MsoTriState.msoTrue;
                    newLine.Name = "line01";
                    newLine2.Name = "line01";
                    if (sldParam.Background.Fill.ForeColor.RGB > 200 * 65536 + 200 * 256 + 255)
                    {
                        newLine.Line.ForeColor.RGB = 0;
                        newLine2.Line.ForeColor.RGB = 0;
                    }
                    else
                    {
                        newLine.Line.ForeColor.RGB = 16777215;
                        newLine2.Line.ForeColor.RGB = 16777215;
                    }
                    newLine.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                    newLine2.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                }
            }
        }

        /// <summary>
        /// Copies a colour from the first item of the selection to the rest. For text it copies the
        /// first character's font colour. For a lone group it copies the first member's fill or
        /// outline colour to the other members. For other shape selections it copies the first
        /// shape's fill or outline colour to the other shapes.
        /// </summary>
        public void button93_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection currenSelection = app.ActiveWindow.Selection;
            //选中文字可多选
            if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone || currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)//没有选中元素的情况下
            {
                MessageBox.Show("支持的情形有：" + System.Environment.NewLine + "1.选中至少2个纯色形状，且第1个形状不能是组合" + System.Environment.NewLine
                    + "2.只选中一个组合" + System.Environment.NewLine + "3.选中一个组合内2个以上形状" + System.Environment.NewLine + "4.选中文字");
            }

            else if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && currenSelection.ShapeRange.Count==1 &&
                currenSelection.ShapeRange.HasTextFrame==MsoTriState.msoTrue && currenSelection.ShapeRange.TextFrame.HasText==MsoTriState.msoTrue ||
                currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionText) // 选中文字用以改变文字颜色，设置文字颜色必须使用TextRange对象
            {
                // countN is the character count of Text; the first character's colour is written
                // to Characters(i, -1) for i from 2 to countN, so single-character text leaves the
                // loop unrun.
                Microsoft.Office.Interop.PowerPoint.TextRange myTextRange = currenSelection.TextRange;
                int countN = myTextRange.Text.Count();
                int colorCopy = myTextRange.Characters(1, -1).Font.Color.RGB;
                for (int i = 2; i <= countN; i++)
                {
                    myTextRange.Characters(i, -1).Font.Color.RGB = colorCopy;
                }
            }

            //选中组合：只有一个组合，选中一个组合内2个以上形状，都只应用于那个第一形状
            //选中形状
            else if (currenSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes||
                (currenSelection.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup )
                &&(currenSelection.ShapeRange.Count == 1 ||
                (currenSelection.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                || currenSelection.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                || currenSelection.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoPicture 
                ||currenSelection.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                && currenSelection.ShapeRange.Count >= 2))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = currenSelection.ShapeRange;
                // For shapes picked inside a group, ChildShapeRange holds them, so the colour is
                // copied among those members rather than onto the group itself.
                if (currenSelection.HasChildShapeRange)
                {
                    shapes = currenSelection.ChildShapeRange; // 当进入形状编辑模式，ShapeRange的集合的元素数量始终为1
                }

                int count = shapes.Count;
                #region 选中组合
                // For a single selected group, its first member is the colour source and members 2
                // to GroupItems.Count are the targets.
                if (count == 1 && shapes[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup) //只选中一个组合：使用第一个组合内形状的颜色
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[1].GroupItems[1];
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape||
                        shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                    {
                        if (shape.Fill.Visible == MsoTriState.msoTrue)//如果是填充
                        {
                            // Solid and gradient sources both pass, but only ForeColor.RGB is
                            // copied and each target is switched to a solid fill, so a gradient
                            // source gives plain solid targets.
                            if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid || shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                            {//只支持填充色
                                for (int i = 2; i <= shapes[1].GroupItems.Count; i++)
                                {
                                    shapes[1].GroupItems[i].Fill.Visible = MsoTriState.msoTrue;
                                    shapes[1].GroupItems[i].Fill.Solid();
                                    shapes[1].GroupItems[i].Fill.ForeColor.RGB = shape.Fill.ForeColor.RGB;

                                }
                                // Returning here skips the outline fallback and the message.
                                return;
                            }
                        }
                    }
                    // Shapes with no fill fall back to copying the outline colour.
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine || shape.Fill.Visible == MsoTriState.msoFalse)
                    {
                        // The outline colour is copied only when the source's outline is visible,
                        // and each target's outline is made visible before it is coloured.
                        if (shape.Line.Visible == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= shapes[1].GroupItems.Count; i++)
                            {
                                shapes[1].GroupItems[i].Line.Visible = MsoTriState.msoTrue;
                                shapes[1].GroupItems[i].Line.ForeColor.RGB = shape.Line.ForeColor.RGB;
                            }
                            return;
                        }
                    }
                    // Reached when the source's fill is visible but neither solid nor gradient, or
                    // when it has neither a usable fill nor a visible outline.
                    MessageBox.Show("只支持纯色");
                }

                #endregion
                #region 选中的不是组合
                else
                {
                    // Otherwise shapes[1] is the source and shapes 2 to count are the targets. A
                    // single non-group shape with a solid or gradient fill changes nothing and
                    // returns without a message.
                    Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[1];
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                        || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                        || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                    {
                        if (shape.Fill.Visible == MsoTriState.msoTrue)//如果是填充
                        {
                            if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid ||
                                shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                            {//只支持填充色
                                for (int i = 2; i <= count; i++)
                                {
                                    shapes[i].Fill.Visible = MsoTriState.msoTrue;
                                    shapes[i].Fill.Solid();
                                    shapes[i].Fill.ForeColor.RGB = shape.Fill.ForeColor.RGB;

                                }
                                return;
                            }
                        }
                    }
                    // Short-circuiting means Fill.Visible is not read for a line; a line, or a
                    // shape with a hidden fill, passes on its outline colour.
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                        || shape.Fill.Visible == MsoTriState.msoFalse)
                    {
                        if (shape.Line.Visible == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= count; i++)
                            {
                                shapes[i].Line.Visible = MsoTriState.msoTrue;
                                shapes[i].Line.ForeColor.RGB = shape.Line.ForeColor.RGB;
                            }
                            return;
                        }
                    }
                    MessageBox.Show("只支持纯色");
                }


                #endregion
            }
        }

        /// <summary>
        /// Creates and shows a Time_Clock only when the time field is null or holds a disposed
        /// form, so at most one live instance is kept; the button is disabled after the window is
        /// shown.
        /// </summary>
        public void button25_Click(object sender, RibbonControlEventArgs e)
        {
            if (time==null || time.IsDisposed)
            {
                time = new Time_Clock();
                System.Windows.Forms.NativeWindow.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                time.Show();
                this.button25.Enabled = false;
            }
        }

        /// <summary>
        /// Same single-instance pattern for Time_Count, held in time_count, with this button
        /// disabled after showing it.
        /// </summary>
        public void button26_Click(object sender, RibbonControlEventArgs e)
        {
            if (time_count == null || time_count.IsDisposed)
            {
                time_count = new Time_Count();
                System.Windows.Forms.NativeWindow.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                time_count.Show();
                this.button26.Enabled = false;
            }
        }

        /// <summary>
        /// Same single-instance pattern for OK_Fast, held in ok_fast, with this button disabled
        /// after showing it.
        /// </summary>
        public void button90_Click(object sender, RibbonControlEventArgs e)
        {
            if (ok_fast == null || ok_fast.IsDisposed)
            {
                ok_fast = new OK_Fast();
                System.Windows.Forms.NativeWindow.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                ok_fast.Show();
                this.button90.Enabled = false;
            }
        }
    }


}
