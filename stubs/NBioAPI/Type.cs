// Part of the stand-in for the fingerprint device's vendor SDK: its own type set, separate from
// BioAPI.Type.
using System;

namespace NITGEN.SDK.NBioBSP
{
    public partial class NBioAPI
    {
        public class Type
        {
            public class DEVICE_ID
            {
                public const short NONE = 0;
                public const short AUTO = 255;
            }

            public struct DEVICE_INFO_0
            {
                public uint StructureType;
                public uint ImageWidth;
                public uint ImageHeight;
                public uint Brightness;
                public uint Contrast;
                public uint Gain;
            }

            public struct DEVICE_INFO_EX
            {
                public short NameID;
                public string Name;
            }

            public struct INIT_INFO_0
            {
                public uint StructureType;
                public uint MaxFingersForEnroll;
                public uint SamplesPerFinger;
                public uint DefaultTimeout;
                public uint SecurityLevel;
            }

            public struct VERSION
            {
                public uint Major;
                public uint Minor;
            }

            public enum FIR_PURPOSE
            {
                VERIFY = 1,
                IDENTIFY = 2,
                ENROLL = 3,
                AUDIT = 6
            }

            public enum FIR_FORMAT
            {
                STANDARD = 1
            }

            public enum FIR_DATA_TYPE
            {
                RAW = 0,
                INTERMEDIATE = 1,
                PROCESSED = 2
            }

            public enum MINCONV_DATA_TYPE
            {
                MINCONV_TYPE_FDU = 1,
                MINCONV_TYPE_ISO = 0x24
            }

            public struct FIR_HEADER
            {
                public uint Length;
                public uint DataLength;
                public ushort Version;
                public ushort DataType;
                public ushort Purpose;
                public ushort Quality;
            }

            public class FIR
            {
                public FIR_HEADER Header;
                public uint Format;
                public byte[] Data;
            }

            public class FIR_TEXTENCODE
            {
                public bool IsWideChar;
                public string TextFIR;
            }

            /// <summary>
            /// A handle to a template the stand-in holds; it owns nothing native.
            /// </summary>
            public class HFIR
            {
                internal Template Template;

                public HFIR()
                {
                }

                internal HFIR(Template template)
                {
                    Template = template;
                }
            }

            public enum INPUT_FIR_FORM
            {
                HANDLE = 2,
                FULLFIR = 3,
                TEXTENCODE = 4
            }

            public struct UnionFIR
            {
                public HFIR FIRinBSP;
                public FIR FIR;
                public FIR_TEXTENCODE TextFIR;
            }

            public class INPUT_FIR
            {
                public INPUT_FIR_FORM Form;
                public UnionFIR InputFIR;
            }

            public class FIR_PAYLOAD
            {
                public string Data;
            }

            public class QUALITY_INFO_0
            {
                public ushort Quality;
            }

            public class MATCH_OPTION_0
            {
            }

            public class WINDOW_OPTION
            {
            }

            public class TIMEOUT
            {
                public const int DEFAULT = -1;
            }
        }

        /// <summary>
        /// The stand-in's error codes, the numbers BioAPI.Error lists.
        /// </summary>
        public class Error
        {
            public const uint NONE = 0;
            public const uint INVALID_HANDLE = 1;
            public const uint INVALID_POINTER = 2;
            public const uint INVALID_TYPE = 3;
            public const uint FUNCTION_FAIL = 4;
            public const uint ALREADY_PROCESSED = 6;
            public const uint UNKNOWN_FORMAT = 13;
            public const uint INIT_SECURITYLEVEL = 21;
            public const uint INVALID_TEMPLATE = 23;
            public const uint UNKNOWN_INPUTFORMAT = 26;
            public const uint WRONG_DEVICE_ID = 259;
            public const uint DEVICE_NOT_OPENED = 261;
            public const uint CAPTURE_TIMEOUT = 515;
            public const uint NSEARCH_INIT_FAIL = 771;
            public const uint NSEARCH_SAVE_DB = 773;
            public const uint NSEARCH_LOAD_DB = 774;
            public const uint NSEARCH_IDENTIFY_FAIL = 777;
            public const uint NSEARCH_INVALID_ID = 782;
            public const uint IMGCONV_INVALID_PARAM = 1025;
            public const uint INDEXSEARCH_INIT_FAIL = 1282;
            public const uint INDEXSEARCH_SAVE_DB = 1283;
            public const uint INDEXSEARCH_LOAD_DB = 1284;
            public const uint INDEXSEARCH_IDENTIFY_FAIL = 1286;

            private static readonly string[] Groups = { "General", "Device", "User interface", "NSearch", "Image conversion", "IndexSearch" };

            /// <summary>
            /// Codes come in groups of 256: the text names the group and the number within it.
            /// </summary>
            public static string GetErrorDescription(uint ret)
            {
                if (ret == NONE)
                    return "No error";
                if (ret / 256 >= Groups.Length)
                    return "Unknown error " + ret;
                return Groups[ret / 256] + " error " + (ret % 256) + " (code " + ret + ")";
            }
        }
    }
}
