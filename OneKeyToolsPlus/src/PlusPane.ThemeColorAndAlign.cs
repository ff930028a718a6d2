/*
 * Reads or paints colours on the active PowerPoint window's selection, and aligns shapes.
 * ThemeColor has two modes: with Ctrl held, it reads a colour from the first selected shape into
 * the shared tColor field; without Ctrl, it paints tColor onto selected shapes, or onto every
 * shape of the selected slides. The fill, outline or text is chosen by Alt and Shift, and
 * transparency and gradient-stop brightness are kept. tColor must hold a value above -11 before
 * painting does anything, so a Ctrl-read normally comes first. The alignment handlers align
 * several selected shapes to the first one, align a single shape to the slide, and with slides
 * selected align every shape to the slide; AlignClassic only opens their context menu at the
 * mouse.
 */
using System;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// 主题替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThemeColor(object sender, EventArgs e)
        {
            // Holding Ctrl means "read": the first selected shape's colour is stored in tColor and
            // nothing is recoloured. Without Ctrl, the stored tColor is applied to the selection
            // instead.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)        //检测Ctrl
            {
                // The selection is read from whichever window PowerPoint reports as active at the
                // moment of the click, so the read follows the window the user last worked in, not
                // the pane.
                Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
                // Only a shape selection can be read. Slide, text or empty selections go to the
                // else branch, which shows a message and leaves tColor as it was.
                if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    // Starts from the top-level selected shapes. When the user has clicked into a
                    // group, the line below swaps in the picked members instead.
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shaperanges = sel.ShapeRange;
                    // When shapes inside a group are selected, the group members replace the
                    // top-level range, so the action works on the picked members and not the whole
                    // group.
                    if (sel.HasChildShapeRange)
                    {
                        shaperanges = sel.ChildShapeRange;
                    }
                    // Only the first selected shape is read, and the sources are tried in a fixed
                    // order: fill, then outline, then text. Because these are else-if branches, a
                    // visible fill of any other type (a picture or pattern, say) reads nothing,
                    // and the outline and text are not tried.
                    if (shaperanges[1].Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        // These are the same three fill types the painting path writes to, so
                        // whatever colour is read here comes from a fill kind the painter also
                        // handles. Pattern and picture fills fall through this test and store
                        // nothing.
                        if (shaperanges[1].Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid || shaperanges[1].Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient || shaperanges[1].Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                        {
                            // For gradient and textured fills, ForeColor is the colour taken. The
                            // Ctrl-read path only stores an RGB value, which is never negative.
                            tColor = shaperanges[1].Fill.ForeColor.RGB;
                        }
                    }
                    else if (shaperanges[1].Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        // Reached only when the first shape has no visible fill. The outline's
                        // ForeColor is taken whatever its weight or dash style, and only the RGB
                        // is kept; the line's transparency is not stored.
                        tColor = shaperanges[1].Line.ForeColor.RGB;
                    }
                    else if (shaperanges[1].HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shaperanges[1].TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && (shaperanges[1].TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid || shaperanges[1].TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient || shaperanges[1].TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured))
                    {
                        // Text is the last source tried, so a text box with a visible fill or
                        // outline gives that colour and not its font colour. Example: a text box
                        // with no fill, a visible outline and red text stores the outline colour.
                        // The three tests run left to right with short-circuit &&, so TextFrame2
                        // is only touched when the shape has a text frame.
                        tColor = shaperanges[1].TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                    }
                }
                else
                {
                    // A Ctrl-click with anything other than shapes selected leaves tColor
                    // unchanged.
                    MessageBox.Show("请选中矢量对象进行读取");
                    // Nothing follows the read branch inside this method, so this return only ends
                    // the handler early after the message.
                    return;
                }
            }
            else if (tColor > -11)
            {
                // Painting runs only when tColor is greater than -11. Any RGB stored by a
                // Ctrl-read is zero or more and passes; a negative value from -10 to -1 also
                // passes, and is later handed to SetThemeColor or SetStopThemeColor instead of
                // being written as RGB.
                Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
                // A shape selection paints only the selected shapes. The slide branch further down
                // paints every shape on each selected slide instead.
                if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shaperanges = sel.ShapeRange;
                    if (sel.HasChildShapeRange)
                    {
                        shaperanges = sel.ChildShapeRange;
                    }
                    // These hold one shape's or one stop's values only long enough to write them
                    // back after the colour change. Each is overwritten before use, so the zero
                    // start value is never applied.
                    float tTransparency = 0;
                    // tBrightness is used only inside the gradient-stop loops; solid and textured
                    // fills save and restore transparency alone, and textured fills not even that.
                    float tBrightness = 0;

                    // Modifier keys are read at the moment of the click. Shift (text) is checked
                    // before Alt (outline), so holding both recolours text only; with neither
                    // held, the fill is recoloured.
                    if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                        //替文字颜色
                    {
                        // Each top-level entry of the range is either a group, whose members are
                        // walked, or one of four plain shape types. Any other type, such as a
                        // picture, table or chart, is skipped without a message.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shaperanges)
                        {
                            // Groups are opened one level only. A group nested inside a group is
                            // not a listed type, so it is skipped.
                            if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                            {
                                // Members are visited in GroupItems order and each is tested
                                // against the same four types as top-level shapes, so a picture
                                // inside a group is skipped too.
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape s2 in s.GroupItems)
                                {
                                    //文本框
                                    if (s2.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s2.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s2.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s2.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                                    {
                                        // The short-circuit && order matters: TextFrame2 is only
                                        // read when HasTextFrame is true, and the font fill only
                                        // when the frame really contains text, so shapes without
                                        // text never reach the fill checks.
                                        if (s2.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && s2.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && s2.TextFrame2.TextRange.Font.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            // TextRange covers all the text in the frame, so the
                                            // whole text is recoloured at once, not run by run.
                                            // Solid, gradient and textured text fills are handled;
                                            // any other fill type is left alone.
                                            if (s2.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                            {
                                                // Transparency is read before the colour is set and
                                                // written back after it, so recolouring leaves the
                                                // text's transparency as it was.
                                                tTransparency = s2.TextFrame2.TextRange.Font.Fill.Transparency;
                                                // The sign of tColor chooses the writer. A negative
                                                // value goes to SetThemeColor together with the
                                                // target number; zero or more is written directly as
                                                // RGB in the else branch.
                                                if (tColor < 0)
                                                {
                                                    // The second argument picks the target: 1 is fill, 2
                                                    // is outline and 3 is text, going by every call in
                                                    // this method.
                                                    SetThemeColor(s2, 3, tColor);
                                                }
                                                else
                                                {
                                                    // Writing ForeColor.RGB sets a plain RGB colour on
                                                    // the text fill, replacing whatever colour the text
                                                    // had before.
                                                    s2.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor;
                                                }
                                                // Restoring after the write keeps the original
                                                // transparency even when the colour change has
                                                // altered it, so semi-transparent text stays
                                                // semi-transparent.
                                                s2.TextFrame2.TextRange.Font.Fill.Transparency = tTransparency;
                                            }
                                            else if (s2.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                            {
                                                // Every gradient stop gets the same colour, so the
                                                // gradient turns one colour while each stop keeps
                                                // its own brightness and transparency.
                                                foreach (Microsoft.Office.Core.GradientStop gs in s2.TextFrame2.TextRange.Font.Fill.GradientStops)
                                                {
                                                    // Each stop is read and written in turn, so a
                                                    // gradient with three stops gets three colour writes
                                                    // and keeps three different transparencies.
                                                    tTransparency = gs.Transparency;
                                                    // Brightness is saved per stop and put back after
                                                    // the colour change, along with transparency.
                                                    tBrightness = gs.Color.Brightness;
                                                    // A negative tColor goes to SetStopThemeColor, which
                                                    // takes the stop itself rather than a shape and
                                                    // target number, because each stop carries its own
                                                    // colour.
                                                    if (tColor < 0)
                                                    {
                                                        SetStopThemeColor(gs, tColor);
                                                    }
                                                    else
                                                    {
                                                        // The stop's colour is replaced first; its saved
                                                        // brightness and transparency are then written back
                                                        // on top of the new colour.
                                                        gs.Color.RGB = tColor;
                                                    }
                                                    gs.Color.Brightness = tBrightness;
                                                    gs.Transparency = tTransparency;
                                                }
                                            }
                                            else if (s2.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                                            {
                                                // Textured fills only have their ForeColor changed;
                                                // their transparency is not saved or restored.
                                                if (tColor < 0)
                                                {
                                                    // Textured text uses the same target number 3 as
                                                    // solid text, since only the text fill's ForeColor
                                                    // is involved.
                                                    SetThemeColor(s2, 3, tColor);
                                                }
                                                else
                                                {
                                                    // Only ForeColor.RGB is set here; the texture itself
                                                    // stays in place.
                                                    s2.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                            {
                                // The text must have a frame, contain text and have a visible font
                                // fill. Empty text boxes are skipped, so nothing is read from
                                // them.
                                if (s.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && s.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && s.TextFrame2.TextRange.Font.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    // Top-level shapes follow the same rules as group members:
                                    // solid text keeps its transparency, gradient text keeps
                                    // per-stop brightness and transparency, and textured text has
                                    // only its ForeColor changed.
                                    if (s.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                    {
                                        // Saved before the colour write and put back after it,
                                        // exactly as for text inside groups.
                                        tTransparency = s.TextFrame2.TextRange.Font.Fill.Transparency;
                                        if (tColor < 0)
                                        {
                                            // Negative tColor with target 3 recolours this shape's
                                            // text through SetThemeColor.
                                            SetThemeColor(s, 3, tColor);
                                        }
                                        else
                                        {
                                            s.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor;
                                        }
                                        s.TextFrame2.TextRange.Font.Fill.Transparency = tTransparency;
                                    }
                                    else if (s.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                    {
                                        // Every stop of this top-level shape's text gradient gets
                                        // the one new colour.
                                        foreach (Microsoft.Office.Core.GradientStop gs in s.TextFrame2.TextRange.Font.Fill.GradientStops)
                                        {
                                            tTransparency = gs.Transparency;
                                            // Brightness is taken from the stop's own colour, so
                                            // each stop can put back a different value.
                                            tBrightness = gs.Color.Brightness;
                                            if (tColor < 0)
                                            {
                                                SetStopThemeColor(gs, tColor);
                                            }
                                            else
                                            {
                                                gs.Color.RGB = tColor;
                                            }
                                            gs.Color.Brightness = tBrightness;
                                            gs.Transparency = tTransparency;
                                        }
                                    }
                                    else if (s.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                                    {
                                        if (tColor < 0)
                                        {
                                            // Same target number as the solid branch, since a
                                            // textured text fill is also recoloured through its
                                            // ForeColor.
                                            SetThemeColor(s, 3, tColor);
                                        }
                                        else
                                        {
                                            s.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                        //替描边
                    {
                        // Alt mode walks the selection with the same group and type rules as Shift
                        // mode, but it recolours the outline (Line) instead of the text.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shaperanges)
                        {
                            // A group selected as a whole has its members' outlines recoloured;
                            // the group itself is not given a line.
                            if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape s2 in s.GroupItems)
                                {
                                    // In outline mode, placeholders inside a group are included,
                                    // unlike the fill mode further down.
                                    if (s2.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s2.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s2.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s2.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                                    {
                                        // Only outlines that are already visible are recoloured;
                                        // this never turns on a hidden line.
                                        if (s2.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            // Only transparency is saved around the write; line
                                            // weight, dash style and visibility are left as they
                                            // were.
                                            tTransparency = s2.Line.Transparency;
                                            if (tColor < 0)
                                            {
                                                // Target number 2 makes SetThemeColor work on the
                                                // outline.
                                                SetThemeColor(s2, 2, tColor);
                                            }
                                            else
                                            {
                                                // A plain RGB outline colour replaces the previous
                                                // line colour.
                                                s2.Line.ForeColor.RGB = tColor;
                                            }
                                            s2.Line.Transparency = tTransparency;
                                        }
                                    }
                                }
                            }
                            else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                            {
                                // Shapes whose outline is hidden are skipped, so outline mode
                                // never draws new lines.
                                if (s.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    tTransparency = s.Line.Transparency;
                                    if (tColor < 0)
                                    {
                                        // Negative tColor with target 2 colours this top-level
                                        // shape's outline through SetThemeColor.
                                        SetThemeColor(s, 2, tColor);
                                    }
                                    else
                                    {
                                        s.Line.ForeColor.RGB = tColor;
                                    }
                                    s.Line.Transparency = tTransparency;
                                }
                            }
                        }
                    }
                    else
                    //替填充
                    {
                        // Fill mode is the default, used when neither Shift nor Alt is held. It
                        // recolours the shapes' fills and never touches their text or outlines.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shaperanges)
                        {
                            // A group selected whole has its members' fills recoloured, one level
                            // down.
                            if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape s2 in s.GroupItems)
                                {
                                    // Inside a group, placeholders are not in this type list, so
                                    // their fill is left alone. At top level, placeholders are
                                    // filled.
                                    if (s2.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s2.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s2.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
                                    {
                                        // Only visible fills change, so shapes with no fill stay
                                        // unfilled.
                                        if (s2.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            // Only solid, gradient and textured fills change;
                                            // pattern and picture fills are left as they are, and
                                            // nothing here touches the slide background.
                                            if (s2.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                            {
                                                // The solid fill's transparency is saved here and
                                                // written back after the colour change.
                                                tTransparency = s2.Fill.Transparency;
                                                if (tColor < 0)
                                                {
                                                    // Target number 1 makes SetThemeColor work on the
                                                    // fill.
                                                    SetThemeColor(s2, 1, tColor);
                                                }
                                                else
                                                {
                                                    s2.Fill.ForeColor.RGB = tColor;
                                                }
                                                s2.Fill.Transparency = tTransparency;
                                            }
                                            else if (s2.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                            {
                                                // Each stop of the gradient fill keeps its position,
                                                // brightness and transparency; only the colour
                                                // changes, so the gradient becomes shades of one
                                                // colour.
                                                foreach (Microsoft.Office.Core.GradientStop gs in s2.Fill.GradientStops)
                                                {
                                                    tTransparency = gs.Transparency;
                                                    tBrightness = gs.Color.Brightness;
                                                    if (tColor < 0)
                                                    {
                                                        SetStopThemeColor(gs, tColor);
                                                    }
                                                    else
                                                    {
                                                        gs.Color.RGB = tColor;
                                                    }
                                                    gs.Color.Brightness = tBrightness;
                                                    gs.Transparency = tTransparency;
                                                }
                                            }
                                            else if (s2.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                                            {
                                                // A textured fill only has its ForeColor changed,
                                                // through SetThemeColor for negative tColor or
                                                // directly as RGB.
                                                if (tColor < 0)
                                                {
                                                    SetThemeColor(s2, 1, tColor);
                                                }
                                                else
                                                {
                                                    s2.Fill.ForeColor.RGB = tColor;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                            {
                                // At top level, placeholders are in the type list, so their
                                // visible fills are recoloured in this branch.
                                if (s.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    if (s.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                    {
                                        // Same save-then-restore of transparency as for group
                                        // members.
                                        tTransparency = s.Fill.Transparency;
                                        if (tColor < 0)
                                        {
                                            SetThemeColor(s, 1, tColor);
                                        }
                                        else
                                        {
                                            s.Fill.ForeColor.RGB = tColor;
                                        }
                                        s.Fill.Transparency = tTransparency;
                                    }
                                    else if (s.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                    {
                                        // Every stop in the top-level fill gradient is recoloured
                                        // in turn, keeping its own brightness and transparency.
                                        foreach (Microsoft.Office.Core.GradientStop gs in s.Fill.GradientStops)
                                        {
                                            tTransparency = gs.Transparency;
                                            tBrightness = gs.Color.Brightness;
                                            if (tColor < 0)
                                            {
                                                SetStopThemeColor(gs, tColor);
                                            }
                                            else
                                            {
                                                gs.Color.RGB = tColor;
                                            }
                                            gs.Color.Brightness = tBrightness;
                                            gs.Transparency = tTransparency;
                                        }
                                    }
                                    else if (s.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                                    {
                                        // Textured top-level fills change only their ForeColor.
                                        if (tColor < 0)
                                        {
                                            SetThemeColor(s, 1, tColor);
                                        }
                                        else
                                        {
                                            s.Fill.ForeColor.RGB = tColor;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
                {
                    // Slide selections paint every shape on each selected slide, not just selected
                    // shapes, using the same three modes and the same type rules as the shape
                    // path.
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide sd in sel.SlideRange)
                    {
                        // As in the shape path, transparency and gradient stop brightness are
                        // saved and restored around each colour change.
                        float tTransparency = 0;
                        // Declared inside the slide loop, so each slide starts with fresh holders;
                        // each is overwritten before it is used.
                        float tBrightness = 0;
                        // ModifierKeys is read again for every slide, so the mode is decided slide
                        // by slide from the keys held at that moment.
                        if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                        //替文字颜色
                        {
                            // sd.Shapes holds the slide's top-level shapes; a group among them is
                            // opened one level, as in the shape path.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in sd.Shapes)
                            {
                                if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                                {
                                    // Members of a group on the slide are checked against the four
                                    // text-capable types.
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape s2 in s.GroupItems)
                                    {
                                        //文本框
                                        if (s2.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s2.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s2.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s2.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                                        {
                                            // Short-circuit && keeps TextFrame2 from being read on
                                            // shapes without a text frame or without text.
                                            if (s2.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && s2.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && s2.TextFrame2.TextRange.Font.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                // Solid text on a group member: transparency is
                                                // saved, the colour is replaced, and transparency is
                                                // written back.
                                                if (s2.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                                {
                                                    tTransparency = s2.TextFrame2.TextRange.Font.Fill.Transparency;
                                                    if (tColor < 0)
                                                    {
                                                        // Negative tColor with target 3 recolours the
                                                        // member's text through SetThemeColor.
                                                        SetThemeColor(s2, 3, tColor);
                                                    }
                                                    else
                                                    {
                                                        s2.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor;
                                                    }
                                                    s2.TextFrame2.TextRange.Font.Fill.Transparency = tTransparency;
                                                }
                                                else if (s2.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                                {
                                                    // Each stop keeps its own transparency and
                                                    // brightness.
                                                    foreach (Microsoft.Office.Core.GradientStop gs in s2.TextFrame2.TextRange.Font.Fill.GradientStops)
                                                    {
                                                        // Transparency and brightness are saved per stop, so
                                                        // stops that differed before still differ after.
                                                        tTransparency = gs.Transparency;
                                                        tBrightness = gs.Color.Brightness;
                                                        if (tColor < 0)
                                                        {
                                                            SetStopThemeColor(gs, tColor);
                                                        }
                                                        else
                                                        {
                                                            gs.Color.RGB = tColor;
                                                        }
                                                        gs.Color.Brightness = tBrightness;
                                                        gs.Transparency = tTransparency;
                                                    }
                                                }
                                                else if (s2.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                                                {
                                                    if (tColor < 0)
                                                    {
                                                        // Textured text on a group member only has its
                                                        // ForeColor changed, through target 3.
                                                        SetThemeColor(s2, 3, tColor);
                                                    }
                                                    else
                                                    {
                                                        s2.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                                {
                                    // Top-level text shapes on the slide need a frame, real text
                                    // and a visible font fill before anything changes.
                                    if (s.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && s.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && s.TextFrame2.TextRange.Font.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        // Solid text keeps its transparency across the colour
                                        // change.
                                        if (s.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                        {
                                            tTransparency = s.TextFrame2.TextRange.Font.Fill.Transparency;
                                            if (tColor < 0)
                                            {
                                                SetThemeColor(s, 3, tColor);
                                            }
                                            else
                                            {
                                                s.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor;
                                            }
                                            s.TextFrame2.TextRange.Font.Fill.Transparency = tTransparency;
                                        }
                                        else if (s.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                        {
                                            // Each stop of the text gradient is recoloured while
                                            // its own brightness and transparency are kept.
                                            foreach (Microsoft.Office.Core.GradientStop gs in s.TextFrame2.TextRange.Font.Fill.GradientStops)
                                            {
                                                tTransparency = gs.Transparency;
                                                tBrightness = gs.Color.Brightness;
                                                if (tColor < 0)
                                                {
                                                    SetStopThemeColor(gs, tColor);
                                                }
                                                else
                                                {
                                                    gs.Color.RGB = tColor;
                                                }
                                                gs.Color.Brightness = tBrightness;
                                                gs.Transparency = tTransparency;
                                            }
                                        }
                                        else if (s.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                                        {
                                            if (tColor < 0)
                                            {
                                                // Same target number 3 for textured text as for
                                                // solid text.
                                                SetThemeColor(s, 3, tColor);
                                            }
                                            else
                                            {
                                                s.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                            //替描边
                        {
                            // Outline mode across the whole slide: only lines already visible are
                            // recoloured, and their transparency is kept.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in sd.Shapes)
                            {
                                if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                                {
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape s2 in s.GroupItems)
                                    {
                                        // Group members, including placeholders, are checked for a
                                        // visible outline.
                                        if (s2.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s2.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s2.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s2.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                                        {
                                            if (s2.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                // Transparency is saved before and restored after
                                                // the line colour changes.
                                                tTransparency = s2.Line.Transparency;
                                                if (tColor < 0)
                                                {
                                                    // Target number 2 sends the outline of this group
                                                    // member to SetThemeColor.
                                                    SetThemeColor(s2, 2, tColor);
                                                }
                                                else
                                                {
                                                    s2.Line.ForeColor.RGB = tColor;
                                                }
                                                s2.Line.Transparency = tTransparency;
                                            }
                                        }
                                    }
                                }
                                else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                                {
                                    // Hidden outlines of top-level shapes are skipped, so no new
                                    // lines appear on the slide.
                                    if (s.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        tTransparency = s.Line.Transparency;
                                        if (tColor < 0)
                                        {
                                            // Negative tColor colours the top-level outline
                                            // through SetThemeColor with target 2.
                                            SetThemeColor(s, 2, tColor);
                                        }
                                        else
                                        {
                                            s.Line.ForeColor.RGB = tColor;
                                        }
                                        s.Line.Transparency = tTransparency;
                                    }
                                }
                            }
                        }
                        else
                        //替填充
                        {
                            // Fill mode across the slide: top-level placeholders are filled, but
                            // placeholders inside groups are not, as in the shape path.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in sd.Shapes)
                            {
                                if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                                {
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape s2 in s.GroupItems)
                                    {
                                        // Inside groups only autoshapes, freeforms and text boxes
                                        // have their fills changed.
                                        if (s2.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s2.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s2.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
                                        {
                                            // Members with no visible fill are skipped and stay
                                            // unfilled.
                                            if (s2.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                if (s2.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                                {
                                                    // Solid fill transparency is saved so it can be
                                                    // restored after the colour write.
                                                    tTransparency = s2.Fill.Transparency;
                                                    if (tColor < 0)
                                                    {
                                                        SetThemeColor(s2, 1, tColor);
                                                    }
                                                    else
                                                    {
                                                        s2.Fill.ForeColor.RGB = tColor;
                                                    }
                                                    s2.Fill.Transparency = tTransparency;
                                                }
                                                else if (s2.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                                {
                                                    // Each gradient stop of a group member's fill gets
                                                    // the new colour but keeps its own brightness and
                                                    // transparency.
                                                    foreach (Microsoft.Office.Core.GradientStop gs in s2.Fill.GradientStops)
                                                    {
                                                        tTransparency = gs.Transparency;
                                                        tBrightness = gs.Color.Brightness;
                                                        if (tColor < 0)
                                                        {
                                                            SetStopThemeColor(gs, tColor);
                                                        }
                                                        else
                                                        {
                                                            gs.Color.RGB = tColor;
                                                        }
                                                        gs.Color.Brightness = tBrightness;
                                                        gs.Transparency = tTransparency;
                                                    }
                                                }
                                                else if (s2.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                                                {
                                                    if (tColor < 0)
                                                    {
                                                        // Textured fills of group members only change their
                                                        // ForeColor, using target number 1.
                                                        SetThemeColor(s2, 1, tColor);
                                                    }
                                                    else
                                                    {
                                                        s2.Fill.ForeColor.RGB = tColor;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || s.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || s.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                                {
                                    // Top-level shapes on the slide, placeholders included, are
                                    // recoloured only when their fill is visible.
                                    if (s.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        if (s.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                        {
                                            // Transparency is saved before the write and restored
                                            // after it.
                                            tTransparency = s.Fill.Transparency;
                                            if (tColor < 0)
                                            {
                                                SetThemeColor(s, 1, tColor);
                                            }
                                            else
                                            {
                                                s.Fill.ForeColor.RGB = tColor;
                                            }
                                            s.Fill.Transparency = tTransparency;
                                        }
                                        else if (s.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                        {
                                            // The whole gradient becomes one colour, with each
                                            // stop keeping its own brightness and transparency.
                                            foreach (Microsoft.Office.Core.GradientStop gs in s.Fill.GradientStops)
                                            {
                                                tTransparency = gs.Transparency;
                                                tBrightness = gs.Color.Brightness;
                                                if (tColor < 0)
                                                {
                                                    SetStopThemeColor(gs, tColor);
                                                }
                                                else
                                                {
                                                    gs.Color.RGB = tColor;
                                                }
                                                gs.Color.Brightness = tBrightness;
                                                gs.Transparency = tTransparency;
                                            }
                                        }
                                        else if (s.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                                        {
                                            if (tColor < 0)
                                            {
                                                // Textured top-level fills use target number 1, the
                                                // same as solid fills.
                                                SetThemeColor(s, 1, tColor);
                                            }
                                            else
                                            {
                                                s.Fill.ForeColor.RGB = tColor;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Selections such as text ranges, or no selection at all, are rejected here
                    // without changing tColor.
                    MessageBox.Show("请选中矢量对象/幻灯片进行套用");
                    // Nothing follows in the painting branch, so this return only ends the handler
                    // after the message.
                    return;
                }
            }
            else
            {
                //无修改
                MessageBox.Show("请选中矢量对象，按Ctrl进行读取");
            }
        }

        /// <summary>
        /// 选中经典对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlignClassic(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, which is what ContextMenuStrip.Show(int,
            // int) expects, so the menu opens where the mouse is.
            aligncontextMenuStripPlus.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// 左对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftAlign(object sender, EventArgs e)
        {
            // Alignment uses the same selection rules as the colour tool: a shape selection, with
            // picked group members replacing the top-level range.
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            // Any selection that is not a shape selection takes the else branch and is handled as
            // a slide selection.
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The first shape in this range becomes the anchor when two or more shapes are
                // selected.
                Microsoft.Office.Interop.PowerPoint.ShapeRange shaperanges = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shaperanges = sel.ChildShapeRange;
                }
                // A single shape is aligned to the slide; two or more are aligned to the first
                // shape in the range, which never moves itself.
                if (shaperanges.Count == 1)
                {
                    // Left = 0 puts the shape against the slide's left edge.
                    shaperanges[1].Left = 0;
                }
                else
                {
                    // COM collections are 1-based, so index 1 is the anchor and the loop starts at
                    // 2.
                    for (int i = 2; i <= shaperanges.Count; i++)
                    {
                        // Index 1 is never moved, so every pass reads the same anchor Left.
                        // Example: anchor Left 120 moves shapes 2 and 3 to Left 120.
                        shaperanges[i].Left = shaperanges[1].Left;
                    }
                }
            }
            else
            {
                // Every shape on each selected slide is pushed to the slide's left edge, whether
                // it was selected or not.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sd in sel.SlideRange)
                {
                    // Shapes are indexed 1 to Count inclusive; a group counts as one shape, and
                    // its members move with it.
                    for (int i = 1; i <= sd.Shapes.Count; i++)
                    {
                        sd.Shapes[i].Left = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 居中对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CenterAlign(object sender, EventArgs e)
        {
            // Same selection handling as LeftAlign, with the horizontal centre as the reference.
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The first shape of this range is the anchor when two or more shapes are
                // selected.
                Microsoft.Office.Interop.PowerPoint.ShapeRange shaperanges = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shaperanges = sel.ChildShapeRange;
                }

                // A single shape is centred on the slide; with more shapes, the first one's centre
                // is the reference.
                if (shaperanges.Count == 1)
                {
                    // This centres the shape on the slide. Example: slide width 960 and shape
                    // width 200 give Left = 480 - 100 = 380.
                    shaperanges[1].Left = app.ActivePresentation.PageSetup.SlideWidth / 2 - shaperanges[1].Width / 2;
                }
                else
                {
                    // The loop starts at 2 so the anchor keeps its position and the others centre
                    // on it.
                    for (int i = 2; i <= shaperanges.Count; i++)
                    {
                        // This lines up the centre lines. Example: anchor Left 100 and width 300,
                        // other shape width 100, give 100 + 150 - 50 = 200.
                        shaperanges[i].Left = shaperanges[1].Left + shaperanges[1].Width / 2 - shaperanges[i].Width / 2;
                    }
                }
            }
            else
            {
                // Any non-shape selection is handled as slides, and every shape on them is
                // centred.
                Microsoft.Office.Interop.PowerPoint.SlideRange slideranges = sel.SlideRange;
                // Slide width is read once, since the loop does not change it.
                float SlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sd in slideranges)
                {
                    // Each shape is centred on its own width, so shapes of different widths all
                    // end up on the slide's centre line.
                    for (int i = 1; i <= sd.Shapes.Count; i++)
                    {
                        // Example: slide width 960 and shape width 300 give 480 - 150 = 330.
                        sd.Shapes[i].Left = SlideWidth / 2 - sd.Shapes[i].Width / 2;
                    }
                }
            }
        }

        /// <summary>
        /// 右对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightAlign(object sender, EventArgs e)
        {
            // Same selection handling as LeftAlign, with right edges as the reference.
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The first shape in the range is the anchor for several shapes.
                Microsoft.Office.Interop.PowerPoint.ShapeRange shaperanges = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shaperanges = sel.ChildShapeRange;
                }
                // One shape goes to the slide's right edge; several shapes line up on the first
                // shape's right edge.
                if (shaperanges.Count == 1)
                {
                    // This puts the right edge on the slide's edge. Example: 960 - 200 = 760.
                    shaperanges[1].Left = app.ActivePresentation.PageSetup.SlideWidth - shaperanges[1].Width;
                }
                else
                {
                    // Starts at 2, so the anchor keeps its place while the others move.
                    for (int i = 2; i <= shaperanges.Count; i++)
                    {
                        // This lines up the right edges. Example: anchor Left 100 and width 300
                        // (right edge 400), other shape width 100, give Left 300.
                        shaperanges[i].Left = shaperanges[1].Left + shaperanges[1].Width - shaperanges[i].Width;
                    }
                }
            }
            else
            {
                // Non-shape selections are handled as slides, and every shape on them is moved to
                // the right edge.
                Microsoft.Office.Interop.PowerPoint.SlideRange slideranges = sel.SlideRange;
                // Read once, because slide width is the same for every slide and does not change
                // in the loop.
                float SlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sd in slideranges)
                {
                    for (int i = 1; i <= sd.Shapes.Count; i++)
                    {
                        // Example: 960 - 300 = 660. A shape wider than the slide gets a negative
                        // Left, for instance width 1000 gives -40.
                        sd.Shapes[i].Left = SlideWidth - sd.Shapes[i].Width;
                    }
                }
            }
        }

        /// <summary>
        /// 顶端对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopAlign(object sender, EventArgs e)
        {
            // Same selection handling as LeftAlign, working on Top instead of Left.
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The first shape in the range is the anchor for several shapes.
                Microsoft.Office.Interop.PowerPoint.ShapeRange shaperanges = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shaperanges = sel.ChildShapeRange;
                }
                // One shape goes to the slide's top edge; several shapes take the first shape's
                // Top.
                if (shaperanges.Count == 1)
                {
                    // Top = 0 puts the shape against the slide's top edge.
                    shaperanges[1].Top = 0;
                }
                else
                {
                    // Index 1 is never moved, so every other shape receives the same Top value.
                    for (int i = 2; i <= shaperanges.Count; i++)
                    {
                        // Every shape takes the first shape's Top, so the top edges line up.
                        shaperanges[i].Top = shaperanges[1].Top;
                    }
                }
            }
            else
            {
                // Non-shape selections are handled as slides, and every shape on each of them is
                // moved to Top 0.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sd in sel.SlideRange)
                {
                    for (int i = 1; i <= sd.Shapes.Count; i++)
                    {
                        // Only Top is set here, so horizontal positions stay as they were.
                        sd.Shapes[i].Top = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 垂直居中对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MiddleAlign(object sender, EventArgs e)
        {
            // Same selection handling as the other align handlers, using vertical centres.
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The first shape in the range is the anchor for several shapes.
                Microsoft.Office.Interop.PowerPoint.ShapeRange shaperanges = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shaperanges = sel.ChildShapeRange;
                }
                // A single shape is centred vertically on the slide; with more shapes, the first
                // one's middle is the reference.
                if (shaperanges.Count == 1)
                {
                    // This centres the shape vertically on the slide. Example: slide height 540
                    // and shape height 100 give Top = 270 - 50 = 220.
                    shaperanges[1].Top = app.ActivePresentation.PageSetup.SlideHeight / 2 - shaperanges[1].Height / 2;
                }
                else
                {
                    // Starts at 2 so the anchor stays where it is.
                    for (int i = 2; i <= shaperanges.Count; i++)
                    {
                        // This lines up the horizontal centre lines. Example: anchor Top 50 and
                        // height 200, other shape height 40, give 50 + 100 - 20 = 130.
                        shaperanges[i].Top = shaperanges[1].Top + shaperanges[1].Height / 2 - shaperanges[i].Height / 2;
                    }
                }
            }
            else
            {
                // Non-shape selections are handled as slides, and every shape on them is centred
                // vertically.
                Microsoft.Office.Interop.PowerPoint.SlideRange slideranges = sel.SlideRange;
                // Read once, since every slide in the presentation shares this height.
                float SlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sd in slideranges)
                {
                    for (int i = 1; i <= sd.Shapes.Count; i++)
                    {
                        // Example: slide height 540 and shape height 60 give 270 - 30 = 240.
                        sd.Shapes[i].Top = SlideHeight / 2 - sd.Shapes[i].Height / 2;
                    }
                }
            }
        }

        /// <summary>
        /// 底端对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottomAlign(object sender, EventArgs e)
        {
            // Same selection handling as the other align handlers, using bottom edges.
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The first shape in the range is the anchor for several shapes.
                Microsoft.Office.Interop.PowerPoint.ShapeRange shaperanges = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shaperanges = sel.ChildShapeRange;
                }
                // One shape goes to the slide's bottom edge; several shapes line up on the first
                // shape's bottom edge.
                if (shaperanges.Count == 1)
                {
                    // This puts the bottom edge on the slide's bottom edge. Example: 540 - 100 =
                    // 440.
                    shaperanges[1].Top = app.ActivePresentation.PageSetup.SlideHeight - shaperanges[1].Height;
                }
                else
                {
                    // Index 1 is the anchor and is never moved, so all bottoms match its bottom.
                    for (int i = 2; i <= shaperanges.Count; i++)
                    {
                        // This lines up the bottom edges. Example: anchor Top 50 and height 200
                        // (bottom 250), other shape height 40, give Top 210.
                        shaperanges[i].Top = shaperanges[1].Top + shaperanges[1].Height - shaperanges[i].Height;
                    }
                }
            }
            else
            {
                // Non-shape selections are handled as slides, and every shape on them is moved to
                // the bottom.
                Microsoft.Office.Interop.PowerPoint.SlideRange slideranges = sel.SlideRange;
                // Read once for all selected slides, since the height does not change in the loop.
                float SlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sd in slideranges)
                {
                    // The Shapes collection is 1-based, so the loop runs from 1 to Count
                    // inclusive. Example: slide height 540 and shape height 60 give Top 480.
                    for (int i = 1; i <= sd.Shapes.Count; i++)
                    {
                        // Every shape on each selected slide is moved so its bottom edge sits on
                        // the slide's bottom edge.
                        sd.Shapes[i].Top = SlideHeight - sd.Shapes[i].Height;
                    }
                }
            }
        }
    }
}
