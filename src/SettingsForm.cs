using System.Windows.Forms;

namespace DevDiaryControls
{
    /// <summary>
    /// The first-run settings dialog: the settings view in a window.
    /// </summary>
    public partial class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
            Controls.Add(new SettingsCtrl { Dock = DockStyle.Fill });
        }
    }
}
