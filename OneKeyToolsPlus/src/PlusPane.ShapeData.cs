/*
 * Declares two small holders nested in PlusPane, each pairing a PowerPoint shape with a single
 * float value.
 */
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Private, so only PlusPane code can use it, unlike the public ShapeSpacing.
        /// </summary>
        private class Shapex
        {
            public PowerPoint.Shape shape;
            public float x;
        }
        public class ShapeSpacing
        {
            public PowerPoint.Shape shape;
            public float sp;
        }
    }
}
