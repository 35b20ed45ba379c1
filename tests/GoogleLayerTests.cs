using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DevDiaryControls.Common;
using DevDiaryControls.GoogleApps;
using DevDiaryControls.Properties;
using Google.Apis.Sheets.v4.Data;
using Xunit;
using static DevDiaryControls.DataManager;
using DriveFile = Google.Apis.Drive.v3.Data.File;

namespace DevDiaryControls.Tests
{
    /// <summary>
    /// Settings.Default is shared static state, so each test resets the values it relies on.
    /// standIn is disposed after every test.
    /// </summary>
    public class GoogleLayerTests : IDisposable
    {
        private readonly StandIn standIn = new StandIn();
        private readonly DataManager dm;

        public GoogleLayerTests()
        {
            TestSupport.FreshDatabase();
            dm = new DataManager();
            Settings.Default.DocFolder = TestSupport.NewFolder();
            // Zero watermarks make every sync pass pull all change records.
            Settings.Default.LastProjectUpdatedTime = 0;
            Settings.Default.LastTaskUpdatedTime = 0;
            Settings.Default.LastSecretUpdatedTime = 0;
            Settings.Default.LastDocumentDownloadedTime = 0;
        }

        public void Dispose() => standIn.Dispose();

        private static DataRow[] Rows(DataSet ds) => ds.Tables[0].Rows.Cast<DataRow>().ToArray();

