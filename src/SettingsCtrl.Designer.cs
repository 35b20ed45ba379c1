namespace DevDiaryControls
{
    partial class SettingsCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxDocuments = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDocFolder = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.groupBoxAI = new System.Windows.Forms.GroupBox();
            this.checkBoxOpenAI = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxOpenAIKey = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxModel = new System.Windows.Forms.ComboBox();
            this.checkBoxGemini = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxGeminiKey = new System.Windows.Forms.TextBox();
            this.checkBoxAutoAddToLLM = new System.Windows.Forms.CheckBox();
            this.groupBoxGoogle = new System.Windows.Forms.GroupBox();
            this.checkBoxFileSync = new System.Windows.Forms.CheckBox();
            this.checkBoxRecentFiles = new System.Windows.Forms.CheckBox();
            this.checkBoxCalendar = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownReminderBefore = new System.Windows.Forms.NumericUpDown();
            this.checkBoxCalendarAuth = new System.Windows.Forms.CheckBox();
            this.checkBoxRecentAuth = new System.Windows.Forms.CheckBox();
            this.labelBackupTitle = new System.Windows.Forms.Label();
            this.labelBackupState = new System.Windows.Forms.Label();
            this.buttonBackupSignIn = new System.Windows.Forms.Button();
            this.buttonBackupSignOut = new System.Windows.Forms.Button();
            this.labelCalendarTitle = new System.Windows.Forms.Label();
            this.labelCalendarState = new System.Windows.Forms.Label();
            this.buttonCalendarSignIn = new System.Windows.Forms.Button();
            this.buttonCalendarSignOut = new System.Windows.Forms.Button();
            this.labelRecentTitle = new System.Windows.Forms.Label();
            this.labelRecentState = new System.Windows.Forms.Label();
            this.buttonRecentSignIn = new System.Windows.Forms.Button();
            this.buttonRecentSignOut = new System.Windows.Forms.Button();
            this.groupBoxReminders = new System.Windows.Forms.GroupBox();
            this.checkBoxTaskReminder = new System.Windows.Forms.CheckBox();
            this.checkBoxBlinker = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // groupBoxDocuments
            //
            this.groupBoxDocuments.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDocuments.Name = "groupBoxDocuments";
            this.groupBoxDocuments.Size = new System.Drawing.Size(470, 130);
            this.groupBoxDocuments.Text = "Documents";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Text = "Document folder";
            this.label1.AutoSize = true;
            //
            // textBoxDocFolder
            //
            this.textBoxDocFolder.Location = new System.Drawing.Point(120, 22);
            this.textBoxDocFolder.Name = "textBoxDocFolder";
            this.textBoxDocFolder.Size = new System.Drawing.Size(250, 20);
            //
            // buttonBrowse
            //
            this.buttonBrowse.Location = new System.Drawing.Point(380, 20);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(80, 25);
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(10, 60);
            this.label2.Name = "label2";
            this.label2.Text = "User";
            this.label2.AutoSize = true;
            //
            // textBoxUser
            //
            this.textBoxUser.Location = new System.Drawing.Point(120, 57);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(250, 20);
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(10, 95);
            this.label3.Name = "label3";
            this.label3.Text = "User name";
            this.label3.AutoSize = true;
            //
            // textBoxUserName
            //
            this.textBoxUserName.Location = new System.Drawing.Point(120, 92);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(250, 20);
            //
            // groupBoxAI
            //
            this.groupBoxAI.Location = new System.Drawing.Point(12, 150);
            this.groupBoxAI.Name = "groupBoxAI";
            this.groupBoxAI.Size = new System.Drawing.Size(470, 200);
            this.groupBoxAI.Text = "GenAI";
            //
            // checkBoxOpenAI
            //
            this.checkBoxOpenAI.Location = new System.Drawing.Point(10, 25);
            this.checkBoxOpenAI.Name = "checkBoxOpenAI";
            this.checkBoxOpenAI.Text = "Enable OpenAI";
            this.checkBoxOpenAI.AutoSize = true;
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(10, 55);
            this.label4.Name = "label4";
            this.label4.Text = "OpenAI key";
            this.label4.AutoSize = true;
            //
            // textBoxOpenAIKey
            //
            this.textBoxOpenAIKey.Location = new System.Drawing.Point(120, 52);
            this.textBoxOpenAIKey.Name = "textBoxOpenAIKey";
            this.textBoxOpenAIKey.Size = new System.Drawing.Size(340, 20);
            this.textBoxOpenAIKey.UseSystemPasswordChar = true;
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(10, 85);
            this.label5.Name = "label5";
            this.label5.Text = "OpenAI model";
            this.label5.AutoSize = true;
            //
            // comboBoxModel
            //
            this.comboBoxModel.Location = new System.Drawing.Point(120, 82);
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Size = new System.Drawing.Size(200, 21);
            //
            // checkBoxGemini
            //
            this.checkBoxGemini.Location = new System.Drawing.Point(10, 115);
            this.checkBoxGemini.Name = "checkBoxGemini";
            this.checkBoxGemini.Text = "Enable Gemini";
            this.checkBoxGemini.AutoSize = true;
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(10, 145);
            this.label6.Name = "label6";
            this.label6.Text = "Gemini key";
            this.label6.AutoSize = true;
            //
            // textBoxGeminiKey
            //
            this.textBoxGeminiKey.Location = new System.Drawing.Point(120, 142);
            this.textBoxGeminiKey.Name = "textBoxGeminiKey";
            this.textBoxGeminiKey.Size = new System.Drawing.Size(340, 20);
            this.textBoxGeminiKey.UseSystemPasswordChar = true;
            //
            // checkBoxAutoAddToLLM
            //
            this.checkBoxAutoAddToLLM.Location = new System.Drawing.Point(10, 172);
            this.checkBoxAutoAddToLLM.Name = "checkBoxAutoAddToLLM";
            this.checkBoxAutoAddToLLM.Text = "Allow adding documents to the AI";
            this.checkBoxAutoAddToLLM.AutoSize = true;
            //
            // groupBoxGoogle
            //
            this.groupBoxGoogle.Location = new System.Drawing.Point(500, 12);
            this.groupBoxGoogle.Name = "groupBoxGoogle";
            this.groupBoxGoogle.Size = new System.Drawing.Size(480, 338);
            this.groupBoxGoogle.Text = "Google";
            //
            // checkBoxFileSync
            //
            this.checkBoxFileSync.Location = new System.Drawing.Point(10, 25);
            this.checkBoxFileSync.Name = "checkBoxFileSync";
            this.checkBoxFileSync.Text = "Sync documents with Google Drive";
            this.checkBoxFileSync.AutoSize = true;
            //
            // checkBoxRecentFiles
            //
            this.checkBoxRecentFiles.Location = new System.Drawing.Point(10, 50);
            this.checkBoxRecentFiles.Name = "checkBoxRecentFiles";
            this.checkBoxRecentFiles.Text = "Collect recent Google Drive files";
            this.checkBoxRecentFiles.AutoSize = true;
            //
            // checkBoxCalendar
            //
            this.checkBoxCalendar.Location = new System.Drawing.Point(10, 75);
            this.checkBoxCalendar.Name = "checkBoxCalendar";
            this.checkBoxCalendar.Text = "Calendar event reminders";
            this.checkBoxCalendar.AutoSize = true;
            //
            // label7
            //
            this.label7.Location = new System.Drawing.Point(10, 105);
            this.label7.Name = "label7";
            this.label7.Text = "Minutes before an event";
            this.label7.AutoSize = true;
            //
            // numericUpDownReminderBefore
            //
            this.numericUpDownReminderBefore.Location = new System.Drawing.Point(170, 102);
            this.numericUpDownReminderBefore.Name = "numericUpDownReminderBefore";
            this.numericUpDownReminderBefore.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownReminderBefore.Minimum = 1;
            this.numericUpDownReminderBefore.Maximum = 120;
            //
            // checkBoxCalendarAuth
            //
            this.checkBoxCalendarAuth.Location = new System.Drawing.Point(10, 130);
            this.checkBoxCalendarAuth.Name = "checkBoxCalendarAuth";
            this.checkBoxCalendarAuth.Text = "Calendar uses its own sign-in";
            this.checkBoxCalendarAuth.AutoSize = true;
            //
            // checkBoxRecentAuth
            //
            this.checkBoxRecentAuth.Location = new System.Drawing.Point(10, 155);
            this.checkBoxRecentAuth.Name = "checkBoxRecentAuth";
            this.checkBoxRecentAuth.Text = "Recent files use their own sign-in";
            this.checkBoxRecentAuth.AutoSize = true;
            //
            // labelBackupTitle
            //
            this.labelBackupTitle.Location = new System.Drawing.Point(10, 195);
            this.labelBackupTitle.Name = "labelBackupTitle";
            this.labelBackupTitle.Text = "Drive sync";
            this.labelBackupTitle.AutoSize = true;
            //
            // labelBackupState
            //
            this.labelBackupState.Location = new System.Drawing.Point(100, 195);
            this.labelBackupState.Name = "labelBackupState";
            this.labelBackupState.Size = new System.Drawing.Size(120, 20);
            this.labelBackupState.Text = "";
            //
            // buttonBackupSignIn
            //
            this.buttonBackupSignIn.Location = new System.Drawing.Point(230, 190);
            this.buttonBackupSignIn.Name = "buttonBackupSignIn";
            this.buttonBackupSignIn.Size = new System.Drawing.Size(110, 25);
            this.buttonBackupSignIn.Text = "Sign in";
            this.buttonBackupSignIn.Click += new System.EventHandler(this.buttonBackupSignIn_Click);
            //
            // buttonBackupSignOut
            //
            this.buttonBackupSignOut.Location = new System.Drawing.Point(350, 190);
            this.buttonBackupSignOut.Name = "buttonBackupSignOut";
            this.buttonBackupSignOut.Size = new System.Drawing.Size(110, 25);
            this.buttonBackupSignOut.Text = "Sign out";
            this.buttonBackupSignOut.Click += new System.EventHandler(this.buttonBackupSignOut_Click);
            //
            // labelCalendarTitle
            //
            this.labelCalendarTitle.Location = new System.Drawing.Point(10, 240);
            this.labelCalendarTitle.Name = "labelCalendarTitle";
            this.labelCalendarTitle.Text = "Calendar";
            this.labelCalendarTitle.AutoSize = true;
            //
            // labelCalendarState
            //
            this.labelCalendarState.Location = new System.Drawing.Point(100, 240);
            this.labelCalendarState.Name = "labelCalendarState";
            this.labelCalendarState.Size = new System.Drawing.Size(120, 20);
            this.labelCalendarState.Text = "";
            //
            // buttonCalendarSignIn
            //
            this.buttonCalendarSignIn.Location = new System.Drawing.Point(230, 235);
            this.buttonCalendarSignIn.Name = "buttonCalendarSignIn";
            this.buttonCalendarSignIn.Size = new System.Drawing.Size(110, 25);
            this.buttonCalendarSignIn.Text = "Sign in";
            this.buttonCalendarSignIn.Click += new System.EventHandler(this.buttonCalendarSignIn_Click);
            //
            // buttonCalendarSignOut
            //
            this.buttonCalendarSignOut.Location = new System.Drawing.Point(350, 235);
            this.buttonCalendarSignOut.Name = "buttonCalendarSignOut";
            this.buttonCalendarSignOut.Size = new System.Drawing.Size(110, 25);
            this.buttonCalendarSignOut.Text = "Sign out";
            this.buttonCalendarSignOut.Click += new System.EventHandler(this.buttonCalendarSignOut_Click);
            //
            // labelRecentTitle
            //
            this.labelRecentTitle.Location = new System.Drawing.Point(10, 285);
            this.labelRecentTitle.Name = "labelRecentTitle";
            this.labelRecentTitle.Text = "Recent files";
            this.labelRecentTitle.AutoSize = true;
            //
            // labelRecentState
            //
            this.labelRecentState.Location = new System.Drawing.Point(100, 285);
            this.labelRecentState.Name = "labelRecentState";
            this.labelRecentState.Size = new System.Drawing.Size(120, 20);
            this.labelRecentState.Text = "";
            //
            // buttonRecentSignIn
            //
            this.buttonRecentSignIn.Location = new System.Drawing.Point(230, 280);
            this.buttonRecentSignIn.Name = "buttonRecentSignIn";
            this.buttonRecentSignIn.Size = new System.Drawing.Size(110, 25);
            this.buttonRecentSignIn.Text = "Sign in";
            this.buttonRecentSignIn.Click += new System.EventHandler(this.buttonRecentSignIn_Click);
            //
            // buttonRecentSignOut
            //
            this.buttonRecentSignOut.Location = new System.Drawing.Point(350, 280);
            this.buttonRecentSignOut.Name = "buttonRecentSignOut";
            this.buttonRecentSignOut.Size = new System.Drawing.Size(110, 25);
            this.buttonRecentSignOut.Text = "Sign out";
            this.buttonRecentSignOut.Click += new System.EventHandler(this.buttonRecentSignOut_Click);
            //
            // groupBoxReminders
            //
            this.groupBoxReminders.Location = new System.Drawing.Point(12, 360);
            this.groupBoxReminders.Name = "groupBoxReminders";
            this.groupBoxReminders.Size = new System.Drawing.Size(470, 80);
            this.groupBoxReminders.Text = "Tasks";
            //
            // checkBoxTaskReminder
            //
            this.checkBoxTaskReminder.Location = new System.Drawing.Point(10, 25);
            this.checkBoxTaskReminder.Name = "checkBoxTaskReminder";
            this.checkBoxTaskReminder.Text = "Task reminders";
            this.checkBoxTaskReminder.AutoSize = true;
            //
            // checkBoxBlinker
            //
            this.checkBoxBlinker.Location = new System.Drawing.Point(10, 50);
            this.checkBoxBlinker.Name = "checkBoxBlinker";
            this.checkBoxBlinker.Text = "Show the notification blinker";
            this.checkBoxBlinker.AutoSize = true;
            //
            // buttonSave
            //
            this.buttonSave.Location = new System.Drawing.Point(12, 455);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(120, 25);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.groupBoxDocuments.Controls.Add(this.label1);
            this.groupBoxDocuments.Controls.Add(this.textBoxDocFolder);
            this.groupBoxDocuments.Controls.Add(this.buttonBrowse);
            this.groupBoxDocuments.Controls.Add(this.label2);
            this.groupBoxDocuments.Controls.Add(this.textBoxUser);
            this.groupBoxDocuments.Controls.Add(this.label3);
            this.groupBoxDocuments.Controls.Add(this.textBoxUserName);
            this.groupBoxAI.Controls.Add(this.checkBoxOpenAI);
            this.groupBoxAI.Controls.Add(this.label4);
            this.groupBoxAI.Controls.Add(this.textBoxOpenAIKey);
            this.groupBoxAI.Controls.Add(this.label5);
            this.groupBoxAI.Controls.Add(this.comboBoxModel);
            this.groupBoxAI.Controls.Add(this.checkBoxGemini);
            this.groupBoxAI.Controls.Add(this.label6);
            this.groupBoxAI.Controls.Add(this.textBoxGeminiKey);
            this.groupBoxAI.Controls.Add(this.checkBoxAutoAddToLLM);
            this.groupBoxGoogle.Controls.Add(this.checkBoxFileSync);
            this.groupBoxGoogle.Controls.Add(this.checkBoxRecentFiles);
            this.groupBoxGoogle.Controls.Add(this.checkBoxCalendar);
            this.groupBoxGoogle.Controls.Add(this.label7);
            this.groupBoxGoogle.Controls.Add(this.numericUpDownReminderBefore);
            this.groupBoxGoogle.Controls.Add(this.checkBoxCalendarAuth);
            this.groupBoxGoogle.Controls.Add(this.checkBoxRecentAuth);
            this.groupBoxGoogle.Controls.Add(this.labelBackupTitle);
            this.groupBoxGoogle.Controls.Add(this.labelBackupState);
            this.groupBoxGoogle.Controls.Add(this.buttonBackupSignIn);
            this.groupBoxGoogle.Controls.Add(this.buttonBackupSignOut);
            this.groupBoxGoogle.Controls.Add(this.labelCalendarTitle);
            this.groupBoxGoogle.Controls.Add(this.labelCalendarState);
            this.groupBoxGoogle.Controls.Add(this.buttonCalendarSignIn);
            this.groupBoxGoogle.Controls.Add(this.buttonCalendarSignOut);
            this.groupBoxGoogle.Controls.Add(this.labelRecentTitle);
            this.groupBoxGoogle.Controls.Add(this.labelRecentState);
            this.groupBoxGoogle.Controls.Add(this.buttonRecentSignIn);
            this.groupBoxGoogle.Controls.Add(this.buttonRecentSignOut);
            this.groupBoxReminders.Controls.Add(this.checkBoxTaskReminder);
            this.groupBoxReminders.Controls.Add(this.checkBoxBlinker);
            //
            // SettingsCtrl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDocuments);
            this.Controls.Add(this.groupBoxAI);
            this.Controls.Add(this.groupBoxGoogle);
            this.Controls.Add(this.groupBoxReminders);
            this.Controls.Add(this.buttonSave);
            this.Name = "SettingsCtrl";
            this.Size = new System.Drawing.Size(1000, 500);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDocuments;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDocFolder;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.GroupBox groupBoxAI;
        private System.Windows.Forms.CheckBox checkBoxOpenAI;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxOpenAIKey;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxModel;
        private System.Windows.Forms.CheckBox checkBoxGemini;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxGeminiKey;
        private System.Windows.Forms.CheckBox checkBoxAutoAddToLLM;
        private System.Windows.Forms.GroupBox groupBoxGoogle;
        private System.Windows.Forms.CheckBox checkBoxFileSync;
        private System.Windows.Forms.CheckBox checkBoxRecentFiles;
        private System.Windows.Forms.CheckBox checkBoxCalendar;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownReminderBefore;
        private System.Windows.Forms.CheckBox checkBoxCalendarAuth;
        private System.Windows.Forms.CheckBox checkBoxRecentAuth;
        private System.Windows.Forms.Label labelBackupTitle;
        private System.Windows.Forms.Label labelBackupState;
        private System.Windows.Forms.Button buttonBackupSignIn;
        private System.Windows.Forms.Button buttonBackupSignOut;
        private System.Windows.Forms.Label labelCalendarTitle;
        private System.Windows.Forms.Label labelCalendarState;
        private System.Windows.Forms.Button buttonCalendarSignIn;
        private System.Windows.Forms.Button buttonCalendarSignOut;
        private System.Windows.Forms.Label labelRecentTitle;
        private System.Windows.Forms.Label labelRecentState;
        private System.Windows.Forms.Button buttonRecentSignIn;
        private System.Windows.Forms.Button buttonRecentSignOut;
        private System.Windows.Forms.GroupBox groupBoxReminders;
        private System.Windows.Forms.CheckBox checkBoxTaskReminder;
        private System.Windows.Forms.CheckBox checkBoxBlinker;
        private System.Windows.Forms.Button buttonSave;
    }
}
