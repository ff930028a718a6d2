/*
 * Draws a context menu with custom colours by handing every colour to a MenuRenderPlus, which both
 * constructors create and install as the Renderer right after InitializeComponent. Each property
 * setter writes its backing field, forwards the value to that renderer, then calls Invalidate,
 * while each getter reads only the field. DarkModeChange sets these properties in a batch on menus
 * it finds in a form's private fields, so the renderer has to be in place before any such call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// Context menu whose colours are kept twice: in the fields here for the getters, and in the
    /// MenuRenderPlus renderer, which does the painting. Each setter updates both and invalidates,
    /// so an open menu repaints at once.
    /// </summary>
    public class ContextMenuStripPlus : ContextMenuStrip
    {
        #region 自定义属性
        /// <summary>
        /// These defaults are not copied into mrp at construction. Until a setter runs, the
        /// renderer paints with its own values, and a getter can report a colour that is not on
        /// screen.
        /// </summary>
        internal Color _fontcolor = Color.FromArgb(30, 30, 30);
        /// <summary>
        /// Category and Description only group and caption the property in the designer's property
        /// grid. The other colour properties follow the same pattern, except MainMenuBackColor,
        /// which carries neither attribute.
        /// </summary>
        [Category("自定义属性"), Description(" 菜单字体颜色")]
        public Color FontColor
        {
            get
            {
                return _fontcolor;
            }
            set
            {
                _fontcolor = value;
                // Setting only the field would change nothing visible, because the menu is drawn
                // by mrp.
                mrp.FontColor = value;
                // Invalidate queues a repaint instead of painting on the spot, so the long run of
                // setters that DarkModeChange issues in a row is redrawn together rather than once
                // per colour.
                this.Invalidate();
            }
        }
        /// <summary>
        /// The margin pair is stored separately, but DarkModeChange gives both halves the form's
        /// background, so after a DarkTheme call the two are equal.
        /// </summary>
        internal Color _marginstartcolor = Color.FromArgb(252, 252, 252);
        [Category("自定义属性"), Description(" 下拉菜单坐标图标区域开始颜色")]
        public Color MarginStartColor
        {
            get { return _marginstartcolor; }
            set
            {
                _marginstartcolor = value;
                mrp.MarginStartColor = value;
                this.Invalidate();
            }
        }
        internal Color _marginendcolor = Color.FromArgb(252, 252, 252);
        [Category("自定义属性"), Description("下拉菜单坐标图标区域结束颜色")]
        public Color MarginEndColor
        {
            get { return _marginendcolor; }
            set
            {
                _marginendcolor = value;
                mrp.MarginEndColor = value;
                this.Invalidate();
            }
        }
        internal Color _dropdownitembackcolor = Color.FromArgb(252, 252, 252);
        [Category("自定义属性"), Description("下拉项背景颜色")]
        public Color DropDownItemBackColor
        {
            get { return _dropdownitembackcolor; }
            set
            {
                _dropdownitembackcolor = value;
                mrp.DropDownItemBackColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// The highlight pair and DropDownBorder default to the same accent, 183,71,42. That value
        /// is also FormPlus's default border colour and DarkModeChange's coloredBorder.
        /// </summary>
        internal Color _dropdownitemstartcolor = Color.FromArgb(183, 71, 42);
        [Category("自定义属性"), Description("下拉项选中时开始颜色")]
        public Color DropDownItemStartColor
        {
            get { return _dropdownitemstartcolor; }
            set
            {
                _dropdownitemstartcolor = value;
                mrp.DropDownItemStartColor = value;
                this.Invalidate();
            }
        }
        internal Color _dorpdownitemendcolor = Color.FromArgb(183, 71, 42);
        [Category("自定义属性"), Description("下拉项选中时结束颜色")]
        public Color DropDownItemEndColor
        {
            get { return _dorpdownitemendcolor; }
            set
            {
                _dorpdownitemendcolor = value;
                mrp.DropDownItemEndColor = value;
                this.Invalidate();
            }
        }
        internal Color _menuitemstartcolor = Color.FromArgb(252, 252, 252);
        [Category("自定义属性"), Description("主菜单项选中时的开始颜色")]
        public Color MenuItemStartColor
        {
            get { return _menuitemstartcolor; }
            set
            {
                _menuitemstartcolor = value;
                mrp.MenuItemStartColor = value;
                this.Invalidate();
            }
        }
        internal Color _menuitemendcolor = Color.FromArgb(252, 252, 252);
        [Category("自定义属性"), Description("主菜单项选中时的结束颜色")]
        public Color MenuItemEndColor
        {
            get { return _menuitemendcolor; }
            set
            {
                _menuitemendcolor = value;
                mrp.MenuItemEndColor = value;
                this.Invalidate();
            }
        }
        internal Color _separatorcolor = Color.FromArgb(127, 127, 127);
        [Category("自定义属性"), Description("分割线颜色")]
        public Color SeparatorColor
        {
            get { return _separatorcolor; }
            set
            {
                _separatorcolor = value;
                mrp.SeparatorColor = value;
                this.Invalidate();
            }
        }
        internal Color _mainmenubackcolor = Color.FromArgb(127, 127, 127);
        public Color MainMenuBackColor
        {
            get { return _mainmenubackcolor; }
            set
            {
                _mainmenubackcolor = value;
                mrp.MainMenuBackColor = value;
                this.Invalidate();
            }
        }
        internal Color _mainmenustartcolor = Color.FromArgb(252, 252, 252);
        [Category("自定义属性"), Description("主菜单背景开始颜色")]
        public Color MainMenuStartColor
        {
            get { return _mainmenustartcolor; }
            set
            {
                _mainmenustartcolor = value;
                mrp.MainMenuStartColor = value;
                this.Invalidate();
            }
        }
        internal Color _mainmenuendcolor = Color.FromArgb(252, 252, 252);
        [Category("自定义属性"), Description("主菜单背景结束颜色")]
        public Color MainMenuEndColor
        {
            get { return _mainmenuendcolor; }
            set
            {
                _mainmenuendcolor = value;
                mrp.MainMenuEndColor = value;
                this.Invalidate();
            }
        }
        internal Color _dropdownborder = Color.FromArgb(183, 71, 42);
        [Category("自定义属性"), Description("下拉区域边框颜色")]
        public Color DropDownBorder
        {
            get { return _dropdownborder; }
            set
            {
                _dropdownborder = value;
                mrp.DropDownBorder = value;
                this.Invalidate();
            }
        }
        #endregion
        /// <summary>
        /// Created in both constructors before any setter can be called. Every colour setter
        /// dereferences it.
        /// </summary>
        private MenuRenderPlus mrp;
        #region 继承

        public ContextMenuStripPlus()
        {
            // InitializeComponent only creates the components container, so it can run before the
            // renderer is made.
            InitializeComponent();
            // The system drop shadow is switched off, so only what the renderer paints frames the
            // menu.
            this.DropShadowEnabled = false;
            mrp = new MenuRenderPlus();
            // From here on the menu paints through mrp instead of the default ToolStrip renderer.
            // Replacing Renderer later would leave every setter writing to an object that is no
            // longer used for drawing.
            this.Renderer = mrp;
        }
        /// <summary>
        /// Repeats the parameterless constructor's setup rather than chaining to it with this(), so
        /// a change to one constructor must be copied to the other.
        /// </summary>
        public ContextMenuStripPlus(IContainer container)
        {
            // Registering with the container means disposing the container also disposes this
            // menu.
            container.Add(this);
            InitializeComponent();
            this.DropShadowEnabled = false;
            mrp = new MenuRenderPlus();
            this.Renderer = mrp;
        }

        /// <summary>
        /// Set by InitializeComponent and released in Dispose; nothing else is placed in it in this
        /// class.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// components is created only in InitializeComponent, so the null check covers disposal
        /// before that point.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs whatever the value of disposing is, so the ToolStrip releases its
            // own resources even when disposing is false.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion 继承

    }
}
