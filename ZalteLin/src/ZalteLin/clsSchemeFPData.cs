/*
 * Writes one record through the DMP_SMC_SchemeFPData2 stored procedure, using Enterprise Library's
 * SqlDatabase on the connection string in clsGeneral.ConStr.
 */
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace ZalteLin
{
    class clsSchemeFPData
    {
        /// <summary>
        /// Saving Schame Details
        /// </summary>
        public void Save(string QueryType, string LabRegNo, string FPData, string LoginName, string FPNo,string Tbl)
        {
            string cmdText = "DMP_SMC_SchemeFPData2";
            SqlDatabase dbcon = new SqlDatabase(clsGeneral.ConStr);
            DbCommand dbcmd = dbcon.GetStoredProcCommand(cmdText);
            try
            {
                // All six values go as strings under named parameters; QueryType and Tbl are
                // passed through unchanged for the procedure to act on.
                dbcon.AddInParameter(dbcmd, "@QueryType", System.Data.DbType.String, QueryType);
                dbcon.AddInParameter(dbcmd, "@LabRegNo", System.Data.DbType.String, LabRegNo);
                dbcon.AddInParameter(dbcmd, "@Tbl", System.Data.DbType.String, Tbl);
                dbcon.AddInParameter(dbcmd, "@FPNo", System.Data.DbType.String, FPNo);
                dbcon.AddInParameter(dbcmd, "@FPData",System.Data.DbType.String, FPData);
                dbcon.AddInParameter(dbcmd, "@UserName", System.Data.DbType.String, LoginName);
                // A timeout of 0 lets the command run without a time limit.
                dbcmd.CommandTimeout = 0;
                dbcon.ExecuteNonQuery(dbcmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The command is disposed whether the call succeeds or throws; exceptions still
                // reach the caller.
                dbcmd.Dispose();
            }
        }
    }
}
