// Stand-in for the PowerPoint program: it opens a presentation, starts the add-ins as Office does, shows a window
// (ribbon controls by tab and group, slides, the current slide's shapes, task panes docked) and plays a script of
// user actions, printing the presentation and every message box it closed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace PowerPointHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string script = args.Length > 0 ? Path.GetFullPath(args[0]) : null;
            var host = script != null ? new Host(Path.GetDirectoryName(script), Path.GetFileName(script), Console.Out)
                                      : new Host(Environment.CurrentDirectory, "演示文稿1.pptx", Console.Out);
            host.Start();
            if (script == null) { System.Windows.Forms.Application.Run(host.Window); return 0; }
            host.Run(File.ReadAllLines(script));
            return 0;
        }
    }

    /// <summary>The host: one Application with one presentation, the add-ins started on it, and the window.</summary>
    public class Host
    {
        public static readonly string[] AddInNames = { "OneKeyToolsPPT", "OneKeyToolsPlus" };
        private readonly TextWriter output;
        /// <summary>
        /// PowerPoint leaves a message box open until the user answers it; here this timer closes
        /// every message box and answers every file dialog roughly every 30 ms.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 30 };
        private string holding, answer;
        private bool refreshing;
        private ListBox slideList, shapeList;
        private TabControl ribbonTabs;
        private readonly string folder, name;

        public Host(string folder, string name, TextWriter output)
        {
            this.output = output; this.folder = folder; this.name = name;
            Environment.SetEnvironmentVariable("PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            App = new Application();
            closer.Tick += (s, e) => CloseMessageBoxes();
            CustomTaskPaneCollection.PaneAdded += Dock;
        }

        public Application App { get; }
        public List<AddInBase> AddIns { get; } = new List<AddInBase>();
        public Form Window { get; private set; }
        public Presentation Presentation => App.ActivePresentation;
        public List<string> Messages { get; } = new List<string>();

        /// <summary>
        /// Starts each add-in that is beside the host, through its own ThisAddIn, then opens the presentation (as PowerPoint
        /// does, so the add-ins see its window activated) and shows the window.
        /// </summary>
        public void Start()
        {
            var factory = new Factory();
            foreach (var name in AddInNames)
            {
                Assembly asm;
                try { asm = Assembly.Load(name); } catch (FileNotFoundException) { continue; }
                var type = asm.GetTypes().First(t => t.Name == "ThisAddIn" && typeof(AddInBase).IsAssignableFrom(t));
                // The service provider answers only typeof(Application); every other type gives
                // null, so GetHostItem yields nothing else.
                var addin = (AddInBase)Activator.CreateInstance(type, factory, new Services(App));
                addin.Start();
                AddIns.Add(addin);
            }
            App.NewPresentation(folder, name);
            BuildWindow();
            closer.Start();
        }

        private class Services : IServiceProvider
        {
            private readonly Application app;
            public Services(Application app) { this.app = app; }
            public object GetService(Type t) { return t == typeof(Application) ? app : null; }
        }

        public IEnumerable<RibbonControl> RibbonControls(AddInBase addin)
        {
            return addin.Ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).SelectMany(g => g.Items);
        }

        // ---------------------------------------------------------------- the window
        private void BuildWindow()
        {
            Window = new Form { Text = Presentation.Name + " - PowerPoint", Size = new Size(1200, 800), Name = "PowerPoint" };
            ribbonTabs = new TabControl { Dock = DockStyle.Top, Height = 170 };
            foreach (var addin in AddIns)
                foreach (var tab in addin.Ribbons.SelectMany(r => r.Tabs))
                {
                    var page = new TabPage(tab.Label ?? tab.Name);
                    var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
                    foreach (var group in tab.Groups)
                    {
                        var box = new GroupBox { Text = group.Label, AutoSize = true };
                        var inner = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.TopDown, MaximumSize = new Size(600, 120) };
                        foreach (var item in group.Items) inner.Controls.Add(ControlFor(item));
                        box.Controls.Add(inner);
                        flow.Controls.Add(box);
                    }
                    page.Controls.Add(flow);
                    ribbonTabs.TabPages.Add(page);
                }
            slideList = new ListBox { Dock = DockStyle.Left, Width = 140 };
            shapeList = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
            slideList.SelectedIndexChanged += (s, e) =>
            {
                if (refreshing || slideList.SelectedIndex < 0) return;
                Presentation.Slides[slideList.SelectedIndex + 1].Select();
                // PowerPoint raises its selection events by itself, but here every change made
                // through the lists, every script line and every WithKeys action raises them
                // through an explicit RaiseSelectionEvents call.
                App.RaiseSelectionEvents();
            };
            shapeList.SelectedIndexChanged += (s, e) =>
            {
                if (refreshing) return;
                var shapes = shapeList.SelectedIndices.Cast<int>().Select(i => App.ActiveWindow.View.Slide.Shapes[i + 1]).ToList();
                if (shapes.Count == 0) App.ActiveWindow.Selection.Unselect();
                else for (int i = 0; i < shapes.Count; i++) shapes[i].Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                App.RaiseSelectionEvents();
            };
            Window.Controls.Add(shapeList);
            Window.Controls.Add(slideList);
            Window.Controls.Add(ribbonTabs);
            App.WindowSelectionChange += sel => Refresh();
            App.WindowActivate += (p, w) => ShowPanes();
            Refresh();
            Window.Show();
        }

        private Control ControlFor(RibbonControl item)
        {
            if (item is RibbonEditBox edit)
            {
                var tb = new TextBox { Width = 120, Text = edit.Text };
                tb.Leave += (s, e) => edit.Type(tb.Text);
                return tb;
            }
            if (item is RibbonSeparator) return new Label { Width = 2, Height = 20, BorderStyle = BorderStyle.Fixed3D };
            var b = new CheckBox { Appearance = item is RibbonCheckBox ? Appearance.Normal : Appearance.Button, AutoSize = true, Text = item.Label ?? item.Name };
            b.Click += (s, e) => { ((RibbonButton)item).PerformClick(); b.Checked = (item as RibbonToggleButton)?.Checked ?? false; };
            return b;
        }

        private void Refresh()
        {
            if (slideList == null || refreshing) return;
            ShowPanes();
            refreshing = true;
            try
            {
                var w = App.ActiveWindow;
                slideList.Items.Clear();
                foreach (Slide s in Presentation.Slides) slideList.Items.Add("幻灯片 " + s.SlideIndex);
                var slide = w.View.Slide;
                if (slide != null) slideList.SelectedIndex = slide.SlideIndex - 1;
                shapeList.Items.Clear();
                if (slide == null) return;
                foreach (Shape s in slide.Shapes) shapeList.Items.Add(s.Name);
                var sel = w.Selection;
                if (sel.Type == PpSelectionType.ppSelectionShapes || sel.Type == PpSelectionType.ppSelectionText)
                    foreach (Shape s in sel.ShapeRange) if (s.ZOrderPosition <= shapeList.Items.Count) shapeList.SetSelected(s.ZOrderPosition - 1, true);
            }
            finally { refreshing = false; }
        }

        /// <summary>A task pane belongs to the window active when it was added; it is docked while visible there.</summary>
        private void Dock(CustomTaskPane pane)
        {
            pane.Window = App.ActiveWindow;
            pane.VisibleChanged += (s, e) => ShowPanes();
            pane.DockPositionChanged += (s, e) => ShowPanes();
        }
        /// <summary>
        /// A pane whose Window is null counts as belonging to every window, so it shows whichever
        /// window is active.
        /// </summary>
        private bool Shown(CustomTaskPane pane) { return pane.Visible && (pane.Window == null || pane.Window == App.ActiveWindow); }
        /// <summary>Docks the visible panes of the active window at their DockPosition and takes away the others.</summary>
        private void ShowPanes()
        {
            if (Window == null) return;
            foreach (var pane in AddIns.SelectMany(x => x.CustomTaskPanes))
            {
                // A hidden pane, or one that belongs to another window, is taken off the form
                // rather than hidden, and it is added back when it is shown again.
                if (!Shown(pane)) { Window.Controls.Remove(pane.Control); continue; }
                switch (pane.DockPosition)
                {
                    case MsoCTPDockPosition.msoCTPDockPositionLeft: pane.Control.Dock = DockStyle.Left; break;
                    case MsoCTPDockPosition.msoCTPDockPositionTop: pane.Control.Dock = DockStyle.Top; break;
                    case MsoCTPDockPosition.msoCTPDockPositionBottom: pane.Control.Dock = DockStyle.Bottom; break;
                    default: pane.Control.Dock = DockStyle.Right; break;
                }
                // As in PowerPoint, a docked pane takes at most half of the window's room.
                if (pane.Control.Dock == DockStyle.Left || pane.Control.Dock == DockStyle.Right) pane.Width = Math.Min(pane.Width, Window.ClientSize.Width / 2);
                else pane.Height = Math.Min(pane.Height, (Window.ClientSize.Height - ribbonTabs.Height) / 2);
                if (Window.Controls.Contains(pane.Control)) continue;
                Window.Controls.Add(pane.Control);
                pane.Control.BringToFront();
                // Windows Forms docks controls starting from the back of the z-order, so bringing
                // the fill-docked shape list to the front again leaves it only the room that the
                // ribbon, the slide list and the panes leave free.
                shapeList.BringToFront();
            }
        }

        // ---------------------------------------------------------------- message boxes
        private void CloseMessageBoxes()
        {
            foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "DialogForm") { AnswerFileDialog(f); continue; }
                if (f.GetType().Name != "MessageBoxForm") continue;
                // The text is read from the message box form's private msgbox_text field when that
                // field exists; otherwise the form's caption is used.
                var text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) ?? f.Text;
                Messages.Add(text);
                output.WriteLine("消息: " + text.Replace("\r", "").Replace("\n", " / "));
                f.Close();
            }
        }

        /// <summary>A file dialog gets the file named by the last "answer" (else it is cancelled) and is printed.</summary>
        private void AnswerFileDialog(Form f)
        {
            if (!(Field(f, "owner") is FileDialog d)) return;
            // Mono's dialog makes thumbnails on a thread that hands each to the dialog under a lock, and closing waits
            // for that lock: the thread is stopped first, and the dialog answered on a later tick, holding the lock.
            var thumbs = Field(Field(d, "mwfFileView"), "thumbCreator");
            if (thumbs == null) return;
            var stopped = thumbs.GetType().GetField("stopped", BindingFlags.Instance | BindingFlags.NonPublic);
            if (!(bool)stopped.GetValue(thumbs)) { stopped.SetValue(thumbs, true); return; }
            var gate = Field(thumbs, "lockobject");
            if (!System.Threading.Monitor.TryEnter(gate)) return;
            try
            {
                var file = answer; answer = null;
                output.WriteLine((d is SaveFileDialog ? "保存文件: " : "打开文件: ") + (file == null ? "取消" : Path.GetFileName(file)));
                if (file == null) { f.Close(); return; }
                ((ComboBox)Field(d, "fileNameComboBox")).Text = file;
                ((Button)Field(d, "openSaveButton")).PerformClick();
            }
            finally { System.Threading.Monitor.Exit(gate); }
        }
        private static object Field(object o, string name)
        {
            for (var t = o?.GetType(); t != null; t = t.BaseType)
            {
                var fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (fi != null) return fi.GetValue(o);
            }
            return null;
        }

        // ---------------------------------------------------------------- the script
        /// <summary>Plays the script's lines, one action a line ('#' starts a comment).</summary>
        public void Run(IEnumerable<string> lines)
        {
            foreach (var raw in lines)
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                output.WriteLine("> " + line);
                // Selection events are raised after every line, even when the line did not change
                // the selection.
                try { Do(Split(line)); App.RaiseSelectionEvents(); }
                catch (Exception ex)
                {
                    while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                    output.WriteLine("出错: " + ex.GetType().Name + ": " + ex.Message);
                }
                Pump(0);
                Refresh();
            }
        }

        private static List<string> Split(string line)
        {
            var r = new List<string>(); var sb = new StringBuilder(); bool quoted = false, any = false;
            foreach (char c in line)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted) { if (any) r.Add(sb.ToString()); sb.Clear(); any = false; }
                else { sb.Append(c); any = true; }
            }
            if (any) r.Add(sb.ToString());
            return r;
        }
        private static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
        private static int Rgb(string r, string g, string b) { return int.Parse(r) + int.Parse(g) * 256 + int.Parse(b) * 65536; }
        private static string Unescape(string s) { return s.Replace("\\n", "\r"); }

        private Slide Current => App.ActiveWindow.View.Slide;
        /// <summary>A shape of the current slide by name; "group/child" names a shape inside a group.</summary>
        public Shape Find(string name)
        {
            var parts = name.Split('/');
            var s = Current.Shapes[parts[0]];
            foreach (var p in parts.Skip(1)) s = s.GroupItems.Cast<Shape>().First(c => c.Name == p);
            return s;
        }

        private void Do(List<string> a)
        {
            var slide = Current;
            Shape s;
            switch (a[0])
            {
                case "slide": Presentation.Slides.AddSlide(Presentation.Slides.Count + 1, Presentation.SlideMaster.CustomLayouts[1]); App.ActiveWindow.View.GotoSlide(Presentation.Slides.Count); break;
                case "goto": App.ActiveWindow.View.GotoSlide(int.Parse(a[1])); break;
                case "rect": case "roundrect": case "oval": case "triangle":
                    var kind = a[0] == "rect" ? MsoAutoShapeType.msoShapeRectangle : a[0] == "oval" ? MsoAutoShapeType.msoShapeOval : a[0] == "triangle" ? MsoAutoShapeType.msoShapeIsoscelesTriangle : MsoAutoShapeType.msoShapeRoundedRectangle;
                    slide.Shapes.AddShape(kind, F(a[2]), F(a[3]), F(a[4]), F(a[5])).Name = a[1]; break;
                case "textbox":
                    s = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, F(a[2]), F(a[3]), F(a[4]), F(a[5]));
                    s.Name = a[1]; s.TextFrame2.TextRange.Text = Unescape(string.Join(" ", a.Skip(6))); break;
                case "text": Find(a[1]).TextFrame2.TextRange.Text = Unescape(string.Join(" ", a.Skip(2))); break;
                case "font": s = Find(a[1]); s.TextFrame2.TextRange.Font.Size = F(a[2]); if (a.Count > 5) s.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Rgb(a[3], a[4], a[5]); break;
                case "picture":
                    s = slide.Shapes.AddPicture(Path.Combine(Presentation.Path, a[6]), MsoTriState.msoFalse, MsoTriState.msoTrue, F(a[2]), F(a[3]), F(a[4]), F(a[5]));
                    s.Name = a[1]; break;
                case "table": slide.Shapes.AddTable(int.Parse(a[2]), int.Parse(a[3]), F(a[4]), F(a[5]), F(a[6]), F(a[7])).Name = a[1]; break;
                case "cell": Find(a[1]).Table.Cell(int.Parse(a[2]), int.Parse(a[3])).Shape.TextFrame.TextRange.Text = Unescape(string.Join(" ", a.Skip(4))); break;
                case "line": slide.Shapes.AddLine(F(a[2]), F(a[3]), F(a[4]), F(a[5])).Name = a[1]; break;
                case "group": slide.Shapes.Range(a.Skip(2).ToArray()).Group().Name = a[1]; break;
                case "fill": s = Find(a[1]); s.Fill.Visible = MsoTriState.msoTrue; s.Fill.Solid(); s.Fill.ForeColor.RGB = Rgb(a[2], a[3], a[4]); if (a.Count > 5) s.Fill.Transparency = F(a[5]); break;
                case "nofill": Find(a[1]).Fill.Visible = MsoTriState.msoFalse; break;
                case "gradient": s = Find(a[1]); s.Fill.ForeColor.RGB = Rgb(a[2], a[3], a[4]); s.Fill.BackColor.RGB = Rgb(a[5], a[6], a[7]); s.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1); break;
                case "outline": s = Find(a[1]); s.Line.Visible = MsoTriState.msoTrue; s.Line.ForeColor.RGB = Rgb(a[2], a[3], a[4]); if (a.Count > 5) s.Line.Weight = F(a[5]); break;
                case "noline": Find(a[1]).Line.Visible = MsoTriState.msoFalse; break;
                case "rotate": Find(a[1]).Rotation = F(a[2]); break;
                case "adjust": Find(a[1]).Adjustments[int.Parse(a[2])] = F(a[3]); break;
                case "prop": SetPath(Find(a[1]), a[2], string.Join(" ", a.Skip(3))); break;
                case "background": slide.Background.Fill.ForeColor.RGB = Rgb(a[1], a[2], a[3]); break;
                case "select":
                    if (a.Count == 1) { App.ActiveWindow.Selection.Unselect(); break; }
                    WithKeys(() => { for (int i = 1; i < a.Count; i++) Find(a[i]).Select(i == 1 ? MsoTriState.msoTrue : MsoTriState.msoFalse); });
                    break;
                case "selectslides": Presentation.Slides.Range(a.Skip(1).Select(int.Parse).ToArray()).Select(); break;
                case "selecttext": App.ActiveWindow.SelectText(Find(a[1]), int.Parse(a[2]), int.Parse(a[3])); break;
                case "hold": holding = a[1].ToLowerInvariant(); return;
                case "answer": answer = Path.Combine(Presentation.Path, string.Join(" ", a.Skip(1))); return;
                case "newwindow": App.NewPresentation(Presentation.Path, a.Count > 1 ? a[1] : "演示文稿" + (App.Windows.Count + 1) + ".pptx"); break;
                case "activate": App.Windows[int.Parse(a[1]) - 1].Activate(); break;
                case "show": Presentation.SlideShowSettings.Run(); break;
                case "endshow": App.SlideShowWindows[1].View.Exit(); break;
                case "wait": Pump(int.Parse(a[1])); break;
                case "print": Print(); break;
                case "ribbon": PrintRibbons(); break;
                case "windows": PrintWindows(); break;
                default: WithKeys(() => Act(a)); break;
            }
            // A "hold" or "answer" line returns before this point, so the held keys apply only to
            // the next action line and are then cleared; for example, "hold ctrl+shift" followed
            // by "select a b" selects both shapes with both keys down.
            holding = null;
        }

        /// <summary>Actions on the ribbon, the task panes and the open windows, with the held keys down.</summary>
        private void Act(List<string> a)
        {
            switch (a[0])
            {
                case "click": ((RibbonButton)Ribbon(a[1])).PerformClick(); break;
                case "edit": ((RibbonEditBox)Ribbon(a[1])).Type(string.Join(" ", a.Skip(2))); break;
                case "press":
                    if (a.Count < 3) { Invoke(Control(a[1]), "OnClick", EventArgs.Empty); break; }
                    Invoke(Control(a[1]), "OnMouseClick", new MouseEventArgs(a[2] == "right" ? MouseButtons.Right : MouseButtons.Left, 1, 0, 0, 0));
                    break;
                case "type": Control(a[1]).Text = Unescape(string.Join(" ", a.Skip(2))); break;
                case "enter":
                    var c = Control(a[1]);
                    Invoke(c, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    Invoke(c, "OnKeyPress", new KeyPressEventArgs('\r'));
                    Invoke(c, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                    break;
                case "choose":
                    var ctl = Control(a[1]);
                    var items = (IList<object>)((ctl as ComboBox)?.Items.Cast<object>() ?? ((ListBox)ctl).Items.Cast<object>()).ToList();
                    var item = string.Join(" ", a.Skip(2));
                    int index = items.Select(o => o.ToString()).ToList().IndexOf(item);
                    if (index < 0) index = int.Parse(item);
                    if (ctl is ComboBox cb) cb.SelectedIndex = index; else ((ListBox)ctl).SelectedIndex = index;
                    break;
                case "check": var chk = (CheckBox)Control(a[1]); chk.Checked = !chk.Checked; break;
                case "set": SetPath(Control(a[1]), a[2], string.Join(" ", a.Skip(3))); break;
                case "menu": ToolStripItemNamed(a[1]).PerformClick(); break;
                case "close": Form(a[1]).Close(); break;
                default: throw new ArgumentException("不认识的动作: " + a[0]);
            }
        }

        /// <summary>Sets a property found by a dotted path from a shape or control, e.g. "Glow.Radius" or "TextFrame2.TextRange.Font.Bold".</summary>
        private static void SetPath(object target, string path, string value)
        {
            var names = path.Split('.');
            foreach (var n in names.Take(names.Length - 1)) target = target.GetType().GetProperty(n).GetValue(target);
            var prop = target.GetType().GetProperty(names.Last());
            prop.SetValue(target, System.ComponentModel.TypeDescriptor.GetConverter(prop.PropertyType).ConvertFromInvariantString(value));
        }

        private static void Invoke(object target, string method, object arg)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { arg.GetType() }, null).Invoke(target, new[] { arg });
        }

        /// <summary>A ribbon control by name; "OneKeyToolsPlus:button1" (or "002:button1") names the add-in.</summary>
        public RibbonControl Ribbon(string name)
        {
            var addins = AddIns.AsEnumerable();
            int colon = name.IndexOf(':');
            if (colon > 0)
            {
                var part = name.Substring(0, colon); name = name.Substring(colon + 1);
                addins = addins.Where(x => x.GetType().Assembly.GetName().Name == part || x.GetType().Assembly.GetName().Name == (part == "001" ? AddInNames[0] : part == "002" ? AddInNames[1] : part));
            }
            return addins.SelectMany(RibbonControls).FirstOrDefault(c => c.Name == name) ?? throw new ArgumentException("功能区没有控件 " + name);
        }

        /// <summary>Where a user can reach controls: the open windows and the visible task panes.</summary>
        private IEnumerable<Control> Roots()
        {
            var panes = AddIns.SelectMany(x => x.CustomTaskPanes).Where(Shown).Select(p => (Control)p.Control);
            var forms = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != Window).Reverse();
            return forms.Cast<Control>().Concat(panes);
        }
        public Control Control(string name)
        {
            return Roots().Select(r => r.Name == name ? r : r.Controls.Find(name, true).FirstOrDefault()).FirstOrDefault(c => c != null)
                ?? throw new ArgumentException("没有打开的控件 " + name);
        }
        private Form Form(string name)
        {
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name || f.GetType().Name == name || f.Text == name)
                ?? throw new ArgumentException("没有打开的窗口 " + name);
        }
        /// <summary>A menu item by name among the menus the open windows and panes hold.</summary>
        private ToolStripItem ToolStripItemNamed(string name)
        {
            foreach (var root in Roots())
                foreach (var f in root.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                    if (f.GetValue(root) is ToolStripItem item && item.Name == name) return item;
            throw new ArgumentException("没有菜单项 " + name);
        }

        /// <summary>Holds the keys named by "hold" (ctrl, shift, alt, joined by '+') on the X keyboard while the action runs.</summary>
        private void WithKeys(System.Action action)
        {
            // Any name other than ctrl or shift becomes alt, so "hold ctrl+x" presses ctrl and
            // alt.
            var keys = holding == null ? new string[0] : holding.Split('+').Select(k => k == "ctrl" ? "ctrl" : k == "shift" ? "shift" : "alt").ToArray();
            foreach (var k in keys) Xdotool("windowfocus --sync " + Window.Handle.ToInt64(), "keydown " + k);
            try
            {
                // The wait ends after 2000 ms even if the modifiers never show up, and the action
                // then runs anyway.
                if (keys.Length > 0) WaitFor(() => System.Windows.Forms.Control.ModifierKeys != Keys.None);
                action();
                App.RaiseSelectionEvents();
            }
            finally
            {
                foreach (var k in keys) Xdotool("keyup " + k);
                if (keys.Length > 0) WaitFor(() => System.Windows.Forms.Control.ModifierKeys == Keys.None);
            }
        }
        private static void Xdotool(params string[] commands)
        {
            foreach (var c in commands)
                using (var p = Process.Start(new ProcessStartInfo("xdotool", c) { UseShellExecute = false, RedirectStandardError = true })) p.WaitForExit();
        }
        private static void WaitFor(Func<bool> ok)
        {
            var sw = Stopwatch.StartNew();
            while (!ok() && sw.ElapsedMilliseconds < 2000) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }
        /// <summary>Lets the windows run (timers tick, message boxes close) for a while.</summary>
        public void Pump(int ms)
        {
            var sw = Stopwatch.StartNew();
            // With ms 0 the loop body runs exactly once, so each script line gets one round of
            // events and one pass of closing message boxes.
            do { System.Windows.Forms.Application.DoEvents(); CloseMessageBoxes(); if (ms > 0) System.Threading.Thread.Sleep(10); } while (sw.ElapsedMilliseconds < ms);
        }

        // ---------------------------------------------------------------- printing
        private static string N(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
        private static string Hex(int rgb) { return "#" + (rgb & 255).ToString("X2") + ((rgb >> 8) & 255).ToString("X2") + ((rgb >> 16) & 255).ToString("X2"); }

        public void Print()
        {
            foreach (Slide slide in Presentation.Slides)
            {
                output.WriteLine("幻灯片 " + slide.SlideIndex + (slide == Current ? " (当前)" : "") + ": " + slide.Shapes.Count + " 个形状");
                foreach (Shape s in slide.Shapes) PrintShape(s, "  ");
                foreach (Effect ef in slide.TimeLine.MainSequence)
                    output.WriteLine("  动画 " + ef.Shape.Name + " " + ef.EffectType.ToString().Replace("msoAnimEffect", "") + string.Concat(ef.Behaviors.Cast<AnimationBehavior>().Where(b => b.PropertyEffect.Points.Count > 0)
                        .Select(b => " " + b.PropertyEffect.Property.ToString().Substring(7) + " " + string.Join("→", b.PropertyEffect.Points.Cast<AnimationPoint>().Select(p => N(Convert.ToSingle((object)p.Value))))))
                        + " " + N(ef.Timing.Duration) + "秒 延迟 " + N(ef.Timing.TriggerDelayTime) + (ef.Timing.RepeatCount > 0 ? " 重复 " + ef.Timing.RepeatCount : ""));
            }
            PrintGuides("参考线", Presentation.Guides);
            PrintGuides("版式参考线", Current.CustomLayout.Guides);
            var sel = App.ActiveWindow.Selection;
            output.WriteLine("选中: " + sel.Type + (sel.Type == PpSelectionType.ppSelectionShapes ? " " + string.Join(", ", (sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange).Cast<Shape>().Select(x => x.Name)) : sel.Type == PpSelectionType.ppSelectionSlides ? " " + string.Join(", ", sel.SlideRange.Cast<Slide>().Select(x => x.SlideIndex)) : ""));
        }
        private void PrintGuides(string title, Guides guides)
        {
            if (guides.Count == 0) return;
            var all = guides.Cast<Guide>().ToList();
            output.WriteLine(title + ": 竖 " + string.Join(" ", all.Where(g => g.Orientation == PpGuideOrientation.ppVerticalGuide).Select(g => N(g.Position)))
                + " 横 " + string.Join(" ", all.Where(g => g.Orientation == PpGuideOrientation.ppHorizontalGuide).Select(g => N(g.Position))));
        }
        private void PrintShape(Shape s, string indent)
        {
            var sb = new StringBuilder(indent + s.Name + " [" + s.Type.ToString().Substring(3));
            if (s.Type == MsoShapeType.msoAutoShape) sb.Append(" " + s.AutoShapeType.ToString().Replace("msoShape", ""));
            sb.Append("] " + N(s.Left) + "," + N(s.Top) + " " + N(s.Width) + "x" + N(s.Height));
            if (s.Rotation != 0) sb.Append(" 旋转 " + N(s.Rotation));
            if (s.Type != MsoShapeType.msoGroup)
            {
                if (s.Type == MsoShapeType.msoPicture) sb.Append(" 图片");
                else if (s.Fill.Visible == MsoTriState.msoFalse) sb.Append(" 无填充");
                else if (s.Fill.Type == MsoFillType.msoFillGradient) sb.Append(" 渐变 " + string.Join("/", s.Fill.GradientStops.Cast<GradientStop>().Select(g => Hex(g.Color.RGB) + "@" + N(g.Position) + (g.Transparency != 0 ? "~" + N(g.Transparency) : ""))));
                else if (s.Fill.Type == MsoFillType.msoFillPicture) sb.Append(" 图片填充");
                else sb.Append(" 填充 " + Hex(s.Fill.ForeColor.RGB) + (s.Fill.Transparency != 0 ? " 透明 " + N(s.Fill.Transparency) : ""));
                if (s.Line.Visible != MsoTriState.msoFalse) sb.Append(" 线条 " + Hex(s.Line.ForeColor.RGB) + " " + N(s.Line.Weight) + (s.Line.Transparency != 0 ? " 透明 " + N(s.Line.Transparency) : "") + (s.Line.DashStyle != MsoLineDashStyle.msoLineSolid ? " " + s.Line.DashStyle.ToString().Substring(7) : ""));
                if (s.ThreeD.Visible != MsoTriState.msoFalse) sb.Append(" 三维 " + N(s.ThreeD.RotationX) + "/" + N(s.ThreeD.RotationY) + "/" + N(s.ThreeD.RotationZ));
                if (s.ThreeD.Z != 0) sb.Append(" 深度 " + N(s.ThreeD.Z));
                if (s.Shadow.Visible != MsoTriState.msoFalse) sb.Append(" 阴影");
                if (s.Glow.Radius != 0) sb.Append(" 发光");
                if (s.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone) sb.Append(" 柔边");
                if (s.Reflection.Type != MsoReflectionType.msoReflectionTypeNone) sb.Append(" 映像");
                if (s.HasTextFrame == MsoTriState.msoTrue && s.TextFrame2.HasText == MsoTriState.msoTrue)
                {
                    var font = s.TextFrame2.TextRange.Font;
                    sb.Append(" 文字 \"" + s.TextFrame2.TextRange.Text.Replace("\r", "\\n") + "\"");
                    var marks = new[] { font.Bold == MsoTriState.msoTrue ? "粗体" : null, font.Italic == MsoTriState.msoTrue ? "斜体" : null, font.Shadow.Visible == MsoTriState.msoTrue ? "阴影" : null,
                        font.Glow.Radius != 0 ? "发光" : null, font.SoftEdgeFormat != MsoSoftEdgeType.msoSoftEdgeTypeNone ? "柔边" : null,
                        font.Reflection.Type != MsoReflectionType.msoReflectionTypeNone ? "映像" : null, s.TextFrame2.ThreeD.Visible == MsoTriState.msoTrue ? "三维" : null }.Where(m => m != null).ToList();
                    if (marks.Count > 0) sb.Append(" (" + string.Join(" ", marks) + ")");
                }
            }
            else
            {
                if (s.ThreeD.Visible != MsoTriState.msoFalse) sb.Append(" 三维 " + N(s.ThreeD.RotationX) + "/" + N(s.ThreeD.RotationY) + "/" + N(s.ThreeD.RotationZ));
                if (s.Shadow.Visible != MsoTriState.msoFalse) sb.Append(" 阴影");
            }
            output.WriteLine(sb.ToString());
            if (s.HasTable == MsoTriState.msoTrue)
                for (int r = 1; r <= s.Table.Rows.Count; r++)
                    output.WriteLine(indent + "  | " + string.Join(" | ", Enumerable.Range(1, s.Table.Columns.Count).Select(c => s.Table.Cell(r, c).Shape.TextFrame.TextRange.Text)));
            if (s.Type == MsoShapeType.msoGroup) foreach (var c in s.Items()) PrintShape(c, indent + "  ");
        }
        private void PrintRibbons()
        {
            foreach (var addin in AddIns)
                foreach (var tab in addin.Ribbons.SelectMany(r => r.Tabs))
                {
                    output.WriteLine("选项卡 " + tab.Label + " (" + addin.GetType().Assembly.GetName().Name + ")");
                    foreach (var g in tab.Groups) output.WriteLine("  " + g.Label + ": " + string.Join(", ", g.Items.Where(i => !(i is RibbonSeparator)).Select(i => i.Name + " " + i.Label + (i.Enabled ? "" : " (不可用)") + (i is RibbonToggleButton t && t.Checked ? " (选中)" : ""))));
                }
        }
        private void PrintWindows()
        {
            foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != Window))
                output.WriteLine("窗口 " + f.GetType().Name + " \"" + f.Text + "\"" + (f.WindowState == FormWindowState.Minimized ? " (最小化)" : ""));
            foreach (SlideShowWindow w in App.SlideShowWindows)
                output.WriteLine("放映: 幻灯片 " + string.Join(", ", w.View.SlideIDs.Select(id => Presentation.Slides.FindBySlideID(id).SlideIndex)));
            var show = Presentation.SlideShowSettings;
            if (show.RangeType != PpSlideShowRangeType.ppShowAll || show.NamedSlideShows.Count > 0)
                output.WriteLine("放映设置: " + show.RangeType + " " + show.SlideShowName + " (自定义放映: " + string.Join(", ", show.NamedSlideShows.Cast<NamedSlideShow>().Select(n => n.Name)) + ")");
            foreach (var p in AddIns.SelectMany(x => x.CustomTaskPanes).Where(p => p.Visible))
                output.WriteLine("文档窗口 " + (App.Windows.IndexOf((DocumentWindow)p.Window) + 1) + (p.Window == App.ActiveWindow ? " (当前)" : "") + ": 任务窗格 \"" + p.Title + "\" " + p.DockPosition.ToString().Replace("msoCTPDockPosition", "") + " " + p.Width + "x" + p.Height);
        }
    }

    internal static class ShapeExtensions
    {
        /// <summary>The direct members of a group.</summary>
        public static IEnumerable<Shape> Items(this Shape group)
        {
            var leaves = group.GroupItems.Cast<Shape>().ToList();
            // The walk up ParentGroup maps each listed shape to the member lying directly under
            // this group, and Distinct keeps one entry per member, so a nested group appears only
            // once.
            return leaves.Select(l => { var x = l; while (x.ParentGroup != group) x = x.ParentGroup; return x; }).Distinct();
        }
    }
}
