/*
 * Shows the minutes of the currently selected project in a grid, bound to the first table that
 * DataManager.getMinutesList returns for the project ID and the search text. refreshList is the
 * single rebind point: the constructor, the search box, Go and Clear, the Enter, Paint, Validated
 * and ParentChanged handlers, and the edit, delete and transcribe actions all call it. After rows
 * are bound, the RowsAdded handler replaces each AV cell with an icon chosen from the hidden Type
 * column. Context-menu actions take their row from different places: edit and copy path use the
 * last entered cell, while delete, play and transcribe use the first selected row. AddToLLM uses
 * every selected row. Transcription progress is shared through CommonDataArea status strings,
 * which the one-second timer copies into the label while the bar cycles.
 */
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;
using DevDiaryControls.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DevDiaryControls
{
    public partial class MinutesList : UserControl
    {
        private System.Windows.Forms.DataGridViewCellMouseEventArgs clickedItem;
        /// <summary>
        /// Set by dataGridViewProjects_CellEnter to the last cell entered by mouse or keyboard.
        /// Edit and copy path read its RowIndex, so their row can differ from SelectedRows. It
        /// stays null until the first CellEnter.
        /// </summary>
        private DataGridViewCellEventArgs mouseLocation;
        /// <summary>
        /// Search text handed to getMinutesList together with the project ID. It is null until
        /// textBoxQuery first raises TextChanged.
        /// </summary>
        private String query;
        /// <summary>
        /// A WinForms timer, so its Tick runs on the UI thread. Its interval and handler are set in
        /// the constructor, and TranscribeFiles stops it.
        /// </summary>
        private Timer progressBarUpdateTimer = new Timer();
        public MinutesList()
        {
            InitializeComponent();
            try
            {
                // Binding the DataTable creates the grid's columns from its columns. The lookups
                // by name below depend on that, so a missing column throws and the catch skips all
                // the setup after it, including the timer.
                refreshList();
                // The handler is attached after the first binding, so its icons appear only for
                // rows bound by later refreshList calls.
                dataGridViewProjects.RowsAdded += DataGridViewProjects_RowsAdded;
                dataGridViewProjects.Columns["Desc"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewProjects.Columns["DocumentURI"].Width = dataGridViewProjects.Columns["DocumentURI"].Width * 2;
                dataGridViewProjects.Columns["DocumentName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewProjects.Columns["ProjectName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewProjects.Columns["DocumentID"].Visible = false;
                dataGridViewProjects.Columns["Type"].Visible = false;
                // A new CellTemplate is used for cells created later, so these custom cells show
                // up in rows from later rebinds.
                dataGridViewProjects.Columns["AudioStatus"].CellTemplate = new AudioStatusCell();
                dataGridViewProjects.Columns["AddToLLM"].CellTemplate = new SymbolCell();
                dataGridViewProjects.Columns["AddToLLM"].HeaderText = "AddedToLLM";
                progressBarUpdateTimer.Interval = 1000; // Update every second
                progressBarUpdateTimer.Tick += ProgressBarUpdateTimer_Tick;
                // With a maximum of 100 and one increment per second, the bar wraps about every
                // 100 seconds. It shows activity, not the fraction done.
                progressBarTrans.Maximum = 100;
                dataGridViewProjects.Refresh();
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog(ex.Message);
            }
        }
        private void ProgressBarUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Value may reach Maximum (100) and is then reset to 0 at once, so it never goes past
            // the range.
            progressBarTrans.Value++;
            if (progressBarTrans.Value >= 100)
            {
                progressBarTrans.Value = 0;
            }
            // Mirrors the shared status string that TranscribeFiles writes at each stage.
            labelTrans.Text = CommonDataArea.fileTransProcessInProgress;
        }
        private void DataGridViewProjects_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // Rescans every row, not only the added range, so all AV icons are rebuilt on each
                // RowsAdded event.
                if (dataGridViewProjects.Rows.Count > 0)
                {
                    for (int i = 0; i < dataGridViewProjects.Rows.Count; i++)
                    {
                        // Rows with a null Type keep their original AV cell.
                        if (dataGridViewProjects.Rows[i].Cells["Type"].Value != null)

                        {
                            // The cast to long requires the Type value to be boxed as long. Any
                            // other boxed type throws InvalidCastException, the catch logs it, and
                            // the remaining rows get no icon.
                            if ((long)dataGridViewProjects.Rows[i].Cells["Type"].Value == (long)DataManager.DocumentTypes.Documents)
                            {
                                var imageCell = new DataGridViewImageCell();
                                var bitmapList = new DataGridViewCellStyle();
                                bitmapList.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                imageCell.Style = bitmapList;
                                imageCell.Value = DevDiaryControls.Properties.Resources.notes_small;
                                // Swaps the column's text cell for an image cell in this one row
                                // only.
                                dataGridViewProjects.Rows[i].Cells["AV"] = imageCell;

                            }
                            else if ((long)dataGridViewProjects.Rows[i].Cells["Type"].Value == (long)DataManager.DocumentTypes.MinutesWithAudio)
                            {
                                var imageCell = new DataGridViewImageCell();
                                var bitmapList = new DataGridViewCellStyle();
                                bitmapList.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                imageCell.Style = bitmapList;
                                imageCell.Value = DevDiaryControls.Properties.Resources.speaker_small;
                                dataGridViewProjects.Rows[i].Cells["AV"] = imageCell;
                            }
                            else
                            {
                                // Any type other than the two named ones gets the same notes icon
                                // as Documents.
                                var imageCell = new DataGridViewImageCell();
                                var bitmapList = new DataGridViewCellStyle();
                                bitmapList.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                imageCell.Style = bitmapList;
                                imageCell.Value = DevDiaryControls.Properties.Resources.notes_small;
                                dataGridViewProjects.Rows[i].Cells["AV"] = imageCell;

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog(ex.Message);
            }
        }
        /// <summary>
        /// Builds a new DataManager on each call. The project ID is null when no project is
        /// selected. If the query throws, the error is only logged and the grid keeps its previous
        /// DataSource.
        /// </summary>
        public void refreshList()
        {
            try
            {
                DataManager dataManager = new DataManager();
                string currprojectID = null;
                if (CommonDataArea.selectedProject != null)
                {
                    currprojectID = CommonDataArea.selectedProject.Value.ToString();
                }
                dataGridViewProjects.DataSource = dataManager.getMinutesList(currprojectID, query).Tables[0];
                dataGridViewProjects.Refresh();
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog(ex.Message);
            }

        }

        /// <summary>
        /// Opens the add dialog preset to AudioMinutes and blocks until it closes. No refreshList
        /// call follows, so the new entry appears only when one of the refreshing event handlers
        /// runs.
        /// </summary>
        private void buttonAddDocument_Click(object sender, EventArgs e)
        {
            AddDocumentFrm a = new AddDocumentFrm();
            a.documentType = AddDocumentFrm.DocType.AudioMinutes;

            a.ShowDialog();
            this.Focus();
        }

        private void Documents_Enter(object sender, EventArgs e)
        {
            refreshList();
        }

        private void dataGridViewProjects_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Opens local files only, trying three locations in order. Example with URI
        /// "\Minutes\m1.rtf": first DocFolder + "\Minutes\m1.rtf", then DocFolder + "\Minutes\" +
        /// "m1.rtf", then DocFolder + "\syncdocuments\" + the whole URI. If no file exists nothing
        /// happens, and URLs are ignored. Any exception, such as one from a header row index, is
        /// shown in a message box.
        /// </summary>
        private void dataGridViewProjects_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string url = dataGridViewProjects.Rows[e.RowIndex].Cells["DocumentURI"].Value.ToString();
                string filePath = "";
                if (!DataManager.isURL(url))
                {
                    filePath = Settings.Default.DocFolder + url;
                    if (System.IO.File.Exists(filePath))
                    {
                        Process.Start(filePath);
                    }
                    else
                    {
                        // Keeps only the text after the last backslash. With no backslash,
                        // LastIndexOf gives -1, so the whole string is kept.
                        filePath = url.Substring(url.LastIndexOf('\\') + 1);
                        filePath = Settings.Default.DocFolder + "\\Minutes\\" + filePath;
                        if (System.IO.File.Exists(filePath))
                        {
                            Process.Start(filePath);
                        }
                        else
                        {
                            // This fallback appends the full stored URI, not the file name.
                            filePath = Settings.Default.DocFolder + "\\syncdocuments\\" + url;
                            if (System.IO.File.Exists(filePath))
                            {
                                Process.Start(filePath);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }

        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            refreshList();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            textBoxQuery.Text = "";
            refreshList();
        }

        private void buttonDeleteDocument_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Only shows the play and transcribe menu items for audio minutes. RowIndex -1 is the
        /// header row. Enum.TryParse also accepts the numeric string stored in Type. When parsing
        /// fails, the items keep their last visibility.
        /// </summary>
        private void dataGridViewProjects_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            else
            {
                if (Enum.TryParse(dataGridViewProjects.Rows[e.RowIndex].Cells["Type"].Value.ToString(), out DataManager.DocumentTypes type))
                {
                    if (type == DataManager.DocumentTypes.MinutesWithAudio)
                    {
                        toolStripPlayAudioOnly.Visible = true;
                        transcribeToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        toolStripPlayAudioOnly.Visible = false;
                        transcribeToolStripMenuItem.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the row from mouseLocation and reopens AddDocumentFrm in update mode with docType
        /// fixed to "Minutes". After the modal dialog closes, the list is rebound.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string docID;
            string projName;
            string docName;
            string docType;
            string desc;

            docID = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["DocumentID"].Value.ToString();
            projName = (String)(dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["ProjectName"].Value);
            docName = (String)(dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["DocumentName"].Value);
            docType = "Minutes";
            desc = (String)(dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["Desc"].Value);
            AddDocumentFrm a = new AddDocumentFrm();

            // The row's own type (plain, audio or video minutes) is kept through the update.
            DataManager.DocumentTypes type = (DataManager.DocumentTypes)Convert.ToInt32(dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["Type"].Value);
            a.FillDocumentDetails(docName, "", docID, projName, "", type, docType, desc);
            a.addDocument = false;
            a.ShowDialog();
            refreshList();
        }

        private void dataGridViewProjects_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            mouseLocation = e;
        }

        /// <summary>
        /// SelectedRows holds only whole rows. With the grid's default selection mode, clicking a
        /// cell alone does not fill it, so this message appears until a row header is clicked.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select a Task");
                return;
            }

            string strDocID;
            int nRow = dataGridViewProjects.SelectedRows[0].Index;
            String docPath;

            strDocID = dataGridViewProjects.Rows[nRow].Cells["DocumentID"].Value.ToString();
            docPath = dataGridViewProjects.Rows[nRow].Cells["DocumentURI"].Value.ToString();
            // For local files, only the file name is kept and it is rebased to \Minutes\, the
            // path relative to DocFolder that DeleteDocument expects. URLs are passed through
            // unchanged.
            if (DataManager.isURL(docPath) == false)
            {
                docPath = docPath.Substring(docPath.LastIndexOf('\\') + 1);

                // Example: "C:\x\Minutes\m1.rtf" becomes "\Minutes\m1.rtf".
                docPath = "\\Minutes\\" + docPath;
            }
            // Deletion goes through DevDiaryManager with both the ID and the rebased path, then
            // the grid is requeried so the row disappears.
            DevDiaryManager.DeleteDocument(strDocID, docPath);
            refreshList();
        }

        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke requeries the data. Clear reaches this handler through TextChanged
            // only when the box held text.
            query = textBoxQuery.Text;

            refreshList();
        }

        private void buttonNewMinutes_Click(object sender, EventArgs e)
        {
            // Switches the view to the minutes editor. A one-shot one-second timer then calls
            // MinutesRefesh once, after the switch has been processed.
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.MinutesEditor, true);
            Timer refreshTimer = new Timer();
            refreshTimer.Interval = 1000;
            refreshTimer.Start();
            refreshTimer.Tick += Timer1_Tick;
        }
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Stopping the timer that fired keeps it to a single refresh per click.
            CommonController.MinutesRefesh();
            ((Timer)sender).Stop();
        }

        private void copyPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the row from mouseLocation. URLs are copied as stored, and local paths get
            // DocFolder prefixed.
            string url = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["DocumentURI"].Value.ToString();
            if (!DataManager.isURL(url))
            {

                url = Settings.Default.DocFolder + url;
            }
            Clipboard.SetText(url);
        }

        /// <summary>
        /// Refreshing on Paint, Validated, ParentChanged and Enter requeries the data source each
        /// time. A rebind inside Paint causes further repaints.
        /// </summary>
        private void MinutesList_Paint(object sender, PaintEventArgs e)
        {
            refreshList();
        }

        private void MinutesList_Validated(object sender, EventArgs e)
        {
            refreshList();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void MinutesList_ParentChanged(object sender, EventArgs e)
        {
            // ParentChanged also fires when the control is removed. The null check limits the
            // refresh to when it is attached.
            if (Parent != null)
                refreshList();
        }

        private void toolStripPlayAudioOnly_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewProjects.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Select a Task");
                    return;
                }

                // Only the first selected row is played.
                int nRow = dataGridViewProjects.SelectedRows[0].Index;
                String docPath;

                // Only audio minutes rows are played. The .wav path is derived from the .rtf name
                // the same way as in TranscribeFiles.
                if (dataGridViewProjects.Rows[nRow].Cells["Type"].Value.ToString().Equals(((int)DataManager.DocumentTypes.MinutesWithAudio).ToString()))
                {
                    docPath = dataGridViewProjects.Rows[nRow].Cells["DocumentURI"].Value.ToString();
                    docPath = docPath.Substring(docPath.LastIndexOf('\\') + 1);
                    docPath = Settings.Default.DocFolder + "\\Minutes\\" + docPath;
                    // Example: URI "\Minutes\m1.rtf" gives DocFolder + "\Minutes\m1.wav". Replace
                    // is case-sensitive and replaces every ".rtf" in the path.
                    Process.Start(docPath.Replace(".rtf", ".wav"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void transcribeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select a Task");
                return;
            }
            string strDocID;
            int nRow = dataGridViewProjects.SelectedRows[0].Index;
            strDocID = dataGridViewProjects.Rows[nRow].Cells["DocumentID"].Value.ToString();
            DataManager dataManager = new DataManager();
            // Marks the row ToTranscribe in the database before any form is shown, so the status
            // change persists even if transcription never runs.
            dataManager.UpdateDocument(strDocID, "AudioStatus", ((int)DataManager.AudioStatus.ToTranscribe).ToString());
            // Keeps a single TranscribeForm in CommonDataArea. A new one is created only when none
            // exists or the old one was disposed, and otherwise the existing form gets the new
            // document ID and is brought to the front.
            if (CommonDataArea.transcribeForm == null
                || CommonDataArea.transcribeForm.IsDisposed)
            {
                TranscribeForm tr = new TranscribeForm();
                CommonDataArea.transcribeForm = tr;
                tr.docID = strDocID;
                tr.parent = this;

                tr.Show();
            }
            else
            {
                CommonDataArea.transcribeForm.BringToFront();
                CommonDataArea.transcribeForm.docID = strDocID;
            }

            // Requeries so the new AudioStatus shows in the grid.
            refreshList();
        }

        private void buttonTranscribe_Click(object sender, EventArgs e)
        {

        }

        private static string FormatTextForRTF(string inputText)
        {
            // Escape special characters
            string formattedText = inputText.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");

            // Replace line breaks with RTF paragraph breaks
            formattedText = formattedText.Replace("\n", "\\par ");

            return formattedText;
        }

        /// <summary>
        /// Rewrites the whole file with the escaped transcription placed before the last closing
        /// brace. A file with no "}" is left unchanged.
        /// </summary>
        public static void AppendToRtfFile(string rtfFilePath, string transcriptionResult)
        {
            // Read the existing RTF file contents
            string rtfContent = File.ReadAllText(rtfFilePath);

            // Find the last instance of the closing brace "}"
            int closingBraceIndex = rtfContent.LastIndexOf("}");
            if (closingBraceIndex < 0)
            {
                // Invalid RTF file format
                return;
            }

            // Insert the transcription result before the last "}"
            string insertText = "\\par " + "Transcribed Text: " + FormatTextForRTF(transcriptionResult) + "";
            // The example "{\rtf1 ...}" with result "hi" becomes "{\rtf1 ...\par Transcribed Text:
            // hi}". Backslashes and braces in the transcription are escaped, so they can't change
            // the RTF structure.
            string updatedRtfContent = rtfContent.Insert(closingBraceIndex, insertText);

            // Save the updated RTF file
            File.WriteAllText(rtfFilePath, updatedRtfContent, System.Text.Encoding.ASCII);
        }

        /// <summary>
        /// Processes each row in turn: marks it Transcribing, transcribes the matching .wav, marks
        /// it Transcribed or Failed, and then appends three AI-generated sections to the row's RTF.
        /// An exception ends the whole loop, and the catch does not change the AudioStatus of the
        /// row in progress.
        /// </summary>
        private void TranscribeFiles(DataTable filesToTranscribe)
        {
            try
            {
                foreach (DataRow row in filesToTranscribe.Rows)
                {
                    string strDocID = row["DocumentID"].ToString();
                    DataManager dataManager = new DataManager();
                    dataManager.UpdateDocument(strDocID, "AudioStatus", ((int)DataManager.AudioStatus.Transcribing).ToString());
                    string fileName = row["DocumentURI"].ToString();
                    fileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);
                    // Example: URI "\Minutes\m1.rtf" gives fileName "m1.rtf" and audioFile
                    // DocFolder + "\Minutes\m1.wav".
                    string audioFile = Path.ChangeExtension(Settings.Default.DocFolder + "\\Minutes\\" + fileName, ".wav");
                    string docPath = row["DocumentURI"].ToString();
                    // The RTF path joins DocFolder with the stored URI unchanged, unlike the audio
                    // path, which is rebuilt from the file name.
                    string rtfFile = Settings.Default.DocFolder + docPath;

                    // These shared strings are read by ProgressBarUpdateTimer_Tick to show which
                    // file and which stage are active.
                    CommonDataArea.fileTranscribing = Path.GetFileName(audioFile);
                    CommonDataArea.fileTransProcessInProgress = "Transcribing";
                    var result = OpenAIHelper.TranscribeAudioFile(audioFile);
                    // A null transcription marks only this row Failed, and the loop moves on to
                    // the next file.
                    if (result == null)
                    {
                        dataManager.UpdateDocument(strDocID, "AudioStatus", ((int)DataManager.AudioStatus.Failed).ToString());
                        continue;
                    }
                    dataManager.UpdateDocument(strDocID, "AudioStatus", ((int)DataManager.AudioStatus.Transcribed).ToString());
                    CommonDataArea.fileTransProcessInProgress = "Processing transcript of ->" + CommonDataArea.fileTranscribing;
                    // The summary, to-do list and bullet points are all generated from the raw
                    // transcript, not from each other.
                    var processedResult = OpenAIHelper.ProcessLongTranscript(result, OpenAIHelper.TransciptMode.Regular);
                    var toDo = OpenAIHelper.GenerateToDo(result);
                    var bulletPoints = OpenAIHelper.GenerateBulletPoints(result);
                    // Appends at the end of the loaded document three blocks, each a subheading
                    // between blank lines followed by its text: summary, then main points, then
                    // to-do list.
                    RTFFileHandler rtfWriter = new RTFFileHandler();
                    rtfWriter.LoadRTFFile(rtfFile);
                    rtfWriter.MoveCursorToEnd();
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertSubheading("Discussion Summary");
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertText(processedResult);
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertSubheading("Main Points");
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertText(bulletPoints);
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertSubheading("ToDo List");
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertLineBreak();
                    rtfWriter.InsertText(toDo);
                    CommonDataArea.fileTransProcessInProgress = "Saving file" + CommonDataArea.fileTranscribing;
                    rtfWriter.SaveRTFFile(rtfFile);
                }
                // The button text is set through Invoke, so it runs on the button's thread. The
                // status reads "Completed" before the timer is stopped and the bar reset.
                buttonTranscribe.Invoke(new MethodInvoker(() => buttonTranscribe.Text = "Transcribe"));
                CommonDataArea.fileTransProcessInProgress = "Completed";
                System.Threading.Thread.Sleep(1000);
                progressBarUpdateTimer.Stop();
                progressBarTrans.Value = 0;
            }
            catch (Exception)
            {
                CommonDataArea.fileTransProcessInProgress = "Error or user stopped";
                progressBarUpdateTimer.Stop();
                progressBarTrans.Value = 0;
            }
        }

        private delegate void UpdateProgressBarDelegate(int value, string text);

        private void contextMenuStripDocuments_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Marks selected rows for embedding and then starts an embedding thread that reports
        /// through progressBarTrans. It needs OpenAI or Gemini enabled and an API key that
        /// DBXCloudAccess accepts.
        /// </summary>
        private async void addToLLMStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(Settings.Default.EnableOpenAI) && !Settings.Default.EnableGeminiAI)
            {
                MessageBox.Show("Open AI Api key not configured or Functionality not enabled.\r\n Go to settings and enable it and try again!!");
                return;
            }
            bool result = await DBXCloudAccess.EnsureValidAPIKey();
            if (!result)
            {
                MessageBox.Show("No valid API key found . Go to Settings->GenAI and fix t");
                return;
            }
            int cantAdd = 0;
            int canAdd = 0;
            foreach (DataGridViewRow row in dataGridViewProjects.SelectedRows)
            {
                int addedToLLM = 0;
                // A failed parse leaves addedToLLM at 0, so such a link is still treated as
                // addable.
                Int32.TryParse(row.Cells["AddToLLM"].Value.ToString(), out addedToLLM);
                string strDocID = row.Cells["DocumentID"].Value.ToString();
                string docPath = row.Cells["DocumentURI"].Value.ToString();
                // Example: "\Minutes\m1.RTF" gives ".rtf", which is allowed. A Google Docs link
                // usually has no extension, so it falls through to the next test.
                string fileExtension = Path.GetExtension(docPath).ToLower();
                string[] allowedExtensions = { ".rtf", ".pdf", ".docx", ".txt",".text",".doc"};
                if (allowedExtensions.Contains(fileExtension))
                {
                    DataManager dataManager = new DataManager();
                    dataManager.UpdateDocument(strDocID, "AddToLLM", DataManager.LLMStatus_AddToEmbeddings.ToString());
                    canAdd++;
                }
                else if (addedToLLM != DataManager.LLMStatus_EmbeddingCreated && (docPath.StartsWith("https://docs.google.com/document") || docPath.StartsWith("https://docs.google.com/spreadsheets") || docPath.StartsWith("https://drive.google.com/file")))
                {
                    // A failed Google check returns from the whole handler. Rows already marked in
                    // this loop stay marked, and no embedding thread starts.
                    if (!GoogAppAuth.AuthenticateRecentFilesCollect(false))
                    {
                        MessageBox.Show("To add google docs or files you should enable file access in settigs\r\n Settings->Google App Auth-->Drive Access");
                        return;
                    }
                    DataManager dataManager = new DataManager();
                    dataManager.UpdateDocument(strDocID, "AddToLLM", DataManager.LLMStatus_AddToEmbeddings.ToString());
                    canAdd++;
                }
                else
                {
                    cantAdd++;
                }
            }

            // Example: 2 added and 1 skipped shows the second message. With no selected rows,
            // neither a message nor a thread follows.
            if (canAdd > 0 && cantAdd == 0)
            {
                MessageBox.Show($"Added {canAdd} document(s)");
            }
            else if (canAdd > 0)
            {
                MessageBox.Show($"Added {canAdd} document(s) and Skipped {cantAdd} documents as they are not allowed or already exist");
            }
            else if (cantAdd > 0)
            {
                MessageBox.Show($"Skipped {cantAdd} documents as they are not allowed or already exist");
            }
            if (canAdd > 0)
            {
                // When both providers are enabled, OpenAI is used.
                if (Settings.Default.EnableOpenAI)
                {
                    OpenAIHelper.StartEmbeddingThread(progressBarTrans);
                }
                else if(Settings.Default.EnableGeminiAI)
                {
                    GoogleGeminiHelper.StartEmbeddingThreadFromUI(progressBarTrans);
                }
            }

        }
    }
}
