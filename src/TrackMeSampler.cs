using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    /// <summary>
    /// TrackMe's sampler: while running, every few seconds it records the foreground window's
    /// title and application for the selected project.
    /// </summary>
    public static class TrackMeSampler
    {
        public const int IntervalSeconds = 5;
        private static Timer timer;

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int count);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        public static bool IsRunning => timer != null;

        public static void Start()
        {
            if (timer == null)
                timer = new Timer(_ => Sample(), null, 0, IntervalSeconds * 1000);
        }

        public static void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        /// <summary>Records one sample; false when there is no foreground window.</summary>
        public static bool Sample()
        {
            try
            {
                IntPtr window = GetForegroundWindow();
                if (window == IntPtr.Zero)
                    return false;
                StringBuilder title = new StringBuilder(512);
                GetWindowText(window, title, title.Capacity);
                GetWindowThreadProcessId(window, out uint processId);
                string application = processId == 0 ? "" : Process.GetProcessById((int)processId).ProcessName;
                ComboBoxItem project = CommonDataArea.selectedProject;
                return new DataManager().AddTrackMeEntry(true, project?.Value.ToString() ?? "", project?.Name ?? "", application, title.ToString(), IntervalSeconds, null);
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog("TrackMe sample->" + ex.Message);
                return false;
            }
        }
    }
}
