namespace OneKeyToolsPlus
{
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
        /// Pairs a slide shape with its fill colour (RGB) and the centre it had before resizing.
        /// </summary>
        public class ColouredShape
        {
            public Microsoft.Office.Interop.PowerPoint.Shape shape;
            public int rgb;
            public float midX;
            public float midY;
        }
    }

}
