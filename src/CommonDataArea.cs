using System.Collections;
using System.Collections.Generic;
using System.Threading;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    /// <summary>
    /// Global state shared by the screens, the data layer and the background workers.
    /// </summary>
    public static class CommonDataArea
    {
        // Set by DataManager when tasks or code change; DataManager.IsReloadTask reads and clears it.
        public static bool reLoadTask;

        // Temp-file processing: GDocumentsSync.CollectGDriveFiles sets the trigger and waits for
        // DevDiaryManager.TempFileProcessingThread to signal that a pass is complete.
        public static AutoResetEvent TempFileProcessingTrigger = new AutoResetEvent(false);
        public static ManualResetEvent TempFileProcessingComplted = new ManualResetEvent(false);
        public static AutoResetEvent AllDocEmbeddingTrigger = new AutoResetEvent(false);
        public static System.Action<int, string> progressCallback;

        // Status of the running transcription (shown by TranscribeForm and MinutesList) and the
        // audio file it works on.
        public static string fileTransProcessInProgress = "";
        public static string fileTranscribing = "";

        // Transcript style chosen in TranscribeForm and passed to Gemini.
        public enum TransciptMode { Summary, Regular, Enhnaced }

        // The project chosen in MainControl's combo (null: all projects).
        public static ComboBoxItem selectedProject;

        // The main window: mainFormClosed is true while no live MainForm exists.
        public static MainForm mainForm;
        public static bool mainFormClosed = true;
        public static bool showOnlyDocTabInSettings;

        // The live editors, published by MainControl.SwitchControl.
        public static NoteEditor notesEditor;
        public static CodeSnippetEditor codeEditor;

        // Tasks and reminders: the due task ids, the last TodayDue given (minutes of the day), and
        // the notification blinker's state.
        public static ArrayList dueTaskIDList;
        public static int lastTodayTaskDueTime = 540;
        public static bool remindersDue;
        public static NotificationBlinker notificationBlinker;
        public static bool startWarningTimer;
        public static int timeCounter;

        // Programming languages offered for code files.
        public static List<string> langList = new List<string> { "C#", "C", "C++", "Java", "JavaScript", "TypeScript", "Python", "Go", "Rust", "SQL", "HTML", "CSS", "Shell", "PowerShell", "XML", "JSON", "Other" };

        // Transcription and the minutes editor.
        public static TranscribeForm transcribeForm;
        public static Thread transcribeThread;
        public static string calendarEventName = "";
        public static ConvRecorder convRecorder;

        /// <summary>
        /// Creates the shared recorder if needed and starts listening.
        /// </summary>
        public static void StartAudioListnening()
        {
            if (convRecorder == null)
                convRecorder = new ConvRecorder();
            convRecorder.StartListening();
        }
    }
}
