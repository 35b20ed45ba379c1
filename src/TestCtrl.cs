using System.Windows.Forms;

namespace DevDiaryControls
{
    /// <summary>
    /// The meeting minutes editor: hosts the WPF MeetingMinutesWpf. It holds no field of a WPF
    /// type, so where WPF can't load only creating this control fails.
    /// </summary>
    public partial class TestCtrl : UserControl
    {
        public TestCtrl()
        {
            InitializeComponent();
            Controls.Add(new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill, Child = new MeetingMinutesWpf() });
        }
    }
}