        private static string UploadToDrive(string name, string mimeType, string content)
        {
            var drive = GoogAppAuth.GetDriveService();
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(content)))
            {
                var request = drive.Files.Create(new DriveFile { Name = name, MimeType = mimeType }, stream, mimeType);
                // Limiting the response to "id" is enough for the returned value.
                request.Fields = "id";
                request.Upload();
                return request.ResponseBody.Id;
            }
        }

        [Fact]
        public void SignInStateLoadsStoredTokensAndDeleteRemovesThem()
        {
            // There are three separate token sets, and each Delete call clears only its own.
            Assert.True(GoogAppAuth.AuthenticateDefaultCred(false));
            Assert.True(GoogAppAuth.AuthenticateCalendar(false));
            Assert.True(GoogAppAuth.AuthenticateRecentFilesCollect(false));
            Assert.True(GoogAppAuth.isFileBackUpAuthConfigured());
            Assert.True(GoogAppAuth.isCalenerCheckConfigured());
            Assert.True(GoogAppAuth.isRecentFileCollectConfigured());

            GoogAppAuth.DeleteToken();
            GoogAppAuth.DeleteTokenCalendar();
            GoogAppAuth.DeleteTokenRecent();
            Assert.False(GoogAppAuth.isFileBackUpAuthConfigured());
            Assert.False(GoogAppAuth.isCalenerCheckConfigured());
            Assert.False(GoogAppAuth.isRecentFileCollectConfigured());
        }

        [Fact]
        public void UploadThenDownloadIntoAnEmptyDatabase()
        {
            string file = Path.Combine(Settings.Default.DocFolder, "General", "spec.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "the spec");
            Assert.True(dm.AddProject("Apollo", "moon", "2026-01-01", 0));
            // The URI starts with a separator because it is appended directly to DocFolder when
            // read back.
            Assert.True(dm.AddDocument(1, "General", "spec.txt", "\\General\\spec.txt", "spec", "1", "", "Design", DocumentTypes.Documents));
            Assert.True(dm.AddDocument(1, "General", "Standup", "", "said hello", "1", "", "PlainNotes", DocumentTypes.Notes));
            Assert.True(dm.AddTask(true, "1", "General", "Write report", "draft", "2026-01-02", TaskType.Task, ReminderType.No, "", "", 0, "", null, false, false, 2));
            Assert.True(dm.AddSecret(true, "1", "General", "Mail", "login", "2026-01-01", "https://mail", "u", "p", null));

            // Documents: 1 (the spec); minutes: none; notes: 1 ("Standup").
            Assert.Equal(1, GDocumentsSync.UploadPendingDocuments(GDocumentsSync.UploadOptions.Documents));
            Assert.Equal(0, GDocumentsSync.UploadPendingDocuments(GDocumentsSync.UploadOptions.Minutes));
            Assert.Equal(1, GDocumentsSync.UploadPendingDocuments(GDocumentsSync.UploadOptions.Notes));
            // 2 projects: the template's "General" plus "Apollo".
            Assert.Equal(2, GDocumentsSync.UploadPendingProjects());
            Assert.Equal(1, GDocumentsSync.UploadPendingTasks());
            Assert.Equal(1, GDocumentsSync.UploadPendingSecrets());
            Assert.Empty(Rows(dm.GetDocumentsToUpload()));
            Assert.Empty(Rows(dm.GetNotesToUpload()));
            Assert.Empty(Rows(dm.GetProjectsToUpload()));
            Assert.Empty(Rows(dm.GetTasksToUpload()));
            Assert.Empty(Rows(dm.GetSecretsToUpload()));
            Assert.True(GDocumentsSync.IsFileExistsInGdrive("spec.txt"));

            // Another computer: an empty database and document folder.
            TestSupport.FreshDatabase();
            Settings.Default.DocFolder = TestSupport.NewFolder();
            // Two project records are applied, yet "General" still appears only once.
            Assert.Equal(2, GDocumentsSync.SyncProjects());
            Assert.Equal(1, GDocumentsSync.SyncTasks());
            Assert.Equal(1, GDocumentsSync.SyncSecrets());
            // 2 documents: the spec file and the note.
            Assert.Equal(2, GDocumentsSync.SyncDocuments());
            Assert.Single(Rows(dm.getProjectsList(null, true)), r => (string)r["ProjectName"] == "General");
            Assert.Single(Rows(dm.getProjectsList("Apollo", true)));
            Assert.Equal("Write report", Rows(dm.getTasksList(null, null, FilterBy.All)).Single()["TaskName"]);
            Assert.Equal("Mail", Rows(dm.getSecretsList(null)).Single()["SecretName"]);
            Assert.Equal("Standup", Rows(dm.getNotesList(null, null)).Single()["DocumentName"]);
            DataRow doc = Rows(dm.getDocumentsList(null, "spec")).Single();
            // The file is downloaded to the same relative URI under the new folder.
            Assert.Equal("the spec", File.ReadAllText(Settings.Default.DocFolder + doc["DocumentURI"]));

            // Nothing newer than the watermarks: a second pass changes nothing.
            Assert.Equal(0, GDocumentsSync.SyncProjects());
            Assert.Equal(0, GDocumentsSync.SyncDocuments());

            // A download that fails leaves no file, which a later pass would take as present.
            string nativeDoc = UploadToDrive("Plan", "application/vnd.google-apps.document", "Goal: ship");
            string local = Path.Combine(Settings.Default.DocFolder, "Plan");
            Assert.False(GDocumentsSync.DownloadFile(nativeDoc, local));
            Assert.False(File.Exists(local));
        }

        [Fact]
        public void EditedRowsUpdateTheirSheetRowAndAddOneChangeRecord()
        {
            Assert.True(dm.AddProject("Apollo", "moon", "2026-01-01", 0));
            Assert.True(dm.AddSecret(true, "1", "General", "Mail", "login", "2026-01-01", "https://mail", "u", "p", null));
            GDocumentsSync.UploadPendingProjects();
            GDocumentsSync.UploadPendingSecrets();
            var sheet = new GSheetDocumentManagement();
            sheet.InitDriveService();
            sheet.initSheetsService();
            string sheetID = sheet.GetDigitalBrainEXDBSheetID();
            // Change records after the initial upload are read back relative to this time.
            long watermark = sheet.GetProjectCTRecords(sheetID, 0).Max(r => r.UpdateTimeMillis);

            DataRow apollo = Rows(dm.getProjectsList("Apollo", true)).Single();
            Assert.True(dm.UpdateProject(apollo["PojectID"].ToString(), "Apollo 11", "landing", "Active"));
            // Upload picks rows by this flag; it is set after the edit.
            dm.SetProjectUpdateFlag(Convert.ToInt32(apollo["PojectID"]), 1);
            DataRow secret = Rows(dm.getSecretsList(null)).Single();
            // With false and an existing SecretID, AddSecret updates that secret.
            Assert.True(dm.AddSecret(false, "1", "General", "Mail 2", "login", "2026-01-02", "https://mail", "u", "p2", secret["SecretID"].ToString()));
            dm.SetSecretUpdateFlag(Convert.ToInt32(secret["SecretID"]), 1);
            Assert.Equal(1, GDocumentsSync.UploadPendingProjects());
            Assert.Equal(1, GDocumentsSync.UploadPendingSecrets());

            var changes = sheet.GetProjectCTRecords(sheetID, watermark);
            // The insert carries exactly the watermark time and is not returned, so only records
            // strictly later count.
            var update = Assert.Single(changes);
            Assert.Equal("Update", update.ChangeType);
            Assert.Equal("Apollo 11", sheet.GetProjectByProjectGUID(sheetID, update.ProjGUID).Value.ProjectName);
            // Change records only append: Apollo keeps its insert record and gains an update.
            Assert.Equal(new[] { "Insert", "Insert", "Update" }, sheet.GetProjectCTRecords(sheetID, 0).Select(r => r.ChangeType));
            var secretChanges = sheet.GetSecretCTRecords(sheetID, 0);
            Assert.Equal(new[] { "Insert", "Update" }, secretChanges.Select(r => r.ChangeType));
            // The insert record's GUID now resolves to "Mail 2", so the sheet row was updated in
            // place.
            Assert.Equal("Mail 2", sheet.GetSecretBySecGUID(sheetID, secretChanges[0].SecretGUID).Value.SecretName);
            // An unknown GUID yields null.
            Assert.Null(sheet.GetTaskByTaskGUID(sheetID, "no-such-guid"));

            // The uploading computer already holds these GUIDs: inserts are skipped, updates applied.
            Assert.Equal(1, GDocumentsSync.SyncProjects());
            Assert.Single(Rows(dm.getProjectsList("Apollo", true)));
        }

        [Fact]
        public void GoogleLinksAsAiSources()
        {
            string docId = UploadToDrive("Plan", "application/vnd.google-apps.document", "Goal: ship\nOwner: Ann\n");
            Assert.Equal("Goal: ship\nOwner: Ann\n", GDocumentManagement.GetGoogleDocTextFromUrl($"https://docs.google.com/document/d/{docId}/edit"));
            // The Drive file name is kept as a side effect of reading the text.
            Assert.Equal("Plan", GDocumentManagement.lastProcessedFileName);
            // Read through Drive, a Docs editor file can't be downloaded: no path is returned.
            Assert.Null(GDocumentManagement.DownloadFromGoogleDrive($"https://drive.google.com/file/d/{docId}/view"));

            var sheets = GoogAppAuth.GetSheetsService();
            var created = sheets.Spreadsheets.Create(new Spreadsheet
            {
                Properties = new SpreadsheetProperties { Title = "Budget" },
                Sheets = new List<Sheet> { new Sheet { Properties = new SheetProperties { Title = "Q1" } }, new Sheet { Properties = new SheetProperties { Title = "Q2" } } }
            }).Execute();
            var update = sheets.Spreadsheets.Values.Update(new ValueRange { Values = new List<IList<object>> { new List<object> { "rent", "100" } } }, created.SpreadsheetId, "Q2!A1");
            update.Execute();
            // All sheets are read, even though the URL names one gid.
            string text = new GSheetDocumentManagement().GetAllSheetsTextFromUrl($"https://docs.google.com/spreadsheets/d/{created.SpreadsheetId}/edit#gid=0");
            // Sheet titles come first, then one line per row with cells separated by tabs.
            // Carriage returns are stripped before comparing.
            Assert.Equal("Q1\nQ2\nrent\t100\n", text.Replace("\r", ""));

            string textId = UploadToDrive("todo.txt", "text/plain", "Buy fuel\nCheck pump\n");
            Assert.Equal("Buy fuel\nCheck pump\n", OpenAIHelper.DownloadAndExtractTextFromGoogleDrive($"https://drive.google.com/file/d/{textId}/view"));

            string fileId = UploadToDrive("notes.rtf", "application/rtf", "{\\rtf1 hello}");
            // A query string after /view does not affect the id taken from the URL.
            string local = GDocumentManagement.DownloadFromGoogleDrive($"https://drive.google.com/file/d/{fileId}/view?usp=sharing");
            Assert.Equal("{\\rtf1 hello}", File.ReadAllText(local));
        }

        [Fact]
        public void RecentDriveFilesAreListedAndAddedAsTempFiles()
        {
            UploadToDrive("report.pdf", "application/pdf", "%PDF-1.4");
            UploadToDrive("photo.png", "image/png", "png");
            // Only report.pdf is returned; photo.png is not.
            Assert.Equal("report.pdf", GDocumentsSync.GetGDriveFilesByTimeStamp(DateTime.UtcNow.AddDays(-2), null).Single().Name);

            // Added files wait for the program's temp-file pass.
            DevDiaryControls.Controllers.DevDiaryManager.StartTempFileProcessingThread();
            var progress = new List<string>();
            GDocumentsSync.CollectGDriveFiles(DateTime.UtcNow.AddDays(-2), (p, m) => progress.Add(m));
            Assert.Equal("report.pdf", Rows(dm.getTempList(null, null)).Single()["DocumentName"]);
            Assert.Contains(progress, m => m.StartsWith("Completed"));

            // Running the collection again adds nothing and reports the duplicate.
            GDocumentsSync.CollectGDriveFiles(DateTime.UtcNow.AddDays(-2), (p, m) => progress.Add(m));
            Assert.Single(Rows(dm.getTempList(null, null)));
            Assert.Contains("Already Exists=1", progress.Last());
        }

        [Fact]
        public void CalendarListsEventsStartingWithinTheReminderWindow()
        {
            // With a 2-minute window: "Standup" (+1 min) is in range, "Review" (+30) is too late,
            // "Past" (−5) has already started, and the all-day "Holiday" has no start time.
            Settings.Default.CalendarReminderBefore = 2;
            string Start(int minutes) => DateTime.UtcNow.AddMinutes(minutes).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
            File.WriteAllText(Path.Combine(standIn.DataFolder, "calendar.json"),
                $"[{{\"summary\":\"Standup\",\"start\":\"{Start(1)}\"}},{{\"summary\":\"Review\",\"start\":\"{Start(30)}\"}},{{\"summary\":\"Past\",\"start\":\"{Start(-5)}\"}}," +
                $"{{\"summary\":\"Holiday\",\"date\":\"{DateTime.UtcNow:yyyy-MM-dd}\"}}]");
            var events = GoogAppAuth.GetNext2MinuteEventNames();
            // Each event is an array with the summary first.
            Assert.Equal("Standup", Assert.Single(events)[0]);
        }
    }
}
