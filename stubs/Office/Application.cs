// Stand-in for the PowerPoint program's object model: the application, its windows, the live selection,
// presentations, slides and the collections around them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Models PowerPoint's object model in memory. An Application owns DocumentWindows, each tied
    /// to a Presentation with its slides, guides, slide-show settings and animation timelines. Each
    /// window keeps its selection in internal lists, and Selection reads those lists again on every
    /// property access. Selection changes in the active window are only noted, and
    /// WindowSelectionChange fires once when the host calls RaiseSelectionEvents. Copying keeps
    /// cloned shapes in Clipboard and puts their PNG rendering on the system clipboard, so
    /// ForeignPicture can compare bytes to tell a picture from another program. Collections use
    /// 1-based indexers over internal lists.
    /// </summary>
    public enum PpSelectionType { ppSelectionNone = 0, ppSelectionSlides = 1, ppSelectionShapes = 2, ppSelectionText = 3 }
    public enum PpWindowState { ppWindowMinimized = 2, ppWindowMaximized = 3 }
    public enum PpSlideShowRangeType { ppShowAll = 1, ppShowNamedSlideShow = 3 }

    public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);
    public delegate void EApplication_WindowActivateEventHandler(Presentation Pres, DocumentWindow Wn);
    public delegate void EApplication_SlideShowBeginEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowEndEventHandler(Presentation Pres);

    public class Application
    {
        internal readonly List<Shape> Clipboard = new List<Shape>();
        internal Shape FormatClipboard;
        private byte[] clipboardPng;
        /// <summary>Copies the shapes to the clipboard; as PowerPoint does, their picture also goes on the system clipboard as "PNG".</summary>
        internal void CopyToClipboard(IEnumerable<Shape> shapes)
        {
            Clipboard.Clear();
            Clipboard.AddRange(shapes.Select(s => s.CloneTo(null, null)));
            using (var bmp = Render.Draw(Clipboard, Render.Bounds(Clipboard), 96f / 72f, System.Drawing.Color.Transparent))
            using (var ms = new System.IO.MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                clipboardPng = ms.ToArray();
            }
            System.Windows.Forms.Clipboard.SetData("PNG", new System.IO.MemoryStream(clipboardPng));
        }
        /// <summary>A "PNG" picture that a program put on the system clipboard after the last copy, or null.</summary>
        internal System.Drawing.Bitmap ForeignPicture()
        {
            var png = (System.Windows.Forms.Clipboard.GetData("PNG") as System.IO.MemoryStream)?.ToArray();
            if (png == null || clipboardPng != null && png.SequenceEqual(clipboardPng)) return null;
            using (var b = new System.Drawing.Bitmap(new System.IO.MemoryStream(png))) return new System.Drawing.Bitmap(b);
        }
        public Application()
        {
            CommandBars = new CommandBars { Execute = cmd => Merge.Execute(this, cmd) };
        }
        public List<DocumentWindow> Windows { get; } = new List<DocumentWindow>();
        public DocumentWindow ActiveWindow { get; private set; }
        public Presentation ActivePresentation => ActiveWindow?.Presentation;
        public CommandBars CommandBars { get; }
        /// <summary>
        /// This is always "16.0" in this stub, while PowerPoint reports the version that is
        /// actually installed.
        /// </summary>
        public string Version => "16.0";
        public PpWindowState WindowState { get; set; } = PpWindowState.ppWindowMaximized;
        public MsoTriState DisplayGuides { get; set; }
        public SlideShowWindows SlideShowWindows { get; } = new SlideShowWindows();
        public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
        public event EApplication_WindowActivateEventHandler WindowActivate;
        public event EApplication_SlideShowBeginEventHandler SlideShowBegin;
        public event EApplication_SlideShowEndEventHandler SlideShowEnd;

        /// <summary>Opens a new presentation with one blank slide in a new window, which becomes active.</summary>
        public Presentation NewPresentation(string path, string name)
        {
            var p = new Presentation(this) { Path = path, Name = name };
            p.Slides.AddSlide(1, p.SlideMaster.CustomLayouts[1]);
            var w = new DocumentWindow(p, Windows.Count + 1);
            Windows.Add(w);
            Activate(w);
            return p;
        }
        public void Activate(DocumentWindow w)
        {
            ActiveWindow = w;
            WindowActivate?.Invoke(w.Presentation, w);
        }
        private DocumentWindow selectionChanged;
        /// <summary>Notes a change of the active window's selection; WindowSelectionChange follows in RaiseSelectionEvents.</summary>
        internal void RaiseSelectionChange(DocumentWindow w) { if (w == ActiveWindow) selectionChanged = w; }
        /// <summary>
        /// Raises WindowSelectionChange once for the changes made since the last call, as PowerPoint's window does after
        /// the action that made them (the host calls it after each user action). Changes the handlers make raise none.
        /// </summary>
        public void RaiseSelectionEvents()
        {
            var w = selectionChanged;
            if (w == null) return;
            // As with a COM event, what a handler throws goes back to PowerPoint, which drops it; the next handler still runs.
            foreach (EApplication_WindowSelectionChangeEventHandler h in WindowSelectionChange?.GetInvocationList() ?? new Delegate[0])
                try { h(w.Selection); } catch (Exception e) { Console.Error.WriteLine("事件出错: " + e.GetType().Name + ": " + e.Message); }
            selectionChanged = null;
        }
        internal void RaiseShowBegin(SlideShowWindow w) { SlideShowBegin?.Invoke(w); }
        internal void RaiseShowEnd(Presentation p) { SlideShowEnd?.Invoke(p); }
    }

    public class View
    {
        private readonly DocumentWindow w;
        internal View(DocumentWindow w) { this.w = w; }
        public Slide Slide => w.CurrentSlide;
        public void GotoSlide(int Index) { w.CurrentSlide = w.Presentation.Slides[Index]; w.Select(PpSelectionType.ppSelectionNone); }
    }

    /// <summary>A window on a presentation; it holds the current slide and what is selected.</summary>
    public class DocumentWindow
    {
        private Slide current;
        internal PpSelectionType SelType;
        internal readonly List<Shape> SelShapes = new List<Shape>();
        internal readonly List<Slide> SelSlides = new List<Slide>();
        internal int TextStart, TextLength;
        internal DocumentWindow(Presentation p, int hwnd)
        {
            Presentation = p; HWND = hwnd; View = new View(this); Selection = new Selection(this);
            current = p.Slides.Count > 0 ? p.Slides[1] : null;
        }
        public Presentation Presentation { get; }
        public int HWND { get; }
        public View View { get; }
        public Selection Selection { get; }
        public void Activate() { Presentation.Application.Activate(this); }
        internal Slide CurrentSlide
        {
            get { if (current == null || current.Deleted) current = Presentation.Slides.Count > 0 ? Presentation.Slides[Math.Min(Presentation.Slides.Count, current?.LastIndex ?? 1)] : null; return current; }
            set { current = value; }
        }
        /// <summary>Changes the selection and raises WindowSelectionChange.</summary>
        internal void Select(PpSelectionType type, IEnumerable<Shape> shapes = null, IEnumerable<Slide> slides = null, bool add = false)
        {
            if (!add || SelType != type) { SelShapes.Clear(); SelSlides.Clear(); }
            SelType = type;
            if (shapes != null) foreach (var s in shapes) if (!SelShapes.Contains(s)) SelShapes.Add(s);
            if (slides != null) foreach (var s in slides) if (!SelSlides.Contains(s)) SelSlides.Add(s);
            if (type == PpSelectionType.ppSelectionShapes && SelShapes.Count > 0) current = SelShapes[0].Slide;
            if (type == PpSelectionType.ppSelectionSlides && SelSlides.Count > 0) current = SelSlides[0];
            Presentation.Application.RaiseSelectionChange(this);
        }
        /// <summary>Selects a piece of one shape's text (start is 0-based).</summary>
        public void SelectText(Shape s, int start, int length)
        {
            Select(PpSelectionType.ppSelectionText, new[] { s });
            TextStart = start; TextLength = length;
        }
        internal void Forget(Shape s) { if (SelShapes.Remove(s) && SelShapes.Count == 0 && SelType != PpSelectionType.ppSelectionSlides) SelType = PpSelectionType.ppSelectionNone; }
    }

    /// <summary>The window's selection, read anew on every call.</summary>
    public class Selection
    {
        private readonly DocumentWindow w;
        internal Selection(DocumentWindow w) { this.w = w; }
        public PpSelectionType Type => w.SelType == PpSelectionType.ppSelectionShapes && w.SelShapes.Count == 0 ? PpSelectionType.ppSelectionNone : w.SelType;
        public bool HasChildShapeRange => (Type == PpSelectionType.ppSelectionShapes || Type == PpSelectionType.ppSelectionText) && w.SelShapes.Count > 0 && w.SelShapes[0].ParentGroup != null;
        public ShapeRange ShapeRange
        {
            get
            {
                if (Type != PpSelectionType.ppSelectionShapes && Type != PpSelectionType.ppSelectionText)
                    throw new System.Runtime.InteropServices.COMException("Selection (unknown member) : Invalid request.  Nothing appropriate is currently selected.");
                return HasChildShapeRange ? new ShapeRange(new[] { w.SelShapes[0].ParentGroup }) : new ShapeRange(w.SelShapes);
            }
        }
        public ShapeRange ChildShapeRange
        {
            get
            {
                if (!HasChildShapeRange) throw new System.Runtime.InteropServices.COMException("Selection.ChildShapeRange : Invalid request.");
                return new ShapeRange(w.SelShapes);
            }
        }
        public SlideRange SlideRange
        {
            get
            {
                if (Type == PpSelectionType.ppSelectionSlides) return new SlideRange(w.SelSlides);
                if (w.CurrentSlide == null) throw new System.Runtime.InteropServices.COMException("Selection.SlideRange : Invalid request.");
                return new SlideRange(new[] { w.CurrentSlide });
            }
        }
        /// <summary>The selected text; with shapes selected, the text of each of them.</summary>
        public TextRange TextRange
        {
            get
            {
                if (Type == PpSelectionType.ppSelectionText) return new TextRange(w.SelShapes[0].Text, w.TextStart, w.TextLength);
                if (Type == PpSelectionType.ppSelectionShapes && w.SelShapes.All(s => s.HasTextFrame == MsoTriState.msoTrue))
                    return new TextRange(w.SelShapes.Select(s => s.TextFrame.TextRange).ToList());
                throw new System.Runtime.InteropServices.COMException("Selection.TextRange : Invalid request.");
            }
        }
        public void Unselect() { w.Select(PpSelectionType.ppSelectionNone); }
    }

    public class PageSetup
    {
        public float SlideWidth { get; set; } = 960;
        public float SlideHeight { get; set; } = 540;
    }

    public class Guide
    {
        internal Guides Owner;
        public PpGuideOrientation Orientation { get; set; }
        public float Position { get; set; }
        public void Delete() { Owner.List.Remove(this); }
    }
    public enum PpGuideOrientation { ppHorizontalGuide = 1, ppVerticalGuide = 2 }
    public class Guides : IEnumerable
    {
        internal List<Guide> List = new List<Guide>();
        public int Count => List.Count;
        public Guide this[int index] => List[index - 1];
        public Guide Add(PpGuideOrientation Orientation, float Position)
        {
            var g = new Guide { Owner = this, Orientation = Orientation, Position = Position };
            List.Add(g); return g;
        }
        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }

    public class CustomLayout { public Guides Guides { get; } = new Guides(); }
    public class CustomLayouts : List<CustomLayout> { public new CustomLayout this[int index] => base[index - 1]; }
    public class Master { public CustomLayouts CustomLayouts { get; } = new CustomLayouts { new CustomLayout() }; }

    public class Presentation
    {
        internal int NextId = 1, NextSlideId = 256;
        internal Presentation(Application app)
        {
            Application = app; Slides = new Slides(this);
            SlideShowSettings = new SlideShowSettings(this);
        }
        public Application Application { get; }
        public string Name { get; set; }
        public string Path { get; set; }
        public PageSetup PageSetup { get; } = new PageSetup();
        public Slides Slides { get; }
        public Master SlideMaster { get; } = new Master();
        public Guides Guides { get; } = new Guides();
        public SlideShowSettings SlideShowSettings { get; }
        public IEnumerable<DocumentWindow> Windows => Application.Windows.Where(w => w.Presentation == this);
    }

    public class Slides : IEnumerable
    {
        private readonly Presentation p;
        internal readonly List<Slide> List = new List<Slide>();
        internal Slides(Presentation p) { this.p = p; }
        public int Count => List.Count;
        public Slide this[int index] => List[index - 1];
        public Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            var s = new Slide(p) { CustomLayout = pCustomLayout };
            List.Insert(Math.Max(0, Math.Min(Index - 1, List.Count)), s);
            return s;
        }
        public Slide FindBySlideID(int SlideID) { return List.First(s => s.SlideID == SlideID); }
        public SlideRange Range(object Index = null)
        {
            if (Index == null) return new SlideRange(List);
            if (Index is int i) return new SlideRange(new[] { this[i] });
            return new SlideRange(((IEnumerable)Index).Cast<object>().Select(o => o is string n ? List.First(s => s.Name == n) : this[Convert.ToInt32(o)]));
        }
        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }

    public sealed class Slide : _Slide { internal Slide(Presentation p) : base(p) { } }
    public class _Slide
    {
        internal bool Deleted; internal int LastIndex = 1;
        internal _Slide(Presentation p)
        {
            Presentation = p; SlideID = p.NextSlideId++; Shapes = new Shapes((Slide)this);
            Name = "Slide" + SlideID;
        }
        public Presentation Presentation { get; }
        public Application Application => Presentation.Application;
        public string Name { get; set; }
        public int SlideID { get; }
        public Shapes Shapes { get; }
        public CustomLayout CustomLayout { get; set; }
        public Background Background { get; } = new Background();
        public TimeLine TimeLine { get; } = new TimeLine();
        public int SlideIndex => Deleted ? LastIndex : (LastIndex = Presentation.Slides.List.IndexOf((Slide)this) + 1);
        public SlideRange Duplicate()
        {
            var s = new Slide(Presentation) { CustomLayout = CustomLayout };
            s.Background.Fill.ForeColor.RGB = Background.Fill.ForeColor.RGB;
            Presentation.Slides.List.Insert(SlideIndex, s);
            foreach (Shape sh in Shapes.List) s.Shapes.Append(sh.CloneTo(s, null));
            return new SlideRange(new[] { s });
        }
        public void MoveTo(int toPos)
        {
            var l = Presentation.Slides.List; l.Remove((Slide)this); l.Insert(Math.Min(toPos - 1, l.Count), (Slide)this);
        }
        public void Delete()
        {
            LastIndex = SlideIndex; Presentation.Slides.List.Remove((Slide)this); Deleted = true;
            foreach (var w in Presentation.Windows) { w.SelSlides.Remove((Slide)this); foreach (var s in Shapes.List) w.Forget(s); }
        }
        public void Select() { new SlideRange(new[] { (Slide)this }).Select(); }
        /// <summary>Writes a picture of the slide (w×h pixels) in the format its filter names.</summary>
        public void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0)
        {
            Render.ExportSlide((Slide)this, FileName, FilterName, ScaleWidth, ScaleHeight);
        }
    }
    public class Background { public FillFormat Fill { get; } = new FillFormat { ForeColor = { RGB = 0xFFFFFF } }; }

    public class SlideRange : IEnumerable
    {
        internal readonly List<Slide> List;
        internal SlideRange(IEnumerable<Slide> slides) { List = slides.ToList(); }
        public int Count => List.Count;
        [System.Runtime.CompilerServices.IndexerName("ItemOf")] public Slide this[int index] => List[index - 1];
        public int SlideIndex => List[0].SlideIndex;
        public void Select()
        {
            var w = List[0].Presentation.Application.ActiveWindow;
            w.Select(PpSelectionType.ppSelectionSlides, slides: List);
        }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    // Slide shows
    public class NamedSlideShow
    {
        internal NamedSlideShows Owner;
        public string Name { get; set; }
        public int[] SlideIDs { get; set; }
        public void Delete() { Owner.List.Remove(this); }
    }
    public class NamedSlideShows : IEnumerable
    {
        internal List<NamedSlideShow> List = new List<NamedSlideShow>();
        public int Count => List.Count;
        public NamedSlideShow this[object index] => index is string n
            ? List.FirstOrDefault(s => s.Name == n) ?? throw new System.Runtime.InteropServices.COMException("NamedSlideShows (unknown member) : Item " + n + " not found.")
            : List[Convert.ToInt32(index) - 1];
        public NamedSlideShow Add(string Name, object safeArrayOfSlideIDs)
        {
            var s = new NamedSlideShow { Owner = this, Name = Name, SlideIDs = ((IEnumerable)safeArrayOfSlideIDs).Cast<object>().Select(Convert.ToInt32).ToArray() };
            List.Add(s); return s;
        }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
    public class SlideShowSettings
    {
        private readonly Presentation p;
        internal SlideShowSettings(Presentation p) { this.p = p; }
        public PpSlideShowRangeType RangeType { get; set; } = PpSlideShowRangeType.ppShowAll;
        public string SlideShowName { get; set; }
        public NamedSlideShows NamedSlideShows { get; } = new NamedSlideShows();
        /// <summary>Starts the show: a show window whose slides follow the range type.</summary>
        public SlideShowWindow Run()
        {
            var ids = RangeType == PpSlideShowRangeType.ppShowNamedSlideShow ? NamedSlideShows[SlideShowName].SlideIDs : p.Slides.List.Select(s => s.SlideID).ToArray();
            var w = new SlideShowWindow(p, ids);
            p.Application.SlideShowWindows.List.Add(w);
            p.Application.RaiseShowBegin(w);
            return w;
        }
    }
    public class SlideShowWindows : IEnumerable
    {
        internal List<SlideShowWindow> List = new List<SlideShowWindow>();
        public SlideShowWindow this[int index] => List[index - 1];
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
    public class SlideShowWindow
    {
        internal SlideShowWindow(Presentation p, int[] ids) { Presentation = p; View = new SlideShowView(this, ids); }
        public Presentation Presentation { get; }
        public SlideShowView View { get; }
    }
    public class SlideShowView
    {
        private readonly SlideShowWindow w;
        internal SlideShowView(SlideShowWindow w, int[] ids) { this.w = w; SlideIDs = ids; }
        /// <summary>The slides of the running show, by id, in showing order.</summary>
        public int[] SlideIDs { get; private set; }
        public void GotoNamedShow(string SlideShowName) { SlideIDs = w.Presentation.SlideShowSettings.NamedSlideShows[SlideShowName].SlideIDs; }
        public void Exit()
        {
            w.Presentation.Application.SlideShowWindows.List.Remove(w);
            w.Presentation.Application.RaiseShowEnd(w.Presentation);
        }
    }

    // Animation: stored and read back.
    public enum MsoAnimEffect { msoAnimEffectFade = 10 }
    public enum MsoAnimateByLevel { msoAnimateLevelNone = 0 }
    public enum MsoAnimTriggerType { msoAnimTriggerOnPageClick = 1, msoAnimTriggerWithPrevious = 2 }
    public enum MsoAnimType { msoAnimTypeProperty = 5 }
    public enum MsoAnimProperty { msoAnimX = 1, msoAnimY = 2, msoAnimOpacity = 5 }
    public class TimeLine { public Sequence MainSequence { get; } = new Sequence(); }
    public class Sequence : IEnumerable
    {
        internal List<Effect> List = new List<Effect>();
        public Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level = MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType trigger = MsoAnimTriggerType.msoAnimTriggerOnPageClick, int Index = -1)
        {
            var e = new Effect { Shape = Shape, EffectType = effectId };
            e.Timing.TriggerType = trigger;
            if (effectId == MsoAnimEffect.msoAnimEffectFade)
            {
                e.Behaviors.Add(MsoAnimType.msoAnimTypeProperty).PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
                e.Behaviors.Add(MsoAnimType.msoAnimTypeProperty).PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
            }
            if (Index < 1 || Index > List.Count) List.Add(e); else List.Insert(Index - 1, e);
            return e;
        }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
    public class Effect
    {
        public Shape Shape { get; set; }
        public MsoAnimEffect EffectType { get; set; }
        public Timing Timing { get; } = new Timing();
        public AnimationBehaviors Behaviors { get; } = new AnimationBehaviors();
    }
    public class Timing
    {
        public float Duration { get; set; } = 0.5f;
        public float TriggerDelayTime { get; set; }
        public int RepeatCount { get; set; }
        public MsoAnimTriggerType TriggerType { get; set; }
    }
    public class AnimationBehaviors : IEnumerable
    {
        internal List<AnimationBehavior> List = new List<AnimationBehavior>();
        public AnimationBehavior this[int index] => List[index - 1];
        /// <summary>
        /// Index is ignored in this stub and the behavior is always appended, while PowerPoint
        /// inserts it at the given position.
        /// </summary>
        public AnimationBehavior Add(MsoAnimType Type, int Index = -1)
        {
            var b = new AnimationBehavior { Owner = this, Type = Type };
            List.Add(b); return b;
        }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
    public class AnimationBehavior
    {
        internal AnimationBehaviors Owner;
        public MsoAnimType Type { get; set; }
        public PropertyEffect PropertyEffect { get; } = new PropertyEffect();
        public void Delete() { Owner.List.Remove(this); }
    }
    public class PropertyEffect
    {
        public MsoAnimProperty Property { get; set; }
        public AnimationPoints Points { get; } = new AnimationPoints();
    }
    public class AnimationPoints : IEnumerable
    {
        internal List<AnimationPoint> List = new List<AnimationPoint>();
        public int Count => List.Count;
        /// <summary>
        /// Index is ignored in this stub and the point is always appended, while PowerPoint inserts
        /// it at the given position.
        /// </summary>
        public AnimationPoint Add(int Index = -1) { var p = new AnimationPoint(); List.Add(p); return p; }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
    public class AnimationPoint { public float Time { get; set; } public dynamic Value { get; set; } }
}
