using System;
using System.Windows.Forms;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    /// <summary>
    /// Time per window and application for a date range (DataManager.getTrackMeList).
    /// </summary>
    public partial class TrackMe : UserControl
    {
        public TrackMe()
        {
            InitializeComponent();
            checkBoxTracking.Checked = TrackMeSampler.IsRunning;
            RefreshGrid();
        }

        private void checkBoxTracking_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTracking.Checked)
                TrackMeSampler.Start();
            else
                TrackMeSampler.Stop();
        }

        private void RefreshGrid()
        {
            try
            {
                dataGridViewTrack.DataSource = new DataManager().getTrackMeList(dateTimePickerFrom.Value.ToString("yyyy-MM-dd"), dateTimePickerTo.Value.ToString("yyyy-MM-dd")).Tables[0];
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("TrackMe" + ee.Message);
            }
        }

        private void buttonShow_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void TrackMe_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
                RefreshGrid();
        }
    }
}
