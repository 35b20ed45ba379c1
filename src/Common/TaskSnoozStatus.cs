/*
 * Plain data holder for a task's snooze, due and snoozedAt values.
 */
namespace DevDiaryControls.Common
{
    public class TaskSnoozStatus
    {
        public TaskSnoozStatus() { }
        public int snooze;
        public int due;
        public int snoozedAt; //as UTC second
    }
}
