using DevDiaryControls.Common;
using DevDiaryControls.Controllers;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DevDiaryControls
{
    /// <summary>
    /// Dialog that saves codeToSave and langToSave as a snippet under the chosen project.
    /// addDocument picks add or update; set documentID before showing the form to update.
    /// </summary>
    public class AddCodeSnippet : Form
    {
        DataManager dm = null;
        public bool addDocument = true;
        string fileName = null;
        public string documentID;
        string projID = null;
        string selectedItemTextProj = "General";
        string selectedItemTextCatogory = null;
        string destFileName;
        bool addTempFile = false;
        public string codeToSave = null;
        public string langToSave = null;
        private IContainer components = null;
        private TextBox textDocName;
        private Label label2;
        private ComboBox comboProjects;
        private Label label3;
        private Button btnAddDocument;
        private Button btnCancel;
        public AddCodeSnippet()
        {
            InitializeComponent();
            dm = new DataManager();
        }

        private void FillProjectList()
        {
            try
            {
                // Lists projects; the entry whose name equals selectedItemTextProj ("General" by
                // default) is preselected.
                DataSet ds = dm.getProjectsList(null, true);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {

                        int value;
                        // A project ID that fails to parse becomes 0, and that project is still
                        // listed.
                        int.TryParse(ds.Tables[0].Rows[i]["PojectID"].ToString(), out value);
                        ComboBoxItem item = new ComboBoxItem(ds.Tables[0].Rows[i]["ProjectName"].ToString(), value);
                        comboProjects.Items.Add(item);
                        if (item.Name.Equals(selectedItemTextProj))
                        {
                            comboProjects.SelectedItem = item;
                        }
                    }
                }
                // Default name stamps the local time to the second, for example
                // "Note-05-Mar-2024-14:07:09". It is set only when the project query succeeds.
                textDocName.Text = "Note-" + DateTime.Now.ToString("dd-MMM-yyyy-HH:mm:ss");
            }
            catch (Exception)
            {

            }
        }

        private void btnAddDocument_Click(object sender, EventArgs e)
        {
            try
            {
                string docName = textDocName.Text;
                // After a successful add, documentID holds the new ID and addDocument turns false,
                // so a caller reusing this form updates that document from then on.
                if (addDocument == true)
                {
                    // If no project is selected, the cast yields null and the next line throws.
                    // The catch below then shows the exception message.
                    var selectedProject = (ComboBoxItem)comboProjects.SelectedItem;
                    this.documentID = DevDiaryManager.AddCodeSnipet((int)selectedProject.Value, selectedProject.Name, docName, this.codeToSave, this.langToSave);
                    if (this.documentID != null)
                        MessageBox.Show("Document added");
                    else
                    {
                        MessageBox.Show("Failed to add document");
                    }
                    this.addDocument = false;
                    this.Close();
                }
                else
                {
                    var selectedProject = (ComboBoxItem)comboProjects.SelectedItem;
                    // The update path passes the project ID as a string, while the add path passes
                    // it as an int.
                    string DocumentIDString = DevDiaryManager.UpdateCodeSnippet(this.documentID, selectedProject.Value.ToString(), selectedProject.Name, docName, this.codeToSave, this.langToSave);
                    if (DocumentIDString != null)
                        MessageBox.Show("Document Updated");
                    else
                    {
                        MessageBox.Show("Failed to Update document");
                    }
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error copying file");
            }
        }

        private void AddNoteForm_Load(object sender, EventArgs e)
        {
            FillProjectList();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            textDocName = new TextBox();
            label2 = new Label();
            comboProjects = new ComboBox();
            label3 = new Label();
            btnAddDocument = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // textDocName
            // 
            textDocName.Location = new Point(202, 38);
            textDocName.Name = "textDocName";
            textDocName.Size = new Size(469, 22);
            textDocName.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(44, 42);
            label2.Name = "label2";
            label2.Size = new Size(108, 16);
            label2.TabIndex = 4;
            label2.Text = "Document Name";
            // 
            // comboProjects
            // 
            comboProjects.FormattingEnabled = true;
            comboProjects.Location = new Point(202, 84);
            comboProjects.Name = "comboProjects";
            comboProjects.Size = new Size(469, 24);
            comboProjects.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(105, 91);
            label3.Name = "label3";
            label3.Size = new Size(49, 16);
            label3.TabIndex = 6;
            label3.Text = "Project";
            // 
            // btnAddDocument
            // 
            btnAddDocument.Location = new Point(596, 158);
            btnAddDocument.Name = "btnAddDocument";
            btnAddDocument.Size = new Size(75, 23);
            btnAddDocument.TabIndex = 11;
            btnAddDocument.Text = "Save";
            btnAddDocument.UseVisualStyleBackColor = true;
            btnAddDocument.Click += new EventHandler(btnAddDocument_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(512, 158);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // AddCodeSnippet
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 208);
            Controls.Add(btnCancel);
            Controls.Add(btnAddDocument);
            Controls.Add(label3);
            Controls.Add(comboProjects);
            Controls.Add(label2);
            Controls.Add(textDocName);
            Name = "AddCodeSnippet";
            Text = "AddCodeSnippet";
            Load += new EventHandler(AddNoteForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
