/*
 * Holds the office settings in static fields and offers instance helpers that run SQL through
 * Execute. Execute builds a database from the static ConStr, so Program must set ConStr first.
 * Execute then creates a text command, runs the given action on it and disposes the command.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace ZalteLin
{
    /// <summary>
    /// The logged-in office's settings and the plain data calls every data class shares.
    /// </summary>
    class clsGeneral
    {
        public static string ConStr;
        public static string TableName;
        public static int DistrictKey;
        public static int DivisionKey;
        public static int LabourDistKey;

        public DataSet GetData(string sql)
        {
            return Execute(sql, (db, dbCmd) => db.ExecuteDataSet(dbCmd));
        }

        public int ExNonQuery(string sql)
        {
            return Execute(sql, (db, dbCmd) => db.ExecuteNonQuery(dbCmd));
        }

        public string Getvaluefromtable(string expression, string whereClause, string table)
        {
            // The expression, table and where clause are pasted into the SQL text exactly as
            // given.
            string sql = "select " + expression + " from " + table;
            if (!string.IsNullOrEmpty(whereClause))
                sql += " where " + whereClause;
            // Convert.ToString turns both a missing row and a NULL value into an empty string.
            return Convert.ToString(Execute(sql, (db, dbCmd) => db.ExecuteScalar(dbCmd)));
        }

        private static T Execute<T>(string sql, Func<SqlDatabase, DbCommand, T> execute)
        {
            SqlDatabase db = new SqlDatabase(ConStr);
            using (DbCommand dbCmd = db.GetSqlStringCommand(sql))
            {
                // A timeout of 0 lets a query run with no time limit.
                dbCmd.CommandTimeout = 0;
                return execute(db, dbCmd);
            }
        }

        /// <summary>
        /// A date as the forms show it (dd/MM/yyyy) in the month-first form SQL takes (MM/dd/yyyy).
        /// </summary>
        public static string ConvertDateInSqlFormat(string date)
        {
            // Day and month swap places. Input that is not exactly two-digit day, two-digit month
            // and four-digit year throws FormatException.
            return DateTime.ParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
