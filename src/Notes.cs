using System;
using System.Windows.Forms;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    /// <summary>
    /// The notes list: new, open (in NoteEditor) and delete.
    /// </summary>
    public partial class Notes : UserControl
    {
        public Notes()
        {
            InitializeComponent();
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            try
            {
                string projId = CommonDataArea.selectedProject?.Value.ToString();
                // With no project selected a null ID is passed; the query text refilters on every
                // keystroke.
                dataGridViewNotes.DataSource = new DataManager().getNotesList(projId, textBoxQuery.Text).Tables[0];
                // Columns are regenerated on each binding, so they are hidden again after every
                // refresh.
                dataGridViewNotes.Columns["DocumentID"].Visible = false;
                dataGridViewNotes.Columns["DocumentURI"].Visible = false;
            }
            catch (Exception ee)
            {
                // On failure the grid keeps its previous rows.
                LogWrite.WriteLog("Notes" + ee.Message);
            }
        }

        private string SelectedNoteID()
        {
            // Null when the grid has no current row, which Open and Delete check first.
            return dataGridViewNotes.CurrentRow?.Cells["DocumentID"].Value.ToString();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // Null tells NoteEditor to start a new note.
            NoteEditor.openNoteID = null;
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.NotesEditor, true);
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (SelectedNoteID() == null)
                return;
            NoteEditor.openNoteID = SelectedNoteID();
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.NotesEditor, true);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (SelectedNoteID() == null || MessageBox.Show("Delete the selected note?", "Delete", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            new DataManager().DeleteDocument(SelectedNoteID());
            RefreshGrid();
        }

        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void Notes_ParentChanged(object sender, EventArgs e)
        {
            // Parent is null when the list is taken off the panel; refresh only when it is put
            // back.
            if (Parent != null)
                RefreshGrid();
        }

        // MainControl validates its children when another project is picked.
        private void Notes_Validated(object sender, EventArgs e)
        {
            RefreshGrid();
        }
    }
}
