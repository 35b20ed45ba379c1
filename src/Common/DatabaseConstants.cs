namespace DevDiaryControls.Common
{
    public static class DatabaseConstants
    {
        /// <summary>
        /// documents.AudioStatus values, the same numbers as DataManager.AudioStatus.
        /// </summary>
        public enum AudioProcessing
        {
            INPROGRESS = 2,
            FAILED = 3,
            COMPLETED = 4
        }
    }
}
