using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevDiaryControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DevDiaryControls.Tests
{
    /// <summary>
    /// Test set-up: a fresh database made by the program's own CreateTables, and a way to run
    /// code that opens modal dialogs, closing each one and keeping its text.
    /// </summary>
    public static class TestSupport
    {
        public static string AppFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DigitalBrainEx");

        public static string DbPath => Path.Combine(AppFolder, "DevDiary.db3");

        public static void FreshDatabase()
        {
            // Work the previous test left queued (screens refreshing) runs first, so it can't
            // open the database while it is being replaced.
            WaitUntil(() => false, 1);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            foreach (string file in new[] { DbPath, DbPath + "-journal", DbPath + "-wal", DbPath + "-shm" })
            {
                if (File.Exists(file))
                    File.Delete(file);
            }
            Dialogs(() => DataManager.CreateTables());
            new DataManager().CheckAndAddDocumentFields();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ddtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static int dialogsDepth;

        /// <summary>Runs the action on this thread and closes every modal dialog it shows; returns their texts.</summary>
        public static List<string> Dialogs(Action action, Func<Form, bool> answer = null)
        {
            var shown = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            int myDepth = ++dialogsDepth;
            timer.Tick += (s, e) =>
            {
                // Dialogs opened inside an answer belong to the innermost call.
                if (myDepth != dialogsDepth)
                    return;
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && handled.Add(f)).ToList())
                {
                    // Mono's message box draws its message itself rather than in a control.
                    string message = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form) as string;
                    shown.Add(form.Text + ": " + message + string.Join(" ", AllControls(form).Select(c => c.Text)));
                    // Answered after this tick returns, so dialogs the answer opens are handled too.
                    form.BeginInvoke(new Action(() =>
                    {
                        if (answer == null || !answer(form))
                            form.Close();
                    }));
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                dialogsDepth--;
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }

        /// <summary>Pumps this thread's messages until the condition holds; false after the timeout.</summary>
        public static bool WaitUntil(Func<bool> condition, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Waits for a task on this thread, pumping messages so continuations posted to it run.</summary>
        public static T Await<T>(System.Threading.Tasks.Task<T> task)
        {
            if (!WaitUntil(() => task.IsCompleted, 120))
                throw new TimeoutException();
            return task.Result;
        }

        /// <summary>A 16-bit mono WAV file: a tone of the given length, then as much silence.</summary>
        public static string WriteWav(string path, int seconds, int rate = 8000)
        {
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                int samples = rate * seconds * 2;
                writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + samples * 2);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16); writer.Write((short)1); writer.Write((short)1); writer.Write(rate); writer.Write(rate * 2); writer.Write((short)2); writer.Write((short)16);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                writer.Write(samples * 2);
                for (int i = 0; i < samples; i++)
                    writer.Write(i < samples / 2 ? (short)(8000 * Math.Sin(i * 2 * Math.PI * 440 / rate)) : (short)0);
            }
            return path;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return AllControls(root).OfType<T>().First(c => c.Name == name);
        }

        /// <summary>Clicks the named button as a user does (its Click handler runs).</summary>
        public static void Click(Control root, string name)
        {
            Handler(Find<Button>(root, name), "OnClick", EventArgs.Empty);
        }

        /// <summary>Runs a control's non-public event handler (or On... method) with these arguments.</summary>
        public static void Handler(Control target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, args);
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                    yield return grandChild;
            }
        }
    }
}
