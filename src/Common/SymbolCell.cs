using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevDiaryControls.Common
{
    /// <summary>
    /// Shows the AddToLLM number of a document as a symbol (see DataManager.LLMStatus_*).
    /// </summary>
    public class SymbolCell : DataGridViewTextBoxCell
    {
        protected override object GetFormattedValue(object value, int rowIndex,
            ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // Both long and int are accepted. Other types, DBNull and unknown numbers fall through
            // to the default text.
            if (value is long || value is int)
            {
                switch (Convert.ToInt32(value))
                {
                    // NotAdded shows an empty cell; each other status shows one symbol.
                    case DataManager.LLMStatus_NotAdded:
                        return "";
                    case DataManager.LLMStatus_AddToEmbeddings:
                        return "\u23F3";
                    case DataManager.LLMStatus_EmbeddingRetry:
                        return "\u21BB";
                    case DataManager.LLMStatus_EmbeddingCreated:
                        return "\u2714";
                    case DataManager.LLMStatus_EmbeddingsFailed:
                        return "\u2718";
                }
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle,
                                          valueTypeConverter, formattedValueTypeConverter, context);
        }
    }
}
