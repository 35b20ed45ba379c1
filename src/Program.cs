using System;
using System.Windows.Forms;
using DevDiaryControls.Controllers;

namespace DevDiaryControls
{
    static class Program
    {
        /// <summary>
        /// Prepares the database, checks the AI key, starts the background work (temp files,
        /// Google sync, reminders and the notification blinker) and opens the main window. The program ends when the main window is closed and no notification
        /// blinker is up (the blinker can open the window again).
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DataManager.CreateTables();
            new DataManager().CheckAndAddDocumentFields();
            DevDiaryManager.DbUpdate();

            DBXCloudAccess.EnsureValidAPIKey().Wait();
            DevDiaryManager.StartTempFileProcessingThread();
            BackgroundSync.Start();

            if (DataManager.isBlinkerOn())
                new NotificationBlinker().Show();
            Timer reminders = new Timer { Interval = 30 * 1000 };
            reminders.Tick += (s, e) =>
            {
                if (DataManager.isReminderOn())
                    TaskReminders.AlertDue(DateTime.Now);
            };
            reminders.Start();

            OpenMainFormAndBackUp();
            Timer exitCheck = new Timer { Interval = 1000 };
            exitCheck.Tick += (s, e) =>
            {
                if (CommonDataArea.mainFormClosed && (CommonDataArea.notificationBlinker == null || !CommonDataArea.notificationBlinker.Visible))
                    Application.ExitThread();
            };
            exitCheck.Start();
            Application.Run();
            // The background workers never return; end the process with the message loop.
            Environment.Exit(0);
        }

        /// <summary>
        /// Opens the main window (on first run it asks for the document folder first), then backs
        /// the database up into the document folder and removes the old backups there.
        /// </summary>
        internal static void OpenMainFormAndBackUp()
        {
            MainForm.OpenMainForm();
            DevDiaryManager.TakeDBBackup();
            DevDiaryManager.RemoveOldDBBackups();
        }
    }
}
