// Stand-in for the fingerprint device's vendor SDK (namespace NITGEN.SDK.NBioBSP), a device driver
// that can't be had here. It holds only what BioAPI.cs, the stand-in itself and the example use.
// One sensor (id 1); the finger on it is the content of the file that the environment variable
// BIOAPI_FINGER names (no file: no finger). A template carries that content; two templates match
// when enough of their bytes agree for the security level. Handles are plain objects: nothing here
// hands out a BioAPI.Type.HFIR or calls a native library.
using System;
using System.IO;

namespace NITGEN.SDK.NBioBSP
{
    public partial class NBioAPI
    {
        public const short SensorId = 1;
        internal const string FingerVariable = "BIOAPI_FINGER";

        private short openedDevice = Type.DEVICE_ID.NONE;
        private readonly byte[] deviceMemory = new byte[256];
        private Type.DEVICE_INFO_0 deviceInfo = new Type.DEVICE_INFO_0 { ImageWidth = 260, ImageHeight = 300, Brightness = 50, Contrast = 50, Gain = 2 };
        private Type.INIT_INFO_0 initInfo = new Type.INIT_INFO_0 { MaxFingersForEnroll = 10, SamplesPerFinger = 2, DefaultTimeout = 10000, SecurityLevel = 5 };

        /// <summary>
        /// Only checks that the file exists; the SDK loads the named skin resource for its capture
        /// and enroll windows.
        /// </summary>
        public bool SetSkinResource(string szResPath)
        {
            return File.Exists(szResPath);
        }

        public uint EnumerateDevice(out uint NumDevice, out short[] DeviceID)
        {
            NumDevice = 1;
            DeviceID = new[] { SensorId };
            return Error.NONE;
        }

        public uint EnumerateDevice(out uint NumDevice, out short[] DeviceID, out Type.DEVICE_INFO_EX[] DeviceInfoEx)
        {
            DeviceInfoEx = new[] { new Type.DEVICE_INFO_EX { NameID = SensorId, Name = "Stand-in sensor" } };
            return EnumerateDevice(out NumDevice, out DeviceID);
        }

        public uint OpenDevice(short DeviceID)
        {
            if (DeviceID != Type.DEVICE_ID.AUTO && DeviceID != SensorId)
                return Error.WRONG_DEVICE_ID;
            openedDevice = SensorId;
            return Error.NONE;
        }

        public uint CloseDevice(short DeviceID)
        {
            uint ret = CheckDevice(DeviceID);
            if (ret == Error.NONE)
                openedDevice = Type.DEVICE_ID.NONE;
            return ret;
        }

        public short GetOpenedDeviceID()
        {
            return openedDevice;
        }

        private uint CheckDevice(short DeviceID)
        {
            if (openedDevice == Type.DEVICE_ID.NONE)
                return Error.DEVICE_NOT_OPENED;
            return DeviceID != SensorId && DeviceID != Type.DEVICE_ID.AUTO ? Error.WRONG_DEVICE_ID : Error.NONE;
        }

        public uint GetDeviceInfo(short DeviceID, out Type.DEVICE_INFO_0 DeviceInfo)
        {
            DeviceInfo = deviceInfo;
            return CheckDevice(DeviceID);
        }

        public uint SetDeviceInfo(short DeviceID, Type.DEVICE_INFO_0 DeviceInfo)
        {
            uint ret = CheckDevice(DeviceID);
            if (ret == Error.NONE)
                deviceInfo = DeviceInfo;
            return ret;
        }

        /// <summary>
        /// Shows no window and changes no setting; in the SDK this call runs the interactive sensor
        /// adjustment.
        /// </summary>
        public uint AdjustDevice(Type.WINDOW_OPTION w_option)
        {
            return CheckDevice(openedDevice);
        }

        public uint DeviceIoControl(uint dwIoControlCode, byte[] lpInBuffer, out byte[] lpOutBuffer)
        {
            // The stand-in sensor has no control codes.
            lpOutBuffer = null;
            uint ret = CheckDevice(openedDevice);
            return ret != Error.NONE ? ret : Error.INVALID_TYPE;
        }

