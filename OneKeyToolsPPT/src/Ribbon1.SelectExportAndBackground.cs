/*
 * Ribbon click handlers that act on the selection in the active window. They select every other
 * shape or slide by position parity, export selected slides as one tall JPEG, and turn selected
 * shapes into darkened full-slide backgrounds. Others open the align and table tool windows, zero
 * text margins and save the checkBox2 setting. Every handler reads app, which Ribbon1_Load sets,
 * so the ribbon must have loaded first. The two window handlers disable their own ribbon button.
 * OK_Fast finds these handlers by name through reflection, which needs them to be public.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Selects the shapes or slides whose position has the same parity as the first selected
        /// one, not the complement of the selection. Example: a first selected shape at Z position
        /// 3 gives fanxiang 1, so shapes at 1, 3, 5 and so on become the new selection.
        /// </summary>
        public void button65_Click(object sender, RibbonControlEventArgs e)
        {
            //第一步先反向选中
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)//对象
            {
                //选中当前幻灯片
                PowerPoint.Slide currentslide = app.ActiveWindow.View.Slide;
                //用于保存选中的数字。反向要用
                List<string> objectList = new List<string>();

                int fanxiang = 0;//用于记录反向
                //先得到选中的对象
                PowerPoint.ShapeRange shpRng = sel.ShapeRange;
                //判断选中对象所在组
                if (sel.HasChildShapeRange)
                {
                    // For a shape picked inside a group, the parity test runs over the members of
                    // that group, and their names are collected.
                    shpRng = sel.ChildShapeRange;
                    //得到这个范围的Z值
                    fanxiang = shpRng[1].ZOrderPosition % 2;
                    //重复添加数字
                    for (int i = 1; i <= shpRng[1].ParentGroup.GroupItems.Count; i++)
                    {
                        //如果奇偶值相同就添加
                        if (shpRng[1].ParentGroup.GroupItems[i].ZOrderPosition % 2 == fanxiang)
                            objectList.Add(shpRng[1].ParentGroup.GroupItems[i].Name);
                    }
                }
                else
                {
                    //得到这个范围的Z值
                    fanxiang = shpRng[1].ZOrderPosition % 2;
                    for (int i = 1; i <= currentslide.Shapes.Count; i++)
                    {
                        //如果奇偶值相同就添加
                        if (currentslide.Shapes[i].ZOrderPosition % 2 == fanxiang)
                            objectList.Add(currentslide.Shapes[i].Name);
                    }
                }
                //用最简单的方式选反向
                currentslide.Shapes.Range
                    (objectList.ToArray()).Select(Microsoft.Office.Core.MsoTriState.msoTrue);
            }
            else if (sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)//还可以选幻灯片
            {
                dynamic currentPPT = app.ActivePresentation.Slides;
                //用于保存选中的数字。反向要用
                List<int> objectList = new List<int>();
                //用于记录反向
                int fanxiang = sel.SlideRange[1].SlideIndex % 2;
                // Slides are picked by SlideIndex parity: with slide 2 first in the selection,
                // slides 2, 4, 6 and so on are selected.
                for (int i = 1; i <= currentPPT.Count; i++)
                {
                    //如果奇偶值相同就添加
                    if (currentPPT[i].SlideIndex % 2 == fanxiang)
                        objectList.Add(currentPPT[i].SlideIndex);
                }
                currentPPT.Range(objectList.ToArray()).Select();
            }
            else
            {
                //选中当前幻灯片
                PowerPoint.Slide currentslide = app.ActiveWindow.View.Slide;
                //用于保存选中的数字。反向要用
                List<string> objectList = new List<string>();

                // This branch covers the other selection types, such as text being edited or
                // nothing selected.
                int fanxiang = 0;//用于记录反向
                //先得到选中的对象
                PowerPoint.ShapeRange shpRng = null;
                //判断选中对象所在组
                if (sel.HasChildShapeRange)
                {
                    shpRng = sel.ChildShapeRange;
                    //得到这个范围的Z值
                    fanxiang = shpRng[1].ZOrderPosition % 2;
                    //重复添加数字
                    for (int i = 1; i <= shpRng[1].ParentGroup.GroupItems.Count; i++)
                    {
                        //如果奇偶值相同就添加
                        if (shpRng[1].ParentGroup.GroupItems[i].ZOrderPosition % 2 == fanxiang)
                            objectList.Add(shpRng[1].ParentGroup.GroupItems[i].Name);
                    }
                }
                else
                {
                    // With no group involved, the shapes at odd Z positions (1, 3, 5 …) are
                    // collected, whatever was selected.
                    for (int i = 1; i <= currentslide.Shapes.Count; i++)
                    {
                        //如果奇偶值相同就添加
                        if (currentslide.Shapes[i].ZOrderPosition % 2 == 1)
                            objectList.Add(currentslide.Shapes[i].Name);
                    }
                }
                //用最简单的方式选反向
                currentslide.Shapes.Range
                    (objectList.ToArray()).Select(Microsoft.Office.Core.MsoTriState.msoTrue);
            }
        }

        /// <summary>
        /// Exports each selected slide to a temporary JPEG, draws it into one bitmap below the
        /// previous slide and deletes the temporary file. The combined image is saved in a folder
        /// beside the presentation, and that folder is then opened. File names start at the
        /// folder's file count plus one and count up until unused, so existing images are not
        /// overwritten. Any selection other than none or slides does nothing.
        /// </summary>
        public void button163_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;

            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone)
            {
                System.Windows.Forms.MessageBox.Show("请选中要导出的幻灯片");
                return;
            }
            else if (sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // The presentation name, with its extension removed, names both the folder and the
                // image files.
                string pptname = app.ActivePresentation.Name;
                //判断幻灯片是不是有后缀
                if (pptname.Contains(".pptx"))
                    pptname = pptname.Replace(".pptx", "");
                // .pptx is removed first; removing .ppt first would turn "a.pptx" into "ax".
                if (pptname.Contains(".ppt"))
                    pptname = pptname.Replace(".ppt", "");
                //保存文件的路径
                string path = app.ActivePresentation.Path + System.IO.Path.DirectorySeparatorChar + pptname + " 的幻灯片" + System.IO.Path.DirectorySeparatorChar;
                float pptw = app.ActivePresentation.PageSetup.SlideWidth;
                float ppth = app.ActivePresentation.PageSetup.SlideHeight;
                //取得要导出的宽度与清晰度
                int wid = Properties.Settings.Default.pwidth;
                float dpi = Properties.Settings.Default.dpi;
                // Example: a 960 by 540 slide at the default width 1280 gives hei 720, and three
                // selected slides give a 1280 by 2160 canvas.
                int hei = (int)((wid * ppth) / pptw);
                //判断路径是否存在
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);
                //先导出为图片
                System.Drawing.Bitmap bit = new System.Drawing.Bitmap(wid, hei * sel.SlideRange.Count);
                //设置清晰度
                bit.SetResolution(dpi, dpi);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bit);
                //重新计数
                int imageNum;
                //HAHA，拼接图片哦！
                for (int i = 1; i <= sel.SlideRange.Count; i++)
                {
                    //选中幻灯片
                    var ppt = sel.SlideRange[i];
                    //定义目录对象名
                    System.IO.DirectoryInfo dir;
                    //实例化的时候，给定目录的路径
                    dir = new System.IO.DirectoryInfo(path);
                    //得到目录里的文件
                    int slideNum = dir.GetFiles().Length + 1;
                    while (System.IO.File.Exists(path + pptname + "_" + slideNum + ".jpg")) slideNum++;
                    //图片名加后缀
                    string seeimg = pptname + "_" + slideNum;
                    //导出图片
                    ppt.Export(path + seeimg + ".jpg", "jpg", wid, hei);
                    //放入画布
                    System.Drawing.Bitmap b = new System.Drawing.Bitmap(path + seeimg + ".jpg");
                    // Slide i is drawn at y = (i - 1) × hei, so slides stack top to bottom in
                    // selection order.
                    g.DrawImage(b, 0, (i - 1) * hei, wid, hei);
                    // The bitmap is disposed before the delete, because a bitmap loaded from a
                    // file keeps that file open.
                    b.Dispose();
                    //删除文件
                    System.IO.File.Delete(path + seeimg + ".jpg");
                }

                //定义目录对象名
                System.IO.DirectoryInfo saveDir;
                //实例化的时候，给定目录的路径
                saveDir = new System.IO.DirectoryInfo(path);
                //得到目录里的文件
                imageNum = saveDir.GetFiles().Length + 1;
                while (System.IO.File.Exists(path + pptname + "_" + imageNum + ".jpg")) imageNum++;

                //保存并且释放
                bit.Save(path + pptname + "_" + imageNum + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                g.Dispose();
                bit.Dispose();
                System.Diagnostics.Process.Start("Explorer.exe", path);
            }
        }

        /// <summary>
        /// For each selected shape, pastes a PNG copy, crops it to the slide's aspect ratio, scales
        /// it to fill the slide, sends it to the back and darkens it. It then centres the original
        /// shape and groups it with that picture.
        /// </summary>
        public void button171_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                //选中当前幻灯片
                PowerPoint.Slide currentslide = app.ActiveWindow.View.Slide;
                float pptw = app.ActivePresentation.PageSetup.SlideWidth;
                float ppth = app.ActivePresentation.PageSetup.SlideHeight;

                // The shapes are listed before any paste, so the loop works only on the shapes
                // selected at the start.
                List<PowerPoint.Shape> shplist = new List<PowerPoint.Shape>();
                foreach (PowerPoint.Shape shape in sel.ShapeRange)
                {
                    shplist.Add(shape);
                }
                for (int i = 0; i < shplist.Count; i++)
                {
                    //先复制
                    shplist[i].Copy();
                    //粘贴高分辨率图片
                    currentslide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse);
                    // The pasted picture is taken as the last shape in the slide's Shapes
                    // collection.
                    PowerPoint.Shape backdrop = currentslide.Shapes[currentslide.Shapes.Count];
                    // wb and hb are half the width or height beyond the slide's ratio. Example:
                    // for a 960 by 540 slide and an 800 by 600 picture, wb is about −133 and hb is
                    // 75, so 75 is cropped from top and bottom, leaving 800 by 450 before it is
                    // scaled to the slide width.
                    float wb = (backdrop.Width - (pptw / ppth) * backdrop.Height) / 2;
                    float hb = (backdrop.Height - (ppth / pptw) * backdrop.Width) / 2;
                    // A wide picture is scaled to the slide width and a tall one to the slide
                    // height; when the first difference is negative, the other pair of sides is
                    // cropped.
                    if (backdrop.Width >= backdrop.Height)
                    {
                        if (wb >= 0)
                        {
                            backdrop.PictureFormat.CropLeft = wb;
                            backdrop.PictureFormat.CropRight = wb;
                        }
                        else
                        {
                            backdrop.PictureFormat.CropTop = hb;
                            backdrop.PictureFormat.CropBottom = hb;
                        }
                        backdrop.Width = pptw;
                    }
                    else
                    {
                        if (hb >= 0)
                        {
                            backdrop.PictureFormat.CropTop = hb;
                            backdrop.PictureFormat.CropBottom = hb;
                        }
                        else
                        {
                            backdrop.PictureFormat.CropLeft = wb;
                            backdrop.PictureFormat.CropRight = wb;
                        }
                        backdrop.Height = ppth;
                    }
                    backdrop.Left = 0;
                    backdrop.Top = 0;
                    backdrop.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendToBack);
                    // Brightness runs from 0 to 1 with 0.5 as normal, so 0.2 darkens the
                    // background.
                    backdrop.PictureFormat.Brightness = 0.2f;
                    //定位回来
                    shplist[i].Left = (pptw / 2) - (shplist[i].Width / 2);
                    shplist[i].Top = (ppth / 2) - (shplist[i].Height / 2);
                    //获取选择名称
                    List<string> namelist = new List<string>();
                    namelist.Add(shplist[i].Name);
                    namelist.Add(backdrop.Name);
                    // Grouping keeps the original shape and its background together on the slide.
                    currentslide.Shapes.Range(namelist.ToArray()).Group();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中图片");
                return;
            }
        }

        /// <summary>
        /// Opens the align window and disables this button; Align_Classics re-enables it when it
        /// closes.
        /// </summary>
        public void button73_Click(object sender, RibbonControlEventArgs e)
        {
            OneKeyTools_PPT.Align_Classics myForm = null;
            if ((myForm == null || myForm.IsDisposed))
            {
                myForm = new OneKeyTools_PPT.Align_Classics();
                System.Windows.Forms.NativeWindow.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                myForm.Show();
            }
            button73.Enabled = false;
        }

        /// <summary>
        /// Opens the Table_Calculation window and disables this button.
        /// </summary>
        public void button74_Click(object sender, RibbonControlEventArgs e)
        {
            OneKeyTools_PPT.Table_Calculation myForm = null;
            if ((myForm == null || myForm.IsDisposed))
            {
                myForm = new OneKeyTools_PPT.Table_Calculation();
                System.Windows.Forms.NativeWindow.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                myForm.Show();
            }
            button74.Enabled = false;
        }

        /// <summary>
        /// Sets all four text margins to zero on the selected shapes, or on every shape of the
        /// selected slides; shapes without a text frame are skipped.
        /// </summary>
        public void button76_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {

                PowerPoint.Slide currentslide = app.ActiveWindow.View.Slide;
                PowerPoint.ShapeRange shprg = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    // Inside a group only the picked members are changed.
                    shprg = sel.ChildShapeRange;
                }
                for (int i = 1; i <= shprg.Count; i++)
                {
                    var shp = shprg[i];
                    if (shp.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue) continue;
                    shp.TextFrame2.MarginLeft = 0;
                    shp.TextFrame2.MarginRight = 0;
                    shp.TextFrame2.MarginTop = 0;
                    shp.TextFrame2.MarginBottom = 0;
                }
            }
            else if (sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                foreach (PowerPoint.Slide slide in sel.SlideRange)
                {
                    foreach (PowerPoint.Shape shp in slide.Shapes)
                    {
                        if (shp.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue) continue;
                        shp.TextFrame2.MarginLeft = 0;
                        shp.TextFrame2.MarginRight = 0;
                        shp.TextFrame2.MarginTop = 0;
                        shp.TextFrame2.MarginBottom = 0;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中文本框或包含文本框的幻灯片");
                return;
            }

        }

        /// <summary>
        /// Saves the checkbox state to the user setting fontcan at once; Ribbon1_Load reads it back
        /// into checkBox2 on the next load.
        /// </summary>
        public void checkBox2_Click(object sender, RibbonControlEventArgs e)
        {
            if (checkBox2.Checked)
            {
                OneKeyTools_PPT.Properties.Settings.Default.fontcan = true;
                OneKeyTools_PPT.Properties.Settings.Default.Save();
            }
            else
            {
                OneKeyTools_PPT.Properties.Settings.Default.fontcan = false;
                OneKeyTools_PPT.Properties.Settings.Default.Save();
            }
        }

    }
}

#pragma warning restore 1591
