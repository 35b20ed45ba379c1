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
            if (File.Exists(DbPath))
                File.Delete(DbPath);
            Dialogs(() => DataManager.CreateTables());
            new DataManager().CheckAndAddDocumentFields();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ddtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Runs the action on this thread and closes every modal dialog it shows; returns their texts.</summary>
        public static List<string> Dialogs(Action action, Func<Form, bool> answer = null)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    shown.Add(form.Text + ": " + string.Join(" ", AllControls(form).Select(c => c.Text)));
                    if (answer == null || !answer(form))
                        form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return shown;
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
