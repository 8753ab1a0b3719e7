// Part of the stand-in for the fingerprint device's vendor SDK: the template that the stand-in's
// FIRs, text FIRs and handles carry.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace NITGEN.SDK.NBioBSP
{
    internal class Template
    {
        public readonly byte[] Finger;
        public ushort DataType;
        public ushort Purpose;
        public string Payload = "";
        public uint Format = (uint)NBioAPI.Type.FIR_FORMAT.STANDARD;

        public Template(byte[] finger)
        {
            Finger = finger;
        }

        /// <summary>
        /// Quality grows with the finger's size, up to 100.
        /// </summary>
        public ushort Quality
        {
            get { return (ushort)Math.Min(100, Finger.Length); }
        }

        public Template With(NBioAPI.Type.FIR_PURPOSE purpose, NBioAPI.Type.FIR_DATA_TYPE dataType, NBioAPI.Type.FIR_PAYLOAD payload)
        {
            return new Template(Finger) { Purpose = (ushort)purpose, DataType = (ushort)dataType, Format = Format, Payload = payload == null || payload.Data == null ? Payload : payload.Data };
        }

        /// <summary>
        /// The share (0 to 100) of byte positions at which two fingers agree.
        /// </summary>
        public int Score(Template other)
        {
            int length = Math.Max(Finger.Length, other.Finger.Length);
            if (length == 0)
                return 0;
            int same = Enumerable.Range(0, Math.Min(Finger.Length, other.Finger.Length)).Count(i => Finger[i] == other.Finger[i]);
            return same * 100 / length;
        }

        /// <summary>
        /// Security levels 1 (lowest) to 9 (highest) ask for 55 to 95 in a hundred bytes to agree.
        /// </summary>
        public bool Matches(Template other, uint securityLevel)
        {
            return Score(other) >= 50 + 5 * (int)securityLevel;
        }

        /// <summary>
        /// The FIR's data: the payload's length and UTF-8 bytes, then the finger.
        /// </summary>
        public byte[] Data()
        {
            byte[] payload = Encoding.UTF8.GetBytes(Payload);
            return BitConverter.GetBytes((ushort)payload.Length).Concat(payload).Concat(Finger).ToArray();
        }

        public NBioAPI.Type.FIR ToFIR(NBioAPI.Type.FIR_FORMAT format)
        {
            byte[] data = Data();
            return new NBioAPI.Type.FIR
            {
                Format = (uint)format,
                Data = data,
                Header = new NBioAPI.Type.FIR_HEADER { Length = 20, DataLength = (uint)data.Length, Version = 1, DataType = DataType, Purpose = Purpose, Quality = Quality }
            };
        }

        /// <summary>
        /// A text FIR is the header's fields, the format and the data, in Base64.
        /// </summary>
        public string ToText(NBioAPI.Type.FIR_FORMAT format)
        {
            NBioAPI.Type.FIR fir = ToFIR(format);
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(fir.Header.DataType);
                writer.Write(fir.Header.Purpose);
                writer.Write(fir.Format);
                writer.Write(fir.Data);
                writer.Flush();
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static uint FromData(byte[] data, ushort dataType, ushort purpose, uint format, out Template template)
        {
            template = null;
            if (data == null || data.Length < 2 || BitConverter.ToUInt16(data, 0) > data.Length - 2)
                return NBioAPI.Error.INVALID_TEMPLATE;
            int payloadLength = BitConverter.ToUInt16(data, 0);
            template = new Template(data.Skip(2 + payloadLength).ToArray())
            {
                DataType = dataType,
                Purpose = purpose,
                Format = format,
                Payload = Encoding.UTF8.GetString(data, 2, payloadLength)
            };
            return NBioAPI.Error.NONE;
        }

        private static uint FromText(string text, out Template template)
        {
            template = null;
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(text ?? "");
            }
            catch (FormatException)
            {
                return NBioAPI.Error.UNKNOWN_FORMAT;
            }
            if (bytes.Length < 8)
                return NBioAPI.Error.UNKNOWN_FORMAT;
            return FromData(bytes.Skip(8).ToArray(), BitConverter.ToUInt16(bytes, 0), BitConverter.ToUInt16(bytes, 2), BitConverter.ToUInt32(bytes, 4), out template);
        }

        /// <summary>
        /// Reads a template from a FIR, a text FIR, a handle or an INPUT_FIR.
        /// </summary>
        public static uint Read(object input, out Template template)
        {
            template = null;
            NBioAPI.Type.HFIR handle = input as NBioAPI.Type.HFIR;
            NBioAPI.Type.FIR fir = input as NBioAPI.Type.FIR;
            NBioAPI.Type.FIR_TEXTENCODE text = input as NBioAPI.Type.FIR_TEXTENCODE;
            NBioAPI.Type.INPUT_FIR inputFIR = input as NBioAPI.Type.INPUT_FIR;
            if (handle != null)
            {
                template = handle.Template;
                return template == null ? NBioAPI.Error.INVALID_HANDLE : NBioAPI.Error.NONE;
            }
            if (fir != null)
                return FromData(fir.Data, fir.Header.DataType, fir.Header.Purpose, fir.Format, out template);
            if (text != null)
                return FromText(text.TextFIR, out template);
            if (inputFIR == null)
                return NBioAPI.Error.INVALID_POINTER;
            switch (inputFIR.Form)
            {
                case NBioAPI.Type.INPUT_FIR_FORM.HANDLE: return Read(inputFIR.InputFIR.FIRinBSP, out template);
                case NBioAPI.Type.INPUT_FIR_FORM.FULLFIR: return Read(inputFIR.InputFIR.FIR, out template);
                case NBioAPI.Type.INPUT_FIR_FORM.TEXTENCODE: return Read(inputFIR.InputFIR.TextFIR, out template);
                default: return NBioAPI.Error.UNKNOWN_INPUTFORMAT;
            }
        }
    }
}
