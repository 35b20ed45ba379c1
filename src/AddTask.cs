/*
 * Edits one task in a dialog that is used both to add and to change tasks. On load in edit mode it
 * reads the task's row into the controls, then fills the project combo. Save turns the controls
 * back into a reminder type, time and day list and writes them through DataManager.AddTask. The
 * public taskID, taskEdit and addToTodays fields must be set before the form loads, because Load
 * and Save both read them. The project combo keeps a full list in allItems and rebuilds its shown
 * items from that list as the user types.
 */
using DevDiaryControls.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using static DevDiaryControls.DataManager;

namespace DevDiaryControls
{
    public partial class AddTask : Form
    {
        public AddTask()
        {
            InitializeComponent();
        }

        public string selectedItemTextProj = "General";

        /// <summary>
        /// Master list of every project read by FillProjectList; ComboProjects_TextChanged filters
        /// from this list, so a narrowed view can always widen again.
        /// </summary>
        private List<ComboBoxItem> allItems = new List<ComboBoxItem>(); // Store all items for filtering

        /// <summary>
        /// Key of the task being edited, used by Load to read the row and by Save to update it and
        /// set its upload flag.
        /// </summary>
        public string taskID;
        /// <summary>
        /// True loads the existing task in AddTask_Load, and Save then passes IsAdd as false.
        /// </summary>
        public bool taskEdit;
        /// <summary>
        /// When true, Save also gives the last inserted task a TodayOrder and a TodayDue.
        /// </summary>
        public bool addToTodays;
        /// <summary>
        /// Builds the reminder settings from the controls. If reminders are off, the type is No and
        /// the time keeps its default of "11:00". No project selected stops the save and leaves the
        /// dialog open; otherwise the dialog closes whether or not the store succeeded.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Initialize default values
            string reminderTime = "11:00";
            ReminderType reminderType = ReminderType.No;
            TaskType taskType = TaskType.Task;
            string reminderWhichday = "";

            // Determine reminder type and time
            if (checkEnableReminder.Checked)
            {
                if (radioButtonOnce.Checked)
                {
                    reminderType = ReminderType.Once;
                    // Stored as "h:mm AM" in every culture, the form Tasks.TimeInMinuteOfDay
                    // reads; AddTask_Load parses it back with the invariant culture.
                    reminderTime = dateTimePickerOnce.Value.ToString("h:mm tt", CultureInfo.InvariantCulture);
                }
                else if (radioButtonDaily.Checked)
                {
                    reminderType = ReminderType.Daily;
                    reminderTime = dateTimePickerDaily.Value.ToString("h:mm tt", CultureInfo.InvariantCulture);
                }
                else if (radioButtonWeekly.Checked)
                {
                    reminderType = ReminderType.Weekly;
                    reminderTime = dateTimePickerWeekly.Value.ToString("h:mm tt", CultureInfo.InvariantCulture);

                    // Each checked day is appended with a leading colon, in the order the day
                    // boxes were added to groupDay (Sunday first, Monday last). For example,
                    // Monday and Wednesday checked gives ":Wednesday:Monday". Load splits this on
                    // ':' and matches each part to a checkbox's text.
                    bool isFirst = false;
                    foreach (Control control in groupDay.Controls)
                    {
                        if (control.GetType().Equals(typeof(CheckBox)))
                        {
                            if ((((CheckBox)control).Checked))
                            {
                                if (isFirst == false)
                                {
                                    reminderWhichday = reminderWhichday + ":" + control.Text;
                                }
                                else {
                                    reminderWhichday = reminderWhichday + control.Text;
                                }
                                isFirst = false;
                            }
                        }
                    }
                }
            }
            else
            {
                reminderType = ReminderType.No;
            }

            // Stored as 0 or 1; AddTask_Load treats any stored value containing "1" as high
            // priority.
            int priority = 0;
            if (checkPriority.Checked)
            {
                priority = 1;
            }
            // Gather task details
            string taskName = textBoxTaskName.Text;
            string taskDescription = textDocDesc.Text;
            // This stays null when the typed filter text matches no project.
            ComboBoxItem selectedProject = (ComboBoxItem)comboProjects.SelectedItem;
            // Typed text that matches no project leaves nothing selected.
            if (selectedProject == null)
            {
                MessageBox.Show("Select a project");
                return;
            }
            string projectID = selectedProject.Value.ToString();
            string ProjectName = selectedProject.Name;

            // Only the date part of the picker is stored; the reminder time is kept separately in
            // reminderTime.
            string dueDate = dateTimePickerDueDate.Value.ToString("yyyy-MM-dd");

            // Create an instance of DataManager
            DataManager dataManager = new DataManager();

