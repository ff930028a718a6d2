/*
 * Colour helpers that work on colours packed into one int, with red in the low byte, green in the
 * next and blue in the third (r + g*256 + b*65536). Rgb2Hsl packs hue, saturation and lightness,
 * each on a 0–255 scale, in the same byte layout, and Hsl2Rgb reads those three components back
 * and packs RGB again. Nrgb and Nrgb2 unpack a colour, convert it to HSL, add a delta parsed from
 * a short text command to the named HSL or RGB channels with clamping, and repack it, going back
 * through Hsl2Rgb when an HSL channel changed. Pcut blends two Color values nine to one, and XTo
 * maps a point through polar form; neither calls the other members.
 */
using System;
using System.Linq;
using System.Drawing;

namespace OneKeyTools_PPT {
    /// <summary>
    /// Holds no fields, so results depend only on the arguments and one instance can serve any
    /// number of calls.
    /// </summary>
    public class PicBlend {
        public Color Pcut(Color color2, Color color3) {//前字色，后衬色。可以以0.1的递增过度相加颜色。
            int r2 = color2.R;
            int g2 = color2.G;
            int b2 = color2.B;
            int r3 = color3.R;
            int g3 = color3.G;
            int b3 = color3.B;
            int A2 = color2.A;
            int A3 = color3.A;
            // Each channel, alpha included, is nine tenths of color2 plus one tenth of color3,
            // each term truncated on its own: r2 = 200 and r3 = 50 give 180 + 5 = 185, and two
            // channels at 255 give 229 + 25 = 254.
            int r = r2 * 9 / 10 + r3 / 10;
            int g = g2 * 9 / 10 + g3 / 10;
            int b = b2 * 9 / 10 + b3 / 10;
            int A = A2 * 9 / 10 + A3 / 10;
            return Color.FromArgb(A, r, g, b);
        }
        /// <summary>
        /// Polar-style conversion of the point (i, j). j / i is divided in floating point, so the
        /// angle for i = 2 and j = 1 is atan(0.5), not atan(0).
        /// </summary>
        public int[] XTo(int i, int j, Bitmap bmp0) {
            double r = Math.Sqrt((double)(i * i + j * j));
            // For i > 0 the angle lies in (-π/2, π/2), so x1 and x2 come back as about i and j,
            // truncated toward zero by the casts. For i < 0 cos stays positive, so i = -3, j = 4
            // gives about (3, -4), the point mirrored through the origin. For i = 0 and j ≠ 0 the
            // division gives an infinity, the angle is ±π/2, and the result is about (0, j).
            double a = Math.Atan((double)j / i);
            int x1 = (int)(r * Math.Cos(a));
            int x2 = (int)(r * Math.Sin(a));
            return new int[] { x1, x2 };
        }
        /// <summary>
        /// Expects channels in 0–255 and returns h + s*256 + l*65536, each component in 0–255. Hue
        /// uses a 255-step wheel with red at 0, green at 85 and blue at 170, and 42 steps per
        /// sixth. Pure red (255, 0, 0) returns 0 + 255*256 + 128*65536.
        /// </summary>
        public int Rgb2Hsl(int r, int g, int b) {
            float h = 0, s = 0, l = 0;
            float var_Max = (float)Math.Max(Math.Max(r, g), b);    //Max. value of RGB
            float var_Min = (float)Math.Min(Math.Min(r, g), b);    //Min. value of RGB
            // Grey has no hue, so hue stays 0 here and saturation is forced to 0 further down.
            if (var_Max == var_Min) {
                h = 0;
            } else {
                // With red as the maximum, hue sits just above 0 when green leads blue and just
                // below 255 when blue leads, so the wheel wraps at red: (255, 0, 51) gives 255 +
                // 42*(-51)/255 = 246.6, rounded to 247.
                if (var_Max == r) {
                    if (g >= b) {
                        h = 42 * (g - b) / (var_Max - var_Min) + 0;
                    } else {
                        h = 42 * (g - b) / (var_Max - var_Min) + 255;
                    }
                }
                // Green is tried only when red isn't the maximum, but the blue test that follows
                // is its own if, checked only against green. When red and blue share the maximum,
                // the blue formula therefore replaces the red one: (255, 0, 255) first gets 213,
                // then 170 + 42 = 212.
                if (var_Max == g && var_Max != r) {
                    h = 42 * (b - r) / (var_Max - var_Min) + 85;
                } if (var_Max == b && var_Max != g) {
                    h = 42 * (r - g) / (var_Max - var_Min) + 170;
                }
            }
            // Rounds half up, since the cast alone truncates: 246.6 becomes 247 and 42.4 stays 42.
            // The largest possible hue is 254.8, which rounds to 255, so hue never spills into the
            // saturation byte.
            if (h >= (int)h + 0.5) {
                h = (int)h + 1;
            }
            // Lightness is the midpoint of the largest and smallest channel. A sum of exactly 255,
            // as for pure red, is set to 128.
            l = (var_Max + var_Min) / 2;
            if (var_Max + var_Min == 255) {
                l = 128;
            }
            if (l >= (int)l + 0.5) {
                l = (int)l + 1;
            }
            // The rounded lightness only picks the formula, and both formulas use the raw sum. For
            // (255, 0, 0) l is 128, so s = 255*255/(510 - 255) = 255. Each formula is at most 255
            // for channels in 0–255.
            if (l == 0 || (var_Max == var_Min)) {
                s = 0;
            } else if (l <= 127) {
                s = 255 * (var_Max - var_Min) / (var_Max + var_Min);
            } else {
                s = 255 * (var_Max - var_Min) / (510 - (var_Max + var_Min));
            }
            if (s >= (int)s + 0.5) {
                s = (int)s + 1;
            }
            // All three components are in 0–255, so the bytes don't overlap, and Nrgb splits them
            // with % 256 and / 256.
            return (int)h + (int)s * 256 + (int)l * 256 * 256;
        }
        /// <summary>
        /// Takes hue, saturation and lightness on the 0–255 scale Rgb2Hsl produces and returns r +
        /// g*256 + b*65536. The components are divided by 255, run through the two-temporary HSL
        /// formula, then scaled back by 255 with truncation.
        /// </summary>
        public int Hsl2Rgb(int h, int s, int l) {
            float H = h / (float)(255);
            float S = s / (float)(255);
            float L = l / (float)(255);
            float R = 0;
            float G = 0;
            float B = 0;
            int r;
            int g;
            int b;
            // With zero saturation every channel equals the lightness: l = 255 gives 255 for each,
            // packed as 16777215.
            if (S == 0) {
                R = L;
                G = L;
                B = L;
            } else // saturation is not 0 - the colour has some colourity.
              {
                // Convert Lightness to a value between 0 and 1:
                float temp1 = 0;
                // temp1 is the upper bound of the channel ramp and temp2, below, is the lower.
                // With S = 1 and L = 0.25, temp1 = 0.5 and temp2 = 0.
                if (L < 0.5) {
                    temp1 = L * (1 + S);
                } else // it is >= 0.5
                  {
                    temp1 = L + S - L * S;
                }
                float temp2 = 2 * L - temp1;
                // calculate vaguely red, vaguely green and vaguely blue component.
                // The closer to 120 degrees from this colour the less of that colour
                // there is:
                float temp3R = H + (1 / 3f);
                // temp3R, set just above, is H plus a third and temp3B is H minus a third. For h
                // in 0–255, H is in 0–1, so one add or subtract of 1 brings each back into range:
                // h = 255 gives temp3R = 4/3, wrapped to 1/3, and h = 0 gives temp3B = -1/3,
                // wrapped to 2/3.
                float temp3G = H;
                float temp3B = H - (1 / 3f);
                // Check that temp is in the range 0 to 1, altering it as required:
                if (temp3R < 0) {
                    temp3R += 1;
                } else if (temp3R > 1) {
                    temp3R -= 1;
                } else {
                    temp3R += 0;
                }
                if (temp3G < 0) {
                    temp3G += 1;
                } else if (temp3G > 1) {
                    temp3G -= 1;
                } else {
                    temp3G += 0;
                }
                if (temp3B < 0) {
                    temp3B += 1;
                } else if (temp3B > 1) {
                    temp3B -= 1;
                } else {
                    temp3B += 0;
                }
                // calculate red component:
                if (temp3R < (1 / 6f))
                  {
                    // Each channel follows the same piecewise shape: a rise from temp2 to temp1
                    // over the first sixth, flat at temp1 up to one half, a fall back to temp2 by
                    // two thirds, then flat at temp2. temp3R = 1/12 lands halfway up the rise.
                    R = temp2 + ((temp1 - temp2) * 6 * (temp3R));
                } else if (temp3R < 1 / 2f)
                  {
                    R = temp1;
                } else if (temp3R < (2 / 3f))
                  {
                    R = temp2 + ((temp1 - temp2) * 6 * (2 / 3f - (temp3R)));
                } else
                  {
                    R = temp2;
                }
                // calculate green component:
                if (temp3G < (1 / 6f))
                  {
                    G = temp2 + ((temp1 - temp2) * 6 * (temp3G));
                } else if (temp3G < 1 / 2f)
                  {
                    G = temp1;
                } else if (temp3G < (2 / 3f))
                  {
                    G = temp2 + ((temp1 - temp2) * 6 * (2 / 3f - (temp3G)));
                } else
                  {
                    G = temp2;
                }
                // calculate blue component:
                if (temp3B < (1 / 6f))
                  {
                    B = temp2 + ((temp1 - temp2) * 6 * (temp3B));
                } else if (temp3B < 1 / 2f)
                  {
                    B = temp1;
                } else if (temp3B < (2 / 3f))
                  {
                    B = temp2 + ((temp1 - temp2) * 6 * (2 / 3f - (temp3B)));
                } else
                  {
                    B = temp2;
                }
            }
            // The casts truncate rather than round, so a channel that comes out as 0.999 gives
            // 254, not 255.
            r = (int)(R * 255);
            g = (int)(G * 255);
            b = (int)(B * 255);
            return r + g * 256 + b * 256 * 256;
        }
        /// <summary>
        /// Applies a command of the form "mode delta" to a colour packed as r + g*256 + b*65536.
        /// The mode is h, s, l, hs, hl, sl or hsl to change HSL components, or r, g, b, rg, rb, bg
        /// or rgb to change the RGB channels directly. The same delta is added to each named
        /// component. The comparison is case-sensitive, and any other mode returns 0.
        /// </summary>
        public int Nrgb(string txt, int rgb) {
            // Separators aren't merged, so "h, 10" gives an empty second element and int.Parse
            // throws a FormatException. A command with no separator throws
            // IndexOutOfRangeException at strarry[1]. A leading minus, as in "l -20", makes the
            // delta negative.
            string[] strarry = txt.Trim().Split(new char[3] { ' ', ',', '，' }).ToArray();
            string s1 = strarry[0];
            int s2 = int.Parse(strarry[1]);
            int r = rgb % 256;
            int g = rgb / 256 % 256;
            int b = rgb / 256 / 256 % 256;
            int hsl2 = Rgb2Hsl(r, g, b);
            int h = hsl2 % 256;
            int s = hsl2 / 256 % 256;
            int l = hsl2 / 256 / 256 % 256;
            int rgbc = 0;
            if (s1 == "h") {
                // Hue is clamped, not wrapped: with h = 250, "h 20" gives 255 rather than going
                // round to 14.
                int h2 = h + s2;
                if (h2 > 255) {
                    h2 = 255;
                } else if (h2 < 0) {
                    h2 = 0;
                }
                // HSL modes go through the rounding in Rgb2Hsl and the truncation in Hsl2Rgb, so
                // even "h 0" need not return the input value exactly.
                rgbc = Hsl2Rgb(h2, s, l);
            }
            if (s1 == "s") {
                int s3 = s + s2;
                if (s3 > 255) {
                    s3 = 255;
                } else if (s3 < 0) {
                    s3 = 0;
                }
                rgbc = Hsl2Rgb(h, s3, l);
            }
            if (s1 == "l") {
                int l2 = l + s2;
                if (l2 > 255) {
                    l2 = 255;
                } else if (l2 < 0) {
                    l2 = 0;
                }
                rgbc = Hsl2Rgb(h, s, l2);
            }
            if (s1 == "hs") {
                // In combined modes each component gets the full delta and is clamped on its own:
                // s = 250 and l = 100 with "sl 10" give 255 and 110.
                int h2 = h + s2;
                int s3 = s + s2;
                if (h2 > 255) {
                    h2 = 255;
                } else if (h2 < 0) {
                    h2 = 0;
                }
                if (s3 > 255) {
                    s3 = 255;
                } else if (s3 < 0) {
                    s3 = 0;
                }
                rgbc = Hsl2Rgb(h2, s3, l);
            }
            //HL
            if (s1 == "hl") {
                int h2 = h + s2;
                int l2 = l + s2;
                if (h2 > 255) {
                    h2 = 255;
                } else if (h2 < 0) {
                    h2 = 0;
                }
                if (l2 > 255) {
                    l2 = 255;
                } else if (l2 < 0) {
                    l2 = 0;
                }
                rgbc = Hsl2Rgb(h2, s, l2);
            }
            //SL
            if (s1 == "sl") {
                int s3 = s + s2;
                int l2 = l + s2;
                if (s3 > 255) {
                    s3 = 255;
                } else if (s3 < 0) {
                    s3 = 0;
                }
                if (l2 > 255) {
                    l2 = 255;
                } else if (l2 < 0) {
                    l2 = 0;
                }
                rgbc = Hsl2Rgb(h, s3, l2);
            }
            //hsl
            if (s1 == "hsl") {
                int h2 = h + s2;
                int s3 = s + s2;
                int l2 = l + s2;
                if (h2 > 255) {
                    h2 = 255;
                } else if (h2 < 0) {
                    h2 = 0;
                }
                if (s3 > 255) {
                    s3 = 255;
                } else if (s3 < 0) {
                    s3 = 0;
                }
                if (l2 > 255) {
                    l2 = 255;
                } else if (l2 < 0) {
                    l2 = 0;
                }
                rgbc = Hsl2Rgb(h2, s3, l2);
            }
            //r
            if (s1 == "r") {
                // RGB modes skip Hsl2Rgb and repack the unpacked channels directly, so unchanged
                // channels keep their exact values: r = 250 with "r 10" gives 255.
                int r2 = r + s2;
                if (r2 > 255) {
                    r2 = 255;
                } else if (r2 < 0) {
                    r2 = 0;
                }
                rgbc = r2 + g * 256 + b * 256 * 256;
            }
            //g
            if (s1 == "g") {
                int g2 = g + s2;
                if (g2 > 255) {
                    g2 = 255;
                } else if (g2 < 0) {
                    g2 = 0;
                }
                rgbc = r + g2 * 256 + b * 256 * 256;
            }
            //b
            if (s1 == "b") {
                int b2 = b + s2;
                if (b2 > 255) {
                    b2 = 255;
                } else if (b2 < 0) {
                    b2 = 0;
                }
                rgbc = r + g * 256 + b2 * 256 * 256;
            }
            //rg
            if (s1 == "rg") {
                int r2 = r + s2;
                int g2 = g + s2;
                if (r2 > 255) {
                    r2 = 255;
                } else if (r2 < 0) {
                    r2 = 0;
                }
                if (g2 > 255) {
                    g2 = 255;
                } else if (g2 < 0) {
                    g2 = 0;
                }
                rgbc = r2 + g2 * 256 + b * 256 * 256;
            }
            //rb
            if (s1 == "rb") {
                int r2 = r + s2;
                int b2 = b + s2;
                if (r2 > 255) {
                    r2 = 255;
                } else if (r2 < 0) {
                    r2 = 0;
                }
                if (b2 > 255) {
                    b2 = 255;
                } else if (b2 < 0) {
                    b2 = 0;
                }
                rgbc = r2 + g * 256 + b2 * 256 * 256;
            }
            //gb
            if (s1 == "bg") {
                // Matches the text "bg" only; "gb" matches none of the tests and the method
                // returns 0.
                int b2 = b + s2;
                int g2 = g + s2;
                if (g2 > 255) {
                    g2 = 255;
                } else if (g2 < 0) {
                    g2 = 0;
                }
                if (b2 > 255) {
                    b2 = 255;
                } else if (b2 < 0) {
                    b2 = 0;
                }
                rgbc = r + g2 * 256 + b2 * 256 * 256;
            }
            //rgb
            if (s1 == "rgb") {
                int r2 = r + s2;
                int g2 = g + s2;
                int b2 = b + s2;
                if (r2 > 255) {
                    r2 = 255;
                } else if (r2 < 0) {
                    r2 = 0;
                }
                if (g2 > 255) {
                    g2 = 255;
                } else if (g2 < 0) {
                    g2 = 0;
                }
                if (b2 > 255) {
                    b2 = 255;
                } else if (b2 < 0) {
                    b2 = 0;
                }
                rgbc = r2 + g2 * 256 + b2 * 256 * 256;
            }
            // The tests are separate ifs, but the mode strings are distinct, so at most one branch
            // assigns rgbc; otherwise it stays 0.
            return rgbc;
        }
        public int Nrgb2(string txt, int rgb, int a) {
            txt = txt.Trim();
            string[] strarry = txt.Split(new char[3] { ' ', ',', '，' }).ToArray();
            string s1 = strarry[0];
            // The parsed delta is multiplied by a, so "l 10" with a = 3 lightens by 30, and a
            // negative a reverses the direction. Parsing, unpacking and every mode branch below
            // work as in Nrgb.
            int s2 = int.Parse(strarry[1])*a;
            int r = rgb % 256;
            int g = rgb / 256 % 256;
            int b = rgb / 256 / 256 % 256;
            int hsl2 = Rgb2Hsl(r, g, b);
            int h = hsl2 % 256;
            int s = hsl2 / 256 % 256;
            int l = hsl2 / 256 / 256 % 256;
            int rgbc = 0;
            if (s1 == "h") {
                int h2 = h + s2;
                if (h2 > 255) {
                    h2 = 255;
                } else if (h2 < 0) {
                    h2 = 0;
                }
                rgbc = Hsl2Rgb(h2, s, l);
            }
            if (s1 == "s") {
                int s3 = s + s2;
                if (s3 > 255) {
                    s3 = 255;
                } else if (s3 < 0) {
                    s3 = 0;
                }
                rgbc = Hsl2Rgb(h, s3, l);
            }
            if (s1 == "l") {
                int l2 = l + s2;
                if (l2 > 255) {
                    l2 = 255;
                } else if (l2 < 0) {
                    l2 = 0;
                }
                rgbc = Hsl2Rgb(h, s, l2);
            }
            if (s1 == "hs") {
                int h2 = h + s2;
                int s3 = s + s2;
                if (h2 > 255) {
                    h2 = 255;
                } else if (h2 < 0) {
                    h2 = 0;
                }
                if (s3 > 255) {
                    s3 = 255;
                } else if (s3 < 0) {
                    s3 = 0;
                }
                rgbc = Hsl2Rgb(h2, s3, l);
            }
            //HL
            if (s1 == "hl") {
                int h2 = h + s2;
                int l2 = l + s2;
                if (h2 > 255) {
                    h2 = 255;
                } else if (h2 < 0) {
                    h2 = 0;
                }
                if (l2 > 255) {
                    l2 = 255;
                } else if (l2 < 0) {
                    l2 = 0;
                }
                rgbc = Hsl2Rgb(h2, s, l2);
            }
            //SL
            if (s1 == "sl") {
                int s3 = s + s2;
                int l2 = l + s2;
                if (s3 > 255) {
                    s3 = 255;
                } else if (s3 < 0) {
                    s3 = 0;
                }
                if (l2 > 255) {
                    l2 = 255;
                } else if (l2 < 0) {
                    l2 = 0;
                }
                rgbc = Hsl2Rgb(h, s3, l2);
            }
            //hsl
            if (s1 == "hsl") {
                int h2 = h + s2;
                int s3 = s + s2;
                int l2 = l + s2;
                if (h2 > 255) {
                    h2 = 255;
                } else if (h2 < 0) {
                    h2 = 0;
                }
                if (s3 > 255) {
                    s3 = 255;
                } else if (s3 < 0) {
                    s3 = 0;
                }
                if (l2 > 255) {
                    l2 = 255;
                } else if (l2 < 0) {
                    l2 = 0;
                }
                rgbc = Hsl2Rgb(h2, s3, l2);
            }
            //r
            if (s1 == "r") {
                int r2 = r + s2;
                if (r2 > 255) {
                    r2 = 255;
                } else if (r2 < 0) {
                    r2 = 0;
                }
                rgbc = r2 + g * 256 + b * 256 * 256;
            }
            //g
            if (s1 == "g") {
                int g2 = g + s2;
                if (g2 > 255) {
                    g2 = 255;
                } else if (g2 < 0) {
                    g2 = 0;
                }
                rgbc = r + g2 * 256 + b * 256 * 256;
            }
            //b
            if (s1 == "b") {
                int b2 = b + s2;
                if (b2 > 255) {
                    b2 = 255;
                } else if (b2 < 0) {
                    b2 = 0;
                }
                rgbc = r + g * 256 + b2 * 256 * 256;
            }
            //rg
            if (s1 == "rg") {
                int r2 = r + s2;
                int g2 = g + s2;
                if (r2 > 255) {
                    r2 = 255;
                } else if (r2 < 0) {
                    r2 = 0;
                }
                if (g2 > 255) {
                    g2 = 255;
                } else if (g2 < 0) {
                    g2 = 0;
                }
                rgbc = r2 + g2 * 256 + b * 256 * 256;
            }
            //rb
            if (s1 == "rb") {
                int r2 = r + s2;
                int b2 = b + s2;
                if (r2 > 255) {
                    r2 = 255;
                } else if (r2 < 0) {
                    r2 = 0;
                }
                if (b2 > 255) {
                    b2 = 255;
                } else if (b2 < 0) {
                    b2 = 0;
                }
                rgbc = r2 + g * 256 + b2 * 256 * 256;
            }
            //gb
            if (s1 == "bg") {
                // As in Nrgb, only the text "bg" selects this green-and-blue branch.
                int b2 = b + s2;
                int g2 = g + s2;
                if (g2 > 255) {
                    g2 = 255;
                } else if (g2 < 0) {
                    g2 = 0;
                }
                if (b2 > 255) {
                    b2 = 255;
                } else if (b2 < 0) {
                    b2 = 0;
                }
                rgbc = r + g2 * 256 + b2 * 256 * 256;
            }
            //rgb
            if (s1 == "rgb") {
                int r2 = r + s2;
                int g2 = g + s2;
                int b2 = b + s2;
                if (r2 > 255) {
                    r2 = 255;
                } else if (r2 < 0) {
                    r2 = 0;
                }
                if (g2 > 255) {
                    g2 = 255;
                } else if (g2 < 0) {
                    g2 = 0;
                }
                if (b2 > 255) {
                    b2 = 255;
                } else if (b2 < 0) {
                    b2 = 0;
                }
                rgbc = r2 + g2 * 256 + b2 * 256 * 256;
            }
            // Returns 0 when no mode matched, the same as Nrgb.
            return rgbc;
        }
    }
}
