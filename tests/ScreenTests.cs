using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;
using DevDiaryControls.Properties;
using Xunit;
using static DevDiaryControls.DataManager;
using static DevDiaryControls.Tests.TestSupport;

namespace DevDiaryControls.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with a fresh database, a
    /// fresh document folder and its own shown main control, and Dispose closes that form
    /// afterwards.
    /// </summary>
    public class ScreenTests : IDisposable
    {
        private readonly DataManager dm;
        /// <summary>
        /// The form is larger than the 1000 by 600 that TasksAndUrlsScreensShowWhole requires of a
        /// screen.
        /// </summary>
        private readonly Form form = new Form { Width = 1400, Height = 900 };
        private readonly MainControl main;

        public ScreenTests()
        {
            FreshDatabase();
            dm = new DataManager();
            Settings.Default.DocFolder = NewFolder();
            Settings.Default.User = "ann";
            Settings.Default.EnableOpenAI = false;
            Settings.Default.EnableGeminiAI = false;
            // Saved as the settings dialog does: Documents reloads the settings.
            Settings.Default.Save();
            // This is a static field, so it is cleared before the main control is built; otherwise
            // a project picked in an earlier test would carry over.
            CommonDataArea.selectedProject = null;
            main = new MainControl();
            form.Controls.Add(main);
            // Showing the form creates the control handles, which the grids and Visible checks in
            // these tests need.
            form.Show();
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// Single throws if the holder panel has no screen or more than one, so every read also
        /// checks that a switch left exactly one screen.
        /// </summary>
        private Control Screen => Find<Panel>(main, "panelControlHolder").Controls.Cast<Control>().Single();

        private static DataRow[] Rows(DataSet ds) => ds.Tables[0].Rows.Cast<DataRow>().ToArray();

        /// <summary>
        /// This takes the first grid in the screen's control tree.
        /// </summary>
        private static DataGridView Grid(Control screen) => AllControls(screen).OfType<DataGridView>().First();

        /// <summary>
        /// Both CurrentCell and Selected are set because handlers may read either the current row
        /// or the selected rows. First throws when no row matches.
        /// </summary>
        private static void SelectRow(DataGridView grid, string column, string value)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString() == value);
            grid.CurrentCell = row.Cells[column];
            row.Selected = true;
        }

        [Fact]
        public void AddingAProjectShowsItInTheMainProjectList()
        {
            Click(main, "Projects");
            Find<TextBox>(Screen, "textBoxName").Text = "Apollo";
            Find<TextBox>(Screen, "textBoxDesc").Text = "moon";
            Click(Screen, "buttonAdd");
            Assert.Contains(Grid(Screen).Rows.Cast<DataGridViewRow>(), r => r.Cells["ProjectName"].Value.ToString() == "Apollo");

            Click(main, "Documents");
            Assert.Contains(Find<ComboBox>(main, "comboBoxProjects").Items.Cast<ComboBoxItem>(), i => i.Name == "Apollo");

            Click(main, "Projects");
            SelectRow(Grid(Screen), "ProjectName", "Apollo");
            // Setting CurrentCell does not raise CellClick, so the handler is called directly. It
            // loads the row into the fields that buttonClose acts on.
            Handler(Screen, "dataGridViewProjects_CellClick", Grid(Screen), new DataGridViewCellEventArgs(0, Grid(Screen).CurrentRow.Index));
            Click(Screen, "buttonClose");
            Assert.Empty(Rows(dm.getProjectsList("Apollo", true)));
        }

        [Fact]
        public void NoteSavedInTheEditorIsListedInNotes()
        {
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.NotesList, false);
            Click(Screen, "buttonNew");
            Assert.IsType<NoteEditor>(Screen);
            Find<TextBox>(Screen, "textBoxName").Text = "Standup";
            Find<RichTextBox>(Screen, "richTextBoxNote").Text = "said hello";
            // The second save of the same note must update it, so only one note row exists
            // afterwards, holding the later text.
            Dialogs(() => Click(Screen, "buttonSave"));
            Find<RichTextBox>(Screen, "richTextBoxNote").Text = "said hello twice";
            Dialogs(() => Click(Screen, "buttonSave"));
            Click(Screen, "buttonBack");
            Assert.IsType<Notes>(Screen);
            DataRow note = Rows(dm.getNotesList(null, null)).Single();
            Assert.Equal("said hello twice", note["Desc"]);
            Assert.Equal(new[] { "Standup" }, Grid(Screen).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DocumentName"].Value.ToString()));

            // Another project picked in the header: the list shows that project's notes.
            dm.AddProject("Apollo", "moon", "", 0);
            Click(main, "buttonNotes");
            ComboBox projects = Find<ComboBox>(main, "comboBoxProjects");
            // Picking another project in the header reloads the Notes list that is shown. The new
            // project has no notes.
            projects.SelectedItem = projects.Items.Cast<ComboBoxItem>().Single(i => i.Name == "Apollo");
            Assert.Empty(Grid(Screen).Rows);

            // Clicking Notes while Notes is already shown must still leave a Notes screen.
            Click(main, "buttonNotes");
            Assert.IsType<Notes>(Screen);
        }

        [Fact]
        public void UrlAddedEditedAndDeleted()
        {
            Click(main, "URLs");
            Find<TextBox>(Screen, "textBoxName").Text = "Docs";
            Find<TextBox>(Screen, "textBoxUrl").Text = "https://example.org/a";
            Click(Screen, "buttonAdd");
            DataGridView grid = Grid(Screen);
            SelectRow(grid, "UrlName", "Docs");
            // The row is loaded into the edit fields so that buttonSave updates this URL. Single
            // below shows that no second URL was added.
            Handler(Screen, "dataGridViewUrls_CellClick", grid, new DataGridViewCellEventArgs(0, grid.CurrentRow.Index));
            Find<TextBox>(Screen, "textBoxUrl").Text = "https://example.org/b";
            Click(Screen, "buttonSave");
            Assert.Equal("https://example.org/b", Rows(dm.getURLList(null, null)).Single()["Url"]);
        }

        [Fact]
        public void SecretAndSnippetSavedThroughTheirDialogs()
        {
            Click(main, "buttonSecrets");
            Dialogs(() => Click(Screen, "buttonAdd"), dialog =>
            {
                if (!(dialog is AddSecretForm))
                    return false;
                Find<TextBox>(dialog, "textSecName").Text = "Mail";
                Find<TextBox>(dialog, "textBoxUser").Text = "alice";
                Find<TextBox>(dialog, "textBoxSecretKey").Text = "k1";
                // The prompt's key matches textBoxSecretKey, so the stored identity is encrypted
                // with k1, which the decryption below uses.
                Dialogs(() => Click(dialog, "buttonEnc"), prompt =>
                {
                    AllControls(prompt).OfType<TextBox>().First().Text = "k1";
                    prompt.DialogResult = DialogResult.OK;
                    return false;
                });
                ComboBox projects = Find<ComboBox>(dialog, "comboProjects");
                // With no project picked, the save is refused with a message. Index 0 then lets
                // the save go through.
                projects.SelectedIndex = -1;
                Assert.Contains(Dialogs(() => Click(dialog, "btnSaveSecret")), t => t.Contains("Select a project"));
                projects.SelectedIndex = 0;
                Dialogs(() => Click(dialog, "btnSaveSecret"));
                return true;
            });
            DataRow secret = Rows(dm.getSecretByID(Rows(dm.getSecretsList("Mail")).Single()["SecretID"].ToString())).Single();
            Assert.Equal("alice", CryptHelper.DecryptString("k1", (string)secret["Identity"]));

            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.CodeSnippets, false);
            Click(Screen, "buttonNew");
            Find<RichTextBox>(Screen, "richTextBoxCode").Text = "for(;;){}";
            Dialogs(() => Click(Screen, "buttonSave"), dialog =>
            {
                if (!(dialog is AddCodeSnippet))
                    return false;
                // The dialog is saved untouched, so the "C#" asserted below is the language the
                // dialog starts with.
                Dialogs(() => Click(dialog, "btnAddDocument"));
                return true;
            });
            DataRow snippet = Rows(dm.getCodeList(null, null)).Single();
            Assert.Equal("for(;;){}", snippet["Desc"]);
            Assert.Equal("C#", snippet["Language"]);
        }

        [Fact]
        public void FirstRunSettingsDialogSavesDocFolderAndUserThenTheBackupGoesThere()
        {
            // An empty user and document folder make this a first run, so the settings dialog
            // opens before the main form.
            Settings.Default.User = "";
            Settings.Default.DocFolder = "";
            // These AI settings are set only to check that a dialog which hides them keeps them.
            Settings.Default.OpenAIKeyModel = "gpt-4o";
            Settings.Default.OpenAIKey = "sk-kept";
            string folder = NewFolder();
            Dialogs(() => Program.OpenMainFormAndBackUp(), dialog =>
            {
                if (!(dialog is SettingsForm))
                    return false;
                Assert.False(Find<GroupBox>(dialog, "groupBoxAI").Visible);
                Find<TextBox>(dialog, "textBoxDocFolder").Text = folder;
                Find<TextBox>(dialog, "textBoxUser").Text = "bob";
                Dialogs(() => Click(dialog, "buttonSave"));
                return true;
            });
            // This closes the main form the program opened after the dialog, so the backup can be
            // checked.
            CommonDataArea.mainForm.Close();
            Assert.Equal(folder, Settings.Default.DocFolder);
            Assert.Equal("bob", Settings.Default.User);
            Assert.False(CommonDataArea.showOnlyDocTabInSettings);
            // The settings the dialog hides keep their values.
            Assert.Equal("gpt-4o", Settings.Default.OpenAIKeyModel);
            Assert.Equal("sk-kept", Settings.Default.OpenAIKey);
            // The backup name puts the day first, then the month, then the four-digit year.
            Assert.True(File.Exists(Path.Combine(folder, "DevDiary-" + DateTime.Now.ToString("dd-MM-yyyy") + ".db3")));
        }

        // Audio minutes added as the Minutes screen adds them, then the list's row selected.
        private void AudioMinutesOnTheMinutesScreen()
        {
            string wav = WriteWav(Path.Combine(NewFolder(), "sync.wav"), 1);
            DevDiaryManager.AddAudioMinutes(1, "General", "Sync", "sync.wav", wav, "weekly", "Minutes");
            Click(main, "Minutes");
            SelectRow(Grid(Screen), "DocumentName", "Sync");
        }

        /// <summary>
        /// Menu handlers are called with a null sender, so they must act on the grid's selection.
        /// </summary>
        private void MenuClick(string handler) =>
            Handler(Screen, handler, null, EventArgs.Empty);

        [Fact]
        public void EditedAudioMinutesStayAudioMinutes()
        {
            AudioMinutesOnTheMinutesScreen();
            Dialogs(() => MenuClick("editToolStripMenuItem_Click"), dialog =>
            {
                if (!(dialog is AddDocumentFrm))
                    return false;
                Find<TextBox>(dialog, "textDocDesc").Text = "weekly sync";
                Dialogs(() => Click(dialog, "btnAddDocument"));
                return true;
            });
            DataRow minutes = Rows(dm.getMinutesList(null, null)).Single();
            Assert.Equal("weekly sync", minutes["Desc"]);
            // The stored type comes back as a long, hence the cast. An edit must keep the audio
            // type.
            Assert.Equal((long)DocumentTypes.MinutesWithAudio, minutes["Type"]);
        }

        [Fact]
        public void DeletedMinutesTakeTheirFilesInTheMinutesFolder()
        {
            AudioMinutesOnTheMinutesScreen();
            string minutesFolder = Path.Combine(Settings.Default.DocFolder, "Minutes");
            // The audio file is copied into the Minutes subfolder of the document folder, and
            // deleting the minutes must remove it.
            Assert.Single(Directory.GetFiles(minutesFolder));
            MenuClick("deleteToolStripMenuItem_Click");
            Assert.Empty(Rows(dm.getMinutesList(null, null)));
            Assert.Empty(Directory.GetFiles(minutesFolder));
        }

        [Fact]
        public void TasksAndUrlsScreensShowWhole()
        {
            foreach (string button in new[] { "buttonTasks", "URLs" })
            {
                Click(main, button);
                Assert.True(Screen.Width > 1000 && Screen.Height > 600, button + " is " + Screen.Size);
            }
        }

        [Fact]
        public void TasksScreenFilters()
        {
            // Dates are stored as year-month-day text.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            dm.AddTask(true, "1", "General", "Write report", "", today, TaskType.Task, ReminderType.No, "", "", 0, "", null, true, false, 2);
            // Only this task is dated before today, so the Todays filter shows two of the three
            // tasks.
            dm.AddTask(true, "1", "General", "Old task", "", "2020-01-01", TaskType.Task, ReminderType.No, "", "", 0, "", null, false, false, 2);
            dm.AddTask(true, "1", "General", "Call Bob", "", today, TaskType.Reminder, ReminderType.Daily, "", "09:00 AM", 0, "", null, false, false, 2);
            string callBob = Rows(dm.getTasksList(null, "Call", FilterBy.All)).Single()["TaskID"].ToString();
            // The RemindersDue list below is expected to show Call Bob with AlertedOn set to
            // today.
            dm.UpdateTask(callBob, "AlertedOn", today);

            // Tasks open on All before the blinker's button shows the due reminders.
            Click(main, "buttonTasks");
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.RemindersDue, false);
            Assert.True(Find<RadioButton>(Screen, "radioRemindersDue").Checked);
            // The grid's empty add row is left out of the count.
            Assert.Equal(new[] { "Call Bob" }, Grid(Screen).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["TaskName"].Value.ToString()));
            Find<RadioButton>(Screen, "radioTodays").Checked = true;
            // The grid's order is not asserted, so the names are sorted first.
            Assert.Equal(new[] { "Call Bob", "Write report" }, Grid(Screen).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["TaskName"].Value.ToString()).OrderBy(n => n));
            Find<RadioButton>(Screen, "radioAll").Checked = true;
            Assert.Equal(3, Grid(Screen).Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));

        }

        [Fact]
        public void TaskDialogAsksForAProjectAndSavesTheReminderOnlyOnSave()
        {
            dm.AddTask(true, "1", "General", "Call Bob", "", DateTime.Now.ToString("yyyy-MM-dd"), TaskType.Reminder, ReminderType.Daily, "", "9:00 AM", 0, "", null, false, false, 2);
            Click(main, "buttonTasks");
            SelectRow(Grid(Screen), "TaskName", "Call Bob");
            // The reminder switched off, then Cancel: the stored reminder stays.
            Dialogs(() => MenuClick("editToolStripMenuItem_Click"), dialog =>
            {
                if (!(dialog is AddTask))
                    return false;
                Find<CheckBox>(dialog, "checkEnableReminder").Checked = false;
                // button2 cancels the dialog, so the stored reminder type must stay Daily.
                Click(dialog, "button2");
                return true;
            });
            Assert.Equal("Daily", Rows(dm.getTasksByID(Rows(dm.getTasksList(null, "Bob", FilterBy.All)).Single()["TaskID"].ToString())).Single()["RemType"]);

            // A new task whose project text matches no project.
            var shown = new System.Collections.Generic.List<string>();
            Dialogs(() => Click(Screen, "buttonNewTask"), dialog =>
            {
                if (!(dialog is AddTask))
                    return false;
                Find<TextBox>(dialog, "textBoxTaskName").Text = "Write report";
                // The text matches no item, so no project is selected and button1 refuses to save.
                Find<ComboBox>(dialog, "comboProjects").Text = "nomatch";
                shown = Dialogs(() => Click(dialog, "button1"));
                return false;
            });
            Assert.Contains(shown, t => t.Contains("Select a project"));
            Assert.Empty(Rows(dm.getTasksList(null, "report", FilterBy.All)));
        }

        [Fact]
        public void FileManagerButtonsAndSetDueTimeDoWhatTheirMenusDo()
        {
            string folder = NewFolder();
            foreach (string name in new[] { "a.txt", "b.txt" })
            {
                File.WriteAllText(Path.Combine(folder, name), name);
                Assert.True(DevDiaryManager.AddTempFile(1, "General", name, name, Path.Combine(folder, name), name, "", "", "", "TempFiles", false));
            }
            Click(main, "tempPad");
            DataGridView files = Grid(Screen);
            // With nothing selected, the delete button must answer with a message instead of
            // deleting.
            files.ClearSelection();
            Assert.Contains(Dialogs(() => Find<Button>(Screen, "buttonDeleteDocument").PerformClick()), t => t.Contains("Select a File"));
            SelectRow(files, "DocumentName", "a.txt");
            Dialogs(() => Find<Button>(Screen, "buttonDeleteDocument").PerformClick());
            // Stored files live under the document folder in a subfolder named by the project ID,
            // here 1.
            Assert.False(File.Exists(Path.Combine(Settings.Default.DocFolder, "1", "a.txt")));
            SelectRow(files, "DocumentName", "b.txt");
            // button2 moves the temp file into the documents: the temp list empties, and the
            // document takes the category picked in the dialog.
            Dialogs(() => Find<Button>(Screen, "button2").PerformClick(), dialog =>
            {
                if (!(dialog is AddDocumentFrm))
                    return false;
                Find<ComboBox>(dialog, "comboDocType").Text = "Design";
                Dialogs(() => Click(dialog, "btnAddDocument"));
                return true;
            });
            Assert.Empty(Rows(dm.getTempList(null, null)));
            Assert.Equal("Design", Rows(dm.getDocumentsList(null, null)).Single()["Category"]);

            // A file dropped from the file manager is copied in (the source is kept), with no
            // project picked in the dialog.
            string dropped = Path.Combine(folder, "c.txt");
            File.WriteAllText(dropped, "c");
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { dropped }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // DragEnter must accept a file drop as a copy.
            Handler(Screen, "dataGridViewProjects_DragEnter", files, drop);
            Assert.Equal(DragDropEffects.Copy, drop.Effect);
            var added = new System.Collections.Generic.List<string>();
            Dialogs(() => Handler(Screen, "dataGridViewProjects_DragDrop", files, drop), dialog =>
            {
                if (!(dialog is AddDocumentFrm))
                    return false;
                Find<ComboBox>(dialog, "comboProjects").Text = "nomatch";
                added = Dialogs(() => Click(dialog, "btnAddDocument"));
                return false;
            });
            Assert.Contains(added, t => t.Contains("File added"));
            // A Drive file has no description stored.
            dm.AddTempFile(0, "General", "drive.txt", "", "https://drive.google.com/uc?id=7", null, "", "", "TempFiles", DocumentTypes.TempFiles, "7");
            // Switching away and back makes the file manager read the list again, including the
            // Drive file added directly.
            Click(main, "Documents");
            Click(main, "tempPad");
            files = Grid(Screen);
            Assert.Equal(2, Rows(dm.getTempList(null, null)).Length);
            SelectRow(files, "DocumentName", "drive.txt");
            Assert.Contains(Dialogs(() => MenuClick("editToolStripMenuItem_Click")), t => t.StartsWith("Add"));

            dm.AddTask(true, "1", "General", "Call Carol", "", DateTime.Now.ToString("yyyy-MM-dd"), TaskType.Task, ReminderType.No, "", "", 0, "", null, true, false, 2);
            Click(main, "buttonTasks");
            // The valid time comes first. The invalid one must then show "Time not valid" and
            // leave the 16:45 stored by the first pass.
            foreach (string time in new[] { "16:45", "25:99" })
            {
                // The row is selected again on each pass, since the grid may reload after a save.
                SelectRow(Grid(Screen), "TaskName", "Call Carol");
                var shown = Dialogs(() => ((ContextMenuStrip)Grid(Screen).ContextMenuStrip).Items["setDueTimeToolStripMenuItem"].PerformClick(), dialog =>
                {
                    if (!(dialog is DevDiaryControls.Utilities.TodayDueEditor))
                        return false;
                    Find<TextBox>(dialog, "textBoxDue").Text = time;
                    Click(dialog, "buttonOK");
                    return true;
                });
                Assert.Equal(time == "25:99", shown.Any(t => t.Contains("Time not valid")));
                Assert.Equal("16:45", Rows(dm.getTasksList(null, "Carol", FilterBy.Todays)).Single()["TodayDue"]);
                // Call Carol is the only task, so it is the first grid row.
                Assert.Equal("16:45", Grid(Screen).Rows[0].Cells["TodayDue"].Value);
            }
        }

        [Fact]
        public void DocumentsCopyOutWithTheFolderPickerCancelledCopiesNothing()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "alpha.txt"), "alpha");
            DevDiaryManager.AddDocument(1, "General", "alpha", "alpha.txt", Path.Combine(folder, "alpha.txt"), "d", "1", "", "Design", false);
            Click(main, "Documents");
            SelectRow(Grid(Screen), "DocumentName", "alpha");
            // With the folder picker cancelled, no copy message may appear.
            Assert.DoesNotContain(Dialogs(() => MenuClick("copyOutMenuItem_Click")), t => t.Contains("File Cop"));
        }

        [Fact]
        public void ScreensShownAgainListWhatChangedMeanwhile()
        {
            string source = Path.Combine(NewFolder(), "plan.txt");
            File.WriteAllText(source, "plan");
            // Each change is made while URLs is shown, so the screen must read its data again when
            // it is shown again.
            var changes = new (string button, Action change)[]
            {
                ("Documents", () => DevDiaryManager.AddDocument(1, "General", "Plan", "plan.txt", source, "d", "1", "", "Design", false)),
                ("Minutes", () => DevDiaryManager.AddMinutes(1, "General", "Kickoff", "", "https://docs.google.com/document/d/abc/edit", "Ann", "", "", "Minutes", true, DocumentTypes.Minutes)),
                ("Projects", () => dm.AddProject("Apollo", "moon", "", 0)),
                ("buttonSecrets", () => dm.AddSecret(true, "1", "General", "Mail", "login", "", "https://mail", "u", "p", null)),
                ("buttonTrackMe", () => dm.AddTrackMeEntry(true, "1", "General", "editor", "main.cs", 5, null)),
            };
            foreach (var (button, change) in changes)
            {
                Click(main, button);
                int before = Grid(Screen).Rows.Count;
                Click(main, "URLs");
                change();
                Click(main, button);
                Assert.True(Grid(Screen).Rows.Count > before, button);
            }
        }

        [Fact]
        public void SwitchingToEveryScreenWithOnlyTheMinutesEditorFailing()
        {
            // Each type is switched to directly. Only MinutesEditor leaves the holder empty, and
            // four types show controls whose names differ from the type name.
            foreach (CommonController.DevDiaryControlTypes type in Enum.GetValues(typeof(CommonController.DevDiaryControlTypes)))
            {
                CommonController.SwitchControl(type, true);
                Control shown = Find<Panel>(main, "panelControlHolder").Controls.Cast<Control>().SingleOrDefault();
                if (type == CommonController.DevDiaryControlTypes.MinutesEditor)
                {
                    Assert.Null(shown);
                    continue;
                }
                Assert.Equal(type == CommonController.DevDiaryControlTypes.RemindersDue ? "Tasks" : type == CommonController.DevDiaryControlTypes.Settings ? "SettingsCtrl" : type == CommonController.DevDiaryControlTypes.NotesEditor ? "NoteEditor" : type == CommonController.DevDiaryControlTypes.NotesList ? "Notes" : type.ToString(), shown.GetType().Name);
            }
            // Each button must replace the screen, never add a second one.
            foreach (string button in new[] { "Projects", "Documents", "URLs", "tempPad", "buttonTrackMe", "buttonSecrets", "Settings", "Minutes" })
            {
                Click(main, button);
                Assert.Single(Find<Panel>(main, "panelControlHolder").Controls);
            }
            Click(main, "buttonNotes");
            Assert.IsType<Notes>(Screen);
        }
    }
}
