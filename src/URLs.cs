using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;

namespace DevDiaryControls
{
    /// <summary>
    /// The URL list: add, edit, delete and open an address.
    /// </summary>
    public partial class URLs : UserControl
    {
        private string selectedUrlID;

        public URLs()
        {
            InitializeComponent();
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            try
            {
                string projId = CommonDataArea.selectedProject?.Value.ToString();
                dataGridViewUrls.DataSource = new DataManager().getURLList(projId, textBoxQuery.Text).Tables[0];
                dataGridViewUrls.Columns["UrlID"].Visible = false;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("URLs" + ee.Message);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (textBoxUrl.Text.Trim().Length == 0)
            {
                MessageBox.Show("Enter the address");
                return;
            }
            ComboBoxItem project = CommonDataArea.selectedProject ?? new ComboBoxItem("General", 1);
            DevDiaryManager.AddUrl((int)project.Value, project.Name, textBoxName.Text, textBoxUrl.Text.Trim(), textBoxNotes.Text, "General");
            ClearFields();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridViewUrls.CurrentRow;
            if (selectedUrlID == null || row == null)
                return;
            ComboBoxItem project = CommonDataArea.selectedProject ?? new ComboBoxItem("General", 1);
            DevDiaryManager.UpdateUrl(selectedUrlID, project.Value.ToString(), project.Name, textBoxName.Text, textBoxUrl.Text.Trim(), textBoxNotes.Text, row.Cells["Category"].Value.ToString());
            ClearFields();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (selectedUrlID == null || MessageBox.Show("Delete the selected URL?", "Delete", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            DevDiaryManager.DeleteUrl(selectedUrlID);
            ClearFields();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (textBoxUrl.Text.Length > 0)
                Process.Start(textBoxUrl.Text);
        }

        private void ClearFields()
        {
            selectedUrlID = null;
            textBoxName.Text = "";
            textBoxUrl.Text = "";
            textBoxNotes.Text = "";
            RefreshGrid();
        }

        private void dataGridViewUrls_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            DataGridViewRow row = dataGridViewUrls.Rows[e.RowIndex];
            selectedUrlID = row.Cells["UrlID"].Value.ToString();
            textBoxName.Text = row.Cells["UrlName"].Value.ToString();
            textBoxUrl.Text = row.Cells["Url"].Value.ToString();
            textBoxNotes.Text = row.Cells["Notes"].Value.ToString();
        }

        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void URLs_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
                RefreshGrid();
        }

        // MainControl validates its children when another project is picked.
        private void URLs_Validated(object sender, EventArgs e)
        {
            RefreshGrid();
        }
    }
}
