/*
 * Connects the add-in to PowerPoint. Initialize gets the host Application and publishes this
 * instance and its factory through Globals, and CreateRibbonObjects hands the host a single ribbon
 * taken from Globals.
 */
namespace OneKeyTools_PPT
{
    /// <summary>
    /// 插件的启动类：Office 加载插件时创建它，它给出 PowerPoint 的 Application 并创建功能区。
    /// </summary>
    public partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Microsoft.Office.Interop.PowerPoint.Application Application;

        public ThisAddIn(global::Microsoft.Office.Tools.Factory factory, global::System.IServiceProvider serviceProvider)
            : base(factory, serviceProvider)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.PowerPoint.Application>(typeof(Microsoft.Office.Interop.PowerPoint.Application), "Application");
            // Code that reads the add-in or factory through these Globals fields sees them only
            // after Initialize has run, because nothing else in this class assigns them.
            Globals.ThisAddIn = this;
            Globals.Factory = this.Factory;
        }

        protected override Microsoft.Office.Tools.Ribbon.IRibbonExtension[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.IRibbonExtension[] { Globals.Ribbons.Ribbon1 };
        }
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(global::Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }
}
