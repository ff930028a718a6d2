namespace OneKeyToolsPlus
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using Microsoft.Office.Tools.Ribbon;
    using System.Security.Policy;
    using System.Windows.Forms;
    using OneKeyToolsPlus;
    using System.Net.Sockets;
    using System.Net.NetworkInformation;
    using System.Security.Cryptography;
    using Microsoft.Win32;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using Office = Microsoft.Office.Core;
    using System.Runtime.InteropServices.ComTypes;

    public partial class Ribbon1
    {

        /// <summary>
        /// Pairs a slide shape with a single float position, used where shapes are handled by one
        /// coordinate.
        /// </summary>
        public class Shapex
        {
            public Microsoft.Office.Interop.PowerPoint.Shape shape;
            public float x;
        }
        /// <summary>
        /// Pairs a slide shape with the animation effect that applies to it.
        /// </summary>
        public class EfShape
        {
            public Microsoft.Office.Interop.PowerPoint.Shape shape;
            public Microsoft.Office.Interop.PowerPoint.Effect ef;
        }
        /// <summary>
        /// Pairs a slide shape with an integer count and two float sizes.
        /// </summary>
        public class Shapec
        {
            public Microsoft.Office.Interop.PowerPoint.Shape shape;
            public int c;
            public float mw;
            public float mh;
        }
    }

}
