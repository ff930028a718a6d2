// Stand-in for PowerPoint's shared Office types (Microsoft.Office.Core): enums as the interop numbers them,
// and the format objects a shape carries. Plain data is stored and read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
    public enum MsoShapeType { msoAutoShape = 1, msoChart = 3, msoFreeform = 5, msoGroup = 6, msoLine = 9, msoPicture = 13, msoPlaceholder = 14, msoMedia = 16, msoTextBox = 17, msoTable = 19, msoSmartArt = 24 }
    public enum MsoAutoShapeType { msoShapeNotPrimitive = 138, msoShapeRectangle = 1, msoShapeParallelogram = 2, msoShapeTrapezoid = 3, msoShapeDiamond = 4, msoShapeRoundedRectangle = 5, msoShapeOctagon = 6, msoShapeIsoscelesTriangle = 7, msoShapeOval = 9, msoShapeHexagon = 10, msoShapePie = 142 }
    public enum MsoFillType { msoFillMixed = -2, msoFillSolid = 1, msoFillGradient = 3, msoFillTextured = 4, msoFillPicture = 6 }
    public enum MsoGradientStyle { msoGradientHorizontal = 1 }
    public enum MsoLineDashStyle { msoLineSolid = 1, msoLineDash = 4 }
    public enum MsoLineStyle { msoLineSingle = 1 }
    public enum MsoPatternType { }
    public enum MsoArrowheadStyle { msoArrowheadNone = 1 }
    public enum MsoArrowheadLength { msoArrowheadLengthMedium = 2 }
    public enum MsoArrowheadWidth { msoArrowheadWidthMedium = 2 }
    public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2 }
    public enum MsoScaleFrom { msoScaleFromTopLeft = 0, msoScaleFromMiddle = 1 }
    public enum MsoAlignCmd { msoAlignLefts = 0, msoAlignCenters = 1, msoAlignRights = 2, msoAlignTops = 3, msoAlignMiddles = 4, msoAlignBottoms = 5 }
    public enum MsoDistributeCmd { msoDistributeHorizontally = 0, msoDistributeVertically = 1 }
    public enum MsoPresetMaterial { msoMaterialMatte2 = 5, msoMaterialFlat = 14 }
    public enum MsoPresetCamera { msoCameraPerspectiveFront = 26, msoCameraObliqueBottomRight = 9 }
    public enum MsoPresetLightingRig { msoLightRigThreePoint = 15 }
    public enum MsoBevelType { msoBevelNone = 1 }
    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
    public enum MsoAutoSize { msoAutoSizeShapeToFitText = 1 }
    public enum MsoThemeColorIndex { msoNotThemeColor = 0, msoThemeColorAccent1 = 5, msoThemeColorAccent2 = 6, msoThemeColorAccent3 = 7, msoThemeColorAccent4 = 8, msoThemeColorAccent5 = 9, msoThemeColorAccent6 = 10, msoThemeColorText1 = 13, msoThemeColorBackground1 = 14, msoThemeColorText2 = 15, msoThemeColorBackground2 = 16 }
    public enum MsoSoftEdgeType { msoSoftEdgeTypeNone = 0 }
    public enum MsoReflectionType { msoReflectionTypeMixed = -2, msoReflectionTypeNone = 0, msoReflectionType1 = 1 }
    public enum MsoShadowType { }
    public enum MsoCTPDockPosition { msoCTPDockPositionLeft = 0, msoCTPDockPositionTop = 1, msoCTPDockPositionRight = 2, msoCTPDockPositionBottom = 3 }
    public enum MsoPictureEffectType { msoEffectBrightnessContrast = 1 }
    public enum MsoParagraphAlignment { msoAlignLeft = 1 }
    public enum MsoTextDirection { msoTextDirectionLeftToRight = 1 }
    public enum MsoVerticalAnchor { msoAnchorTop = 1 }

    /// <summary>A colour: RGB packed R + G·256 + B·65536. Where a callback is given, it reads and writes its owner (text).</summary>
    public class ColorFormat
    {
        private int rgb;
        internal Func<int> Getter;
        internal Action<int> Setter;
        public int RGB
        {
            get { return Getter != null ? Getter() : rgb; }
            set { if (Setter != null) Setter(value); else rgb = value; ObjectThemeColorValue = MsoThemeColorIndex.msoNotThemeColor; }
        }
        internal MsoThemeColorIndex ObjectThemeColorValue;
        /// <summary>Setting a theme colour sets RGB to that colour of the stand-in's (Office) theme.</summary>
        public MsoThemeColorIndex ObjectThemeColor
        {
            get { return ObjectThemeColorValue; }
            // Unlike Office, which takes the colour from the presentation's own theme, this stub
            // always looks it up in the fixed ThemeColors table below and gives RGB 0 for any
            // index not in that table.
            set { RGB = ThemeColors.TryGetValue(value, out var c) ? c : 0; ObjectThemeColorValue = value; }
        }
        public float Brightness { get; set; }
        internal static readonly Dictionary<MsoThemeColorIndex, int> ThemeColors = new Dictionary<MsoThemeColorIndex, int>
        {
            { MsoThemeColorIndex.msoThemeColorText1, 0 }, { MsoThemeColorIndex.msoThemeColorBackground1, 0xFFFFFF },
            { MsoThemeColorIndex.msoThemeColorText2, 0x54_39_44 }, { MsoThemeColorIndex.msoThemeColorBackground2, 0xE6_E6_E7 },
            { MsoThemeColorIndex.msoThemeColorAccent1, 0xC4_72_44 }, { MsoThemeColorIndex.msoThemeColorAccent2, 0x31_7D_ED },
            { MsoThemeColorIndex.msoThemeColorAccent3, 0xA5_A5_A5 }, { MsoThemeColorIndex.msoThemeColorAccent4, 0x00_C0_FF },
            { MsoThemeColorIndex.msoThemeColorAccent5, 0xC6_72_5B }, { MsoThemeColorIndex.msoThemeColorAccent6, 0x47_AD_70 },
        };
        internal ColorFormat Clone() { var c = (ColorFormat)MemberwiseClone(); c.Getter = null; c.Setter = null; c.rgb = RGB; return c; }
    }

    public class GradientStop
    {
        public ColorFormat Color { get; internal set; } = new ColorFormat();
        public float Position { get; set; }
        public float Transparency { get; set; }
        internal GradientStop Clone() { var g = (GradientStop)MemberwiseClone(); g.Color = Color.Clone(); return g; }
    }

    public class GradientStops : IEnumerable
    {
        internal List<GradientStop> List = new List<GradientStop>();
        public int Count => List.Count;
        public GradientStop this[int index] => List[index - 1];
        public void Insert2(int RGB, float Position, float Transparency = 0, int Index = -1, float Brightness = 0)
        {
            var s = new GradientStop { Position = Position, Transparency = Transparency };
            s.Color.RGB = RGB; s.Color.Brightness = Brightness;
            if (Index < 1 || Index > List.Count) List.Add(s); else List.Insert(Index - 1, s);
        }
        public void Delete(int Index = -1) { List.RemoveAt(Index < 1 ? List.Count - 1 : Index - 1); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class EffectParameter { public string Name { get; set; } public dynamic Value { get; set; } }
    public class EffectParameters : IEnumerable
    {
        internal List<EffectParameter> List = new List<EffectParameter>();
        public EffectParameter this[object index] => index is string n ? List.First(p => p.Name == n) : List[Convert.ToInt32(index) - 1];
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
    public class PictureEffect
    {
        public MsoPictureEffectType Type { get; set; }
        public EffectParameters EffectParameters { get; } = new EffectParameters();
    }
    public class PictureEffects : IEnumerable
    {
        internal List<PictureEffect> List = new List<PictureEffect>();
        public int Count => List.Count;
        public PictureEffect this[int index] => List[index - 1];
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    /// <summary>A fill: a shape's, or a text's (Font2.Fill).</summary>
    public class FillFormat
    {
        private MsoTriState visible = MsoTriState.msoTrue;
        public FillFormat() { }
        public virtual MsoTriState Visible { get { return visible; } set { visible = value; } }
        public virtual MsoFillType Type { get; set; } = MsoFillType.msoFillSolid;
        public ColorFormat ForeColor { get; internal set; } = new ColorFormat();
        public ColorFormat BackColor { get; internal set; } = new ColorFormat { RGB = 0xFFFFFF };
        public virtual float Transparency { get; set; }
        public virtual GradientStops GradientStops { get; internal set; } = new GradientStops();
        public virtual float GradientAngle { get; set; }
        public MsoGradientStyle GradientStyle { get; set; } = MsoGradientStyle.msoGradientHorizontal;
        public MsoTriState TextureTile { get; set; }
        public MsoTriState RotateWithObject { get; set; } = MsoTriState.msoTrue;
        public PictureEffects PictureEffects { get; internal set; } = new PictureEffects();
        /// <summary>The file of a picture fill, read by the shape that owns the fill.</summary>
        public string PictureFile { get; internal set; }
        internal Action<string> OnUserPicture;

        public void Solid() { Type = MsoFillType.msoFillSolid; Visible = MsoTriState.msoTrue; }
        /// <summary>
        /// The stub ignores Variant. It builds exactly two stops from ForeColor, at positions 0 and
        /// 1, and sets the second stop's brightness to Degree minus 1 (Degree 0.3 gives brightness
        /// -0.7). Office instead uses Variant to pick how the gradient is laid out.
        /// </summary>
        public void OneColorGradient(MsoGradientStyle Style, int Variant, float Degree)
        {
            Type = MsoFillType.msoFillGradient; GradientStyle = Style; Visible = MsoTriState.msoTrue;
            GradientStops = new GradientStops();
            GradientStops.Insert2(ForeColor.RGB, 0f);
            GradientStops.Insert2(ForeColor.RGB, 1f, 0, -1, Degree - 1);
        }
        /// <summary>
        /// Variant is ignored here too. The stub always puts ForeColor at position 0 and BackColor
        /// at position 1, while Office uses Variant to choose the gradient's layout.
        /// </summary>
        public void TwoColorGradient(MsoGradientStyle Style, int Variant)
        {
            Type = MsoFillType.msoFillGradient; GradientStyle = Style; Visible = MsoTriState.msoTrue;
            GradientStops = new GradientStops();
            GradientStops.Insert2(ForeColor.RGB, 0f);
            GradientStops.Insert2(BackColor.RGB, 1f);
        }
        /// <summary>
        /// The stub only records the path and hands it to OnUserPicture, if one is set. Office
        /// loads the picture file into the fill itself and fails if the file cannot be read.
        /// </summary>
        public void UserPicture(string PictureFile)
        {
            this.PictureFile = PictureFile; Type = MsoFillType.msoFillPicture; Visible = MsoTriState.msoTrue;
            OnUserPicture?.Invoke(PictureFile);
        }
        internal virtual void CopyTo(FillFormat f)
        {
            f.Visible = Visible; f.Type = Type; f.ForeColor.RGB = ForeColor.RGB; f.ForeColor.ObjectThemeColorValue = ForeColor.ObjectThemeColorValue;
            f.BackColor = BackColor.Clone(); f.Transparency = Transparency;
            f.GradientStops = new GradientStops { List = GradientStops.List.Select(s => s.Clone()).ToList() };
            f.GradientAngle = GradientAngle; f.GradientStyle = GradientStyle; f.TextureTile = TextureTile; f.RotateWithObject = RotateWithObject;
            f.PictureFile = PictureFile;
        }
    }

    public class LineFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; internal set; } = new ColorFormat { RGB = 0x7F_4F_2F };
        public ColorFormat BackColor { get; internal set; } = new ColorFormat();
        public float Weight { get; set; } = 1f;
        public float Transparency { get; set; }
        public MsoLineDashStyle DashStyle { get; set; } = MsoLineDashStyle.msoLineSolid;
        public MsoLineStyle Style { get; set; } = MsoLineStyle.msoLineSingle;
        public MsoPatternType Pattern { get; set; }
        public MsoTriState InsetPen { get; set; }
        public MsoArrowheadStyle BeginArrowheadStyle { get; set; } = MsoArrowheadStyle.msoArrowheadNone;
        public MsoArrowheadLength BeginArrowheadLength { get; set; } = MsoArrowheadLength.msoArrowheadLengthMedium;
        public MsoArrowheadWidth BeginArrowheadWidth { get; set; } = MsoArrowheadWidth.msoArrowheadWidthMedium;
        public MsoArrowheadStyle EndArrowheadStyle { get; set; } = MsoArrowheadStyle.msoArrowheadNone;
        public MsoArrowheadLength EndArrowheadLength { get; set; } = MsoArrowheadLength.msoArrowheadLengthMedium;
        public MsoArrowheadWidth EndArrowheadWidth { get; set; } = MsoArrowheadWidth.msoArrowheadWidthMedium;
        internal LineFormat Clone() { var l = (LineFormat)MemberwiseClone(); l.ForeColor = ForeColor.Clone(); l.BackColor = BackColor.Clone(); return l; }
    }

    public class ShadowFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public MsoShadowType Type { get; set; }
        public ColorFormat ForeColor { get; internal set; } = new ColorFormat();
        public float Blur { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public float Transparency { get; set; }
        public float Size { get; set; } = 100;
        internal ShadowFormat Clone() { var s = (ShadowFormat)MemberwiseClone(); s.ForeColor = ForeColor.Clone(); return s; }
    }
    public class GlowFormat
    {
        public float Radius { get; set; }
        public ColorFormat Color { get; internal set; } = new ColorFormat();
        public float Transparency { get; set; }
        internal GlowFormat Clone() { var g = (GlowFormat)MemberwiseClone(); g.Color = Color.Clone(); return g; }
    }
    public class SoftEdgeFormat
    {
        public MsoSoftEdgeType Type { get; set; }
        public float Radius { get; set; }
        internal SoftEdgeFormat Clone() { return (SoftEdgeFormat)MemberwiseClone(); }
    }
    public class ReflectionFormat
    {
        public MsoReflectionType Type { get; set; }
        public float Size { get; set; }
        public float Blur { get; set; }
        public float Transparency { get; set; }
        public float Offset { get; set; }
        internal ReflectionFormat Clone() { return (ReflectionFormat)MemberwiseClone(); }
    }
    public class ThreeDFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public float RotationX { get; set; }
        public float RotationY { get; set; }
        public float RotationZ { get; set; }
        public float Z { get; set; }
        public MsoTriState Perspective { get; set; }
        public float FieldOfView { get; set; }
        public MsoBevelType BevelTopType { get; set; } = MsoBevelType.msoBevelNone;
        public float BevelTopDepth { get; set; }
        public float BevelTopInset { get; set; }
        public MsoBevelType BevelBottomType { get; set; } = MsoBevelType.msoBevelNone;
        public float BevelBottomDepth { get; set; }
        public float BevelBottomInset { get; set; }
        public float ContourWidth { get; set; }
        public ColorFormat ContourColor { get; internal set; } = new ColorFormat();
        public float Depth { get; set; }
        public MsoPresetMaterial PresetMaterial { get; set; } = MsoPresetMaterial.msoMaterialMatte2;
        public MsoPresetLightingRig PresetLighting { get; set; } = MsoPresetLightingRig.msoLightRigThreePoint;
        public float LightAngle { get; set; }
        public MsoPresetCamera PresetCamera { get; private set; }
        public void SetPresetCamera(MsoPresetCamera PresetCamera) { this.PresetCamera = PresetCamera; }
        internal ThreeDFormat Clone() { var t = (ThreeDFormat)MemberwiseClone(); t.ContourColor = ContourColor.Clone(); return t; }
    }

    public class ParagraphFormat2
    {
        public MsoParagraphAlignment Alignment { get; set; } = MsoParagraphAlignment.msoAlignLeft;
        public MsoTriState LineRuleWithin { get; set; } = MsoTriState.msoTrue;
        public float SpaceWithin { get; set; } = 1f;
        public MsoTextDirection TextDirection { get; set; } = MsoTextDirection.msoTextDirectionLeftToRight;
    }

    /// <summary>The Office command bars: ExecuteMso runs the shape-merge commands (see the PowerPoint part).</summary>
    public class CommandBars
    {
        internal Action<string> Execute;
        /// <summary>
        /// The stub does not run any command itself. It only forwards idMso to Execute, and throws
        /// NullReferenceException when no Execute handler is set. Office runs the named built-in
        /// command directly.
        /// </summary>
        public void ExecuteMso(string idMso) { Execute(idMso); }
    }
}
