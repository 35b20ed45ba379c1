/*
 * Hosts one view at a time in the holder panel and switches between views, keeping a single cached
 * instance of each. The side buttons and SwitchControl follow the same order: clear the panel,
 * create the view on first use, add it, and then most paths rebuild the project list. The project
 * combo box reads its rows from DataManager and writes the chosen item to
 * CommonDataArea.selectedProject, which is state shared with other views. The constructor stores
 * this instance in CommonController.mainControl, so other code can call SwitchControl and
 * MinuteClick. Every handler catches its own exceptions and logs them through LogWrite.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Created in the constructor and never replaced, so Projects_Click always shows this same
        /// instance.
        /// </summary>
        private Projects projectCtrl;
        private Documents documentsCtrl;
        private SettingsCtrl settingsCtrl;
        private TempPad tempPadCtrl;
        /// <summary>
        /// SwitchControl replaces this with a new TestCtrl when loadNew is true, and reuses it
        /// otherwise.
        /// </summary>
        private TestCtrl minutesEditor;
        private NoteEditor noteEditor;
        private CodeSnippetEditor codeEditor;
        private Tasks tasksCtrl;
        private URLs urlsCtrl;
        private Secrets secrets;
        private TrackMe trackMe;
        private AskMe askMe;
        private MinutesList minutesList;
        /// <summary>
        /// The minutes view shown last, either the list or the editor, so Minutes_Click can reopen
        /// that same view.
        /// </summary>
        private UserControl activeMinuesControl;
        private UserControl activeNoteControl;
        private UserControl activeTaskControl;
        /// <summary>
        /// The code view shown last, either the snippet list or the editor, which CodeSnipp_Click
        /// reopens.
        /// </summary>
        private UserControl activeCodeControl;
        private CodeSnippets codeSnippets;
        /// <summary>
        /// Source of the project rows that RefeshProjectList loads into the combo box.
        /// </summary>
        private DataManager dm;
        private Notes notes;
        /// <summary>
        /// Holds only the most recently created timer. SetupForm_Tick stops and disposes its sender
        /// instead of this field.
        /// </summary>
        private Timer setupForm;
        /// <summary>
        /// Set by Projects, Documents, URLs and Minutes, and by SwitchControl. The other buttons
        /// leave it at its previous value.
        /// </summary>
        private UserControl activeControl;

        /// <summary>
        /// Sets up the projects view as the default, loads the project list, restores the saved
        /// project selection and shows the version. A failure partway through is logged and leaves
        /// the control partly set up.
        /// </summary>
        public MainControl()
        {
            try
            {
                InitializeComponent();
                // The projects view is the only one created up front. Every other view is created
                // on its first show.
                projectCtrl = new Projects();
                panelControlHolder.Controls.Add(projectCtrl);

                activeControl = projectCtrl;

                dm = new DataManager();
                // If no document folder is set, this starts the setup timer. The prompt then comes
                // from the timer's Tick after the constructor has returned, not from inside the
                // constructor.
                RefeshProjectList();
                // Other code reaches this control through this static field. If a second
                // MainControl is constructed, it overwrites the first.
                CommonController.mainControl = this;

                // Select the below element in combo box.
                if (CommonDataArea.selectedProject != null)
                {
                    // Changing the selection raises SelectedValueChanged, whose handler writes the
                    // combo's current item back to CommonDataArea.selectedProject.
                    comboBoxProjects.SelectedItem = CommonDataArea.selectedProject;
                    comboBoxProjects.SelectedText = CommonDataArea.selectedProject.Name;
                }

                // The version shown belongs to the entry executable, not to this control library.
                System.Version version = Assembly.GetEntryAssembly().GetName().Version;
                labelVersion.Text = version.ToString();

                // The Ask Me button is enabled when either AI setting is on. SwitchControl reads
                // these settings again on each switch, so a change made in Settings takes effect
                // on the next switch.
                buttonAskMe.Enabled = Properties.Settings.Default.EnableOpenAI || Properties.Settings.Default.EnableGeminiAI;

            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }
        }

        /// <summary>
        /// Runs once per timer. OK opens the Settings view, where loadNew has no effect. Cancel
        /// closes the form that holds this control.
        /// </summary>
        private void SetupForm_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stop the timer that ticked first, so it cannot raise the prompt again while the
                // modal box is open.
                ((Timer)sender).Stop();
                ((Timer)sender).Dispose();
                DialogResult mbResult = MessageBox.Show("Doc folder not set. Go to Settings and select folder for saving documents", "Setup", MessageBoxButtons.OKCancel);

                if(mbResult == DialogResult.OK)
                {
                    this.SwitchControl(CommonController.DevDiaryControlTypes.Settings, true);
                }
                else
                {
                    this.ParentForm.Close();
                }
            }
            catch(Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }
        }

        /// <summary>
        /// Rebuilds the combo box from the first table of the projects dataset, restores the stored
        /// selection, and then checks whether the document folder is set.
        /// </summary>
        private void RefeshProjectList()
        {
            try
            {
                DataSet ds = dm.getProjectsList(null, true);
                // Clearing first ensures that repeated calls replace the list instead of adding
                // every project again.
                comboBoxProjects.Items.Clear();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The id comes from the "PojectID" column. A value that does not parse
                        // becomes 0, so "12" gives 12 and "" gives 0.
                        int.TryParse(ds.Tables[0].Rows[i]["PojectID"].ToString(), out var id);
                        ComboBoxItem item = new ComboBoxItem(ds.Tables[0].Rows[i]["ProjectName"].ToString(), id);
                        comboBoxProjects.Items.Add(item);
                    }
                }

                // The rebuilt list holds new ComboBoxItem objects. The stored project is found
                // again only if ComboBoxItem equality matches it to one of them.
                if (CommonDataArea.selectedProject != null)
                {
                    comboBoxProjects.SelectedItem = CommonDataArea.selectedProject;
                }

                // A null value, an empty string or a one-character path all count as "not set".
                // Every call to this method while that holds starts another timer. Each timer
                // shows its own prompt once.
                if(Properties.Settings.Default.DocFolder == null || Properties.Settings.Default.DocFolder.Length < 2)
                {
                    setupForm = new Timer();
                    setupForm.Interval = 500;
                    setupForm.Tick += SetupForm_Tick;
                    setupForm.Start();
                }

                // Repaints the combo box so that the rebuilt items and the selection are visible.
                comboBoxProjects.Refresh();
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Shows the single projects view and reloads the project list, which may have changed
        /// while another view was open.
        /// </summary>
        private void Projects_Click(object sender, EventArgs e)
        {
            try
            {
                Title.Text = "Projects";
                // Clear removes the previous view without disposing it, so the cached instance
                // keeps its state for the next time it is shown.
                panelControlHolder.Controls.Clear();
                panelControlHolder.Controls.Add(projectCtrl);
                RefeshProjectList();
                activeControl = projectCtrl;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Creates the documents view on its first show and reuses it on later shows.
        /// </summary>
        private void Documents_Click(object sender, EventArgs e)
        {
            try
            {
                panelControlHolder.Controls.Clear();
                Title.Text = "Documents";
                if (documentsCtrl == null)
                {
                    documentsCtrl = new Documents();
                }
                panelControlHolder.Controls.Add(documentsCtrl);
                RefeshProjectList();
                activeControl = documentsCtrl;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Creates the URLs view on its first show. setControlProperties runs before the view is
        /// added, so the holder panel sizes to fit it.
        /// </summary>
        private void URLs_Click(object sender, EventArgs e)
        {
            try
            {
                Title.Text = "URLs";
                panelControlHolder.Controls.Clear();
                if (urlsCtrl == null)
                {
                    urlsCtrl = new URLs();
                }
                setControlProperties(urlsCtrl);
                panelControlHolder.Controls.Add(urlsCtrl);
                RefeshProjectList();
                activeControl = urlsCtrl;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Reopens the minutes view shown last. On the first use it creates the minutes list and
        /// records it as that view.
        /// </summary>
        private void Minutes_Click(object sender, EventArgs e)
        {
            try
            {
                Title.Text = "Meeting Minutes";
                panelControlHolder.Controls.Clear();
                if (activeMinuesControl != null)
                {
                    panelControlHolder.Controls.Add(activeMinuesControl);
                }
                else
                {
                    if (minutesList == null)
                    {
                        minutesList = new MinutesList();
                        panelControlHolder.Controls.Add(minutesList);
                        activeMinuesControl = minutesList;
                    }
                }
                // Repaints the whole control before the project list is reloaded.
                this.Refresh();
                RefeshProjectList();
                activeControl = minutesList;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Lets other code show the minutes view just as a button click would. The handler uses
        /// neither argument, so null values are accepted.
        /// </summary>
        public void MinuteClick()
        {
            try
            {
                Minutes_Click(null, null);
            }
            catch(Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);

            }
            
        }

        /// <summary>
        /// Shows the settings view, creating it the first time.
        /// </summary>
        private void Settings_Click(object sender, EventArgs e)
        {
            try
            {
                panelControlHolder.Controls.Clear();
                Title.Text = "Settings";
                if (settingsCtrl == null)
                {
                    settingsCtrl = new SettingsCtrl();
                }
                panelControlHolder.Controls.Add(settingsCtrl);
                RefeshProjectList();
                // This sets the container's ActiveControl property, which gives the settings view
                // focus. The activeControl field keeps its earlier value.
                this.ActiveControl = settingsCtrl;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }
        }

        /// <summary>
        /// Removes any project selection from both the combo box and the shared project state.
        /// </summary>
        private void buttonClearProjects_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting the index to -1 raises SelectedValueChanged, whose handler already
                // stores null. The assignment that follows sets null again either way.
                comboBoxProjects.SelectedIndex = -1;
                comboBoxProjects.SelectedItem = null;
                comboBoxProjects.Text = "";
                CommonDataArea.selectedProject = null;
                // Raises validation on all child controls, including the view currently in the
                // holder panel.
                ValidateChildren();
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Copies the chosen item into the shared project state. The value is null when nothing is
        /// selected.
        /// </summary>
        private void comboBoxProjects_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                CommonDataArea.selectedProject = (ComboBoxItem)comboBoxProjects.SelectedItem;
                ValidateChildren();
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Switches to the view that controlToLoad names. loadNew matters only for the three
        /// editors: true builds a fresh editor, false reuses the cached one or creates it on first
        /// use. Unlike the button handlers, it changes neither Title nor the project list.
        /// </summary>
        public void SwitchControl(CommonController.DevDiaryControlTypes controlToLoad, bool loadNew)
        {
            try
            {
                // Reads the AI settings again on every switch, so a change saved in Settings
                // applies here.
                buttonAskMe.Enabled = Properties.Settings.Default.EnableOpenAI || Properties.Settings.Default.EnableGeminiAI;

                // A controlToLoad value that no case handles leaves the holder panel empty.
                panelControlHolder.Controls.Clear();
                switch (controlToLoad)
                {
                    case CommonController.DevDiaryControlTypes.MinutesList:
                        if (minutesList == null)
                        {
                            minutesList = new MinutesList();
                        }
                        panelControlHolder.Controls.Add(minutesList);
                        // Recording the list here means the Minutes button reopens the list
                        // instead of the editor that was shown before.
                        activeMinuesControl = minutesList;
                        activeControl = minutesList;
                        break;
                    case CommonController.DevDiaryControlTypes.MinutesEditor:
                        if (!loadNew)
                        {
                            if (minutesEditor == null)
                            {
                                minutesEditor = new TestCtrl();
                            }
                            panelControlHolder.Controls.Add(minutesEditor);
                            activeMinuesControl = minutesEditor;
                        }
                        else
                        {
                            // With loadNew the cached editor is replaced. The previous instance is
                            // no longer referenced here.
                            minutesEditor = new TestCtrl();
                            panelControlHolder.Controls.Add(minutesEditor);
                            activeMinuesControl = minutesEditor;
                        }

                        activeControl = minutesEditor;

                        break;

                    case CommonController.DevDiaryControlTypes.NotesEditor:
                        if (!loadNew)
                        {
                            if (noteEditor == null)
                            {
                                noteEditor = new NoteEditor();
                            }
                            panelControlHolder.Controls.Add(noteEditor);
                            activeNoteControl = noteEditor;
                        }
                        else
                        {
                            noteEditor = new NoteEditor();
                            panelControlHolder.Controls.Add(noteEditor);
                            activeNoteControl = noteEditor;
                        }
                        // The editor is published to the shared area before RefreshTextBox, so any
                        // code that reaches it through CommonDataArea gets the editor now shown.
                        CommonDataArea.notesEditor = noteEditor;
                        noteEditor.RefreshTextBox();
                        activeControl = noteEditor;
                        break;

                    case CommonController.DevDiaryControlTypes.CodeSnippetEditor:
                        if (!loadNew)
                        {
                            if (codeEditor == null)
                            {
                                codeEditor = new CodeSnippetEditor();
                            }
                            panelControlHolder.Controls.Add(codeEditor);
                            activeCodeControl = codeEditor;
                        }
                        else
                        {
                            codeEditor = new CodeSnippetEditor();
                            panelControlHolder.Controls.Add(codeEditor);
                            activeCodeControl = codeEditor;
                        }
                        // This does for the code editor what the notes case does for the notes
                        // editor: it publishes the editor before refreshing it.
                        CommonDataArea.codeEditor = codeEditor;
                        codeEditor.RefreshTextBox();
                        activeControl = codeEditor;
                        break;

                    case CommonController.DevDiaryControlTypes.CodeSnippets:
                        if (codeSnippets == null)
                        {
                            codeSnippets = new CodeSnippets();
                        }
                        panelControlHolder.Controls.Add(codeSnippets);
                        activeCodeControl = codeSnippets;
                        activeControl = codeSnippets;
                        break;

                    case CommonController.DevDiaryControlTypes.NotesList:
                        if (notes == null)
                        {
                            notes = new Notes();
                        }
                        panelControlHolder.Controls.Add(notes);
                        activeNoteControl = notes;
                        activeControl = notes;
                        break;

                    case CommonController.DevDiaryControlTypes.Settings:
                        if (settingsCtrl == null)
                        {
                            settingsCtrl = new SettingsCtrl();
                        }
                        panelControlHolder.Controls.Add(settingsCtrl);
                        activeControl = settingsCtrl;
                        break;

                    // The Tasks view sizes itself to its content before it is added, the same as
                    // in buttonTasks_Click.
                    case CommonController.DevDiaryControlTypes.Tasks:
                        if (tasksCtrl == null)
                        {
                            tasksCtrl = new Tasks();
                        }
                        setControlProperties(tasksCtrl);
                        panelControlHolder.Controls.Add(tasksCtrl);
                        activeControl = tasksCtrl;
                        // Opening tasks hides the notification blinker, if one exists.
                        if (CommonDataArea.notificationBlinker != null)
                            CommonDataArea.notificationBlinker.Hide();
                        break;

                    // Matches the Tasks case, except that it first sets remindersDue. The flag
                    // stays true until buttonTasks_Click clears it.
                    case CommonController.DevDiaryControlTypes.RemindersDue:
                        {
                            CommonDataArea.remindersDue = true;
                            if (tasksCtrl == null)
                            {
                                tasksCtrl = new Tasks();
                            }
                            setControlProperties(tasksCtrl);
                            panelControlHolder.Controls.Add(tasksCtrl);
                            activeControl = tasksCtrl;
                            if (CommonDataArea.notificationBlinker != null)
                                CommonDataArea.notificationBlinker.Hide();
                        }
                        break;

                    // Creates the Ask Me view on its first show and reuses it afterwards.
                    case CommonController.DevDiaryControlTypes.AskMe:
                        {
                            if (askMe == null)
                            {
                                askMe = new AskMe();
                            }
                            panelControlHolder.Controls.Add(askMe);
                            activeControl = askMe;
                        }
                        break;
                }
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }
        }

        /// <summary>
        /// Shows the view that the File Manager button labels, created once and then reused.
        /// </summary>
        private void tempPad_Click(object sender, EventArgs e)
        {
            try
            {
                panelControlHolder.Controls.Clear();
                Title.Text = "File Manager";
                if (tempPadCtrl == null)
                {
                    tempPadCtrl = new TempPad();
                }
                panelControlHolder.Controls.Add(tempPadCtrl);
                RefeshProjectList();
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }
        }

        /// <summary>
        /// Reopens the notes view shown last, or on the first use creates the notes list and
        /// records it as that view.
        /// </summary>
        private void buttonNotes_Click(object sender, EventArgs e)
        {

            try
            {
                Title.Text = "Notes";
                panelControlHolder.Controls.Clear();
                // Restores the last notes view, the list or an editor as set in SwitchControl.
                if (activeNoteControl != null)
                {
                    panelControlHolder.Controls.Add(activeNoteControl);
                }
                else
                {
                    if (notes == null)
                    {
                        notes = new Notes();
                        activeNoteControl = notes;
                        panelControlHolder.Controls.Add(notes);
                    }
                }
                RefeshProjectList();
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Reopens the code view shown last, either the list or the editor, or on the first use
        /// creates the snippet list.
        /// </summary>
        private void CodeSnipp_Click(object sender, EventArgs e)
        {
            try
            {
                Title.Text = "Code Snippets";
                panelControlHolder.Controls.Clear();
                if (activeCodeControl != null)
                {
                    panelControlHolder.Controls.Add(activeCodeControl);
                }
                else
                {
                    // Because activeCodeControl is set here as well as in SwitchControl, later
                    // clicks take the branch that reopens the last view.
                    if (codeSnippets == null)
                    {
                        codeSnippets = new CodeSnippets();
                        activeCodeControl = codeSnippets;
                        panelControlHolder.Controls.Add(codeSnippets);
                    }
                }
                RefeshProjectList();
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }
        }

        /// <summary>
        /// The view sizes itself to its content, which the auto-sized holder panel then takes.
        /// It is applied on every show, before the control is added.
        /// </summary>
        private void setControlProperties(UserControl ctrl)
        {
            try
            {
                ctrl.AutoSize = true;
                ctrl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }
        }

        /// <summary>
        /// Shows the cached tasks view and hides the notification blinker.
        /// </summary>
        private void buttonTasks_Click(object sender, EventArgs e)
        {

            try
            {
                // Clears the flag that the RemindersDue path of SwitchControl sets, so a button
                // click opens tasks without it.
                CommonDataArea.remindersDue = false;
                panelControlHolder.Controls.Clear();
                Title.Text = "Tasks & Reminders";
                if (tasksCtrl == null)
                {
                    tasksCtrl = new Tasks();
                }

                setControlProperties(tasksCtrl);
                panelControlHolder.Controls.Add(tasksCtrl);
                RefeshProjectList();
                if (CommonDataArea.notificationBlinker != null)
                    CommonDataArea.notificationBlinker.Hide();
            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }


        }

        /// <summary>
        /// Creates the Secrets view on its first show and reuses it on later shows.
        /// </summary>
        private void buttonSecrets_Click(object sender, EventArgs e)
        {
            try
            {

                panelControlHolder.Controls.Clear();
                Title.Text = "Secrets";
                if (secrets == null)
                {
                    secrets = new Secrets();
                }
                panelControlHolder.Controls.Add(secrets);
                RefeshProjectList();

            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }




        /// <summary>
        /// Creates the Track Me view on its first show and reuses it on later shows.
        /// </summary>
        private void buttonTrackMe_Click(object sender, EventArgs e)
        {
            try
            {

                panelControlHolder.Controls.Clear();
                Title.Text = "Track Me";
                if (trackMe == null)
                {
                    trackMe = new TrackMe();
                }
                panelControlHolder.Controls.Add(trackMe);
                RefeshProjectList();

            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }

        /// <summary>
        /// Shows the Ask Me view. The button can only be clicked when an AI setting has enabled it.
        /// </summary>
        private void buttonAskMe_Click(object sender, EventArgs e)
        {
            try
            {

                panelControlHolder.Controls.Clear();
                Title.Text = "Ask Me";
                if (askMe == null)
                {
                    askMe = new AskMe();
                }
                panelControlHolder.Controls.Add(askMe);
                RefeshProjectList();

            }
            catch (Exception ee)
            {
                LogWrite.WriteLog("Main Control" + ee.Message);
            }

        }
    }
}
