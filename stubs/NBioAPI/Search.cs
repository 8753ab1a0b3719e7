// Part of the stand-in for the fingerprint device's vendor SDK: the 1:N engines IndexSearch and
// NSearch, over one kind of in-memory database of (user id, finger id, sample number, template).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NITGEN.SDK.NBioBSP
{
    internal class Entry
    {
        public uint ID;
        public byte FingerID;
        public byte SampleNumber;
        public Template Template;
    }

    /// <summary>
    /// The database both engines keep; the codes they answer with differ. Every call but InitEngine
    /// needs the engine started.
    /// </summary>
    public abstract class SearchEngine
    {
        public class FP_INFO
        {
            public uint ID;
            public byte FingerID;
            public byte SampleNumber;
        }

        private readonly uint initFail, saveFail, loadFail, identifyFail, invalidId;
        private List<Entry> entries;

        internal SearchEngine(uint initFail, uint saveFail, uint loadFail, uint identifyFail, uint invalidId)
        {
            this.initFail = initFail;
            this.saveFail = saveFail;
            this.loadFail = loadFail;
            this.identifyFail = identifyFail;
            this.invalidId = invalidId;
        }

        public uint InitEngine()
        {
            entries = new List<Entry>();
            return NBioAPI.Error.NONE;
        }

        public uint TerminateEngine()
        {
            entries = null;
            return NBioAPI.Error.NONE;
        }

        private uint Started()
        {
            return entries == null ? initFail : NBioAPI.Error.NONE;
        }

        private uint Read(object input, out Template template)
        {
            template = null;
            uint ret = Started();
            return ret != NBioAPI.Error.NONE ? ret : Template.Read(input, out template);
        }

        /// <summary>
        /// A template holds one finger, so it becomes one sample, numbered one past the highest
        /// sample of that user's finger.
        /// </summary>
        internal uint Add(object input, uint userId, out Entry[] added)
        {
            Template template;
            added = new Entry[0];
            uint ret = Read(input, out template);
            if (ret != NBioAPI.Error.NONE)
                return ret;
            // Each call adds one entry with finger id 0 here, unlike the SDK's AddFIR, which adds
            // an entry for every finger and sample the FIR holds.
            Entry entry = new Entry { ID = userId, FingerID = 0, SampleNumber = (byte)entries.Where(e => e.ID == userId && e.FingerID == 0).Select(e => e.SampleNumber + 1).DefaultIfEmpty(0).Max(), Template = template };
            entries.Add(entry);
            added = new[] { entry };
            return ret;
        }

        /// <summary>
        /// The candidates at or above a security level, best first.
        /// </summary>
        internal uint Search(object input, uint securityLevel, out Entry[] found)
        {
            Template template;
            found = new Entry[0];
            uint ret = Read(input, out template);
            if (ret != NBioAPI.Error.NONE)
                return ret;
            found = entries.Where(e => template.Matches(e.Template, securityLevel)).OrderByDescending(e => template.Score(e.Template)).ToArray();
            return ret;
        }

        internal uint Identify(object input, uint securityLevel, out Entry best)
        {
            Entry[] found;
            uint ret = Search(input, securityLevel, out found);
            best = found.FirstOrDefault();
            return ret == NBioAPI.Error.NONE && best == null ? identifyFail : ret;
        }

        public uint CheckDataExist(FP_INFO FpInfo, out bool Exist)
        {
            Exist = entries != null && entries.Any(e => e.ID == FpInfo.ID && e.FingerID == FpInfo.FingerID && e.SampleNumber == FpInfo.SampleNumber);
            return Started();
        }

        public uint GetDataCount(out uint DataCount)
        {
            DataCount = entries == null ? 0 : (uint)entries.Count;
            return Started();
        }

        public uint ClearDB()
        {
            uint ret = Started();
            if (ret == NBioAPI.Error.NONE)
                entries.Clear();
            return ret;
        }

        private uint Remove(Func<Entry, bool> which)
        {
            uint ret = Started();
            if (ret != NBioAPI.Error.NONE)
                return ret;
            return entries.RemoveAll(e => which(e)) == 0 ? invalidId : ret;
        }

        public uint RemoveData(uint UserID, byte FingerID, byte SampleNumber)
        {
            return Remove(e => e.ID == UserID && e.FingerID == FingerID && e.SampleNumber == SampleNumber);
        }

        public uint RemoveData(FP_INFO FpInfo)
        {
            return RemoveData(FpInfo.ID, FpInfo.FingerID, FpInfo.SampleNumber);
        }

        public uint RemoveUser(uint nUserID)
        {
            return Remove(e => e.ID == nUserID);
        }

        /// <summary>
        /// One line an entry: user id, finger id, sample number and the template as a text FIR.
        /// </summary>
        public uint SaveDBToFile(string path)
        {
            uint ret = Started();
            if (ret != NBioAPI.Error.NONE)
                return ret;
            try
            {
                File.WriteAllLines(path, entries.Select(e => e.ID + " " + e.FingerID + " " + e.SampleNumber + " " + e.Template.ToText(NBioAPI.Type.FIR_FORMAT.STANDARD)));
                return ret;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return saveFail;
            }
        }

        /// <summary>
        /// Adds the entries of a saved database to this one.
        /// </summary>
        public uint LoadDBFromFile(string path)
        {
            uint ret = Started();
            if (ret != NBioAPI.Error.NONE)
                return ret;
            List<Entry> loaded = new List<Entry>();
            try
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split(' ');
                    Template template;
                    if (parts.Length != 4 || Template.Read(new NBioAPI.Type.FIR_TEXTENCODE { TextFIR = parts[3] }, out template) != NBioAPI.Error.NONE)
                        return loadFail;
                    loaded.Add(new Entry { ID = uint.Parse(parts[0]), FingerID = byte.Parse(parts[1]), SampleNumber = byte.Parse(parts[2]), Template = template });
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is FormatException || ex is OverflowException)
            {
                return loadFail;
            }
            entries.AddRange(loaded);
            return ret;
        }
    
        private static FP_INFO Info(Entry e)
        {
            return e == null ? null : new FP_INFO { ID = e.ID, FingerID = e.FingerID, SampleNumber = e.SampleNumber };
        }

        public uint AddFIR(object CapturedFIR, uint UserID, out FP_INFO[] SampleInfo)
        {
            Entry[] added;
            uint ret = Add(CapturedFIR, UserID, out added);
            SampleInfo = added.Select(Info).ToArray();
            return ret;
        }

        public uint IdentifyData(object CapturedFIR, uint SecuLevel, out FP_INFO FpInfo)
        {
            Entry best;
            uint ret = Identify(CapturedFIR, SecuLevel, out best);
            FpInfo = Info(best);
            return ret;
        }
    }

    public partial class NBioAPI
    {
        public class IndexSearch : SearchEngine
        {
            public struct INIT_INFO_0
            {
                public uint StructureType;
            }

            public class CALLBACK_INFO_0
            {
            }

            private INIT_INFO_0 initInfo;

            public IndexSearch(NBioAPI NBioBSP)
                : base(Error.INDEXSEARCH_INIT_FAIL, Error.INDEXSEARCH_SAVE_DB, Error.INDEXSEARCH_LOAD_DB, Error.INDEXSEARCH_IDENTIFY_FAIL, Error.FUNCTION_FAIL)
            {
            }

            public uint GetInitInfo(out INIT_INFO_0 InitInfo0) { InitInfo0 = initInfo; return Error.NONE; }
            public uint SetInitInfo(INIT_INFO_0 InitInfo0) { initInfo = InitInfo0; return Error.NONE; }

            /// <summary>
            /// CallbackInfo is ignored: this stub calls no callback during the search, unlike the
            /// SDK.
            /// </summary>
            public uint IdentifyData(object CapturedFIR, uint SecuLevel, out FP_INFO FpInfo, CALLBACK_INFO_0 CallbackInfo)
            {
                return IdentifyData(CapturedFIR, SecuLevel, out FpInfo);
            }
        }

        public class NSearch : SearchEngine
        {
            public class CANDIDATE
            {
                public uint ID;
                public byte FingerID;
                public uint ConfidenceLevel;
            }

            public struct INIT_INFO_0
            {
                public uint StructureType;
                public uint MaxCandidateNumber;
            }

            private INIT_INFO_0 initInfo = new INIT_INFO_0 { MaxCandidateNumber = 10 };

            public NSearch(NBioAPI NBioBSP)
                : base(Error.NSEARCH_INIT_FAIL, Error.NSEARCH_SAVE_DB, Error.NSEARCH_LOAD_DB, Error.NSEARCH_IDENTIFY_FAIL, Error.NSEARCH_INVALID_ID)
            {
            }

            public uint GetInitInfo(out INIT_INFO_0 InitInfo0) { InitInfo0 = initInfo; return Error.NONE; }
            public uint SetInitInfo(INIT_INFO_0 InitInfo0) { initInfo = InitInfo0; return Error.NONE; }

            /// <summary>
            /// An IndexSearch database file loads as it is: both engines keep the same entries.
            /// </summary>
            public uint ImportIndexSearchDB(string szFilepath) { return LoadDBFromFile(szFilepath); }

            /// <summary>
            /// Candidates are the entries at the lowest security level or above, best first, at
            /// most MaxCandidateNumber; the confidence is the match score.
            /// </summary>
            public uint SearchData(object CapturedFIR, out CANDIDATE[] Candidate)
            {
                Entry[] found;
                Template captured;
                uint ret = Search(CapturedFIR, 1, out found);
                Template.Read(CapturedFIR, out captured);
                Candidate = found.Take((int)initInfo.MaxCandidateNumber)
                    .Select(e => new CANDIDATE { ID = e.ID, FingerID = e.FingerID, ConfidenceLevel = (uint)captured.Score(e.Template) }).ToArray();
                return ret;
            }
        }
    }
}