        public uint ReadDataFromDevice(byte nIndex, out byte nData)
        {
            nData = deviceMemory[nIndex];
            return CheckDevice(openedDevice);
        }

        public uint WriteDataToDevice(byte nIndex, byte nData)
        {
            uint ret = CheckDevice(openedDevice);
            if (ret == Error.NONE)
                deviceMemory[nIndex] = nData;
            return ret;
        }

        public uint CheckFinger(out bool bExistFinger)
        {
            bExistFinger = ReadFinger() != null;
            return CheckDevice(openedDevice);
        }

        private static byte[] ReadFinger()
        {
            string path = Environment.GetEnvironmentVariable(FingerVariable);
            return string.IsNullOrEmpty(path) || !File.Exists(path) ? null : File.ReadAllBytes(path);
        }

        private uint CaptureTemplate(Type.FIR_PURPOSE Purpose, Type.FIR_DATA_TYPE DataType, out Template captured)
        {
            captured = null;
            uint ret = CheckDevice(openedDevice);
            if (ret != Error.NONE)
                return ret;
            byte[] finger = ReadFinger();
            if (finger == null)
                return Error.CAPTURE_TIMEOUT;
            captured = new Template(finger) { Purpose = (ushort)Purpose, DataType = (ushort)DataType };
            return Error.NONE;
        }

        /// <summary>
        /// Fills an audit handle, where one is given, with the captured finger as raw data.
        /// </summary>
        private static void FillAudit(Type.HFIR AuditData, byte[] finger)
        {
            if (AuditData != null)
                AuditData.Template = new Template(finger) { Purpose = (ushort)Type.FIR_PURPOSE.AUDIT, DataType = (ushort)Type.FIR_DATA_TYPE.RAW };
        }

        public uint Capture(out Type.HFIR CapturedFIR)
        {
            return Capture(Type.FIR_PURPOSE.VERIFY, out CapturedFIR, Type.TIMEOUT.DEFAULT, null, null);
        }

        public uint Capture(out Type.HFIR CapturedFIR, int Timeout, Type.WINDOW_OPTION WindowOption)
        {
            return Capture(Type.FIR_PURPOSE.VERIFY, out CapturedFIR, Timeout, null, WindowOption);
        }

        /// <summary>
        /// Timeout and WindowOption are ignored: with no finger file the call fails at once with
        /// CAPTURE_TIMEOUT, where the SDK shows its capture window and waits up to Timeout for a
        /// finger.
        /// </summary>
        public uint Capture(Type.FIR_PURPOSE Purpose, out Type.HFIR CapturedFIR, int Timeout, Type.HFIR AuditData, Type.WINDOW_OPTION WindowOption)
        {
            Template captured;
            uint ret = CaptureTemplate(Purpose, Type.FIR_DATA_TYPE.INTERMEDIATE, out captured);
            CapturedFIR = ret == Error.NONE ? new Type.HFIR(captured) : null;
            if (ret == Error.NONE)
                FillAudit(AuditData, captured.Finger);
            return ret;
        }

        public uint RollCapture(out Type.HFIR CapturedFIR, int Timeout, Type.WINDOW_OPTION WindowOption)
        {
            return Capture(out CapturedFIR, Timeout, WindowOption);
        }

