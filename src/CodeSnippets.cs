using System;
using System.Windows.Forms;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    /// <summary>
    /// The code list: snippets and code files; new snippet, open and add a code file.
    /// </summary>
    public partial class CodeSnippets : UserControl
    {
        public CodeSnippets()
        {
            InitializeComponent();
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            try
            {
                // projId is null when no project is selected.
                string projId = CommonDataArea.selectedProject?.Value.ToString();
                dataGridViewCode.DataSource = new DataManager().getCodeList(projId, textBoxQuery.Text).Tables[0];
                // DocumentID stays in the grid's source because Open reads it, but neither it nor
                // the snippet text is shown.
                dataGridViewCode.Columns["DocumentID"].Visible = false;
                dataGridViewCode.Columns["Desc"].Visible = false;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("CodeSnippets" + ee.Message);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            CodeSnippetEditor.openCodeID = null;
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.CodeSnippetEditor, true);
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridViewCode.CurrentRow;
            if (row == null)
                return;
            // Code files open in their own program. A URL is passed as is; anything else is
            // appended to DocFolder, which must therefore end with a path separator.
            if (Convert.ToInt32(row.Cells["Type"].Value) == (int)DataManager.DocumentTypes.CodeFile)
            {
                string uri = row.Cells["DocumentURI"].Value.ToString();
                System.Diagnostics.Process.Start(DataManager.isURL(uri) ? uri : Properties.Settings.Default.DocFolder + uri);
                return;
            }
            // Snippets open in the editor, which reads this id in RefreshTextBox.
            CodeSnippetEditor.openCodeID = row.Cells["DocumentID"].Value.ToString();
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.CodeSnippetEditor, true);
        }

        private void buttonAddFile_Click(object sender, EventArgs e)
        {
            AddDocumentFrm addCode = new AddDocumentFrm();
            addCode.documentType = AddDocumentFrm.DocType.CodeFile;
            addCode.ShowDialog();
            // Refreshes whether or not the dialog added a file.
            RefreshGrid();
        }

        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke queries the list again.
            RefreshGrid();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void CodeSnippets_ParentChanged(object sender, EventArgs e)
        {
            // Parent is null when the list is removed from the panel; it refreshes only when it is
            // put back.
            if (Parent != null)
                RefreshGrid();
        }

        // MainControl validates its children when another project is picked.
        private void CodeSnippets_Validated(object sender, EventArgs e)
        {
            RefreshGrid();
        }
    }
}
