/*
 * Draws a one-pixel BdColor border around a combo box. WndProc passes every message to the native
 * control first. After a WM_PAINT it draws the rectangle on a new Graphics for the control, so the
 * border lies on top of the native painting. Setting BdColor to a different value invalidates the
 * control, and the WM_PAINT that follows redraws the border in the new colour.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 自定义下拉框
    /// 可自定义边框颜色
    /// </summary>
    public class ComboBoxPlus : ComboBox
    {
        /// <summary>
        /// WM_PAINT is the standard Win32 paint message.
        /// </summary>
        private const int WM_PAINT = 0xF;

        #region 组件属性
        private Color _bdColor = Color.FromArgb(127, 127, 127);
        [Category("自定义属性"), Description("边框颜色")]
        public Color BdColor
        {
            get { return _bdColor; }
            set
            {
                if (_bdColor != value)
                {
                    _bdColor = value;
                    Invalidate();
                }
            }
        }
        #endregion
        #region 构造函数
        public ComboBoxPlus(IContainer container)
        {
            //向设计器添加元素
            container.Add(this);

            this.InitializeComponent();
        }
        #endregion
        #region 重写事件方法
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // A ComboBox does not paint through OnPaint, so the border is drawn over the control
            // after the base painting.
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = this.CreateGraphics())
                using (Pen pen = new Pen(BdColor, 1f))
                {
                    // Width-1 and Height-1 keep the outline inside the control. For example, a
                    // width of 120 draws from x 0 to 119.
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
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
