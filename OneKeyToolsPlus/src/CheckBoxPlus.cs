/*
 * Draws its own square box and tick over the standard check box glyph. The two colour properties
 * repaint only when the value actually changes. OnPaint lets the base draw the text and glyph
 * first. It then fills and outlines a square three fifths of the control height, set at the left
 * edge, and draws an anti-aliased tick inside when Checked.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 自定义复选框
    /// 可自定义方框的填充颜色和边框颜色，选中时在方框内画勾
    /// </summary>
    public class CheckBoxPlus : CheckBox
    {
        #region 组件属性
        private Color _boxFillColor = Color.White;
        [Category("自定义属性"), Description("方框填充颜色")]
        public Color BoxFillColor
        {
            get { return _boxFillColor; }
            set
            {
                if (_boxFillColor != value)
                {
                    _boxFillColor = value;
                    Invalidate();
                }
            }
        }
        private Color _boxBorderColor = Color.FromArgb(127, 127, 127);
        [Category("自定义属性"), Description("方框边框颜色")]
        public Color BoxBorderColor
        {
            get { return _boxBorderColor; }
            set
            {
                if (_boxBorderColor != value)
                {
                    _boxBorderColor = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The tick colour is fixed here and is not a property, so it stays the same whatever box
        /// colours are set.
        /// </summary>
        private readonly Color checkColor = Color.FromArgb(183, 71, 42);
        #endregion
        #region 构造函数
        public CheckBoxPlus(IContainer container)
        {
            //向设计器添加元素
            container.Add(this);

            this.InitializeComponent();
        }
        #endregion
        #region 重写事件方法
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base painting runs first and the box is drawn over its glyph, at the same place
            // as the circle of RadioButtonPlus.
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // For Height 20 this gives a box at (0,4) sized 12×12. A one-pixel DrawRectangle
            // covers 13 pixels, so the outline sits one pixel past the fill on the right and
            // bottom.
            Rectangle r = new Rectangle(0, this.Height / 5, this.Height * 3 / 5, this.Height * 3 / 5);
            //绘制方框
            using (SolidBrush brush = new SolidBrush(BoxFillColor))
            {
                g.FillRectangle(brush, r);
            }
            using (Pen pen = new Pen(BoxBorderColor, 1f))
            {
                g.DrawRectangle(pen, r);
            }
            //绘制勾
            if (Checked)
            {
                // Anti-aliasing is turned on only after the box is drawn, so the box edges stay
                // sharp and only the tick is smoothed.
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The points are fractions of the box. In the 12×12 box at top 4 they fall at
                // (2.4,10), (5.04,13) and (9.6,7), a short stroke down and a longer one up.
                PointF[] pts =
                {
                    new PointF(r.Left + r.Width * 0.2f, r.Top + r.Height * 0.5f),
                    new PointF(r.Left + r.Width * 0.42f, r.Top + r.Height * 0.75f),
                    new PointF(r.Left + r.Width * 0.8f, r.Top + r.Height * 0.25f)
                };
                using (Pen pen = new Pen(checkColor, 2f))
                {
                    g.DrawLines(pen, pts);
                }
            }
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
