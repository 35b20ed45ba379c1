namespace DevDiaryControls
{
    /// <summary>
    /// Navigation for the views: forwards to the MainControl that registered itself.
    /// </summary>
    public static class CommonController
    {
        public enum DevDiaryControlTypes
        {
            MinutesList,
            MinutesEditor,
            NotesEditor,
            CodeSnippetEditor,
            CodeSnippets,
            NotesList,
            Settings,
            Tasks,
            RemindersDue,
            AskMe
        }

        public static MainControl mainControl;

        public static void SwitchControl(DevDiaryControlTypes controlToLoad, bool loadNew)
        {
            mainControl?.SwitchControl(controlToLoad, loadNew);
        }

        // Back to the minutes list, as the Minutes button does.
        public static void MinutesRefesh()
        {
            mainControl?.MinuteClick();
        }
    }
}
