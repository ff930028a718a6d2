using Xunit;

namespace Tests
{
    public class Part001Tests
    {
        [Fact]
        public void ColourAsRgbText()
        {
            var o = PPT.Run("rect A 10 10 100 50", "fill A 255 0 0", "select A", "click button37", "print");
            Assert.Contains("文字 \"255,0,0\"", o);
        }
    }
}
