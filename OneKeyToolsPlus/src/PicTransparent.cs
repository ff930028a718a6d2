/*
 * Fades the transparency of a picture and puts the result on a PowerPoint slide. The picture comes
 * from the selected slide shape, which is copied and read back from the clipboard as EMF or PNG,
 * or from an image file. It is kept as the base image `img`, while `pictureBox1` shows the working
 * result. A percent from 0 to 100, set by the slider or by Enter in the text box, drives
 * `ChangeColor`, which rebuilds the shown image from the base. Changing direction or flipping
 * folds the shown result into the base and resets the percent to 0, so successive fades stack.
 * Export pastes the shown image onto the current slide, in place of the source shape when there is
 * one.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class PicTransparent : FormPlus
    {
        /// <summary>
        /// PowerPoint application that owns the selection, the slides and the clipboard paste used
        /// below.
        /// </summary>
        private PPT.Application app = Globals.ThisAddIn.Application;
        /// <summary>
        /// Base picture that every fade starts from; pictureBox1.Image may be a faded copy of it or
        /// the same object.
        /// </summary>
        private Image img;
        /// <summary>
        /// Slide shape the picture was imported from, or null for a picture loaded from a file;
        /// export takes its size and place and deletes it.
        /// </summary>
        private PPT.Shape oshp;
        /// <summary>
        /// Text box whose Enter key last set the percent.
        /// </summary>
        private TextBoxPlus tbx;
        public PicTransparent()
        {
            InitializeComponent();
        }

        private void PicTransparent_Load(object sender, EventArgs e)
        {
            DarkModeChange dr = new DarkModeChange();
            // Theme is chosen from the saved DarkMode setting when the form loads.
            dr.DarkThemeForm(this, Properties.Settings.Default.DarkMode);
            dr.DarkTheme(this, Properties.Settings.Default.DarkMode);
        }

        /// <summary>
        /// Clears the shown picture, the base image and the source shape and puts the slider at 0,
        /// so nothing from the previous picture is left for the handlers to act on.
        /// </summary>
        private void DefaultSetting()
        {
            this.pictureBox1.Image = null;
            this.img = null;
            this.oshp = null;
            this.TtrackBarPlus.Value = 0;
        }

        private void ButtonDark1_Click(object sender, EventArgs e)
        {
            var selection = app.ActiveWindow.Selection;  //活动窗口选择对象
            if (selection.Type == PPT.PpSelectionType.ppSelectionShapes) //判断是否为形状
            {
                DefaultSetting();
                // Unchecking after DefaultSetting means the CheckedChanged handler sees img as
                // null and only resets the percent, instead of flipping the old picture.
                this.checkBoxPlus1.Checked = false;
                PPT.ShapeRange shapeRng = selection.ShapeRange;
                // When the selection is inside a group, the picked sub-shapes are in the child
                // range, not in ShapeRange.
                if (selection.HasChildShapeRange)
                {
                    shapeRng = selection.ChildShapeRange;
                }
                // COM collections start at 1; with several shapes selected only the first is used.
                var shape = shapeRng[1];
                // Copy puts the shape on the clipboard, where it is read back below.
                shape.Copy();
                this.img = null;
                using (var ms = new System.IO.MemoryStream())
                {
                    Win32ClipboardAPI.OpenClipboard(IntPtr.Zero);
                    // Format 14 is CF_ENHMETAFILE. The shape copied above is read back as an
                    // enhanced metafile and cloned, then saved as PNG so the bitmap keeps
                    // transparency. The clipboard has to be open before GetClipboardData and
                    // closed afterwards, even when reading fails, so other programs can use it.
                    try
                    {
                        var emf = Win32ClipboardAPI.GetClipboardData(14);
                        // With no EMF there (Mono has no Win32 clipboard, and its GDI+ cannot save an EMF
                        // as PNG), the PNG that PowerPoint puts on the clipboard beside it is read.
                        if (emf == IntPtr.Zero) (Clipboard.GetData("PNG") as System.IO.MemoryStream)?.WriteTo(ms);
                        // The false argument leaves the EMF handle undeleted when the Metafile is
                        // disposed, since the clipboard still owns it.
                        var metaFile = emf == IntPtr.Zero ? null : new Metafile(emf, false).Clone() as Metafile; //解决图片有黑边的问题
                        metaFile?.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        // The stream stays open while the image is in use, as Image.FromStream
                        // requires, so the image gets a stream of its own; ms goes at the end of the block.
                        this.img = Image.FromStream(new System.IO.MemoryStream(ms.ToArray()));
                        metaFile?.Dispose();
                    }
                    finally
                    {
                        Win32ClipboardAPI.CloseClipboard();
                    }
                }

                // The source shape is kept only together with its picture, so a later export
                // replaces the right shape.
                if (this.img != null)
                {
                    this.pictureBox1.Image = this.img;
                    this.oshp = shape;
                }
                else
                {
                    MessageBox.Show("从剪贴板读取图形失败");
                }

            }
            else
            {
                MessageBox.Show("请选中图形");
            }
        }
        

        /// <summary>
        /// Exports the shown image, faded or not, rather than the base image.
        /// </summary>
        private void ButtonLight1_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.img != null && this.pictureBox1.Image != null)
                {
                    using (var ms = new System.IO.MemoryStream())
                    {
                        this.pictureBox1.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        // Registers the "PNG" clipboard format name used by the SetData call that
                        // follows.
                        Win32ClipboardAPI.RegisterClipboardFormat("PNG");
                        Clipboard.SetData("PNG", ms);
                    }

                    // The cast requires the active view to show a slide; otherwise the outer catch
                    // reports the failure. Paste returns a range, and its first item is the new
                    // picture.
                    var newshp = ((PPT.Slide)app.ActiveWindow.View.Slide).Shapes.Paste()[1];
                    if (this.oshp == null)
                    {
                        // Centers the shape: on a slide 960 points wide, a shape 200 wide gets
                        // Left = 480 − 100 = 380.
                        newshp.Left = app.ActivePresentation.PageSetup.SlideWidth / 2 - newshp.Width / 2;  //置中显示形状
                        newshp.Top = app.ActivePresentation.PageSetup.SlideHeight / 2 - newshp.Height / 2;   //置中显示形状
                    }
                    else
                    {
                        try
                        {
                            newshp.Width = this.oshp.Width;
                            newshp.Height = this.oshp.Height;
                            newshp.Left = this.oshp.Left;
                            newshp.Top = this.oshp.Top;
                            // The new picture takes over the old shape's size and place, then the
                            // old shape is removed and the new one becomes the source, so the next
                            // export replaces it again.
                            this.oshp.Delete();
                            this.oshp = newshp;
                        }
                        catch
                        {
                            // If any call on the remembered shape throws, the new picture is
                            // centered instead and oshp stays unchanged.
                            newshp.Left = app.ActivePresentation.PageSetup.SlideWidth / 2 - newshp.Width / 2;  //置中显示形状
                            newshp.Top = app.ActivePresentation.PageSetup.SlideHeight / 2 - newshp.Height / 2;   //置中显示形状
                        }
                    }

                    // The pasted picture is left selected on the slide.
                    newshp.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                }
                else
                {
                    MessageBox.Show("请先导入图片");
                }
            }
            catch
            {
                MessageBox.Show("导出到幻灯片失败");
            }

        }
            

        /// <summary>
        /// Left click loads an image file as a new base picture; right click saves the shown
        /// picture to a file.
        /// </summary>
        private void PictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//判断事件触发者
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Multiselect = false, //true表示支持多文件打开，false表示单文件
                    Filter = "图片(*.jpg;*.png;*.bmp)|*.jpg;*.png;*.bmp"//扩展名的过滤器
                };
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Same reset order as in ButtonDark1_Click, so the unchecking does not flip
                    // the previous picture.
                    DefaultSetting();
                    this.checkBoxPlus1.Checked = false;
                    // The file is read into memory, so it is not locked while the image is alive
                    // and can be opened again or saved over.
                    img = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(openFileDialog.FileName)));
                    this.pictureBox1.Image = img;
                    // A file picture has no slide shape, so export will center it.
                    this.oshp = null;
                }
            }
            if (e.Button == MouseButtons.Right)//判断事件触发者   
            {
                SaveFileDialog sfd = new SaveFileDialog
                {
                    //设置文件类型 
                    Filter = "PNG图片（*.png）|*.png|JPG图片（*.jpg）|*.jpg|BMP图片（*.bmp）|*.bmp",
                    //设置默认文件名
                    FileName = "",
                    //记忆上次打开的地址
                    RestoreDirectory = true,
                    AddExtension = true,
                };
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The save dialog opens even when no picture is loaded; the check comes after
                    // it.
                    if (this.pictureBox1.Image != null)
                    {
                        var fileExtension = System.IO.Path.GetExtension(sfd.FileName).ToLower(); //获取文件的扩展名
                        // The extension is compared in lower case, so ".PNG" saves as PNG too.
                        if (fileExtension == ".png")
                        {
                            this.pictureBox1.Image.Save(sfd.FileName, ImageFormat.Png);
                        }
                        else if(fileExtension == ".jpg")
                        {
                            // JPEG stores no alpha channel, so faded areas lose their transparency
                            // in this format.
                            this.pictureBox1.Image.Save(sfd.FileName, ImageFormat.Jpeg);
                        }
                        else if (fileExtension == ".bmp")
                        {
                            this.pictureBox1.Image.Save(sfd.FileName, ImageFormat.Bmp);
                        }
                        // Opens Explorer on the saved file's folder with the file selected.
                        System.Diagnostics.Process.Start("explorer", "/select,\"" + sfd.FileName + "\"");
                    }
                    else
                    {
                        MessageBox.Show("请先导入图片");
                    }

                }
            }
        }

        //切换方向模式
        private void OrientationModeChange(object sender, EventArgs e)
        {
            // Makes the current fade part of the base, so a fade in the new direction is applied
            // on top of it.
            if (this.img != null)
            {
                this.img = pictureBox1.Image;
            }

            // The percent starts again at 0 against the new base.
            this.TtrackBarPlus.Value = 0;
            this.TtextBoxPlus.Text = "0";
        }

        //翻转图片
        private void CheckBoxPlus1_CheckedChanged(object sender, EventArgs e)
        {
            // The flip is made on a copy of the shown image, fade included, and that copy becomes
            // the new base.
            if(this.img != null)
            {
                // Mono's GDI+ loses a flip made on a picture it has already drawn; a copy flips.
                this.pictureBox1.Image = (Image)this.pictureBox1.Image.Clone();
                if (this.hradioButtonPlus.Checked)
                {
                    this.pictureBox1.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    this.img = pictureBox1.Image;
                    pictureBox1.Image = this.img;
                }
                else if (this.vradioButtonPlus.Checked)
                {
                    // Rotate180FlipX equals a flip about the horizontal axis, so the picture is
                    // mirrored top to bottom.
                    this.pictureBox1.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                    this.img = pictureBox1.Image;
                    pictureBox1.Image = this.img;
                }
            }



            // The percent is reset here even without a picture, and also in whole-image mode,
            // where nothing is flipped.
            this.TtrackBarPlus.Value = 0;
            this.TtextBoxPlus.Text = "0";
        }

        //滑块值改变
        private void TrackbarChange(object sender, EventArgs e)
        {
            // Without a picture the slider is held at 0, so the percent cannot drift away from a
            // picture that is not there.
            if(this.img == null)
            {
                this.TtrackBarPlus.Value = 0;
                this.TtextBoxPlus.Text = "0";
            }
            else
            {
                this.TtextBoxPlus.Text = this.TtrackBarPlus.Value.ToString();
                ChangeColor();
            }           
        }

        //改变像素颜色透明度方法
        private unsafe void ChangeColor()
        {
            if (this.img == null)
            {
                return;
            }
            if (hradioButtonPlus.Checked)
            {
                int D = this.TtrackBarPlus.Value;
                // new Bitmap copies the base, so the base is never changed; LockBits as 32bpp ARGB
                // gives bytes in the order B, G, R, A, so prow[3] is the alpha.
                using (Bitmap bmp = new Bitmap(this.img))
                {
                    // q is the width of the faded band: 50 percent on a 200-pixel-wide picture
                    // gives q near 100, and at 0 percent q is 0, so j < q never holds and nothing
                    // is divided by zero.
                    var q = (int)(D * 0.01f * bmp.Width);
                    var width = bmp.Width;
                    var height = bmp.Height;
                    var bmpData = bmp.LockBits(new Rectangle(0, 0, width, height),
                        ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    // Padding bytes at the end of each row, skipped after the row's pixels.
                    var nOffset = bmpData.Stride - width * 4;
                    var prow = (byte*)bmpData.Scan0;
                    for (var i = 0; i < height; i++)
                    {
                        for (var j = 0; j < width; j++)
                        {
                            // Fully transparent pixels are left alone.
                            if (prow[3] != 0)
                            {
                                //RGB和透明度调整，有的需要将透明度变为1   
                                if (j < q)
                                {
                                    // Alpha rises from 0 at the left edge: with q = 100, a pixel
                                    // at column 25 with alpha 255 drops to about 63.
                                    prow[3] = (byte)(((float)j / q) * prow[3]);  //调透明度
                                }
                                else
                                {
                                    prow[3] = prow[3];
                                }
                                // Color bytes keep their values; only alpha changes.
                                prow[2] = prow[2];//调红色分量  
                                prow[1] = prow[1];//调绿  
                                prow[0] = prow[0];//调蓝                          
                            }
                            prow += 4;

                        }
                        prow += nOffset;
                    }
                    bmp.UnlockBits(bmpData);

                    // The faded copy shown before goes; the base image stays.
                    var shown = pictureBox1.Image;
                    // A clone is shown because bmp is disposed at the end of the using block.
                    pictureBox1.Image = (Image)bmp.Clone();
                    // The old faded copy is disposed, but never the base image, which later calls
                    // copy from.
                    if (shown != this.img) shown?.Dispose();
                }
            }
            else if(vradioButtonPlus.Checked)
            {
                // Vertical fade: D is a percent of the height. The pointer walks memory row by
                // row, so the outer counter i is the row, and rows with i < q get alpha scaled by i/q.
                int D = this.TtrackBarPlus.Value;
                using (Bitmap bmp = new Bitmap(this.img))
                {
                    // Here q is measured in rows: 30 percent of a 500-pixel-high picture gives
                    // about 150 faded rows.
                    var q = (int)(D * 0.01f * bmp.Height);
                    var width = bmp.Width;
                    var height = bmp.Height;
                    var bmpData = bmp.LockBits(new Rectangle(0, 0, width, height),
                        ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    var nOffset = bmpData.Stride - width * 4;
                    var prow = (byte*)bmpData.Scan0;
                    for (var i = 0; i < height; i++)
                    {
                        for (var j = 0; j < width; j++)
                        {
                            if (prow[3] != 0)
                            {
                                //RGB和透明度调整，有的需要将透明度变为1   
                                if (i < q)
                                {
                                    prow[3] = (byte)(((float)i / q) * prow[3]);  //调透明度
                                }
                                else
                                {
                                    prow[3] = prow[3];
                                }
                                prow[2] = prow[2];//调红色分量  
                                prow[1] = prow[1];//调绿  
                                prow[0] = prow[0];//调蓝                          
                            }
                            prow += 4;

                        }
                        prow += nOffset;
                    }
                    bmp.UnlockBits(bmpData);

                    var shown = pictureBox1.Image;
                    pictureBox1.Image = (Image)bmp.Clone();
                    // Same disposal rule as in the horizontal branch.
                    if (shown != this.img) shown?.Dispose();
                }
            }
            else if (allradioButtonPlus.Checked)
            {
                int D = this.TtrackBarPlus.Value;
                using (Bitmap bmp = new Bitmap(this.img))
                {
                    // Maps the percent onto 0 to 255, so q is roughly D × 255 / 100.
                    var q = (int)(D * 2.55f);
                    var width = bmp.Width;
                    var height = bmp.Height;
                    var bmpData = bmp.LockBits(new Rectangle(0, 0, width, height),
                        ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    // Stride minus the bytes of a row's pixels, advanced after each run of the
                    // inner loop.
                    var nOffset = bmpData.Stride - width * 4;
                    var prow = (byte*)bmpData.Scan0;
                    for (var i = 0; i < width; i++)
                    {
                        for (var j = 0; j < height; j++)
                        {
                            if (prow[3] != 0)
                            {
                                //RGB和透明度调整，有的需要将透明度变为1   
                                
                                prow[3] = (byte)(((255f - q) * prow[3])/255f);  //调透明度
                                prow[2] = prow[2];//调红色分量  
                                prow[1] = prow[1];//调绿  
                                prow[0] = prow[0];//调蓝                          
                            }
                            prow += 4;

                        }
                        prow += nOffset;
                    }
                    bmp.UnlockBits(bmpData);

                    var shown = pictureBox1.Image;
                    // Same disposal rule as in the other branches.
                    pictureBox1.Image = (Image)bmp.Clone();
                    if (shown != this.img) shown?.Dispose();
                }
            }
        }

        //输入框回车修改
        private void TtextBoxPlus_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter, character 13, applies the typed value.
            if (e.KeyChar == Convert.ToChar(13))
            {
                tbx = (TextBoxPlus)sender;
                int num;
                try
                {
                     // A non-integer leaves the slider as it was and shows a message.
                     num = int.Parse(tbx.Text);
                }
                catch
                {
                    MessageBox.Show("数值格式有误，请重新输入");
                    return;
                }

                // Only 0 to 100 reaches the slider; anything else resets the text to "0" but keeps
                // the slider's previous value, which the redraw then uses.
                if(num > -1 && num < 101)
                {
                    this.TtrackBarPlus.Value = num;
                    
                }
                else
                {
                    this.tbx.Text = "0";
                }
                ChangeColor();
                // Marks the Enter key as handled once the value has been applied.
                e.Handled = true;
            }
        }

        /// <summary>
        /// P/Invoke bindings to user32 clipboard calls; GetClipboardData may be called only between
        /// OpenClipboard and CloseClipboard.
        /// </summary>
        public static class Win32ClipboardAPI
        {
            [DllImport("user32.dll")]
            public static extern bool OpenClipboard(IntPtr hWndNewOwner);

            [DllImport("user32.dll")]
            public static extern bool EmptyClipboard();

            [DllImport("user32.dll")]
            public static extern IntPtr GetClipboardData(uint uFormat);

            [DllImport("user32.dll")]
            public static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

            [DllImport("user32.dll")]
            public static extern bool CloseClipboard();

            [DllImport("user32.dll")]
            public static extern uint EnumClipboardFormats(uint format);

            [DllImport("user32.dll")]
            public static extern int GetClipboardFormatName(uint format, [Out] System.Text.StringBuilder lpszFormatName, int cchMaxCount);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern uint RegisterClipboardFormat(string lpszFormat);
        }

        /// <summary>
        /// Disposing components also disposes the custom controls that InitializeComponent created
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
