using System;
using System.IO;

namespace DevDiaryControls.Common
{
    /// <summary>
    /// File logger: one log file per channel in the program's app-data folder
    /// (LocalApplicationData\DigitalBrainEx\Logs). It is called from catch blocks, so it never throws.
    /// </summary>
    public static class LogWrite
    {
        private static readonly object logLock = new object();

        public static void WriteLog(string msg) => Write("DevDiary", msg);
        public static void WriteLogGCE(string msg) => Write("GoogleCloud", msg);
        public static void WriteLogGDDL(string msg) => Write("GoogleDownload", msg);
        public static void WriteLogGDP(string msg) => Write("GoogleDriveFiles", msg);
        public static void WriteLogTranscribe(string msg) => Write("Transcribe", msg);
        public static void WriteLogAutofileAdd(string msg) => Write("AutoFileAdd", msg);

        private static void Write(string channel, string msg)
        {
            try
            {
                // The folder is built and created on every call, so deleting it while the program
                // runs is harmless.
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DigitalBrainEx", "Logs");
                Directory.CreateDirectory(folder);
                // Serialises appends from the background thread and the UI thread of this process.
                lock (logLock)
                {
                    // Any failure, such as a locked file or a full disk, silently drops the
                    // message.
                    File.AppendAllText(Path.Combine(folder, channel + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
