using System;
using System.Windows.Forms;

namespace DevDiaryControls.Utilities
{
    /// <summary>
    /// Asks for a task's notes and, when nextDueDateSel is set on opening, a next due date.
    /// notes stays null when nothing is entered.
    /// </summary>
    public partial class TaskNotes : Form
    {
        public string notes;
        public bool nextDueDateSel;
        public string nextDueDate;

        public TaskNotes()
        {
            InitializeComponent();
        }

        private void TaskNotes_Load(object sender, EventArgs e)
        {
            checkBoxNextDue.Visible = nextDueDateSel;
            dateTimePickerNextDue.Visible = nextDueDateSel;
            dateTimePickerNextDue.Value = DateTime.Now.AddDays(1);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            notes = textBoxNotes.Text.Trim().Length > 0 ? textBoxNotes.Text : null;
            nextDueDateSel = nextDueDateSel && checkBoxNextDue.Checked;
            nextDueDate = dateTimePickerNextDue.Value.ToString("yyyy-MM-dd");
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            notes = null;
            nextDueDateSel = false;
            Close();
        }
    }
}
