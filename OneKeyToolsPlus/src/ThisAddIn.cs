/*
 * Sets up a PowerPoint add-in: Initialize fetches the host's Application object and publishes the
 * factory and the add-in itself through Globals. CreateRibbonObjects then gives the host one
 * ribbon, taken from the ribbon collection.
 */
namespace OneKeyToolsPlus
{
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
            // Application stays null until Initialize runs, so code that uses it depends on this
            // step having run.
            this.Application = this.GetHostItem<Microsoft.Office.Interop.PowerPoint.Application>(typeof(Microsoft.Office.Interop.PowerPoint.Application), "Application");
            Globals.Factory = this.Factory;
            Globals.ThisAddIn = this;
        }

        protected override Microsoft.Office.Tools.Ribbon.IRibbonExtension[] CreateRibbonObjects()
        {
            // The array holds exactly one ribbon extension.
            return new Microsoft.Office.Tools.Ribbon.IRibbonExtension[] { Globals.Ribbons.Ribbon1 };
        }
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(global::Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }

        internal Ribbon1 Ribbon1
        {
            // GetRibbon looks up the ribbon by its type, Ribbon1.
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
