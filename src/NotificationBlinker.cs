/*
 * Shows a small borderless, always-on-top window whose icon blinks and escalates through three
 * icons as a shared counter in CommonDataArea grows. Load sets up the tooltips and a 500 ms timer,
 * stores the form in CommonDataArea and restores the saved position. Each tick toggles the icon,
 * may swap its image, and re-shows the window about a minute after it was hidden while
 * startWarningTimer is set. Dragging moves the window and saves where it was dropped, and clicking
 * the icon or the button calls MainForm.OpenMainFormTask.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    public partial class NotificationBlinker : Form
    {
        /// <summary>
        /// Thresholds are in timer ticks, not seconds: at 500 ms a tick, 3600 ticks is 30 minutes
        /// and 7200 ticks is one hour of counting.
        /// </summary>
        private static int HalfHour = 1*3600;
        private static int OneHour = 2*3600;
        private Timer blinkTimer;
        private int counter;
        private Bitmap bmpWarn;
        private Bitmap bmpLate;
        private Bitmap bmpTooLate;
        private bool mouseDown;
        private string notificationText = "DigitalBrainEx Notification Bar. Drag to a convinient place , which you think will not disturb you while you work!!";
        private Point lastLocation;
        /// <summary>
        /// Counts ticks since the window was last hidden or re-shown.
        /// </summary>
        private int visibleCounter;
        ToolTip tt = new ToolTip();

        public NotificationBlinker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the button's tooltip gets the new text; the icon keeps the text set at load.
        /// </summary>
        public void setNotificationText(String notifyText)
        {
            try
            {
                this.notificationText = notifyText;
                tt.ToolTipTitle = "TaskDue";
                if (tt != null)
                {
                    tt.SetToolTip(this.Info, notificationText);
                }
            }
            catch(Exception ex)
            {
                LogWrite.WriteLog(ex.Message);
            }
        }

        private void NotificationBlinker_Load(object sender, EventArgs e)
        {
                Icon icon  = new Icon("WarnTaskDue.ico", new Size(48, 48));
                pictureBox1.Image = Bitmap.FromHicon(icon.Handle);
                pictureBox1.Width = pictureBox1.Image.Width;
                pictureBox1.Height = pictureBox1.Image.Height;
                tt = new ToolTip();
                tt.ToolTipTitle = "DigitalBrainEX";
                tt.SetToolTip(this.Info, notificationText);
                tt.SetToolTip(this.pictureBox1, notificationText);
                blinkTimer = new Timer();
                blinkTimer.Interval = 500;
                blinkTimer.Tick += BlinkTimer_Tick;
                blinkTimer.Start();
                // For a 48-pixel icon image this gives 48 + 24 + 8 = 80 pixels wide and 48 + 8 =
                // 56 high.
                this.Width = this.pictureBox1.Width + this.Info.Width + 8;
                this.Height = this.pictureBox1.Height + 8;
                CommonDataArea.notificationBlinker = this;
                // A -1 in either setting means no position was saved, so the form keeps its
                // default location; any other negative value is replaced by (10, 10) in the
                // desktop working area.
                if(DevDiaryControls.Properties.Settings.Default.BlinkerLocX != -1 && DevDiaryControls.Properties.Settings.Default.BlinkerLocY != -1)
                {
                    if(DevDiaryControls.Properties.Settings.Default.BlinkerLocX < 0 || DevDiaryControls.Properties.Settings.Default.BlinkerLocY < 0)
                    {
                        this.SetDesktopLocation(10,10);
                    }
                    else
                    {
                        this.SetDesktopLocation(DevDiaryControls.Properties.Settings.Default.BlinkerLocX, DevDiaryControls.Properties.Settings.Default.BlinkerLocY);
                    }
                }               
                this.lastLocation = this.Location;
                this.ShowInTaskbar = false;
        }

        private void BlinkTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Flipping visibility on every 500 ms tick makes the icon blink once per second.
                if (this.pictureBox1.Visible)
                {
                    this.pictureBox1.Visible = false;
                }
                else
                {
                    this.pictureBox1.Visible = true;
                }
                // Each stage branch moves the counter past its threshold, so it runs only once.
                // Trace: 0 shows the warning icon and becomes 1; from there the counter grows only
                // while startWarningTimer is set, so 3600 shows the late icon, 7200 the too-late
                // icon, and later values change no image.
                if (CommonDataArea.timeCounter == 0)
                {
                    // Each bitmap is loaded once, from a path relative to the working directory,
                    // and cached for later ticks.
                    if (bmpWarn == null)
                    {
                        Icon icon  = new Icon("WarnTaskDue.ico", new Size(48, 48));
                        this.bmpWarn = Bitmap.FromHicon(icon.Handle);
                    }
                    this.pictureBox1.Image = bmpWarn;
                    CommonDataArea.timeCounter++;
                }
                else if (CommonDataArea.timeCounter == HalfHour)
                {
                    if (bmpLate == null)
                    {
                        Icon icon  = new Icon("WarnTaskLate.ico", new Size(48, 48));
                        this.bmpLate = Bitmap.FromHicon(icon.Handle);
                    }
                    this.pictureBox1.Image = bmpLate;
                    CommonDataArea.timeCounter++;
                }
                else if (CommonDataArea.timeCounter == OneHour)
                {
                    if (bmpTooLate == null)
                    {
                        Icon icon  = new Icon("WarnTaskTooLate.ico", new Size(48, 48));
                        this.bmpTooLate = Bitmap.FromHicon(icon.Handle);
                    }
                    this.pictureBox1.Image = bmpTooLate;
                    CommonDataArea.timeCounter++;
                }
                else if (CommonDataArea.startWarningTimer)
                {
                    CommonDataArea.timeCounter++;
                }
                // After more than 120 ticks, about a minute, the window is shown and raised again
                // while warnings run, and the count restarts.
                if (this.visibleCounter > 120 && CommonDataArea.startWarningTimer)
                {
                    this.Visible = true;
                    this.TopMost = true;
                    this.visibleCounter = 0;
                }
                this.visibleCounter++;
            }
            catch(Exception ex)
            {
                // A stage whose icon can't be loaded is passed, so the next ticks (they go on
                // while the box is open) don't fail on it again.
                CommonDataArea.timeCounter++;
                LogWrite.WriteLog("loading Blinker failed->"+ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        private void NotificationBlinker_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDown = true;
            // e.Location is relative to the form, so this holds the grab offset that MouseMove
            // subtracts.
            lastLocation = e.Location;
        }

        private void NotificationBlinker_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseDown)
            {
                // e.X and e.Y are relative to the form, so the form moves by the cursor's offset
                // from the point it was grabbed at.
                this.SetDesktopLocation(this.Location.X - lastLocation.X + e.X, this.Location.Y - lastLocation.Y + e.Y );
                LogWrite.WriteLog("X"+Location.X.ToString()+":"+lastLocation.X.ToString()+":"+e.X.ToString()+"Calc X=" + (Location.X - lastLocation.X + e.X).ToString()+
                    "Y"+Location.Y.ToString()+":"+lastLocation.Y.ToString()+":"+e.Y.ToString());
            }
        }

        private void NotificationBlinker_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
            lastLocation = e.Location;
            // The position is saved on every release, even without a drag, and Load reads it back.
            DevDiaryControls.Properties.Settings.Default.BlinkerLocX = this.Location.X;
            DevDiaryControls.Properties.Settings.Default.BlinkerLocY = this.Location.Y;
            DevDiaryControls.Properties.Settings.Default.Save();
        }

        private void Info_Click(object sender, EventArgs e)
        {
            MainForm.OpenMainFormTask();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

            MainForm.OpenMainFormTask();
        }

        private void NotificationBlinker_VisibleChanged(object sender, EventArgs e)
        {
            // Restarting the count on hide gives the full wait before the timer re-shows the
            // window.
            if(!this.Visible)
            {
                visibleCounter = 0;
            }
        }
    }
}
