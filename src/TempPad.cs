/*
 * Shows the temp-pad entries in a grid and lets the user add, open, copy, delete and move them
 * into the documents store. Most actions that change data end in refreshList, which asks
 * DataManager.getTempList for rows filtered by the project selected in CommonDataArea and by the
 * search text in query, then rebinds the grid to the first table of the result. Adding by button,
 * drag-and-drop or paste, and moving rows into documents, all go through a modal AddDocumentFrm,
 * so the refresh that follows ShowDialog runs only after the dialog closes. Row actions read cells
 * by column name, so they depend on the bound table supplying those columns. Stored relative paths
 * are resolved by prefixing Settings.Default.DocFolder.
 */
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;
using DevDiaryControls.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;

using System.Windows.Forms;

namespace DevDiaryControls
{
    public class TempPad : UserControl
    {
        public TempPad()
        {
            InitializeComponent();
            // The grid generates its columns when the table is bound, so the named-column settings
            // below only work after this first refreshList; an unknown name gives a null column
            // and that line throws.
            refreshList();

            // AllowDrop must be on for the grid's DragEnter and DragDrop handlers to be raised.
            this.dataGridViewProjects.AllowDrop = true;

            dataGridViewProjects.Columns["Desc"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // DocumentURI keeps a fixed width, twice its generated default, while the three Fill
            // columns share the remaining space.
            dataGridViewProjects.Columns["DocumentURI"].Width = dataGridViewProjects.Columns["DocumentURI"].Width * 2;
            dataGridViewProjects.Columns["DocumentName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewProjects.Columns["ProjectName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // DocumentID and Type stay in the table but are hidden, because open, delete and edit
            // still read them from the row cells.
            dataGridViewProjects.Columns["DocumentID"].Visible = false;
            dataGridViewProjects.Columns["Type"].Visible = false;
            dataGridViewProjects.Refresh();
        }
        private DataGridViewCellMouseEventArgs clickedItem;
        /// <summary>
        /// Set by dataGridViewProjects_CellEnter and null until a cell has been entered.
        /// </summary>
        private DataGridViewCellEventArgs mouseLocation;
        /// <summary>
        /// Current search text, set by textBoxQuery_TextChanged and passed to getTempList; null
        /// until the box is first edited.
        /// </summary>
        private string query;
        private void refreshList()
        {
            DataManager oDM = new DataManager();
            string project = null;
            // With no project selected, null is passed as the project filter.
            if (CommonDataArea.selectedProject != null) 
                project = CommonDataArea.selectedProject.Value.ToString();
            // Only the first table of the returned DataSet is bound, replacing the previous
            // DataSource on every call.
            dataGridViewProjects.DataSource = oDM.getTempList(project, query).Tables[0];
            dataGridViewProjects.Refresh();
        }

        private void buttonAddDocument_Click(object sender, EventArgs e)
        {

            AddDocumentFrm oF = new AddDocumentFrm();
            // Null source, destination and title open the dialog empty; the drop and paste paths
            // pass the same "TempFile" value but fill in the file details.
            oF.AddTempFile(null,null,null,"TempFile");
            // ShowDialog blocks until the dialog closes, so the refresh below sees whatever it
            // saved; focus is returned to this control first.
            oF.ShowDialog();
            this.Focus();

            refreshList();

        }

        private void Documents_Enter(object sender, EventArgs e)
        {
            refreshList();
        }
 
        private void dataGridViewProjects_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Opens the double-clicked entry through Process.Start. Any exception, such as from a
        /// header double-click where RowIndex is -1, is shown in a message box instead of escaping
        /// the handler.
        /// </summary>
        private void dataGridViewProjects_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string fileName = dataGridViewProjects.Rows[e.RowIndex].Cells["DocumentURI"].Value.ToString();
                string type = dataGridViewProjects.Rows[e.RowIndex].Cells["Type"].Value.ToString();

                // Type is compared as text with the number of the URL enum member, so a link entry
                // is launched exactly as stored.
                if (type == ((int)DataManager.DocumentTypes.URL).ToString())
                {
                    Process.Start(fileName);
                    return;
                }
          
                // Anything else that is not itself a URL is treated as a path under DocFolder. The
                // two are joined by plain concatenation, so DocFolder must end with a separator
                // for a stored "notes.txt" to land inside it.
                if (!DataManager.isURL(fileName))
                {
                    fileName = Settings.Default.DocFolder + fileName;
                }

                Process.Start(fileName);



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            refreshList();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged only if the box had text, which resets query and
            // refreshes; the explicit refresh covers a box that was already empty.
            textBoxQuery.Text = "";
            refreshList();
        }

        private void buttonDeleteDocument_Click(object sender, EventArgs e)
        {
            // The Delete button reuses the menu handler, so both act on every selected row.
            deleteToolStripMenuItem_Click(sender, e);
        }

        private void dataGridViewProjects_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Moves selected rows into the documents store through an AddDocumentFrm in edit mode
        /// (addDocument false). The "Add to documents" button is wired to this handler too.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> fileLocations = new List<string>();
            List<string> docIDs = new List<string>();
            if (dataGridViewProjects.SelectedRows.Count > 1)
            {
                string selectedDocId = "";
                string selectedFolder = "";
                string selectedDocName = "";
                string selectedCategory = "";
                string selectedDesc = "";
                string selectedDocURI = "";
                int selectedType = 0;
                DataManager.DocumentTypes dtype = DataManager.DocumentTypes.Documents;

                // Every selected URI and ID is collected, but the single-value fields are
                // overwritten on each pass, so the folder, type, category and description sent to
                // the form come from the last row the loop visits.
                foreach (DataGridViewRow oItem in dataGridViewProjects.SelectedRows)
                {
                    selectedDocId = oItem.Cells["DocumentID"].Value.ToString();
                    selectedFolder = (string)oItem.Cells["ProjectName"].Value;
                    selectedDocName = (string)oItem.Cells["DocumentName"].Value;
                    selectedCategory = oItem.Cells["Category"].Value.ToString();
                    selectedDesc = oItem.Cells["Desc"].Value.ToString();
                    selectedDocURI = (string)oItem.Cells["DocumentURI"].Value;
                    // A Type that fails to parse leaves 0, which becomes the enum member with
                    // value 0.
                    int.TryParse(oItem.Cells["Type"].Value.ToString(), out selectedType);
                    dtype = (DataManager.DocumentTypes)selectedType;

                    if (dataGridViewProjects.SelectedRows.Count > 1)
                    {
                        fileLocations.Add(selectedDocURI);
                        docIDs.Add(selectedDocId);
                    }
                }

                AddDocumentFrm oF = new AddDocumentFrm();

                // The prompt text is passed where a document name would go, and the two lists hold
                // one entry per selected row in matching order.
                oF.FillDocumentDetails("Enter File Name Prefix", fileLocations, docIDs, selectedFolder, "", dtype, selectedCategory, selectedDesc);
                oF.addDocument = false;
                oF.ShowDialog();

            }
            else if (dataGridViewProjects.SelectedRows.Count == 1)
            {

                // With one selected row, the row is taken from mouseLocation, the last cell
                // entered, rather than from SelectedRows.
                string selectedDocId = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["DocumentID"].Value.ToString();
                string selectedFolder = (string)dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["ProjectName"].Value;
                string selectedDocName = (string)dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["DocumentName"].Value;
                string selectedCategory = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["Category"].Value.ToString();
                string selectedDesc = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["Desc"].Value.ToString();
                string selectedDocURI = (string)dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["DocumentURI"].Value;
                string selectedType = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["Type"].Value.ToString();
                int typeAsInt = 0;
                int.TryParse(selectedType, out typeAsInt);

                DataManager.DocumentTypes dtype = (DataManager.DocumentTypes)typeAsInt;

                AddDocumentFrm oF = new AddDocumentFrm();
                oF.FillDocumentDetails(selectedDocName, selectedDocURI, selectedDocId, selectedFolder, "", dtype, selectedCategory, selectedDesc);
                oF.addDocument = false;
                oF.ShowDialog();
            }
            else
            {
                MessageBox.Show("Select a row");
            }
            // The list is reloaded in all three cases, including after the "Select a row" warning.
            refreshList();
        }

