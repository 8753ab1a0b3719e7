// Part of the Enterprise Library stand-in: rewrites, outside string literals, the T-SQL forms that
// PostgreSQL (standing in for SQL Server) lacks. stubs/sqlserver.sql supplies the rest.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    internal static class TSql
    {
        private const char Mark = '\u0001';

        public static string ToPostgreSql(string sql)
        {
            List<string> literals = new List<string>();
            // Literals are set aside as numbered marks, so that nothing below reads inside them.
            string code = Regex.Replace(sql, "'(?:[^']|'')*'", m => { literals.Add(m.Value); return Mark + (literals.Count - 1).ToString() + Mark; });
            // N'..' is a plain literal (PostgreSQL would type N'..' as char and drop trailing spaces).
            code = Regex.Replace(code, @"(?<![\w" + Mark + @"])[Nn](?=" + Mark + ")", "");
            code = Regex.Replace(code, @"\[([^\]]+)\]", "$1");
            code = Convert103(code);
            // top 100 percent is every row.
            code = Regex.Replace(code, @"\bselect\s+top\s+100\s+percent\s+", "select ", RegexOptions.IgnoreCase);
            Match top = Regex.Match(code, @"\bselect\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                code = code.Remove(top.Index, top.Length).Insert(top.Index, "select ").TrimEnd().TrimEnd(';') + " limit " + top.Groups[1].Value;
            // ALTER VIEW may change the view's columns, which CREATE OR REPLACE VIEW refuses.
            code = Regex.Replace(code, @"^\s*alter\s+view\s+([\w.]+)\s+as\s", "drop view if exists $1; create view $1 as ", RegexOptions.IgnoreCase);
            return Regex.Replace(code, Mark + @"(\d+)" + Mark, m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// convert(varchar, e, 103) is e as dd/mm/yyyy; e may hold commas and parentheses.
        /// </summary>
        private static string Convert103(string code)
        {
            Regex start = new Regex(@"\bconvert\s*\(\s*varchar\s*(\(\s*\d+\s*\))?\s*,", RegexOptions.IgnoreCase);
            for (Match m = start.Match(code); m.Success; m = start.Match(code, m.Index + 1))
            {
                int depth = 0, i = m.Index + m.Length, lastComma = -1;
                for (; i < code.Length && depth >= 0; i++)
                {
                    if (code[i] == '(') depth++;
                    else if (code[i] == ')') depth--;
                    else if (code[i] == ',' && depth == 0) lastComma = i;
                }
                if (depth >= 0 || lastComma < 0 || code.Substring(lastComma + 1, i - 2 - lastComma).Trim() != "103")
                    continue;
                string expression = code.Substring(m.Index + m.Length, lastComma - m.Index - m.Length).Trim();
                code = code.Substring(0, m.Index) + "to_char(" + expression + ",'DD/MM/YYYY')" + code.Substring(i);
            }
            return code;
        }
    }
}
