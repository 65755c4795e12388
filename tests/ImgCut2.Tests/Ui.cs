using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImgCut2.Tests
{
    /// <summary>
    /// Helpers that drive the program's forms as a user would: private controls by name, modal
    /// dialogs answered from a WinForms Timer.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Calls a protected or private method, such as OnDragDrop on a control.</summary>
        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        public static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// Each step answers the next modal form that opens, in order, half a second after it
        /// shows: Mono's file dialog deadlocks when it is closed while it still makes thumbnails.
        /// </summary>
        public static void Answer(params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            Form seen = null;
            Stopwatch shown = new Stopwatch();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (modal == null || modal == seen && shown.ElapsedMilliseconds < 500) return;
                if (modal != seen)
                {
                    seen = modal;
                    shown.Restart();
                    return;
                }
                seen = null;
                Action<Form> step = queue.Dequeue();
                if (queue.Count == 0) timer.Stop();
                step(modal);
            };
            timer.Start();
        }

        /// <summary>OK on a system dialog or message box, or on one of the program's dialogs.</summary>
        public static void Ok(Form dialog)
        {
            if (dialog.AcceptButton != null) dialog.AcceptButton.PerformClick();
            else dialog.DialogResult = DialogResult.OK;
        }

        public static void Cancel(Form dialog)
        {
            dialog.CancelButton.PerformClick();
        }

        /// <summary>
        /// The program reads CutMenu.xml beside its executable, which under the test host is the
        /// host's folder: the shipped file that the build copied beside the tests is put there.
        /// </summary>
        public static string InstallMenu()
        {
            string path = Path.Combine(Application.StartupPath, "CutMenu.xml");
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CutMenu.xml");
            if (Path.GetFullPath(path) != Path.GetFullPath(shipped)) File.Copy(shipped, path, true);
            return path;
        }

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int malloc_trim(UIntPtr pad);

        /// <summary>
        /// How far the process's resident memory grows while the action runs, in MB. Garbage is
        /// collected and freed memory given back first, so what the action leaves unreleased is
        /// what grows.
        /// </summary>
        public static long MemoryGrowth(Action action)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            malloc_trim(UIntPtr.Zero);
            Process process = Process.GetCurrentProcess();
            long before = process.WorkingSet64;
            action();
            process.Refresh();
            return (process.WorkingSet64 - before) / (1024 * 1024);
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ImgCut2Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A w x h image of one colour with a 4 x 4 red mark in its top-left corner.
        /// </summary>
        public static string MakeImage(string dir, string name, int w, int h, Color color)
        {
            string path = Path.Combine(dir, name);
            using (Bitmap bmp = new Bitmap(w, h))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
                g.FillRectangle(Brushes.Red, 0, 0, 4, 4);
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }
    }
}
