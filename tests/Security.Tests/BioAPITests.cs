using System;
using System.IO;
using System.Text;
using NITGEN.SDK.NBioBSP;
using RenbeVex.SDK.BioEnBSP;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The finger on the stand-in sensor is a process-wide setting, so these tests share one class
    /// and run one at a time.
    /// </summary>
    public class BioAPITests
    {
        const uint NONE = BioAPI.Error.NONE;
        /// <summary>
        /// xUnit builds a new instance of the class for each fact, so every test gets its own
        /// BioAPI; the sensor's environment variable is all the tests share.
        /// </summary>
        readonly BioAPI bio = new BioAPI();

        /// <summary>
        /// Writes the finger text to a fresh temp file and points BIOAPI_FINGER at it. Null deletes
        /// the variable instead, which leaves no finger on the sensor, as the capture-timeout test
        /// needs.
        /// </summary>
        static void Put(string finger)
        {
            string path = null;
            if (finger != null)
            {
                path = Path.GetTempFileName();
                File.WriteAllText(path, finger);
            }
            Environment.SetEnvironmentVariable("BIOAPI_FINGER", path);
        }

        /// <summary>
        /// Places the finger, then enrolls it with the payload. The default payload "worker" is the
        /// one the enroll test reads back through VerifyMatch.
        /// </summary>
        NBioAPI.Type.HFIR Enroll(string finger, string payload = "worker")
        {
            Put(finger);
            NBioAPI.Type.HFIR template;
            Assert.Equal(NONE, bio.Enroll(out template, new NBioAPI.Type.FIR_PAYLOAD { Data = payload }));
            return template;
        }

        /// <summary>
        /// Places the finger, then captures it without a payload and asserts success, returning the
        /// captured handle.
        /// </summary>
        NBioAPI.Type.HFIR Capture(string finger)
        {
            Put(finger);
            NBioAPI.Type.HFIR captured;
            Assert.Equal(NONE, bio.Capture(out captured));
            return captured;
        }

        /// <summary>
        /// Two different finger texts of the same length, 41 characters each; the tests expect each
        /// one to match only itself.
        /// </summary>
        const string FingerA = "whorl with fourteen ridges, core at three";
        const string FingerB = "arch with nine ridges and a delta at base";

        [Fact]
        public void Device_EnumeratesOpensReportsAndCloses()
        {
            uint count; short[] ids; NBioAPI.Type.DEVICE_INFO_EX[] infos;
            Assert.Equal(NONE, bio.EnumerateDevice(out count, out ids, out infos));
            // Exactly one device is expected, and its id is used for every later device call in
            // this test.
            Assert.Equal(1u, count);
            Assert.Equal(NONE, bio.OpenDevice(ids[0]));
            Assert.Equal(ids[0], bio.GetOpenedDeviceID());
            NBioAPI.Type.DEVICE_INFO_0 info;
            Assert.Equal(NONE, bio.GetDeviceInfo(ids[0], out info));
            // Brightness is changed, written and read again, so the test checks that SetDeviceInfo
            // keeps the value.
            info.Brightness = 80;
            Assert.Equal(NONE, bio.SetDeviceInfo(ids[0], info));
            bio.GetDeviceInfo(ids[0], out info);
            Assert.Equal(80u, info.Brightness);
            bool present;
            // CheckFinger sees a finger only because Put has just pointed the sensor at FingerA.
            Put(FingerA);
            Assert.Equal(NONE, bio.CheckFinger(out present));
            Assert.True(present);
            byte data;
            // Writes the byte 42 under 7 and expects the same byte to come back from a read under
            // 7.
            Assert.Equal(NONE, bio.WriteDataToDevice(7, 42));
            Assert.Equal(NONE, bio.ReadDataFromDevice(7, out data));
            Assert.Equal(42, data);
            Assert.Equal(NONE, bio.CloseDevice(ids[0]));
            // Once the device is closed, the same read must fail with DEVICE_NOT_OPENED rather
            // than return the stored byte.
            Assert.Equal((uint)BioAPI.Error.DEVICE_NOT_OPENED, bio.ReadDataFromDevice(7, out data));
        }

        [Fact]
        public void Enroll_GivesTheTemplateAsFirTextAndHeader_AndProcessing()
        {
            // The result is not checked, because this test is about templates and not the device.
            bio.OpenDevice(NBioAPI.Type.DEVICE_ID.AUTO);
            NBioAPI.Type.HFIR template = Enroll(FingerA);
            NBioAPI.Type.FIR fir; NBioAPI.Type.FIR_TEXTENCODE text; NBioAPI.Type.FIR_HEADER header;
            Assert.Equal(NONE, bio.GetFIRFromHandle(template, out fir));
            Assert.Equal(NONE, bio.GetTextFIRFromHandle(template, out text, false));
            Assert.Equal(NONE, bio.GetHeaderFromHandle(template, out header));
            // The header must describe the same data that the full FIR carries.
            Assert.Equal((uint)fir.Data.Length, header.DataLength);
            Assert.Equal((ushort)NBioAPI.Type.FIR_PURPOSE.ENROLL, header.Purpose);
            bool same;
            NBioAPI.Type.FIR_PAYLOAD payload = new NBioAPI.Type.FIR_PAYLOAD();
            // Matching the text form against the binary form of one template shows that both
            // encode it. The empty payload object is filled with the enrolled payload.
            Assert.Equal(NONE, bio.VerifyMatch(text, fir, out same, payload));
            Assert.True(same);
            Assert.Equal("worker", payload.Data);

            NBioAPI.Type.HFIR processed, created;
            // An enrolled template already counts as processed, so Process refuses it; a fresh
            // capture is processed instead.
            Assert.Equal((uint)BioAPI.Error.ALREADY_PROCESSED, bio.Process(template, out processed));
            NBioAPI.Type.HFIR captured = Capture(FingerA);
            Assert.Equal(NONE, bio.Process(captured, out processed));
            // Joins the processed capture with the enrolled template under a new payload. The
            // result is expected to carry the PROCESSED data type.
            Assert.Equal(NONE, bio.CreateTemplate(processed, template, out created, new NBioAPI.Type.FIR_PAYLOAD { Data = "again" }));
            bio.GetHeaderFromHandle(created, out header);
            Assert.Equal((ushort)NBioAPI.Type.FIR_DATA_TYPE.PROCESSED, header.DataType);
        }

        [Fact]
        public void Verify_MatchesTheSameFingerOnly()
        {
            bio.OpenDevice(NBioAPI.Type.DEVICE_ID.AUTO);
            NBioAPI.Type.HFIR template = Enroll(FingerA);
            bool match;
            // Verify captures from the sensor itself, so calling Put alone changes the finger it
            // compares with the template.
            Put(FingerA);
            Assert.Equal(NONE, bio.Verify(template, out match, null));
            Assert.True(match);
            Put(FingerB);
            Assert.Equal(NONE, bio.Verify(template, out match, null));
            Assert.False(match);
            Assert.Equal(NONE, bio.VerifyMatchEx(Capture(FingerB), template, out match, null, new NBioAPI.Type.MATCH_OPTION_0()));
            Assert.False(match);
            // The same check done through INPUT_FIR wrappers in HANDLE form, with a fresh capture
            // of the enrolled finger on one side.
            var input = new NBioAPI.Type.INPUT_FIR { Form = NBioAPI.Type.INPUT_FIR_FORM.HANDLE, InputFIR = { FIRinBSP = Capture(FingerA) } };
            Assert.Equal(NONE, bio.VerifyMatch(input, new NBioAPI.Type.INPUT_FIR { Form = NBioAPI.Type.INPUT_FIR_FORM.HANDLE, InputFIR = { FIRinBSP = template } }, out match, null));
            Assert.True(match);
        }

        [Fact]
        public void IndexSearch_IdentifiesCountsRemovesSavesAndLoads()
        {
            bio.OpenDevice(NBioAPI.Type.DEVICE_ID.AUTO);
            var search = new BioAPI.IndexSearch(bio);
            NBioAPI.IndexSearch.FP_INFO[] samples; NBioAPI.IndexSearch.FP_INFO found;
            // Before InitEngine the engine is not started, so even a valid template is refused
            // with INDEXSEARCH_INIT_FAIL.
            Assert.Equal((uint)BioAPI.Error.INDEXSEARCH_INIT_FAIL, search.AddFIR(Enroll(FingerA), 1, out samples));
            Assert.Equal(NONE, search.InitEngine());
            Assert.Equal(NONE, search.AddFIR(Enroll(FingerA), 1, out samples));
            Assert.Equal(NONE, search.AddFIR(Enroll(FingerB), 2, out samples));
            // A capture of FingerB at security level 5 must identify user 2 and not user 1, who
            // holds FingerA.
            Assert.Equal(NONE, search.IdentifyData(Capture(FingerB), 5, out found, null));
            Assert.Equal(2u, found.ID);
            bool exist; uint count;
            // samples now holds the result of the last AddFIR, which is user 2's sample.
            Assert.Equal(NONE, search.CheckDataExist(samples[0], out exist));
            Assert.True(exist);
            string file = Path.GetTempFileName();
            // The file is saved while both users are present, so it keeps two entries for the
            // reload below.
            Assert.Equal(NONE, search.SaveDBToFile(file));
            Assert.Equal(NONE, search.RemoveUser(2));
            Assert.Equal((uint)BioAPI.Error.INDEXSEARCH_IDENTIFY_FAIL, search.IdentifyData(Capture(FingerB), 5, out found, null));
            // User 1 has a single sample, finger 0 and sample 0. Removing it after user 2 has gone
            // leaves the database empty.
            Assert.Equal(NONE, search.RemoveData(1, 0, 0));
            search.GetDataCount(out count);
            Assert.Equal(0u, count);
            // Loading adds the two saved entries back into the empty database.
            Assert.Equal(NONE, search.LoadDBFromFile(file));
            search.GetDataCount(out count);
            Assert.Equal(2u, count);
            // A file that does not exist gives INDEXSEARCH_LOAD_DB.
            Assert.Equal((uint)BioAPI.Error.INDEXSEARCH_LOAD_DB, search.LoadDBFromFile(file + ".missing"));
        }

        [Fact]
        public void NSearch_SearchesCandidatesAndImportsIndexSearchDB()
        {
            bio.OpenDevice(NBioAPI.Type.DEVICE_ID.AUTO);
            var index = new BioAPI.IndexSearch(bio);
            index.InitEngine();
            NBioAPI.IndexSearch.FP_INFO[] samples;
            // The results are not checked; this only writes a database file that holds user 7 with
            // FingerA.
            index.AddFIR(Enroll(FingerA), 7, out samples);
            string file = Path.GetTempFileName();
            index.SaveDBToFile(file);

            var search = new BioAPI.NSearch(bio);
            Assert.Equal(NONE, search.InitEngine());
            // The file written by IndexSearch must load into NSearch as it is.
            Assert.Equal(NONE, search.ImportIndexSearchDB(file));
            Assert.Equal(NONE, search.AddFIR(Enroll(FingerB), 8, out samples));
            NBioAPI.NSearch.CANDIDATE[] candidates; NBioAPI.NSearch.FP_INFO found;
            Assert.Equal(NONE, search.SearchData(Capture(FingerA), out candidates));
            // Only user 7 is expected among the candidates, even though user 8 is also stored.
            // Confidence is 100 because the captured finger is the enrolled one.
            Assert.Equal(7u, Assert.Single(candidates).ID);
            Assert.Equal(100u, candidates[0].ConfidenceLevel);
            Assert.Equal(NONE, search.IdentifyData(Capture(FingerB), 5, out found));
            Assert.Equal(8u, found.ID);
            // Removing a user who was never added is an error, not a silent no-op.
            Assert.Equal((uint)BioAPI.Error.NSEARCH_INVALID_ID, search.RemoveUser(99));
        }

        [Fact]
        public void Export_RoundTripsFDxImageAndOpaqueForms()
        {
            bio.OpenDevice(NBioAPI.Type.DEVICE_ID.AUTO);
            NBioAPI.Type.HFIR template = Enroll(FingerA);
            var export = new BioAPI.Export(bio);
            NBioAPI.Export.EXPORT_DATA fdx; NBioAPI.Export.EXPORT_AUDIT_DATA image; NBioAPI.Type.FIR fir;
            NBioAPI.Type.HFIR fromFdx, fromImage, fromOpaque;
            // Each export is followed by its matching import. FDx uses the ISO minutiae type, the
            // image goes through the audit form, and the raw FIR data is fed in as BioAPI opaque
            // data.
            Assert.Equal(NONE, export.NBioBSPToFDx(template, out fdx, NBioAPI.Type.MINCONV_DATA_TYPE.MINCONV_TYPE_ISO));
            Assert.Equal(NONE, export.ImportDataToNBioBSP(fdx, NBioAPI.Type.FIR_PURPOSE.VERIFY, out fromFdx));
            Assert.Equal(NONE, export.NBioBSPToImage(template, out image));
            Assert.Equal(NONE, export.ImageToNBioBSP(image, out fromImage));
            bio.GetFIRFromHandle(template, out fir);
            Assert.Equal(NONE, export.ImportBioAPIOpaqueToFIRHandle(fir.Data, out fromOpaque));
            // Every form that came back must still verify against the original enrolled template.
            foreach (NBioAPI.Type.HFIR back in new[] { fromFdx, fromImage, fromOpaque })
            {
                bool match;
                Assert.Equal(NONE, bio.VerifyMatch(back, template, out match, null));
                Assert.True(match);
            }
        }

        [Fact]
        public void ErrorTextVersionAndInitInfo()
        {
            Assert.Equal("No error", BioAPI.Error.GetErrorDescription(NONE));
            // CAPTURE_TIMEOUT is expected to fall in the error group the description names "User
            // interface".
            Assert.Contains("User interface", BioAPI.Error.GetErrorDescription(BioAPI.Error.CAPTURE_TIMEOUT));
            NBioAPI.Type.VERSION version;
            Assert.Equal(NONE, bio.GetVersion(out version));
            NBioAPI.Type.INIT_INFO_0 init;
            Assert.Equal(NONE, bio.GetInitInfo(out init));
            // The security level is raised to 9 and read back, to show SetInitInfo keeps it.
            init.SecurityLevel = 9;
            Assert.Equal(NONE, bio.SetInitInfo(init));
            bio.GetInitInfo(out init);
            Assert.Equal(9u, init.SecurityLevel);
        }

        [Fact]
        public void Capture_FailsOnClosedDeviceWrongIdAndNoFinger()
        {
            NBioAPI.Type.HFIR captured;
            Put(FingerA);
            // With no device open, capture fails even though a finger is placed.
            Assert.Equal((uint)BioAPI.Error.DEVICE_NOT_OPENED, bio.Capture(out captured));
            // Id 3 is not the enumerated device, so opening fails; closing with id 3 fails the
            // same way while AUTO is open.
            Assert.Equal((uint)BioAPI.Error.WRONG_DEVICE_ID, bio.OpenDevice(3));
            Assert.Equal(NONE, bio.OpenDevice(NBioAPI.Type.DEVICE_ID.AUTO));
            Assert.Equal((uint)BioAPI.Error.WRONG_DEVICE_ID, bio.CloseDevice(3));
            // With no finger on the sensor, capture ends in CAPTURE_TIMEOUT.
            Put(null);
            Assert.Equal((uint)BioAPI.Error.CAPTURE_TIMEOUT, bio.Capture(out captured));
        }
    }
}
