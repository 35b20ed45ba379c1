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
    }
}
