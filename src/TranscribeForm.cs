/*
 * Turns a batch of recorded minutes into text with Gemini and appends the text to each document's
 * RTF file, driven from a small WinForms dialog. Load fetches the rows for docID and offers to
 * reuse a raw transcript that is already saved. Start reads the mode radio buttons and launches
 * TranscribeFiles on a new thread, which starts GeminiTranscribe to walk the rows in order. For
 * each row, the audio is uploaded and transcribed (or the saved .txt is read), the subject goes to
 * the DESC column, the formatted text is appended to the RTF, and AudioStatus moves from
 * INPROGRESS to COMPLETED or FAILED. The worker reports through shared static status strings,
 * which a one-second timer copies into the label.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DevDiaryControls.Common;
using Newtonsoft.Json;
using static DevDiaryControls.CommonDataArea;
using System.IO;
using Drawing = System.Drawing;
using static DevDiaryControls.GoogleGeminiHelper;

namespace DevDiaryControls
{
    public partial class TranscribeForm : Form
    {
       
        /// <summary>
        /// Must be set before the form is shown, because Load passes it to getFilesToTranscribe.
        /// </summary>
        public string docID;
        /// <summary>
        /// Used only by Load; GeminiTranscribe creates its own DataManager instances.
        /// </summary>
        DataManager dataMan;

        /// <summary>
        /// Stays null until Load runs; Start refuses to begin when it is null or has no rows.
        /// </summary>
        DataTable filesToTranscribe = null;

        /// <summary>
        /// Path of the first row's raw transcript; Load uses it to decide whether to offer the
        /// reuse checkbox.
        /// </summary>
        string transcript;

        /// <summary>
        /// Must be assigned by the caller, since buttonCancel_Click calls refreshList on it without
        /// a null check.
        /// </summary>
        public MinutesList parent;
        /// <summary>
        /// A WinForms timer, so its Tick runs on the UI thread and can touch the controls directly.
        /// </summary>
        System.Windows.Forms.Timer progressBarUpdateTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Overwritten from the radio buttons on every Start, so this default only matters before
        /// the first click.
        /// </summary>
        CommonDataArea.TransciptMode mode = CommonDataArea.TransciptMode.Regular;
 
        public TranscribeForm()
        {
            InitializeComponent();

            // Initialize the timer and progress bar
            progressBarUpdateTimer.Interval = 1000; // Update progress bar value every second
            progressBarUpdateTimer.Tick += ProgressBarUpdateTimer_Tick;
            // The bar shows activity, not real progress: the timer adds 1 per second and wraps, so
            // one lap takes about 100 seconds.
            progressBar1.Maximum = 100; // Maximum value for the progress bar
        
            // Starts unchecked; Load checks it again when a saved transcript exists.
            this.checkBoxUseExistingTranscript.Checked = false;
        }

        // Handle the timer tick event to update the progress bar
        private void ProgressBarUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Raising the value from 99 to 100 is still within Maximum, and the wrap below brings
            // it back to 0.
            progressBar1.Value += 1; // Increment progress bar value by 1
            if (progressBar1.Value >= 100)
            {
                progressBar1.Value = 0; // Reset progress bar value if it reaches the maximum
            }
            // The worker thread only writes this shared string, and the label shows it on the next
            // tick.
            labelStatus.Text = fileTransProcessInProgress;
            // Once the worker reports "Completed", the bar is held at 0 on every tick until
            // StopProgress stops the timer.
            if (fileTransProcessInProgress.Contains("Completed"))
            {
                progressBar1.Value = 0;
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            LogWrite.WriteLogTranscribe("Transcribe button pressed");

           
            // Enhanced and Summary are tested after Regular; when neither Regular nor Enhanced is
            // checked, Summary is used.
            if (this.radioButtonRegular.Checked) mode = CommonDataArea.TransciptMode.Regular;
            else if (this.radioButtonEnhanced.Checked) mode = CommonDataArea.TransciptMode.Enhnaced;
            else mode = CommonDataArea.TransciptMode.Summary;

            LogWrite.WriteLogTranscribe("Selected mode->"+mode.ToString());
            // transcribeThread is a shared static field, so one batch at a time is allowed across
            // all instances of this form.
            if (transcribeThread == null || !transcribeThread.IsAlive)
            {
                if (filesToTranscribe != null && filesToTranscribe.Rows.Count > 0)
                {
                    // The lambda reads filesToTranscribe when the thread runs, so these are the
                    // rows that Load fetched.
                    transcribeThread = new Thread(() => TranscribeFiles(this.filesToTranscribe));
                    transcribeThread.Start();

                    // Start the timer to update the progress bar
                    progressBarUpdateTimer.Start();
                    // Start stays disabled until StopProgress enables it again at the end of the
                    // batch or on failure.
                    buttonStart.Enabled = false;

                }
                else
                {
                    MessageBox.Show("No files found for transcription.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Clears the shared form reference when there is nothing to transcribe.
                    transcribeForm = null;
                }
            }
            else
            {
                LogWrite.WriteLogTranscribe("Previous thread is running->" + mode.ToString());
                if (MessageBox.Show("A previous transcribe operation running.\r\n Do you want abort that task?", "Transcribe", MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    LogWrite.WriteLogTranscribe("Previous thread Aborting");
                    // After aborting, the user has to press Start again; this click does not start
                    // a new batch.
                    transcribeThread.Abort();
                    MessageBox.Show("Try start again");
                }
            }


        }

        /// <summary>
        /// Lines starting with "##" become subheadings, and "**" pairs inside other lines become
        /// bold runs. Any exception is logged and swallowed, so whatever was already inserted stays
        /// in the handler and the caller still saves it.
        /// </summary>
        public static void InsertFormattedText(RTFFileHandler rtfHandler, string transcriptionText)
        {
            try
            {
                // Split the transcription text by lines to apply line-specific formatting
                string[] lines = transcriptionText.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                // RemoveEmptyEntries drops blank lines, so the spacing comes only from the
                // explicit InsertLineBreak calls.
                foreach (var line in lines)
                {
                    // Only the first two characters are removed, so "### Notes" becomes the
                    // subheading "# Notes".
                    if (line.StartsWith("##"))
                    {
                        // Handle heading and subheading formatting

                        // Remove '##' and trim the text
                        string subheadingText = line.Substring(2).Trim();

                        // Insert line breaks before and after the subheading
                        rtfHandler.InsertLineBreak();
                        rtfHandler.InsertSubheading(subheadingText);
                        rtfHandler.InsertLineBreak();
                    
                    }
                    else
                    {
                        // Handle inline bold text

                        int index = 0;
                        while (index < line.Length)
                        {
                            // Example "Plan **draft** ready": boldStart is 5, so "Plan " is
                            // inserted; the closing "**" is at 12, so the bold text is "draft";
                            // index becomes 14, and " ready" is inserted as plain text.
                            int boldStart = line.IndexOf("**", index);
                            if (boldStart == -1)
                            {
                                // Insert the remaining text after the last bold section
                                string normalText = line.Substring(index);
                                rtfHandler.InsertText(normalText);
                                break;
                            }

                            // Insert the normal text before the bold section
                            if (boldStart > index)
                            {
                                string normalText = line.Substring(index, boldStart - index);
                                rtfHandler.InsertText(normalText);
                            }

                            int boldEnd = line.IndexOf("**", boldStart + 2);
                            // An unmatched "**" is written out literally together with the rest of
                            // the line.
                            if (boldEnd == -1)
                            {
                                // Insert the rest of the text if there is no closing '**'
                                string remainingText = line.Substring(boldStart);
                                rtfHandler.InsertText(remainingText);
                                break;
                            }

                            // Insert the bolded text
                            string boldText = line.Substring(boldStart + 2, boldEnd - boldStart - 2);

                            // Ensure a newline before "Highlights"
                            if (boldText.Contains("Highlights"))
                            {
                                // Bold spans that mention Highlights or Tasks are set on their own
                                // line, with a break before and after.
                                rtfHandler.InsertLineBreak();
                                rtfHandler.InsertBoldText(boldText);
                                rtfHandler.InsertLineBreak();
                            }
                            else if (boldText.Contains("Tasks"))
                            {
                                rtfHandler.InsertLineBreak();
                                rtfHandler.InsertBoldText(boldText);
                                rtfHandler.InsertLineBreak();
                            }
                            else
                            {
                                rtfHandler.InsertBoldText(boldText);
                            }

                            // Move the index past the closing '**'
                            index = boldEnd + 2;
                        }

                        // Each non-heading line ends with its own break, because the split removed
                        // the newlines.
                        rtfHandler.InsertLineBreak();
                    }
                }

                LogWrite.WriteLog("Formatted text insertion completed successfully.");
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog($"Exception in InsertFormattedText: {ex.Message}");
            }
        }

        /// <summary>
        /// Takes the first "**...**" span anywhere in the text, or else the first non-empty line.
        /// Example: "**Subject: Budget review**" yields "Budget review". Null, blank or empty
        /// results return "No Subject Detected".
        /// </summary>
        private string ExtractSubjectFromTranscription(string transcriptionResult)
        {
            if (string.IsNullOrWhiteSpace(transcriptionResult))
            {
                return "No Subject Detected";
            }

            string subject = "";

            // Step 1: Try to extract subject from Markdown-style bold ("**Subject**")
            int startIndex = transcriptionResult.IndexOf("**", StringComparison.Ordinal);
            // If the text has an opening "**" but no closing one, the subject stays empty and the
            // first line is used instead.
            if (startIndex != -1)
            {
                startIndex += 2; // Skip the ** markers
                int endIndex = transcriptionResult.IndexOf("**", startIndex, StringComparison.Ordinal);
                if (endIndex != -1)
                {
                    subject = transcriptionResult.Substring(startIndex, endIndex - startIndex).Trim();
                }
            }

            // Step 2: Remove leading "Subject:" if it exists
            if (!string.IsNullOrEmpty(subject) && subject.StartsWith("Subject:", StringComparison.OrdinalIgnoreCase))
            {
                subject = subject.Substring("Subject:".Length).Trim();
            }

            // Step 3: If no subject found, try extracting from first line
            if (string.IsNullOrEmpty(subject))
            {
                // Splitting on both '\r' and '\n' with RemoveEmptyEntries makes lines[0] the first
                // line with text, even for Windows line endings.
                var lines = transcriptionResult.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length > 0)
                {
                    subject = lines[0].Trim();
                    if (subject.StartsWith("Subject:", StringComparison.OrdinalIgnoreCase))
                    {
                        subject = subject.Substring("Subject:".Length).Trim();
                    }
                }
            }

            return string.IsNullOrWhiteSpace(subject) ? "No Subject Detected" : subject;
        }

        /// <summary>
        /// Stops the progress display and lets Start be pressed again. The transcription runs off
        /// the UI thread, so the controls are changed through Invoke; a closed form is left alone.
        /// </summary>
        private void StopProgress()
        {
            if (!IsDisposed)
                Invoke(new Action(() => { progressBarUpdateTimer.Stop(); progressBar1.Value = 0; buttonStart.Enabled = true; }));
        }

        /// <summary>
        /// Walks the rows in order and stops at the first failure. Earlier rows stay COMPLETED, the
        /// failing row becomes FAILED, and later rows are not touched. Each branch that ends the
        /// batch calls StopProgress so Start is enabled again.
        /// </summary>
        private async void GeminiTranscribe(DataTable filesToTranscribe)
        {


            // Kept outside the try, so the catch can mark the row it was working on.
            string fileId = "";
            // Uses a new DataManager so a row can be marked from the catch even if the per-row
            // instance was never created.
            void MarkFailed() => new DataManager().UpdateDocument(fileId, "AudioStatus", ((int)DatabaseConstants.AudioProcessing.FAILED).ToString());
            try
            {
                // A missing key ends the batch before any row's status is changed.
                if (!await DBXCloudAccess.EnsureValidAPIKey())
                {
                    StopProgress();
                    MessageBox.Show("No valid API key found . Go to Settings->GenAI and fix t");
                    return;  // or handle the error
                }


                LogWrite.WriteLogTranscribe("Transcribe thread started");

                foreach (DataRow fileRow in filesToTranscribe.Rows)
                {
                    // A form closed with Cancel stops the batch before its next row.
                    if (IsDisposed)
                        return;
                    // fileId is assigned before the INPROGRESS update so that MarkFailed and the
                    // catch both target this row.
                    fileId = fileRow["DocumentID"].ToString();


                    DataManager dataMan = new DataManager();
                    dataMan.UpdateDocument(fileId, "AudioStatus", ((int)DatabaseConstants.AudioProcessing.INPROGRESS).ToString());

                    string documentURI = fileRow["DocumentURI"].ToString();
                    // Only the file name is taken from the URI. Example: "\Minutes\m1.rtf" gives
                    // DocFolder\Minutes\m1.wav; a URI with no backslash gives an index of -1 + 1 =
                    // 0, so the whole URI is used.
                    string audioFile = DevDiaryControls.Properties.Settings.Default.DocFolder + "\\Minutes\\" + documentURI.Substring(documentURI.LastIndexOf('\\') + 1);
                    audioFile = Path.ChangeExtension(audioFile, ".wav");

                    LogWrite.WriteLogTranscribe("Transcribing file ->" + audioFile);

                    // The URI is appended as-is, so it has to carry its own leading separator for
                    // the path to be well formed.
                    string rtfFilePath = DevDiaryControls.Properties.Settings.Default.DocFolder + documentURI;

                    // These shared fields are what the UI timer shows; they are written here on
                    // the worker.
                    CommonDataArea.fileTranscribing = Path.GetFileName(audioFile);
                    CommonDataArea.fileTransProcessInProgress = "Transcribing";

                    string transcriptionResult = "";
                    // Each row reuses its own raw transcript, the "<uri>.txt" written beside its RTF.
                    if (checkBoxUseExistingTranscript.Checked)
                    {
                        LogWrite.WriteLogTranscribe("Alread trascibed reading file" + rtfFilePath + ".txt");

                        // ReadAllText throws when the .txt is missing, and the catch then marks
                        // this row FAILED.
                        transcriptionResult = System.IO.File.ReadAllText(rtfFilePath + ".txt");
                    }
                    else
                    {
                        CommonDataArea.fileTransProcessInProgress = "Generating URL to upload";

                        // An empty or null upload URL takes the else branch, which fails the row
                        // and ends the batch.
                        string uploadUrl = await GoogleGeminiHelper.StartResumableUploadAsync(audioFile);

                        // Step 1: Upload your file (child task)
                        string fileUri = "";
                        if (!String.IsNullOrEmpty(uploadUrl))
                        {
                            CommonDataArea.fileTransProcessInProgress = "Uploading audio ";
                            fileUri = await GoogleGeminiHelper.UploadFileAsync(audioFile, uploadUrl);
                            if (fileUri == null)
                            {
                                MarkFailed();
                                CommonDataArea.fileTransProcessInProgress = "Failed to upload file ";
                                StopProgress();
                                MessageBox.Show("Failed to upload file Error -->" + GoogleGeminiHelper.error);
                                return;
                            }


                            Console.WriteLine($"File URI: {fileUri}");

                        }
                        else
                        {
                            Console.WriteLine("Failed to start resumable upload.");
                            MarkFailed();
                            CommonDataArea.fileTransProcessInProgress = "Failed due to API related error ";
                            StopProgress();
                            MessageBox.Show("Error -->" + GoogleGeminiHelper.error);
                            return;
                        }

                        LogWrite.WriteLogTranscribe("Start transcribe the audio ->" + audioFile);
                      

                        // The Include checkboxes are copied into the shared highlights and tasks
                        // flags only on this path; reusing a saved transcript skips them.
                        highlights = checkBoxHighlights.Checked;
                        tasks = checkBoxTodoList.Checked;

                        CommonDataArea.fileTransProcessInProgress = "Preparing minutes.. ";
                        // mode was fixed when Start was clicked; changing the radio buttons during
                        // a batch has no effect.
                        transcriptionResult = await GoogleGeminiHelper.GenerateContentFromAudioFileAsync(fileUri, mode);
                    }

                    // CheckForError is checked even when the transcript came from a saved .txt.
                    if (transcriptionResult == null || GoogleGeminiHelper.CheckForError())
                    {
                        LogWrite.WriteLogTranscribe("Failed to Transcribe- Status updating");
                        MarkFailed();
                        LogWrite.WriteLogTranscribe("Completed with error");
                        CommonDataArea.fileTransProcessInProgress = "Failed to transcribe-->" + GoogleGeminiHelper.error;
                        // The one-second pause gives the one-second timer a tick to show the
                        // failure text before StopProgress stops it.
                        Thread.Sleep(1000);
                        StopProgress();
                        return;
                    }


                    // DESC is written before the RTF, so it stays updated even if saving later
                    // fails and the row ends FAILED.
                    String subject = ExtractSubjectFromTranscription(transcriptionResult);
                    dataMan.UpdateDocument(fileId, "DESC", subject);

                    CommonDataArea.fileTransProcessInProgress = "Saving to file ";

                    // Read the RTF file and insert the transcript text

                    RTFFileHandler rtfHandler = new RTFFileHandler();

                    // The new text is appended after the existing RTF content, following a
                    // "Discussion Details" subheading set off by blank lines.
                    rtfHandler.LoadRTFFile(rtfFilePath);
                    rtfHandler.MoveCursorToEnd();
                    LogWrite.WriteLogTranscribe("Adding transcript to file");
                    rtfHandler.InsertLineBreak();
                    rtfHandler.InsertLineBreak();
                    rtfHandler.InsertSubheading("Discussion Details");
                    rtfHandler.InsertLineBreak();
                    rtfHandler.InsertLineBreak();
                    InsertFormattedText(rtfHandler, transcriptionResult);
                    rtfHandler.InsertLineBreak();
                    LogWrite.WriteLogTranscribe("RTF Saved");
                    CommonDataArea.fileTransProcessInProgress = "Saving file" + CommonDataArea.fileTranscribing;
                    // The raw result is written before the RTF is saved. If the save throws, the
                    // .txt file exists and the catch below marks the row FAILED.
                    System.IO.File.WriteAllText(rtfFilePath + ".txt", transcriptionResult);
                    rtfHandler.SaveRTFFile(rtfFilePath);

                    // COMPLETED is set only after both the .txt and the RTF have been written.
                    dataMan.UpdateDocument(fileId, "AudioStatus",
                         ((int)DatabaseConstants.AudioProcessing.COMPLETED).ToString());

                    // Resets AddToLLM for every row that completes.
                    dataMan.UpdateDocument(fileId, "AddToLLM", "0");
                }

                // Reached only when every row completed, and the one-second sleep lets the timer
                // show "Completed".
                LogWrite.WriteLogTranscribe("Completed");
                CommonDataArea.fileTransProcessInProgress = "Completed";
                Thread.Sleep(1000);
                StopProgress();
              

            }
            catch (Exception ex)
            {
               

                // Reached on any exception in the batch, including an abort from Start or Cancel,
                // as the status text suggests.
                LogWrite.WriteLogTranscribe("Exception -->" + ex.Message);
                // The row being worked on is recorded as failed rather than left INPROGRESS.
                if (fileId != "")
                    MarkFailed();
                CommonDataArea.fileTransProcessInProgress = "Error or user stopped";
                StopProgress();
            }
               
        }

        /// <summary>
        /// GeminiTranscribe is started without being awaited, so this method returns once that
        /// method reaches an await that has not yet completed.
        /// </summary>
        private async void TranscribeFiles(DataTable filesToTranscribe)
        {
             GeminiTranscribe(filesToTranscribe);
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (transcribeThread != null && transcribeThread.IsAlive)
            {

                // The user is warned, then the thread is aborted and given up to two seconds to
                // end before the shared reference is cleared.
                MessageBox.Show("Process in progress may aborted.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                transcribeThread.Abort();
                transcribeThread.Join(2000);  // Wait up to 2 seconds for the thread to exit gracefully
                transcribeThread = null;
            }
            // Clearing the shared form reference and refreshing the parent list happen whether or
            // not a batch was running.
            transcribeForm = null;
            this.parent.refreshList();
            this.Close();
        }

        private void TranscribeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Also runs when the form is closed by other means, so the shared reference never
            // outlives the form.
            transcribeForm = null;
        }

        private void TranscribeForm_Load(object sender, EventArgs e)
        {
            dataMan = new DataManager();
             // An empty result leaves the reuse checkbox hidden, and Start will report that there
             // are no files.
             filesToTranscribe = dataMan.getFilesToTranscribe(docID);
            if (filesToTranscribe != null && filesToTranscribe.Rows.Count > 0)
            {
                string documentURI = filesToTranscribe.Rows[0]["DocumentURI"].ToString();

                // The raw transcript is written beside the minutes RTF as "<uri>.txt".
                transcript = DevDiaryControls.Properties.Settings.Default.DocFolder + documentURI + ".txt";

                // The option to reuse a transcript is shown and pre-checked only when that .txt
                // of the first row is already there.
                if (File.Exists(transcript))
                {
                    // Only the first row's .txt is checked, but when the box is ticked every row
                    // reads its own .txt in GeminiTranscribe.
                    this.checkBoxUseExistingTranscript.Visible = true;
                    this.checkBoxUseExistingTranscript.Checked = true;

                }

            }
        }


        /// <summary>
        /// Separate from the filesToTranscribe field; Load and Start use only the field, so setting
        /// this property does not change which rows are transcribed.
        /// </summary>
        public DataTable FilesToTranscribe { get; set; }
    }
}
