/*
 * Sends one set of string values to the stored procedure DMP_SMC_FPData1 through the Enterprise
 * Library data block. Both methods build the same five-parameter command on the connection string
 * in clsGeneral.ConStr and run it without reading any result. They differ only in the order they
 * take their arguments, so callers must follow each method's own parameter order. No state is kept
 * between calls.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;

namespace ZalteLin
{
    class clsFPdata
    {
        public void Save(string QueryType, string FpTable,  string LabRegNo, string FPData, string LoginName)
        {
            string Proc = "DMP_SMC_FPData1";


            SqlDatabase obj_Database = new SqlDatabase(clsGeneral.ConStr);
            // The command is created before the try so the finally block can dispose it.
            DbCommand dbCmd = obj_Database.GetStoredProcCommand(Proc);
            try
            {
                obj_Database.AddInParameter(dbCmd, "@QueryType", DbType.String, QueryType);
                // These names must match the procedure's declared parameters, and FpTable goes in
                // as @Tbl.
                obj_Database.AddInParameter(dbCmd, "@Tbl", DbType.String, FpTable);
                obj_Database.AddInParameter(dbCmd, "@LabRegNo", DbType.String, LabRegNo);
                obj_Database.AddInParameter(dbCmd, "@FPData", DbType.String, FPData);
                obj_Database.AddInParameter(dbCmd, "@UserName", DbType.String,LoginName);


                // A timeout of zero makes ADO.NET wait without limit, so a slow procedure blocks
                // the caller.
                dbCmd.CommandTimeout = 0;
                obj_Database.ExecuteNonQuery(dbCmd);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbCmd.Dispose();
            }
        }



        public void InsertSMCData(string QueryType, string LabRegNo, string FPData, string LoginName,string FpTable)
        {
            string Proc = "DMP_SMC_FPData1";


            SqlDatabase obj_Database = new SqlDatabase(clsGeneral.ConStr);
            DbCommand dbCmd = obj_Database.GetStoredProcCommand(Proc);
            try
            {
                obj_Database.AddInParameter(dbCmd, "@QueryType", DbType.String, QueryType);
                obj_Database.AddInParameter(dbCmd, "@Tbl", DbType.String, FpTable);
                obj_Database.AddInParameter(dbCmd, "@LabRegNo", DbType.String, LabRegNo);
                obj_Database.AddInParameter(dbCmd, "@FPData", DbType.String, FPData);
                obj_Database.AddInParameter(dbCmd, "@UserName", DbType.String, LoginName);



                    dbCmd.CommandTimeout = 0;
                obj_Database.ExecuteNonQuery(dbCmd);
      
            }
            catch (Exception ex)
            {

                throw ex;

            }
            finally
            {
                dbCmd.Dispose();
            }


          
        }
    }
}
