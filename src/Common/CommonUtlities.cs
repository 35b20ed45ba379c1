using System;

namespace DevDiaryControls.Common
{
    public static class CommonUtlities
    {
        /// <summary>
        /// Minutes of the day (660) to the "HH:MM" text (11:00) stored as TodayDue.
        /// </summary>
        public static string ConvertToTimeStrHHMM(int minutes)
        {
            minutes = ((minutes % 1440) + 1440) % 1440;
            return (minutes / 60).ToString("00") + ":" + (minutes % 60).ToString("00");
        }

        /// <summary>
        /// True for a valid 24 hour "HH:MM" time.
        /// </summary>
        public static bool ValidateHHMMDueTime(string hhmm)
        {
            if (string.IsNullOrEmpty(hhmm))
                return false;
            string[] parts = hhmm.Trim().Split(':');
            return parts.Length == 2 && parts[0].Length >= 1 && parts[0].Length <= 2 && parts[1].Length == 2
                && int.TryParse(parts[0], out int hours) && int.TryParse(parts[1], out int mins)
                && hours >= 0 && hours < 24 && mins >= 0 && mins < 60;
        }
    }
}
