using System.Data;
using System.Text.RegularExpressions;

namespace APIapps.Models.Tests
{
    /// <summary>
    /// Builds the DataTables the tests hand to CommonUtil, as a controller would from a query.
    /// </summary>
    internal static class Tables
    {
        /// <summary>
        /// A table of text columns C0, C1, ... Each row is written as "value|value|..."; the
        /// columns a row leaves out are empty.
        /// </summary>
        public static DataTable Make(int columns, params string[] rows)
        {
            DataTable table = new DataTable();
            for (int c = 0; c < columns; c++)
            {
                table.Columns.Add("C" + c);
            }
            foreach (string row in rows)
            {
                string[] values = row.Split('|');
                DataRow dr = table.NewRow();
                for (int c = 0; c < columns; c++)
                {
                    dr[c] = c < values.Length ? values[c] : "";
                }
                table.Rows.Add(dr);
            }
            return table;
        }

        /// <summary>How many times part stands in html.</summary>
        public static int Count(string html, string part)
        {
            return Regex.Matches(html, Regex.Escape(part)).Count;
        }
    }
}
