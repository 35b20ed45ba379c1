using System;
using System.Data;
using System.Windows.Forms;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    /// <summary>
    /// The start view: the project list, with add, edit and close.
    /// </summary>
    public partial class Projects : UserControl
    {
        private string selectedProjectID;

        public Projects()
        {
            InitializeComponent();
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            try
            {
                // The second argument is the box inverted: unticked asks for open projects only.
                // This runs on every keystroke in the search box.
                dataGridViewProjects.DataSource = new DataManager().getProjectsList(textBoxQuery.Text, !checkBoxShowClosed.Checked).Tables[0];
                // Column names must match the data set exactly, or the lookup returns null and the
                // throw is logged below. The ID column is only hidden, because the row click still
                // reads it.
                dataGridViewProjects.Columns["PojectID"].Visible = false;
                dataGridViewProjects.Columns["Desc"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Projects" + ee.Message);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Enter a project name");
                return;
            }
            // The date is stored as text with the four-digit year first, so sorting the text also
            // sorts by date.
            new DataManager().AddProject(textBoxName.Text.Trim(), textBoxDesc.Text, DateTime.Now.ToString("yyyy-MM-dd"), 0);
            ClearFields();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            UpdateSelected("Active");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            UpdateSelected("Closed");
        }

        private void UpdateSelected(string status)
        {
            // Set only by a row click and cleared after every add or save, so each save needs a
            // fresh pick.
            if (selectedProjectID == null)
            {
                MessageBox.Show("Select a project first");
                return;
            }
            DataManager dm = new DataManager();
            // The ID must be numeric text, because the flag call below converts it to an int.
            dm.UpdateProject(selectedProjectID, textBoxName.Text.Trim(), textBoxDesc.Text, status);
            // Marked changed, so the sync sends the edit to the sheet.
            dm.SetProjectUpdateFlag(Convert.ToInt32(selectedProjectID), 2);
            ClearFields();
        }

        private void ClearFields()
        {
            selectedProjectID = null;
            textBoxName.Text = "";
            textBoxDesc.Text = "";
            RefreshGrid();
        }

        private void dataGridViewProjects_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header reports row -1.
            if (e.RowIndex < 0)
                return;
            DataGridViewRow row = dataGridViewProjects.Rows[e.RowIndex];
            selectedProjectID = row.Cells["PojectID"].Value.ToString();
            textBoxName.Text = row.Cells["ProjectName"].Value.ToString();
            textBoxDesc.Text = row.Cells["Desc"].Value.ToString();
        }

        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void Projects_ParentChanged(object sender, EventArgs e)
        {
            // ParentChanged also fires on removal, when Parent is null.
            if (Parent != null)
                RefreshGrid();
        }
    }
}
