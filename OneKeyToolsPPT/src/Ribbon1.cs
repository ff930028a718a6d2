/*
 * Ribbon click handlers that act on the shapes selected in the active PowerPoint window: they
 * merge texts, split a gradient into colour swatches or build one from swatches, and label shapes
 * with their fill colour as numbers. Each handler reads the selection itself. It uses the child
 * shape range when shapes inside a group are selected and the top-level range otherwise. It shows
 * a message box and returns early when the selection does not fit. The handlers share no state
 * with each other beyond the app and pb members they read, so they can run in any order.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Collections.Generic;
using System.Windows.Forms;



namespace OneKeyTools_PPT
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        #region 组合文本框
        /// <summary>
        /// Creates one new text box holding the text of every selected shape and leaves the source
        /// shapes in place.
        /// </summary>
        public void button34_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;//当前选择
            Slide current = app.ActiveWindow.View.Slide;//当前页面
            //幻灯片里没有选中文本框
            if (selection.Type != PpSelectionType.ppSelectionShapes
                || (selection.HasChildShapeRange ? selection.ChildShapeRange : selection.ShapeRange).Count < 2)
            {
                MessageBox.Show("请选中至少2个文本框");
                return;
            }
            var shaperange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                shaperange = selection.ChildShapeRange;
            // The position and size come from the top-level ShapeRange even when the text is read
            // from ChildShapeRange. This is the right edge (Left + Width) of the last shape, so
            // the new box starts just right of it.
            var widtht = selection.ShapeRange[selection.ShapeRange.Count].Left + selection.ShapeRange[selection.ShapeRange.Count].Width;
            // Width is the first shape's width times half the shape count, e.g. four shapes with
            // the first 100 wide give a box 200 wide; top and height copy the first shape.
            var newTextFrame = current.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal,
                widtht, selection.ShapeRange[1].Top, selection.ShapeRange[1].Width * selection.ShapeRange.Count / 2, selection.ShapeRange[1].Height);
            var tf2 = newTextFrame.TextFrame2;
            //以此复制文本框的内容
            for (int i = shaperange.Count, j = 1; j <= i; j++)
            {
                // The texts are joined directly with no separator, in selection order; a shape
                // without a text frame (a picture, a line) adds nothing.
                if (shaperange[j].HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                    tf2.TextRange.Text += shaperange[j].TextFrame2.TextRange.Text;
                // Set on each pass, so after the loop the box has grown to fit the full joined
                // text.
                tf2.AutoSize = Microsoft.Office.Core.MsoAutoSize.msoAutoSizeShapeToFitText;
            }
        }
        #endregion


        #region 渐变色拆分
        /// <summary>
        /// Turns each stop of the first selected shape's gradient into its own borderless
        /// rectangle, with that stop's colour and transparency.
        /// </summary>
        public void button35_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;//当前选择
            // Fill.Type is read for the whole range, so a mixed selection or one with no gradient
            // fill is turned away here.
            if (selection.Type == PpSelectionType.ppSelectionNone || selection.Type == PpSelectionType.ppSelectionSlides ||
                (!selection.HasChildShapeRange && selection.ShapeRange.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillGradient)
                || (selection.HasChildShapeRange && selection.ChildShapeRange.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillGradient))
            {
                MessageBox.Show("请先选中一个带渐变填充的矢量形状");
                return;
            }
            var shaperange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                shaperange = selection.ChildShapeRange;
            // Only the first shape is split; any other selected shapes are ignored.
            var shape = shaperange[1];//渐变图形        
            List<int> colors = new List<int>();
            foreach (Microsoft.Office.Core.GradientStop gd in shape.Fill.GradientStops)
            {
                colors.Add(gd.Color.RGB);
            }
            for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
            {
                Microsoft.Office.Core.GradientStop grads = shape.Fill.GradientStops[i];//每个渐变节点
                Slide current = app.ActiveWindow.View.Slide;//当前页面
                // Swatches stack in a column at x = 820, each 100 by 50; with three stops their
                // tops are 0, 50 and 100.
                var newShape = current.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 820, 50 * (i - 1), 100, 50);//新建一个图形
                newShape.Fill.ForeColor.RGB = grads.Color.RGB;//设置图形填充
                newShape.Fill.Transparency = grads.Transparency;
                newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
        }
        #endregion

        #region 矢量形状色卡渐变合成
        /// <summary>
        /// Builds a new 100 by 100 rectangle whose horizontal gradient has one stop per source
        /// shape, taken from each shape's fore colour and transparency. With a single selected
        /// shape, the members of that group are the sources instead.
        /// </summary>
        public void button36_Click(object sender, RibbonControlEventArgs e)
        {
            Slide current = app.ActiveWindow.View.Slide;//当前页面
            var selection = app.ActiveWindow.Selection;//当前选择
            if (selection.Type == PpSelectionType.ppSelectionNone || selection.Type == PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("请选择至少两个纯色矢量形状");
                return;
            }
            var shaperange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                shaperange = selection.ChildShapeRange;
            var colornum = shaperange.Count;
            if (colornum == 1)
            {
                if (shaperange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    colornum = shaperange[1].GroupItems.Count;
                    Shape newShape = current.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 720, 0, 100, 100);//新建一个图形
                    newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    // Gives the rectangle a gradient to work on; the stops it starts with are
                    // removed after the inserts.
                    newShape.Fill.OneColorGradient(Microsoft.Office.Core.MsoGradientStyle.msoGradientHorizontal, 1, 1.0f);
                    for (int i = 2; i <= colornum + 1; i++)
                    {
                        // Stops are spread evenly from 0 to 1 at (i - 2) / (colornum - 1); three
                        // colours land at 0, 0.5 and 1. They are inserted at index i, after the
                        // stop already at index 1, and the last argument sets brightness to 0.
                        newShape.Fill.GradientStops.Insert2(shaperange[1].GroupItems[i - 1].Fill.ForeColor.RGB, (i - 2.0f) / (colornum - 1), shaperange[1].GroupItems[i - 1].Fill.Transparency, i, 0.0f);
                        
                    }
                    // Removing index 1 drops the stop that came before the inserted ones. That
                    // shifts the inserted stops to 1..colornum, so the next Delete at colornum + 1
                    // removes the stop right after them.
                    newShape.Fill.GradientStops.Delete(1);
                    newShape.Fill.GradientStops.Delete(colornum + 1);
                }
                else
                {
                    MessageBox.Show("请选中两个纯色矢量形状");
                    return;
                }
            }
            else
            {
                // Same gradient build as the group case, with the selected shapes themselves as
                // colour sources in selection order.
                Shape newShape = current.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 720, 0, 100, 100);//新建一个图形
                newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                newShape.Fill.OneColorGradient(Microsoft.Office.Core.MsoGradientStyle.msoGradientHorizontal, 1, 1.0f);
                for (int i = 2; i <= colornum + 1; i++)
                {
                    newShape.Fill.GradientStops.Insert2(shaperange[i - 1].Fill.ForeColor.RGB, (i - 2.0f) / (colornum - 1), shaperange[i - 1].Fill.Transparency, i, 0.0f);
                }
                newShape.Fill.GradientStops.Delete(1);
                newShape.Fill.GradientStops.Delete(colornum + 1);
            }
        }
        #endregion

        #region 矢量颜色转文本
        /// <summary>
        /// Replaces each selected shape's text with its fill colour as "r,g,b". It goes one level
        /// into groups and labels each member.
        /// </summary>
        public void button37_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;//当前选择
            if (selection.Type == PpSelectionType.ppSelectionNone || selection.Type == PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("选中至少1个纯色矢量形状");
                return;
            }
            var shaperange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                shaperange = selection.ChildShapeRange;
            var lenth = shaperange.Count;
            for (int i = 1; i <= lenth; i++)
            {
                
                if (shaperange[i].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    for (int j = 1; j <= shaperange[i].GroupItems.Count; j++)
                    {
                        var rgb = shaperange[i].GroupItems[j].Fill.ForeColor.RGB;//获取RGB码
                        // ForeColor.RGB packs red in the low byte, then green, then blue. For
                        // example, 16744512 gives r = 64, g = 128 and b = 255, and the label is
                        // "64,128,255".
                        int r = rgb % 256;
                        int g = (rgb / 256) % 256;
                        int b = (rgb / 256 / 256) % 256;
                        shaperange[i].GroupItems[j].TextFrame2.DeleteText();//删除原有文本
                        // Writes the colour string into the text frame that DeleteText has just
                        // emptied.
                        shaperange[i].GroupItems[j].TextFrame2.TextRange.Characters[-1, -1].Text = r + "," + g + "," + b;
                    }
                }
                else
                {
                    var rgb = shaperange[i].Fill.ForeColor.RGB;//获取RGB码
                    int r = rgb % 256;
                    int g = (rgb / 256) % 256;
                    int b = (rgb / 256 / 256) % 256;
                    shaperange[i].TextFrame2.DeleteText();//删除原有文本
                    shaperange[i].TextFrame2.TextRange.Characters[-1, -1].Text = r + "," + g + "," + b;
                }
            }
           

        }
        #endregion

        #region 矢量颜色转HSL
        /// <summary>
        /// Labels each selected shape, or each member of a selected group, with its fill colour
        /// converted by pb.Rgb2Hsl and written as "h,s,l".
        /// </summary>
        public void button38_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;//当前选择
            if (selection.Type == PpSelectionType.ppSelectionNone || selection.Type == PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("选中至少1个纯色矢量形状");
                return;
            }
            var shaperange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                shaperange = selection.ChildShapeRange;
            var lenth = shaperange.Count;
            for (int i = 1; i <= lenth; i++)
            {
               
                if (shaperange[i].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    for (int j = 1; j <= shaperange[i].GroupItems.Count; j++)
                    {
                        var shape = shaperange[i].GroupItems[j];
                        var rgb = shape.Fill.ForeColor.RGB;//获取RGB码
                        int r = rgb % 256;
                        int g = (rgb / 256) % 256;
                        int b = (rgb / 256 / 256) % 256;
                        // The RGB bytes are unpacked as in the RGB handler before they are passed
                        // on.
                        var hsl = pb.Rgb2Hsl(r,g,b);
                        // The returned int is read back the same way: the low byte is h, the next
                        // is s, the third is l.
                        var h = hsl % 256;
                        var s = (hsl / 256) % 256;
                        var l = (hsl / 256 / 256) % 256;
                        // Unlike the RGB handler, this does not call DeleteText first.
                        shape.TextFrame2.TextRange.Characters[-1, -1].Text = h + "," + s + "," + l;
                    }
                }
                else
                {
                    var shape = shaperange[i];
                    var rgb = shape.Fill.ForeColor.RGB;//获取RGB码
                    int r = rgb % 256;
                    int g = (rgb / 256) % 256;
                    int b = (rgb / 256 / 256) % 256;
                    var hsl = pb.Rgb2Hsl(r, g, b);
                    var h = hsl % 256;
                    var s = (hsl / 256) % 256;
                    var l = (hsl / 256 / 256) % 256;
                    shape.TextFrame2.TextRange.Characters[-1, -1].Text = h + "," + s + "," + l;

                }
            }
        }
        #endregion
    }
}
