using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;

namespace Tests
{
    /// <summary>Part 002's pane "便捷" (opened by toggleButton1): folding, docking, read-then-apply, line spacing, command box.</summary>
    public class PaneToolsATests
    {
        /// <summary>The lines, after opening the pane if it is not open yet.</summary>
        private static string[] Pane(params string[] lines)
        {
            bool open = PPT.On(() => PPT.Host.AddIns.SelectMany(a => a.CustomTaskPanes).Any(p => p.Visible));
            return (open ? new string[0] : new[] { "click 002:toggleButton1" }).Concat(lines).ToArray();
        }
        private static T Ctl<T>(string name) where T : Control { return PPT.On(() => (T)PPT.Host.Control(name)); }
        private static bool Shown(string panel) { return PPT.On(() => PPT.Host.Control(panel).Visible); }
        /// <summary>A setting of part 002 as saved on disk.</summary>
        private static object Saved(string name)
        {
            return PPT.On(() =>
            {
                var t = PPT.Host.AddIns[1].GetType().Assembly.GetType("OneKeyToolsPlus.Properties.Settings");
                var s = (System.Configuration.ApplicationSettingsBase)t.GetProperty("Default").GetValue(null);
                s.Reload();
                return s[name];
            });
        }
        private static float Adj(string shape) { return PPT.On(() => PPT.Host.Find(shape).Adjustments[1]); }
        private static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }
        /// <summary>A 40x20 px picture (30x15 pt): left half red, right half blue.</summary>
        private static void Picture()
        {
            using (var b = new Bitmap(40, 20))
            {
                using (var g = Graphics.FromImage(b)) { g.Clear(Color.Red); g.FillRectangle(Brushes.Blue, 20, 0, 20, 20); }
                b.Save(Path.Combine(PPT.Folder, "p.png"), ImageFormat.Png);
            }
        }

        [Fact]
        public void FoldEachTitleAndAll()
        {
            PPT.Run(Pane("menu AllUnfold"));
            int top = Ctl<Label>("label1").Top;
            PPT.More("press label4");
            Assert.False(Shown("panel4"));
            Assert.Equal("title", Ctl<Label>("label4").Tag);
            Assert.True(Ctl<Label>("label1").Top < top);
            Assert.Equal(false, Saved("ppTitle4"));
            PPT.More("press label4");
            Assert.True(Shown("panel4"));
            Assert.Equal(top, Ctl<Label>("label1").Top);
            Assert.Equal(true, Saved("ppTitle4"));
            PPT.More("menu AllFold");
            Assert.All(Enumerable.Range(1, 7), i => Assert.False(Shown("panel" + i)));
            PPT.More("menu AllUnfold");
            Assert.All(Enumerable.Range(1, 7), i => Assert.True(Shown("panel" + i)));
        }

        [Fact]
        public void DockEachSideResizesAndSaves()
        {
            string o;
            try
            {
                o = PPT.Run(Pane("menu moveToTop", "windows"));
                int h = PPT.On(() => PPT.Host.Control("panel6").Height + PPT.Host.Control("label6").Height + 18);
                Assert.Matches("任务窗格 \"便捷\" Top \\d+x" + h + "\n", o);
                Assert.Equal(2, Saved("PPanelLocation"));
                Assert.Equal(0, Ctl<Panel>("panel1").Top);
                Assert.Matches("任务窗格 \"便捷\" Bottom \\d+x" + h + "\n", PPT.More("menu moveToBottom", "windows"));
                Assert.Equal(3, Saved("PPanelLocation"));
                Assert.Contains("任务窗格 \"便捷\" Right", PPT.More("menu moveToRight", "windows"));
                Assert.Equal(1, Saved("PPanelLocation"));
                Assert.True(Ctl<Panel>("panel1").Top > 0);
            }
            finally { o = PPT.More("set PlusPane Width 300", "menu moveToLeft", "windows"); }
            // A pane the user widened is fitted to its content again.
            int w = PPT.On(() => PPT.Host.Control("panel1").Right + PPT.Host.Control("buttonLight7").Width + 7);
            Assert.Matches("任务窗格 \"便捷\" Left " + w + "x", o);
            Assert.Equal(0, Saved("PPanelLocation"));
            Assert.Equal(w, Saved("ppWidth"));
        }
    }
}
