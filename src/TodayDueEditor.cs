using System;
using System.Windows.Forms;

namespace DevDiaryControls.Utilities
{
    /// <summary>
    /// Edits a task's TodayDue time (HH:MM).
    /// </summary>
    public partial class TodayDueEditor : Form
    {
        public string dueOntext;

        public TodayDueEditor()
        {
            InitializeComponent();
        }

        public void setDueText(string text)
        {
            textBoxDue.Text = text;
            dueOntext = text;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            dueOntext = textBoxDue.Text.Trim();
            Close();
        }
    }
}
