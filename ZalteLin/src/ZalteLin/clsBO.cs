/*
 * Database access for labour registration records, nominees, renewals and card processing. Each
 * public method either builds a SQL text query and runs it through the shared clsGeneral helper,
 * or calls a named stored procedure through an Enterprise Library SqlDatabase opened on
 * clsGeneral.ConStr. Text queries put caller values into string literals after SqlText doubles
 * their quotes, while table names and where-clause fragments are inserted as given. Many methods
 * read static state from clsGeneral (TableName, DistrictKey, DivisionKey, LabourDistKey, ConStr),
 * so that state must be set before they are called. Card-processing queries pick
 * SMC_DataProcessing rows by Status value, and the schema methods use a filter that matches
 * nothing to return tables that carry only columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;


namespace ZalteLin
{
    class clsBO
    {
        /// <summary>
        /// Shared helper that runs every inline SQL text query in this class. The stored-procedure
        /// methods bypass it and build their own SqlDatabase from clsGeneral.ConStr.
        /// </summary>
        clsGeneral clsGen = new clsGeneral();

        /// <summary>
        /// Turns a value into text for a single-quoted SQL literal by doubling each apostrophe, so
        /// O'Neil becomes O''Neil. Null and DBNull both become an empty string through
        /// Convert.ToString. Only literal contents pass through here; table names and where-clause
        /// fragments elsewhere are concatenated without it.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Looks up a user of type key 50 whose LoginID and password equal the given strings and
        /// returns the matching rows, so an empty table means no match. The left join to distinct
        /// boc_Tabledetails rows adds the division's tablename. That column comes back NULL when
        /// the division has no entry, and a division listed with several table names yields one row
        /// per name.
        /// </summary>
        public DataTable ValidateLogin(string userid, string userpass)
        {
            try
            {
                DataTable dt = new DataTable();
                string StrSql = "";

                StrSql = "select loginID,unitname,districtkey,divisionkey,password,td.tablename from um_usermst um inner join gen_unitmst u ";
                StrSql += " on um.unitkey=u.unitkey left outer join (select distinct divkey,tablename from boc_Tabledetails) td on u.divisionkey=td.divkey ";
                StrSql += " where usertypekey=50 and LoginID='" + SqlText(userid) + "' and password='" + SqlText(userpass) + "'";

                return clsGen.GetData(StrSql).Tables[0];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Downloads the given file name from a fixed remote folder into the root of drive D and
        /// returns the full local path, so "a.gif" gives "D:\a.gif". The bytes are saved unchanged.
        /// The name is used both in the URL and in the local path, so it must be a bare file name.
        /// </summary>
        public static string GIFToJPG(string photo)
        {
            string pht = photo;
            string[] spht = pht.Split('.');

            // Any earlier local copy is removed first, so if the download then throws, no older
            // file is left at the returned path.
            if (File.Exists("D:\\" + photo))
                File.Delete("D:\\" + photo);

            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                client.DownloadFile(@"http://worker-photos.example/UploadFiles/BOCWPhoto/" + photo, "D:\\" + photo);
            }
            photo = "D:\\" + photo;
            return photo;

        }


        /// <summary>
        /// Reads the nominee fields of one registration from the given table, then lets
        /// UpdateNomineeDetailsFromFamilyTable fill an empty nominee from flagged family members.
        /// When that call reports 1, the same query runs again so the returned table shows the
        /// written values.
        /// </summary>
        public DataTable GetNomineeDetails(string RegNo, string TableName)
        {
            DataTable dt = new DataTable();
            string StrSql;
            int isUpdated;
            StrSql = "select Nominee,NomineeRelation,PermAddress,LabRegNO from " + TableName + " where LabRegNo='" + SqlText(RegNo) + "'";
            dt = clsGen.GetData(StrSql).Tables[0];

            //Nominee Add from boc_FamilyDetails
            isUpdated = UpdateNomineeDetailsFromFamilyTable(dt, RegNo, TableName);
            if (isUpdated == 1)//if updated then it will get updated datatable else it will return same
                dt = clsGen.GetData(StrSql).Tables[0];

            return dt;
        }
        /// <summary>
        /// Fills Nominee and NomineeRelation of a registration from BOC_LabourFamilyDetail rows
        /// with IsNomee=1, but only when the first row of dt has an empty Nominee; DBNull counts as
        /// empty through Convert.ToString. Returns 1 whenever that check passes, even if no family
        /// member is flagged and nothing is written. Returns 0 for an empty dt or a filled Nominee.
        /// </summary>
        public int UpdateNomineeDetailsFromFamilyTable(DataTable dt, string LabRegNo, string TableName)
        {
            int result = 0;//default not updated
            if (dt.Rows.Count > 0)
            {
                if (Convert.ToString(dt.Rows[0]["Nominee"]).Length == 0)
                {
                    string StrSql;
                    DataTable dtFD;
                    // The IsNull(Nominee,'')='' filter is evaluated once here. dtFD is fully
                    // loaded before the updates below, so changing Nominee inside the loop does
                    // not shrink the set being iterated.
                    StrSql = "select a.LabRegNo,a.Nominee,a.NomineeRelation,b.MemberName,b.MemberRelation,b.IsNomee from " + TableName + " a left outer join BOC_LabourFamilyDetail b on a.LabRegNo=B.LabRegNo where IsNomee=1 and IsNull(Nominee,'')='' and a.LabRegNo='" + SqlText(LabRegNo) + "'";
                    dtFD = clsGen.GetData(StrSql).Tables[0];
                    // srno numbers the members in the order dtFD returns them, starting at 1.
                    int srno = 1;
                    foreach (DataRow dr in dtFD.Rows)
                    {
                        // The first member overwrites both columns and later members append. With
                        // members A (relation X) and B (relation Y), the result is Nominee "1-A,
                        // 2-B" and NomineeRelation "1-X, 2-Y". The leading N'' keeps the
                        // concatenated value as Unicode text.
                        if (srno == 1)
                        {
                            string StrSql1 = "update " + TableName + " set Nominee=N''+'" + srno + "'+'-'+N'" + SqlText(dr["MemberName"]) + "',NomineeRelation=N''+'" + srno + "'+'-'+N'" + SqlText(dr["MemberRelation"]) + "' where LabRegNo='" + SqlText(LabRegNo) + "'";
                            clsGen.ExNonQuery(StrSql1);
                        }
                        else
                        {
                            string StrSql1 = "update " + TableName + " set Nominee=N''+Nominee+', '+'" + srno + "'+'-'+N'" + SqlText(dr["MemberName"]) + "',NomineeRelation=N''+NomineeRelation+', '+'" + srno + "'+'-'+N'" + SqlText(dr["MemberRelation"]) + "' where LabRegNo='" + SqlText(LabRegNo) + "'";
                            clsGen.ExNonQuery(StrSql1);
                        }
                        srno++;
                    }
                    result = 1;//updated
                }
                else
                    result = 0;//not updated 
            }
            return result;
        }
        /// <summary>
        /// Returns the contact, address and nominee columns of one registration as a DataSet,
        /// without the nominee back-fill that GetNomineeDetails performs.
        /// </summary>
        public DataSet GetNomineeDetailsDS(string RegNo, string TableName)
        {
            string StrSql;
            StrSql = "select MobileNo,AadhaarCardNo,PermAddress,Nominee,NomineeRelation from " + TableName + " where LabRegNo='" + SqlText(RegNo) + "'";
            return clsGen.GetData(StrSql);
        }
        /// <summary>
        /// Fetches one non-cancelled registration limited to a single TempDistKey. The district
        /// comes from clsGeneral.DistrictKey, then from clsGeneral.LabourDistKey, and when both are
        /// 0 it is taken from the record itself within clsGeneral.DivisionKey.
        /// </summary>
        public DataTable GetLabourDetails(string RegNo, string OldNew)
        {
            try
            {
                DataTable dt = new DataTable();
                string StrSql = "";
                int dist = 0;
                if (clsGeneral.DistrictKey != 0)
                {
                    dist = clsGeneral.DistrictKey;
                }
                else
                {
                    dist = clsGeneral.LabourDistKey;
                }

                // The comparison is exact: "New" searches by LabRegNo, and any other value,
                // including "new" in lower case, searches by OldLabRegNo.
                if (OldNew == "New")
                {
                    // With no district known, the record's own TempDistKey is looked up, limited
                    // to districts of the current division. If nothing matches, dist stays 0 and
                    // the main query filters on TempDistKey=0. Convert.ToInt16 throws if the
                    // stored key falls outside the Int16 range.
                    if (dist == 0)
                    {
                        DataSet ds = clsGen.GetData("select tempdistkey from " + clsGeneral.TableName + " m,gen_districtmst d where tempdistkey=districtkey and divisionkey=" + clsGeneral.DivisionKey+" and LabRegNo='"+SqlText(RegNo)+"'");
                        if (ds.Tables[0].Rows.Count > 0)
                            dist = Convert.ToInt16(ds.Tables[0].Rows[0]["tempdistkey"]);
                    }

                    // This shape also returns DOB, mobile, Aadhaar, area and permanent address.
                    // Occupation key 49 shows the free-text OccOtherName instead of the master
                    // short name. Each address CASE keeps the trimmed text when MunDevBlockKey is
                    // 0 and appends a comma, a fixed label and the block name for type VK or MB.
                    // Any other block type yields NULL, since the CASE has no ELSE.
                    StrSql = "select LabRegNo,OldLabRegNo,labourname,FatherHusbName,Age,DOB,MobileNo,AadhaarCardNo,Gender,convert(varchar,DateofReg,103)as DateofReg,photopath, (case a.occkey when 49 then OccOtherName else c.shortname end) as shortname,b.DistrictName,ar.Area,labregflag,tempdistkey,cancelled, isnull(IsVerified,0) as IsVerified,LabRegFlag, ";
                    StrSql += " case when mundevblockkey=0 then  rtrim(ltrim(tempaddress)) ";
                    StrSql += " when municipalblocktype='VK' then rtrim(ltrim(tempaddress)) + ','+N'विकासखंड '+ municipalblockname \t ";
                    StrSql += " when municipalblocktype='MB' then rtrim(ltrim(tempaddress)) + ','+N'निकाय '+ municipalblockname end as tempaddress";
                    StrSql += " ,case when mundevblockkey=0 then  rtrim(ltrim(PermAddress)) ";
                    StrSql += " when municipalblocktype='VK' then rtrim(ltrim(PermAddress)) + ','+N'विकासखंड '+ municipalblockname \t ";
                    StrSql += " when municipalblocktype='MB' then rtrim(ltrim(PermAddress)) + ','+N'निकाय '+ municipalblockname end as PermAddress";
                    StrSql = StrSql + " from dbo." + clsGeneral.TableName + " a inner join Gen_DistrictMst b on a.TempDistKey=b.DistrictKey";
                    StrSql += " inner join BOC_OccupationMst c on a.OccKey=c.OccKey ";
                    StrSql += " left outer join Gen_MunicipalBlockMst d on a.mundevblockkey=d.municipalblockkey ";
                    // This is a left join, so a record with no matching area still appears, with
                    // Area NULL.
                    StrSql += " left outer join Acts_AreaMst ar on A.AreaKey=ar.AreaKey  ";
                    StrSql = StrSql + " where LabregNo='" + SqlText(RegNo) + "' and cancelled=0 and tempdistkey=" + dist + " ";
                }
                else
                {
                    if (dist == 0)
                    {
                        DataSet ds =  clsGen.GetData("select tempdistkey from " + clsGeneral.TableName + " m,gen_districtmst d where tempdistkey=districtkey and divisionkey=" + clsGeneral.DivisionKey + " and OldLabregNo='" + SqlText(RegNo) + "'");
                        if (ds.Tables[0].Rows.Count > 0)
                            dist = Convert.ToInt16(ds.Tables[0].Rows[0]["tempdistkey"]);
                    }
                    // The old-number lookup returns a narrower column set with no DOB, contact,
                    // Aadhaar, area or permanent address columns, so callers that read those must
                    // use the "New" path.
                    StrSql = "select LabRegNo,OldLabRegNo,labourname,FatherHusbName,Age,Gender,convert(varchar,DateofReg,103)as DateofReg,photopath, (case a.occkey when 49 then OccOtherName else c.shortname end) as shortname,b.DistrictName,labregflag,tempdistkey,cancelled,isnull(IsVerified,0) as IsVerified,LabRegFlag, ";
                    StrSql += " case when mundevblockkey=0 then  rtrim(ltrim(tempaddress)) ";
                    StrSql += " when municipalblocktype='VK' then rtrim(ltrim(tempaddress)) + ','+N'विकासखंड '+ municipalblockname \t ";
                    StrSql += " when municipalblocktype='MB' then rtrim(ltrim(tempaddress)) + ','+N'निकाय '+ municipalblockname end as tempaddress";
                    StrSql = StrSql + " from dbo." + clsGeneral.TableName + " a inner join Gen_DistrictMst b on a.TempDistKey=b.DistrictKey";
                    StrSql += " inner join BOC_OccupationMst c on a.OccKey=c.OccKey ";
                    StrSql += " left outer join Gen_MunicipalBlockMst d on a.mundevblockkey=d.municipalblockkey ";
                    StrSql = StrSql + " where oldLabregNo='" + SqlText(RegNo) + "' and cancelled=0 and tempdistkey=" + dist + " ";
                }
                return clsGen.GetData(StrSql).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Joins the registration table named by TBName to the scheme application identified by
        /// SchemeAppNo. It returns the worker's details with the scheme name and the application
        /// date formatted dd/mm/yyyy (style 103). Cancelled registrations are excluded, and the
        /// inner joins drop the row when the district, application or scheme master row is missing.
        /// </summary>
        public DataTable GetSchemeLabourDetails(string SchemeAppNo, string TBName)
        {
            try
            {
                DataTable dt = new DataTable();

                string StrSql = "";
                StrSql = "select a.LabRegNo,OldLabRegNo,labourname,FatherHusbName,Age,Gender,convert(varchar,DateofReg,103) as DateofReg,photopath,districtname,schemename,convert(varchar,AppDate,103) as AppDate ";
                StrSql = StrSql + " from dbo." + TBName + " a inner join Gen_DistrictMst b on a.TempDistKey=b.DistrictKey";
                StrSql += " inner join boc_schemeappmst s on a.labregno=s.labregno";
                StrSql += " inner join gen_schememst g on g.schemekey=s.schemekey";
                StrSql = StrSql + " where appno='" + SqlText(SchemeAppNo) + "' and cancelled=0  ";

                return clsGen.GetData(StrSql).Tables[0];

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Reports the biometric status of a scheme application. It returns "N" when
        /// Biometricstatus is 0, "Y" for any other value, and an empty string when the application
        /// is not found. A NULL status throws, because Convert.ToInt32 cannot convert DBNull.
        /// </summary>
        public string CheckBioProcess(string SchemeAppNo)
        {
            try
            {
                DataTable dt = new DataTable();

                string StrSql = "";
                string result = "";
                DataSet ds = clsGen.GetData("select Biometricstatus from boc_schemeappmst where appno='" + SqlText(SchemeAppNo) + "'");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["Biometricstatus"]) == 0)
                    {
                        result = "N";
                    }
                    else
                    {
                        result = "Y";
                    }
                }

                return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns "Y" when the registration already has a row in smc_dataprocessingdetail, and "N"
        /// otherwise. "New" matches LabRegNo directly, and "Old" first maps OldLabRegNo through
        /// clsGeneral.TableName. Any other OldNew value returns "N" without querying.
        /// </summary>
        public string ChkNoInRequest(string labregno, string OldNew)
        {
            try
            {
                DataTable dt = new DataTable();

                string StrSql = "";
                if (OldNew == "New")
                {
                    StrSql = "select labregno from smc_dataprocessingdetail where labregno='" + SqlText(labregno) + "' ";
                    dt = clsGen.GetData(StrSql).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        return "Y";
                    }
                    else
                    {
                        return "N";
                    }
                }
                else if (OldNew == "Old")
                {
                    StrSql = "select m.labregno from smc_dataprocessingdetail m, " + clsGeneral.TableName + " d where m.labregno=d.labregno and oldlabregno='" + SqlText(labregno) + "' ";
                    dt = clsGen.GetData(StrSql).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        return "Y";
                    }
                    else
                    {
                        return "N";
                    }
                }
                else
                {
                    return "N";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        //<<-------------Card Issue----------------------------
        public DataTable GetCardForIssue(string WhereClause)
        {
            try
            {
                string StrSQL = "";
                StrSQL = "select SMCDataKey,m.LabRegNo,LabourName,FatherHusbName,SMCType,starteddate ";
                StrSQL = StrSQL + "from SMC_DataProcessing m," + clsGeneral.TableName + "  l,Gen_DistrictMst d ";
                // Only processing rows at Status 6 are listed. WhereClause is appended directly
                // after this condition, so it must be empty or begin with AND, for example " and
                // DistrictKey=5".
                StrSQL += "where m.LabRegNo=l.LabRegNo and TempDistKey=DistrictKey and Status = 6 ";
                StrSQL += WhereClause;

                return clsGen.GetData(StrSQL).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //n--------------Card Issue----------------------
       
        //For Print Card
        public DataSet GetLabourBiometric(string RegNo, string FpTable)
        {
            try
            {
                DataTable dt = new DataTable();

                string StrSql = "";
                // Returns every column of every row in FpTable that belongs to the registration.
                // FpTable is inserted as given, so it must name an existing table.
                StrSql = "Select * from " + FpTable + " where LabregNo ='" + SqlText(RegNo) + "'";
                return clsGen.GetData(StrSql);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Runs stored procedure FD_SMCCardPrintDataTest with the caller's where-clause text and
        /// clsGeneral.TableName, and returns its full DataSet. The clause travels as a parameter
        /// value, and how it is applied is decided by the procedure.
        /// </summary>
        public DataSet GetViewForSMCPrintData(string whereClause)
        {
            string sstr;

             
                sstr = "FD_SMCCardPrintDataTest";

            Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(clsGeneral.ConStr);
            DbCommand dbCmd = db.GetStoredProcCommand(sstr);
            try
            {
                db.AddInParameter(dbCmd, "@WhereClause", DbType.String, whereClause);
                db.AddInParameter(dbCmd, "@TblName", DbType.String, clsGeneral.TableName);
                // A CommandTimeout of 0 lets the command run with no time limit. The finally block
                // disposes the command whether execution succeeds or throws.
                dbCmd.CommandTimeout = 0;

                return db.ExecuteDataSet(dbCmd);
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

        /// <summary>
        /// Returns a registration's renewal history with a computed totalfee column, ordered by
        /// NextDueDate so the earliest due period comes first. If either fee is NULL, totalfee is
        /// NULL for that row, following SQL addition.
        /// </summary>
        public DataSet GetRenData(string LabRegNo)
        {
            string sstr;

            DataSet dt=new DataSet();
            try
            {
                 sstr = "select duration,renewalfee,latefee,renewalfee+latefee as totalfee,renewed,renewaldate,nextduedate from boc_labourrenewalmst where labregno='" + SqlText(LabRegNo) + "' order by NextDueDate";

                 return clsGen.GetData(sstr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
          

        }

        /// <summary>
        /// Returns an empty DataSet whose table has the same columns as GetRenData, because the 1=2
        /// filter matches nothing and only column metadata comes back. It reads from a database
        /// function named GetRenData called with an empty argument, not from this class's method.
        /// </summary>
        public DataSet GetSchemaRenData()
        {
            string sstr;

           
            DataSet dt = new DataSet();
          
            try
            {
                sstr = "select duration,renewalfee,latefee,renewalfee+latefee as totalfee,renewed,renewaldate,nextduedate from GetRenData('') where 1=2";
                return clsGen.GetData(sstr);


            }
            catch (Exception ex)
            {
                throw ex;
            }
        
        }

        /// <summary>
        /// Returns family members with MemberRelation renamed to Relation and the age cast to text.
        /// whereClause follows the FROM directly, so it must supply its own WHERE keyword, such as
        /// " where LabRegNo='...'". An empty clause returns every family row.
        /// </summary>
        public DataTable GetDetailData(string whereClause)
        {
            try
            {
                string sstr;
                sstr = "select MemberName,MemberRelation as Relation,MemberGender, cast(MemberAge as varchar(20)) as Age FROM BOC_LabourFamilyDetail ";
                sstr += whereClause;
                return clsGen.GetData(sstr).Tables[0];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs stored procedure FD_SMCSchemeData with the where-clause text and returns only its
        /// first result table. Unlike the print procedures, it is not given clsGeneral.TableName.
        /// </summary>
        public DataTable GetSchData(string whereclause)
        {
            try
            {
                string sstr = "FD_SMCSchemeData";
                Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCmd = db.GetStoredProcCommand(sstr);
                try
                {
                    db.AddInParameter(dbCmd, "@WhereClause", DbType.String, whereclause);
                   
                    dbCmd.CommandTimeout = 0;

                    return db.ExecuteDataSet(dbCmd).Tables[0];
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
            catch (Exception ex)
            {
                throw ex;
            }
        
        }
        //<<<-----------SMC Data Processing---------------
        public DataTable GetDataForProcesiing(string WhereClause)
        {
            try
            {
                string StrSQL = "";
                // Lists processing entries at Status 1 joined to their registration and labels
                // every row with SMCType 'Original'. IsVerified 1 becomes 'Verified', and any
                // other value, NULL included, becomes 'Not Verified'. WhereClause is appended
                // after Status=1 and must start with AND when used.
                StrSQL = "SELECT SMCDataKey,m.LabRegNo,LabourName,FatherHusbName,'Original' as SMCType,case IsVerified when 1 then 'Verified' else 'Not Verified' end Verified,DateOfReg, starteddate,Labregflag FROM SMC_DataProcessing m ";
                StrSQL = StrSQL + "inner join " + clsGeneral.TableName + " l on m.LabRegNo=l.LabRegno ";
                StrSQL += "where Status=1 ";
                StrSQL += WhereClause;

                return clsGen.GetData(StrSQL).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns an empty table carrying the names of the first five columns of
        /// GetDataForProcesiing; the 1=2 filter keeps only the schema.
        /// </summary>
        public DataTable GetSchemaForProcesiing()
        {
            try
            {
                string StrSQL = "";
                StrSQL = "SELECT SMCDataKey,m.LabRegNo,LabourName,FatherHusbName,'Original' as SMCType FROM SMC_DataProcessing m ";
                StrSQL = StrSQL + "inner join " + clsGeneral.TableName + " l on m.LabRegNo=l.LabRegno ";
                StrSQL += "where 1=2 ";
                
                return clsGen.GetData(StrSQL).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //----------SMC Data Processing----------->>>

        //---------SMC Reqest List Printing
        public DataTable GetDataForReqPrinting(string WhereClause)
        {
            try
            {
                string StrSQL = "";
                 string sstr;


                // Calls FD_SMCGetRequestData with the where-clause text and clsGeneral.TableName
                // and returns only the first result table.
                sstr = "FD_SMCGetRequestData";
                Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCmd = db.GetStoredProcCommand(sstr);
                try
                {
                    db.AddInParameter(dbCmd, "@WhereClause", DbType.String, WhereClause);
                    db.AddInParameter(dbCmd, "@TblName", DbType.String, clsGeneral.TableName);
                    dbCmd.CommandTimeout = 0;

                    return db.ExecuteDataSet(dbCmd).Tables[0];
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns at most one row: the non-empty FPData with the lowest FPKey for the registration
        /// in FpTable. An empty table means the registration has no non-empty FPData.
        /// </summary>
        public DataTable GetDataForFP(string LabRegNo, string FpTable)
        {
            try
            {
                string StrSQL = "";
                StrSQL = "select top 1 FPData from " + FpTable + " where labregno='" + SqlText(LabRegNo) + "' and fpdata<>'' order by FPKey ";

                return clsGen.GetData(StrSQL).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an empty table whose column names and types come from the literal expressions:
        /// integers for the keys and total, strings for the rest. The 1=2 filter means
        /// SMC_DataProcessing contributes no rows.
        /// </summary>
        public DataTable GetSchemaForReqPrinting()
        {
            try
            {
                string StrSQL = "";
                StrSQL = " select 0 as DivisionKey,0 as districtkey,'' as districtname,'' as StartedDate,0 as total,'View' as detail";
                StrSQL += " from SMC_DataProcessing where 1=2";
                return clsGen.GetData(StrSQL).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists registrations in processing Status 2, 3 or 4 for one district and StartedDate.
        /// Cprint and Cwrite are set to 1 when a SMC_DataProcessingDetail row with status text
        /// 'Print Card' or 'Write Card' exists. MbKey 0 selects records with MunDevBlockKey 0, and
        /// any other value selects that block. Both branches exclude registrations listed in
        /// SMC_LabDataCorrectionMst for the district.
        /// </summary>
        public DataTable GetdataForDistdetailPrint(int DistKey, DateTime StartedDate,int MbKey)
        {
            try
            {
                string StrSQL = "";
                StrSQL = "select SMCDataKey,m.LabRegNo,LabourName,FatherHusbName,SMCType,'Print' as btnprint,case when Status=3 then 1 else 0 end as Cprint,case when status=4 then 1 else 0 end as Cwrite  ";
                StrSQL = StrSQL + " from SMC_DataProcessing m," + clsGeneral.TableName + " l,Gen_DistrictMst d ";
                StrSQL += " where m.LabRegNo=l.LabRegNo and TempDistKey=DistrictKey ";
                StrSQL += " and Status in (2,3,4) and DistrictKey=" + DistKey + " and StartedDate='" + StartedDate.ToString("MM/dd/yyyy") + "'";
                if (MbKey == 0)
                {
                    // DISTINCT removes duplicate rows the joins may produce, and ChkPrint is a
                    // constant 0 column. The date is sent as MM/dd/yyyy text with no time part, so
                    // if StartedDate keeps a time of day, only values at midnight match.
                    StrSQL = "select distinct SMCDataKey,Districtname,m.LabRegNo,oldlabregno,convert(varchar,dateofreg,103) as dateofreg,LabourName,FatherHusbName,gender,age,SMCType,photopath as photopath,'Print' as btnprint,";
                    StrSQL += " case when exists (select labregno from SMC_DataProcessingDetail where labregno=l.labregno and statustext='Print Card') ";
                    StrSQL += " then 1 else 0 end as Cprint,";
                    StrSQL += " case when exists (select labregno from SMC_DataProcessingDetail where labregno=l.labregno and statustext='Write Card') ";
                    StrSQL += " then 1 else 0 end as Cwrite,0 as ChkPrint,(case when l.occkey=49 then OccOtherName else o.shortname end) as shortname, ";
                    StrSQL += " case when mundevblockkey=0 then  rtrim(ltrim(tempaddress)) ";
                    StrSQL += " when municipalblocktype='VK' then rtrim(ltrim(tempaddress)) + ','+N'विकासखंड '+ municipalblockname \t";
                    StrSQL += " when municipalblocktype='MB' then rtrim(ltrim(tempaddress)) + ','+N'निकाय '+ municipalblockname end as tempaddress ";
                    StrSQL += " from SMC_DataProcessing m inner join " + clsGeneral.TableName + " l on m.LabRegNo=l.LabRegNo  ";
                    StrSQL += " inner join Gen_DistrictMst d on l.TempDistKey=d.DistrictKey";
                    StrSQL += " inner join BOC_OccupationMst o on l.occkey=o.occkey";
                    StrSQL += " left outer join Gen_MunicipalBlockMst b on l.mundevblockkey=b.municipalblockkey";


                    StrSQL += " where Status in (2,3,4) and d.DistrictKey=" + DistKey + " ";
                    StrSQL = StrSQL + " and StartedDate='" + StartedDate.ToString("MM/dd/yyyy") + "' and MunDevBlockKey=0 ";
                    StrSQL += " and m.labregno not in (select labregno from SMC_LabDataCorrectionMst where districtkey=" + DistKey + ")";//Changes for not to show labour

                }

                // This branch differs from the MbKey 0 branch only in filtering MunDevBlockKey on
                // the given block key.
                if (MbKey != 0)
                {
                    StrSQL = "select distinct SMCDataKey,Districtname,m.LabRegNo,oldlabregno,convert(varchar,dateofreg,103) as dateofreg,LabourName,FatherHusbName,gender,age,SMCType,photopath as photopath,'Print' as btnprint,";
                    StrSQL += " case when exists (select labregno from SMC_DataProcessingDetail where labregno=l.labregno and statustext='Print Card') ";
                    StrSQL += " then 1 else 0 end as Cprint,";
                    StrSQL += " case when exists (select labregno from SMC_DataProcessingDetail where labregno=l.labregno and statustext='Write Card') ";
                    StrSQL += " then 1 else 0 end as Cwrite,0 as ChkPrint,(case when l.occkey=49 then OccOtherName else o.shortname end) as shortname, ";
                    StrSQL += " case when mundevblockkey=0 then  rtrim(ltrim(tempaddress)) ";
                    StrSQL += " when municipalblocktype='VK' then rtrim(ltrim(tempaddress)) + ','+N'विकासखंड '+ municipalblockname \t";
                    StrSQL += " when municipalblocktype='MB' then rtrim(ltrim(tempaddress)) + ','+N'निकाय '+ municipalblockname end as tempaddress ";
                    StrSQL += " from SMC_DataProcessing m inner join " + clsGeneral.TableName + " l on m.LabRegNo=l.LabRegNo  ";
                    StrSQL += " inner join Gen_DistrictMst d on l.TempDistKey=d.DistrictKey";
                    StrSQL += " inner join BOC_OccupationMst o on l.occkey=o.occkey";
                    StrSQL += " left outer join Gen_MunicipalBlockMst b on l.mundevblockkey=b.municipalblockkey";

                    StrSQL += " where Status in (2,3,4) and d.DistrictKey=" + DistKey + " ";
                    StrSQL = StrSQL + " and StartedDate='" + StartedDate.ToString("MM/dd/yyyy") + "' and MunDevBlockKey=" + MbKey + " ";
                    StrSQL += " and m.labregno not in (select labregno from SMC_LabDataCorrectionMst where districtkey=" + DistKey + ")";//Changes for not to show labour
                }
                return clsGen.GetData(StrSQL).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //---------SMC Reqest List Printing

        //Card Issue
        public DataTable GetdataForIssue(string WhereClause)
        {
            try
            {
                string StrSQL = "";
                // Entries at Status 3 or 4 are listed, ordered by district name, start date and
                // worker name. WhereClause is inserted before the ORDER BY, so it must start with
                // AND and must not add its own ordering.
                StrSQL = "select SMCDataKey,m.LabRegNo,LabourName,FatherHusbName,SMCType,starteddate,districtname ";
                StrSQL = StrSQL + "from SMC_DataProcessing m," + clsGeneral.TableName + " l,Gen_DistrictMst d ";
                StrSQL += "where m.LabRegNo=l.LabRegNo and TempDistKey=DistrictKey and Status in (3,4) ";
                StrSQL += WhereClause;
                StrSQL += " Order by DistrictName,starteddate,LabourName";

                return clsGen.GetData(StrSQL).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Card Receive
        public DataTable GetDataForCardReceive(string WhereClause)
        {
            try
            {
                string StrSQL = "";
                // Same shape as the issue list but for Status 5, ordered by start date and then
                // name. WhereClause again sits between the status filter and the ORDER BY.
                StrSQL = "select SMCDataKey,m.LabRegNo,LabourName,FatherHusbName,SMCType,starteddate ";
                StrSQL = StrSQL + "from SMC_DataProcessing m," + clsGeneral.TableName + " l,Gen_DistrictMst d ";
                StrSQL += "where m.LabRegNo=l.LabRegNo and TempDistKey=DistrictKey and Status=5 ";
                StrSQL += WhereClause;
                StrSQL += " order by starteddate,LabourName";

                return clsGen.GetData(StrSQL).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the card type choices in memory, with no database call: a single text column
        /// SMCType holding "Original" and then "Duplicate".
        /// </summary>
        public DataTable GetCardType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("SMCType");
            dt.Rows.Add("Original");
            dt.Rows.Add("Duplicate");
            return dt;
        }
        /// <summary>
        /// Returns an empty table carrying every column of boc_labourfamilydetail, through a filter
        /// that matches no row.
        /// </summary>
        public DataTable GetFamilyDetailSchema()
        {
            try
            {
                DataTable dt = new DataTable();
                string strsql = "";
                strsql = "select * from boc_labourfamilydetail where 1=2";
                return clsGen.GetData(strsql).Tables[0];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns an empty table with the five renewal columns; no rows are read.
        /// </summary>
        public DataTable GetRenewalDetailSchema()
        {
            try
            {
                DataTable dt = new DataTable();
                string strsql = "";
                strsql = "select Duration,RenewalFee,LateFee,RenewalDate,NextDueDate from BOC_LabourRenewalMst where 1=2";
                return clsGen.GetData(strsql).Tables[0];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns "Y" when a detail row with the exact status text 'Print Card' exists for the
        /// registration, and "N" otherwise.
        /// </summary>
        public string CheckSMCAlreadyPrint(string labregno)
        {
            try
            {
                DataTable dt = new DataTable();

                string StrSql = "";
                StrSql = "select labregno from smc_dataprocessingdetail where labregno='" + SqlText(labregno) + "' and statustext='Print Card'";
                dt = clsGen.GetData(StrSql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    return "Y";
                }
                else
                {
                    return "N";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

       
        /// <summary>
        /// Calls FD_SMCPrintReqSendFromDist with clsGeneral.DistrictKey, the where-clause text and
        /// clsGeneral.TableName, and returns the first result table. The district must therefore be
        /// set in clsGeneral before the call.
        /// </summary>
        public DataTable GetDataForProcesiingForLabourMst(string WhereClause)
        {
                string sstr = "FD_SMCPrintReqSendFromDist";
               Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(clsGeneral.ConStr);
               DbCommand dbCmd = db.GetStoredProcCommand(sstr);
               try
               {
                   db.AddInParameter(dbCmd, "@DistKey", DbType.Int32, clsGeneral.DistrictKey);
                   db.AddInParameter(dbCmd, "@WhereClause", DbType.String, WhereClause);
                   db.AddInParameter(dbCmd, "@TblName", DbType.String, clsGeneral.TableName);
                   dbCmd.CommandTimeout = 0;

                   return db.ExecuteDataSet(dbCmd).Tables[0];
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
       
        //Biometric Process Start
       public void UpdateSchBiometricStatus( string SchAppNo,int Status, string LabRegNo,string DuplicateLabRegNo)
        {
            // Passes the scheme application number, the new status and two registration numbers to
            // UPD_UpdateSchBiometricStatus and returns nothing. What each argument changes is
            // decided by the procedure.
            try
            {
                string sstr = "UPD_UpdateSchBiometricStatus";
                Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(clsGeneral.ConStr);
                DbCommand dbCmd = db.GetStoredProcCommand(sstr);
                try
                {
                    db.AddInParameter(dbCmd, "@SchemeAppNo", DbType.String, SchAppNo);
                    db.AddInParameter(dbCmd, "@Status", DbType.Int32, Status);
                    db.AddInParameter(dbCmd, "@LabRegNo", DbType.String, LabRegNo);
                    db.AddInParameter(dbCmd, "@DuplicateLabRegNo", DbType.String, DuplicateLabRegNo);
                    dbCmd.CommandTimeout = 0;

                    db.ExecuteNonQuery(dbCmd);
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
            catch (Exception ex)
            {
                throw ex;
            }
        
        }
        /// <summary>
        /// Uses the narrow column set of GetLabourDetails, but reads the table named by TbName and
        /// applies no district filter, so every non-cancelled match is returned whatever its
        /// district. "New" searches LabRegNo, and any other value searches OldLabRegNo. Unlike
        /// GetLabourDetails, it has no area join.
        /// </summary>
        public DataTable GetLabourDetailsForSchemeBio(string RegNo, string OldNew, string TbName)
        {
            try
            {
                DataTable dt = new DataTable();
                string StrSql = "";
                int dist = 0;
                if (OldNew == "New")
                {
                    StrSql = "select LabRegNo,OldLabRegNo,labourname,FatherHusbName,Age,Gender,convert(varchar,DateofReg,103)as DateofReg,photopath, (case a.occkey when 49 then OccOtherName else c.shortname end) as shortname,b.DistrictName,labregflag,tempdistkey,cancelled, isnull(IsVerified,0) as IsVerified,LabRegFlag, ";
                    StrSql += " case when mundevblockkey=0 then  rtrim(ltrim(tempaddress)) ";
                    StrSql += " when municipalblocktype='VK' then rtrim(ltrim(tempaddress)) + ','+N'विकासखंड '+ municipalblockname \t ";
                    StrSql += " when municipalblocktype='MB' then rtrim(ltrim(tempaddress)) + ','+N'निकाय '+ municipalblockname end as tempaddress";
                    StrSql = StrSql + " from dbo." + TbName + " a inner join Gen_DistrictMst b on a.TempDistKey=b.DistrictKey";
                    StrSql += " inner join BOC_OccupationMst c on a.OccKey=c.OccKey ";
                    StrSql += " left outer join Gen_MunicipalBlockMst d on a.mundevblockkey=d.municipalblockkey ";
                    StrSql = StrSql + " where LabregNo='" + SqlText(RegNo) + "' and cancelled=0 ";
                }
                else
                {
                    StrSql = "select LabRegNo,OldLabRegNo,labourname,FatherHusbName,Age,Gender,convert(varchar,DateofReg,103)as DateofReg,photopath, (case a.occkey when 49 then OccOtherName else c.shortname end) as shortname,b.DistrictName,labregflag,tempdistkey,cancelled,isnull(IsVerified,0) as IsVerified,LabRegFlag, ";
                    StrSql += " case when mundevblockkey=0 then  rtrim(ltrim(tempaddress)) ";
                    StrSql += " when municipalblocktype='VK' then rtrim(ltrim(tempaddress)) + ','+N'विकासखंड '+ municipalblockname \t ";
                    StrSql += " when municipalblocktype='MB' then rtrim(ltrim(tempaddress)) + ','+N'निकाय '+ municipalblockname end as tempaddress";
                    StrSql = StrSql + " from dbo." + TbName + " a inner join Gen_DistrictMst b on a.TempDistKey=b.DistrictKey";
                    StrSql += " inner join BOC_OccupationMst c on a.OccKey=c.OccKey ";
                    StrSql += " left outer join Gen_MunicipalBlockMst d on a.mundevblockkey=d.municipalblockkey ";
                    StrSql = StrSql + " where oldLabregNo='" + SqlText(RegNo) + "' and cancelled=0 ";
                }
                return clsGen.GetData(StrSql).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resolves a district code to its division's registration table name through
        /// Boc_TableDetails. ExecuteScalar yields the first column of the first row, so with
        /// several matching rows only one name is returned. With no matching row it yields null,
        /// which is turned into an empty string here.
        /// </summary>
        public string GetTbNameFromDistCode(string DistCode)
        {
            object strresult = null;
            Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(clsGeneral.ConStr);
            try
            {
                string strsql = null;
                strsql = "select TableName from Boc_TableDetails a,gen_districtmst b where a.divkey=b.divisionkey and b.districtcode='" + SqlText(DistCode) + "'";
                DbCommand dbCmd = db.GetSqlStringCommand(strsql);
                dbCmd.CommandTimeout = 0;
                strresult = db.ExecuteScalar(dbCmd);
               
                // A NULL first cell comes back as DBNull rather than null, and Convert.ToString
                // also maps that to an empty string.
                if (strresult!= null)
                   return  Convert.ToString(strresult);
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Finds the table name for a scheme application by taking characters 3 and 4 of its
        /// LabRegNo as the district code; SQL SUBSTRING is 1-based, so a number starting "XY07"
        /// gives district code "07". The subquery must return at most one row, because SQL Server
        /// raises an error if the application number repeats. An unknown application makes the
        /// subquery NULL, no row matches, and an empty string is returned.
        /// </summary>
        public string GetTbNameFromDistCodeForBioProcess(string Appno)
        {
            object strresult = null;
            Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(clsGeneral.ConStr);
            try
            {
                string strsql = null;
                strsql = "select distinct TableName from Boc_TableDetails a,gen_districtmst b ";
                strsql += " where a.divkey=b.divisionkey and b.districtcode=(select substring(labregno,3,2) from boc_schemeappmst s ";
                strsql += " where appno='" + SqlText(Appno) + "')";
                DbCommand dbCmd = db.GetSqlStringCommand(strsql);
                dbCmd.CommandTimeout = 0;
                strresult = db.ExecuteScalar(dbCmd);

                if (strresult != null)
                    return Convert.ToString(strresult);
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