            // Add or update task in the database
            bool isTaskAdded = dataManager.AddTask(
                !taskEdit,          // IsAdd flag
                projectID,          // ProjectID
                ProjectName,       // ProjectName
                taskName,           // Task Name
                taskDescription,    // Task Description
                dueDate,            // Due Date
                taskType,
                reminderType,       // Reminder Type
                reminderWhichday,   // Reminder Which Day
                reminderTime,       // Reminder Time
                interValMinutes: 0,        // Repeat interval
                month: "",    // Repeat month
                taskID: taskID,       // Task ID
                todays: addToTodays,
                earlyRem: checkBoxEarlyRem.Checked,
                priority: priority
            );

            // A failed store skips the flag and the today ordering, but the dialog still closes
            // below.
            if (isTaskAdded)
            {
                // An edit is marked for upload, so the sync sends it to the sheet (the tasks'
                // upload query takes DirtyFlag 1 only).
                if (taskEdit)
                    dataManager.SetTaskUpdateFlag(Convert.ToInt32(taskID), 1);
                // The last inserted task ID is read here. Only the today branch below uses it, so
                // it targets the row this save created.
                string lastId = dataManager.getLastTaskId();
                if (addToTodays)
                {
                    // Milliseconds since DateTime's zero point serve as the order key, so later
                    // saves sort after earlier ones.
                    long nextSRno = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    dataManager.UpdateTask(lastId, "TodayOrder", nextSRno.ToString());
                // A shared counter is moved on by 60 before it is formatted, so each task added to
                // today gets a later due value than the one before it.
                CommonDataArea.lastTodayTaskDueTime += 60;
                    string dueTime = Common.CommonUtlities.ConvertToTimeStrHHMM(CommonDataArea.lastTodayTaskDueTime);
                    dataManager.UpdateTask(lastId, "TodayDue", dueTime);
                }

                // The same message is shown for edits.
                MessageBox.Show("Task added");
            }

            // Close the dialog
            Close();
        }

