using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevDiaryControls.Common;
using DevDiaryControls.Properties;

namespace DevDiaryControls
{
    /// <summary>
    /// The settings: document folder and user, AI providers and keys, Google sign-ins and sync,
    /// reminders. With CommonDataArea.showOnlyDocTabInSettings only the documents part shows.
    /// </summary>
    public partial class SettingsCtrl : UserControl
    {
        private readonly bool onlyDocuments;

        public SettingsCtrl()
        {
            InitializeComponent();
            comboBoxModel.Items.AddRange(new object[] { "gpt-4o-mini", "gpt-4o", "gpt-4", "gpt-3.5-turbo" });
            // The flag is read once at construction. Both the hidden groups and what Save writes
            // follow this captured value, not later changes to CommonDataArea.
            onlyDocuments = CommonDataArea.showOnlyDocTabInSettings;
            groupBoxAI.Visible = !onlyDocuments;
            groupBoxGoogle.Visible = !onlyDocuments;
            groupBoxReminders.Visible = !onlyDocuments;
            LoadSettings();
        }

        private void LoadSettings()
        {
            Settings s = Settings.Default;
            textBoxDocFolder.Text = s.DocFolder;
            textBoxUser.Text = s.User;
            textBoxUserName.Text = s.UserName;
            checkBoxOpenAI.Checked = s.EnableOpenAI;
            textBoxOpenAIKey.Text = s.OpenAIKey;
            comboBoxModel.Text = s.OpenAIKeyModel;
            checkBoxGemini.Checked = s.EnableGeminiAI;
            textBoxGeminiKey.Text = s.GeminiAIKey;
            checkBoxAutoAddToLLM.Checked = s.AutoAddToLLM;
            checkBoxFileSync.Checked = s.EnableGDFileSync;
            checkBoxRecentFiles.Checked = s.EnableGDRecentFiles;
            checkBoxCalendar.Checked = s.EnableGDCalendarEvent;
            // The stored value is clamped to 1..120 before it is shown, so a stored 0 shows as 1
            // and a stored 300 shows as 120.
            numericUpDownReminderBefore.Value = Math.Max(1, Math.Min(120, s.CalendarReminderBefore));
            checkBoxCalendarAuth.Checked = s.CalendarAuthDifferent;
            checkBoxRecentAuth.Checked = s.RecentFilesAuthDifferent;
            checkBoxTaskReminder.Checked = s.TaskReminder;
            checkBoxBlinker.Checked = s.ShowBlinker;
            ShowSignInState();
        }

        private void ShowSignInState()
        {
            // Each label reflects the stored sign-in state and is refreshed after every sign-in or
            // sign-out.
            labelBackupState.Text = GoogAppAuth.isFileBackUpAuthConfigured() ? "Signed in" : "Not signed in";
            labelCalendarState.Text = GoogAppAuth.isCalenerCheckConfigured() ? "Signed in" : "Not signed in";
            labelRecentState.Text = GoogAppAuth.isRecentFileCollectConfigured() ? "Signed in" : "Not signed in";
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Cancelling the dialog leaves the typed folder unchanged.
                dialog.SelectedPath = textBoxDocFolder.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                    textBoxDocFolder.Text = dialog.SelectedPath;
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only folder, or one of a single character, is rejected and
            // nothing is saved.
            if (textBoxDocFolder.Text.Trim().Length < 2)
            {
                MessageBox.Show("Select a folder for saving documents");
                return;
            }
            Settings s = Settings.Default;
            // Only the folder and the keys are trimmed; user and user name are stored as typed.
            s.DocFolder = textBoxDocFolder.Text.Trim();
            s.User = textBoxUser.Text;
            s.UserName = textBoxUserName.Text;
            // The groups the first-run dialog hides keep their values.
            if (!onlyDocuments)
            {
                s.EnableOpenAI = checkBoxOpenAI.Checked;
                s.OpenAIKeyModel = comboBoxModel.Text;
                s.EnableGeminiAI = checkBoxGemini.Checked;
                s.GeminiAIKey = textBoxGeminiKey.Text.Trim();
                s.AutoAddToLLM = checkBoxAutoAddToLLM.Checked;
                s.EnableGDFileSync = checkBoxFileSync.Checked;
                s.EnableGDRecentFiles = checkBoxRecentFiles.Checked;
                s.EnableGDCalendarEvent = checkBoxCalendar.Checked;
                s.CalendarReminderBefore = (int)numericUpDownReminderBefore.Value;
                s.CalendarAuthDifferent = checkBoxCalendarAuth.Checked;
                s.RecentFilesAuthDifferent = checkBoxRecentAuth.Checked;
                s.TaskReminder = checkBoxTaskReminder.Checked;
                s.ShowBlinker = checkBoxBlinker.Checked;
                OpenAIHelper.SetLicenseKey(textBoxOpenAIKey.Text.Trim());
            }
            s.Save();
            MessageBox.Show("Settings saved");
            // The form is closed only when hosted in SettingsForm; in any other parent the control
            // stays open after saving.
            if (ParentForm is SettingsForm)
                ParentForm.Close();
        }

        // Sign-in runs the browser consent flow, which blocks until it ends: off the UI thread.
        private async void SignIn(Func<bool> signIn)
        {
            Enabled = false;
            // The control stays disabled while the consent flow runs, so a second sign-in cannot
            // start. The await resumes on the UI thread, which is why the labels can be updated
            // afterwards.
            bool signedIn = await Task.Run(signIn);
            Enabled = true;
            ShowSignInState();
            if (!signedIn)
                MessageBox.Show("Google sign-in did not complete");
        }

        /// <summary>
        /// Sign-out runs synchronously on the UI thread, unlike sign-in.
        /// </summary>
        private void SignOut(Action signOut)
        {
            signOut();
            ShowSignInState();
        }

        private void buttonBackupSignIn_Click(object sender, EventArgs e) => SignIn(() => GoogAppAuth.AuthenticateDefaultCred(true));

        private void buttonCalendarSignIn_Click(object sender, EventArgs e) => SignIn(() => GoogAppAuth.AuthenticateCalendar(true));

        private void buttonRecentSignIn_Click(object sender, EventArgs e) => SignIn(() => GoogAppAuth.AuthenticateRecentFilesCollect(true));

        private void buttonBackupSignOut_Click(object sender, EventArgs e) => SignOut(GoogAppAuth.RevokenRemoveToken);

        private void buttonCalendarSignOut_Click(object sender, EventArgs e) => SignOut(() => { GoogAppAuth.RevokeTokenCalendar(); GoogAppAuth.DeleteTokenCalendar(); });

        private void buttonRecentSignOut_Click(object sender, EventArgs e) => SignOut(() => { GoogAppAuth.RevokeTokenRecentFiles(); GoogAppAuth.DeleteTokenRecent(); });
    }
}
