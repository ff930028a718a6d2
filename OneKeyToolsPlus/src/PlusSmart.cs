/*
 * Scores how closely one PowerPoint shape matches another in kind and formatting, and picks the
 * best matches for a given shape from a shape range or from a group's items. ShapeComparison reads
 * both shapes through the Office interop objects and adds one point for each matching feature, so
 * a higher total means more shared properties. ShapeSimilar and ShapeSimilarGroup call it once for
 * each shape in their collection. They keep the candidates that score above zero as ShapeScore
 * entries, find the top score, and return the reference shape followed by every candidate tied at
 * that top. The class has no fields, so the methods share no state and can be called in any order.
 */
using System.Collections.Generic;
using System.Windows.Forms;//菜单和工具条
using System.Drawing;//RGB arry
using Microsoft.Office.Core;
namespace OneKeyToolsPlus
{
    /// <summary>
    /// 智能美化
    /// </summary>
    internal class PlusSmart
    {
        /// <summary>
        /// Holds one candidate shape together with its score from ShapeComparison, so ranking can
        /// keep the two side by side.
        /// </summary>
        public class ShapeScore
        {
            /// <summary>
            /// The candidate taken from the range or group being searched, never the reference
            /// shape itself.
            /// </summary>
            public Microsoft.Office.Interop.PowerPoint.Shape shape;
            /// <summary>
            /// Total from ShapeComparison for this candidate against the reference; entries are
            /// only stored when this is above zero.
            /// </summary>
            public float score;
        }
        /// <summary>
        /// Returns a similarity total for candidate shp measured against reference osh, adding 1
        /// for each matching property; the sum is a float, but every step adds a whole 1. Both
        /// callers pass the reference first, so the type-specific branches below switch on the
        /// candidate's type. Which checks run depends on the shapes' kinds, so the possible maximum
        /// differs between kinds; totals are only ranked against each other within one search.
        /// </summary>
        public float ShapeComparison(Microsoft.Office.Interop.PowerPoint.Shape osh, Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            float score = 0;
            // Both shapes must report exactly msoTrue for visibility, or nothing inside runs, not
            // even the name check, and the total stays 0.
            if (shp.Visible == MsoTriState.msoTrue && osh.Visible == MsoTriState.msoTrue)
            {
                // 名称 
                if (shp.Name == osh.Name)
                {
                    score += 1;
                }
                // 形状类型 
                if (shp.Type == osh.Type)
                {
                    score += 1;
                    // Auto shapes also compare their preset geometry, so two rectangles earn 2
                    // points here while a rectangle and an oval earn 1.
                    if (shp.Type == MsoShapeType.msoAutoShape)
                    {
                        if (shp.AutoShapeType == osh.AutoShapeType)
                            score += 1;
                    }
                    else if (shp.Type == MsoShapeType.msoFreeform)
                    {
                        // A freeform earns a point just for both shapes being freeforms, then one
                        // each for equal node and adjustment counts.
                        score += 1;
                        // Each count is read in its own try, so a failure reading the nodes still
                        // lets the adjustment counts be compared; a failed read simply earns
                        // nothing.
                        try
                        {
                            if (shp.Nodes.Count == osh.Nodes.Count)
                            {
                                score += 1;
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (shp.Adjustments.Count == osh.Adjustments.Count)
                            {
                                score += 1;
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if (shp.Type == MsoShapeType.msoGroup)
                    {
                        // Groups earn a point for both being groups, another for equal item
                        // counts, and a final one if at least one position holds items of the same
                        // type.
                        score += 1;
                        if (shp.GroupItems.Count == osh.GroupItems.Count)
                        {
                            score += 1;
                            // mark counts positions whose items share a type, compared index by
                            // index from 1; order matters, so the same items in a different order
                            // can match fewer positions.
                            int mark = 0;
                            for (int i = 1; i <= shp.GroupItems.Count; i++)
                            {
                                if (shp.GroupItems[i].Type == osh.GroupItems[i].Type)
                                {
                                    mark += 1;
                                }
                            }
                            // Only one point is added however many positions match: with three
                            // items where only the second pair matches, mark is 1 and the group
                            // earns +1, the same as when all three match.
                            if (mark != 0)
                            {
                                score += 1;
                            }
                        }
                    }
                    else if (shp.Type == MsoShapeType.msoPicture || shp.Fill.Type == MsoFillType.msoFillPicture)
                    {
                        // Reached by pictures and by any other type with a picture fill that the
                        // auto shape, freeform and group branches did not take. Effects are
                        // compared only when both lists have the same length; otherwise only the
                        // transparency check below can score.
                        if (shp.Fill.PictureEffects.Count == osh.Fill.PictureEffects.Count)
                        {
                            score += 1;
                            // For each of the candidate's effects, osh is searched for the first
                            // effect of the same type; j stops at the candidate's count, which
                            // equals osh's count here. A found pair earns a point for the type,
                            // one for an equal first parameter and, for brightness/contrast, one
                            // for an equal second parameter.
                            for (int i = 1; i <= shp.Fill.PictureEffects.Count; i++)
                            {
                                for (int j = 1; j <= shp.Fill.PictureEffects.Count; j++)
                                {
                                    if (shp.Fill.PictureEffects[i].Type == osh.Fill.PictureEffects[j].Type)
                                    {
                                        score += 1;
                                        if (shp.Fill.PictureEffects[i].EffectParameters[1].Value == osh.Fill.PictureEffects[j].EffectParameters[1].Value)
                                        {
                                            score += 1;
                                        }
                                        if (shp.Fill.PictureEffects[i].Type == MsoPictureEffectType.msoEffectBrightnessContrast)
                                        {
                                            if (shp.Fill.PictureEffects[i].EffectParameters[2].Value == osh.Fill.PictureEffects[j].EffectParameters[2].Value)
                                            {
                                                score += 1;
                                            }
                                        }

                                        // Stops at the first effect of the matching type, so each
                                        // candidate effect is scored against one partner at most.
                                        // Two candidate effects of the same type can still both
                                        // pair with the same effect in osh.
                                        break;
                                    }
                                }
                            }
                        }
                        // Fill transparency counts only when the candidate's fill is a picture
                        // fill; a picture without one skips this point.
                        if (shp.Fill.Type == MsoFillType.msoFillPicture && (shp.Fill.Transparency == osh.Fill.Transparency))
                        {
                            score += 1;
                        }
                    }
                    else if (shp.Type == MsoShapeType.msoPlaceholder)
                    {
                        // Placeholders score one point when they hold the same placeholder kind.
                        if (shp.PlaceholderFormat.Type == osh.PlaceholderFormat.Type)
                        {
                            score += 1;
                        }
                    }
                    else if (shp.Type == MsoShapeType.msoChart)
                    {
                        // Charts score one point for the same chart type; series and data are not
                        // compared.
                        if (shp.Chart.Type == osh.Chart.Type)
                        {
                            score += 1;
                        }
                    }
                    else if (shp.Type == MsoShapeType.msoSmartArt)
                    {
                        // SmartArt gets four independent points: layout, quick style, node count
                        // across all levels, and colour scheme. Style and colour are compared by
                        // their Id values.
                        if (shp.SmartArt.Layout == osh.SmartArt.Layout)
                        {
                            score += 1;
                        }
                        if (shp.SmartArt.QuickStyle.Id == osh.SmartArt.QuickStyle.Id)
                        {
                            score += 1;
                        }
                        if (shp.SmartArt.AllNodes.Count == osh.SmartArt.AllNodes.Count)
                        {
                            score += 1;
                        }
                        if (shp.SmartArt.Color.Id == osh.SmartArt.Color.Id)
                        {
                            score += 1;
                        }
                    }
                    else if (shp.Type == MsoShapeType.msoTable)
                    {
                        // Tables earn one point for an equal row count and one for an equal column
                        // count; cell contents are not compared.
                        if (shp.Table.Rows.Count == osh.Table.Rows.Count)
                        {
                            score += 1;
                        }
                        if (shp.Table.Columns.Count == osh.Table.Columns.Count)
                        {
                            score += 1;
                        }
                    }
                }
                // One try covers every remaining check, and its catch ignores every exception. If
                // any interop read fails, scoring stops at that step and the points already added
                // are kept, because score is declared outside the try.
                try
                {
                    // Both shapes must be one of these six kinds, but not necessarily the same
                    // kind, so a text box and an auto shape are still compared on text, effects,
                    // fill and line. Shapes of any other kind earn no points after this.
                    if (shp.Type == MsoShapeType.msoAutoShape || shp.Type == MsoShapeType.msoFreeform || shp.Type == MsoShapeType.msoTextBox || shp.Type == MsoShapeType.msoPicture || shp.Type  == MsoShapeType.msoPlaceholder || shp.Type  == MsoShapeType.msoLine)
                    {
                        if (osh.Type == MsoShapeType.msoAutoShape || osh.Type == MsoShapeType.msoFreeform || osh.Type == MsoShapeType.msoTextBox || osh.Type == MsoShapeType.msoPicture || osh.Type == MsoShapeType.msoPlaceholder || osh.Type  == MsoShapeType.msoLine)
                        {
                            // 文本框 
                            if (shp.HasTextFrame == MsoTriState.msoTrue && osh.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame2.HasText == MsoTriState.msoTrue && osh.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                // This branch runs only when both shapes have a text frame holding
                                // text. The && order reads TextFrame2 only after HasTextFrame is
                                // true. The Latin and East Asian font names each earn their own
                                // point.
                                if (shp.TextFrame2.TextRange.Font.Name == osh.TextFrame2.TextRange.Font.Name)
                                {
                                    score += 1;
                                }
                                if (shp.TextFrame2.TextRange.Font.NameFarEast == osh.TextFrame2.TextRange.Font.NameFarEast)
                                {
                                    score += 1;
                                }
                                // Font size needs exact equality, so 18 and 18.5 do not match.
                                if (shp.TextFrame2.TextRange.Font.Size == osh.TextFrame2.TextRange.Font.Size)
                                {
                                    score += 1;
                                }
                                // A match in font fill visibility earns a point even when both
                                // fills are hidden. Type, colour and transparency are compared
                                // only when the candidate's fill is visible.
                                if (shp.TextFrame2.TextRange.Font.Fill.Visible == osh.TextFrame2.TextRange.Font.Fill.Visible)
                                {
                                    score += 1;
                                    if (shp.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue)
                                    {
                                        if (shp.TextFrame2.TextRange.Font.Fill.Type == osh.TextFrame2.TextRange.Font.Fill.Type)
                                        {
                                            score += 1;
                                            // A solid text fill earns one point for the same
                                            // colour and one for the same transparency.
                                            if (shp.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                            {
                                                if (shp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB == osh.TextFrame2.TextRange.Font.Fill.ForeColor.RGB)
                                                {
                                                    score += 1;
                                                }
                                                if (shp.TextFrame2.TextRange.Font.Fill.Transparency == osh.TextFrame2.TextRange.Font.Fill.Transparency)
                                                {
                                                    score += 1;
                                                }
                                            }
                                            else if (shp.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                                            {
                                                if (shp.TextFrame2.TextRange.Font.Fill.GradientStops.Count == osh.TextFrame2.TextRange.Font.Fill.GradientStops.Count)
                                                {
                                                    score += 1;
                                                    // mark counts matching properties stop by stop, in
                                                    // the order colour, brightness, transparency, and
                                                    // the loop ends at the first mismatch. Only whether
                                                    // mark is above zero matters, so the point depends
                                                    // on stop 1's colour. With two stops where stop 1
                                                    // has the same colour but a different brightness,
                                                    // mark ends at 1 and one point is added; if stop 1's
                                                    // colour differs, mark stays 0.
                                                    int mark = 0;
                                                    for (int i = 1; i <= shp.TextFrame2.TextRange.Font.Fill.GradientStops.Count; i++)
                                                    {
                                                        if (shp.TextFrame2.TextRange.Font.Fill.GradientStops[i].Color.RGB != osh.TextFrame2.TextRange.Font.Fill.GradientStops[i].Color.RGB)
                                                        {
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            mark += 1;
                                                        }
                                                        if (shp.TextFrame2.TextRange.Font.Fill.GradientStops[i].Color.Brightness != osh.TextFrame2.TextRange.Font.Fill.GradientStops[i].Color.Brightness)
                                                        {
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            mark += 1;
                                                        }
                                                        if (shp.TextFrame2.TextRange.Font.Fill.GradientStops[i].Transparency != osh.TextFrame2.TextRange.Font.Fill.GradientStops[i].Transparency)
                                                        {
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            mark += 1;
                                                        }
                                                    }
                                                    if (mark != 0)
                                                    {
                                                        score += 1;
                                                    }
                                                }
                                            }
                                            else if (shp.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillTextured)
                                            {
                                                // A textured text fill earns a point for the type
                                                // alone, since the texture itself is not compared,
                                                // and another for equal transparency.
                                                score += 1;
                                                if (shp.TextFrame2.TextRange.Font.Fill.Transparency == osh.TextFrame2.TextRange.Font.Fill.Transparency)
                                                {
                                                    score += 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Bold and italic each earn a point when their states are equal on
                                // both text ranges.
                                if (shp.TextFrame2.TextRange.Font.Bold == osh.TextFrame2.TextRange.Font.Bold)
                                {
                                    score += 1;
                                }
                                if (shp.TextFrame2.TextRange.Font.Italic == osh.TextFrame2.TextRange.Font.Italic)
                                {
                                    score += 1;
                                }
                                // Alignment is read for the whole text range, so shapes with the
                                // same paragraph alignment earn one point.
                                if (shp.TextFrame2.TextRange.ParagraphFormat.Alignment == osh.TextFrame2.TextRange.ParagraphFormat.Alignment)
                                {
                                    score += 1;
                                }
                                // The spacing value is compared only when the line-spacing rule
                                // matches. This keeps equal numbers under different rules, such as
                                // lines and points, from being credited.
                                if (shp.TextFrame.TextRange.ParagraphFormat.LineRuleWithin == osh.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin)
                                {
                                    score += 1;
                                    if (shp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin == osh.TextFrame2.TextRange.ParagraphFormat.SpaceWithin)
                                    {
                                        score += 1;
                                    }
                                }
                                // As with the font fill, matching shadow visibility scores even
                                // when both shadows are off. Type, colour, transparency, size and
                                // offset are compared only when the candidate's shadow is visible,
                                // and the offset point needs both X and Y to agree.
                                if (shp.TextFrame2.TextRange.Font.Shadow.Visible == osh.TextFrame2.TextRange.Font.Shadow.Visible)
                                {
                                    score += 1;
                                    if (shp.TextFrame2.TextRange.Font.Shadow.Visible == MsoTriState.msoTrue)
                                    {
                                        if (shp.TextFrame2.TextRange.Font.Shadow.Type == osh.TextFrame2.TextRange.Font.Shadow.Type)
                                        {
                                            score += 1;
                                            if (shp.TextFrame2.TextRange.Font.Shadow.ForeColor.RGB == osh.TextFrame2.TextRange.Font.Shadow.ForeColor.RGB)
                                            {
                                                score += 1;
                                            }
                                            if (shp.TextFrame2.TextRange.Font.Shadow.Transparency == osh.TextFrame2.TextRange.Font.Shadow.Transparency)
                                            {
                                                score += 1;
                                            }
                                            if (shp.TextFrame2.TextRange.Font.Shadow.Size == osh.TextFrame2.TextRange.Font.Shadow.Size)
                                            {
                                                score += 1;
                                            }
                                            if (shp.TextFrame2.TextRange.Font.Shadow.OffsetX == osh.TextFrame2.TextRange.Font.Shadow.OffsetX && shp.TextFrame2.TextRange.Font.Shadow.OffsetY == osh.TextFrame2.TextRange.Font.Shadow.OffsetY)
                                            {
                                                score += 1;
                                            }
                                        }
                                    }
                                }
                                // Text direction earns a point when both text ranges run the same
                                // way.
                                if (shp.TextFrame2.TextRange.ParagraphFormat.TextDirection == osh.TextFrame2.TextRange.ParagraphFormat.TextDirection)
                                {
                                    score += 1;
                                }
                                // All four margins must be equal for this single point; three
                                // matching margins earn nothing.
                                if (shp.TextFrame2.MarginTop == osh.TextFrame2.MarginTop && shp.TextFrame2.MarginBottom == osh.TextFrame2.MarginBottom && shp.TextFrame2.MarginLeft == osh.TextFrame2.MarginLeft && shp.TextFrame2.MarginRight == osh.TextFrame2.MarginRight)
                                {
                                    score += 1;
                                }
                                // This point needs only visible 3D text formatting on both frames;
                                // the 3D settings themselves are not compared.
                                if (shp.TextFrame2.ThreeD.Visible == MsoTriState.msoTrue && osh.TextFrame2.ThreeD.Visible == MsoTriState.msoTrue)
                                {
                                    score += 1;
                                }
                                // Vertical anchoring of the text inside the frame earns a point
                                // when it is the same on both shapes.
                                if (shp.TextFrame2.VerticalAnchor == osh.TextFrame2.VerticalAnchor)
                                {
                                    score += 1;
                                }
                            }
                            else
                            {
                                // Reached when either shape lacks a text frame or text, so
                                // geometry takes the place of text formatting. Every size and
                                // position check needs exact float equality, so a shape moved by a
                                // fraction of a point loses that point.
                                if (shp.Width == osh.Width)
                                {
                                    score += 1;
                                }
                                if (shp.Height == osh.Height)
                                {
                                    score += 1;
                                }
                                // The aspect ratio is compared by cross-multiplying instead of
                                // dividing, which avoids dividing by a zero height. For example,
                                // 100×50 against 200×100 gives 100·100 = 200·50 = 10000, so the
                                // ratio point is earned although neither size matches.
                                if (shp.Width * osh.Height == osh.Width * shp.Height)
                                {
                                    score += 1;
                                }
                                if (shp.Left == osh.Left)
                                {
                                    score += 1;
                                }
                                if (shp.Top == osh.Top)
                                {
                                    score += 1;
                                }
                                // Compares horizontal centres: Left 10 with width 100 and Left 35
                                // with width 50 both give 60, so shapes centred on the same line
                                // score even when their left edges differ.
                                if (shp.Left + shp.Width / 2 == osh.Left + osh.Width / 2)
                                {
                                    score += 1;
                                }
                                // The same centre test vertically, using Top plus half the height.
                                if (shp.Top + shp.Height / 2 == osh.Top + osh.Height / 2)
                                {
                                    score += 1;
                                }
                                if (shp.LockAspectRatio == osh.LockAspectRatio)
                                {
                                    score += 1;
                                }
                                // Rotation is checked again after these branches, so shapes on
                                // this path earn two points for one matching rotation.
                                if (shp.Rotation == osh.Rotation)
                                {
                                    score += 1;
                                }
                            }
                            //阴影 
                            if (shp.Shadow.Visible == osh.Shadow.Visible)
                            {
                                // Shadow points need both shadows to be visible; two hidden
                                // shadows match but earn nothing. The shadow type gates the
                                // colour, transparency, size and offset checks.
                                if (shp.Shadow.Visible == MsoTriState.msoTrue)
                                {
                                    score += 1;
                                    if (shp.Shadow.Type == osh.Shadow.Type)
                                    {
                                        score += 1;
                                        if (shp.Shadow.ForeColor.RGB == osh.Shadow.ForeColor.RGB)
                                        {
                                            score += 1;
                                        }
                                        if (shp.Shadow.Transparency == osh.Shadow.Transparency)
                                        {
                                            score += 1;
                                        }
                                        if (shp.Shadow.Size == osh.Shadow.Size)
                                        {
                                            score += 1;
                                        }
                                        if (shp.Shadow.OffsetX == osh.Shadow.OffsetX && shp.Shadow.OffsetY == osh.Shadow.OffsetY)
                                        {
                                            score += 1;
                                        }
                                    }
                                }
                            }
                            //软边缘 
                            if (shp.SoftEdge.Type == osh.SoftEdge.Type && shp.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone)
                            {
                                // Soft edges score only when both use the same type and that type
                                // is not none; an equal radius is a second point.
                                score += 1;
                                if (shp.SoftEdge.Radius == osh.SoftEdge.Radius)
                                {
                                    score += 1;
                                }
                            }
                            //反射 
                            if (shp.Reflection.Type == osh.Reflection.Type && shp.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                            {
                                // Reflections follow the same rule as soft edges: a shared type
                                // other than none, then one point each for size, blur,
                                // transparency and offset.
                                score += 1;
                                if (shp.Reflection.Size == osh.Reflection.Size)
                                {
                                    score += 1;
                                }
                                if (shp.Reflection.Blur == osh.Reflection.Blur)
                                {
                                    score += 1;
                                }
                                if (shp.Reflection.Transparency == osh.Reflection.Transparency)
                                {
                                    score += 1;
                                }
                                if (shp.Reflection.Offset == osh.Reflection.Offset)
                                {
                                    score += 1;
                                }
                            }
                            // Glow scores only when both shapes have the same nonzero radius, so
                            // two shapes without a glow earn nothing here. Colour and transparency
                            // then add a point each.
                            if (shp.Glow.Radius == osh.Glow.Radius && shp.Glow.Radius != 0)
                            {
                                score += 1;
                                if (shp.Glow.Color.RGB == osh.Glow.Color.RGB)
                                {
                                    score += 1;
                                }
                                if (shp.Glow.Transparency == osh.Glow.Transparency)
                                {
                                    score += 1;
                                }
                            }
                            //三维格式 
                            if (shp.ThreeD.Visible == MsoTriState.msoTrue && osh.ThreeD.Visible == MsoTriState.msoTrue)
                            {
                                // 3D points need visible 3D formatting on both shapes. The X, Y
                                // and Z rotations and the Z value each earn a separate point.
                                if (shp.ThreeD.RotationX == osh.ThreeD.RotationX)
                                {
                                    score += 1;
                                }
                                if (shp.ThreeD.RotationY == osh.ThreeD.RotationY)
                                {
                                    score += 1;
                                }
                                if (shp.ThreeD.RotationZ == osh.ThreeD.RotationZ)
                                {
                                    score += 1;
                                }
                                if (shp.ThreeD.Z == osh.ThreeD.Z)
                                {
                                    score += 1;
                                }
                                // Field of view is compared only when both shapes use perspective,
                                // and each shape earns a point for that first.
                                if (shp.ThreeD.Perspective == MsoTriState.msoTrue && osh.ThreeD.Perspective == MsoTriState.msoTrue)
                                {
                                    score += 1;
                                    if (shp.ThreeD.FieldOfView == osh.ThreeD.FieldOfView)
                                    {
                                        score += 1;
                                    }
                                }
                                // A bevel point needs the same non-none type, equal depth and
                                // equal inset all together; the top and bottom bevels score
                                // separately.
                                if (shp.ThreeD.BevelTopType == osh.ThreeD.BevelTopType && shp.ThreeD.BevelTopType != MsoBevelType.msoBevelNone && shp.ThreeD.BevelTopDepth == osh.ThreeD.BevelTopDepth && shp.ThreeD.BevelTopInset == osh.ThreeD.BevelTopInset)
                                {
                                    score += 1;
                                }
                                if (shp.ThreeD.BevelBottomType == osh.ThreeD.BevelBottomType && shp.ThreeD.BevelBottomType != MsoBevelType.msoBevelNone && shp.ThreeD.BevelBottomDepth == osh.ThreeD.BevelBottomDepth && shp.ThreeD.BevelBottomInset == osh.ThreeD.BevelBottomInset)
                                {
                                    score += 1;
                                }
                                // Contour width and contour colour must both match for the one
                                // contour point.
                                if (shp.ThreeD.ContourWidth == osh.ThreeD.ContourWidth && shp.ThreeD.ContourColor.RGB == osh.ThreeD.ContourColor.RGB)
                                {
                                    score += 1;
                                }
                                if (shp.ThreeD.Depth == osh.ThreeD.Depth)
                                {
                                    score += 1;
                                }
                                // Material, lighting preset and light angle each add a point on
                                // their own.
                                if (shp.ThreeD.PresetMaterial == osh.ThreeD.PresetMaterial)
                                {
                                    score += 1;
                                }
                                if (shp.ThreeD.PresetLighting == osh.ThreeD.PresetLighting)
                                {
                                    score += 1;
                                }
                                if (shp.ThreeD.LightAngle == osh.ThreeD.LightAngle)
                                {
                                    score += 1;
                                }
                            }
                            // Shapes without text (no text frame, or an empty one) get their size
                            // compared again here, so they earn these size points twice. The text
                            // frame is read only when the shape has one.
                            if (shp.HasTextFrame == MsoTriState.msoFalse || shp.TextFrame2.HasText == MsoTriState.msoFalse)
                            {
                                if (shp.Width == osh.Width)
                                {
                                    score += 1;
                                }
                                if (shp.Height == osh.Height)
                                {
                                    score += 1;
                                }
                                if (shp.Width * osh.Height == osh.Width * shp.Height)
                                {
                                    score += 1;
                                }
                            }
                            // Applies to every shape that reached this block, with or without
                            // text.
                            if (shp.Rotation == osh.Rotation)
                            {
                                score += 1;
                            }
                            // Both fills must be visible. That earns a point, and the same fill
                            // type earns another. Only solid, gradient and textured fills are
                            // examined further, so other fill types stop after the type point.
                            if (shp.Fill.Visible == MsoTriState.msoTrue && osh.Fill.Visible == MsoTriState.msoTrue)
                            {
                                score += 1;
                                if (shp.Fill.Type == osh.Fill.Type)
                                {
                                    score += 1;
                                    if (shp.Fill.Type == MsoFillType.msoFillSolid)
                                    {
                                        // A solid fill scores one point for the same colour and
                                        // one for the same transparency.
                                        if (shp.Fill.ForeColor.RGB == osh.Fill.ForeColor.RGB)
                                        {
                                            score += 1;
                                        }
                                        if (shp.Fill.Transparency == osh.Fill.Transparency)
                                        {
                                            score += 1;
                                        }
                                    }
                                    else if (shp.Fill.Type == MsoFillType.msoFillGradient)
                                    {
                                        if (shp.Fill.GradientStops.Count == osh.Fill.GradientStops.Count)
                                        {
                                            score += 1;
                                            // The same early-stopping count as for gradient text:
                                            // one point if the first stop's colour matches,
                                            // whatever the later stops hold.
                                            int mark = 0;
                                            for (int i = 1; i <= shp.Fill.GradientStops.Count; i++)
                                            {
                                                if (shp.Fill.GradientStops[i].Color.RGB != osh.Fill.GradientStops[i].Color.RGB)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    mark += 1;
                                                }
                                                if (shp.Fill.GradientStops[i].Color.Brightness != osh.Fill.GradientStops[i].Color.Brightness)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    mark += 1;
                                                }
                                                if (shp.Fill.GradientStops[i].Transparency != osh.Fill.GradientStops[i].Transparency)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    mark += 1;
                                                }
                                            }
                                            if (mark != 0)
                                            {
                                                score += 1;
                                            }
                                        }
                                    }
                                    else if (shp.Fill.Type == MsoFillType.msoFillTextured)
                                    {
                                        // A textured fill earns a point for the type alone and
                                        // another for equal transparency; the texture image is not
                                        // compared.
                                        score += 1;
                                        if (shp.Fill.Transparency == osh.Fill.Transparency)
                                        {
                                            score += 1;
                                        }
                                    }
                                }
                            }
                            if (shp.Line.Visible == MsoTriState.msoTrue && osh.Line.Visible == MsoTriState.msoTrue)
                            {
                                // Outline points need both lines to be visible. Colour,
                                // transparency, weight and dash style then each add one.
                                score += 1;
                                if (shp.Line.ForeColor.RGB == osh.Line.ForeColor.RGB)
                                {
                                    score += 1;
                                }
                                if (shp.Line.Transparency == osh.Line.Transparency)
                                {
                                    score += 1;
                                }
                                if (shp.Line.Weight == osh.Line.Weight)
                                {
                                    score += 1;
                                }
                                if (shp.Line.DashStyle == osh.Line.DashStyle)
                                {
                                    score += 1;
                                }
                                // Arrowhead length and width are compared only when the start
                                // arrowhead styles match, and the end arrowhead follows the same
                                // rule. Two lines without arrowheads match on style and can earn
                                // all three points at each end.
                                if (shp.Line.BeginArrowheadStyle == osh.Line.BeginArrowheadStyle)
                                {
                                    score += 1;
                                    if (shp.Line.BeginArrowheadLength == osh.Line.BeginArrowheadLength)
                                    {
                                        score += 1;
                                    }
                                    if (shp.Line.BeginArrowheadWidth == osh.Line.BeginArrowheadWidth)
                                    {
                                        score += 1;
                                    }
                                }
                                if (shp.Line.EndArrowheadStyle == osh.Line.EndArrowheadStyle)
                                {
                                    score += 1;
                                    if (shp.Line.EndArrowheadLength == osh.Line.EndArrowheadLength)
                                    {
                                        score += 1;
                                    }
                                    if (shp.Line.EndArrowheadWidth == osh.Line.EndArrowheadWidth)
                                    {
                                        score += 1;
                                    }
                                }
                                // Line pattern, compound line style and pen alignment each add a
                                // final point.
                                if (shp.Line.Pattern == osh.Line.Pattern)
                                {
                                    score += 1;
                                }
                                if (shp.Line.Style == osh.Line.Style)
                                {
                                    score += 1;
                                }
                                if (shp.Line.InsetPen == osh.Line.InsetPen)
                                {
                                    score += 1;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            // Returns the sum as it stands, including a partial total when the try above stopped
            // early.
            return score;
        }

        /// <summary>
        /// Finds the shapes in orange most like shp. Returns an empty list when no other shape
        /// scores above zero. Otherwise the list holds shp first, then every shape tied for the top
        /// score, in range order.
        /// </summary>
        public List<Microsoft.Office.Interop.PowerPoint.Shape> ShapeSimilar(Microsoft.Office.Interop.PowerPoint.Shape shp, Microsoft.Office.Interop.PowerPoint.ShapeRange orange)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> f = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // list keeps each scored candidate with its shape. fl holds only the scores, so they
            // can be sorted to find the top without changing list's order.
            List<ShapeScore> list = new List<ShapeScore>();
            List<float> fl = new List<float>();
            // Interop collections are indexed from 1, so the loop runs from 1 to Count inclusive.
            for (int i = 1; i <= orange.Count; i++)
            {
                // An entry that is the same reference as shp is skipped, so it is not scored
                // against itself.
                if (shp != orange[i])
                {
                    float temp = ShapeComparison(shp, orange[i]);
                    // A candidate that scores zero is dropped. Hidden shapes always score zero,
                    // because ShapeComparison returns 0 unless both shapes are visible. So hidden
                    // shapes never make it into the result.
                    if (temp > 0)
                    {
                        ShapeScore t = new ShapeScore();
                        t.shape = orange[i];
                        t.score = temp;
                        list.Add(t);
                        fl.Add(temp);
                    }
                }
            }
            if (fl.Count > 0)
            {
                // Sorting ascending and then reversing leaves the highest score in fl[0], the only
                // value used afterwards. For example, candidate scores 5, 12, 12 and 3 become 12,
                // 12, 5, 3.
                fl.Sort();
                fl.Reverse();
                // shp is added only once something has scored, so the caller gets the reference
                // together with its matches.
                f.Add(shp);
                for (int i = 0; i < list.Count; i++)
                {
                    // Every candidate equal to the top score is kept, so all ties appear; with the
                    // scores above, the second and third shapes follow shp. Exact float equality
                    // is reliable here because every score is a sum of whole ones.
                    if (list[i].score == fl[0])
                    {
                        f.Add(list[i].shape);
                    }
                }
            }
            return f;
        }
        /// <summary>
        /// The same search as ShapeSimilar, run over the items of a group instead of a shape range.
        /// The scoring, the zero filter, the tie handling and the result layout are identical.
        /// </summary>
        public List<Microsoft.Office.Interop.PowerPoint.Shape> ShapeSimilarGroup(Microsoft.Office.Interop.PowerPoint.Shape shp, Microsoft.Office.Interop.PowerPoint.GroupShapes orange)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> f = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            List<ShapeScore> list = new List<ShapeScore>();
            List<float> fl = new List<float>();
            for (int i = 1; i <= orange.Count; i++)
            {
                if (shp != orange[i])
                {
                    // Each item is scored with shp as the reference, so the item's type picks the
                    // type-specific branch in ShapeComparison.
                    float temp = ShapeComparison(shp, orange[i]);
                    if (temp > 0)
                    {
                        ShapeScore t = new ShapeScore();
                        t.shape = orange[i];
                        t.score = temp;
                        list.Add(t);
                        fl.Add(temp);
                    }
                }
            }
            // Nothing scoring above zero leaves the result empty, without even shp in it.
            if (fl.Count > 0)
            {
                // Reversing the ascending sort puts the highest item score first for the tie test
                // below.
                fl.Sort();
                fl.Reverse();
                f.Add(shp);
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].score == fl[0])
                    {
                        // Items tied at the top score are appended in group order after shp.
                        f.Add(list[i].shape);
                    }
                }
            }
            return f;
        }
    }
}