         /// <summary>
         /// Loads every project into the combo and preselects the one whose name exactly equals the
         /// argument. If the query returns no rows, the combo stays empty and the filter handler is
         /// not attached. Any exception is only written to the console.
         /// </summary>
         private void FillProjectList(string selectedItemTextProj)
        {
            try
            {
                DataManager dm = new DataManager();
                // Each row is read as row i of table 0 using the column names that appear below.
                DataSet ds = dm.getProjectsList(null, true);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    allItems.Clear(); // Clear previous items
                    ComboBoxItem selectedItem = null;
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // A value that does not parse leaves projectID at 0.
                        int.TryParse(ds.Tables[0].Rows[i]["PojectID"].ToString(), out int projectID);

                        ComboBoxItem item = new ComboBoxItem(ds.Tables[0].Rows[i]["ProjectName"].ToString(), projectID);
                        allItems.Add(item);

                        // Check if the item matches selectedItemTextProj
                        if (selectedItemTextProj != null && item.Name.Equals(selectedItemTextProj))
                        {
                            selectedItem = item;
                        }
                    }

                    // The combo is bound to a copy, so later rebinding to filtered lists never
                    // changes allItems.
                    comboProjects.DataSource = new List<ComboBoxItem>(allItems);
                    comboProjects.DisplayMember = "Name";
                    comboProjects.ValueMember = "Value";
                    if (selectedItem != null)
                        comboProjects.SelectedItem = selectedItem;

                    // Attached only after binding, so the initial DataSource and SelectedItem
                    // changes do not trigger filtering. This method is called once per Load, so
                    // the handler is attached once.
                    comboProjects.TextChanged += ComboProjects_TextChanged; // Attach TextChanged event
                }
            }
            catch (Exception ex)
            {
                // Errors are not shown to the user; the combo may be left empty.
                Console.WriteLine(ex.Message);  // For debugging
            }
        }

        /// <summary>
        /// Narrows the combo to projects whose names contain the typed text, ignoring case. For
        /// example, typing "Gen" keeps every name containing "gen". Empty text matches every
        /// project, which restores the full list.
        /// </summary>
        private void ComboProjects_TextChanged(object sender, EventArgs e)
        {
            string filterText = comboProjects.Text.ToLower();  // Get current text
            // Setting DataSource and Text below raise TextChanged again, so the handler is
            // detached while it works.
            comboProjects.TextChanged -= ComboProjects_TextChanged; // Prevent recursion

            var filteredItems = allItems.Where(item => item.Name.ToLower().Contains(filterText)).ToList();

            comboProjects.DataSource = filteredItems;
            comboProjects.DisplayMember = "Name";
            comboProjects.ValueMember = "Value";
            // The box shows the lower-cased filter text, not what the user typed.
            comboProjects.Text = filterText;
            comboProjects.SelectionStart = filterText.Length; // Keep cursor at end

            comboProjects.TextChanged += ComboProjects_TextChanged; // Reattach event
        }
        /// <summary>
        /// Enables the once-time picker only while its radio is chosen; the same pattern applies to
        /// the daily and weekly handlers.
        /// </summary>
        private void radioButtonOnce_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonOnce.Checked)
                dateTimePickerOnce.Enabled = true;
            else
                dateTimePickerOnce.Enabled = false;
        }

        private void radioButtonDaily_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDaily.Checked)
                dateTimePickerDaily.Enabled = true;
            else
                dateTimePickerDaily.Enabled = false;
        }

        /// <summary>
        /// The weekly time picker sits inside groupDay, so it is enabled and disabled together with
        /// the day boxes.
        /// </summary>
        private void radioButtonWeekly_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonWeekly.Checked)
                groupDay.Enabled = true;
            else
                groupDay.Enabled = false;
        }

        /// <summary>
        /// In edit mode it copies the stored task into the controls. The project name is saved and
        /// passed to FillProjectList last, so the combo opens on the task's project; new tasks
        /// default to "General".
        /// </summary>
        private void AddTask_Load(object sender, EventArgs e)
        {
            // The group starts disabled; checkEnableReminder's handler enables it only when a
            // reminder applies.
            groupBoxReminder.Enabled = false;

            string SelectedProject = "General";
            if (taskEdit)
            {
                DataManager dm = new DataManager();
                // Assumes the ID matches a row; if the table is empty, Rows[0] throws.
                DataSet ds = dm.getTasksByID(taskID);
                string taskName = ds.Tables[0].Rows[0]["TaskName"].ToString();
                string taskDesc = ds.Tables[0].Rows[0]["TaskDesc"].ToString();
                string ProjectID = ds.Tables[0].Rows[0]["ProjectID"].ToString();
                string ProjectName = ds.Tables[0].Rows[0]["ProjectName"].ToString();
                string dueOn = ds.Tables[0].Rows[0]["DueOn"].ToString();
                string type = ds.Tables[0].Rows[0]["Type"].ToString();
                string remType = ds.Tables[0].Rows[0]["RemType"].ToString();
                string remTime = ds.Tables[0].Rows[0]["ReminderTimeHHMM"].ToString();
                string remWDay = ds.Tables[0].Rows[0]["ReminderWMDay"].ToString();
                string earlyRem = ds.Tables[0].Rows[0]["EarlyRem"].ToString();
                string priority = ds.Tables[0].Rows[0]["Priority"].ToString();
                

                textBoxTaskName.Text = taskName;
                textDocDesc.Text = taskDesc;
                int.TryParse(ProjectID, out int projid);
                SelectedProject = ProjectName;
                // DueOn is parsed with the current culture, while the reminder times below use the
                // invariant culture to match how Save writes them.
                dateTimePickerDueDate.Value = DateTime.Parse(dueOn);
                // This is checked first so its handler enables the group. In the No branch it is
                // unchecked again, which disables it.
                checkEnableReminder.Checked = true;
                if (remType == ReminderType.No.ToString())
                {
                    checkEnableReminder.Checked = false;
                    groupBoxReminder.Enabled = false;
                }
                else if (remType == ReminderType.Once.ToString())
                {
                    dateTimePickerOnce.Value = DateTime.Parse(remTime, CultureInfo.InvariantCulture);
                    radioButtonOnce.Checked = true;
                }
                else if (remType == ReminderType.Daily.ToString())
                {
                    dateTimePickerDaily.Value = DateTime.Parse(remTime, CultureInfo.InvariantCulture);
                    radioButtonDaily.Checked = true;
                }
                else if (remType == ReminderType.Weekly.ToString())
                {
                    dateTimePickerWeekly.Value = DateTime.Parse(remTime, CultureInfo.InvariantCulture);
                    radioButtonWeekly.Checked = true;
                    // Parts that match no checkbox text are ignored.
                    string[] daysArray = remWDay.Split(':');
                    foreach (string day in daysArray)
                    {
                        foreach (Control control in groupDay.Controls)
                        {
                            if (control.GetType().Equals(typeof(CheckBox)))
                            {
                                if (control.Text == day)
                                    ((CheckBox)control).Checked = true;
                            }
                        }
                    }
                }

                
                // Any stored value containing "YES" counts as an early reminder.
                if(earlyRem.Contains("YES"))
                {
                    checkBoxEarlyRem.Checked = true;
                }
                else
                {
                    checkBoxEarlyRem.Checked = false;
                }

                if (priority.Contains("1"))
                {
                    checkPriority.Checked = true;
                }
                else
                {
                    checkPriority.Checked = false;
                }
                
                
            }
            // Runs in both modes and after the edit fields are filled, so SelectedProject holds
            // the task's project name when editing.
            FillProjectList(SelectedProject);
        }

        /// <summary>
        /// Enables or disables the whole reminder group, including its radios, pickers and the
        /// priority box inside it.
        /// </summary>
        private void checkEnableReminder_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEnableReminder.Checked)
            {
                groupBoxReminder.Enabled = true;
            }
            else
            {
                // The reminder is cleared in storage by Save, which stores RemType No.
                groupBoxReminder.Enabled = false;
            }
            
            
            
        }

        /// <summary>
        /// Closes without saving.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
