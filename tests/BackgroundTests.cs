using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevDiaryControls.Common;
using DevDiaryControls.GoogleApps;
using DevDiaryControls.Properties;
using Xunit;
using static DevDiaryControls.DataManager;

namespace DevDiaryControls.Tests
{
    public class BackgroundTests : IDisposable
    {
        private readonly DataManager dm;
        private StandIn standIn;

        public BackgroundTests()
        {
            TestSupport.FreshDatabase();
            dm = new DataManager();
            Settings.Default.DocFolder = TestSupport.NewFolder();
            Settings.Default.EnableGDFileSync = false;
            Settings.Default.EnableGDRecentFiles = false;
            Settings.Default.EnableGDCalendarEvent = false;
            CommonDataArea.notificationBlinker = null;
        }

        public void Dispose()
        {
            standIn?.Dispose();
            CommonDataArea.notificationBlinker = null;
        }

        private static DataRow[] Rows(DataSet ds) => ds.Tables[0].Rows.Cast<DataRow>().ToArray();

        // Added through the AddTask dialog, as the Tasks screen's New button does.
        private static void AddReminder(string name, ReminderType type, DateTime at, bool early = false)
        {
            TestSupport.Dialogs(() => new AddTask().ShowDialog(), dialog =>
            {
                if (!(dialog is AddTask))
                    return false;
                TestSupport.Find<TextBox>(dialog, "textBoxTaskName").Text = name;
                TestSupport.Find<DateTimePicker>(dialog, "dateTimePickerDueDate").Value = at;
                TestSupport.Find<CheckBox>(dialog, "checkEnableReminder").Checked = true;
                TestSupport.Find<CheckBox>(dialog, "checkBoxEarlyRem").Checked = early;
                TestSupport.Find<RadioButton>(dialog, "radioButton" + type).Checked = true;
                TestSupport.Find<DateTimePicker>(dialog, "dateTimePicker" + type).Value = at;
                if (type == ReminderType.Weekly)
                    TestSupport.AllControls(dialog).OfType<CheckBox>().Single(c => c.Text == at.DayOfWeek.ToString()).Checked = true;
                TestSupport.Dialogs(() => TestSupport.Click(dialog, "button1"));
                return true;
            });
        }

        [Fact]
        public void DueReminderIsAlertedOnceOnTheBlinker()
        {
            DateTime now = DateTime.Today.AddHours(10);
            AddReminder("Night", ReminderType.Daily, DateTime.Today.AddMinutes(5));
            AddReminder("Call Bob", ReminderType.Daily, now.AddMinutes(-5));
            AddReminder("Standup", ReminderType.Once, now.AddMinutes(10), early: true);
            AddReminder("Later", ReminderType.Daily, now.AddMinutes(30));
            AddReminder("Tomorrow", ReminderType.Once, now.AddDays(1).AddHours(-1));
            // 12:05 AM is just after midnight.
            Assert.Equal(new[] { "Night" }, TaskReminders.AlertDue(DateTime.Today.AddMinutes(6)));
            using (var blinker = new NotificationBlinker())
            {
                blinker.Show();
                blinker.Hide();
                CommonDataArea.startWarningTimer = false;

                Assert.Equal(new[] { "Call Bob", "Standup" }, TaskReminders.AlertDue(now).OrderBy(n => n));
                Assert.True(CommonDataArea.startWarningTimer);
                Assert.True(blinker.Visible);
                Assert.Equal(new[] { "Call Bob", "Night", "Standup" }, Rows(dm.getTasksList(null, null, FilterBy.RemindersDue)).Select(r => (string)r["TaskName"]).OrderBy(n => n));
                Assert.Empty(TaskReminders.AlertDue(now.AddMinutes(1)));
            }
        }

        [Fact]
        public void BlinkerStageWithAMissingIconWarnsOnce()
        {
            string folder = Environment.CurrentDirectory;
            using (var blinker = new NotificationBlinker())
            {
                blinker.Show();
                // Half an hour of warning, and the late icon can't be found.
                Environment.CurrentDirectory = TestSupport.NewFolder();
                try
                {
                    CommonDataArea.timeCounter = 3600;
                    Assert.Single(TestSupport.Dialogs(() => TestSupport.WaitUntil(() => false, 3)));
                }
                finally
                {
                    Environment.CurrentDirectory = folder;
                    CommonDataArea.timeCounter = 0;
                }
            }
        }

