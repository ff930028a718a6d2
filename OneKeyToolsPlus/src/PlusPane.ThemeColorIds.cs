/*
 * Turns theme-colour choices into small negative integer codes and back into PowerPoint theme
 * colours. A shared menu-click handler reads the clicked item's caption and stores the matching
 * code in the tColor field. For the save item, it writes the current tColor to the application
 * settings instead. SetThemeColor and SetStopThemeColor take a code as an argument, not from
 * tColor, and assign the matching MsoThemeColorIndex to a shape's fill, outline or text, or to one
 * gradient stop. The handler only records a choice; a colour changes only when one of the two
 * setters is called with that code.
 */
using System.Windows.Forms;


namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Shared handler for the theme-colour menu items. It matches on the item's displayed Text,
        /// so a caption changed in the menu without the same change to its case label falls through
        /// to default and leaves tColor untouched. The cast throws InvalidCastException if the
        /// sender is not a ToolStripMenuItem. Picking a colour only sets tColor; the "保存颜色" item is
        /// what persists it.
        /// </summary>
        private void getThemeColorType(System.Object sender, System.EventArgs e)
        {
            switch (((ToolStripMenuItem)sender).Text)
            {
                case "文字1":
                    // Colour codes are negative ids shared with SetThemeColor and SetStopThemeColor: -1
                    // Background1, -2 Text1, -3 Background2, -4 Text2, and -5 to -10 Accent1 to
                    // Accent6. Any change here must be made in all three switches, or a saved code
                    // will no longer map to the same theme colour.
                    this.tColor = -2;
                    break;
                // The "1" captions take odd ids and the "2" captions even ids, with background
                // before text, so 背景1 is -1 but 文字1 is -2. Keep this pairing when adding captions.
                case "背景1":
                    this.tColor = -1;
                    break;
                case "文字2":
                    this.tColor = -4;
                    break;
                case "背景2":
                    this.tColor = -3;
                    break;
                // The six accent captions take consecutive ids from -5 down to -10. For example,
                // 个性色3 gives -7, which the setters turn into Accent3.
                case "个性色1":
                    this.tColor = -5;
                    break;
                case "个性色2":
                    this.tColor = -6;
                    break;
                case "个性色3":
                    this.tColor = -7;
                    break;
                case "个性色4":
                    this.tColor = -8;
                    break;
                case "个性色5":
                    this.tColor = -9;
                    break;
                case "个性色6":
                    this.tColor = -10;
                    break;
                // Saving stores the last code chosen in this pane, not a colour read from a shape.
                // If no colour item has been clicked yet, tColor is saved with whatever value it
                // already holds.
                case "保存颜色":
                    OneKeyToolsPlus.Properties.Settings.Default.ppCustomerColor = this.tColor;
                    // Save() writes the settings to their store, so ppCustomerColor keeps this
                    // code after a restart. Without it, the assignment above lasts only for the
                    // running session.
                    OneKeyToolsPlus.Properties.Settings.Default.Save();
                    break;
                // Unknown captions change neither tColor nor the saved setting.
                default:
                    break;
            }
        }
        /// <summary>
        /// Sets one theme colour on a shape. type picks the target: 1 the fill, 2 the outline, 3
        /// the font fill of the whole text frame. For example, SetThemeColor(shp, 2, -6) makes the
        /// outline Accent2. A type other than 1 to 3, or a colorid outside -1 to -10, leaves the
        /// shape as it was. Because ObjectThemeColor is set instead of an RGB value, the colour
        /// stays linked to the presentation theme and follows it if the theme is changed.
        /// </summary>
        private void SetThemeColor(Microsoft.Office.Interop.PowerPoint.Shape shp, int type, int colorid) {
            if (type == 1) {
                // Fill branch: only the fill's foreground colour changes. The fill type, such as
                // solid or gradient, is not touched.
                switch (colorid) { 
                    case -1:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground1;
                        break;
                    case -2:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorText1;
                        break;
                    case -3:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground2;
                        break;
                    case -4:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorText2;
                        break;
                    case -5:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent1;
                        break;
                    case -6:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent2;
                        break;
                    case -7:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent3;
                        break;
                    case -8:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent4;
                        break;
                    case -9:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent5;
                        break;
                    case -10:
                        shp.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent6;
                        break;
                    // Ids of zero or above, or below -10, match no case and leave the fill colour
                    // unchanged.
                    default:
                        break;
                }
            } else if (type == 2) { 
               // Outline branch: same id table as the fill branch, written to the line's
               // foreground colour instead.
               switch (colorid) { 
                    case -1:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground1;
                        break;
                    case -2:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorText1;
                        break;
                    case -3:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground2;
                        break;
                    case -4:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorText2;
                        break;
                    case -5:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent1;
                        break;
                    case -6:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent2;
                        break;
                    case -7:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent3;
                        break;
                    case -8:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent4;
                        break;
                    case -9:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent5;
                        break;
                    case -10:
                        shp.Line.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent6;
                        break;
                    // As in the fill branch, an id outside -1 to -10 leaves the outline unchanged.
                    default:
                        break;
                }
            } else if (type == 3) {
                // Text branch: it goes through TextFrame2.TextRange, which covers all of the
                // shape's text. Every run gets the same colour, replacing any per-run colours it
                // had.
                switch (colorid) {
                    case -1:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground1;
                        break;
                    case -2:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorText1;
                        break;
                    case -3:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground2;
                        break;
                    case -4:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorText2;
                        break;
                    case -5:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent1;
                        break;
                    case -6:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent2;
                        break;
                    case -7:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent3;
                        break;
                    case -8:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent4;
                        break;
                    case -9:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent5;
                        break;
                    case -10:
                        shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent6;
                        break;
                    // An id outside the table leaves the text colour as it was.
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Same id-to-theme mapping as SetThemeColor, applied to a single gradient stop. The other
        /// stops of the gradient are not touched. An id outside -1 to -10 leaves the stop
        /// unchanged.
        /// </summary>
        private void SetStopThemeColor(Microsoft.Office.Core.GradientStop gd, int colorid)
        {
            // Example: for a gradient whose stop 2 is passed with -9, only that stop becomes
            // Accent5. Its position and transparency stay as they were, since only
            // Color.ObjectThemeColor is assigned.
            switch (colorid)
            {
                case -1:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground1;
                    break;
                case -2:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorText1;
                    break;
                case -3:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground2;
                    break;
                case -4:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorText2;
                    break;
                case -5:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent1;
                    break;
                case -6:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent2;
                    break;
                case -7:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent3;
                    break;
                case -8:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent4;
                    break;
                case -9:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent5;
                    break;
                case -10:
                    gd.Color.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorAccent6;
                    break;
                // No exception is raised for an unknown id; the caller gets no sign that nothing
                // changed.
                default:
                    break;
            }
        }
    }
}
