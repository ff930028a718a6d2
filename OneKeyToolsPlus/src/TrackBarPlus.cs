/*
 * A horizontal slider control that draws itself and maps left-button drags to an integer Value in
 * the range MinNum to MaxNum. OnPaint draws the track, the filled part, optional ticks and the
 * thumb into a transparent off-screen bitmap, then copies it to the screen. OnMouseMove uses the
 * same span and inset as OnPaint to turn the pointer's X into a value. When a drag passes either
 * end, the cursor is clipped to the control and _isLmtd records this until OnMouseUp releases the
 * clip. Every property setter repaints, and Value raises ValueChanged only when it actually
 * changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// Keeps MinNum below MaxNum and Value within MinNum to MaxNum; the setters throw rather than
    /// clamp when asked to break either rule.
    /// </summary>
    [ToolboxBitmap(typeof(TrackBar))]
    public class TrackBarPlus : Control
    {
        [Description("最大值"), Category("自定义属性")]
        public int MaxNum
        {
            get { return maxNum; }
            set
            {
                // A maximum equal to or below MinNum throws and leaves maxNum unchanged, so when
                // moving the range up past the current maximum, set MaxNum before MinNum.
                if (value <= MinNum)
                {
                    value = this.MaxNum;
                    throw new System.Exception("最大值必须大于最小值");
                }
                maxNum = value;
                // A value above the new maximum is brought down to it.
                if (this.value > maxNum) { this.Value = maxNum; }
                this.Refresh();
            }
        }
        [Description("值"), Category("自定义属性")]
        public int Value
        {
            get { return this.value; }
            set
            {
                if (value < MinNum || value > MaxNum)
                {
                    throw new System.Exception("值必须是MinNum与MaxNum之间的值");
                }
                // Setting the current value again returns here, so nothing is repainted and
                // ValueChanged is not raised; a real change repaints first and then raises the
                // event.
                if (value == this.value) { return; }
                this.value = value;
                this.Refresh();
                this.OnValueChange();
            }
        }
        [Description("最小值"), Category("自定义属性")]
        public int MinNum
        {
            get { return minNum; }
            set
            {
                // A minimum at or above MaxNum throws, so when lowering the range below the
                // current minimum, set MinNum first.
                if (value >= this.MaxNum)
                {
                    value = this.MinNum;
                    throw new System.Exception("最小值必须小于最大值!");
                }
                minNum = value;
                // Goes through Value rather than the field, so raising the minimum above the
                // current value also raises ValueChanged.
                if (this.value < minNum) { this.Value = minNum; }
                this.Refresh();
            }
        }
        [Description("刻度线是否显示"), Category("自定义属性")]
        public bool TickVisible
        {
            get { return tickVisible; }
            set { tickVisible = value; this.Refresh(); }
        }
        [Description("刻度线和轨道线颜色"), Category("自定义属性")]
        public Color TickBorderColor
        {
            get
            {
                return _tickBorderColor;
            }
            set
            {
                if (_tickBorderColor != value)
                {
                    _tickBorderColor = value;
                    this.Refresh();
                }
            }
        }
        [Description("热点轨道线和滑块颜色"), Category("自定义属性")]
        public Color HotBorderThumbColor
        {
            get
            {
                return _hotBorderThumbColor;
            }
            set
            {
                if (_hotBorderThumbColor != value)
                {
                    _hotBorderThumbColor = value;
                    this.Refresh();
                }
            }
        }
        [Description("热点轨道线和滑块颜色"), Category("自定义属性")]
        public Color BordFillStartColor
        {
            get
            {
                return _bordFillStartColor;
            }
            set
            {
                if (_bordFillStartColor != value)
                {
                    _bordFillStartColor = value;
                    this.Refresh();
                }
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Everything is drawn into a bitmap of the control's size, cleared to transparent, and
            // then copied to the screen in one call.
            using (Bitmap image = new Bitmap(this.Width, this.Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    // 差值
                    int difValue = Value - MinNum;
                    g.Clear(Color.Transparent);
                    //去锯齿
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    //刻度的增量
                    float scaleInc = (float)(Width - 1 - (Height * 3) / 7) / (MaxNum - MinNum);
                    // The filled part of the track is 2 pixels tall, just above mid-height,
                    // starting at the inset, with a width that grows with the value and a gradient
                    // from BordFillStartColor to HotBorderThumbColor.
                    Rectangle rectBord = new Rectangle(Height * 3 / 14, Height / 2 - 2, (int)(Height * 3 / 14 + difValue * scaleInc), 2);
                    using (LinearGradientBrush shadow = new LinearGradientBrush(new Point(Height * 3 / 14, Height / 2 - 1),
                                    new Point((int)(Height * 3 / 14 + difValue * scaleInc), 2),
                                     BordFillStartColor, HotBorderThumbColor))
                    {
                        g.FillRectangle(shadow, rectBord);
                    }
                    using (Pen bgPen = new Pen(TickBorderColor))
                    {
                        // The unfilled rest of the track is a one-pixel line in TickBorderColor,
                        // from the value position to the right inset.
                        g.DrawLine(bgPen, Height * 3 / 14 + difValue * scaleInc, Height / 2 - 1, Width - 1 - Height * 3 / 14, Height / 2 - 1);
                    }
                    #region 刻度线
                    if (tickVisible)
                    {
                        using (Pen bgPen = new Pen(TickBorderColor, 0.2F))
                        {
                            // Eleven ticks sit at tenths of the span whatever the range is, in the
                            // bottom seventh of the control; with the defaults, tick 5 falls at 4
                            // + 5 * 113 / 10 = 60.
                            for (int i = 0; i <= 10; i++)
                            {
                                int posx = Height * 3 / 14 + i * (Width - 1 - Height * 3 / 7) / 10;
                                g.DrawLine(bgPen, posx, Height * 6 / 7, posx, Height);
                            }
                        }
                    }
                    #endregion
                    // This is the thumb's left edge: at value 5 with the defaults, offset is
                    // (int)56.5 = 56, so the thumb covers 56 to 64 with its centre at 60, under
                    // tick 5. Its start and end colours are equal, so it is filled solid.
                    int offset = (int)(difValue * scaleInc);
                    using (LinearGradientBrush brush = new LinearGradientBrush(new Point(offset, 0),
                        new Point(offset, Height * 6 / 7),
                         HotBorderThumbColor, HotBorderThumbColor))
                    {
                        g.FillRectangle(brush, offset, 0, Height * 3 / 7, Height * 6 / 7);
                    }
                }
                e.Graphics.DrawImage(image, 0, 0);
            }
        }

        /// <summary>
        /// Set once a left-button drag has gone past either end and the cursor was clipped;
        /// OnMouseUp releases the clip only in that case.
        /// </summary>
        private bool _isLmtd = false;
        private Color _tickBorderColor = Color.FromArgb(127, 127, 127);
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_isLmtd)
            {
                // Rectangle.Empty removes the clip so the pointer can leave the control again.
                Cursor.Clip = Rectangle.Empty;
                _isLmtd = false;
            }
        }
        private Color _hotBorderThumbColor = Color.FromArgb(183, 71, 42);
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                // Only X is checked, so the pointer's vertical position does not matter while the
                // left button is held.
                if (e.X >= 0 && e.X < Width - Height * 3 / 14)
                {
                    //刻度的增量
                    float scaleInc = (float)(this.Width - 1 - (Height * 3) / 7) / (MaxNum - MinNum);
                    // The span and the inset are those of OnPaint, so the thumb's centre follows the
                    // pointer. The cast truncates, so a value is only reached once the pointer has
                    // passed the full width of its step.
                    int val = MinNum + (int)((e.X - Height * 3 / 14) / scaleInc);
                    // A negative result comes from the pointer being left of the inset when a step
                    // is narrower than the inset: with range 0 to 1000 at the default size,
                    // scaleInc is 0.113, so X = 0 gives -35, which is clamped to MinNum here.
                    if (val <= MaxNum)
                    {
                        this.Value = ((val > MinNum) ? val : MinNum);
                    }
                    else
                    {
                        this.Value = MaxNum;
                    }
                }
                else
                {
                    // Past either end the value snaps to that end, and the cursor is then held
                    // within the control's screen rectangle until the button is released.
                    if (e.X < 0)
                    {
                        this.Value = MinNum;
                    }
                    else if (e.X >= Width - Height * 3 / 14)
                    {
                        this.Value = MaxNum;
                    }
                    _isLmtd = true;
                    Cursor.Clip = RectangleToScreen(ClientRectangle);
                }
            }
        }

        [Description("当Value发生变化时触发该事件"), Category("值")]
        public event EventHandler ValueChanged;
        /// <summary>
        /// Raises ValueChanged with empty arguments; Value calls it after Refresh, so the new value
        /// is already drawn when handlers run.
        /// </summary>
        public virtual void OnValueChange()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }
        private Color _bordFillStartColor = Color.FromArgb(227, 115, 3);
        private int maxNum;
        private int value;
        private int minNum;
        private bool tickVisible;
        private IContainer components;
        public TrackBarPlus()
        {
            this.InitializeComponent();
            // Turns on user painting, double buffering and full repaints on resize; UpdateStyles
            // applies these styles at once.
            this.SetStyle(ControlStyles.UserPaint |
            ControlStyles.ResizeRedraw |
            ControlStyles.SupportsTransparentBackColor |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.DoubleBuffer |
            ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.Width = 122;
            this.Height = 20;
            // MaxNum is set while MinNum and Value are still 0, so the starting range is 0 to 10
            // with value 0, and TickVisible starts false.
            MaxNum = 10;
        }
        public TrackBarPlus(IContainer container) : this()
        {
            // This overload takes the paint styles, size and range of the one above and registers
            // the control with the container.
            container.Add(this);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // All geometry is derived from Width and Height, so a resize redraws everything.
            this.Refresh();
        }
        protected override void Dispose(bool disposing)
        {
            // The container made in InitializeComponent is disposed only on an explicit Dispose,
            // not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new Container();
        }

    }
}
