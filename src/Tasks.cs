/*
 * Lists tasks in a grid filtered by the checked radio button and the search text, and offers
 * context-menu actions to edit, close, reopen, schedule, reorder and remove tasks from today.
 * refreshList is the hub: it reads the radio buttons and CommonDataArea.selectedProject, picks a
 * DataManager filter, shows only the menu items that suit that view, loads rows into the static
 * remSet and rebinds the grid, then restores scroll and selection from lastSelectedRow. Changes go
 * through DataManager.UpdateTask one column at a time, and the handler then calls refreshList, so
 * the grid shows reloaded data rather than edited cells. Single-row actions use the row in
 * mouseLocation, set on each CellEnter, while multi-row actions walk SelectedRows.
 */
using DevDiaryControls.Controllers;
using DevDiaryControls.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace DevDiaryControls
{
    public partial class Tasks : System.Windows.Forms.UserControl
    {

        private DataGridViewCellMouseEventArgs clickedItem;
        /// <summary>
        /// Last cell entered in the grid, set by dataGridViewProjects_CellEnter. Its RowIndex is
        /// the row that double-click, Edit, Open and SetDueTime act on, and it can differ from the
        /// selected rows when several rows are selected.
        /// </summary>
        private DataGridViewCellEventArgs mouseLocation;
        /// <summary>
        /// Row index that refreshList scrolls to and selects after each reload. Handlers set it
        /// before refreshing so the user's place survives the rebind; it starts at 0.
        /// </summary>
        private int lastSelectedRow;
        /// <summary>
        /// Search text passed to getTasksList. It is null until textBoxQuery first changes, and it
        /// is updated on every keystroke.
        /// </summary>
        private string query;
        /// <summary>
        /// Static, so the last loaded set is shared by all Tasks instances. FillTaskList reads its
        /// first table right after refreshList assigns it.
        /// </summary>
        static private DataSet remSet;


        public Tasks()
        {
            InitializeComponent();
            // The grid must be bound before the column tweaks below, because TaskDesc, TaskName
            // and the hidden columns only exist once the loaded table is attached. A missing name
            // returns null from Columns[...], and the property set then throws outside
            // refreshList's catch.
            refreshList();
            dataGridViewProjects.Columns["TaskDesc"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewProjects.Columns["TaskName"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewProjects.Columns["Type"].Visible = false;
            dataGridViewProjects.Columns["ProjectID"].Visible = false;
            dataGridViewProjects.Columns["TaskID"].Visible = false;
            dataGridViewProjects.Columns["EarlyRem"].Visible = false;
            // TodayDue is hidden here, but refreshList makes it visible again on every reload. The
            // other hidden columns stay in the grid so code can read their cells.
            dataGridViewProjects.Columns["TodayDue"].Visible = false;
            dataGridViewProjects.Refresh();
        }

        /// <summary>
        /// Rebuilds the grid from the database for the current view. An exception at any step goes
        /// to the catch below and ends the method quietly, so later steps are skipped. With zero
        /// rows, for example, Rows[0] throws and the selection is not restored.
        /// </summary>
        private void refreshList()
        {
            try
            {
                bool Reverse = false;
                DataManager db = new DataManager();
                string Project = null;
                // A pending reminder flag switches the view to due reminders. Checking these radio
                // buttons raises their CheckedChanged handlers, which call refreshList again
                // before this call continues. The flag, counter and warning timer are reset so the
                // switch happens only once per flag.
                if (CommonDataArea.remindersDue)
                {
                    radioButtonReminders.Checked = true;
                    radioRemindersDue.Checked = true;
                    CommonDataArea.remindersDue = false;
                    CommonDataArea.timeCounter = 0;
                    CommonDataArea.startWarningTimer = false;
                }
                // Six menu items are hidden first, and the matching branch below shows the ones
                // that apply to its view. Edit, Cancel and ScheduleForAnotherDay are never hidden.
                DataManager.FilterBy filter = DataManager.FilterBy.All;
                contextMenuStripDocuments.Items["openToolStripMenuItem"].Visible = false;
                contextMenuStripDocuments.Items["todayStripMenuItem"].Visible = false;
                contextMenuStripDocuments.Items["closeStripMenuItem"].Visible = false;
                contextMenuStripDocuments.Items["toolStripMenuRemove"].Visible = false;
                contextMenuStripDocuments.Items["moveUpToolStripMenuItem"].Visible = false;
                contextMenuStripDocuments.Items["setDueTimeToolStripMenuItem"].Visible = false;
                // The branches are tested in order and the first checked button wins. The reminder
                // buttons sit in their own group, so they can stay checked after a task view is
                // chosen; because the task views are tested first, they take precedence.
                // radioButtonReminders has no branch of its own.
                if (radioTodays.Checked)
                {
                    filter = DataManager.FilterBy.Todays;
                    contextMenuStripDocuments.Items["closeStripMenuItem"].Visible = true;
                    contextMenuStripDocuments.Items["toolStripMenuRemove"].Visible = true;
                    contextMenuStripDocuments.Items["moveUpToolStripMenuItem"].Visible = true;
                    contextMenuStripDocuments.Items["setDueTimeToolStripMenuItem"].Visible = true;
                }
                else
                        if (radioPreviousDays.Checked)
                {
                    Reverse = true;
                    filter = DataManager.FilterBy.PreviousDays;
                    contextMenuStripDocuments.Items["todayStripMenuItem"].Visible = true;
                    contextMenuStripDocuments.Items["closeStripMenuItem"].Visible = true;
                }
                else if (radioCompleted.Checked)
                {
                    // Closed tasks show only Open, which sets Status back to Active.
                    filter = DataManager.FilterBy.Closed;
                    contextMenuStripDocuments.Items["openToolStripMenuItem"].Visible = true;
                    contextMenuStripDocuments.Items["closeStripMenuItem"].Visible = false;

                }
                else if (radioAll.Checked)
                {
                    Reverse = true;
                    filter = DataManager.FilterBy.All;
                    contextMenuStripDocuments.Items["todayStripMenuItem"].Visible = true;
                    contextMenuStripDocuments.Items["closeStripMenuItem"].Visible = true;

                }
                else if (radioRemindersDue.Checked)
                {
                    filter = DataManager.FilterBy.RemindersDue;
                    contextMenuStripDocuments.Items["toolStripMenuRemove"].Visible = true;
                    contextMenuStripDocuments.Items["closeStripMenuItem"].Visible = true;

                }
                else if (radioReminderAll.Checked)
                {
                    filter = DataManager.FilterBy.Reminders;
                    contextMenuStripDocuments.Items["closeStripMenuItem"].Visible = true;

                }
                // With no selected project, null is passed as the project argument.
                if (CommonDataArea.selectedProject != null)
                {
                    Project = CommonDataArea.selectedProject.Value.ToString();
                }
                // Binding a new table makes the grid rebuild its data columns from the table's
                // schema. The designer's unbound Select column stays.
                remSet = db.getTasksList(Project, query, filter);
                dataGridViewProjects.DataSource = remSet.Tables[0];
                dataGridViewProjects.Columns["TodayDue"].Visible = true;
                // This must follow the assignment of remSet above, since FillTaskList reads the
                // rows just loaded.
                if (radioRemindersDue.Checked)
                {
                    FillTaskList();
                }
                if (radioTodays.Checked)
                {
                    dataGridViewProjects.Columns["TodayDue"].Visible = true;
                }
                dataGridViewProjects.Refresh();
                if(Reverse == false)
                {
                    dataGridViewProjects.Columns["Select"].Visible = false;
                }
                else
                {
                    dataGridViewProjects.Columns["Select"].Visible = true;
                }
                dataGridViewProjects.Columns["Select"].Visible = false;
                // lastSelectedRow must still be a valid index. If the reloaded list has fewer
                // rows, these lines throw and the catch ends the method. The first row's selection
                // is cleared first, so only the restored row stays selected.
                dataGridViewProjects.FirstDisplayedScrollingRowIndex = lastSelectedRow;
                dataGridViewProjects.Rows[0].Selected = false;
                dataGridViewProjects.Rows[lastSelectedRow].Selected = true;
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Copies the TaskID of each loaded due-reminder row into the shared
        /// CommonDataArea.dueTaskIDList. Clearing and refilling happen inside a lock on the list,
        /// so code that locks the same list never sees it half-filled.
        /// </summary>
        private void FillTaskList()
        {
            try
            {
                if(CommonDataArea.dueTaskIDList == null)
                {
                    // The list is created outside the lock because there is no object to lock
                    // until it exists.
                    CommonDataArea.dueTaskIDList = new ArrayList();
                }
                lock (CommonDataArea.dueTaskIDList)
                {
                    CommonDataArea.dueTaskIDList.Clear();
                    for (int i = 0; i < remSet.Tables[0].Rows.Count; i++)
                    {
                        // A TaskID that does not parse is added as 0, since TryParse sets the out
                        // value to 0 on failure.
                        int.TryParse(remSet.Tables[0].Rows[i]["TaskID"].ToString(), out int taskID);
                        CommonDataArea.dueTaskIDList.Add(taskID);
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures are only logged; the list may be left partly filled.
                DevDiaryControls.Common.LogWrite.WriteLog("Tasks view FillTaskList ->" + ex.Message);
            }
        }

        private void Documents_Enter(object sender, EventArgs e)
        {
            // The grid reloads each time the control receives focus.
            refreshList();

        }


        private void dataGridViewProjects_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Uses mouseLocation.RowIndex rather than e.RowIndex, which lets
        /// setDueTimeToolStripMenuItem_Click reuse this handler with built-up arguments.
        /// e.ColumnIndex picks the branch: the TodayDue cell opens the time editor, and any other
        /// cell opens the task editor.
        /// </summary>
        private void dataGridViewProjects_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string taskID = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["TaskID"].Value.ToString();
            // A DBNull TaskID converts to an empty string, and the handler then stops here.
            if (taskID == "" || taskID.Length == 0)
                return;

            if (dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["TodayDue"].ColumnIndex == e.ColumnIndex)
            {
                TodayDueEditor todayDue = new TodayDueEditor();
                todayDue.setDueText(dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["TodayDue"].Value.ToString());
                todayDue.ShowDialog();
                // The edited text is saved only if ValidateHHMMDueTime accepts it. Otherwise
                // nothing is written and a message is shown.
                if (DevDiaryControls.Common.CommonUtlities.ValidateHHMMDueTime(todayDue.dueOntext))
                {
                    DataManager db = new DataManager();
                    db.UpdateTask(taskID, "TodayDue", todayDue.dueOntext);
                }
                else
                {
                    MessageBox.Show("Time not valid");
                }
            }
            else
            {
                string projectName = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["ProjectName"].Value.ToString();
                // ShowDialog blocks, so refreshList below runs only after the edit dialog has
                // closed.
                new AddTask() { selectedItemTextProj = projectName, taskEdit = true, taskID = taskID }.ShowDialog();
            }
            refreshList();
        }

        private void setDueTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Builds arguments for the TodayDue column on the last entered row, so the
            // double-click handler takes its time-editor branch.
            dataGridViewProjects_CellDoubleClick(sender, new DataGridViewCellEventArgs(dataGridViewProjects.Columns["TodayDue"].Index, mouseLocation.RowIndex));
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            refreshList();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // When the box held text, this assignment raises TextChanged, which clears query and
            // reloads. refreshList then runs a second time.
            textBoxQuery.Text = "";
            refreshList();
        }

        private void buttonDeleteDocument_Click(object sender, EventArgs e)
        {

        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts on the last entered row, not on the selection. The dialog is the same one the
            // double-click handler opens.
            string taskID = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["TaskID"].Value.ToString();
            string projectName = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["ProjectName"].Value.ToString();
            new AddTask() { selectedItemTextProj = projectName, taskEdit = true, taskID = taskID }.ShowDialog();
            refreshList();
        }

        private void dataGridViewProjects_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            mouseLocation = e;
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select a Task");
                return;
            }
            lastSelectedRow = dataGridViewProjects.SelectedRows[0].Index;
            string rsrcID = dataGridViewProjects.Rows[lastSelectedRow].Cells["DocumentID"].Value.ToString();
            string rsrcUri = dataGridViewProjects.Rows[lastSelectedRow].Cells["DocumentURI"].Value.ToString();
            DevDiaryManager.DeleteDocument(rsrcID, rsrcUri);
            lastSelectedRow--;
            refreshList();
        }



        private void textBoxQuery_TextChanged(object sender, EventArgs e)
        {
            // The database is queried on every keystroke; Go reloads with the same query.
            query = textBoxQuery.Text;
            refreshList();
        }

        private void radioReminders_CheckedChanged(object sender, EventArgs e)
        {
            refreshList();
        }

        private void radioPreviousDays_CheckedChanged(object sender, EventArgs e)
        {
            refreshList();
        }

        private void radioTodays_CheckedChanged(object sender, EventArgs e)
        {
            refreshList();
        }

        private void radioAll_CheckedChanged(object sender, EventArgs e)
        {
            refreshList();
        }

        private void radioCompleted_CheckedChanged(object sender, EventArgs e)
        {
            refreshList();
        }

        private void buttonNewTask_Click(object sender, EventArgs e)
        {
            AddTask addTsk = new AddTask();
            if (radioTodays.Checked)
            {
                // In the today view, the new task is flagged to go straight onto today's list.
                addTsk.addToTodays = true;
            }
            addTsk.ShowDialog();
            refreshList();
        }

        /// <summary>
        /// Task IDs are collected before any dialog, so the selection is fixed first. After the
        /// count is confirmed, one closing note is asked for all tasks. For example, closing three
        /// tasks with the note "done" sets Status to Closed on each. It also puts "Closing Note : "
        /// plus today's yyyy-MM-dd date, a line break, "done" and a blank line before each task's
        /// description, which is read fresh from the database.
        /// </summary>
        private void closeStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count == 0)
            {
                MessageBox.Show("Please select at least one task.");
                return;
            }
            var taskIds = new List<string>();
            foreach (DataGridViewRow row in dataGridViewProjects.SelectedRows)
            {
                taskIds.Add(row.Cells["TaskID"].Value.ToString());
            }
            if(MessageBox.Show(string.Format("Are you sure you want to close {0} task(s)?", taskIds.Count), "Task Closing", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            string old_note = "";
            TaskNotes taskForm = new TaskNotes();
            taskForm.ShowDialog();
            DataManager db = new DataManager();
            foreach (var taskId in taskIds)
            {
                db.UpdateTask(taskId, "Status", "Closed");
                // When TaskNotes leaves notes null, only the status changes.
                if (taskForm.notes != null)
                {
                    string old_desc = db.GetTaskDescription(taskId);
                    old_note = "Closing Note : " + DateTime.Now.ToString("yyyy-MM-dd") + " \r\n";
                    old_note += taskForm.notes;
                    old_note += "\r\n\r\n";
                    old_note += old_desc;
                    db.UpdateTask(taskId, "TaskDesc", old_note);
                }
            }
            refreshList();
        }

        /// <summary>
        /// Each selected row gets today's date in ToDaysTask, UserClosed reset to NO, and a
        /// TodayOrder taken from the clock. A task added later therefore gets a larger order value.
        /// </summary>
        private void todayStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count > 0)
            {
                for (int row = 0; row < dataGridViewProjects.SelectedRows.Count; row++)
                {
                    DataManager db = new DataManager();
                    DataGridViewCheckBoxCell chkBox = (DataGridViewCheckBoxCell)dataGridViewProjects.SelectedRows[row].Cells["Select"];

                    string taskId = dataGridViewProjects.SelectedRows[row].Cells["TaskID"].Value.ToString();
                    string currentDate = DateTime.Now.ToString("yyyy-MM-dd");
                    // Current time in milliseconds since the start of year 1.
                    long todayOrder = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    db.UpdateTask(taskId, "ToDaysTask", currentDate);
                    db.UpdateTask(taskId, "UserClosed", "NO");
                    db.UpdateTask(taskId, "TodayOrder", todayOrder.ToString());
                    // The shared counter advances by 60 for each task, and the new value is
                    // converted to an HH:MM string. Starting from 600, two selected tasks get the
                    // strings for 660 and 720.
                    CommonDataArea.lastTodayTaskDueTime += 60;
                    string time_str = DevDiaryControls.Common.CommonUtlities.ConvertToTimeStrHHMM(CommonDataArea.lastTodayTaskDueTime);
                    db.UpdateTask(taskId, "TodayDue", time_str);
                    // The last processed row becomes the row reselected after the reload.
                    lastSelectedRow = dataGridViewProjects.SelectedRows[row].Index;
                }
            }
            else
            {
                MessageBox.Show("Task(s) not selected!!!");
            }
            refreshList();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataManager db = new DataManager();
            string taskId = dataGridViewProjects.Rows[mouseLocation.RowIndex].Cells["TaskID"].Value.ToString();
            // Reactivates the task under the last entered cell, which puts it back among open
            // tasks.
            db.UpdateTask(taskId, "Status", "Active");
            lastSelectedRow = mouseLocation.RowIndex;
            refreshList();
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the visibility of each grid row whose TaskID matches. Rows with a null TaskID cell
        /// are skipped.
        /// </summary>
        private void ShowEvent(string taskID,bool show)
        {
            for (int i = 0; i < dataGridViewProjects.Rows.Count; i++)
            {
                if (dataGridViewProjects.Rows[i].Cells["TaskID"].Value != null && dataGridViewProjects.Rows[i].Cells["TaskID"].Value.ToString() == taskID)
                {
                    dataGridViewProjects.Rows[i].Visible = show;
                }
            }
        }

        private void HideAll()
        {
            for (int i = 0; i < dataGridViewProjects.Rows.Count; i++)
            {
                dataGridViewProjects.Rows[i].Visible = false;
            }
        }

        /// <summary>
        /// Decides for each reminder whether its task row stays visible. The local remSet hides the
        /// static field of the same name. Weekly reminders show when ReminderWMDay contains today's
        /// DayOfWeek name, such as "Monday". Once reminders show when DueOn equals today written as
        /// month/day/year with no zero padding.
        /// </summary>
        private void ShowPendReminder()
        {
            DataManager db = new DataManager();
            DataSet remSet = db.getTaskReminders();
            // Current time is counted in minutes since midnight. For example, 14:35 gives 14*60+35
            // = 875, the same scale TimeInMinuteOfDay returns.
            int CurrentTime = (DateTime.Now.Minute + (DateTime.Now.Hour * 60));
            DevDiaryControls.Common.LogWrite.WriteLog("Find next reminder");
            for (int i = 0; i < remSet.Tables[0].Rows.Count; i++)
            {
                DevDiaryControls.Common.LogWrite.WriteLog("Check for ->" + remSet.Tables[0].Rows[i]["TaskName"]?.ToString());
                string timeStr = remSet.Tables[0].Rows[i]["ReminderTimeHHMM"].ToString();
                // "00:00" has no AM/PM part, so TimeInMinuteOfDay would return -1 and the row
                // would be hidden. Skipping it leaves its visibility unchanged.
                if (timeStr == "00:00")
                    continue;

                // Reminders whose time has passed today are hidden. For example, "9:00 AM" is 540,
                // which is below 875 at 14:35. Any time that fails to parse gives -1 and is hidden
                // here as well.
                if (TimeInMinuteOfDay(timeStr) < CurrentTime)
                {
                    ShowEvent(remSet.Tables[0].Rows[i]["TaskID"].ToString(), false);
                    continue;
                }
                if (remSet.Tables[0].Rows[i]["RemType"].ToString() == "Daily")
                {
                    ShowEvent(remSet.Tables[0].Rows[i]["TaskID"].ToString(), true);
                    continue;
                }
                if(remSet.Tables[0].Rows[i]["RemType"].ToString() == "Weekly" )
                {
                    if(remSet.Tables[0].Rows[i]["ReminderWMDay"].ToString().Contains(DateTime.Now.DayOfWeek.ToString()))
                    {
                        ShowEvent(remSet.Tables[0].Rows[i]["TaskID"].ToString(), true);
                    }
                    continue;
                }
                if(remSet.Tables[0].Rows[i]["RemType"].ToString() == "Once")
                {
                    string dateStr = DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/" + DateTime.Now.Year.ToString();
                    string dueStr = remSet.Tables[0].Rows[i]["DueOn"].ToString();
                    if (dateStr == dueStr)
                    {
                        ShowEvent(remSet.Tables[0].Rows[i]["TaskID"].ToString(), true);
                    }
                    continue;
                }
                // Reminders of any other RemType are hidden.
                ShowEvent(remSet.Tables[0].Rows[i]["TaskID"].ToString(), false);
            }
        }
        /// <summary>
        /// Parses "h:mm AM" or "h:mm PM" into minutes since midnight. Any other shape returns -1.
        /// For example, "2:30 PM" gives 720+120+30 = 870, "12:15 PM" gives 735 and "12:15 AM" 15.
        /// </summary>
        internal static int TimeInMinuteOfDay(string timeStr)
        {
            // "2:30 PM" splits into three parts. Extra spaces create empty parts, which changes
            // the count and gives -1. Any suffix other than exactly "AM", including "pm", takes
            // the PM branch.
            string[] tsplit = timeStr.Split(new char[]{ ':', ' ' });
            if(tsplit.Length == 3)
            {
                int.TryParse(tsplit[0], out int hh);
                int.TryParse(tsplit[1], out int mm);
                // "12:xx AM" is the hour after midnight.
                if(tsplit[2] == "AM")
                {
                    return hh % 12 * 60 + mm;
                }
                else
                {
                    if (hh == 12)
                    {
                        // Noon: "12:15 PM" gives 720 + 15.
                        return hh * 60 + mm;
                    }
                    return (12 * 60) + (hh * 60) + mm;

                }
            }
            return -1;
        }

        /// <summary>
        /// Removes the first selected row from today's list after asking for a note. The note goes
        /// before the description taken from the grid cell, not from the database. ToDaysTask is
        /// set to yesterday's date so it no longer matches today, and UserClosed is set to YES.
        /// </summary>
        private void toolStripMenuRemove_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count == 0)
            {
                MessageBox.Show("Please select a task");
                return;
            }
            int rowIndex = dataGridViewProjects.SelectedRows[0].Index;
            string dueToday = dataGridViewProjects.Rows[rowIndex].Cells["DueOn"].Value.ToString();
            string old_note = "";
            TaskNotes taskForm = new TaskNotes();
            taskForm.nextDueDateSel = false;
            // The DueOn text is compared with today's date in yyyy-MM-dd form. Only an exact match
            // makes the notes form offer a next due date, which is written to DueOn if it is still
            // chosen when the form returns.
            if(dueToday.Equals(DateTime.Now.ToString("yyyy-MM-dd")))
            {
                taskForm.nextDueDateSel = true;
            }
            taskForm.ShowDialog();
            DataManager db = new DataManager();
            string taskId = dataGridViewProjects.Rows[rowIndex].Cells["TaskID"].Value.ToString();
            string old_desc = dataGridViewProjects.Rows[rowIndex].Cells["TaskDesc"].Value.ToString();
            if (taskForm.notes != null)
            {
                old_note = "Notes On : " + DateTime.Now.ToString("yyyy-MM-dd") + " \r\n";
                old_note += taskForm.notes;
                old_note += "\r\n\r\n";
                old_note += old_desc;
                db.UpdateTask(taskId, "TaskDesc", old_note);
            }
            DateTime yesterday = DateTime.Now.AddDays(-1d);
            string removedate = yesterday.ToString("yyyy-MM-dd");
            db.UpdateTask(taskId, "ToDaysTask", removedate);
            db.UpdateTask(taskId, "UserClosed", "YES");
            if(taskForm.nextDueDateSel)
            {
                db.UpdateTask(taskId, "DueOn", taskForm.nextDueDate);
            }
            // The reselected row comes from mouseLocation, not from the rowIndex used above.
            lastSelectedRow = mouseLocation.RowIndex;
            refreshList();
        }
        private void Tasks_Validated(object sender, EventArgs e)
        {
            // Reloads after the control passes validation.
            refreshList();
        }

        // Shown again: under Mono a list put back on the panel gets ParentChanged, not VisibleChanged.
        private void Tasks_ParentChanged(object sender, EventArgs e)
        {
            // The control is reloaded only when it is attached; detaching it also raises this
            // event.
            if (Parent != null)
                refreshList();
        }

        private void contextMenuStripDocuments_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void radioReminderAll_CheckedChanged(object sender, EventArgs e)
        {
            refreshList();
        }

        private void radioButtonReminders_CheckedChanged(object sender, EventArgs e)
        {
            // The reminder group is enabled only while the Reminders view is chosen.
            if(radioButtonReminders.Checked)
            {
                groupBoxReminders.Enabled = true;
            }
            else
            {
                groupBoxReminders.Enabled = false;
            }
            // radioReminderAll is checked whenever this button changes state, so the reminders
            // view starts on All. If it was already checked, no CheckedChanged is raised and the
            // reload relies on the other buttons' handlers.
            radioReminderAll.Checked = true;
        }

        private void dataGridViewProjects_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

        }

        /// <summary>
        /// Walks the rows from the top, remembering the previous row's TaskID, TodayOrder and
        /// TodayDue. At the selected row, it gives that task an order 10 below the previous row's
        /// and swaps the two due times. For example, if the previous row has order 1000 and due
        /// 10:00 and the selected row has due 11:00, the selected task gets 990 and 10:00, and the
        /// previous task gets 11:00.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewProjects.SelectedRows.Count == 0)
            {
                MessageBox.Show(" Please select a task");
                return;
            }
            if (dataGridViewProjects.SelectedRows.Count > 1)
            {
                MessageBox.Show("Multiple Tasks selected. Please select a single task");
                return;
            }
            string taskId;
            string previousTaskId = "";
            string orderStr = "";
            string oldDueTime = "";
            if (dataGridViewProjects.Rows.Count > 0)
            {
                for (int i = 0; i < dataGridViewProjects.Rows.Count; i++)
                {
                    // The top row has no previous row to swap with.
                    if (dataGridViewProjects.Rows[i].Selected && i == 0)
                    {
                        MessageBox.Show("Cannot Move Up");
                        return;
                    }
                    if (dataGridViewProjects.Rows[i].Selected)
                    {
                        long todayOrder = 0;
                        taskId = dataGridViewProjects.Rows[i].Cells["TaskID"].Value.ToString();
                        string todayDue = dataGridViewProjects.Rows[i].Cells["TodayDue"].Value.ToString();
                        // An order that fails to parse becomes 0, so the new order is -10.
                        long.TryParse(orderStr, out todayOrder);
                        todayOrder -= 10;

                        DataManager db = new DataManager();
                        db.UpdateTask(taskId, "TodayOrder", todayOrder.ToString());
                        db.UpdateTask(taskId, "TodayDue", oldDueTime);
                        db.UpdateTask(previousTaskId, "TodayDue", todayDue);

                        // refreshList rebuilds the rows, so the loop must stop here.
                        refreshList();

                        break;
                    }
                    else
                    {
                        previousTaskId = dataGridViewProjects.Rows[i].Cells["TaskID"].Value.ToString();
                        orderStr = dataGridViewProjects.Rows[i].Cells["TodayOrder"].Value.ToString();
                        oldDueTime = dataGridViewProjects.Rows[i].Cells["TodayDue"].Value.ToString();
                    }
                }
            }
        }

        private void scheduleForADayStripMenuItem_Click(object sender, EventArgs e)
        {
            // A modal date picker built in code: a calendar that fills the form and an OK button
            // docked at the bottom.
            Form dateSelectionForm = new Form()
            {
                Width = 300,
                Height = 300,
                Text = "Select a Date"
            };


            MonthCalendar calendar = new MonthCalendar() { Dock = DockStyle.Fill };
            dateSelectionForm.Controls.Add(calendar);

            Button okButton = new Button()
            {
                Text = "OK",
                Dock = DockStyle.Bottom
            };
            okButton.Click += (sender1, e1) =>
            {
                // Setting DialogResult on a modal form closes it. Closing the window any other way
                // does not return OK, so nothing is written.
                dateSelectionForm.DialogResult = DialogResult.OK;
            };
            dateSelectionForm.Controls.Add(okButton);

            if (dateSelectionForm.ShowDialog() == DialogResult.OK)
            {
                // SelectionStart is the first day of the selected range. That date is written as
                // ToDaysTask for each selected row.
                string todaysTaskDate = calendar.SelectionStart.ToString("yyyy-MM-dd");
                if (dataGridViewProjects.SelectedRows.Count > 0)
                {
                    for (int row = 0; row < dataGridViewProjects.SelectedRows.Count; row++)
                    {
                        DataManager db = new DataManager();
                        string taskId = dataGridViewProjects.SelectedRows[row].Cells["TaskID"].Value.ToString();
                        db.UpdateTask(taskId, "ToDaysTask", todaysTaskDate);
                    }
                }
                else
                {
                    MessageBox.Show("Task(s) not selected!!!");
                }
                refreshList();
            }
            // Forms shown with ShowDialog are not disposed on close, so the form is disposed here.
            dateSelectionForm.Dispose();
        }
    }
}
