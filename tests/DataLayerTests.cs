using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using DevDiaryControls.Common;
using Xunit;
using static DevDiaryControls.DataManager;

namespace DevDiaryControls.Tests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts from the template database and its
    /// own DataManager.
    /// </summary>
    public class DataLayerTests
    {
        private readonly DataManager dm;

        public DataLayerTests()
        {
            // The reset comes first so the manager is built over the template's rows: one open
            // "General" project and the seeded categories.
            TestSupport.FreshDatabase();
            dm = new DataManager();
        }

        /// <summary>
        /// Only the first table of the DataSet is read.
        /// </summary>
        private static DataRow[] Rows(DataSet ds) => ds.Tables[0].Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void FreshDatabaseFromTemplateRunsEveryListQuery()
        {
            Assert.True(File.Exists(TestSupport.DbPath));
            Assert.Equal("General", Rows(dm.getProjectsList(null, true)).Single()["ProjectName"]);
            Assert.Contains(Rows(dm.getCatogoryList(null)), r => (string)r["CatogoryName"] == "Minutes");
            // "+" separates search terms; the query must still run against an empty table.
            Assert.Empty(Rows(dm.getDocumentsList(null, "a+b")));
            Assert.Empty(Rows(dm.getMinutesList(null, "x")));
            Assert.Empty(Rows(dm.getNotesList("1", "x")));
            Assert.Empty(Rows(dm.getCodeList("1", "x")));
            Assert.Empty(Rows(dm.getTempList("1", "x")));
            Assert.Empty(Rows(dm.getURLList("1", "x")));
            Assert.Empty(Rows(dm.getSecretsList("x")));
            Assert.Empty(Rows(dm.getWatchFolderList()));
            Assert.Empty(Rows(dm.getTrackMeList(null, null)));
            Assert.Empty(Rows(dm.getTaskReminders()));
            Assert.Empty(Rows(dm.getDocumentsToEmbed()));
            Assert.Empty(Rows(dm.getDocumentsEligibleForEmbedding()));
            // This one returns a collection, not a DataSet.
            Assert.Empty(dm.GetEmbeddingEntries(null));
            Assert.Empty(Rows(dm.GetDocumentsToUpload()));
            Assert.Empty(Rows(dm.GetTasksToUpload()));
            Assert.Empty(Rows(dm.GetSecretsToUpload()));
            // The template's "General" project is pending upload even in a fresh database, hence
            // exactly one row.
            Assert.Single(Rows(dm.GetProjectsToUpload()));
            // Every FilterBy value builds its own query, so a new enum value must also yield valid
            // SQL.
            foreach (FilterBy filter in Enum.GetValues(typeof(FilterBy)))
                Assert.Empty(Rows(dm.getTasksList("1", "x", filter)));
        }

        [Fact]
        public void ProjectsAddListUpdateClose()
        {
            // Quotes in the description check escaping; the search "shot" matches on the
            // description, not the name.
            Assert.True(dm.AddProject("Apollo", "moon 'shot'", "2026-01-01", 0));
            DataRow project = Rows(dm.getProjectsList("shot", true)).Single();
            Assert.Equal("Apollo", project["ProjectName"]);
            // The key column is spelled "PojectID" in the schema.
            string id = project["PojectID"].ToString();

            Assert.True(dm.UpdateProject(id, "Apollo 11", "landing", "Active"));
            Assert.Equal("landing", Rows(dm.getProjectsList("Apollo", true)).Single()["Desc"]);

            // Closing hides the project when the second argument is true and still lists it when
            // false.
            Assert.True(dm.UpdateProject(id, "Apollo 11", "landing", "Closed"));
            Assert.Empty(Rows(dm.getProjectsList("Apollo", true)));
            Assert.Equal("Closed", Rows(dm.getProjectsList("Apollo", false)).Single()["Status"]);
        }

        [Fact]
        public void DocumentsAddSearchUpdateDelete()
        {
            Assert.True(dm.AddDocument(1, "General", "Design spec", "General\\spec.txt", "the api design", "1", "", "Design", DocumentTypes.Documents));
            Assert.True(dm.AddDocument(1, "General", "Budget", "General\\budget.txt", "numbers", "1", "", "Plan", DocumentTypes.Documents));
            // "Budget" matches neither term, so only the spec is returned.
            DataRow doc = Rows(dm.getDocumentsList("1", "api+design")).Single();
            Assert.Equal("Design spec", doc["DocumentName"]);
            string id = doc["DocumentID"].ToString();

            // The type is passed as an int here, unlike AddDocument.
            Assert.True(dm.UpdateDocument(id, "1", "General", "Design spec v2", "General\\spec2.txt", "the api design", "TechDoc", (int)DocumentTypes.Documents));
            DataRow updated = Rows(dm.getDocumentsList("1", "api")).Single();
            Assert.Equal("Design spec v2", updated["DocumentName"]);
            Assert.Equal("TechDoc", updated["Category"]);

            Assert.True(dm.DeleteDocument(id));
            Assert.Empty(Rows(dm.getDocumentsList("1", "api")));
            // A null search lists everything, so only "Budget" remains.
            Assert.Single(Rows(dm.getDocumentsList("1", null)));
        }

        [Fact]
        public void NotesAndCodeSnippetsListQueries()
        {
            Assert.True(dm.AddDocument(1, "General", "Standup", "", "said hello", "1", "", "PlainNotes", DocumentTypes.Notes));
            Assert.True(dm.AddCodeSnippet(1, "General", "Loop", "", "for(;;){}", "C#", DocumentTypes.CodeSnippet));
            // A snippet and a code file both count as code: getCodeList returns 2 rows.
            Assert.True(dm.AddCodeSnippet(1, "General", "Main.cs", "General\\Main.cs", "", "C#", DocumentTypes.CodeFile));

            Assert.Equal("Standup", Rows(dm.getNotesList("1", "hello")).Single()["DocumentName"]);
            Assert.Equal(2, Rows(dm.getCodeList("1", null)).Length);
            DataRow snippet = Rows(dm.getCodeList("1", "Loop")).Single();
            Assert.Equal("C#", snippet["Language"]);

            Assert.True(dm.UpdateCodeSnippet(snippet["DocumentID"].ToString(), "1", "General", "Loop", "while(true){}", "C"));
            // The snippet text is stored in the Desc column.
            Assert.Equal("while(true){}", Rows(dm.getCodeList("1", "Loop")).Single()["Desc"]);
        }

        [Fact]
        public void UrlsAddUpdateIncludingAddressDelete()
        {
            Assert.True(dm.AddUrl(1, "General", "Docs", "https://example.org/a", "notes", "TechDoc"));
            string id = Rows(dm.getURLList("1", null)).Single()["UrlID"].ToString();

            // The update replaces the address as well as the name.
            Assert.True(dm.UpdateUrl(id, "1", "General", "Docs 2", "https://example.org/b", "more", "TechDoc"));
            DataRow url = Rows(dm.getURLList("1", null)).Single();
            Assert.Equal("Docs 2", url["UrlName"]);
            Assert.Equal("https://example.org/b", url["Url"]);

            Assert.True(dm.DeleteUrl(id));
            Assert.Empty(Rows(dm.getURLList("1", null)));
        }

        [Fact]
        public void SecretsStoredEncryptedAndWrongKeyFails()
        {
            // Callers encrypt before AddSecret; the quote in the password also exercises SQL
            // escaping.
            string user = CryptHelper.EncryptString("key1", "alice");
            string pass = CryptHelper.EncryptString("key1", "s3cr'et");
            Assert.NotEqual("alice", user);
            Assert.True(dm.AddSecret(true, "1", "General", "Mail", "mail login", "2026-01-01", "https://mail", user, pass, null));

            DataRow listed = Rows(dm.getSecretsList("Mail")).Single();
            // The list query omits Password; only getSecretByID returns it.
            Assert.False(listed.Table.Columns.Contains("Password"));
            DataRow secret = Rows(dm.getSecretByID(listed["SecretID"].ToString())).Single();
            Assert.Equal("alice", CryptHelper.DecryptString("key1", (string)secret["Identity"]));
            Assert.Equal("s3cr'et", CryptHelper.DecryptString("key1", (string)secret["Password"]));
            // ThrowsAny also accepts subclasses of CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => CryptHelper.DecryptString("key2", (string)secret["Password"]));
        }

        [Fact]
        public void TasksAddUpdateTodaysAndRemindersDueFilters()
        {
            // Dates use local time in yyyy-MM-dd, the same format the task filters compare.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.True(dm.AddTask(true, "1", "General", "Write report", "draft", today, TaskType.Task, ReminderType.No, "", "", 0, "", null, true, false, 2));
            Assert.True(dm.AddTask(true, "1", "General", "Call Bob", "", today, TaskType.Reminder, ReminderType.Daily, "", "09:30 AM", 0, "", null, false, true, 3));

            Assert.Equal(2, Rows(dm.getTasksList("1", null, FilterBy.Todays)).Length);
            DataRow reminder = Rows(dm.getTasksList("1", null, FilterBy.Reminders)).Single();
            Assert.Equal("Call Bob", reminder["TaskName"]);
            // A reminder is not listed as due until AlertedOn holds today's date.
            Assert.Empty(Rows(dm.getTasksList("1", null, FilterBy.RemindersDue)));
            // SQLite integers come back as Int64, hence 1L.
            Assert.Equal(1L, Rows(dm.getTasksByID(reminder["TaskID"].ToString())).Single()["Priority"]);

            Assert.True(dm.UpdateTask(reminder["TaskID"].ToString(), "AlertedOn", today));
            Assert.Equal("Call Bob", Rows(dm.getTasksList("1", null, FilterBy.RemindersDue)).Single()["TaskName"]);

            // UpdateTask sets the single column named by its second argument.
            Assert.True(dm.UpdateTask(reminder["TaskID"].ToString(), "Status", "Closed"));
            Assert.Equal("Call Bob", Rows(dm.getTasksList("1", null, FilterBy.Closed)).Single()["TaskName"]);
        }

        [Fact]
        public void TrackMeListsByDateRange()
        {
            Assert.True(dm.AddTrackMeEntry(true, "1", "General", "editor", "notes.txt", 120, null));
            Assert.True(dm.AddTrackMeEntry(true, "1", "General", "editor", "notes.txt", 60, null));
            Assert.True(dm.AddTrackMeEntry(true, "1", "General", "browser", "news", 30, null));
            string today = DateTime.Now.ToString("yyyy-MM-dd");

            // The range from yesterday to today covers the three entries added just now.
            DataRow[] rows = Rows(dm.getTrackMeList(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), today));
            Assert.Equal(2, rows.Length);
            Assert.Equal("notes.txt", rows[0]["WindowTitle"]);
            // The two editor entries fold into one row: 120 + 60 = 180 seconds, 3 minutes. The
            // browser entry is the second row.
            Assert.Equal(180L, rows[0]["totsecs"]);
            Assert.Equal(3L, rows[0]["totmins"]);
            // A range starting tomorrow holds nothing.
            Assert.Empty(Rows(dm.getTrackMeList(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), DateTime.Now.AddDays(2).ToString("yyyy-MM-dd"))));
        }

        [Fact]
        public void TempFilesAddListDelete()
        {
            Assert.True(dm.AddTempFile(1, "General", "scan.pdf", "original scan.pdf", "TempFiles\\scan.pdf", "", "", "", "TempFiles", DocumentTypes.TempFiles));
            // A null project id lists temp files from every project.
            DataRow temp = Rows(dm.getTempList(null, "scan")).Single();
            Assert.Equal("original scan.pdf", temp["Notes"]);
            // Deletion is keyed by the original name kept in Notes, not by DocumentName.
            Assert.True(dm.DeleteTempFile("original scan.pdf"));
            Assert.Empty(Rows(dm.getTempList(null, null)));
        }
    }

    public class HelperTests
    {
        [Fact]
        public void SqlQueryGeneratorQuotesValues()
        {
            var qry = new SQLQueryGenerator("Tasks");
            qry.AddField("TaskName", "Bob's task");
            qry.AddField("Priority", 3);
            qry.AddField("TaskDesc", null);
            // UpdateField replaces the value in place and keeps the column order.
            qry.UpdateField("Priority", 1);
            // Strings are quoted with doubled single quotes, numbers are left bare, and null
            // becomes NULL.
            Assert.Equal("INSERT INTO Tasks (TaskName, Priority, TaskDesc) VALUES ('Bob''s task', 1, NULL)", qry.GenInsertQuery());
            qry.UpdateCondition("TaskID", SQLQueryGenerator.Condition.equals, "7");
            // The condition value is quoted even though it is numeric.
            Assert.Equal("UPDATE Tasks SET TaskName = 'Bob''s task', Priority = 1, TaskDesc = NULL WHERE TaskID = '7'", qry.GenUpdateQuery());
        }

        [Fact]
        public void EncryptedFileRoundTripAndWrongPasswordFails()
        {
            string folder = TestSupport.NewFolder();
            string plain = Path.Combine(folder, "plain.txt"), enc = Path.Combine(folder, "enc.bin"), back = Path.Combine(folder, "back.txt");
            File.WriteAllText(plain, "top secret minutes");
            // The same adjusted password must be used for both encryption and decryption.
            string password = DevDiaryControls.Controllers.DevDiaryManager.PasswordAdjust("abc");
            EncryptDecryptFile.EncryptFile(plain, enc, password);
            // The ciphertext must not contain the plain words.
            Assert.DoesNotContain("secret", File.ReadAllText(enc));
            EncryptDecryptFile.DecryptFile(enc, back, password);
            Assert.Equal("top secret minutes", File.ReadAllText(back));
            // A different password must fail with a CryptographicException, not return garbage.
            Assert.ThrowsAny<CryptographicException>(() => EncryptDecryptFile.DecryptFile(enc, back, "abd*****"));
        }

        [Fact]
        public void RtfFileLoadsInRichTextBox()
        {
            string file = Path.Combine(TestSupport.NewFolder(), "minutes.rtf");
            // A newly created file is saved and then reloaded by a second handler, so the test
            // covers the round trip.
            var fresh = new RTFFileHandler();
            fresh.InsertSubheading("Weekly sync");
            fresh.SaveRTFFile(file);

            var handler = new RTFFileHandler();
            handler.LoadRTFFile(file);
            // Without this move, the appended text would not land after the existing subheading.
            handler.MoveCursorToEnd();
            handler.InsertLineBreak();
            // Braces and backslashes are RTF control characters and must be escaped to come back
            // literally.
            handler.InsertText("Agreed {scope} on C:\\path");
            handler.InsertLineBreak();
            handler.InsertBoldText("Owner: Ann");
            handler.SaveRTFFile(file);

            // RichTextBox acts as an independent RTF reader.
            using (var box = new RichTextBox())
            {
                box.LoadFile(file, RichTextBoxStreamType.RichText);
                Assert.Contains("Weekly sync", box.Text);
                Assert.Contains("Agreed {scope} on C:\\path", box.Text);
                Assert.Contains("Owner: Ann", box.Text);
            }
        }

        [Fact]
        public void ComboBoxItemEqualsByValueAndShowsName()
        {
            var items = new[] { new ComboBoxItem("General", 1), new ComboBoxItem("Apollo", 2) };
            // Equality goes by value, so an item with another name but value 2 is found at index
            // 1.
            Assert.Equal(1, Array.IndexOf(items, new ComboBoxItem("renamed", 2)));
            // ToString shows the name, which is what a combo box displays.
            Assert.Equal("Apollo", items[1].ToString());
        }

        [Fact]
        public void HhMmTimes()
        {
            // 660 minutes is 11 hours.
            Assert.Equal("11:00", CommonUtlities.ConvertToTimeStrHHMM(660));
            // 1445 minutes wraps past a day: 1445 − 1440 = 5, so "00:05".
            Assert.Equal("00:05", CommonUtlities.ConvertToTimeStrHHMM(1445));
            // A single-digit hour is accepted, 24 is rejected, and a minute needs two digits.
            Assert.True(CommonUtlities.ValidateHHMMDueTime("9:05"));
            Assert.False(CommonUtlities.ValidateHHMMDueTime("24:00"));
            Assert.False(CommonUtlities.ValidateHHMMDueTime("12:5"));
        }
    }
}
