using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevDiaryControls.Controllers;
using DevDiaryControls.Properties;
using Xunit;
using static DevDiaryControls.Tests.TestSupport;

namespace DevDiaryControls.Tests
{
    public class AiScreenTests : IDisposable
    {
        private readonly StandIn standIn = new StandIn();
        private readonly DataManager dm;
        private readonly Form form = new Form { Width = 1400, Height = 900 };
        private readonly MainControl main;

        public AiScreenTests()
        {
            FreshDatabase();
            dm = new DataManager();
            Settings.Default.DocFolder = NewFolder();
            Settings.Default.User = "ann";
            Settings.Default.UserName = "Ann";
            Settings.Default.EnableOpenAI = false;
            Settings.Default.EnableGeminiAI = true;
            Settings.Default.GeminiAIKey = "AIzaStandInKey";
            CommonDataArea.selectedProject = null;
            GoogleGeminiHelper.error = "";
            main = new MainControl();
            form.Controls.Add(main);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            standIn.Dispose();
        }

        private Control Screen => Find<Panel>(main, "panelControlHolder").Controls.Cast<Control>().Single();

        [Fact]
        public void AskMeAnswersFromAnEmbeddedDocument()
        {
            string source = Path.Combine(NewFolder(), "launch.txt");
            File.WriteAllText(source, "The launch window opens on Friday at noon. The crew is ready.");
            DevDiaryManager.AddDocument(1, "General", "launch", "launch.txt", source, "plan", "1", "", "General", false);
            dm.UpdateDocument(dm.getLastDocumentId(), "AddToLLM", "1");
            GoogleGeminiHelper.StartEmbeddingThreadFromUI(null);
            Assert.True(WaitUntil(() => dm.GetEmbeddingEntries(null).Count == 1));

            Click(main, "buttonAskMe");
            Find<TextBox>(Screen, "textBoxQuestion").Text = "When does the launch window open?";
            Click(Screen, "buttonAsk");
            RichTextBox conversation = Find<RichTextBox>(Screen, "richTextBoxConversation");
            Assert.True(WaitUntil(() => conversation.Text.Contains("opens on Friday at noon")));
            Assert.Contains("launch.txt", Find<LinkLabel>(Screen, "linkLabelFileName").Text);
        }

        [Fact]
        public void AddedAudioMinutesAreTranscribed()
        {
            string wav = WriteWav(Path.Combine(NewFolder(), "sync.wav"), 2);
            DevDiaryManager.AddAudioMinutes(1, "General", "Sync", "sync.wav", wav, "weekly", "Minutes");
            Click(main, "Minutes");
            DataGridView grid = AllControls(Screen).OfType<DataGridView>().First();
            Assert.True(WaitUntil(() => grid.Rows.Count > 0));
            grid.Rows[0].Selected = true;
            Handler(Screen, "transcribeToolStripMenuItem_Click", null, EventArgs.Empty);
            TranscribeForm transcribe = CommonDataArea.transcribeForm;
            Assert.True(WaitUntil(() => transcribe.Visible));
            Click(transcribe, "buttonStart");

            string Status() => dm.getMinutesList(null, "Sync").Tables[0].Rows[0]["AudioStatus"].ToString();
            Assert.True(WaitUntil(() => Status() == "4" || Status() == "3", 60));
            Assert.Equal("4", Status());
            DataRow minutes = dm.getMinutesList(null, "Sync").Tables[0].Rows[0];
            Assert.Equal("Recording of 4 seconds", minutes["Desc"]);
            string rtf = Settings.Default.DocFolder + minutes["DocumentURI"];
            Assert.Contains("Discussion Details", new RichTextBox { Rtf = File.ReadAllText(rtf) }.Text);
            transcribe.Close();

            // Transcribing again offers the raw transcript kept beside the minutes.
            grid.Rows[0].Selected = true;
            Handler(Screen, "transcribeToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(WaitUntil(() => CommonDataArea.transcribeForm.Visible));
            Assert.True(Find<CheckBox>(CommonDataArea.transcribeForm, "checkBoxUseExistingTranscript").Checked);
            CommonDataArea.transcribeForm.Close();
        }
    }
}
