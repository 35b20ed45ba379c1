/*
 * A dialog that adds or updates one diary record: a file, a URL, a temp file, a code file or audio
 * minutes, filed under a project and a category. The caller builds the form, may prefill it
 * through FillDocumentDetails, FillCodeDetails, SetDocumentDetails or the public AddTempFile, and
 * sets documentType and addDocument before showing it. On Load the form adjusts its layout and
 * fills the project and category combos, preselecting the names held in selectedItemTextProj and
 * selectedItemTextCatogory. The Add button routes through addDocument either to the add path or to
 * the update path; each dispatches on documentType to a DevDiaryManager call and then closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;


namespace DevDiaryControls
{
    public partial class AddDocumentFrm : Form
    {
        /// <summary>
        /// Used only for the category list; the project lists create their own DataManager
        /// instances.
        /// </summary>
        DataManager dm = null;
        /// <summary>
        /// Bare file name with extension, set by Browse, SetDocumentDetails or AddTempFile, and
        /// passed to the DevDiaryManager add calls next to the display name; stays null if none of
        /// these ran.
        /// </summary>
        string fileName = null;

        /// <summary>
        /// Id of the single record being edited, read by the update paths; set by the single-record
        /// FillDocumentDetails and by FillCodeDetails.
        /// </summary>
        public string documentID;

        string projID = null;

        /// <summary>
        /// Project name preselected when Load fills the combo; the constructor sets "General" and
        /// the Fill methods overwrite it.
        /// </summary>
        string selectedItemTextProj = null;

        /// <summary>
        /// Category preselected at Load and appended if the category table lacks it; UpdateDocument
        /// also reads it as the record's category before editing, to detect a move out of
        /// "AutoCollectedFiles".
        /// </summary>
        string selectedItemTextCatogory = "General";

        /// <summary>
        /// Target name for a temp file; when null, the temp-file add path builds a timestamped name
        /// from the source path.
        /// </summary>
        string destFileName = null;

        /// <summary>
        /// Path of the single edited record, used by UpdateTempFile when no documentPaths list was
        /// supplied.
        /// </summary>
        string documentPath;
        /// <summary>
        /// Parallel to documentIDs: entry i of both lists refers to the same record, and both are
        /// set together by the list overload of FillDocumentDetails.
        /// </summary>
        List<string> documentPaths;


        List<string> documentIDs;
        string docTypeName;
        /// <summary>
        /// Stored type of the edited record, kept by UpdateGeneralDocument only for the TempFiles,
        /// AutoCollectedFiles and Minutes categories.
        /// </summary>
        DataManager.DocumentTypes docType;

        /// <summary>
        /// Full project list; the typing filter always searches this list rather than the combo's
        /// current DataSource, so deleting typed characters widens the match again.
        /// </summary>
        private List<ComboBoxItem> allItems = new List<ComboBoxItem>();

        bool enableEnc = false;

        /// <summary>
        /// True sends the Add button to the add path; false sends it to the update path and makes
        /// Load lock the path box and Browse button, so it must be set before the form loads.
        /// </summary>
        public bool addDocument = true;

        public enum DocType { Document = 0,TempFile =1, CodeFile =2,AudioMinutes =3 };

        /// <summary>
        /// Left unset, this is DocType.Document because an enum field starts at its zero value.
        /// </summary>
        public DocType documentType;

        public AddDocumentFrm()
        {
            InitializeComponent();
            dm = new DataManager();
            selectedItemTextProj = "General";
        }

        public void setDisableEnc()
        {
            enableEnc = true;
            radioButtonEnc.Enabled = false;
        }

        /// <summary>
        /// Only enables the Encrypt radio button; the password group stays disabled until
        /// radioButtonEnc_CheckedChanged sees the button checked.
        /// </summary>
        public void setEnableEnc()
        {
            enableEnc = true;
            radioButtonEnc.Enabled = true;
        }

        /// <summary>
        /// Prefills a single record for editing. Setting SelectedText here only writes text into
        /// the combo's edit area, because the lists are filled later at Load; the real preselection
        /// comes from the selectedItemText fields stored below. The button reads "Update", but
        /// routing still depends on addDocument.
        /// </summary>
        public void FillDocumentDetails(string documentName, string documentPath, string docID, string projName, string projID, DataManager.DocumentTypes docType, string catogory, string Notes)
        {
            textDocName.Text = documentName;
            comboProjects.SelectedText = projName;
            comboDocType.SelectedText = catogory;

            textDocDesc.Text = Notes;
            this.docType = docType;
            this.documentID = docID;

            this.projID = projID;
            this.selectedItemTextProj = projName;

            this.selectedItemTextCatogory = catogory;
            btnAddDocument.Text = "Update";
            this.documentPath = documentPath;
        }

        /// <summary>
        /// List version for several records edited together; stores documentIDs and documentPaths
        /// for the per-record loop in UpdateDocument and leaves documentID untouched.
        /// </summary>
        public void FillDocumentDetails(string documentName, List<string> documentPaths, List<string> docIDs, string projName, string projID, DataManager.DocumentTypes docType, string catogory, string Notes)
        {
            textDocName.Text = documentName;
            comboProjects.SelectedText = projName;
            comboDocType.SelectedText = catogory;

            textDocDesc.Text = Notes;
            this.docType = docType;
            this.documentIDs = docIDs;

            this.projID = projID;
            this.selectedItemTextProj = projName;

            this.selectedItemTextCatogory = catogory;
            btnAddDocument.Text = "Update";
            this.documentPaths = documentPaths;
        }

        public void SetDocumentDetails(string documentName, string docPath)
        {
            textDocPath.Text = docPath;
            textDocName.Text = documentName;
            fileName = documentName;
        }

        /// <summary>
        /// For code files the category combo holds a language, which Load preselects from
        /// CommonDataArea.langList when documentType is CodeFile.
        /// </summary>
        public void FillCodeDetails(string documentName,  string docID, string projName, string projID, string Notes, string lang)
        {
            textDocName.Text = documentName;
            comboProjects.SelectedText = projName;
            comboDocType.SelectedText = lang;
            textDocDesc.Text = Notes;
            this.documentID = docID;

            this.projID = projID;
            this.selectedItemTextProj = projName;
            this.selectedItemTextCatogory = lang;
            btnAddDocument.Text = "Update";
        }

        /// <summary>
        /// Prepares the form for a temp file: it hides the Document/Url choice, locks the category
        /// to the given type and preselects the "General" project; destFileName may be null, in
        /// which case a stamped name is built on add.
        /// </summary>
        public void AddTempFile(string documentName, string documentURI, string destFileName, string docType)
        {
            groupBox1.Visible = false;
            textDocName.Text = documentName;
            fileName = documentName;
            comboDocType.SelectedText = docType;
            comboDocType.Enabled = false;
            this.selectedItemTextCatogory = docType;
            this.selectedItemTextProj = "General";

            textDocPath.Text = documentURI;
            this.destFileName = destFileName;
            documentType = DocType.TempFile;
        }

        /// <summary>
        /// Fills the project combo with no preselection.
        /// </summary>
        private void FillProjectListCombo()
        {
            try
            {
                DataManager dataManager = new DataManager();
                DataSet ds = dataManager.getProjectsList(null, true);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    allItems.Clear();

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // If the "PojectID" value does not parse, TryParse leaves projID at 0, and
                        // the item carries value 0.
                        int.TryParse(ds.Tables[0].Rows[i]["PojectID"].ToString(), out int projID);
                        ComboBoxItem item = new ComboBoxItem(ds.Tables[0].Rows[i]["ProjectName"].ToString(), projID);
                        allItems.Add(item);
                        
                    }
                    // A copy is bound, so later filtering, which replaces DataSource, never
                    // changes allItems itself.
                    comboProjects.DataSource = new List<ComboBoxItem>(allItems);
                    comboProjects.DisplayMember = "Name";
                    comboProjects.ValueMember = "Value";
                }
                // Clears the selection that binding makes on the first item, so the combo starts
                // empty.
                comboProjects.SelectedIndex = -1;
                // Subscribed only after binding, so filling the list does not trigger the filter.
                comboProjects.TextChanged += ComboProjects_TextChanged;
                
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same fill, but preselects the project whose name matches selectedItemTextProj exactly
        /// and case-sensitively; if names repeat, the last match wins.
        /// </summary>
        private void FillProjectListCombo(string selectedItemTextProj)
        {
            try
            {
                DataManager dataManager = new DataManager();
                DataSet ds = dataManager.getProjectsList(null, true);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    allItems.Clear(); // Clear the item list

                    ComboBoxItem selectedItem = null;

                    // Add items to the list
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        int.TryParse(ds.Tables[0].Rows[i]["PojectID"].ToString(), out int projID);
                        ComboBoxItem item = new ComboBoxItem(ds.Tables[0].Rows[i]["ProjectName"].ToString(), projID);
                        allItems.Add(item);

                        // Check if this item matches the selectedItemText
                        if (selectedItemTextProj != null && item.Name.Equals(selectedItemTextProj))
                        {
                            selectedItem = item; // Store the selected item
                        }
                    }

                    // Set the data source for the ComboBox
                    comboProjects.DataSource = new List<ComboBoxItem>(allItems);
                    comboProjects.DisplayMember = "Name";
                    comboProjects.ValueMember = "Value";
                    // Set the selected item if it was found
                    if (selectedItem != null)
                    {
                        // The stored item is the same instance held in the bound copy, so
                        // SelectedItem finds it by reference.
                        comboProjects.SelectedItem = selectedItem;
                    }
                    else
                    {
                        comboProjects.SelectedIndex = -1; // No selection
                    }
                    comboProjects.TextChanged += ComboProjects_TextChanged;

                }
            }
            catch (Exception ex)
            {
            }
        }



        /// <summary>
        /// Live filter: the handler unsubscribes first because replacing DataSource and Text raises
        /// TextChanged again and would re-enter it. Example: typing "Dev" gives filterText "dev";
        /// "DevDiary" and "WebDev" both match through Contains, the text is written back as "dev"
        /// and the caret goes to position 3.
        /// </summary>
        private void ComboProjects_TextChanged(object sender, EventArgs e)
        {
            var filterText = comboProjects.Text.ToLower();
            comboProjects.TextChanged -= ComboProjects_TextChanged;


            // Filter the items based on the typed text
            var filteredItems = allItems.Where(item => item.Name.ToLower().Contains(filterText)).ToList();
            comboProjects.DataSource = filteredItems;
            comboProjects.DisplayMember = "Name";
            comboProjects.ValueMember = "Value"; // Ensure ValueMember is set

            // Restore the text in the ComboBox
            comboProjects.Text = filterText;
            comboProjects.SelectionStart = filterText.Length; // Set cursor at the end

            // Re-enable the TextChanged event
            comboProjects.TextChanged += ComboProjects_TextChanged;
        }

        private void FillProjectList()
        {
            try
            {
                // Projects are filled first; categories or languages follow, each preselected from
                // the stored names.
                FillProjectListCombo(selectedItemTextProj);

                // Code files list languages instead of database categories.
                if (documentType != DocType.CodeFile)
                {
                    DataSet dsCatogory = dm.getCatogoryList(null);
                    bool found = false;
                    if (dsCatogory.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < dsCatogory.Tables[0].Rows.Count; i++)
                        {
                            // The item value is the row index i, not a database id.
                            ComboBoxItem catItem = new ComboBoxItem(dsCatogory.Tables[0].Rows[i]["CatogoryName"].ToString(), i);
                            comboDocType.Items.Add(catItem);
                            if (catItem.Name.Equals(selectedItemTextCatogory))
                            {
                                comboDocType.SelectedItem = catItem;
                                found = true;
                            }
                        }
                    }

                    // Example: for audio, selectedItemTextCatogory is "Minutes"; if no row has
                    // that name, an item "Minutes" with value 0 is appended and selected.
                    if (!found)
                    {
                        ComboBoxItem catItem = new ComboBoxItem(selectedItemTextCatogory, 0);
                        comboDocType.Items.Add(catItem);
                        comboDocType.SelectedItem = catItem;
                    }
                }
                else
                {
                    // Each language is compared with Equals against the stored category text, and
                    // a matching one is selected.
                    foreach (var item in CommonDataArea.langList)
                    {
                        comboDocType.Items.Add(item);
                        if (item.Equals(selectedItemTextCatogory))
                        {
                            comboDocType.SelectedItem = item;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Any exception from either path is shown with this caption, and since each path closes
        /// the form only at its end, the form stays open.
        /// </summary>
        private void btnAddDocument_Click(object sender, EventArgs e)
        {
            try
            {
                
                if (addDocument)
                {
                    AddOrUpdateDocument();
                }
                else
                {
                    UpdateDocument();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error copying file");
            }
        }

        /// <summary>
        /// Validation runs before any field is read and may show a password prompt; if it fails,
        /// nothing is added and the form stays open.
        /// </summary>
        private void AddOrUpdateDocument()
        {
            string passWord = textBoxPassword.Text;
            if (!ValidateEncryptionSettings())
            {
                return;
            }
            string docName = textDocName.Text;
            string docDesc = textDocDesc.Text;
            // Text holds the category as displayed or typed, so a typed name that is not in the
            // list is passed as it stands.
            string docCatogory = comboDocType.Text;
            string docPath = textDocPath.Text;
            bool url = radioButtonUrl.Checked;

            ComboBoxItem projItem = (ComboBoxItem)comboProjects.SelectedItem;
            if (documentType == DocType.Document)
            {

               
                AddDocument(projItem, docName, docPath, docDesc, docCatogory, url, passWord);
            }
            else if (documentType == DocType.TempFile)
            {
                // Only this path accepts a null projItem; the helper then files the entry under
                // project 1, "General".
                AddTempFile(projItem, docName, docPath, docDesc, url);
            }
            else if (documentType == DocType.CodeFile)
            {
                AddCodeFile(projItem, docName, docPath, docDesc, docCatogory, url);
            }
            else if (documentType == DocType.AudioMinutes)
            {
                AddAudioMinutes(projItem, docName, docPath, docDesc, docCatogory);
            }


            // Runs whether the add succeeded or not, because the add helpers report only through
            // message boxes.
            Close();
        }

        /// <summary>
        /// Rules: Encrypt together with Url is rejected; a password of 8 characters passes but 9
        /// fails; then a Prompt asks for the password again, and its Result must equal the textbox
        /// text exactly.
        /// </summary>
        private bool ValidateEncryptionSettings()
        {

            if (radioButtonEnc.Checked && radioButtonUrl.Checked)
            {
                MessageBox.Show("URl/Google doc - encryption option will not work");
                return false;
            }
            if (radioButtonEnc.Checked)
            {
                if (textBoxPassword.Text.Length > 8)
                {
                    MessageBox.Show("Maximum password length is 8");
                    return false;
                }
                Prompt prompt = new Prompt("Type Password again", "ReConfirm Password", true);
                if (!prompt.Result.Equals(textBoxPassword.Text))
                {
                    MessageBox.Show("Password Mismatch");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Code files go to UpdateCodeFile; other records are sent to the temp-file or general
        /// update depending on the category change.
        /// </summary>
        private void UpdateDocument()
        {
            string docName = textDocName.Text;
            string docDesc = textDocDesc.Text;
            string docCatogory = comboDocType.Text;
            string docPath = textDocPath.Text;

            ComboBoxItem projItem = (ComboBoxItem)comboProjects.SelectedItem;
            if (documentType == DocType.CodeFile)
            {
                UpdateCodeFile(documentID, projItem, docName, docDesc, docCatogory);
            }
            else
            {
                // A record that was "AutoCollectedFiles" and now has another category is updated
                // with its path through UpdateTempFile. Example: three collected files and an
                // empty name field; each keeps its own name, so "C:\a\log.txt" becomes "log".
                if (selectedItemTextCatogory == "AutoCollectedFiles" && docCatogory != "AutoCollectedFiles")
                {
                    if(documentPaths != null && documentPaths.Count > 0)
                    {
                        for (int i = 0; i < documentPaths.Count; i++)
                        {
                            string newName = string.IsNullOrEmpty(docName) ? Path.GetFileNameWithoutExtension(documentPaths[i]) : docName;
                            UpdateTempFile(documentIDs[i], projItem, documentPaths[i], newName, docDesc, docCatogory);
                        }
                    }
                    else
                    {
                        // No list was supplied, so the single documentID and documentPath from the
                        // single-record fill are used.
                        UpdateTempFile(documentID, projItem, documentPath, docName, docDesc, docCatogory);
                    }
                    
                }
                else
                {
                    UpdateGeneralDocument(documentID, projItem, docName, docDesc, docCatogory);
                }
            }
            Close();
        }



        /// <summary>
        /// The encrypted branch passes "Enc", the true flag and the password; the plain branch
        /// passes empty strings, false and an empty password.
        /// </summary>
        private void AddDocument(ComboBoxItem proj, string docName, string docSourcePath, string docDesc, string docCatogory, bool url, string passWord)
        {
            if (radioButtonEnc.Checked && !url)
            {
                if (DevDiaryManager.AddDocument((int)proj.Value, proj.Name, docName, fileName, docSourcePath, docDesc, "Enc", "", docCatogory, url, true, passWord))
                {
                    MessageBox.Show("Document added");
                }
                else
                {
                    MessageBox.Show("Failed to add document");
                }
            }
            else
            {
                if (DevDiaryManager.AddDocument((int)proj.Value, proj.Name, docName, fileName, docSourcePath, docDesc, "", "", docCatogory, url, false, ""))
                {
                    MessageBox.Show("Document added");
                }
                else
                {
                    MessageBox.Show("Failed to add document");
                }
            }



        }


        /// <summary>
        /// Adds the audio file under the chosen project; the Browse filter and Load layout for this
        /// type restrict input to audio files.
        /// </summary>
        private void AddAudioMinutes(ComboBoxItem proj, string docName, string docSourcePath, string docDesc, string docCatogory)
        {
            if (DevDiaryManager.AddAudioMinutes((int)proj.Value, proj.Name, docName, fileName, docSourcePath, docDesc, docCatogory))
            {
                MessageBox.Show("Document added");
            }
            else
            {
                MessageBox.Show("Failed to add document");
            }

        }

        /// <summary>
        /// Parts of the stamp are not zero-padded, so minute 5 appears as "-5", not "-05"; the
        /// extension is appended after the stamp, so "notes.txt" ends with "-…-5-7.txt".
        /// </summary>
        private void AddTempFile(ComboBoxItem proj, string docName, string docSourcePath, string docDesc, bool url)
        {
            if (destFileName == null)
            {
                string stampedFileName = Path.GetFileNameWithoutExtension(docSourcePath);
                stampedFileName = stampedFileName + "-" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString();
                stampedFileName = stampedFileName + Path.GetExtension(docSourcePath);
                destFileName = stampedFileName;

            }
            // The category passed is always "TempFiles", whatever the combo shows.
            if (proj != null)
            {
                if (DevDiaryManager.AddTempFile((int)proj.Value, proj.Name, docName, fileName, docSourcePath, destFileName, docDesc, "", "", "TempFiles", url))
                {
                    MessageBox.Show("File added");
                }
                else
                {
                    MessageBox.Show("Failed to add File");
                }
            }
            else
            {
                // With no project chosen, the file goes under project id 1 named "General".
                if (DevDiaryManager.AddTempFile(1, "General", docName, fileName, docSourcePath, destFileName, docDesc, "", "", "TempFiles", url))
                {
                    MessageBox.Show("File added");
                }
                else
                {
                    MessageBox.Show("Failed to add File");
                }
            }
        }

        private void AddCodeFile(ComboBoxItem proj, string docName, string docSourcePath, string docDesc, string docCatogory, bool url)
        {
            if (DevDiaryManager.AddCodeDocument((int)proj.Value, proj.Name, docName, fileName, docSourcePath, docDesc, docCatogory, url))
            {
                MessageBox.Show("File added");
            }
            else
            {
                MessageBox.Show("Failed to add File");
            }
        }

        /// <summary>
        /// Passes the project id as a string and always records the type as CodeSnippet.
        /// </summary>
        private void UpdateCodeFile(string documentID, ComboBoxItem proj, string docName, string docDesc, string docCatogory)
        {
            if (DevDiaryManager.UpdateDocument(documentID, proj.Value.ToString(), proj.Name, docName, docDesc, docCatogory, DataManager.DocumentTypes.CodeSnippet))
            {
                MessageBox.Show("Document Updated");
            }
            else
            {
                MessageBox.Show("Failed to add File");
            }
        }

        /// <summary>
        /// The type passed is always Documents, together with the record's path.
        /// </summary>
        private void UpdateTempFile(string documentID, ComboBoxItem proj, string documentPath, string docName, string docDesc, string docCatogory)
        {
            
            if (DevDiaryManager.UpdateTempFile(documentID, proj.Value.ToString(), proj.Name, documentPath, docName, docDesc, docCatogory, DataManager.DocumentTypes.Documents))
            {
                MessageBox.Show("Document Updated");
            }
            else
            {
                MessageBox.Show("Failed to Update document");
            }
        }

        /// <summary>
        /// Example: a record in "Minutes" that stays in "Minutes" keeps its stored docType; moved
        /// to "General" it becomes Documents.
        /// </summary>
        private void UpdateGeneralDocument(string documentID, ComboBoxItem proj, string docName, string docDesc, string docCatogory)
        {
            DataManager.DocumentTypes type;
            if (docCatogory == "TempFiles" || docCatogory == "AutoCollectedFiles" || docCatogory == "Minutes")
            {
                type = docType;
            }
            else
            {
                type = DataManager.DocumentTypes.Documents;
            }
            if (DevDiaryManager.UpdateDocument(documentID, proj.Value.ToString(), proj.Name, docName, docDesc, docCatogory, type))
            {
                // Marked changed, so the sync sends the edit to the sheet.
                new DataManager().SetDocumentUpdateFlag(Convert.ToInt32(documentID), 2);
                MessageBox.Show("Document Updated");
            }
            else
            {
                MessageBox.Show("Failed to Update document");
            }
        }

        /// <summary>
        /// Only audio mode sets a filter; an OK result fills the path, the display name and
        /// fileName, all from the chosen file.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (documentType == DocType.AudioMinutes)
            {
                dlg.Filter = "Audio Files|*.wav;*.mp3;*.ogg|All Files|*.*";
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textDocPath.Text = dlg.FileName;
                textDocName.Text = dlg.SafeFileName;
                fileName = dlg.SafeFileName;
            }
        }

        private void AddDocumentFrm_Load(object sender, EventArgs e)
        {
            // The caller sets documentType after construction, so the audio layout is applied here.
            if (documentType == DocType.AudioMinutes)
            {
                groupBox1.Visible = false;
                label1.Text = "Audio to Add";
                radioButtonEnc.Visible = false;
                groupBoxEnc.Visible = false;
                // Must come before FillProjectList, which reads this value to preselect the
                // category.
                selectedItemTextCatogory = "Minutes";
            }
            if (!addDocument)
            {
                textDocPath.Enabled = false;
                btnBrowse.Enabled = false;
            }
            // Filling runs last, so it sees the category and project names set by the caller and
            // by the audio branch above.
            FillProjectList();

        }

        /// <summary>
        /// Document mode allows a path only through Browse: the box is disabled and read-only.
        /// </summary>
        private void radioButtonDocument_CheckedChanged(object sender, EventArgs e)
        {
            textDocPath.Enabled = false;
            textDocPath.ReadOnly = true;
            btnBrowse.Enabled = true;
        }

        /// <summary>
        /// Url mode lets the user type the address and disables Browse.
        /// </summary>
        private void radioButtonUrl_CheckedChanged(object sender, EventArgs e)
        {
            textDocPath.Enabled = true;
            textDocPath.ReadOnly = false;
            btnBrowse.Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checking Encrypt while Url is selected unchecks it again; that change re-enters this
        /// handler with Checked false, which disables the password group.
        /// </summary>
        private void radioButtonEnc_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonEnc.Checked && !radioButtonDocument.Checked)
            {
                MessageBox.Show("Google doc /URL canot encrypted");
                radioButtonEnc.Checked = false;
                return;
            }
            // The password group is enabled exactly while Encrypt is checked.
            groupBoxEnc.Enabled = radioButtonEnc.Checked;

        }
    }
}
