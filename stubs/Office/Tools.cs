// Stand-in for PowerPoint's add-in runtime (VSTO): Microsoft.Office.Tools and Microsoft.Office.Tools.Ribbon.
// Only what the add-ins call and what the host needs to start them and show their ribbons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();
        public RibbonFactory GetRibbonFactory() { return ribbonFactory; }
    }

    /// <summary>The add-in's start class base: the host calls Start, as Office does on load.</summary>
    public abstract class AddInBase
    {
        private readonly IServiceProvider serviceProvider;
        protected AddInBase(Factory factory, IServiceProvider serviceProvider)
        {
            Factory = factory;
            this.serviceProvider = serviceProvider;
        }
        public Factory Factory { get; }
        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();
        public IList<RibbonBase> Ribbons { get; private set; } = new List<RibbonBase>();
        public event EventHandler Startup;

        protected T GetHostItem<T>(Type type, string name) { return (T)serviceProvider.GetService(type); }
        protected virtual void Initialize() { }
        protected virtual IRibbonExtension[] CreateRibbonObjects() { return new IRibbonExtension[0]; }

        /// <summary>Load the add-in: Initialize, create the ribbons and raise their Load, then Startup.</summary>
        public void Start()
        {
            Initialize();
            Ribbons = CreateRibbonObjects().OfType<RibbonBase>().ToList();
            foreach (var r in Ribbons) r.RaiseLoad();
            Startup?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CustomTaskPane
    {
        private bool visible;
        public CustomTaskPane(UserControl control, string title) { Control = control; Title = title; }
        public UserControl Control { get; }
        public string Title { get; }
        /// <summary>
        /// Width and Height here simply set the user control's size at any dock position, whereas
        /// VSTO throws when Width is set on a pane docked top or bottom, or Height on one docked
        /// left or right.
        /// </summary>
        public int Width { get { return Control.Width; } set { Control.Width = value; } }
        public int Height { get { return Control.Height; } set { Control.Height = value; } }
        private MsoCTPDockPosition dock = MsoCTPDockPosition.msoCTPDockPositionRight;
        public MsoCTPDockPosition DockPosition
        {
            get { return dock; }
            set { if (dock == value) return; dock = value; DockPositionChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler DockPositionChanged;
        /// <summary>The window the pane belongs to (set by the collection from the active window).</summary>
        public object Window { get; set; }
        public bool Visible
        {
            get { return visible; }
            set { if (visible == value) return; visible = value; VisibleChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler VisibleChanged;
    }

    public class CustomTaskPaneCollection : List<CustomTaskPane>
    {
        /// <summary>Raised for every pane added, so the host can dock it.</summary>
        public static event Action<CustomTaskPane> PaneAdded;
        /// <summary>
        /// VSTO's Add ties the new pane to the active window itself and has no PaneAdded event;
        /// here the pane's Window stays unset until a PaneAdded handler sets it.
        /// </summary>
        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title);
            Add(pane);
            PaneAdded?.Invoke(pane);
            return pane;
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public interface IRibbonExtension { }

    public enum RibbonControlIdType { Office = 1 }
    public class RibbonControlId { public RibbonControlIdType ControlIdType { get; set; } }

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }
        public RibbonControl Control { get; }
    }
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public class RibbonUIEventArgs : EventArgs { }
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonComponent
    {
        public string Name { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// These three do nothing in this stub, while in VSTO they suspend, resume and run the
        /// ribbon's layout.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControl : RibbonComponent
    {
        public bool Enabled { get; set; } = true;
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public bool ShowImage { get; set; }
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;
        /// <summary>What a user's click does (the host calls it).</summary>
        public virtual void PerformClick() { Click?.Invoke(this, new RibbonControlEventArgs(this)); }
    }
    public class RibbonToggleButton : RibbonButton
    {
        public bool Checked { get; set; }
        public override void PerformClick() { Checked = !Checked; base.PerformClick(); }
    }
    /// <summary>
    /// Here a checkbox inherits from the toggle button, so it has PerformClick and flips Checked on
    /// a click; in VSTO RibbonCheckBox derives directly from RibbonControl.
    /// </summary>
    public class RibbonCheckBox : RibbonToggleButton { }
    public class RibbonSeparator : RibbonControl { }
    public class RibbonEditBox : RibbonControl
    {
        public string Text { get; set; }
        public event RibbonControlEventHandler TextChanged;
        /// <summary>A user types a text and leaves the box.</summary>
        public void Type(string text) { Text = text; TextChanged?.Invoke(this, new RibbonControlEventArgs(this)); }
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }
    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonToggleButton CreateRibbonToggleButton() { return new RibbonToggleButton(); }
        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }
        public RibbonSeparator CreateRibbonSeparator() { return new RibbonSeparator(); }
        public RibbonEditBox CreateRibbonEditBox() { return new RibbonEditBox(); }
    }

    public class RibbonBase : System.ComponentModel.Component, IRibbonExtension
    {
        public RibbonBase(RibbonFactory factory) { Factory = factory; }
        public RibbonFactory Factory { get; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public event RibbonUIEventHandler Load;
        internal void RaiseLoad() { Load?.Invoke(this, new RibbonUIEventArgs()); }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;
        private readonly Dictionary<Type, RibbonBase> ribbons = new Dictionary<Type, RibbonBase>();
        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        /// <summary>The add-in's ribbon of that type; created once.</summary>
        protected T GetRibbon<T>() where T : RibbonBase
        {
            RibbonBase r;
            // One instance per type is made here through its parameterless constructor, separate
            // from the ribbons Start got from CreateRibbonObjects; in VSTO the collection returns
            // the ribbons the add-in loaded.
            if (!ribbons.TryGetValue(typeof(T), out r)) ribbons[typeof(T)] = r = (RibbonBase)Activator.CreateInstance(typeof(T), true);
            return (T)r;
        }
    }
}
