using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevDiaryControls.Common;
using Newtonsoft.Json.Linq;
using static DevDiaryControls.DataManager;
using DevDiaryControls.Controllers;

namespace DevDiaryControls
{
    public partial class Documents : UserControl
    {
        DataGridViewCellMouseEventArgs clickedItem;
        /// <summary>
        /// Last cell entered in the grid, set in dataGridViewProjects_CellEnter. Edit, Copy Path
        /// and Copy Out act on the grid's current row instead, which stays right after a refresh.
        /// </summary>
        DataGridViewCellEventArgs mouseLocation;
        /// <summary>
        /// Created in the constructor and shared by the Popup and Draw handlers, which size and
        /// paint it, and by the cell mouse enter and leave handlers, which show and hide it.
        /// </summary>
        ToolTip toolTip;
        
        public Documents()
        {
            InitializeComponent();
            DataManager dataMgr = new DataManager();
            string projId = null;
            if (CommonDataArea.selectedProject != null)
            {
                projId = CommonDataArea.selectedProject.Value.ToString();
            }
            // The grid auto-generates its columns from this table, so DataSource must be set
            // before the column lines below, which index columns by name and would throw if the
            // table lacked one of them.
            dataGridViewProjects.DataSource = dataMgr.getDocumentsList(projId, null).Tables[0];
            // Only disables here; RefreshGrid later enables or disables the button on each reload
            // from the reloaded setting.
            if (!Properties.Settings.Default.AutoAddToLLM)
                buttonAddToLLM.Enabled = false;
 
            // The Gdrive collect button is disabled here only; RefreshGrid never re-enables it,
            // unlike the AI button.
            if (!Properties.Settings.Default.EnableGDRecentFiles)
                button1.Enabled = false;



            dataGridViewProjects.Columns["Desc"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Doubles whatever width the column was generated with, for example 100 to 200 pixels.
            dataGridViewProjects.Columns["DocumentURI"].Width = dataGridViewProjects.Columns["DocumentURI"].Width * 2;
            dataGridViewProjects.Columns["DocumentName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewProjects.Columns["ProjectName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewProjects.Columns["DocumentID"].Visible = false;
            dataGridViewProjects.Columns["Version"].Visible = false;
            dataGridViewProjects.Columns["AddToLLM"].Visible = true;
            dataGridViewProjects.Columns["AddToLLM"].HeaderText = "AddedToLLM";
            // New cells of the AddToLLM column are created from SymbolCell instead of the default
            // text cell.
            dataGridViewProjects.Columns["AddToLLM"].CellTemplate = new SymbolCell();
            dataGridViewProjects.Refresh();
            // With OwnerDraw set, nothing is painted by default: Popup supplies the size and Draw
            // paints background, border and text.
            toolTip = new ToolTip
            {
                OwnerDraw = true,
                AutomaticDelay = 500,
               AutoPopDelay = 5000,
               InitialDelay = 500,
               ReshowDelay = 500
            };

            // Attach the Draw event handler to the ToolTip
            toolTip.Draw += ToolTip_Draw;
            toolTip.Popup += ToolTip_Popup;
        }

        /// <summary>
        /// Reads the selected project and query text afresh on every call, so its result always
        /// follows the current selection and search box.
        /// </summary>
        private void RefreshGrid()
        {
            DataManager dataMgr = new DataManager();
            string projId = null;
            if (CommonDataArea.selectedProject != null)
            {
                projId = CommonDataArea.selectedProject.Value.ToString();
            }
            string queryText = textBoxQuery.Text;
            // Reload pulls the stored settings back in, so a change saved elsewhere, such as
            // AutoAddToLLM, takes effect on the next refresh.
            Properties.Settings.Default.Reload();
            if (!Properties.Settings.Default.AutoAddToLLM)
                buttonAddToLLM.Enabled = false;
            else
                buttonAddToLLM.Enabled = true;
            // Replacing DataSource regenerates rows, so the selection and the stored mouseLocation
            // may no longer point to the same document; the menus read CurrentRow.
            dataGridViewProjects.DataSource = dataMgr.getDocumentsList(projId,queryText).Tables[0];
            dataGridViewProjects.Refresh();
        }
        /// <summary>
        /// Measures the tooltip text held for the associated control in the grid's font, wrapping
        /// at 300 pixels, then adds 10 pixels of padding each way; a measured 300 by 45 gives a 310
        /// by 55 tooltip.
        /// </summary>
        private void ToolTip_Popup(object sender, PopupEventArgs e)
        {
            // Measure the size of the tooltip text
            Size textSize = TextRenderer.MeasureText(toolTip.GetToolTip(e.AssociatedControl), dataGridViewProjects.Font, new Size(300, int.MaxValue), TextFormatFlags.WordBreak);
            
            // Set the tooltip size with some padding
            e.ToolTipSize = new Size(textSize.Width + 10, textSize.Height + 10);
        }

        /// <summary>
        /// DrawRectangle uses an origin-based rectangle of the full bounds size, so the border
        /// lines up with the tooltip's own client area.
        /// </summary>
        private void ToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            // Fill the tooltip background with the system info color
            e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);
            // Draw a 1-pixel border around the tooltip
            e.Graphics.DrawRectangle(SystemPens.InfoText, new Rectangle(Point.Empty, e.Bounds.Size));

            // Draw the tooltip text within the tooltip bounds
            e.Graphics.DrawString(e.ToolTipText, dataGridViewProjects.Font, SystemBrushes.InfoText, e.Bounds, new StringFormat
            {
                FormatFlags = StringFormatFlags.LineLimit, // Show only whole lines
                Trimming = StringTrimming.Word              // Trim text to the nearest word
            });
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// setEnableEnc is called before ShowDialog so the dialog opens with it in effect; because
        /// ShowDialog is modal, RefreshGrid runs only after the dialog closes and so shows the
        /// newly added row.
        /// </summary>
        private void buttonAddDocument_Click(object sender, EventArgs e)
        {
            AddDocumentFrm frm = new AddDocumentFrm();
            frm.setEnableEnc();
            frm.ShowDialog();
            this.Focus();
            RefreshGrid();
            
        }

        private void Documents_Enter(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void dataGridViewProjects_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Opens the row's document with the shell, which picks the associated program for a file
        /// path or the browser for a URL; any exception on the way is shown as a message box
        /// instead of propagating.
        /// </summary>
        private void dataGridViewProjects_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A Version value containing "Enc" marks an encrypted file; those can only be
                // exported through Copy Out, which decrypts them.
                if (dataGridViewProjects.Rows[e.RowIndex].Cells["Version"].Value.ToString().Contains("Enc"))
                {
                    MessageBox.Show("Encripted File . Canot open directly. Use CopyOut option");
                    return;
                }
                else
                {
                    string uri = dataGridViewProjects.Rows[e.RowIndex].Cells["DocumentURI"].Value.ToString();
                    // An empty or one-character URI is treated as having no file.
                    if (uri == null || uri.Length<2)
                    {
                        MessageBox.Show("No file to open");
                        return;
                    }
                    // Plain concatenation adds no separator, so DocFolder has to end with one:
                    // "C:\Docs\" plus "proj\a.pdf" gives "C:\Docs\proj\a.pdf".
                    if (!isURL(uri))
                        uri = Properties.Settings.Default.DocFolder + uri;
                    Process.Start(uri);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private bool isURL(string path)
        {
            if (path.Contains("http://") || path.Contains("https://"))
                return true;
            return false;
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Setting Text to empty already raises TextChanged, whose handler refreshes too,
            // before the explicit refresh below.
            textBoxQuery.Text = "";
            RefreshGrid();
        }

        private void buttonDeleteDocument_Click(object sender, EventArgs e)
        {
         
        }

        private void dataGridViewProjects_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Edits the grid's current row; more than one selected row, or no current row, is refused.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Zero selected rows is accepted as long as a current row exists, so editing works
            // from a single selected cell as well.
            if (dataGridViewProjects.SelectedRows.Count> 1 || dataGridViewProjects.CurrentRow == null)
            {
                MessageBox.Show("Select a single row");
                return;
            }
            // DocumentID goes through ToString, while the other cells are cast directly and so
            // must hold strings; a DBNull value would make the cast throw.
            string DocumentID = dataGridViewProjects.CurrentRow.Cells["DocumentID"].Value.ToString();
            string projectName = (string)dataGridViewProjects.CurrentRow.Cells["ProjectName"].Value;
            string documentName = (string)dataGridViewProjects.CurrentRow.Cells["DocumentName"].Value;

            string category = (string)dataGridViewProjects.CurrentRow.Cells["Category"].Value;
            string desc = (string)dataGridViewProjects.CurrentRow.Cells["Desc"].Value;

            AddDocumentFrm addDoc = new AddDocumentFrm();
            addDoc.FillDocumentDetails(documentName, "", DocumentID, projectName, "", DataManager.DocumentTypes.Documents, category,desc);
            addDoc.addDocument = false;
            addDoc.ShowDialog();
            // Runs after the modal edit dialog closes, so the grid shows whatever the dialog
            // saved.
            RefreshGrid();
        }

        private void dataGridViewProjects_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            mouseLocation = e;
        }

        /// <summary>
        /// Only the row at SelectedRows[0] is deleted even when several rows are selected; the grid
        /// is refreshed whether or not the user confirms.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select a document");
                return;
            }

