namespace OneKeyToolsPlus
{
    /// <summary>
    /// 颜色换算：RGB 与 HSL 互转（算法在 PicBlend 中），数值都按 低字节 + 中字节*256 + 高字节*65536 打包
    /// </summary>
    internal class ColorPlus : OneKeyTools_PPT.PicBlend
    {
        /// <summary>
        /// 把打包的 RGB 颜色（R + G*256 + B*65536）换算成打包的 HSL（H + S*256 + L*65536）
        /// </summary>
        public int Rgb2Hsl2(int rgb)
        {
            return Rgb2Hsl(rgb % 256, rgb / 256 % 256, rgb / 65536 % 256);
        }
    }
}
