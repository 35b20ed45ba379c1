using System;
using System.Windows.Forms;
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;

namespace DevDiaryControls
{
    /// <summary>
    /// The secrets list: add, view, edit (through AddSecretForm) and delete.
    /// </summary>
    public partial class Secrets : UserControl
    {
        public Secrets()
        {
            InitializeComponent();
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            try
            {
                dataGridViewSecrets.DataSource = new DataManager().getSecretsList(textBoxQuery.Text).Tables[0];
                // Both IDs are only hidden: SelectedSecretID reads SecretID from the row.
                dataGridViewSecrets.Columns["SecretID"].Visible = false;
                dataGridViewSecrets.Columns["ProjectID"].Visible = false;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Secrets" + ee.Message);
            }
        }

        private string SelectedSecretID()
        {
            // Null when the grid has no current row, as when the search matches nothing. Callers
            // take null to mean no selection.
            return dataGridViewSecrets.CurrentRow?.Cells["SecretID"].Value.ToString();
        }

        private void OpenSecret(AddSecretForm.OpenMode mode)
        {
            AddSecretForm secretForm = new AddSecretForm();
            secretForm.openMode = mode;
            // Add needs no selection, while view and edit return without opening the form when
            // nothing is selected.
            if (mode != AddSecretForm.OpenMode.add)
            {
                if (SelectedSecretID() == null)
                    return;
                secretForm.secretID = SelectedSecretID();
                secretForm.selectedItemTextProj = dataGridViewSecrets.CurrentRow.Cells["ProjectName"].Value.ToString();
            }
            // Modal: the grid refreshes after the form closes, however it was closed.
            secretForm.ShowDialog();
            RefreshGrid();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            OpenSecret(AddSecretForm.OpenMode.add);
        }

        private void buttonView_Click(object sender, EventArgs e)
        {
            OpenSecret(AddSecretForm.OpenMode.view);
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            OpenSecret(AddSecretForm.OpenMode.edit);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Without a selection no prompt is shown, and only Yes deletes.
            if (SelectedSecretID() == null || MessageBox.Show("Delete the selected secret?", "Delete", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            DevDiaryManager.DeleteSecret(SelectedSecretID());
            RefreshGrid();
        }

        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void Secrets_ParentChanged(object sender, EventArgs e)
        {
            // ParentChanged also fires on removal, when Parent is null.
            if (Parent != null)
                RefreshGrid();
        }
    }
}