        private void dataGridViewProjects_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The current-cell position is saved here so MoveToDocs can find the row it acts on.
            // Copy Path and Copy Out read the grid's current row instead.
            mouseLocation = e;
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing selected, the handler warns and stops without refreshing.
            if (dataGridViewProjects.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select a File");
                return;
            }

            foreach (DataGridViewRow oItem in dataGridViewProjects.SelectedRows)
            {
                string selectedDocId = oItem.Cells["DocumentID"].Value.ToString();
                string selectedDocURI = oItem.Cells["DocumentURI"].Value.ToString();
                // Each row is deleted using both its ID and its stored URI; the grid is reloaded
                // once, after the loop.
                DevDiaryManager.DeleteDocument(selectedDocId, selectedDocURI);
            }
            refreshList();
        }

        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke re-runs the query, so the Go button only repeats the current search.
            query = textBoxQuery.Text;
            refreshList();
        }

        private void copyPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no current cell, for example when the list is
            // empty.
            if (dataGridViewProjects.CurrentRow == null)
            {
                MessageBox.Show("Select a row");
                return;
            }
            string fileName = dataGridViewProjects.CurrentRow.Cells["DocumentURI"].Value.ToString();
            string type = dataGridViewProjects.CurrentRow.Cells["Type"].Value.ToString();
            // As on a double-click, a link entry or a URL is copied as stored.
            if (type != ((int)DataManager.DocumentTypes.URL).ToString() && !DataManager.isURL(fileName))
                fileName = Settings.Default.DocFolder + fileName;
            Clipboard.SetText(fileName);
        }

        private void dataGridViewProjects_DragDrop(object sender, DragEventArgs e)
        {

            // Only file drops are handled; other data skips straight to the refresh.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Handle FileDrop data.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string file in files)
                {
                    string fileTitle = Path.GetFileNameWithoutExtension(file);
                    // The title gets a suffix of year, month, day, hour, minute and second, joined
                    // by hyphens without zero padding, and the extension is put back after it:
                    // report.pdf becomes report-Y-M-D-h-m-s.pdf, with month 3 written as "3", not
                    // "03".
                    fileTitle = fileTitle + "-" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString();
                    fileTitle += Path.GetExtension(file);

                    AddDocumentFrm oF = new AddDocumentFrm();
                    // The bare file name, the full source path and the stamped title go to the
                    // dialog. One modal dialog is shown per dropped file, in array order.
                    string destFile = Path.GetFileName(file);
                    oF.AddTempFile(destFile, file, fileTitle, "TempFile");
                    oF.ShowDialog();
                }
            }

            refreshList();


        }

        private void dataGridViewProjects_DragEnter(object sender, DragEventArgs e)
        {
            // Check if the data being dragged is in a format that can be handled.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Copy: the dialog copies the files in, and a cancelled add keeps the sources.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                // Any other data is refused, so the cursor shows that a drop is not allowed.
                e.Effect = DragDropEffects.None;
            }
        }

        private void pasteFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the drop handler, using the clipboard's file list as the source, so titles
            // and dialogs are built the same way.
            IDataObject clipboardData = Clipboard.GetDataObject();

            // Ensure the data is in the right format (files)
            if (clipboardData.GetDataPresent(DataFormats.FileDrop))
            {
                // Retrieve the list of file paths
                string[] files = (string[])clipboardData.GetData(DataFormats.FileDrop);

                foreach (var file in files)
                {
                    string fileTitle = Path.GetFileNameWithoutExtension(file);
                    fileTitle = fileTitle + "-" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString();
                    fileTitle += Path.GetExtension(file);

                    AddDocumentFrm oF = new AddDocumentFrm();
                    string destFile = Path.GetFileName(file);
                    oF.AddTempFile(destFile, file, fileTitle, "TempFile");
                    oF.ShowDialog();
                }
            }

            refreshList();
        }

        private void TempPad_Validated(object sender, EventArgs e)
        {
            // Validation of the control also reloads the list.
            refreshList();
        }

        private void groupBox1_VisibleChanged(object sender, EventArgs e)
        {
            // Showing or hiding the group box reloads the list as well.
            refreshList();
        }

        /// <summary>
        /// Copies the current entry's file into a folder the user picks. Unlike Copy Path, the
        /// source is always DocFolder plus DocumentURI, with no check for link entries. The copy is
        /// named from the Notes column rather than DocumentName.
        /// </summary>
        private void copyOutStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {

                string fileName = dataGridViewProjects.CurrentRow.Cells["DocumentURI"].Value.ToString();
                string fileTitle = dataGridViewProjects.CurrentRow.Cells["Notes"].Value.ToString();
                fileName = Settings.Default.DocFolder + fileName;

                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                // If the folder dialog is cancelled or returns an empty path, nothing is copied.
                if (folderDialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(folderDialog.SelectedPath))
                    return;
                string destFile = folderDialog.SelectedPath;
                // The folder and the file name are joined with a backslash.
                destFile = destFile + "\\" + fileTitle;
                if (File.Exists(destFile))
                {
                    // An existing target is replaced only after Yes; No leaves it in place and
                    // shows nothing further.
                    if (MessageBox.Show("File Already Exists in the selected folder , Overwrite ?", "Copy Out File", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        File.Copy(fileName, destFile, true);
                        MessageBox.Show("File Copied");
                    }
                }
                else
                {
                    File.Copy(fileName, destFile, true);
                    MessageBox.Show("File Copied");
                }
            }
            catch (Exception)
            {
                // Any failure, including having no current row, ends in this one message, and the
                // exception's details are not shown.
                MessageBox.Show("File Copy out failed");
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opens the GDriveFileCollect dialog modally, centred over this control, and reloads
            // the list once it closes.
            GDriveFileCollect oF = new GDriveFileCollect();
            oF.StartPosition = FormStartPosition.CenterParent;
            oF.ShowDialog(this);
            refreshList();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path releases the container; the base call runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxQuery = new System.Windows.Forms.TextBox();
            this.buttonAddDocument = new System.Windows.Forms.Button();
            this.buttonDeleteDocument = new System.Windows.Forms.Button();
            this.dataGridViewProjects = new System.Windows.Forms.DataGridView();
            this.contextMenuStripDocuments = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pasteFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyOutStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonGo = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.toolStripAutoAddToDocs = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).BeginInit();
            this.contextMenuStripDocuments.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 22);
            this.label1.TabIndex = 1;
            this.label1.Text = "Search";
            // 
            // textBoxQuery
            // 
            this.textBoxQuery.Location = new System.Drawing.Point(75, 50);
            this.textBoxQuery.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxQuery.Name = "textBoxQuery";
            this.textBoxQuery.Size = new System.Drawing.Size(801, 29);
            this.textBoxQuery.TabIndex = 2;
            this.textBoxQuery.TextChanged += new System.EventHandler(this.textBoxQuery_TextChanged);
            // 
            // buttonAddDocument
            // 
            this.buttonAddDocument.Location = new System.Drawing.Point(8, 96);
            this.buttonAddDocument.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonAddDocument.Name = "buttonAddDocument";
            this.buttonAddDocument.Size = new System.Drawing.Size(100, 30);
            this.buttonAddDocument.TabIndex = 3;
            this.buttonAddDocument.Text = "Add";
            this.buttonAddDocument.UseVisualStyleBackColor = true;
            this.buttonAddDocument.Click += new System.EventHandler(this.buttonAddDocument_Click);
            // 
            // buttonDeleteDocument
            // 
            this.buttonDeleteDocument.Location = new System.Drawing.Point(113, 96);
            this.buttonDeleteDocument.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonDeleteDocument.Name = "buttonDeleteDocument";
            this.buttonDeleteDocument.Size = new System.Drawing.Size(100, 30);
            this.buttonDeleteDocument.TabIndex = 4;
            this.buttonDeleteDocument.Text = "Delete";
            this.buttonDeleteDocument.UseVisualStyleBackColor = true;
            this.buttonDeleteDocument.Click += new System.EventHandler(this.buttonDeleteDocument_Click);
            // 
            // dataGridViewProjects
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dataGridViewProjects.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProjects.ContextMenuStrip = this.contextMenuStripDocuments;
            this.dataGridViewProjects.Location = new System.Drawing.Point(5, 130);
            this.dataGridViewProjects.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridViewProjects.Name = "dataGridViewProjects";
            this.dataGridViewProjects.RowHeadersWidth = 51;
            this.dataGridViewProjects.RowTemplate.Height = 26;
            this.dataGridViewProjects.Size = new System.Drawing.Size(1415, 554);
            this.dataGridViewProjects.TabIndex = 5;
            this.dataGridViewProjects.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellDoubleClick);
            this.dataGridViewProjects.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellEnter);
            this.dataGridViewProjects.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProjects_CellMouseClick);
            this.dataGridViewProjects.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProjects_RowHeaderMouseClick);
            this.dataGridViewProjects.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewProjects_DragDrop);
            this.dataGridViewProjects.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewProjects_DragEnter);
            // 
            // contextMenuStripDocuments
            // 
            this.contextMenuStripDocuments.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripDocuments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteFileToolStripMenuItem,
            this.copyPathToolStripMenuItem,
            this.copyOutStripMenuItem1,
            this.editToolStripMenuItem,
            this.toolStripAutoAddToDocs,
            this.deleteToolStripMenuItem,
            this.cancelToolStripMenuItem});
            this.contextMenuStripDocuments.Name = "contextMenuStripDocuments";
            this.contextMenuStripDocuments.Size = new System.Drawing.Size(211, 200);
            // 
            // pasteFileToolStripMenuItem
            // 
            this.pasteFileToolStripMenuItem.Name = "pasteFileToolStripMenuItem";
            this.pasteFileToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.pasteFileToolStripMenuItem.Text = "PasteFile";
            this.pasteFileToolStripMenuItem.Click += new System.EventHandler(this.pasteFileToolStripMenuItem_Click);
            // 
            // copyPathToolStripMenuItem
            // 
            this.copyPathToolStripMenuItem.Name = "copyPathToolStripMenuItem";
            this.copyPathToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.copyPathToolStripMenuItem.Text = "Copy Path";
            this.copyPathToolStripMenuItem.Click += new System.EventHandler(this.copyPathToolStripMenuItem_Click);
            // 
            // copyOutStripMenuItem1
            // 
            this.copyOutStripMenuItem1.Name = "copyOutStripMenuItem1";
            this.copyOutStripMenuItem1.Size = new System.Drawing.Size(210, 24);
            this.copyOutStripMenuItem1.Text = "Copy Out File";
            this.copyOutStripMenuItem1.Click += new System.EventHandler(this.copyOutStripMenuItem1_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.editToolStripMenuItem.Text = "MoveToDocs";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // cancelToolStripMenuItem
            // 
            this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
            this.cancelToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.cancelToolStripMenuItem.Text = "Cancel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.buttonGo);
            this.groupBox1.Controls.Add(this.buttonClear);
            this.groupBox1.Controls.Add(this.buttonDeleteDocument);
            this.groupBox1.Controls.Add(this.dataGridViewProjects);
            this.groupBox1.Controls.Add(this.buttonAddDocument);
            this.groupBox1.Controls.Add(this.textBoxQuery);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(1425, 714);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "TempPad";
            this.groupBox1.VisibleChanged += new System.EventHandler(this.groupBox1_VisibleChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(407, 96);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(182, 30);
            this.button2.TabIndex = 9;
            this.button2.Text = "Add to documents";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(219, 96);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(182, 30);
            this.button1.TabIndex = 8;
            this.button1.Text = "Collect Gdrive Files";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonGo
            // 
            this.buttonGo.Location = new System.Drawing.Point(884, 50);
            this.buttonGo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(75, 30);
            this.buttonGo.TabIndex = 7;
            this.buttonGo.Text = "Go";
            this.buttonGo.UseVisualStyleBackColor = true;
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(965, 50);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 30);
            this.buttonClear.TabIndex = 6;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // toolStripAutoAddToDocs
            // 
            this.toolStripAutoAddToDocs.Name = "toolStripAutoAddToDocs";
            this.toolStripAutoAddToDocs.Size = new System.Drawing.Size(210, 24);
            this.toolStripAutoAddToDocs.Text = "AutoMoveToDocs";
            this.toolStripAutoAddToDocs.Click += new System.EventHandler(this.toolStripAutoAddToDocs_Click);
            // 
            // TempPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "TempPad";
            this.Size = new System.Drawing.Size(1427, 720);
            this.Enter += new System.EventHandler(this.Documents_Enter);
            this.Validated += new System.EventHandler(this.TempPad_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).EndInit();
            this.contextMenuStripDocuments.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Container passed to the ContextMenuStrip constructor, so disposing it in Dispose also
        /// releases the menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBoxQuery;
        private Button buttonAddDocument;
        private Button buttonDeleteDocument;
        private DataGridView dataGridViewProjects;
        private GroupBox groupBox1;
        private Button buttonGo;
        private Button buttonClear;
        private ContextMenuStrip contextMenuStripDocuments;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem cancelToolStripMenuItem;
        private ToolStripMenuItem copyPathToolStripMenuItem;
        private ToolStripMenuItem pasteFileToolStripMenuItem;
        private ToolStripMenuItem copyOutStripMenuItem1;

        /// <summary>
        /// For each selected row, hands its bound DataRow to DevDiaryManager.ProcessSingleFile and
        /// counts the results. Files are handled one at a time, because each call is awaited before
        /// the next, and the awaits resume on the UI thread, so the grid and message boxes are used
        /// from there.
        /// </summary>
        private async void toolStripAutoAddToDocs_Click(object sender, EventArgs e)
        {
            // Track counts of processed and skipped files
            int processedCount = 0;
            int skippedCount = 0;

            // Show progress cursor
            Cursor.Current = Cursors.WaitCursor;

            // The key check runs before any row is touched; if it fails, the handler shows a
            // message and returns.
            if (!await DBXCloudAccess.EnsureValidAPIKey())
            {
                MessageBox.Show("No valid API key found . Go to Settings->GenAI and fix t");
                return;
            }

            try
            {
                foreach (DataGridViewRow oItem in dataGridViewProjects.SelectedRows)
                {
                    try
                    {
                        // DataBoundItem is a DataRowView because refreshList binds a DataTable;
                        // the underlying row, not the grid cells, goes to the processor.
                        DataRow currentRow = ((DataRowView)oItem.DataBoundItem).Row;

                        string fileName = currentRow["DocumentName"].ToString();

                        // Try to process the file
                        bool success = await DevDiaryManager.ProcessSingleFile(currentRow, true);
                        // A false result counts as a skip, the same as an exception.
                        if (success)
                        {
                            processedCount++;
                        }
                        else
                        {
                            skippedCount++;
                        }


                    }
                    catch (Exception ex)
                    {
                        // Log any unexpected errors but continue processing
                        Console.WriteLine($"Error processing document: {ex.Message}");
                        // The message is stored in lastError so that the single-skip summary below
                        // can show it.
                        DevDiaryManager.lastError = ex.Message;
                        skippedCount++;
                    }
                }
            }
            finally
            {
                // Restore normal cursor
                Cursor.Current = Cursors.Default;
            }

            // Show summary message
            if (processedCount > 0 && skippedCount == 0)
            {
                // Reached only when every selected row succeeded. With no rows selected, both
                // counts are 0, no message appears and only the refresh runs.
                MessageBox.Show($"Successfully processed {processedCount} document(s).");
            }
            else if (processedCount > 0)
            {
                // A mix of results, e.g. 2 of 3 succeeding, gives "Processed 2" and "Skipped 1".
                MessageBox.Show($"Processed {processedCount} document(s) successfully. " +
                               $"Skipped {skippedCount} document(s) due to errors or unsupported conditions.");
            }
            else if (skippedCount > 0)
            {
                if (skippedCount > 1)
                {
                    // Two or more skips with no successes report only the count, not the
                    // individual errors.
                    MessageBox.Show($"Skipped {skippedCount} document(s) due to errors or lack of matches.");
                }
                else
                {
                    // With exactly one skip and no successes, the message from
                    // DevDiaryManager.lastError is shown instead of a count: the failure's own
                    // message, or the exception caught above.
                    MessageBox.Show(DevDiaryManager.lastError);
                }

            }
            // The list is reloaded whatever the outcome, once the key check has passed.
            refreshList();
        }
        private ToolStripMenuItem toolStripAutoAddToDocs;
        private Button button1;
        /// <summary>
        /// button2 shares the MoveToDocs handler, so the button and the menu item behave
        /// identically.
        /// </summary>
        private Button button2;
    }
}
