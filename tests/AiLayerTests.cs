using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;
using DevDiaryControls.Properties;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using static DevDiaryControls.DataManager;
using Word = DocumentFormat.OpenXml.Wordprocessing;

namespace DevDiaryControls.Tests
{
    public class AiLayerTests : IDisposable
    {
        private readonly StandIn standIn = new StandIn();
        private readonly DataManager dm;
        private readonly string docFolder = TestSupport.NewFolder();
        private readonly Form form = new Form();
        private readonly ProgressBar progressBar = new ProgressBar();

        public AiLayerTests()
        {
            TestSupport.FreshDatabase();
            dm = new DataManager();
            Settings.Default.DocFolder = docFolder;
            Settings.Default.EnableOpenAI = false;
            Settings.Default.EnableGeminiAI = true;
            Settings.Default.GeminiAIKey = "AIzaStandInKey";
            Settings.Default.OpenAIKey = "sk-standin";
            GoogleGeminiHelper.error = "";
            form.Controls.Add(progressBar);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            standIn.Dispose();
        }

        private static DataRow[] Rows(DataSet ds) => ds.Tables[0].Rows.Cast<DataRow>().ToArray();

        private string Source(string name, string text)
        {
            string path = Path.Combine(TestSupport.NewFolder(), name);
            File.WriteAllText(path, text);
            return path;
        }

        // Adds a document through DevDiaryManager, as the Add Document dialog does, marked for the AI.
        private string AddMarkedDocument(string name, string sourcePath)
        {
            Assert.True(DevDiaryManager.AddDocument(1, "General", name, Path.GetFileName(sourcePath), sourcePath, name, "1", "", "General", false));
            string id = Rows(dm.getDocumentsList("1", name)).First()["DocumentID"].ToString();
            dm.UpdateDocument(id, "AddToLLM", "1");
            return id;
        }

        private long AddToLLM(string id) => (long)Rows(dm.getDocumentsList("1", null)).Single(r => r["DocumentID"].ToString() == id)["AddToLLM"];