        [Fact]
        public void WeeklyReminderFiresOnItsDayOnly()
        {
            DateTime now = DateTime.Today.AddHours(10);
            DateTime otherDay = now.AddDays(1);
            AddReminder("Review", ReminderType.Weekly, now.AddHours(-1));
            Assert.Empty(TaskReminders.AlertDue(otherDay));
            Assert.Equal("Review", TaskReminders.AlertDue(now).Single());
        }

        [Fact]
        public void SyncRunUploadsLocalChangesAndDownloadsRemoteOnes()
        {
            standIn = new StandIn();
            Settings.Default.EnableGDFileSync = true;
            Settings.Default.LastProjectUpdatedTime = 0;
            dm.AddProject("Apollo", "moon", "2026-01-01", 0);
            BackgroundSync.RunOnce(true);
            Assert.Empty(Rows(dm.GetProjectsToUpload()));

            var sheet = new GSheetDocumentManagement();
            sheet.InitDriveService();
            sheet.initSheetsService();
            string sheetID = sheet.GetDigitalBrainEXDBSheetID();
            Assert.Contains(sheet.GetProjectCTRecords(sheetID, 0), r => sheet.GetProjectByProjectGUID(sheetID, r.ProjGUID).Value.ProjectName == "Apollo");
            sheet.InsertRowIntoProjectsTab(sheetID, new GSheetDocumentManagement.ProjectData { PojectID = 99, ProjectName = "Gemini", Desc = "from another computer", Status = "Active", ProjGUID = Guid.NewGuid().ToString() });
            BackgroundSync.RunOnce(true);
            Assert.Single(Rows(dm.getProjectsList("Gemini", true)));
        }

        [Fact]
        public void EditsOnOneComputerReachTheOther()
        {
            standIn = new StandIn();
            Settings.Default.EnableGDFileSync = true;
            string[] watermarks = { "LastProjectUpdatedTime", "LastSecretUpdatedTime", "LastTaskUpdatedTime", "LastDocumentDownloadedTime" };
            foreach (string watermark in watermarks)
                Settings.Default[watermark] = 0L;
            dm.AddProject("Apollo", "moon", "2026-01-01", 0);
            dm.AddSecret(true, "1", "General", "Mail", "login", "", "https://mail", CryptHelper.EncryptString("k1", "u"), CryptHelper.EncryptString("k1", "p"), null);
            dm.AddTask(true, "1", "General", "Write report", "", "2026-01-01", TaskType.Task, ReminderType.No, "", "", 0, "", null, false, false, 2);
            Controllers.DevDiaryManager.AddNotes(1, "General", "Standup", "said hello", "PlainNotes");
            BackgroundSync.RunOnce(true);
            string firstComputer = TestSupport.DbPath + ".first";
            File.Copy(TestSupport.DbPath, firstComputer, true);
            object[] firstWatermarks = watermarks.Select(w => Settings.Default[w]).ToArray();

            // The second computer downloads both, then edits them on the Projects screen and in
            // the secret dialog, as Secrets' Edit opens it.
            TestSupport.FreshDatabase();
            foreach (string watermark in watermarks)
                Settings.Default[watermark] = 0L;
            BackgroundSync.RunOnce(true);
            using (var form = new Form())
            {
                var projects = new Projects();
                form.Controls.Add(projects);
                form.Show();
                DataGridView grid = TestSupport.AllControls(projects).OfType<DataGridView>().First();
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ProjectName"].Value.ToString() == "Apollo").Index;
                TestSupport.Handler(projects, "dataGridViewProjects_CellClick", grid, new DataGridViewCellEventArgs(0, row));
                TestSupport.Find<TextBox>(projects, "textBoxName").Text = "Apollo 11";
                TestSupport.Click(projects, "buttonSave");
            }
            string secretID = Rows(dm.getSecretsList(null)).Single()["SecretID"].ToString();
            TestSupport.Dialogs(() => new AddSecretForm { openMode = AddSecretForm.OpenMode.edit, secretID = secretID }.ShowDialog(), dialog =>
            {
                if (!(dialog is AddSecretForm))
                    return false;
                TestSupport.Find<TextBox>(dialog, "textSecName").Text = "Mail 2";
                TestSupport.Find<TextBox>(dialog, "textBoxSecretKey").Text = "k1";
                TestSupport.Click(dialog, "buttonApply");
                TestSupport.Dialogs(() => TestSupport.Click(dialog, "buttonEnc"), prompt =>
                {
                    TestSupport.AllControls(prompt).OfType<TextBox>().First().Text = "k1";
                    prompt.DialogResult = DialogResult.OK;
                    return false;
                });
                TestSupport.Dialogs(() => TestSupport.Click(dialog, "btnSaveSecret"));
                return true;
            });
            // The task closed from the Tasks screen's menu, the note edited in the note editor.
            using (var form = new Form())
            {
                var tasks = new Tasks();
                form.Controls.Add(tasks);
                form.Show();
                TestSupport.Find<RadioButton>(tasks, "radioAll").Checked = true;
                DataGridView grid = TestSupport.AllControls(tasks).OfType<DataGridView>().First();
                grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["TaskName"].Value?.ToString() == "Write report").Selected = true;
                TestSupport.Dialogs(() => TestSupport.Handler(tasks, "closeStripMenuItem_Click", null, EventArgs.Empty), dialog => { dialog.DialogResult = DialogResult.OK; return false; });
                NoteEditor.openNoteID = Rows(dm.getNotesList(null, null)).Single()["DocumentID"].ToString();
                var editor = new NoteEditor();
                form.Controls.Add(editor);
                editor.RefreshTextBox();
                TestSupport.Find<RichTextBox>(editor, "richTextBoxNote").Text = "said hello twice";
                TestSupport.Dialogs(() => TestSupport.Click(editor, "buttonSave"));
            }
            BackgroundSync.RunOnce(true);

