/*
 * Builds and runs SQL for the smart-card reports against the database named by clsGeneral.ConStr.
 * The lookup methods return DataTables of divisions, districts and municipal blocks for filter
 * lists. Most View methods return nothing: they use ALTER VIEW to rewrite a named database view,
 * writing the caller's date range, area and registration filters into its definition, so a report
 * must read that view only after the matching call. The view is one shared database object, so
 * whatever filters the last call wrote are what every reader sees. ViewSMCBlockWisePrintCard
 * rewrites its view and then reads it back itself, two methods run stored procedures and return
 * their DataSet, and every method rethrows any exception to its caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ZalteLin.BusinessObject;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace ZalteLin.BusinessObject
{
    class clsRptSmartCard
    {
        /// <summary>
        /// Helper used by the lookup, count and block-wise methods. GetData hands back a DataSet
        /// whose first table is returned, and ExNonQuery runs the block-wise ALTER VIEW.
        /// </summary>
        clsGeneral clsGen = new clsGeneral();
        /// <summary>
        /// Returns DistrictKey and DistrictName sorted by name, always limited by the fixed
        /// StateKey written in the query.
        /// </summary>
        public DataTable GetAllDistrict(int DivisionKey)
        {
            try
            {
                string strQry = "";
                // Only a DivisionKey of exactly 0 skips the division filter. Any other value,
                // negative included, is appended as it is; for example, 5 gives "... and
                // DivisionKey=5 order by DistrictName".
                if (DivisionKey == 0)
                {
                    strQry = "select DistrictKey,DistrictName from Gen_DistrictMst where StateKey=32 order by DistrictName";
                }
                else
                {
                    strQry = "select DistrictKey,DistrictName from Gen_DistrictMst where StateKey=32 and DivisionKey=" + DivisionKey + " order by DistrictName";
                }
                return clsGen.GetData(strQry).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }

        /// <summary>
        /// Lists divisions under the same fixed StateKey as GetAllDistrict, sorted by name, so the
        /// keys it returns can be passed to GetAllDistrict.
        /// </summary>
        public DataTable GetAllDivision()
        {
            try
            {
                string strQry = "";
                strQry = "select DivisionKey,DivisionName from Gen_DivisionMst where StateKey=32 order by DivisionName";
                return clsGen.GetData(strQry).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// whereClause is pasted directly after the join conditions, so it must be empty or start
        /// with a connector; for example, " and m.LabRegNo='X'" completes the query. CurrentDate
        /// comes back as text in SQL Server style 103 (dd/mm/yyyy), not as a date.
        /// </summary>
        public DataTable GetSmartCardStatus(string whereClause)
        {
            try
            {
                string strQry = "";
                strQry = "select StatusText,Convert(varchar,CurrentDate,103)CurrentDate from SMC_DataProcessingDetail p," + clsGeneral.TableName + " m,gen_districtmst d where p.labregno=m.labregno and tempdistkey=districtkey " + whereClause;
                return clsGen.GetData(strQry).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rewrites ViewRepSMC_LabourDetail instead of returning rows. A positive DistrictKey wins
        /// over DivisionKey, so DistrictKey 7 with DivisionKey 2 adds only "and DistrictKey=7", and
        /// both at 0 leave the area open. An empty or null Labregno skips the registration filter.
        /// </summary>
        public void ViewSMCLaborDetail(string frmdate, string todate, int DistrictKey, int DivisionKey, string Labregno)
        {
            try
            {
                string strQry = "";
                    strQry = "alter view ViewRepSMC_LabourDetail as ";
                    // DateofReg is turned into style-103 text, and photopath is prefixed with a
                    // fixed web address so that the column holds a full address rather than the
                    // stored relative path.
                    strQry += "select m.LabRegNo,a.OldLabRegNo,labourname,FatherHusbName,Age,Gender,convert(varchar,DateofReg,103)as DateofReg,'http://labour.example/UploadFiles/BOCWPhoto/'+photopath as photopath, c.shortname,b.DistrictName,labregflag,tempdistkey,cancelled ";
                    // clsGeneral.TableName is spliced in as the labour table aliased a. Every
                    // filter below is appended after these join conditions, which is why each one
                    // starts with "and".
                    strQry += "from SMC_DataProcessing m, " + clsGeneral.TableName + " a,Gen_DistrictMst b,BOC_OccupationMst c ";
                    strQry += "where m.LabRegNo=a.LabRegNo and a.TempDistKey=b.DistrictKey and a.OccKey=c.OccKey ";
                if (DistrictKey > 0)
                    strQry += " and DistrictKey=" + DistrictKey;
                else if (DivisionKey > 0)
                    strQry += " and DivisionKey=" + DivisionKey;
                if (!String.IsNullOrEmpty(Labregno))
                    strQry += " and m.LabRegNo = '" + Labregno.Replace("'", "''") + "'";
                // The same Status set is used by all four detail views, so for the same arguments
                // the labour, family, scheme and renewal views cover the same registrations.
                strQry += " and Status in (3,4,5,6,7)";
                // Both dates go through ConvertDateInSqlFormat and are compared as quoted
                // literals, and both bounds are inclusive.
                strQry += " and StartedDate>='" + clsGeneral.ConvertDateInSqlFormat(frmdate) + "' and StartedDate <='" + clsGeneral.ConvertDateInSqlFormat(todate) + "'";
                SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCommand = (DbCommand)Sqldb.GetSqlStringCommand(strQry);
                // A timeout of 0 removes the command timeout, so a slow statement waits instead of
                // failing after the default 30 seconds.
                dbCommand.CommandTimeout = 0;
                Sqldb.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds ViewRepSMC_LabourFamilyDetail, one row per family member of each matching
        /// registration. It uses the same area, registration, status and date filters as
        /// ViewSMCLaborDetail.
        /// </summary>
        public void ViewSMCLaborFamilyDetail(string frmdate, string todate, int DistrictKey, int DivisionKey, string Labregno)
        {
            try
            {
                string strQry = "";
                strQry = "alter view ViewRepSMC_LabourFamilyDetail as ";
                // TOP 100 PERCENT is what lets SQL Server accept the ORDER BY Name that is added
                // at the end of this view definition. Age becomes text: MemberAge, a space, then
                // the AgeMonthYear value.
                strQry += "select top 100 percent m.labregno,MemberName Name, MemberGender Gender, cast(MemberAge as varchar(20))+' '+AgeMonthYear Age, MemberRelation Relation FROM SMC_DataProcessing m,BOC_LabourFamilyDetail d where m.LabRegNo=d.LabRegNo ";
                if (DistrictKey > 0)
                    strQry += " and DistrictKey=" + DistrictKey;
                else if (DivisionKey > 0)
                    strQry += " and DivisionKey=" + DivisionKey;
                if (!String.IsNullOrEmpty(Labregno))
                    strQry += " and m.LabRegNo = '" + Labregno.Replace("'", "''") + "'";
                strQry += " and Status in (3,4,5,6,7)";
                strQry += " and StartedDate>='" + clsGeneral.ConvertDateInSqlFormat(frmdate) + "' and StartedDate <='" + clsGeneral.ConvertDateInSqlFormat(todate) + "'";
                strQry += " order by Name ";
                SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCommand = (DbCommand)Sqldb.GetSqlStringCommand(strQry);
                dbCommand.CommandTimeout = 0;
                Sqldb.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds ViewRepSMC_LabourSchemeDetail, one row per scheme payment of a matching
        /// registration. Each payment is joined through its scheme application to the scheme master
        /// to get the scheme name.
        /// </summary>
        public void ViewSMCLaborSchemeDetail(string frmdate, string todate, int DistrictKey, int DivisionKey, string Labregno)
        {
            try
            {
                string strQry = "";
                strQry = "alter view ViewRepSMC_LabourSchemeDetail as ";
                // CheckNo and CheckDate are exposed as ChequeNo and ChequeDate, and TOP 100
                // PERCENT again allows the ORDER BY that is added below.
                strQry += "select top 100 percent p.labregno,s.SchemeName,PaymentAmt,InstallmentNo,CheckNo ChequeNo ,CheckDate ChequeDate from SMC_DataProcessing p,BOC_SchemePayment m,";
                strQry += "dbo.BOC_SchemeAppMst d, dbo.Gen_SchemeMst s";
                strQry += " where p.LabRegNo=m.LabRegNo and m.schemeAppKey=d.schemeAppKey and d.SchemeKey=s.SchemeKey ";
                if (DistrictKey > 0)
                    strQry += " and DistrictKey=" + DistrictKey;
                else if (DivisionKey > 0)
                    strQry += " and DivisionKey=" + DivisionKey;
                if (!String.IsNullOrEmpty(Labregno))
                    strQry += " and p.LabRegNo = '" + Labregno.Replace("'", "''") + "'";
                strQry += " and Status in (3,4,5,6,7)";
                strQry += " and StartedDate>='" + clsGeneral.ConvertDateInSqlFormat(frmdate) + "' and StartedDate <='" + clsGeneral.ConvertDateInSqlFormat(todate) + "'";
                strQry += " order by s.SchemeName ";
                SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCommand = (DbCommand)Sqldb.GetSqlStringCommand(strQry);
                dbCommand.CommandTimeout = 0;
                Sqldb.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds ViewRepSMC_LabourRenewalDetail with fees, renewal dates and deposit details for
        /// the filtered registrations. Unlike the family and scheme views, it has no ordering.
        /// </summary>
        public void ViewSMCLaborRenewalDetail(string frmdate, string todate, int DistrictKey, int DivisionKey, string Labregno)
        {
            try
            {
                string strQry = "";
                strQry = "alter view ViewRepSMC_LabourRenewalDetail as ";
                strQry += "select p.labregno,duration,renewalfee,latefee,totalfee,renewed,renewaldate,nextduedate,BankName,AccountNo,DepositNo,DepositDate ";
                strQry += " from SMC_DataProcessing p,BOC_LabourRenewalMst m where p.LabRegNo=m.LabRegNo ";
                if (DistrictKey > 0)
                    strQry += " and DistrictKey=" + DistrictKey;
                else if (DivisionKey > 0)
                    strQry += " and DivisionKey=" + DivisionKey;
                if (!String.IsNullOrEmpty(Labregno))
                    strQry += " and p.LabRegNo = '" + Labregno.Replace("'", "''") + "'";
                strQry += " and Status in (3,4,5,6,7)";
                strQry += " and StartedDate>='" + clsGeneral.ConvertDateInSqlFormat(frmdate) + "' and StartedDate <='" + clsGeneral.ConvertDateInSqlFormat(todate) + "'";
                SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCommand = (DbCommand)Sqldb.GetSqlStringCommand(strQry);
                dbCommand.CommandTimeout = 0;
                Sqldb.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void ViewSMCLaborBioDetail(string frmdate, string todate, int DistrictKey, int DivisionKey, string Labregno, string FpTable)
        {
            try
            {
                DataTable dt = new DataTable();
                string strQry = "";
                // FpTable is spliced in as a table name exactly as it is passed.
                strQry = "Select * from " + FpTable + " ";
                SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCommand = (DbCommand)Sqldb.GetSqlStringCommand(strQry);
                dbCommand.CommandTimeout = 0;
                Sqldb.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Alters no view. It runs stored procedure Rep_SMCPrintLabDetail with typed parameters and
        /// returns the procedure's result sets. The using block disposes the command only after
        /// ExecuteDataSet has filled the DataSet that is returned.
        /// </summary>
        public DataSet AlterViewRepSMC_DataProcessing(string frmdate, string todate, int DistrictKey, int DivisionKey, string Labregno)
        {
            try
            {
                string storedProcName ="Rep_SMCPrintLabDetail";
                SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);

                using (DbCommand dbCommand = (DbCommand)Sqldb.GetStoredProcCommand(storedProcName))
                {
                    Sqldb.AddInParameter(dbCommand, "@FromDate", DbType.DateTime, clsGeneral.ConvertDateInSqlFormat(frmdate));
                    Sqldb.AddInParameter(dbCommand, "@ToDate", DbType.DateTime, clsGeneral.ConvertDateInSqlFormat(todate));
                    Sqldb.AddInParameter(dbCommand, "@DistKey", DbType.Int32, DistrictKey);
                    Sqldb.AddInParameter(dbCommand, "@DivKey", DbType.Int32, DivisionKey);
                    // Labregno is sent as a parameter, so it needs no quote doubling here, unlike
                    // in the string-built queries.
                    Sqldb.AddInParameter(dbCommand, "@LabRegNo", DbType.String, Labregno);
                    // The labour table name goes to the procedure as a plain string value, the
                    // same name the string-built queries splice into their SQL.
                    Sqldb.AddInParameter(dbCommand, "@TblName", DbType.String,clsGeneral.TableName );
                    dbCommand.CommandTimeout = 0;
                    return Sqldb.ExecuteDataSet(dbCommand);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns, as a string, the count of LabRegNo entries in SMC_LabDataCorrectionMst that
        /// match whereClause. clsGen.Getvaluefromtable works it out from the count expression, the
        /// condition and the table name passed here.
        /// </summary>
        public string GetDataFromCorrection(string whereClause)
        {
            try
            {
                string strQry = "";
                return clsGen.Getvaluefromtable("isnull(Count(labregno),0)", whereClause, "SMC_LabDataCorrectionMst");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rewrites ViewRepSMC_GetSMCStatus as a select from the table-valued function
        /// GetSMCStatus. Unlike in the detail views, DivisionKey is always passed to the function,
        /// even when it is 0, and DistrictKey is then filtered on the function's DistKey column, so
        /// both can apply at once.
        /// </summary>
        public void ViewSMCGetSMCStatus(string frmdate, string todate, int DistrictKey, int DivisionKey, string Labregno)
        {
            try
            {
                string strQry = "";

                strQry += " alter view ViewRepSMC_GetSMCStatus as ";
                strQry += " SELECT * FROM [dbo].[GetSMCStatus] ('" + clsGeneral.ConvertDateInSqlFormat(frmdate) + "','" + clsGeneral.ConvertDateInSqlFormat(todate) + "'," + DivisionKey+")";

                // This condition gives the later clauses a WHERE to extend. With DistrictKey 0 and
                // no Labregno, the view is the function's output minus rows with a null labregno.
                strQry += " where labregno is not null ";
                if (DistrictKey > 0)
                    strQry += " and DistKey=" + DistrictKey;

                if (!String.IsNullOrEmpty(Labregno))
                    strQry += " and LabRegNo = '" + Labregno.Replace("'", "''") + "'";

                SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCommand = (DbCommand)Sqldb.GetSqlStringCommand(strQry);
                dbCommand.CommandTimeout = 0;
                Sqldb.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs stored procedure Rep_SMCPrintCardSummary with the same dates, area keys and table
        /// name as AlterViewRepSMC_DataProcessing but no registration number, and returns its
        /// result sets. No view is altered.
        /// </summary>
        public DataSet AlterViewRepSMC_PrintedDataSummary(string frmdate, string todate, int DistrictKey, int DivisionKey, string Labregno)
        {
            try
            {
                string strQry = "";
                string storedProcName = "Rep_SMCPrintCardSummary";
                SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);

                using (DbCommand dbCommand = (DbCommand)Sqldb.GetStoredProcCommand(storedProcName))
                {
                    Sqldb.AddInParameter(dbCommand, "@FromDate", DbType.DateTime, clsGeneral.ConvertDateInSqlFormat(frmdate));
                    Sqldb.AddInParameter(dbCommand, "@ToDate", DbType.DateTime, clsGeneral.ConvertDateInSqlFormat(todate));
                    Sqldb.AddInParameter(dbCommand, "@DistKey", DbType.Int32, DistrictKey);
                    Sqldb.AddInParameter(dbCommand, "@DivKey", DbType.Int32, DivisionKey);
                    Sqldb.AddInParameter(dbCommand, "@TblName", DbType.String, clsGeneral.TableName);
                    dbCommand.CommandTimeout = 0;
                    return Sqldb.ExecuteDataSet(dbCommand);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists one district's blocks as MunicipalBlockKey plus "code-name" display text, sorted
        /// by code. Only an empty type returns all block types. A null type takes the else branch,
        /// and because C# concatenates null as an empty string, the query then filters on
        /// MunicipalBlockType=''.
        /// </summary>
        public DataTable GetAllBlockNagarNigam(int DistrictKey, string type)
        {
            try
            {
                string strQry = "";
                if(type=="")
                strQry = "select MunicipalBlockKey,(MunicipalBlockCode +'-' + MunicipalBlockName) as BlockNagarNigam from dbo.Gen_MunicipalBlockMst where DistrictKey=" + DistrictKey + " order by MunicipalBlockCode";
                else
                    strQry = "select MunicipalBlockKey,(MunicipalBlockCode +'-' + MunicipalBlockName) as BlockNagarNigam from dbo.Gen_MunicipalBlockMst where DistrictKey=" + DistrictKey + " and MunicipalBlockType='"+(type == null ? null : type.Replace("'", "''"))+"' order by MunicipalBlockCode";
                return clsGen.GetData(strQry).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Rewrites ViewRepSMC_BlockWisePrintData with the filters below, then selects from it and
        /// returns the rows. The ALTER must run first, or the select would still see the filters
        /// from the previous call.
        /// </summary>
        public DataSet ViewSMCBlockWisePrintCard(string frmdate, string todate, int DistrictKey, int BlockKey, string Labregno)
        {
            try
            {
                string strQry = "";
                strQry += " ALTER view dbo.ViewRepSMC_BlockWisePrintData as ";
                strQry += " select distinct m.LabRegNo,LabourName,Tempaddress,PermAddress,MobileNo,";
                // DISTINCT collapses rows that repeat because the detail table's date is not in
                // the select list. The left join keeps labourers with no matching block, and their
                // BlockName comes out null.
                strQry += " Dateofreg,(MunicipalBlockCode + '-' + MunicipalBlockName) as BlockName from SMC_DataProcessingDetail m inner join " + clsGeneral.TableName + " l on m.LabRegNo=l.LabRegNo ";
                strQry += " left outer join dbo.Gen_MunicipalBlockMst b on l.MunDevBlockKey=b.MunicipalBlockKey";
                strQry += " where statustext='print card'";
                // If either date equals the blank pattern "  /  /", no date filter is added at
                // all; for example, a blank from-date with a filled to-date gives an open range.
                if (frmdate != "  /  /" && todate != "  /  /")
                    strQry += " and m.currentdate>='" + clsGeneral.ConvertDateInSqlFormat(frmdate) + "' and m.currentdate<='" + clsGeneral.ConvertDateInSqlFormat(todate) + "'";
                // The district and block filters are independent here, so both can apply together,
                // unlike the district-or-division choice in the detail views.
                if (DistrictKey > 0)
                    strQry += " and tempdistkey=" + DistrictKey;
                if (BlockKey > 0)
                    strQry += " and MunDevBlockKey=" + BlockKey;
                if (!String.IsNullOrEmpty(Labregno))
                    strQry += " and m.LabRegNo = '" + Labregno.Replace("'", "''") +"'";

                 // The ALTER is run through clsGen first, so the select below reads the view
                 // definition written by this call.
                 clsGen.ExNonQuery(strQry);
                       strQry = "select * from ViewRepSMC_BlockWisePrintData";
                    SqlDatabase Sqldb = new SqlDatabase(clsGeneral.ConStr);
                    DbCommand dbCommand = (DbCommand)Sqldb.GetSqlStringCommand(strQry);
                dbCommand.CommandTimeout = 0;
                return Sqldb.ExecuteDataSet(dbCommand);               
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
