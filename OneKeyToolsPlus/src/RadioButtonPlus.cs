/*
 * Draws a radio button whose indicator is painted over the base rendering: a filled circle, a
 * resource image when checked, and a ring. Hover and leave handlers set a shared hot flag and
 * invalidate the control. OnPaint then reads that flag to pick the checked image and the ring's
 * colour and width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace OneKeyToolsPlus
{
    public class RadioButtonPlus : RadioButton
    {
        #region 事件
        /// <summary>
        /// Set true on hover and false on mouse leave; OnPaint reads it to choose the image and
        /// border pen.
        /// </summary>
        public bool _isHot;
        #endregion

        #region 组件属性
        public Color RadioColor = Color.FromArgb(127, 127, 127);
        public Color RadioBgColor = Color.White;
        public Color HotRadioColor = Color.FromArgb(183, 71, 42);
        #endregion
        #region 构造函数
        public RadioButtonPlus()
        {
            this.InitializeComponent();
            this.Font = new Font("微软雅黑", 9);
            this.ForeColor = Color.FromArgb(30, 30, 30);
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves Font and ForeColor at their
        /// inherited values.
        /// </summary>
        public RadioButtonPlus(IContainer container)
        {
            //向设计器添加元素
            container.Add(this);

            this.InitializeComponent();
        }
        #endregion
        #region 重写事件方法

        #region 鼠标划过事件
        protected override void OnMouseHover(EventArgs e)
        {
            _isHot = true;
            base.OnMouseHover(e);
            // Invalidate after the flag changes forces OnPaint to redraw with the hot style.
            this.Invalidate();
        }
        #endregion
        #region 鼠标离开事件
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            _isHot = false;
            base.OnMouseLeave(eventargs);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Square at the left edge, vertically centred by integer division; for Height 25 this
            // gives top 5 and size 15.
            Rectangle r = new Rectangle(0, this.Height / 5, this.Height*3/5, this.Height*3/5);
            //绘制基础图
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(RadioBgColor))
            {
                g.FillEllipse(brush, r);
            }
            //绘制已经选择图
            if (Checked)
            {
                // Shrinks the rectangle by one pixel on each side so the image sits inside the
                // border.
                r.Inflate(-1, -1);
                if (_isHot)
                    g.DrawImage(Properties.Resources.OKPLUS_4, r);
                else
                    g.DrawImage(Properties.Resources.OKPLUS_5, r);
                // Restores the original rectangle so the border ellipse is drawn at full size.
                r.Inflate(1, 1);
            }

            //绘制边框
            if (_isHot)
            {
                using (Pen pen = new Pen(HotRadioColor, 2f))
                {
                    g.DrawEllipse(pen, r);
                }
            }
            else
            {
                using (Pen pen = new Pen(RadioColor, 1f))
                {
                    g.DrawEllipse(pen, r);
                }
            }
        }
        #endregion
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, which both constructors call.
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