        public uint RollCapture(Type.FIR_PURPOSE Purpose, out Type.HFIR CapturedFIR, int Timeout, Type.HFIR AuditData, Type.WINDOW_OPTION WindowOption)
        {
            return Capture(Purpose, out CapturedFIR, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// A single read of the finger makes the template, where the SDK runs its enrollment wizard
        /// and takes several samples per finger.
        /// </summary>
        public uint Enroll(out Type.HFIR NewTemplate, Type.FIR_PAYLOAD Payload)
        {
            Template captured;
            uint ret = CaptureTemplate(Type.FIR_PURPOSE.ENROLL, Type.FIR_DATA_TYPE.PROCESSED, out captured);
            NewTemplate = ret == Error.NONE ? new Type.HFIR(captured.With(Type.FIR_PURPOSE.ENROLL, Type.FIR_DATA_TYPE.PROCESSED, Payload)) : null;
            return ret;
        }

        /// <summary>
        /// An enrollment with a stored template starts over from a new capture; the stored template
        /// must still be readable.
        /// </summary>
        public uint Enroll(object StoredTemplate, out Type.HFIR NewTemplate, Type.FIR_PAYLOAD Payload, int Timeout, Type.HFIR AuditData, Type.WINDOW_OPTION WindowOption)
        {
            Template stored;
            uint ret = StoredTemplate == null ? Error.NONE : Template.Read(StoredTemplate, out stored);
            NewTemplate = null;
            if (ret == Error.NONE)
                ret = Enroll(out NewTemplate, Payload);
            if (ret == Error.NONE)
                FillAudit(AuditData, NewTemplate.Template.Finger);
            return ret;
        }

        public uint Enroll(ref Type.FIR StoredTemplate, out Type.HFIR NewTemplate, Type.FIR_PAYLOAD Payload, int Timeout, Type.HFIR AuditData, Type.WINDOW_OPTION WindowOption)
        {
            return Enroll((object)StoredTemplate, out NewTemplate, Payload, Timeout, AuditData, WindowOption);
        }

        public uint Enroll(ref Type.FIR_TEXTENCODE StoredTemplate, out Type.HFIR NewTemplate, Type.FIR_PAYLOAD Payload, int Timeout, Type.HFIR AuditData, Type.WINDOW_OPTION WindowOption)
        {
            return Enroll((object)StoredTemplate, out NewTemplate, Payload, Timeout, AuditData, WindowOption);
        }

        public uint Enroll(ref Type.HFIR StoredTemplate, out Type.HFIR NewTemplate, Type.FIR_PAYLOAD Payload, int Timeout, Type.HFIR AuditData, Type.WINDOW_OPTION WindowOption)
        {
            return Enroll((object)StoredTemplate, out NewTemplate, Payload, Timeout, AuditData, WindowOption);
        }

        public uint Process(object CapturedFIR, out Type.HFIR ProcessedFIR)
        {
            Template captured;
            ProcessedFIR = null;
            uint ret = Template.Read(CapturedFIR, out captured);
            if (ret != Error.NONE)
                return ret;
            if (captured.DataType == (ushort)Type.FIR_DATA_TYPE.PROCESSED)
                return Error.ALREADY_PROCESSED;
            ProcessedFIR = new Type.HFIR(captured.With((Type.FIR_PURPOSE)captured.Purpose, Type.FIR_DATA_TYPE.PROCESSED, null));
            return Error.NONE;
        }

        /// <summary>
        /// The new template is the captured finger, processed, for enrollment, with the payload.
        /// </summary>
        public uint CreateTemplate(object CapturedFIR, object StoredTemplate, out Type.HFIR NewTemplate, Type.FIR_PAYLOAD Payload)
        {
            Template captured, stored;
            NewTemplate = null;
            uint ret = Template.Read(CapturedFIR, out captured);
            if (ret == Error.NONE && StoredTemplate != null)
                ret = Template.Read(StoredTemplate, out stored);
            if (ret == Error.NONE)
                NewTemplate = new Type.HFIR(captured.With(Type.FIR_PURPOSE.ENROLL, Type.FIR_DATA_TYPE.PROCESSED, Payload));
            return ret;
        }

        public uint Verify(object StoredTemplate, out bool Result, Type.FIR_PAYLOAD Payload)
        {
            return Verify(StoredTemplate, out Result, Payload, Type.TIMEOUT.DEFAULT, null, null);
        }

        /// <summary>
        /// As in Capture, Timeout and WindowOption are ignored and no capture window appears.
        /// </summary>
        public uint Verify(object StoredTemplate, out bool Result, Type.FIR_PAYLOAD Payload, int Timeout, Type.HFIR AuditData, Type.WINDOW_OPTION WindowOption)
        {
            Template stored, captured = null;
            Result = false;
            uint ret = Template.Read(StoredTemplate, out stored);
            if (ret == Error.NONE)
                ret = CaptureTemplate(Type.FIR_PURPOSE.VERIFY, Type.FIR_DATA_TYPE.PROCESSED, out captured);
            if (ret == Error.NONE)
                FillAudit(AuditData, captured.Finger);
            return ret != Error.NONE ? ret : Match(captured, stored, out Result, Payload);
        }

        public uint VerifyMatch(object CapturedFIR, object StoredTemplate, out bool Result, Type.FIR_PAYLOAD Payload)
        {
            Template captured, stored = null;
            Result = false;
            uint ret = Template.Read(CapturedFIR, out captured);
            if (ret == Error.NONE)
                ret = Template.Read(StoredTemplate, out stored);
            return ret != Error.NONE ? ret : Match(captured, stored, out Result, Payload);
        }

        /// <summary>
        /// The stand-in's templates hold one finger, so the options leave the match as it is.
        /// </summary>
        public uint VerifyMatchEx(object CapturedFIR, object StoredTemplate, out bool Result, Type.FIR_PAYLOAD Payload, Type.MATCH_OPTION_0 MatchOption0)
        {
            return VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// On a match the stored template's payload is handed back.
        /// </summary>
        private uint Match(Template captured, Template stored, out bool Result, Type.FIR_PAYLOAD Payload)
        {
            Result = captured.Matches(stored, initInfo.SecurityLevel);
            if (Result && Payload != null)
                Payload.Data = stored.Payload;
            return Error.NONE;
        }

        public uint GetFIRFromHandle(Type.HFIR hFIR, out Type.FIR FIR)
        {
            return GetFIRFromHandle(hFIR, out FIR, Type.FIR_FORMAT.STANDARD);
        }

        public uint GetFIRFromHandle(Type.HFIR hFIR, out Type.FIR FIR, Type.FIR_FORMAT Format)
        {
            Template template;
            uint ret = Template.Read(hFIR, out template);
            FIR = ret == Error.NONE ? template.ToFIR(Format) : null;
            return ret;
        }

        public uint GetHeaderFromHandle(Type.HFIR hFIR, out Type.FIR_HEADER Header)
        {
            return GetHeaderFromHandle(hFIR, out Header, Type.FIR_FORMAT.STANDARD);
        }

        public uint GetHeaderFromHandle(Type.HFIR hFIR, out Type.FIR_HEADER Header, Type.FIR_FORMAT Format)
        {
            Type.FIR fir;
            uint ret = GetFIRFromHandle(hFIR, out fir, Format);
            Header = ret == Error.NONE ? fir.Header : new Type.FIR_HEADER();
            return ret;
        }

        public uint GetTextFIRFromHandle(Type.HFIR hFIR, out Type.FIR_TEXTENCODE TextFIR, bool bIsWide)
        {
            return GetTextFIRFromHandle(hFIR, out TextFIR, bIsWide, Type.FIR_FORMAT.STANDARD);
        }

        public uint GetTextFIRFromHandle(Type.HFIR hFIR, out Type.FIR_TEXTENCODE TextFIR, bool bIsWide, Type.FIR_FORMAT Format)
        {
            Template template;
            uint ret = Template.Read(hFIR, out template);
            TextFIR = ret == Error.NONE ? new Type.FIR_TEXTENCODE { IsWideChar = bIsWide, TextFIR = template.ToText(Format) } : null;
            return ret;
        }

        public uint GetQualityInfo(Type.INPUT_FIR CapturedFIR, Type.INPUT_FIR CapturedAudit, out Type.QUALITY_INFO_0 QualityInfo)
        {
            Template captured;
            uint ret = Template.Read(CapturedFIR, out captured);
            QualityInfo = ret == Error.NONE ? new Type.QUALITY_INFO_0 { Quality = captured.Quality } : null;
            return ret;
        }

        public uint GetInitInfo(out Type.INIT_INFO_0 InitInfo)
        {
            InitInfo = initInfo;
            return Error.NONE;
        }

        public uint SetInitInfo(Type.INIT_INFO_0 InitInfo)
        {
            if (InitInfo.SecurityLevel < 1 || InitInfo.SecurityLevel > 9)
                return Error.INIT_SECURITYLEVEL;
            initInfo = InitInfo;
            return Error.NONE;
        }

        public uint GetVersion(out Type.VERSION Version)
        {
            Version version = typeof(NBioAPI).Assembly.GetName().Version;
            Version = new Type.VERSION { Major = (uint)version.Major, Minor = (uint)version.Minor };
            return Error.NONE;
        }
    }
}
