using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;

namespace DevDiaryControls
{
    /// <summary>
    /// Edits one plain note: the note Notes opened (openNoteID), or a new one when it is null.
    /// </summary>
    public partial class NoteEditor : UserControl
    {
        /// <summary>
        /// Notes sets this before switching here; null means a new note.
        /// </summary>
        public static string openNoteID;
        private string noteID;

        public NoteEditor()
        {
            InitializeComponent();
        }

        public void RefreshTextBox()
        {
            // Copied once per refresh, so later changes to the static field leave the open note
            // alone.
            noteID = openNoteID;
            textBoxName.Text = "Note-" + DateTime.Now.ToString("dd-MMM-yyyy-HH:mm");
            richTextBoxNote.Text = "";
            // The name is fixed once the note exists, because UpdateNote takes only the text.
            textBoxName.Enabled = noteID == null;
            if (noteID == null)
                return;
            DataRow note = new DataManager().getNotesList(null, null).Tables[0].Rows.Cast<DataRow>()
                .FirstOrDefault(r => r["DocumentID"].ToString() == noteID);
            // If no row has this ID, the timestamped name and empty text stay.
            if (note != null)
            {
                textBoxName.Text = note["DocumentName"].ToString();
                richTextBoxNote.Text = note["Desc"].ToString();
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (noteID == null)
            {
                // Without a selected project the note goes to "General" with value 1.
                ComboBoxItem project = CommonDataArea.selectedProject ?? new ComboBoxItem("General", 1);
                noteID = DevDiaryManager.AddNotes((int)project.Value, project.Name, textBoxName.Text, richTextBoxNote.Text, "PlainNotes");
                openNoteID = noteID;
                textBoxName.Enabled = false;
            }
            else
            {
                DevDiaryManager.UpdateNote(noteID, richTextBoxNote.Text);
            }
            MessageBox.Show(string.IsNullOrEmpty(noteID) ? "Failed to save the note" : "Note saved");
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.NotesList, false);
        }
    }
}
