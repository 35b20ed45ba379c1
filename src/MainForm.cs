/*
 * Manages one shared main window whose instance and closed flag are kept in CommonDataArea. The
 * constructor may first show a settings dialog when no user is stored, then builds the controls
 * and registers itself. The static open methods either create a new form when the flag says the
 * last one was closed, or reshow and raise the existing instance. OnClosed sets that flag so the
 * next open builds a fresh form. Every method here catches exceptions and writes the message to
 * the log instead of rethrowing.
 */
using DevDiaryControls.Common;
using System;
using System.Windows.Forms;
namespace DevDiaryControls
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            try
            {
                LogWrite.WriteLog("User ->" + Properties.Settings.Default.User);
                LogWrite.WriteLog("Starting");
                // With no stored user, the settings dialog runs modally, limited to the doc tab,
                // before any controls exist. Reload then picks up whatever the dialog saved. The
                // flag is cleared afterwards so later settings windows show all tabs.
                if (string.IsNullOrEmpty(Properties.Settings.Default.User))
                {
                    CommonDataArea.showOnlyDocTabInSettings = true;
                    SettingsForm settings = new SettingsForm();
                    settings.ShowDialog();
                    Properties.Settings.Default.Reload();
                    CommonDataArea.showOnlyDocTabInSettings = false;
                }
                InitializeComponent();
                CommonDataArea.mainForm = this;
            }
            catch (Exception er)
            { LogWrite.WriteLog("Main Form" + er.Message); }
        }
        public static void OpenMainForm()
        {
            try
            {
                LogWrite.WriteLog("Starting MainForm");
                GoogleGeminiHelper.Init();
                // A closed form cannot be shown again, so a new instance replaces the stored one.
                // Otherwise the existing form is reused and raised.
                if (CommonDataArea.mainFormClosed)
                {
                    LogWrite.WriteLog("Starting new MainForm");
                    CommonDataArea.mainForm = new MainForm();
                    CommonDataArea.mainForm.Show();
                    CommonDataArea.mainFormClosed = false;

                }
                else
                {
                    if (!CommonDataArea.mainForm.Visible)
                    {
                        CommonDataArea.mainForm.Show();
                    }
                    LogWrite.WriteLog("Bring MainForm to front");
                    // Restores a minimized window before raising it. Focus and Activate then give
                    // it input.
                    CommonDataArea.mainForm.WindowState = FormWindowState.Normal;
                    CommonDataArea.mainForm.BringToFront();
                    CommonDataArea.mainForm.Focus();
                    CommonDataArea.mainForm.Activate();
                    CommonDataArea.mainFormClosed = false;

                }
                // Keeps the notification blinker topmost so the raised main form does not cover
                // it.
                if (CommonDataArea.notificationBlinker != null)
                {
                    CommonDataArea.notificationBlinker.TopMost = true;
                }
            }
            catch (Exception er)
            {
                LogWrite.WriteLog("Main Form" + er.Message);
            }
        }




        /// <summary>
        /// Same open-or-raise steps as OpenMainForm, but without the Gemini init. It ends by
        /// switching the view to due reminders.
        /// </summary>
        public static void OpenMainFormTask()
        {
            try
            {
                LogWrite.WriteLog("Starting MainForm");
                if (CommonDataArea.mainFormClosed)
                {
                    LogWrite.WriteLog("Starting new MainForm");
                    CommonDataArea.mainForm = new MainForm();
                    CommonDataArea.mainForm.Show();
                    CommonDataArea.mainFormClosed = false;
                }
                else
                {
                    if (!CommonDataArea.mainForm.Visible)
                    {
                        CommonDataArea.mainForm.Show();
                    }
                    LogWrite.WriteLog("Bring MainForm to front");
                    CommonDataArea.mainForm.WindowState = FormWindowState.Normal;
                    CommonDataArea.mainForm.BringToFront();
                    CommonDataArea.mainForm.Focus();
                    CommonDataArea.mainForm.Activate();
                    CommonDataArea.mainFormClosed = false;
                }
                if (CommonDataArea.notificationBlinker != null)
                {
                    CommonDataArea.notificationBlinker.TopMost = true;
                }
                CommonController.SwitchControl(CommonController.DevDiaryControlTypes.RemindersDue, false);
            }
            catch (Exception er)
            {
                LogWrite.WriteLog("Main Form" + er.Message);
            }
        }

        public static void MainFormHide()
        {
            try
            {
                if (!CommonDataArea.mainFormClosed)
                {
                    CommonDataArea.mainForm.Hide();
                    // Pumps pending messages after Hide and keeps looping while Visible still
                    // reads true. The method only returns once the form is actually hidden.
                    do
                    {
                        Application.DoEvents();
                    } while (CommonDataArea.mainForm.Visible);
                }
                if (CommonDataArea.notificationBlinker != null)
                {
                    CommonDataArea.notificationBlinker.TopMost = true;
                }
            }
            catch (Exception er)
            {
                LogWrite.WriteLog("Main Form" + er.Message);
            }
        }


        protected override void OnClosed(EventArgs e)
        {
            // Set before the base call so any later open sees the form as closed and builds a new
            // one.
            CommonDataArea.mainFormClosed = true;
            base.OnClosed(e);
        }

        private void mainControl1_Load(object sender, EventArgs e)
        {
            try
            {
                // Fits the client area to the child control plus 4 pixels each way, e.g. 1744x937
                // becomes 1748x941.
                this.ClientSize = new System.Drawing.Size(this.mainControl1.Width + 4, this.mainControl1.Height + 4);
                // A nonzero cloud error code puts the stored error text into the status label,
                // which starts hidden.
                if (DBXCloudAccess.LastErrorCode != 0) //0 for no error
                {
                    this.labelAIStatus.Text = DBXCloudAccess.LastError;
                    this.labelAIStatus.Visible = true;
                }
            }
            catch (Exception er)
            {
                LogWrite.WriteLog("Main Form" + er.Message);
            }

        }
    }
}
