using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DevDiaryControls
{
    /// <summary>
    /// Edits one code snippet: the snippet CodeSnippets opened (openCodeID), or a new one. Saving
    /// goes through the AddCodeSnippet dialog.
    /// </summary>
    public partial class CodeSnippetEditor : UserControl
    {
        /// <summary>
        /// Set by CodeSnippets before it switches here; null means a new snippet.
        /// </summary>
        public static string openCodeID;
        private string codeID;

        public CodeSnippetEditor()
        {
            InitializeComponent();
            comboBoxLang.Items.AddRange(CommonDataArea.langList.ToArray());
        }

        public void RefreshTextBox()
        {
            // Copied so this editor keeps its id until the next RefreshTextBox.
            codeID = openCodeID;
            richTextBoxCode.Text = "";
            comboBoxLang.SelectedItem = "C#";
            if (codeID == null)
                return;
            // Loads the unfiltered list and matches DocumentID as text; with no match the editor
            // stays empty with C#.
            DataRow code = new DataManager().getCodeList(null, null).Tables[0].Rows.Cast<DataRow>()
                .FirstOrDefault(r => r["DocumentID"].ToString() == codeID);
            if (code != null)
            {
                richTextBoxCode.Text = code["Desc"].ToString();
                comboBoxLang.Text = code["Language"].ToString();
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            AddCodeSnippet save = new AddCodeSnippet();
            save.codeToSave = richTextBoxCode.Text;
            save.langToSave = comboBoxLang.Text;
            save.addDocument = codeID == null;
            save.documentID = codeID;
            save.ShowDialog();
            // When the dialog leaves addDocument false, its documentID becomes this snippet's id,
            // so later saves update that document.
            if (!save.addDocument)
                codeID = openCodeID = save.documentID;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.CodeSnippets, false);
        }
    }
}
