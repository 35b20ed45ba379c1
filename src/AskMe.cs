/*
 * Answers a typed question from stored embedding rows for the selected project and appends the
 * exchange to a read-only conversation box. A helper searches the rows for relevant context, and a
 * generative model then answers using that context and, optionally, the conversation so far. The
 * Ask button runs the Gemini path; the OpenAI path follows the same steps with its own helper.
 * Each request starts a WinForms timer that cycles the progress bar while the awaits run, and
 * every exit after it starts stops it and sets the bar to 0. Top matches fill a link label whose
 * link data are opened through the shell, while other buttons clear or save the conversation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevDiaryControls;
using DevDiaryControls.Common;
using DevDiaryControls.Properties;

namespace DevDiaryControls
{
    public partial class AskMe : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first so linkLabelFileName exists; the LinkClicked handler
        /// is attached once here and serves every link added later by PopulateLinkLabel or
        /// ConfigureLinkLabel.
        /// </summary>
        public AskMe()
        {
            InitializeComponent();
            linkLabelFileName.LinkClicked += (sender, e) =>
            {
                // LinkData is the string given when the link was added, a file name or path, so
                // ToString returns that value for OpenLink.
                OpenLink(e.Link.LinkData.ToString());
            };
        }

        //-------------- OPEN AI -------------------------
        private async void OpenAIAskMe()
        {
            // Declared outside the try, so the catch can stop it.
            Timer progressTimer = null;
            try
            {
                LogWrite.WriteLogTranscribe("Ask Me Question started");
                // Questions shorter than 4 characters stop before any database or network work;
                // for example "why" (3) shows the prompt, while "why?" (4) goes on.
                if (textBoxQuestion.Text.Length < 4)
                {
                    LogWrite.WriteLogTranscribe("Ask Me Question started");
                    MessageBox.Show("Please enter a question");
                    return;
                }

                DataManager dbm = new DataManager();
                string projectId = null;
                // With no selected project, projectId stays null and is passed as null to
                // GetEmbeddingsList.
                if (CommonDataArea.selectedProject != null)
                {
                    projectId = CommonDataArea.selectedProject.Value.ToString();
                    LogWrite.WriteLogTranscribe("Selected project " + projectId);

                }

                List<DataRow> rows = dbm.GetEmbeddingsList(projectId);
                // An empty list returns before the progress timer is created, so there is nothing
                // to stop on this path.
                if (rows.Count == 0)
                {
                    MessageBox.Show("No embeddings found for the selected project->" + rows.Count);
                    return;
                }

                LogWrite.WriteLogTranscribe("Ask Me Embedding found"+ rows.Count);  

                string question = textBoxQuestion.Text;

                // A WinForms Timer raises Tick on the UI thread, so the lambda can set
                // progressBar1.Value directly while the awaits below are pending.
                progressTimer = new Timer();
                progressTimer.Interval = 100;
                int progress = 0;
                progressTimer.Tick += (s, ev) =>
                {
                    // The captured counter runs 1 to 100 and wraps to 0 when it reaches 101,
                    // keeping it inside the bar's range; at 100 ms a tick, one sweep takes about
                    // ten seconds.
                    progress++;
                    if (progress > 100)
                    {
                        progress = 0;
                    }

                    progressBar1.Value = progress;
                };
                progressTimer.Start();


                
                LogWrite.WriteLogTranscribe("Searching for embeddings");
                // The error is cleared before each helper call so that CheckForError reflects only
                // this call.
                OpenAIHelper.error = null;
                string relevantContext = await OpenAIHelper.SearchEmbeddings(rows, question);
                if (string.IsNullOrEmpty(relevantContext))
                {
                    // When CheckForError returns true, the no-match message is skipped, and the
                    // timer is still stopped before returning.
                    if (!OpenAIHelper.CheckForError())
                    {
                        MessageBox.Show("No document found that matches the context of the given question.");
                        LogWrite.WriteLogTranscribe("No document found that matches the context of the given question.");
                    }


                    progressTimer.Stop();
                    progressBar1.Value = 0;
                    return;
                }

                string conversationHistory = null;
                // With history checked, the whole plain text of the conversation box, without
                // colors or bold, is sent along with the question.
                if (checkBoxHistory.Checked)
                {
                    conversationHistory = richTextBoxConversation.Text;
                }
                LogWrite.WriteLogTranscribe("Asking GPT");
                OpenAIHelper.error = null;
                var answer = await OpenAIHelper.AskGPT(question, relevantContext, conversationHistory);

                // A null answer still reaches DisplayConversation, and since concatenating null
                // gives an empty string, it shows as "DBX: " with nothing after it.
                if (answer == null && !OpenAIHelper.CheckForError())
                {
                    MessageBox.Show("Something went wrong!!!");
                }
                DisplayConversation(question, answer);
                ScrollConversationToBottom();
                progressTimer.Stop();
                progressBar1.Value = 0;
                // The question box is emptied only after an answer is displayed; on the no-match
                // path the text stays for editing.
                textBoxQuestion.Text = "";
            }
            catch (Exception ex)
            {
                // The null-conditional stop covers exceptions thrown before the timer was created.
                progressTimer?.Stop();
                progressBar1.Value = 0;
                MessageBox.Show("An error occurred: " + ex.Message);
            }


        }
        //-------------- GOOGLE AI -------------------------
        private async void GeminiAIAskMe()
        {
            // Declared outside the try, so the catch can stop it.
            Timer progressTimer = null;
            try
            {

                string conversationHistory = null;
                // The API key check is awaited before the question length check, so a bad key is
                // reported even for an empty question.
                if (!await DBXCloudAccess.EnsureValidAPIKey())
                {
                    MessageBox.Show("No valid API key found . Go to Settings->GenAI and fix t");
                    return;

                }
                LogWrite.WriteLogTranscribe("Ask Me Question started");
                // Same 4-character minimum as the OpenAI path.
                if (textBoxQuestion.Text.Length < 4)
                {
                    LogWrite.WriteLogTranscribe("Ask Me Question started");
                    MessageBox.Show("Please enter a question");
                    return;
                }
                
                DataManager dbm = new DataManager();
                string projectId = null;
                if (CommonDataArea.selectedProject != null)
                {
                    projectId = CommonDataArea.selectedProject.Value.ToString();
                    LogWrite.WriteLogTranscribe("Selected project " + projectId);

                }

                // Rows come from GetEmbeddingEntries. An empty list stops the request before the
                // progress timer starts.
                List<DataRow> rows = dbm.GetEmbeddingEntries(projectId);
                if (rows.Count == 0)
                {
                    MessageBox.Show("No embeddings found for the selected project->" + rows.Count);
                    return;
                }
                LogWrite.WriteLogTranscribe("Ask Me Embedding found" + rows.Count);
                string question = textBoxQuestion.Text;

                progressTimer = new Timer();
                progressTimer.Interval = 100;
                int progress = 0;
                progressTimer.Tick += (s, ev) =>
                {
                    progress++;
                    if (progress > 100)
                    {
                        progress = 0;
                    }

                    progressBar1.Value = progress;
                };
                progressTimer.Start();


                LogWrite.WriteLogTranscribe("Searching for embeddings");
                GoogleGeminiHelper.error = null;

                string relevantContext = null;
                string promptSearch = "";

                // The search prompt is built from tagged lines, "[User=...]", "[Time=yyyy-MM-dd
                // HH:mm:ss]" and "[Question=...]", each ending in CRLF.
                string currentDate =  DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string userName = Settings.Default.UserName;

                // User names of 2 characters or fewer are left out, so the prompt then starts with
                // the Time line.
                if (userName.Length > 2)
                {
                    promptSearch += "[User=" + userName + "]\r\n";
                }
                promptSearch += "[Time=" + currentDate + "]\r\n";
                promptSearch +=  "[Question=" + question + "]\r\n";

                // With history checked, the search text is the prompt, a marker line and the full
                // conversation, so earlier turns also steer which rows match.
                if (checkBoxHistory.Checked)
                {
                    conversationHistory = promptSearch + "\r\n Conv History-->\r\n" + richTextBoxConversation.Text;
                    relevantContext = await GoogleGeminiHelper.SearchEmbeddings(rows, conversationHistory);                   
                }
                else
                {                    
                    relevantContext = await GoogleGeminiHelper.SearchEmbeddings(rows, promptSearch);                    
                }

                // The link label is refreshed from topMatches before the empty-context check, so
                // matches are listed even when no context comes back.
                PopulateLinkLabel();
                
                if (string.IsNullOrEmpty(relevantContext))
                {
                    if (!GoogleGeminiHelper.CheckForError())
                    {
                        MessageBox.Show("No document found that matches the context of the given question.");
                        LogWrite.WriteLogTranscribe("No document found that matches the context of the given question.");
                    }


                    progressTimer.Stop();
                    progressBar1.Value = 0;
                    return;
                }

                // conversationHistory is overwritten here: the search got prompt plus history, but
                // AskGeminiAsync receives only the raw conversation text, or null when unchecked.
                if (checkBoxHistory.Checked)
                {
                    conversationHistory = richTextBoxConversation.Text;
                }
                LogWrite.WriteLogTranscribe("Asking GPT");
                GoogleGeminiHelper.error = null;
                var answer = await GoogleGeminiHelper.AskGeminiAsync(question, relevantContext, conversationHistory);
                if (answer == null && !GoogleGeminiHelper.CheckForError())
                {
                    // The message includes GoogleGeminiHelper.error.
                    MessageBox.Show("Something went wrong!!!\r\n-->" + GoogleGeminiHelper.error);
                }
                DisplayConversation(question, answer);

                ScrollConversationToBottom();


                progressTimer.Stop();
                progressBar1.Value = 0;
                textBoxQuestion.Text = "";


            }
            catch (Exception ex)
            {
                progressTimer?.Stop();
                progressBar1.Value = 0;
                MessageBox.Show("An error occurred: " + ex.Message);
            }


        }



        //-------------------------------------------------
        private void ConfigureLinkLabel(LinkLabel linkLabel, string path)
        {
            // The label text becomes the path itself, and a single link spanning the whole text
            // carries the path as its data.
            linkLabel.Text = path;
            // Old link ranges are removed first because they index into the previous text.
            linkLabel.Links.Clear();
            linkLabel.Links.Add(0, linkLabel.Text.Length, path);
        }

        private void OpenLink(string linkPath)
        {
            try
            {
                // The ordinal, case-insensitive prefix test matches "http", "HTTPS" and the like;
                // both branches use UseShellExecute so Windows picks the browser or associated
                // program.
                if (linkPath.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    // It's a URL, open in the default web browser
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = linkPath,
                        UseShellExecute = true
                    });
                }
                else
                {
                    // It's a file path, open in the default associated program
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = linkPath,
                        UseShellExecute = true
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures such as a missing file end here with a message instead of leaving the
                // LinkClicked handler.
                MessageBox.Show("Failed to open the link: " + ex.Message);
            }
        }
        //------------------------------------
        private async void buttonAsk_Click(object sender, EventArgs e)
        {
           // GeminiAIAskMe is async void and not awaited; its own catch reports failures, so this
           // handler returns at once.
           GeminiAIAskMe();
        }
        public void PopulateLinkLabel()
        {
            try
            {
                // Links are cleared before the text is reset because each link is an index range
                // into the old text.
                linkLabelFileName.Links.Clear();
                linkLabelFileName.Text = "Top Matches:\n";

                foreach (var match in GoogleGeminiHelper.topMatches)
                {
                    // For example fileName "notes.txt" with similarity 0.8734 gives "File:
                    // notes.txt, Similarity: 0.87".
                    string topMatchText = string.Format("File: {0}, Similarity: {1:F2}", match.fileName, match.similarity);
                    string link = match.fileName;
                    // Append topMatchText to the LinkLabel; its link starts where it was appended,
                    // even when an earlier line reads the same.
                    int start = linkLabelFileName.Text.Length;
                    // The link length covers only topMatchText, so the trailing newline is not
                    // clickable; the header "Top Matches:\n" is 13 characters, so the first link
                    // starts at 13.
                    linkLabelFileName.Text += topMatchText + "\n";

                    // Add link for each match
                    linkLabelFileName.Links.Add(start, topMatchText.Length, link);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to populate links: " + ex.Message);
            }
        }



        private void DisplayConversation(string userMessage, string botMessage)
        {
            // The user line goes in red as plain text; the bot line goes in blue through
            // AddFormattedMessage, which turns paired ** markers into bold.
            AddMessage("User: " + userMessage, Color.Red);
            AddFormattedMessage("DBX: " + botMessage, Color.Blue);
        }
        private void AddMessage(string message, Color color)
        {
            try
            {
                // Placing a zero-length selection at the end makes SelectionColor apply to the
                // appended text, and resetting to ForeColor keeps later appends from inheriting
                // the color.
                richTextBoxConversation.SelectionStart = richTextBoxConversation.TextLength;
                richTextBoxConversation.SelectionLength = 0;


                richTextBoxConversation.SelectionColor = color;
                richTextBoxConversation.AppendText(message + Environment.NewLine);
                richTextBoxConversation.SelectionColor = richTextBoxConversation.ForeColor;
            }
            catch ( Exception ex)
            {
                LogWrite.WriteLogTranscribe("Ask me error inAddMessage" + ex.Message);
            }

        }

        private void AddFormattedMessage(string message, Color color)
        {
            try
            {
                richTextBoxConversation.SelectionStart = richTextBoxConversation.TextLength;
                richTextBoxConversation.SelectionLength = 0;
                richTextBoxConversation.SelectionColor = color;

                // The loop walks pairs of ** markers: "DBX: a **b** c" appends "DBX: a " regular,
                // "b" bold, then " c" regular through the no-marker branch.
                int startIndex = 0;
                while (startIndex < message.Length)
                {
                    int boldStartIndex = message.IndexOf("**", startIndex);

                    if (boldStartIndex == -1)
                    {
                        richTextBoxConversation.SelectionFont = new Font(richTextBoxConversation.Font, FontStyle.Regular);
                        richTextBoxConversation.AppendText(message.Substring(startIndex));
                        break;
                    }
                    if (boldStartIndex != -1)
                    {
                        if (boldStartIndex > startIndex)
                        {
                            richTextBoxConversation.SelectionFont = new Font(richTextBoxConversation.Font, FontStyle.Regular);
                            richTextBoxConversation.AppendText(message.Substring(startIndex, boldStartIndex - startIndex));
                        }

                        // An opening ** with no closing one appends the rest, asterisks included,
                        // in regular font and stops.
                        int boldEndIndex = message.IndexOf("**", boldStartIndex + 2);
                        if (boldEndIndex == -1)
                        {
                            richTextBoxConversation.SelectionFont = new Font(richTextBoxConversation.Font, FontStyle.Regular);
                            richTextBoxConversation.AppendText(message.Substring(boldStartIndex));
                            break;
                        }

                        string boldText = message.Substring(boldStartIndex + 2, boldEndIndex - (boldStartIndex + 2));

                        richTextBoxConversation.SelectionFont = new Font(richTextBoxConversation.Font, FontStyle.Bold);
                        richTextBoxConversation.AppendText(boldText);

                        // startIndex skips past the closing marker; if the message ends right
                        // there, the loop exits with startIndex equal to the length.
                        startIndex = boldEndIndex + 2;
                    }
                }

                // Every bot message ends with a newline so the next "User:" line starts on its own
                // line.
                richTextBoxConversation.AppendText(Environment.NewLine);
                richTextBoxConversation.SelectionColor = richTextBoxConversation.ForeColor;
            }
            catch (Exception ex)
            {
               LogWrite.WriteLogTranscribe("Ask me error in AddMessage: " + ex.Message);
            }
        }

        private void ScrollConversationToBottom()
        {
            try
            {
                // The caret is moved to the end before ScrollToCaret so the newest exchange is
                // visible.
                richTextBoxConversation.SelectionStart = richTextBoxConversation.TextLength;
                richTextBoxConversation.ScrollToCaret();
            }
            catch(Exception ex)
            {
                LogWrite.WriteLogTranscribe("Ask me error ScrollConversationToBottom" + ex.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Emptying the box also empties the history that the next request sends when the
            // checkbox is on.
            richTextBoxConversation.Text = "";
            linkLabelFileName.Links.Clear();
            linkLabelFileName.Text = "";
        }

        private void button2_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Rich Text Format|*.rtf|All Files|*.*";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog.FileName;
                    // Rtf keeps the red, blue and bold formatting; StreamWriter replaces any
                    // existing file at that path.
                    string rtfContent = richTextBoxConversation.Rtf;
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        writer.Write(rtfContent);
                    }
                    MessageBox.Show("File saved successfully.");
                }
            }
        }
    }
}