            // Back on the first computer, the next sync run brings the edits.
            TestSupport.WaitUntil(() => false, 1);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            File.Copy(firstComputer, TestSupport.DbPath, true);
            for (int i = 0; i < watermarks.Length; i++)
                Settings.Default[watermarks[i]] = firstWatermarks[i];
            BackgroundSync.RunOnce(true);
            Assert.Equal("Apollo 11", Rows(dm.getProjectsList("Apollo", true)).Single()["ProjectName"]);
            Assert.Equal("Mail 2", Rows(dm.getSecretsList(null)).Single()["SecretName"]);
            Assert.Single(Rows(dm.getTasksList(null, "Write", FilterBy.Closed)));
            Assert.Equal("said hello twice", Rows(dm.getNotesList(null, null)).Single()["Desc"]);
        }

        [Fact]
        public void CalendarPartNamesTheNextEvent()
        {
            standIn = new StandIn();
            Settings.Default.EnableGDCalendarEvent = true;
            Settings.Default.CalendarReminderBefore = 2;
            CommonDataArea.calendarEventName = "";
            File.WriteAllText(Path.Combine(standIn.DataFolder, "calendar.json"),
                "[{\"summary\":\"Design review\",\"start\":\"" + DateTime.UtcNow.AddMinutes(1).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'") + "\"}]");
            BackgroundSync.RunOnce(false);
            Assert.Equal("Design review", CommonDataArea.calendarEventName);
        }
    
        [Fact]
        public void SamplerRecordsTheFocusedWindowAndTheReportSumsIt()
        {
            using (var form = new System.Windows.Forms.Form { Text = "Tracked window" })
            {
                form.Show();
                form.Activate();
                TestSupport.WaitUntil(() => false, 1);
                Assert.True(TrackMeSampler.Sample());
                Assert.True(TrackMeSampler.Sample());
            }
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            DataRow row = Rows(dm.getTrackMeList(today, today)).Single();
            Assert.Equal("Tracked window", row["WindowTitle"]);
            Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().ProcessName, row["Application"]);
            Assert.Equal(2L * TrackMeSampler.IntervalSeconds, row["totsecs"]);
        }
    }
}
