/*
 * Shows an AudioStatus code, stored as a long in a DataGridView text cell, as the name of its enum
 * member. Any other value type is formatted the default way.
 */
using System.ComponentModel;
using System.Windows.Forms;
using static DevDiaryControls.DataManager;

namespace DevDiaryControls
{
    public class AudioStatusCell : DataGridViewTextBoxCell
    {
        protected override object GetFormattedValue(object value, int rowIndex,
            ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // Only a boxed long matches here; an int or string value goes to base formatting. The
            // cast to AudioStatus does not check the number, so an undefined code still reaches
            // the switch.
            if (value is long status)
            {
                return GetAudioStatusText((AudioStatus)status);
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle,
                                          valueTypeConverter, formattedValueTypeConverter, context);
        }
        private string GetAudioStatusText(AudioStatus audioStatus)
        {
            switch (audioStatus)
            {
                case AudioStatus.None:
                    return "None";
                case AudioStatus.ToTranscribe:
                    return "ToTranscribe";
                case AudioStatus.Transcribing:
                    return "Transcribing";
                case AudioStatus.Transcribed:
                    return "Transcribed";
                case AudioStatus.Failed:
                    return "Failed";
                default:
                    // A code with no named member is printed as its digits by Enum.ToString.
                    return audioStatus.ToString();
            }
        }
    }
}
