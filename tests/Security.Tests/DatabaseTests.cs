/*
 * Tests the clsBO, clsGeneral, clsRptSmartCard and fingerprint classes against a PostgreSQL
 * database, with one public test method per area: login, worker lookup, schemes, nominees,
 * renewals, the smart card workflow, printing, fingerprints, corrections, report views and the
 * worker photo download. The constructor reads the connection string, truncates every table the
 * tests touch, reseeds a small fixed set of rows, and logs in as "dist". The login copies the
 * row's table name, district key and division key into clsGeneral's statics, and the lookup
 * methods read those statics. Most queries take their filter as an SQL fragment starting with "
 * and ", and an empty string means no extra filter.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ZalteLin;
using ZalteLin.BusinessObject;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The data classes on the PostgreSQL that scripts/db.sh starts. Each test starts from the same
    /// rows; the statics of clsGeneral are set as a login sets them.
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Shared helper instances; xUnit builds a new test class instance for each test, so these
        /// and the constructor's setup are fresh per test.
        /// </summary>
        readonly clsGeneral gen = new clsGeneral();
        readonly clsBO bo = new clsBO();
        readonly clsRptSmartCard rpt = new clsRptSmartCard();

        public DatabaseTests()
        {
            // The connection string comes from the config file of the assembly holding clsGeneral,
            // not the test runner's. It is set again for every test, so the unreachable value that
            // TableNameLookup_PassesAFailureOn sets cannot reach other tests in this class.
            clsGeneral.ConStr = ConfigurationManager.OpenExeConfiguration(typeof(clsGeneral).Assembly.Location).ConnectionStrings.ConnectionStrings["ConStr"].ConnectionString;
            // The seed has unit 2 (Garhwal office) with district 0, so logging in as "div" gives
            // district 0 and division 1 and widens lookups to the whole division. Hari (UK06003)
            // is in district 11, outside the "dist" login. Ram has block 100 and Sita has block 0.
            // Sita's occupation key 49 comes with a free-text name, and her nominee is filled
            // while Ram's and Hari's are empty.
            gen.ExNonQuery(@"truncate gen_divisionmst, gen_districtmst, gen_municipalblockmst, gen_unitmst, um_usermst, boc_tabledetails, boc_occupationmst,
                acts_areamst, gen_schememst, boc_labourmst, boc_labourfamilydetail, boc_labourrenewalmst, boc_schemeappmst, boc_schemepayment,
                boc_labourfpdetail, smc_dataprocessing, smc_dataprocessingdetail, smc_labdatacorrectionmst;
                insert into gen_divisionmst values (1, 'Garhwal', 32), (2, 'Kumaon', 32);
                insert into gen_districtmst values (10, 'Dehradun', '05', 1, 32), (11, 'Haridwar', '06', 1, 32), (20, 'Nainital', '12', 2, 32);
                insert into gen_municipalblockmst values (100, 'B01', 'Raipur', 'VK', 10), (101, 'M01', 'Rishikesh', 'MB', 10);
                insert into gen_unitmst values (1, 'Dehradun office', 10, 1), (2, 'Garhwal office', 0, 1);
                insert into um_usermst values ('dist', 'pw', 1, 50), ('div', 'pw', 2, 50), ('clerk', 'pw', 1, 10);
                insert into boc_tabledetails values (1, 'boc_labourmst');
                insert into boc_occupationmst values (1, 'Mason'), (49, 'Other');
                insert into acts_areamst values (1, 'Urban');
                insert into gen_schememst values (1, 'Education aid');
                insert into boc_labourmst (labregno, oldlabregno, labourname, fatherhusbname, age, dob, mobileno, gender, dateofreg, photopath,
                    occkey, occothername, labregflag, tempdistkey, mundevblockkey, tempaddress, permaddress, areakey, nominee, nomineerelation) values
                    ('UK05001', 'OLD-1', 'Ram', 'Shyam', 40, '1986-01-02', '9000000001', 'M', '2020-03-04', 'ram.jpg', 1, null, 1, 10, 100, ' Main road ', 'Village', 1, '', ''),
                    ('UK05002', 'OLD-2', 'Sita', 'Mohan', 35, '1991-05-06', '9000000002', 'F', '2021-07-08', 'sita.jpg', 49, 'Painter', 1, 10, 0, 'Hill road', 'Town', 1, 'Gita', 'Sister'),
                    ('UK06003', 'OLD-3', 'Hari', 'Om', 30, '1996-01-01', '9000000003', 'M', '2022-01-01', 'hari.jpg', 1, null, 1, 11, 0, 'Ganga road', 'City', 1, '', '');");
            // Default login for every test; tests that need the division view call Login("div")
            // themselves.
            Login("dist");
        }

        /// <summary>
        /// Returns only the first table of the DataSet that GetData produces; used to read the
        /// report views after they have been rewritten.
        /// </summary>
        DataTable Query(string sql)
        {
            return gen.GetData(sql).Tables[0];
        }

        /// <summary>
        /// Assert.Single fails on zero or several rows, so every use also asserts that the query
        /// returned exactly one row.
        /// </summary>
        static DataRow One(DataTable table)
        {
            return (DataRow)Assert.Single(table.Rows);
        }

        /// <summary>
        /// Reproduces what a login stores. Rows[0] throws when ValidateLogin returns no row, so
        /// only users that pass the login can be given here.
        /// </summary>
        void Login(string user)
        {
            DataRow row = bo.ValidateLogin(user, "pw").Rows[0];
            // TableName picks the labour table that later queries read, and DistrictKey of 0
            // switches lookups to the division.
            clsGeneral.TableName = Convert.ToString(row["tablename"]);
            clsGeneral.DistrictKey = Convert.ToInt32(row["districtkey"]);
            clsGeneral.DivisionKey = Convert.ToInt32(row["divisionkey"]);
        }

        /// <summary>
        /// The default start date is month/day/year and is the same day as the DateTime(2026, 3,
        /// 15) used by the print-list tests. The status number chooses which workflow list the
        /// worker shows up in.
        /// </summary>
        void StartCard(string labRegNo, int status, string started = "03/15/2026")
        {
            gen.ExNonQuery("insert into smc_dataprocessing (labregno, starteddate, status) values ('" + labRegNo + "', '" + started + "', " + status + ")");
        }

        [Fact]
        public void Login_FindsTheOfficeAndItsTable_OnlyForTheRightUserAndPassword()
        {
            DataTable user = bo.ValidateLogin("dist", "pw");
            // unitname and tablename come from joining the user to its unit and the unit to
            // boc_tabledetails.
            Assert.Equal("Dehradun office", user.Rows[0]["unitname"]);
            Assert.Equal("boc_labourmst", user.Rows[0]["tablename"]);
            Assert.Empty(bo.ValidateLogin("dist", "wrong").Rows);
            // clerk has the same password and unit as dist and differs only in its last value, yet
            // must get no row, so that value is part of the login match.
            Assert.Empty(bo.ValidateLogin("clerk", "pw").Rows);
            // Credentials containing quotes and an or-clause must match no user; the check passes
            // only if they are compared as plain values.
            Assert.Empty(bo.ValidateLogin("x' or '1'='1", "x' or '1'='1").Rows);
        }

        [Fact]
        public void LabourDetails_ByNewAndOldNumber_InTheDistrictOrFoundThroughTheDivision()
        {
            DataTable byNew = bo.GetLabourDetails("UK05001", "New");
            Assert.Equal("Ram", byNew.Rows[0]["labourname"]);
            // The stored date 2020-03-04 must come back as the day/month/year text 04/03/2020.
            Assert.Equal("04/03/2020", byNew.Rows[0]["DateofReg"]);
            // The stored ' Main road ' is trimmed and joined by a comma to the block label and the
            // name of block 100; a worker with block 0 gets no such suffix.
            Assert.Equal("Main road,विकासखंड Raipur", byNew.Rows[0]["tempaddress"]);
            Assert.Equal("Urban", byNew.Rows[0]["Area"]);
            // "Old" searches oldlabregno. Sita's occupation is key 49, so shortname carries her
            // free-text occupation, Painter, in place of the master name.
            Assert.Equal("Painter", bo.GetLabourDetails("OLD-2", "Old").Rows[0]["shortname"]);
            // Under the district login a worker from district 11 is not found, even by the correct
            // number.
            Assert.Empty(bo.GetLabourDetails("UK06003", "New").Rows);

            Login("div");
            Assert.Equal(0, clsGeneral.DistrictKey);
            // With DistrictKey 0 the lookup falls back to the division, so Hari in district 11 of
            // division 1 is found by the new number and the old number alike.
            Assert.Equal("Hari", bo.GetLabourDetails("UK06003", "New").Rows[0]["labourname"]);
            Assert.Equal("Hari", bo.GetLabourDetails("OLD-3", "Old").Rows[0]["labourname"]);
            Assert.Empty(bo.GetLabourDetails("UK99999", "New").Rows);
        }

        [Fact]
        public void SchemeLookups_AndTableNames()
        {
            gen.ExNonQuery("insert into boc_schemeappmst (appno, labregno, schemekey, appdate) values ('APP1', 'UK05001', 1, '2026-02-01')");
            // The application number leads through boc_schemeappmst to the worker and the scheme
            // name; AppDate 2026-02-01 becomes 01/02/2026.
            Assert.Equal("Education aid", bo.GetSchemeLabourDetails("APP1", "boc_labourmst").Rows[0]["schemename"]);
            Assert.Equal("01/02/2026", bo.GetSchemeLabourDetails("APP1", "boc_labourmst").Rows[0]["AppDate"]);
            Assert.Equal("Ram", bo.GetLabourDetailsForSchemeBio("UK05001", "New", "boc_labourmst").Rows[0]["labourname"]);
            Assert.Equal("Hari", bo.GetLabourDetailsForSchemeBio("OLD-3", "Old", "boc_labourmst").Rows[0]["labourname"]);
            // District code 05 (Dehradun) resolves to the seeded table name. Code 12 and an
            // unknown application number give an empty string, not an exception.
            Assert.Equal("boc_labourmst", bo.GetTbNameFromDistCode("05"));
            Assert.Equal("boc_labourmst", bo.GetTbNameFromDistCodeForBioProcess("APP1"));
            Assert.Equal("", bo.GetTbNameFromDistCode("12"));
            Assert.Equal("", bo.GetTbNameFromDistCodeForBioProcess("NOAPP"));
        }

        [Fact]
        public void TableNameLookup_PassesAFailureOn()
        {
            // Nothing listens on port 1, and Timeout=2 keeps the failing connect short, so both
            // lookups must throw the provider's error instead of returning a default.
            clsGeneral.ConStr = "Host=127.0.0.1;Port=1;Username=postgres;Timeout=2";
            // ThrowsAny accepts any subclass, since the concrete exception type depends on the
            // data provider.
            Assert.ThrowsAny<System.Data.Common.DbException>(() => bo.GetTbNameFromDistCode("05"));
            Assert.ThrowsAny<System.Data.Common.DbException>(() => bo.GetTbNameFromDistCodeForBioProcess("APP1"));
        }

        [Fact]
        public void Nominee_EmptyIsFilledFromTheFamily_FilledStaysAsItIs()
        {
            // Ram has two family members marked as nominee and one that is not. Sita's nominee is
            // already set in boc_labourmst, so her family row must not replace it.
            gen.ExNonQuery(@"insert into boc_labourfamilydetail (labregno, membername, memberrelation, membergender, memberage, agemonthyear, isnomee) values
                ('UK05001', 'Lakshmi', 'Wife', 'F', 38, 'Years', 1), ('UK05001', 'Raju', 'Son', 'M', 12, 'Years', 1), ('UK05001', 'Baby', 'Daughter', 'F', 6, 'Months', 0),
                ('UK05002', 'Ravi', 'Son', 'M', 10, 'Years', 1)");
            DataTable filled = bo.GetNomineeDetails("UK05001", clsGeneral.TableName);
            // An empty nominee is built from the members flagged isnomee = 1, numbered from 1 and
            // joined with ", "; the daughter flagged 0 is left out. Relations are numbered in the
            // same way.
            Assert.Equal("1-Lakshmi, 2-Raju", filled.Rows[0]["Nominee"]);
            Assert.Equal("1-Wife, 2-Son", filled.Rows[0]["NomineeRelation"]);
            Assert.Equal("Gita", bo.GetNomineeDetails("UK05002", clsGeneral.TableName).Rows[0]["Nominee"]);
            Assert.Empty(bo.GetNomineeDetails("UK99999", clsGeneral.TableName).Rows);
            // The DataSet form also carries contact fields such as the mobile number.
            Assert.Equal("9000000002", bo.GetNomineeDetailsDS("UK05002", clsGeneral.TableName).Tables[0].Rows[0]["MobileNo"]);

            // The argument is a complete WHERE/ORDER BY tail, not an " and " fragment.
            DataTable family = bo.GetDetailData("where LabRegNo='UK05001' order by MemberAge");
            // Age comes back as text ("6", not "6 Months"), and ordering by MemberAge sorts 6, 12,
            // 38 numerically.
            Assert.Equal(new[] { "6", "12", "38" }, family.Rows.Cast<DataRow>().Select(r => (string)r["Age"]));
            // Column case is ignored because PostgreSQL folds unquoted names to lower case.
            Assert.Contains("MemberName", bo.GetFamilyDetailSchema().Columns.Cast<DataColumn>().Select(c => c.ColumnName), StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void Renewals_WithTheirTotalFee()
        {
            // No totalfee is inserted, so GetRenData must compute it: 50 + 10 = 60 for the later
            // renewal and 50 + 0 = 50 for the earlier one.
            gen.ExNonQuery(@"insert into boc_labourrenewalmst (labregno, duration, renewalfee, latefee, renewed, renewaldate, nextduedate) values
                ('UK05001', '1 year', 50, 10, 1, '2025-01-01', '2026-01-01'), ('UK05001', '1 year', 50, 0, 1, '2024-01-01', '2025-01-01')");
            DataTable renewals = bo.GetRenData("UK05001").Tables[0];
            // The expected order puts the earlier renewal (50) before the later one (60), the
            // reverse of insertion order.
            Assert.Equal(new[] { 50m, 60m }, renewals.Rows.Cast<DataRow>().Select(r => (decimal)r["totalfee"]));
            // The column counts are fixed because callers bind grids to these empty schemas.
            Assert.Equal(7, bo.GetSchemaRenData().Tables[0].Columns.Count);
            Assert.Equal(5, bo.GetRenewalDetailSchema().Columns.Count);
        }

        [Fact]
        public void CardWorkflow_ListsEachStage()
        {
            // Status 1 is the processing stage and status 6 the stage listed by GetCardForIssue;
            // later updates move UK05002 to 4 (issue list) and then 5 (receive list).
            StartCard("UK05001", 1);
            StartCard("UK05002", 6);
            Assert.Equal("UK05001", One(bo.GetDataForProcesiing(" and m.LabRegNo='UK05001'"))["LabRegNo"]);
            // With no filter only the status-1 worker is listed, and an unverified row shows "Not
            // Verified".
            Assert.Equal("Not Verified", One(bo.GetDataForProcesiing(""))["Verified"]);
            Assert.Empty(bo.GetSchemaForProcesiing().Rows);
            Assert.Equal("UK05002", One(bo.GetCardForIssue(" and DistrictKey=10"))["LabRegNo"]);
            Assert.Empty(bo.GetdataForIssue(" and DistrictKey=10").Rows);
            gen.ExNonQuery("update smc_dataprocessing set status = 4 where labregno = 'UK05002'");
            Assert.Equal("Dehradun", bo.GetdataForIssue(" and DistrictKey=10").Rows[0]["districtname"]);
            gen.ExNonQuery("update smc_dataprocessing set status = 5 where labregno = 'UK05002'");
            Assert.Single(bo.GetDataForCardReceive(" and DistrictKey=10").Rows);
            Assert.Equal(new[] { "Original", "Duplicate" }, bo.GetCardType().Rows.Cast<DataRow>().Select(r => (string)r[0]));

            // Lists workers of the login's district that have no smc_dataprocessing row yet. Both
            // district-10 workers have been started, so it is empty until the division login
            // reaches Hari in district 11.
            DataTable notStarted = bo.GetDataForProcesiingForLabourMst("");
            Assert.Empty(notStarted.Rows);
            Login("div");
            Assert.Equal("UK06003", One(bo.GetDataForProcesiingForLabourMst(""))["labregno"]);
        }

        [Fact]
        public void PrintRequests_CountedByDistrict_AndListedByBlock()
        {
            // Two district-10 requests at statuses 2 and 3, plus one in district 11 that the
            // district filter must leave out of the count.
            StartCard("UK05001", 2);
            StartCard("UK05002", 3);
            StartCard("UK06003", 2);
            DataTable requests = bo.GetDataForReqPrinting(" and d.DistrictKey=10");
            DataTable shown = bo.GetSchemaForReqPrinting();
            // Merge adds any result column missing from the schema table, so the count of 6 also
            // shows the result has no columns beyond the schema.
            shown.Merge(requests);
            Assert.Equal(6, shown.Columns.Count);
            // total is the number of district-10 requests: Ram and Sita, 2.
            Assert.Equal(2, One(shown)["total"]);

            // The last argument is the block key: 0 lists workers without a block (Sita), and 100
            // lists those in block 100 (Ram).
            DataTable unblocked = bo.GetdataForDistdetailPrint(10, new DateTime(2026, 3, 15), 0);
            Assert.Equal("Sita", One(unblocked)["LabourName"]);
            DataTable block = bo.GetdataForDistdetailPrint(10, new DateTime(2026, 3, 15), 100);
            Assert.Equal("Ram", One(block)["LabourName"]);
            // Cprint counts "Print Card" rows in smc_dataprocessingdetail, going from 0 to 1 after
            // the insert below.
            Assert.Equal(0, block.Rows[0]["Cprint"]);

            gen.ExNonQuery("insert into smc_dataprocessingdetail (labregno, statustext) values ('UK05001', 'Print Card')");
            Assert.Equal(1, bo.GetdataForDistdetailPrint(10, new DateTime(2026, 3, 15), 100).Rows[0]["Cprint"]);
            Assert.Equal("Y", bo.CheckSMCAlreadyPrint("UK05001"));
            Assert.Equal("N", bo.CheckSMCAlreadyPrint("UK05002"));
            // ChkNoInRequest searches the new or the old number according to its second argument;
            // any other value gives "N" even for a number that is in a request.
            Assert.Equal("Y", bo.ChkNoInRequest("UK05001", "New"));
            Assert.Equal("Y", bo.ChkNoInRequest("OLD-1", "Old"));
            Assert.Equal("N", bo.ChkNoInRequest("OLD-2", "Old"));
            Assert.Equal("N", bo.ChkNoInRequest("UK05001", "Other"));

            DataTable cards = bo.GetViewForSMCPrintData(" and m.LabRegNo='UK05002'").Tables[0];
            Assert.Equal("Hill road", One(cards)["tempaddress"]);
        }

        [Fact]
        public void Fingerprints_AreSavedAndFound_AndTheSchemeBiometricStatusSet()
        {
            var fp = new clsFPdata();
            // An empty-template insert, a template stored through InsertSMCData and a second
            // template leave three rows for the worker.
            fp.Save("Insert", "boc_labourfpdetail", "UK05001", "", "dist");
            fp.InsertSMCData("Insert", "UK05001", "FIRST-TEMPLATE", "dist", "boc_labourfpdetail");
            fp.Save("Insert", "boc_labourfpdetail", "UK05001", "SECOND-TEMPLATE", "dist");
            // GetDataForFP returns just the template stored through InsertSMCData, while
            // GetLabourBiometric returns all three rows.
            Assert.Equal("FIRST-TEMPLATE", One(bo.GetDataForFP("UK05001", "boc_labourfpdetail"))["FPData"]);
            Assert.Equal(3, bo.GetLabourBiometric("UK05001", "boc_labourfpdetail").Tables[0].Rows.Count);
            // Delete removes the worker's templates, so GetDataForFP comes back empty.
            fp.Save("Delete", "boc_labourfpdetail", "UK05001", "", "dist");
            Assert.Empty(bo.GetDataForFP("UK05001", "boc_labourfpdetail").Rows);

            // The scheme variant also stores the finger number passed as text, read back in FPNo.
            new clsSchemeFPData().Save("Insert", "UK05002", "SCHEME-TEMPLATE", "dist", "2", "boc_labourfpdetail");
            Assert.Equal("2", bo.GetLabourBiometric("UK05002", "boc_labourfpdetail").Tables[0].Rows[0]["FPNo"]);

            gen.ExNonQuery("insert into boc_schemeappmst (appno, labregno, schemekey) values ('APP2', 'UK05002', 1)");
            // CheckBioProcess gives "N" for an application whose biometric status is not set, "Y"
            // once UpdateSchBiometricStatus sets it to 1, and "" for an unknown application.
            Assert.Equal("N", bo.CheckBioProcess("APP2"));
            bo.UpdateSchBiometricStatus("APP2", 1, "UK05002", "");
            Assert.Equal("Y", bo.CheckBioProcess("APP2"));
            Assert.Equal("", bo.CheckBioProcess("NOAPP"));
            Assert.Equal("APP2", One(bo.GetSchData(" and s.BiometricStatus=1"))["appno"]);
        }

        [Fact]
        public void Correction_HidesTheWorkerFromPrinting_AndIsCounted()
        {
            StartCard("UK05002", 2);
            // An open correction on a worker must both be counted and hide the worker from the
            // print list; deleting it (with a null reason) brings the worker back.
            new clsSMCDataCorrecction().Save("Insert", "UK05002", 10, "Wrong name", "dist");
            // The count comes back as text, "1" or "0".
            Assert.Equal("1", rpt.GetDataFromCorrection("labregno='UK05002'"));
            Assert.Equal("0", rpt.GetDataFromCorrection("labregno='UK05001'"));
            Assert.Empty(bo.GetdataForDistdetailPrint(10, new DateTime(2026, 3, 15), 0).Rows);
            new clsSMCDataCorrecction().Save("Delete", "UK05002", 10, null, "dist");
            Assert.Single(bo.GetdataForDistdetailPrint(10, new DateTime(2026, 3, 15), 0).Rows);
        }

        [Fact]
        public void ReportData_ListsAndAltersTheReportViews()
        {
            // 0 lists every district, and a division key lists only its districts: 2 for division
            // 1.
            Assert.Equal(new[] { "Dehradun", "Haridwar", "Nainital" }, rpt.GetAllDistrict(0).Rows.Cast<DataRow>().Select(r => (string)r["DistrictName"]));
            Assert.Equal(2, rpt.GetAllDistrict(1).Rows.Count);
            Assert.Equal(2, rpt.GetAllDivision().Rows.Count);
            // Entries are shown as code-name. "MB" restricts the list to that block type, leaving
            // only Rishikesh, while "" keeps both.
            Assert.Equal("B01-Raipur", rpt.GetAllBlockNagarNigam(10, "").Rows[0]["BlockNagarNigam"]);
            Assert.Equal("M01-Rishikesh", One(rpt.GetAllBlockNagarNigam(10, "MB"))["BlockNagarNigam"]);

            StartCard("UK05001", 3);
            StartCard("UK05002", 3);
            // Ram gets a family member, a renewal with its total, and scheme application 9 with a
            // payment, so each report view below has a row for him; Sita gets none of these.
            gen.ExNonQuery(@"insert into smc_dataprocessingdetail (labregno, statustext, currentdate) values ('UK05001', 'Print Card', '2026-03-16'), ('UK05002', 'Print Card', '2026-03-16');
                insert into boc_labourfamilydetail (labregno, membername, memberrelation, membergender, memberage, agemonthyear, districtkey, divisionkey) values ('UK05001', 'Raju', 'Son', 'M', 12, 'Years', 10, 1);
                insert into boc_labourrenewalmst (labregno, duration, renewalfee, latefee, totalfee, districtkey, divisionkey) values ('UK05001', '1 year', 50, 0, 50, 10, 1);
                insert into boc_schemeappmst (schemeappkey, appno, labregno, schemekey) values (9, 'APP9', 'UK05001', 1);
                insert into boc_schemepayment (schemeappkey, labregno, paymentamt, installmentno, districtkey, divisionkey) values (9, 'UK05001', 1000, 1, 10, 1)");
            Assert.Equal("Print Card", rpt.GetSmartCardStatus(" and m.LabRegNo='UK05001'").Rows[0]["StatusText"]);
            // The detail's date 2026-03-16 comes back as 16/03/2026.
            Assert.Equal("16/03/2026", rpt.GetSmartCardStatus(" and m.LabRegNo='UK05001'").Rows[0]["CurrentDate"]);

            // Each View/Alter call rewrites a database view from the dd/MM/yyyy range, district,
            // division and worker number, and the test then reads the view. An empty or null
            // worker number means no worker filter.
            rpt.ViewSMCLaborDetail("01/03/2026", "31/03/2026", 10, 0, "UK05001");
            // photopath comes back as the stored file name prefixed with the photo server's upload
            // folder.
            Assert.Equal("http://labour.example/UploadFiles/BOCWPhoto/ram.jpg", Query("select photopath from ViewRepSMC_LabourDetail").Rows.Cast<DataRow>().Single()[0]);
            rpt.ViewSMCLaborDetail("01/03/2026", "31/03/2026", 0, 1, null);
            // Division 1 with no worker filter gives Ram and Sita; Hari has no card started.
            Assert.Equal(2, Query("select * from ViewRepSMC_LabourDetail").Rows.Count);
            // An April range holds neither the March start nor the March print, so the view is
            // empty.
            rpt.ViewSMCLaborDetail("01/04/2026", "30/04/2026", 0, 0, null);
            Assert.Empty(Query("select * from ViewRepSMC_LabourDetail").Rows);
            rpt.ViewSMCLaborFamilyDetail("01/03/2026", "31/03/2026", 10, 0, "UK05001");
            // The family age is joined with its unit: 12 and Years become "12 Years".
            Assert.Equal("12 Years", Query("select age from ViewRepSMC_LabourFamilyDetail").Rows[0][0]);
            // Calls without an assertion only have to rebuild their view without an error.
            rpt.ViewSMCLaborFamilyDetail("01/03/2026", "31/03/2026", 0, 1, "");
            rpt.ViewSMCLaborSchemeDetail("01/03/2026", "31/03/2026", 10, 0, "UK05001");
            Assert.Equal("Education aid", One(Query("select * from ViewRepSMC_LabourSchemeDetail"))["SchemeName"]);
            rpt.ViewSMCLaborSchemeDetail("01/03/2026", "31/03/2026", 0, 1, "UK05002");
            // Sita has no scheme application, so the view is empty.
            Assert.Empty(Query("select * from ViewRepSMC_LabourSchemeDetail").Rows);
            rpt.ViewSMCLaborRenewalDetail("01/03/2026", "31/03/2026", 10, 0, "UK05001");
            Assert.Single(Query("select * from ViewRepSMC_LabourRenewalDetail").Rows);
            rpt.ViewSMCLaborRenewalDetail("01/03/2026", "31/03/2026", 0, 1, "");
            rpt.ViewSMCLaborBioDetail("01/03/2026", "31/03/2026", 10, 0, "UK05001", "boc_labourfpdetail");
            rpt.ViewSMCGetSMCStatus("01/03/2026", "31/03/2026", 10, 1, "UK05002");
            Assert.Equal("Sita", Query("select labourname from ViewRepSMC_GetSMCStatus").Rows.Cast<DataRow>().Single()[0]);
            // A second labour table is made because the status view must also read workers from
            // labour tables other than boc_labourmst. It is dropped first because the
            // constructor's truncate does not cover it. Registering it under key 2 lets the
            // division-2 query reach Gopal in district 20.
            gen.ExNonQuery(@"drop table if exists boc_labourmst_ind; create table boc_labourmst_ind (like boc_labourmst including defaults);
                insert into boc_tabledetails values (2, 'boc_labourmst_ind');
                insert into boc_labourmst_ind (labregno, labourname, occkey, tempdistkey) values ('UK12004', 'Gopal', 1, 20)");
            StartCard("UK12004", 1);
            rpt.ViewSMCGetSMCStatus("01/03/2026", "31/03/2026", 0, 2, null);
            Assert.Equal("Gopal", Query("select labourname from ViewRepSMC_GetSMCStatus").Rows.Cast<DataRow>().Single()[0]);
            rpt.ViewSMCGetSMCStatus("01/03/2026", "31/03/2026", 0, 0, null);
            // Without district or division the view covers both labour tables: Ram, Sita and
            // Gopal, while Hari has no card started.
            Assert.Equal(3, Query("select * from ViewRepSMC_GetSMCStatus").Rows.Count);

            Assert.Equal(2, rpt.AlterViewRepSMC_DataProcessing("01/03/2026", "31/03/2026", 10, 0, "").Tables[0].Rows.Count);
            Assert.Equal("Ram", One(rpt.AlterViewRepSMC_DataProcessing("01/03/2026", "31/03/2026", 0, 1, "UK05001").Tables[0])["labourname"]);
            // Division 1 has two printed cards; district 11 has none.
            Assert.Equal(2, One(rpt.AlterViewRepSMC_PrintedDataSummary("01/03/2026", "31/03/2026", 0, 1, "").Tables[0])["total"]);
            Assert.Empty(rpt.AlterViewRepSMC_PrintedDataSummary("01/03/2026", "31/03/2026", 11, 0, "").Tables[0].Rows);

            Assert.Equal("B01-Raipur", One(rpt.ViewSMCBlockWisePrintCard("01/03/2026", "31/03/2026", 10, 100, "").Tables[0])["BlockName"]);
            // Date fields left as "  /  /" put no limit on dates, so both printed district-10
            // cards are listed.
            Assert.Equal(2, rpt.ViewSMCBlockWisePrintCard("  /  /", "  /  /", 10, 0, null).Tables[0].Rows.Count);
            Assert.Single(rpt.ViewSMCBlockWisePrintCard("01/03/2026", "31/03/2026", 0, 0, "UK05002").Tables[0].Rows);
        }

        [Fact]
        public async Task WorkerPhoto_IsDownloadedFromThePhotoServer()
        {
            // The run's http_proxy setting (scripts/test.sh) points the photo host at this server.
            Uri proxy = new Uri(Environment.GetEnvironmentVariable("http_proxy"));
            byte[] photo = { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 1, 2, 3 };
            // Listens only on loopback; a single request is served.
            TcpListener server = new TcpListener(IPAddress.Loopback, proxy.Port);
            server.Start();
            try
            {
                // Serves one request on a worker thread and returns its request line, so the test
                // can check what URL the download asked for.
                Task<string> serve = Task.Run(() =>
                {
                    using (TcpClient client = server.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        StreamReader reader = new StreamReader(stream);
                        string requestLine = reader.ReadLine();
                        // Skips the request headers up to the blank line that ends them.
                        while (reader.ReadLine() != "") { }
                        // Content-Length tells the client where the body ends.
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + photo.Length + "\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(photo, 0, photo.Length);
                        return requestLine;
                    }
                });
                // GIFToJPG saves under D:, so that folder is created first for the save to
                // succeed.
                Directory.CreateDirectory("D:");
                string saved = clsBO.GIFToJPG("worker7.gif");
                // The request line goes through the proxy, so it carries the absolute URL of the
                // photo under the upload folder.
                Assert.Equal("GET http://worker-photos.example/UploadFiles/BOCWPhoto/worker7.gif HTTP/1.1", await serve);
                Assert.Equal("D:\\worker7.gif", saved);
                // The file holds exactly the bytes the server sent.
                Assert.Equal(photo, File.ReadAllBytes(saved));
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                server.Stop();
            }
        }
    }
}
