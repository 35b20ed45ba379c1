using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevDiaryControls.GoogleApps;

namespace DevDiaryControls
{
    /// <summary>
    /// Collects recent Google Drive files from a start date into the temp files, showing progress.
    /// </summary>
    public partial class GDriveFileCollect : Form
    {
        public GDriveFileCollect()
        {
            InitializeComponent();
            dateTimePickerStart.Value = DateTime.Now.AddDays(-15);
        }

        private async void buttonCollect_Click(object sender, EventArgs e)
        {
            buttonCollect.Enabled = false;
            DateTime start = dateTimePickerStart.Value.ToUniversalTime();
            await Task.Run(() => GDocumentsSync.CollectGDriveFiles(start, ShowProgress));
            buttonCollect.Enabled = true;
        }

        private void ShowProgress(int percent, string message)
        {
            BeginInvoke(new Action(() =>
            {
                progressBarCollect.Value = Math.Max(0, Math.Min(100, percent));
                labelStatus.Text = message;
            }));
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
