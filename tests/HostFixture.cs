using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The host, started once as the program starts it (add-ins may start once a process), on one thread of its own
    /// where every script runs. Each run begins on a fresh one-slide presentation.
    /// </summary>
    public static class PPT
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static StringWriter output;
        private static Exception failure;
        public static Host Host { get; private set; }
        public static string Folder { get; } = Path.Combine(Path.GetTempPath(), "okt-tests-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        static PPT()
        {
            Directory.CreateDirectory(Folder);
            // The folder goes when the tests are done, whether they ran in an AppDomain of their own or not.
            EventHandler remove = (s, e) => { if (Directory.Exists(Folder)) Directory.Delete(Folder, true); };
            AppDomain.CurrentDomain.DomainUnload += remove;
            AppDomain.CurrentDomain.ProcessExit += remove;
        }

        private static readonly object gate = new object();
        private static void Start()
        {
            lock (gate) { if (Host != null) return;
            var started = new ManualResetEventSlim();
            var t = new Thread(() =>
            {
                try
                {
                    output = new StringWriter();
                    Host = new Host(Folder, "测试.pptx", TextWriter.Synchronized(output));
                    Host.Start();
                }
                catch (Exception e) { failure = e; }
                started.Set();
                foreach (var a in work.GetConsumingEnumerable()) a();
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            started.Wait();
            if (failure != null) throw failure; }
        }

        /// <summary>Plays the script on a fresh presentation; returns what the host printed.</summary>
        public static string Run(params string[] lines) { return On(() => { Reset(); return Play(lines); }); }
        /// <summary>Plays more lines on the presentation as it is.</summary>
        public static string More(params string[] lines) { return On(() => Play(lines)); }
        public static T On<T>(Func<T> f)
        {
            Start();
            T result = default(T); Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() => { try { result = f(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) throw new Exception(error.Message, error);
            return result;
        }
        private static string Play(string[] lines)
        {
            output.GetStringBuilder().Clear();
            Host.Run(lines);
            return output.ToString();
        }
        private static void Reset()
        {
            foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f != Host.Window).ToList()) f.Close();
            var p = Host.Presentation;
            p.Slides.AddSlide(1, p.SlideMaster.CustomLayouts[1]);
            while (p.Slides.Count > 1) p.Slides[2].Delete();
            p.Application.ActiveWindow.View.GotoSlide(1);
            Host.Messages.Clear();
        }
        public static Slide Slide => Host.App.ActiveWindow.View.Slide;
        public static Microsoft.Office.Interop.PowerPoint.Shape Shape(string name) { return On(() => Host.Find(name)); }
    }
}
