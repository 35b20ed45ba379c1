using System;
using System.Threading;
using DevDiaryControls.Common;
using DevDiaryControls.GoogleApps;

namespace DevDiaryControls
{
    /// <summary>
    /// The Google background loop: the calendar about once a minute, the Drive/Sheets sync and the
    /// recent Drive files every five minutes, each only when its setting is on.
    /// </summary>
    public static class BackgroundSync
    {
        public static void Start()
        {
            // IsBackground lets the process exit while this thread is still sleeping or syncing.
            new Thread(() =>
            {
                // The counter starts at 0, so files sync on the first pass right after Start and
                // then on every fifth pass.
                for (int minute = 0; ; minute++)
                {
                    RunOnce(minute % 5 == 0);
                    // The sleep comes after the work, so each pass starts one minute plus the
                    // previous run's time later, and a slow file sync delays the next calendar
                    // check.
                    Thread.Sleep(TimeSpan.FromMinutes(1));
                }
            }) { IsBackground = true }.Start();
        }

        public static void RunOnce(bool syncFiles)
        {
            // Each part runs through Run on its own, so a failing calendar call never stops the
            // file sync.
            Run("calendar", () =>
            {
                if (!GDocumentsSync.isCalendarSyncEnabled())
                    return;
                var events = GoogAppAuth.GetNext2MinuteEventNames();
                // Only the first event's name is kept; with no event the previous name stays.
                if (events.Count > 0)
                    CommonDataArea.calendarEventName = events[0][0].ToString();
            });
            if (!syncFiles)
                return;
            Run("file sync", () =>
            {
                if (!GDocumentsSync.IsFileSyncEnabled())
                    return;
                // All uploads run before any Sync call; an exception skips the rest of this block
                // until the next five-minute pass.
                GDocumentsSync.UploadPendingDocuments(GDocumentsSync.UploadOptions.Documents);
                GDocumentsSync.UploadPendingDocuments(GDocumentsSync.UploadOptions.Minutes);
                GDocumentsSync.UploadPendingDocuments(GDocumentsSync.UploadOptions.Notes);
                GDocumentsSync.UploadPendingProjects();
                GDocumentsSync.UploadPendingTasks();
                GDocumentsSync.UploadPendingSecrets();
                GDocumentsSync.SyncDocuments();
                GDocumentsSync.SyncProjects();
                GDocumentsSync.SyncTasks();
                GDocumentsSync.SyncSecrets();
            });
            Run("recent files", GDocumentsSync.CollectGDriveFiles);
        }

        /// <summary>
        /// Logs and swallows every exception, so the loop and its thread never end because of a
        /// failure.
        /// </summary>
        private static void Run(string part, Action work)
        {
            try
            {
                work();
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Background " + part + "->" + ex.Message);
            }
        }
    }
}
