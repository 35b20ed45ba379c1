using System;
using System.Collections.Generic;
using System.Data;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    /// <summary>
    /// Alerts the task reminders whose time has come today (Once on its due date, Daily, Weekly on
    /// a listed day; an early reminder 15 minutes sooner), each once a day, on the notification
    /// blinker.
    /// </summary>
    public static class TaskReminders
    {
        /// <summary>Marks the due reminders alerted and shows them; returns their task names.</summary>
        public static List<string> AlertDue(DateTime now)
        {
            List<string> alerted = new List<string>();
            DataManager db = new DataManager();
            string today = now.ToString("yyyy-MM-dd");
            foreach (DataRow row in db.getTaskReminders().Tables[0].Rows)
            {
                string remType = row["RemType"].ToString();
                bool dueToday = remType == "Daily"
                    || (remType == "Weekly" && row["ReminderWMDay"].ToString().Contains(now.DayOfWeek.ToString()))
                    || (remType == "Once" && row["DueOn"].ToString() == today);
                int minute = Tasks.TimeInMinuteOfDay(row["ReminderTimeHHMM"].ToString());
                if (row["EarlyRem"].ToString() == "YES")
                    minute -= 15;
                if (!dueToday || minute < 0 || row["AlertedOn"].ToString() == today || now.Hour * 60 + now.Minute < minute)
                    continue;
                string taskID = row["TaskID"].ToString();
                db.UpdateTask(taskID, "AlertedOn", today);
                db.UpdateTask(taskID, "TriggeredTimeStamp", DateTimeOffset.Now.ToUnixTimeSeconds().ToString());
                db.UpdateTask(taskID, "UserClosed", "NO");
                alerted.Add(row["TaskName"].ToString());
            }
            if (alerted.Count > 0)
            {
                LogWrite.WriteLog("Reminders due->" + string.Join(", ", alerted));
                CommonDataArea.timeCounter = 0;
                CommonDataArea.startWarningTimer = true;
                if (CommonDataArea.notificationBlinker != null)
                {
                    CommonDataArea.notificationBlinker.setNotificationText("Due: " + string.Join(", ", alerted));
                    CommonDataArea.notificationBlinker.Show();
                }
            }
            return alerted;
        }
    }
}
