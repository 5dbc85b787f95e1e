using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Helper
{
    public static class DataHelper
    {
        /// <summary>
        /// Empty or unreadable text gives 1753-01-01, the DateTimePicker's MinDate, which
        /// ExtractValueBase reads back as "no date".
        /// </summary>
        public static DateTime GetDateTime(string value)
        {
            DateTime result;
            if (DateTime.TryParse(value, out result))
            {
                return result;
            }
            return new DateTime(1753, 1, 1);
        }

        /// <summary>
        /// One entry per column, keyed by the column's name, in the text forms ReloadInfo reads:
        /// DBNull as "", a date as "yyyy-MM-dd HH:mm:ss", a bool as "1" or "0".
        /// </summary>
        public static Dictionary<string, string> getDicTagDataRowEx(DataRow dataRow)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (DataColumn column in dataRow.Table.Columns)
            {
                object value = dataRow[column];
                string text;
                if (value == DBNull.Value)
                {
                    text = "";
                }
                else if (value is DateTime)
                {
                    text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (value is bool)
                {
                    text = (bool)value ? "1" : "0";
                }
                else
                {
                    text = value.ToString();
                }
                result.Add(column.ColumnName, text);
            }
            return result;
        }
    }
}
