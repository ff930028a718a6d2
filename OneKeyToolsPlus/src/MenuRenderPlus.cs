/*
 * Replaces the professional renderer's colours with its own properties. Item text only gets
 * FontColor set before the base draws it. The image margin, item backgrounds, separators, strip
 * background and border are painted entirely here, without calling the base. A selected, enabled
 * item gets a vertical gradient, and every other item gets the flat item colour. Both gradients go
 * through FillGradient, which skips empty areas. The four menu-item and main-menu colours below
 * are stored, but no method here reads them. Each start and end pair has the same default, so the
 * gradients look solid until the pair differs.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// ContextMenuStripPlus 的绘制器
    /// 用菜单设置的颜色绘制文字、图标区域、选中项、分割线、背景和边框
    /// </summary>
    public class MenuRenderPlus : ToolStripProfessionalRenderer
    {
        #region 自定义属性
        public Color FontColor { get; set; } = Color.FromArgb(30, 30, 30);
        public Color MarginStartColor { get; set; } = Color.FromArgb(252, 252, 252);
        public Color MarginEndColor { get; set; } = Color.FromArgb(252, 252, 252);
        public Color DropDownItemBackColor { get; set; } = Color.FromArgb(252, 252, 252);
        public Color DropDownItemStartColor { get; set; } = Color.FromArgb(183, 71, 42);
        public Color DropDownItemEndColor { get; set; } = Color.FromArgb(183, 71, 42);
        public Color SeparatorColor { get; set; } = Color.FromArgb(127, 127, 127);
        public Color MainMenuBackColor { get; set; } = Color.FromArgb(252, 252, 252);
        public Color DropDownBorder { get; set; } = Color.FromArgb(183, 71, 42);
        // 主菜单的颜色只保存：这个绘制器只画右键菜单（下拉菜单）
        public Color MenuItemStartColor { get; set; } = Color.FromArgb(252, 252, 252);
        public Color MenuItemEndColor { get; set; } = Color.FromArgb(252, 252, 252);
        public Color MainMenuStartColor { get; set; } = Color.FromArgb(252, 252, 252);
        public Color MainMenuEndColor { get; set; } = Color.FromArgb(252, 252, 252);
        #endregion

        #region 重写绘制方法
        //菜单文字
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // The colour is set before the base call, so the base draws every item's text,
            // disabled ones included, in FontColor.
            e.TextColor = FontColor;
            base.OnRenderItemText(e);
        }

        //下拉菜单左侧图标区域
        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            FillGradient(e.Graphics, e.AffectedBounds, MarginStartColor, MarginEndColor);
        }

        //菜单项背景：选中项用渐变，其余用下拉项颜色
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // The rectangle starts at 0,0 and has the item's size, so it covers the whole item in
            // the item's own coordinates.
            Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
            if (e.Item.Selected && e.Item.Enabled)
            {
                FillGradient(e.Graphics, r, DropDownItemStartColor, DropDownItemEndColor);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(DropDownItemBackColor))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
            }
        }

        //分割线
        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            // The line is drawn at half the item height (3 for a height of 6), from the content's
            // left edge to the item's full width.
            int y = e.Item.Height / 2;
            using (Pen pen = new Pen(SeparatorColor))
            {
                e.Graphics.DrawLine(pen, e.Item.ContentRectangle.Left, y, e.Item.Width, y);
            }
        }

        //菜单背景
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(MainMenuBackColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        //菜单边框
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            using (Pen pen = new Pen(DropDownBorder))
            {
                // Width-1 and Height-1 keep the one-pixel border inside the strip.
                e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
            }
        }
        #endregion

        /// <summary>
        /// A gradient brush cannot be made for an empty rectangle, so nothing is drawn then.
        /// </summary>
        private static void FillGradient(Graphics g, Rectangle r, Color start, Color end)
        {
            // For example, an image margin with zero width is skipped without being filled.
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(r, start, end, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, r);
            }
        }
    }
}
