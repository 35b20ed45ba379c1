using System.Collections;
using System.Threading;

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
    }
}