        // As start.sh runs the program: its writer puts the stand-in's address into the program's
        // .config (here the runner's), and a key saved in Settings on a first start is read back
        // on the next.
        [Fact]
        public void KeyCheckAfterARestartReachesTheAddressStartShWrites()
        {
            string config = System.Reflection.Assembly.GetEntryAssembly().Location + ".config";
            string original = File.ReadAllText(config);
            string startSh = File.ReadAllText(Path.Combine(Path.GetDirectoryName(StandIn.StubsFolder), "start.sh"));
            try
            {
                Process writer = Process.Start(new ProcessStartInfo("python3", $"- \"{config}\" {standIn.BaseUrl}") { UseShellExecute = false, RedirectStandardInput = true });
                writer.StandardInput.Write(Regex.Match(startSh, "<<'PY'\n(.*?)\nPY\n", RegexOptions.Singleline).Groups[1].Value);
                writer.StandardInput.Close();
                writer.WaitForExit();
                foreach (string saved in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories))
                    File.Delete(saved);
                Settings.Default.Reload();
                Settings.Default.EnableOpenAI = true;
                Settings.Default.EnableGeminiAI = false;
                Settings.Default.OpenAIKey = "sk-standin";
                Settings.Default.Save();
                Settings.Default.Reload();
                Assert.True(TestSupport.Await(DBXCloudAccess.EnsureValidAPIKey()), DBXCloudAccess.LastError);
                // A setting nobody set keeps its default through the save.
                Assert.Equal("gpt-4o-mini", Settings.Default.OpenAIKeyModel);
            }
            finally
            {
                File.WriteAllText(config, original);
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void KeyCheckAcceptsGoodKeysAndReportsWhy()
        {
            Assert.True(TestSupport.Await(DBXCloudAccess.EnsureValidAPIKey()));
            Assert.Equal(0, DBXCloudAccess.LastErrorCode);

            Settings.Default.GeminiAIKey = "";
            Assert.False(TestSupport.Await(DBXCloudAccess.EnsureValidAPIKey()));
            Assert.NotEqual(0, DBXCloudAccess.LastErrorCode);
            Assert.Contains("Gemini API key", DBXCloudAccess.LastError);

            Settings.Default.GeminiAIKey = "wrong";
            Assert.False(TestSupport.Await(DBXCloudAccess.EnsureValidAPIKey()));
            Assert.Contains("did not accept", DBXCloudAccess.LastError);

            Settings.Default.EnableGeminiAI = false;
            Settings.Default.EnableOpenAI = true;
            Assert.True(TestSupport.Await(DBXCloudAccess.EnsureValidAPIKey()));
            Settings.Default["OpenAIBaseUrl"] = "http://127.0.0.1:1/";
            Assert.False(TestSupport.Await(DBXCloudAccess.EnsureValidAPIKey()));
            Assert.Contains("can't be reached", DBXCloudAccess.LastError);
        }

        [Fact]
        public void OpenAiPathEmbedsMarkedDocuments()
        {
            Settings.Default.EnableOpenAI = true;
            string docx = Path.Combine(TestSupport.NewFolder(), "design.docx");
            using (var doc = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                doc.AddMainDocumentPart().Document = new Word.Document(new Word.Body(new Word.Paragraph(new Word.Run(new Word.Text("Design of the rocket engine")))));
            }
            string pdf = Path.Combine(TestSupport.NewFolder(), "manual.pdf");
            var builder = new UglyToad.PdfPig.Writer.PdfDocumentBuilder();
            var font = builder.AddStandard14Font(UglyToad.PdfPig.Fonts.Standard14Fonts.Standard14Font.Helvetica);
            builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddText("Fuel pump manual", 12, new UglyToad.PdfPig.Core.PdfPoint(25, 700), font);
            File.WriteAllBytes(pdf, builder.Build());
            string rtf = Source("minutes.rtf", "{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\f0 Launch {\\b moved} to Friday\\par Crew ready}");
            string txt = Source("notes.txt", "Budget approved");
            string broken = Source("broken.pdf", "not a pdf");
            // A Word 97-2003 file, as a word processor saves it.
            string word97 = Path.Combine(Path.GetDirectoryName(StandIn.StubsFolder), "tests", "pump.doc");
            // Vectors whose numbers have different lengths: 0.5 and 0.25 in one, 0.447214 in the other.
            string drills = Source("drills.txt", "alpha alpha bravo charlie delta echo foxtrot golf hotel india juliet kilo lima mike");
            string radio = Source("radio.txt", "alpha november oscar papa quebec");
            string[] ids = { AddMarkedDocument("design", docx), AddMarkedDocument("manual", pdf), AddMarkedDocument("minutes", rtf), AddMarkedDocument("notes", txt), AddMarkedDocument("pump", word97),
                AddMarkedDocument("drills", drills), AddMarkedDocument("radio", radio), AddMarkedDocument("broken", broken) };

            OpenAIHelper.StartEmbeddingThread(progressBar);
            Assert.True(TestSupport.WaitUntil(() => AddToLLM(ids[7]) != 1));

            foreach (string id in ids.Take(7))
                Assert.Equal(10L, AddToLLM(id));
            Assert.Equal(2L, AddToLLM(ids[7]));
            Assert.Contains("The fuel pump runs at 40 bar." + Environment.NewLine + "Valve café test.", File.ReadAllText(Path.Combine(docFolder, "1", "pump_1.txt")));
            Assert.Equal("Design of the rocket engine", File.ReadAllText(Path.Combine(docFolder, "1", "design_1.txt")));
            Assert.Contains("Fuel pump manual", File.ReadAllText(Path.Combine(docFolder, "1", "manual_1.txt")));
            Assert.Equal("Launch moved to Friday" + Environment.NewLine + "Crew ready", File.ReadAllText(Path.Combine(docFolder, "1", "minutes_1.txt")));
            Assert.StartsWith("[", File.ReadAllText(Path.Combine(docFolder, "1", "notes_1.vect")));

            // The stored vectors read the same where the decimal separator is a comma.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.StartsWith("alpha alpha", TestSupport.Await(OpenAIHelper.SearchEmbeddings(dm.GetEmbeddingsList("1"), "alpha")));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RtfTextKeepsWordsAndLineBreaks()
        {
            Assert.Equal("Agenda" + Environment.NewLine + "Ship {it} on C:\\drive",
                OpenAIHelper.ConvertRtfToText("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}{\\b\\fs28 Agenda}\\par\r\nShip \\{it\\} on C:\\\\drive}"));
        }

        [Fact]
        public void GeminiPathEmbedsThenAnswersFromTheBestChunk()
        {
            string launch = AddMarkedDocument("launch", Source("launch.txt", "The launch window opens on Friday at noon.\nThe crew is ready."));
            string budget = AddMarkedDocument("budget", Source("budget.txt", "The budget for the quarter is ten thousand dollars."));
            string empty = AddMarkedDocument("empty", Source("empty.txt", ""));
            GoogleGeminiHelper.StartEmbeddingThreadFromUI(progressBar);
            Assert.True(TestSupport.WaitUntil(() => AddToLLM(empty) != 1 && AddToLLM(launch) != 1 && AddToLLM(budget) != 1));
            Assert.Equal(10L, AddToLLM(launch));
            Assert.Equal(LLMStatus_EmbeddingsFailed, AddToLLM(empty));
            Assert.Equal(2, dm.GetEmbeddingEntries(null).Count);

            string context = TestSupport.Await(GoogleGeminiHelper.SearchEmbeddings(dm.GetEmbeddingEntries("1"), "When does the launch window open?"));
            Assert.EndsWith("launch.txt", GoogleGeminiHelper.topMatches[0].fileName);
            Assert.True(GoogleGeminiHelper.topMatches[0].similarity > GoogleGeminiHelper.topMatches[1].similarity);
            Assert.StartsWith("The launch window", context);
            // Words on either side of a line break stay apart in the chunk.
            Assert.Contains("at noon. The crew", context);
            Assert.Equal("The launch window opens on Friday at noon.", TestSupport.Await(GoogleGeminiHelper.AskGeminiAsync("When does the launch window open?", context, null)));

            Settings.Default.GeminiAIKey = "bad";
            Assert.Null(TestSupport.Await(GoogleGeminiHelper.AskGeminiAsync("When?", context, null)));
            Assert.Contains("API key not valid", GoogleGeminiHelper.error);
        }

        [Fact]
        public void AllDocumentsPassEmbedsEligibleDocumentsAgain()
        {
            string id = AddMarkedDocument("launch", Source("launch.txt", "The launch window opens on Friday."));
            dm.UpdateDocument(id, "AddToLLM", "0");
            GoogleGeminiHelper.AllDocEmbeddingThreadFunctionWithProgressUpdate(progressBar);
            Assert.True(TestSupport.WaitUntil(() => AddToLLM(id) == 10));
            dm.UpdateDocument(id, "AddToLLM", "0");
            GoogleGeminiHelper.AllDocEmbeddingThreadFunctionWithProgressUpdate(progressBar);
            Assert.True(TestSupport.WaitUntil(() => AddToLLM(id) == 10));
            Assert.Single(dm.GetEmbeddingEntries(null));

            GoogleGeminiHelper.Init();
            dm.UpdateDocument(id, "AddToLLM", "0");
            CommonDataArea.AllDocEmbeddingTrigger.Set();
            Assert.True(TestSupport.WaitUntil(() => AddToLLM(id) == 10));
        }

        [Fact]
        public void TempFilesAreFiledIntoTheMatchingProjectOrRefused()
        {
            Assert.True(dm.AddProject("Rocket", "engine fuel pump design", "2026-01-01", 0));
            string rocketId = Rows(dm.getProjectsList("Rocket", true)).Single()["PojectID"].ToString();
            Assert.True(DevDiaryManager.AddTempFile(0, "General", "pump.csv", "pump.csv", Source("pump.csv", "part,fuel pump\nengine,design"), "pump.csv", "", "", "", "TempFiles", false));
            Assert.True(DevDiaryManager.AddTempFile(0, "General", "pic.gif", "pic.gif", Source("pic.gif", "GIF"), "pic.gif", "", "", "", "TempFiles", false));
            Assert.True(DevDiaryManager.AddTempFile(0, "General", "gone.pdf", "gone.pdf", "https://example.org/gone.pdf", "gone.pdf", "", "", "", "TempFiles", true));
            DataRow[] temps = Rows(dm.getTempList(null, null));
            Assert.Equal("https://example.org/gone.pdf", temps.Single(r => (string)r["DocumentName"] == "gone.pdf")["DocumentURI"]);

            Assert.True(TestSupport.Await(DevDiaryManager.ProcessSingleFile(temps.Single(r => (string)r["DocumentName"] == "pump.csv"), true)));
            DataRow filed = Rows(dm.getDocumentsList(rocketId, null)).Single();
            Assert.Equal("\\" + rocketId + "\\pump.csv", filed["DocumentURI"]);
            Assert.True(File.Exists(Path.Combine(docFolder, rocketId, "pump.csv")));

            DataRow gif = temps.Single(r => (string)r["DocumentName"] == "pic.gif");
            Assert.False(TestSupport.Await(DevDiaryManager.ProcessSingleFile(gif, true)));
            Assert.StartsWith("Unsupported file type", DevDiaryManager.lastError);
            Assert.True(dm.IsTempfileMarkedFailed(gif["DocumentID"].ToString()));
            // The original name stays in Notes, where Copy Out takes the file name from.
            Assert.Equal("pic.gif", Rows(dm.getTempList(null, "pic")).Single()["Notes"]);
            DataRow big = temps.Single(r => (string)r["DocumentName"] == "pic.gif");
            File.WriteAllBytes(Path.Combine(docFolder, "0", "pic.gif"), new byte[10485761]);
            Assert.False(TestSupport.Await(DevDiaryManager.ProcessSingleFile(big, true)));
            Assert.StartsWith("File size exceeds 10 MB", DevDiaryManager.lastError);
            File.Delete(Path.Combine(docFolder, "0", "pic.gif"));
            Assert.False(TestSupport.Await(DevDiaryManager.ProcessSingleFile(big, true)));
            Assert.StartsWith("File not found", DevDiaryManager.lastError);
        }

        [Fact]
        public void TempFilePassWithNoRowsSignalsCompletion()
        {
            CommonDataArea.TempFileProcessingComplted.Reset();
            DevDiaryManager.StartTempFileProcessingThread();
            Assert.True(CommonDataArea.TempFileProcessingComplted.WaitOne(TimeSpan.FromSeconds(20)));

            // A pass whose progress report fails (the collecting dialog was closed) doesn't stop
            // the passes after it.
            var reported = new System.Threading.ManualResetEvent(false);
            CommonDataArea.progressCallback = (percent, message) => { reported.Set(); throw new ObjectDisposedException("GDriveFileCollect"); };
            CommonDataArea.TempFileProcessingTrigger.Set();
            Assert.True(reported.WaitOne(TimeSpan.FromSeconds(20)));
            System.Threading.Thread.Sleep(1000);
            CommonDataArea.progressCallback = null;
            CommonDataArea.TempFileProcessingComplted.Reset();
            CommonDataArea.TempFileProcessingTrigger.Set();
            Assert.True(CommonDataArea.TempFileProcessingComplted.WaitOne(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void AudioIsUploadedAndTurnedIntoMinutes()
        {
            string wav = TestSupport.WriteWav(Path.Combine(TestSupport.NewFolder(), "meeting.wav"), 2);
            string uploadUrl = TestSupport.Await(GoogleGeminiHelper.StartResumableUploadAsync(wav));
            string fileUri = TestSupport.Await(GoogleGeminiHelper.UploadFileAsync(wav, uploadUrl));
            GoogleGeminiHelper.highlights = true;
            GoogleGeminiHelper.tasks = false;
            string minutes = TestSupport.Await(GoogleGeminiHelper.GenerateContentFromAudioFileAsync(fileUri, CommonDataArea.TransciptMode.Summary));
            Assert.StartsWith("**Subject: Recording of 4 seconds**", minutes);
            Assert.Contains("## Summary", minutes);
            Assert.Contains("2 second(s) are near silence", minutes);
            Assert.Contains("**Highlights**", minutes);
            Assert.DoesNotContain("**Tasks**", minutes);
        }

        [Fact]
        public void DocumentOperations()
        {
            string spec = Source("spec.txt", "spec");
            Assert.True(DevDiaryManager.AddDocument(1, "General", "Spec", "spec.txt", spec, "d", "1", "", "Design", false));
            Assert.True(DevDiaryManager.AddDocument(1, "General", "Site", "", "https://example.org", "d", "1", "", "Design", true));
            Assert.True(DevDiaryManager.AddEncDocument(1, "General", "Secret", "secret.txt", Source("secret.txt", "classified"), "pw123456", "d", "1", "", "Design", false));
            Assert.True(DevDiaryManager.AddCodeDocument(1, "General", "Main", "Main.cs", Source("Main.cs", "class A {}"), "entry", "C#", false));
            Assert.True(DevDiaryManager.AddCodeDocument(1, "General", "Gist", "", "https://example.org/gist", "gist", "C#", true));
            Assert.NotNull(DevDiaryManager.AddCodeSnipet(1, "General", "Loop", "for(;;){}", "C#"));
            Assert.NotNull(DevDiaryManager.AddNotes(1, "General", "Standup", "said hello", "PlainNotes"));
            Assert.True(DevDiaryManager.AddUrl(1, "General", "Docs", "https://example.org/docs", "n", "TechDoc"));
            Assert.True(DevDiaryManager.AddAudioMinutes(1, "General", "Sync", "sync.wav", TestSupport.WriteWav(Path.Combine(TestSupport.NewFolder(), "sync.wav"), 1), "weekly", "Minutes"));
            Assert.True(DevDiaryManager.AddMinutes(1, "General", "Kickoff", "", "https://docs.google.com/document/d/abc/edit", "Ann", "", "", "Minutes", true, DocumentTypes.Minutes));

            DataRow[] docs = Rows(dm.getDocumentsList("1", null));
            Assert.Equal("classified", DecryptStored(docs.Single(r => (string)r["DocumentName"] == "Secret")));
            Assert.Equal("https://example.org", docs.Single(r => (string)r["DocumentName"] == "Site")["DocumentURI"]);
            Assert.Equal("https://docs.google.com/document/d/abc/edit", Rows(dm.getMinutesList("1", "Kickoff")).Single()["DocumentURI"]);
            Assert.Equal("https://example.org/gist", Rows(dm.getCodeList("1", "Gist")).Single()["DocumentURI"]);
            Assert.Equal(3, Rows(dm.getCodeList("1", null)).Length);
            Assert.Equal("https://example.org/docs", Rows(dm.getURLList("1", null)).Single()["Url"]);
            DataRow audio = Rows(dm.getMinutesList("1", "Sync")).Single();
            Assert.Contains("Sync", new RichTextBox { Rtf = File.ReadAllText(docFolder + audio["DocumentURI"]) }.Text);

            DataRow specRow = docs.Single(r => (string)r["DocumentName"] == "Spec");
            Assert.True(DevDiaryManager.UpdateDocument(specRow["DocumentID"].ToString(), "1", "General", "Spec v2", "new desc", "TechDoc", DocumentTypes.Documents));
            Assert.Equal("TechDoc", Rows(dm.getDocumentsList("1", "Spec v2")).Single()["Category"]);
            TestSupport.Dialogs(() => DevDiaryManager.DeleteDocument(specRow["DocumentID"].ToString(), specRow["DocumentURI"].ToString()), f => { f.DialogResult = DialogResult.Yes; return false; });
            Assert.Empty(Rows(dm.getDocumentsList("1", "Spec")));

            Settings.Default.DbVersion = 0;
            DevDiaryManager.DbUpdate();
            Assert.Equal(11, Settings.Default.DbVersion);
            Assert.DoesNotContain(Rows(dm.getCatogoryList(null)), r => (string)r["CatogoryName"] == "TempFiles");

            string old = Path.Combine(docFolder, "DevDiary-01-01-2020.db3");
            File.WriteAllText(old, "old backup");
            File.SetCreationTime(old, DateTime.Now.AddDays(-10));
            Assert.True(DevDiaryManager.TakeDBBackup());
            DevDiaryManager.RemoveOldDBBackups();
            Assert.True(File.Exists(Path.Combine(docFolder, "DevDiary-" + DateTime.Now.ToString("dd-MM-yyyy") + ".db3")));
            Assert.Equal(File.Exists(old), File.GetCreationTime(old) > DateTime.Now.AddDays(-5));
            Assert.True(File.Exists(TestSupport.DbPath));
        }

        private string DecryptStored(DataRow row)
        {
            string target = Path.Combine(TestSupport.NewFolder(), "out.txt");
            EncryptDecryptFile.DecryptFile(docFolder + row["DocumentURI"], target, "pw123456");
            return File.ReadAllText(target);
        }
    }
}
