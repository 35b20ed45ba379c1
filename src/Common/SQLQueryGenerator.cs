using System.Collections.Generic;
using System.Linq;

namespace DevDiaryControls.Common
{
    /// <summary>
    /// Builds the INSERT / UPDATE text for one table. Values are written into the text:
    /// strings quoted with ' doubled, null as NULL, numbers bare.
    /// </summary>
    public class SQLQueryGenerator
    {
        public enum Condition
        {
            equals
        }

        private readonly string tableName;
        private readonly List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();
        private string conditionText;

        public SQLQueryGenerator(string tableName)
        {
            this.tableName = tableName;
        }

        /// <summary>
        /// Duplicates are not checked; a field added twice appears twice in the query.
        /// </summary>
        public void AddField(string field, object value)
        {
            fields.Add(new KeyValuePair<string, object>(field, value));
        }

        /// <summary>
        /// Replaces the value in place, so the field keeps its position in the column list.
        /// </summary>
        public void UpdateField(string field, object value)
        {
            int index = fields.FindIndex(f => f.Key == field);
            if (index < 0)
                AddField(field, value);
            else
                fields[index] = new KeyValuePair<string, object>(field, value);
        }

        /// <summary>
        /// condition is ignored and only "=" is written; a later call replaces the earlier
        /// condition.
        /// </summary>
        public void UpdateCondition(string field, Condition condition, object value)
        {
            conditionText = field + " = " + Literal(value);
        }

        public string GenInsertQuery()
        {
            return "INSERT INTO " + tableName + " (" + string.Join(", ", fields.Select(f => f.Key)) + ") VALUES ("
                + string.Join(", ", fields.Select(f => Literal(f.Value))) + ")";
        }

        public string GenUpdateQuery()
        {
            string query = "UPDATE " + tableName + " SET " + string.Join(", ", fields.Select(f => f.Key + " = " + Literal(f.Value)));
            // Without UpdateCondition the query has no WHERE clause and applies to every row.
            return conditionText == null ? query : query + " WHERE " + conditionText;
        }

        /// <summary>
        /// Examples: O'Neil becomes 'O''Neil', true becomes 1, and 2.5 stays 2.5 under any culture.
        /// </summary>
        private static string Literal(object value)
        {
            switch (value)
            {
                case null:
                    return "NULL";
                case string text:
                    return "'" + text.Replace("'", "''") + "'";
                case bool flag:
                    return flag ? "1" : "0";
                default:
                    return System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
