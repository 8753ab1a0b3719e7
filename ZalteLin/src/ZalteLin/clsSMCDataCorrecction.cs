/*
 * Records one lab data correction by running a stored procedure with the query type, lab
 * registration number, district key, remarks and user name, and returns nothing to the caller.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using ElraVan;
using System.Data;
using System.Data.SqlClient;


namespace ZalteLin
{
    class clsSMCDataCorrecction
    {
        public void Save(string QueryType, string LabRegNo, int DistrictKey, string Remarks, string LoginName)
        {
            const string spname = "DMP_SMC_LabDataCorrectionMst";
            // A new database object is built from the shared connection string on each call.
            var cpdatabase = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(clsGeneral.ConStr);
            var cmd = cpdatabase.GetStoredProcCommand(spname);
            try
            {
                cpdatabase.AddInParameter(cmd, "@QueryType", DbType.String, QueryType);
                cpdatabase.AddInParameter(cmd, "@LabRegNo", DbType.String, LabRegNo);
                cpdatabase.AddInParameter(cmd, "@DistrictKey", DbType.Int32, DistrictKey);
                cpdatabase.AddInParameter(cmd, "@Remarks", DbType.String, Remarks);
                cpdatabase.AddInParameter(cmd, "@UserName", DbType.String, LoginName);
                // A timeout of zero removes the time limit, so a slow procedure blocks the caller
                // until it finishes.
                cmd.CommandTimeout = 0;
                cpdatabase.ExecuteNonQuery(cmd);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // The command is disposed whether execution succeeded or threw.
                cmd.Dispose();
            }
        }
    }
}
