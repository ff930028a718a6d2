/*
 * A borderless multiline TextBox that draws its own one-pixel border and a placeholder text on top
 * of what the native edit control paints. It does this by handling WM_PAINT and WM_CTLCOLOREDIT in
 * WndProc and drawing on the window DC. Focus, click and mouse-leave events only record state and
 * invalidate, so the next paint picks the border colour. While AllowReturn is false, typed CR/LF
 * keys are swallowed, and pastes are filtered by swapping the clipboard text around the base paste
 * handling. Size, alignment, text and TextMargin changes all funnel into SetTextDispLayout, which
 * insets the edit formatting rectangle with EM_SETRECT.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 自定义文本框
    /// 可自定义边框颜色、热点边框颜色，文本为空时显示提示文本，可设置文本对齐的边距
    /// AllowReturn属性为False时禁止回车换行，粘贴时自动去除换行符
    /// </summary>
    public class TextBoxPlus : TextBox
    {
        private const int EM_SETRECT = 179;
        private const int EM_GETRECT = 178;
        private const int WM_PASTE = 0x0302;
        private const int WM_PAINT = 0xF;
        private const int WM_CTLCOLOREDIT = 0x0133;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Applies the look the painting code relies on. BorderStyle None is what lets WndProc draw
        /// the border. Multiline is kept true because EM_SETRECT only affects multiline edit
        /// controls. Setting Height here runs the resize handlers, but the text is still empty, so
        /// no rectangle is sent yet.
        /// </summary>
        public TextBoxPlus()
        {
            InitializeComponent();
            Font = new Font("微软雅黑", 9.0F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            ForeColor = Color.FromArgb(30, 30, 30);
            BackColor = Color.FromArgb(252, 252, 252);
            Height = 24;
            Multiline = true;
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            Multiline = true;
            AllowReturn = false;
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            WordWrap = false;
            _textMargin = new Padding(2);
        }

        /// <summary>
        /// Only registers with the container; none of the defaults from the other constructor are
        /// applied. BorderStyle therefore keeps the base TextBox value and the custom border branch
        /// in WndProc does not run unless it is set to None.
        /// </summary>
        public TextBoxPlus(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// 当文本框的文本为空时编辑框内出现的提示文本
        /// </summary>
        [Category("自定义属性")]
        [Description("当Text属性为空时编辑框内出现的提示文本")]
        [DefaultValue(typeof(string), "输入")]
        public string EmptyText
        {
            get { return _emptyText; }
            set
            {
                // Repaints only on a real change; the repaint ends in WndProc, where the
                // placeholder is drawn.
                if (_emptyText != value)
                {
                    _emptyText = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 编辑框为空时提示文本的颜色
        /// </summary>
        [Category("自定义属性")]
        [Description("获取或设置编辑框为空时提示文本的颜色")]
        public Color EmptyTextColor
        {
            get { return _emptyTextColor; }
            set
            {
                if (_emptyTextColor != value)
                {
                    _emptyTextColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [Category("自定义属性")]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                if (_borderColor != value)
                {
                    _borderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 热点边框颜色
        /// </summary>
        [Category("自定义属性")]
        [Description("热点边框颜色")]
        public Color HotBorderColor
        {
            get { return _hotborderColor; }
            set
            {
                if (_hotborderColor != value)
                {
                    _hotborderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The hover flag is raised by a click, not by the mouse entering, so the hot border
        /// appears after a click and clears when the pointer leaves.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            _IsMouseOver = true;
            if (HotTrack) { this.Invalidate(); }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _IsMouseOver = false;
            if (HotTrack) { this.Invalidate(); }
        }
        /// <summary>
        /// Invalidating on focus changes makes the border switch between HotBorderColor and
        /// BorderColor, and hides or shows the placeholder, which is drawn only while unfocused.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (HotTrack) { this.Invalidate(); }
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (HotTrack) { this.Invalidate(); }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetTextDispLayout();
        }
        protected override void OnTextAlignChanged(EventArgs e)
        {
            base.OnTextAlignChanged(e);
            SetTextDispLayout();
        }
        [Category("自定义属性")]
        [Description("是否只允许输入数字")]
        [DefaultValue(false)]
        public bool OnlyNum
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing in the class assigns this field again, so the Invalidate calls and the
        /// hot-colour choice in WndProc always run.
        /// </summary>
        private bool HotTrack = true;

        /// <summary>
        /// Setting Handled before calling base stops the character from being inserted. Beside
        /// digits, the allowed codes are backspace (8) and the ASCII control codes for Ctrl+A,
        /// Ctrl+C and Ctrl+V (1, 3, 22), so these shortcuts keep working when OnlyNum is set.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (OnlyNum && !Char.IsDigit(e.KeyChar)
                && e.KeyChar != (char)8
                && e.KeyChar != 1 && e.KeyChar != 3 && e.KeyChar != 22)
            {
                e.Handled = true;
            }
            if (!AllowReturn)
            {
                //禁止回车换行
                if (e.KeyChar == (Char)13 || e.KeyChar == (Char)10)
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {

            // Modifiers must be exactly Control, so Ctrl+Shift+A does not select all.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                SelectAll();
            }
            base.OnKeyUp(e);
        }
        protected override void WndProc(ref Message m)
        {
            string s = "";
            bool restoreClipboard = false;
            // The paste is filtered by replacing the clipboard text before the base handler reads
            // it. For example, "12\r\n34" is pasted as "1234", and the clipboard is set back to
            // "12\r\n34" afterwards.
            if (!AllowReturn && m.Msg == WM_PASTE && Clipboard.ContainsText())
            {
                s = Clipboard.GetText();
                Clipboard.Clear();
                // Text of line breaks only leaves the clipboard empty, so nothing is pasted.
                if (s.Trim('\r', '\n').Length > 0) Clipboard.SetText(s.Replace(char.ConvertFromUtf32(13), "").Replace(char.ConvertFromUtf32(10), ""));
                // Restoring is skipped for an empty string because Clipboard.SetText throws on
                // empty text.
                if (s.Length > 0) { restoreClipboard = true; }
            }
            // 调用基类函数
            base.WndProc(ref m);
            if (restoreClipboard)
            {
                restoreClipboard = false;
                Clipboard.SetText(s);
                s = "";
            }
            // Runs after base.WndProc so the border and placeholder end up on top of what the
            // native control painted. GetWindowDC covers the whole window, so the rectangle from
            // 0,0 to Width-1,Height-1 is the outer edge.
            if (m.Msg == WM_PAINT || m.Msg == WM_CTLCOLOREDIT)
            {
                IntPtr hDC = GetWindowDC(m.HWnd);
                // Without a DC nothing is drawn, and there is nothing to release.
                if (hDC.ToInt32() == 0)
                {
                    return;
                }
                if (BorderStyle == System.Windows.Forms.BorderStyle.None)
                {
                    // 绘制边框
                    Pen borderPen = new Pen(BorderColor, 1);
                    // A focused box or one marked hovered gets HotBorderColor; otherwise the pen
                    // keeps BorderColor.
                    if (HotTrack)
                    {
                        if (this.Focused)
                        {
                            borderPen.Color = this.HotBorderColor;
                        }
                        else if (_IsMouseOver)
                        {
                            borderPen.Color = this.HotBorderColor;
                        }
                        else { borderPen.Color = this.BorderColor; }
                    }
                    Graphics g = Graphics.FromHdc(hDC);
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g.DrawRectangle(borderPen, 0, 0, Width - 1, Height - 1);
                    borderPen.Dispose();

                    using (SolidBrush b2 = new SolidBrush(EmptyTextColor))
                    {
                        // The placeholder shows only when Text is empty, EmptyText has content and
                        // the box is unfocused. It uses the same alignment rules as the text via
                        // GetTextFormatFlags.
                        if (Text.Length == 0 && !string.IsNullOrEmpty(EmptyText) && !Focused)
                        {
                            TextRenderer.DrawText(g, EmptyText, this.Font, new Rectangle(1, 1, Width, Height), EmptyTextColor, GetTextFormatFlags(TextAlign, RightToLeft == RightToLeft.Yes));
                        }
                    }
                    g.Dispose();
                }
                m.Result = IntPtr.Zero;
                // Releases the DC obtained above; each successful GetWindowDC in this method is
                // paired with this call.
                ReleaseDC(m.HWnd, hDC);

            }
        }


        [DllImport("user32.dll")]
        static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, string lParam);
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, ref Rectangle lParam);

        private string _emptyText = "在此输入";
        private Color _emptyTextColor = Color.DarkGray;
        /// <summary>
        /// Set by a mouse click and cleared on mouse leave; read only when choosing the border
        /// colour.
        /// </summary>
        private bool _IsMouseOver;
        private Color _borderColor = Color.FromArgb(127, 127, 127);
        private Color _hotborderColor = Color.FromArgb(183, 71, 42);
        Font font = new Font("微软雅黑", 9.0F, FontStyle.Regular);
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetTextDispLayout();
        }
        /// <summary>
        /// Sets the edit control's formatting rectangle inset by TextMargin. With a 100x24 box and
        /// a margin of 2 all round, the rectangle runs from X=3, Y=4 to the right edge 97 and the
        /// bottom edge 22. While the text is empty nothing is sent.
        /// </summary>
        public void SetTextDispLayout()
        {
            // Because an empty text sends nothing, the rectangle set for the last non-empty text
            // stays in force after the box is cleared.
            if (this.Text != "")
            {
                Rectangle rc = default(Rectangle);
                SizeF size;
                using (Graphics g = CreateGraphics()) { size = g.MeasureString(this.Text, this.Font); }
                rc.Y = 2 + this.TextMargin.Top;
                rc.X = 1 + this.TextMargin.Left;
                rc.Height = this.Height - 2;
                // EM_SETRECT reads the rectangle as a RECT, so Width and Height hold the right and
                // bottom edges.
                rc.Width = this.Width - this.TextMargin.Right - 1;
                SendMessage(this.Handle, EM_SETRECT, IntPtr.Zero, ref rc);
            }
        }
        /// <summary>
        /// Defaults to false from the constructor. It governs both the key filter and the paste
        /// filter; Multiline stays true either way.
        /// </summary>
        public bool AllowReturn
        {
            get;
            set;
        }
        /// <summary>
        /// Re-runs the layout on every change, so the first character typed into an empty box is
        /// what first sets the rectangle.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            SetTextDispLayout();
        }
        private Padding _textMargin;
        public Padding TextMargin
        {
            get { return _textMargin; }
            // Reapplies the layout even if the value is unchanged. Only Top, Left and Right are
            // read; Bottom has no effect.
            set
            {
                _textMargin = value;
                SetTextDispLayout();
            }
        }

        /// <summary>
        /// Builds the flags for drawing the placeholder. SingleLine keeps it on one line and
        /// VerticalCenter centres it in the box height. For example, Left alignment with
        /// RightToLeft yes yields Right, RightToLeft and VerticalCenter, so the placeholder sits at
        /// the right edge.
        /// </summary>
        private static TextFormatFlags GetTextFormatFlags(HorizontalAlignment alignment, bool rightToleft)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
            if (rightToleft) flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            switch (alignment)
            {
                case HorizontalAlignment.Center:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case HorizontalAlignment.Left:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
                case HorizontalAlignment.Right:
                    flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
            }
            return flags;
        }
    }
}
