/*
 * Provides a borderless, always-on-top, screen-centred base window that can be dragged by pressing
 * anywhere on its surface, paints its own solid border, and shows a small close badge at the top
 * centre. The constructor builds the badge as an outer titlePanel holding closePanel, then wires
 * hover and leave handlers that swap the badge image, and click handlers that close the form.
 * InitializeComponent runs last, and its resize makes OnResize centre the badge. BdColor and
 * BdSize feed OnPaint, and changing either one repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public class FormPlus : Form
    {
        #region 窗体移动
        protected override void WndProc(ref Message m)
        {
            // Only presses on the form's own surface reach here; the panels receive their own
            // messages, so clicks on them still close the form.
            if (m.Msg == 513)    //拦截鼠标左键按下的消息
            {
                m.Msg = 0XA1;    //将鼠标左键按下的消息替换成鼠标在程序窗体标题栏按下的消息                 
                m.LParam = IntPtr.Zero;    //置空消息的内存区域
                // Wparam 2 is the Windows hit-test code for the caption, so the press starts the
                // system's window drag.
                m.WParam = new IntPtr(2);
                base.WndProc(ref m);
            }
            else
                base.WndProc(ref m);
        }
        #endregion

        #region 边框有关设置

        private Color _bdColor = Color.FromArgb(183,71,42);
        [Category("自定义属性"), Description("窗体边框颜色")]
        public Color BdColor
        {
            get { return _bdColor; }
            set
            {
                // Only a real change triggers Refresh, which repaints at once.
                if (_bdColor != value)
                {
                    _bdColor = value;
                    this.Refresh();
                }
            }
        }
        private int _bdSize = 1;
        [Category("自定义属性"), Description("窗体边框粗细")]
        public int BdSize
        {
            get { return _bdSize; }
            set 
            {
                // Zero is allowed and turns the border off in OnPaint.
                if (value < 0)
                {
                    throw new Exception("边框粗细不能小于0");
                }
                if (_bdSize != value)
                {                 
                    _bdSize = value;
                    this.Refresh();
                }
            }
        }



        #endregion
        private  Panel titlePanel;
        private Panel closePanel;
        private readonly Image TBGImage = Properties.Resources.OKPLUS_1;
        private readonly Image HoverTBGImage = Properties.Resources.OKPLUS_2;
        public FormPlus()
        {
            // Its location uses the form's width before InitializeComponent sets the final size;
            // OnResize corrects it later.
            titlePanel = new Panel
            {
                Name = "TitlePanel"
               ,
                Size = new Size(34, 30),
                BackColor = Color.Transparent,
                
                BackgroundImage = TBGImage,
                BackgroundImageLayout = ImageLayout.Stretch,
                Location = new Point(this.Width / 2 - 17, 0)
            };

            this.Controls.Add(titlePanel);
            //关闭按钮
            closePanel = new Panel
            {
                Name = "Title",
                Size = new Size(14, 14),
                BackColor = Color.Transparent,
                BackgroundImage = Properties.Resources.OKPLUS_3,              
                Location = new Point(titlePanel.Width/2 - 7, titlePanel.Width / 2 - 10),
                BackgroundImageLayout = ImageLayout.Stretch,
                
            };

            titlePanel.Controls.Add(closePanel);
            //事件
            closePanel.MouseHover += PanelHover;
            closePanel.MouseLeave += PanelNormal;
            closePanel.Click += FormClose;
            titlePanel.MouseHover += PanelHover;
            titlePanel.MouseLeave += PanelNormal;
            titlePanel.Click += FormClose;
            // A left press is converted into a caption drag, so in practice this handler acts on
            // right clicks.
            MouseClick += FormQ_MouseClick;
            Icon = Properties.Resources.okplus;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            // This must come after both panels are created. Setting ClientSize here raises OnResize,
            // which dereferences both panels and recentres them.
            InitializeComponent();
        }

        private void FormQ_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void PanelNormal(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            titlePanel.BackgroundImage = TBGImage;

        }

        private void PanelHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            titlePanel.BackgroundImage = HoverTBGImage;
        }

        private void FormClose(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Integer halves centre the badge; at width 257, 128 - 17 = 111.
            titlePanel.Left = this.Width / 2 - titlePanel.Width / 2;
            // Gives 17 - 7 = 10, the same position the constructor used.
            closePanel.Left = titlePanel.Width/2 - closePanel.Width / 2;
            
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BdSize > 0)
            {
                // The rectangle covers the whole window, so the border is drawn BdSize pixels
                // inward on every edge.
                ControlPaint.DrawBorder(
                        e.Graphics,
                        new Rectangle(0, 0, this.Width, this.Height),
                        BdColor, BdSize, ButtonBorderStyle.Solid,//左边
                        BdColor, BdSize, ButtonBorderStyle.Solid,//上边
                        BdColor, BdSize, ButtonBorderStyle.Solid,//右边
                        BdColor, BdSize, ButtonBorderStyle.Solid //底边
                );
            }

        }
        #region 继承

        public FormPlus(IContainer container) : this()
        {
            // The panels, the frame and the size come from the constructor above.
            container.Add(this);
        }

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal runs whether or not components exist.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormPlus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 261);
            this.Name = "FormPlus";
            this.Text = "FormPlus";
            this.ResumeLayout(false);

        }

        #endregion 继承
    }
}