            // The index is taken before the confirmation dialog, so it refers to the row that was
            // selected when Delete was chosen.
            int selectedRowIndex = dataGridViewProjects.SelectedRows[0].Index;

            if (MessageBox.Show("Are you sure ??", "Deleting Document", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                string documentId = dataGridViewProjects.Rows[selectedRowIndex].Cells["DocumentID"].Value.ToString();
                string documentUri = dataGridViewProjects.Rows[selectedRowIndex].Cells["DocumentURI"].Value.ToString();
                // Receives both the ID and the stored relative URI of the document.
                DevDiaryManager.DeleteDocument(documentId,documentUri);
            }
            RefreshGrid();
        }

        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke reruns the full database query, so results track the text as it is
            // typed.
            RefreshGrid();
        }

        /// <summary>
        /// Copies the absolute path, or the URL unchanged, of the current row to the clipboard.
        /// </summary>
        private void copyPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count > 1 || dataGridViewProjects.CurrentRow == null)
            {
                MessageBox.Show("Select a single row");
                return;
            }

            string uri = dataGridViewProjects.CurrentRow.Cells["DocumentURI"].Value.ToString();
            if (!isURL(uri))
                uri = Properties.Settings.Default.DocFolder + uri;
            Clipboard.SetText(uri);
        }

        private void cancelToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void dataGridViewProjects_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void dataGridViewProjects_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        private void Documents_Validated(object sender, EventArgs e)
        {
            // Reloads whenever the control passes validation, such as when focus leaves it for
            // another control.
            RefreshGrid();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void Documents_ParentChanged(object sender, EventArgs e)
        {
            // Parent is null when the control is taken off its container, so the reload only
            // happens when it is attached again.
            if (Parent != null)
                RefreshGrid();
        }

        /// <summary>
        /// Exports the file of the current row to a folder the user picks, decrypting it when
        /// the Version contains "Enc". Any exception only shows a generic failure message.
        /// </summary>
        private void copyOutMenuItem_Click(object sender, EventArgs e)
        {
           
            try
            {
                
                if (dataGridViewProjects.SelectedRows.Count > 1)
                {
                    MessageBox.Show("Select a single row");
                    return;
                }

                // With no current row this throws, and the catch below shows the generic failure
                // message.
                string uri = dataGridViewProjects.CurrentRow.Cells["DocumentURI"].Value.ToString();
                if (isURL(uri))
                {
                    MessageBox.Show("Copying not supported for URL/Google Docs in current app.");
                    return;
                }
                string version = dataGridViewProjects.CurrentRow.Cells["Version"].Value.ToString();
                // The file name is taken from the relative URI before DocFolder is prepended;
                // "proj\a.pdf" gives "a.pdf".
                string fileName = System.IO.Path.GetFileName(uri);
                bool isEncrypted = false;
                string enc_password = "";
                if (version.Contains("Enc"))
                {
                   isEncrypted = true;
                   
                }
                // Prepended only after the URL check above has rejected web addresses.
                uri = Properties.Settings.Default.DocFolder + uri;

                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                // A cancelled dialog ends the copy before anything is written.
                if (folderDialog.ShowDialog() != DialogResult.OK)
                    return;
                if (isEncrypted)
                {
                    // The password is asked only after a folder was chosen; up to eight characters
                    // are accepted, and a longer entry ends the copy before any file is touched.
                    Prompt prompt = new Prompt("Enter Password", "Encrypted File", true);
                    enc_password = prompt.Result;
                    if (enc_password.Length > 8)
                    {
                        MessageBox.Show("Password max length is 8");
                        return;
                    }
                       
                }
                

                string targetPath = folderDialog.SelectedPath;
                // For example, folder "D:\Out" and file "a.pdf" give "D:\Out\a.pdf".
                targetPath = targetPath + "\\" + fileName;
                if (File.Exists(targetPath))
                {
                    // Answering No leaves the existing file untouched and shows no message.
                    if (MessageBox.Show("File Already Exists in the selected folder , Overwrite ?", "Copy Out File", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (isEncrypted == false)
                        {
                            File.Copy(uri, targetPath, true);
                            MessageBox.Show("File Copied");
                        }
                        else
                        {
                            // The typed password goes through PasswordAdjust before decryption in
                            // both branches, so both paths hand DecryptFile the same derived key.
                            enc_password = DevDiaryManager.PasswordAdjust(enc_password);
                            EncryptDecryptFile.DecryptFile(uri, targetPath, enc_password);
                            MessageBox.Show("File Copied");
                        }
                    }
                }
                else
                {
                    if (isEncrypted == false)
                    {
                        File.Copy(uri, targetPath, true);
                        MessageBox.Show("File Copied");
                    }
                    else
                    {
                        enc_password = DevDiaryManager.PasswordAdjust(enc_password);
                        EncryptDecryptFile.DecryptFile(uri, targetPath, enc_password);
                        MessageBox.Show("File Copied");
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("File Copy out failed");
            }
        }

        /// <summary>
        /// Marks each selected row for embedding by writing LLMStatus_AddToEmbeddings into its
        /// AddToLLM field, then starts an embedding run if at least one row was marked. Either
        /// OpenAI or Gemini must be enabled and an API key must pass EnsureValidAPIKey before any
        /// row is touched.
        /// </summary>
        private async void toolStripAddToLLM_Click(object sender, EventArgs e) { 

            if (!Properties.Settings.Default.EnableOpenAI && !Properties.Settings.Default.EnableGeminiAI )
            {
                MessageBox.Show("Open AI Api key not configured or Functionality not enabled.\r\n Go to settings and enable it and try again!!");
                return;
            }
            // Wait for the result
            if (!await DBXCloudAccess.EnsureValidAPIKey())
            {
                MessageBox.Show("No valid API key found . Go to Settings->GenAI and fix t");
                return;
            }


            int UnProcessed = 0;
            int Processed = 0;
            
            foreach (DataGridViewRow selRow in dataGridViewProjects.SelectedRows)
            {
                
                int added = 0;
                // A value that does not parse leaves added at 0, which never equals
                // LLMStatus_EmbeddingCreated unless that constant is 0.
                int.TryParse(selRow.Cells["AddToLLM"].Value.ToString(), out added);
                string docID = selRow.Cells["DocumentID"].Value.ToString();
                string uri = selRow.Cells["DocumentURI"].Value.ToString();

                string[] validExtensions = { ".rtf",".pdf", ".docx", ".txt", ".text", ".doc" };
                // Lowercased so ".PDF" matches ".pdf"; a Google Docs URL ending in "/edit" has no
                // extension and falls to the next test.
                string ext = Path.GetExtension(uri).ToLower();

                // Local files with an accepted extension are marked again even when their
                // embedding already exists, since added is not checked in this branch.
                if (validExtensions.Contains(ext))
                {
                    DataManager dbm = new DataManager();
                    dbm.UpdateDocument(docID, "AddToLLM", LLMStatus_AddToEmbeddings.ToString());
                    Processed++;
                }
                else if (added != LLMStatus_EmbeddingCreated && (uri.StartsWith("https://docs.google.com/document") || uri.StartsWith("https://docs.google.com/spreadsheets") || uri.StartsWith("https://drive.google.com/file")))
                {
                    // A failed Drive authorization ends the whole handler: rows already updated in
                    // earlier iterations stay marked, and no summary is shown and no embedding run
                    // is started.
                    if (!GoogAppAuth.AuthenticateRecentFilesCollect(false))
                    {
                        MessageBox.Show("To add google docs or files you should enable file access in settigs\r\n Settings->Google App Auth-->Drive Access");
                        return;
                    }
                    DataManager dbm = new DataManager();
                    dbm.UpdateDocument(docID, "AddToLLM", LLMStatus_AddToEmbeddings.ToString());
                    Processed++;
                }
                else
                {
                    UnProcessed++;
                }
            }

            if (Processed > 0 && UnProcessed == 0)
            {
                MessageBox.Show("Added " + Processed + " document(s)");
            }
            else if (Processed > 0)
            {
                MessageBox.Show("Added " + Processed + " document(s) and Skipped " + UnProcessed + " documents as they are not allowed or already exist");
            }
            else if (UnProcessed > 0)
            {
                MessageBox.Show("Skipped " + UnProcessed + " documents as they are not allowed or already exist");
            }

            // Start the call embedding only when atleast one is chosen
            if (Processed > 0)
            {
                // OpenAI takes precedence when both providers are enabled.
                if (Properties.Settings.Default.EnableOpenAI)
                {
                    OpenAIHelper.StartEmbeddingThread(progressBarLLM);
                }
                else if (Properties.Settings.Default.EnableGeminiAI)
                {
                    GoogleGeminiHelper.StartEmbeddingThreadFromUI(progressBarLLM);
                }
            }
        }
        
        private void dataGridViewProjects_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 for their row or column index and are skipped.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Get the cell that the mouse is hovered over
                DataGridViewCell cell = dataGridViewProjects.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (cell.Value != null)
                {
                    string cellText = cell.Value.ToString();

                    // Check if the text width exceeds the cell width
                    if (TextRenderer.MeasureText(cellText, cell.InheritedStyle.Font).Width > cell.Size.Width)
                    {
                        // Show the ToolTip
                        Point mousePos = Cursor.Position;
                        // Placed 10 pixels right and 20 below the cursor in grid client
                        // coordinates; the explicit 30000 ms duration applies to this Show call in
                        // place of AutoPopDelay.
                        toolTip.Show(cellText, dataGridViewProjects, dataGridViewProjects.PointToClient(mousePos).X + 10, dataGridViewProjects.PointToClient(mousePos).Y + 20, 30000);
                    }
                }
            }
        }
        private void dataGridViewProjects_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            toolTip.Hide(dataGridViewProjects);
        }

        /// <summary>
        /// The button's own Text serves as its state: "Add Docs to AI" starts the run for all
        /// pending documents and relabels the button, any other label cancels the run and restores
        /// the original text. The API key check runs before either branch, cancelling included.
        /// </summary>
        private async void buttonAddToLLM_Click(object sender, EventArgs e)
        {
            // Wait for the result
            if (!await DBXCloudAccess.EnsureValidAPIKey())
            {
                MessageBox.Show("No valid API key found . Go to Settings->GenAI and fix t");
                return;
            }

           

            if (buttonAddToLLM.Text.Contains("Add Docs to AI"))
            {
                if (MessageBox.Show("This will add all pending documents to the AI database to allow you to chat with those documents. Do you want to continue?", "Confirm Action", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Not awaited: the handler relabels the button right away and the helper
                    // reports through progressBarLLM.
                    GoogleGeminiHelper.AllDocEmbeddingThreadFunctionWithProgressUpdate(progressBarLLM);
                    buttonAddToLLM.Text = "Cancel Add Docs";
                }
            }
            else
            {
                buttonAddToLLM.Text = "Add Docs to AI";
                // cancel call embedding
                GoogleGeminiHelper.CancelAllDocEmbeddingThreadFunction();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            
            GDriveFileCollect fileCollect = new GDriveFileCollect();
            fileCollect.StartPosition = FormStartPosition.CenterParent;
            // Modal with this control as owner, so the refresh below runs after the dialog has
            // closed.
            fileCollect.ShowDialog(this);

            RefreshGrid();
        }

        /// <summary>
        /// Draws straight onto the progress bar's surface; the text is not kept and disappears at
        /// the bar's next repaint. Y is Height/2 - 7, so a bar 23 pixels high puts the text at 4.
        /// </summary>
        private void setTextProgressBar(string text)
        {
            using (Graphics g = progressBarLLM.CreateGraphics())
            {
                g.Clear(progressBarLLM.BackColor);
                g.DrawString(text, new Font("Arial", 8), Brushes.Black, new PointF(0, progressBarLLM.Height / 2 -7));
            }
        }

        /// <summary>
        /// Categorizes the selected documents one at a time through
        /// DevDiaryManager.ProcessSingleFile, awaiting each before the next, and counts successes
        /// and skips. The progress bar stays visible and shows the current document name
        /// throughout.
        /// </summary>
        private async void categorizeDocumentMenu_Click(object sender, EventArgs e)
        {

            int categorizedCount = 0; // Counter for successfully categorized documents
            int skippedCount = 0;     // Counter for skipped documents
            Cursor.Current = Cursors.WaitCursor;
            progressBarLLM.Visible = true;
            progressBarLLM.ResetText();

            // Wait for the result
            if (!await DBXCloudAccess.EnsureValidAPIKey())
            {
                MessageBox.Show("No valid API key found . Go to Settings->GenAI and fix t");
                // The finally block below has not been entered yet, so the state is restored here.
                Cursor.Current = Cursors.Default;
                progressBarLLM.Visible = false;
                return;
            }
            
            // Display a message to indicate processing is in progress
            setTextProgressBar("Catogorizing files in progress..");
            try
            {
                // Iterate over selected documents
                foreach (DataGridViewRow item in dataGridViewProjects.SelectedRows)
                {
                    string docName="";
                    try
                    {
                        // Works because the grid is bound to a DataTable, whose rows the grid
                        // exposes as DataRowView.
                        DataRow row = ((DataRowView)item.DataBoundItem).Row;

                        docName = row["DocumentName"].ToString();
                        progressBarLLM.ResetText();
                        setTextProgressBar("Processing file -->"+docName);

                        

                        // A false result counts as skipped, the same as an exception in the catch
                        // below.
                        bool categorized= await DevDiaryManager.ProcessSingleFile(row,true);                    
                        if(categorized)
                            categorizedCount++;
                        else
                            skippedCount++;
                    }
                    catch (Exception ex)
                    {
                        // Each row has its own try, so a failing document is counted as skipped
                        // and the loop goes on; its message is stored in lastError.
                        Console.WriteLine("Error processing document: "+ex.Message);
                        DevDiaryManager.lastError = ex.Message;
                        skippedCount++;
                    }
                }
                

            }
            finally
            {
                // Ensure the cursor and progress bar state are restored
                Cursor.Current = Cursors.Default;
                progressBarLLM.Visible = false;
            }
            // Display final summary
            if (categorizedCount > 0 && skippedCount == 0)
            {
                MessageBox.Show($"Categorized {categorizedCount} document(s) successfully.");
            }
            else if (categorizedCount > 0)
            {
                MessageBox.Show($"Categorized {categorizedCount} document(s) successfully. Skipped {skippedCount} document(s) due to errors or lack of matches.");
            }
            else if (skippedCount > 0)
            {
                // With exactly one skip, DevDiaryManager.lastError is shown: the failure's own
                // message, or the exception caught above.
                if(skippedCount>1)
                    MessageBox.Show($"Skipped {skippedCount} document(s) due to errors or lack of matches.");
                else
                    MessageBox.Show(DevDiaryManager.lastError);
            }                

            // Reloads the grid so the changed categories appear.
            RefreshGrid();
        }
    }
}
