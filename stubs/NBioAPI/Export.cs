// Part of the stand-in for the fingerprint device's vendor SDK: template conversion. The FDx form
// is the finger's bytes, the image form lays them out as one row of grey pixels, and the opaque
// form is a FIR's data.
using System.Linq;

namespace NITGEN.SDK.NBioBSP
{
    public partial class NBioAPI
    {
        public class Export
        {
            public class EXPORT_DATA
            {
                public Type.MINCONV_DATA_TYPE DataType;
                public byte[] TemplateData;
            }

            public class EXPORT_AUDIT_DATA
            {
                public uint ImageWidth;
                public uint ImageHeight;
                public byte[] ImageData;
            }

            public Export(NBioAPI NBioBSP)
            {
            }

            private static uint Import(byte[] finger, Type.FIR_PURPOSE Purpose, Type.FIR_DATA_TYPE DataType, out Type.HFIR ProcessedFIR)
            {
                ProcessedFIR = finger == null || finger.Length == 0 ? null : new Type.HFIR(new Template(finger.ToArray()) { Purpose = (ushort)Purpose, DataType = (ushort)DataType });
                return ProcessedFIR == null ? Error.IMGCONV_INVALID_PARAM : Error.NONE;
            }

            /// <summary>
            /// ExportType is only recorded and the bytes are copied unchanged, where the SDK
            /// converts the template into the minutiae format that ExportType names.
            /// </summary>
            public uint NBioBSPToFDx(object CapturedFIR, out EXPORT_DATA ExportData, Type.MINCONV_DATA_TYPE ExportType)
            {
                Template template;
                uint ret = Template.Read(CapturedFIR, out template);
                ExportData = ret == Error.NONE ? new EXPORT_DATA { DataType = ExportType, TemplateData = template.Finger.ToArray() } : null;
                return ret;
            }

            /// <summary>
            /// FDxDataType is ignored; the SDK reads the input in the format it names.
            /// </summary>
            public uint FDxToNBioBSP(byte[] FDxData, Type.MINCONV_DATA_TYPE FDxDataType, Type.FIR_PURPOSE Purpose, out Type.HFIR ProcessedFIR)
            {
                return Import(FDxData, Purpose, Type.FIR_DATA_TYPE.PROCESSED, out ProcessedFIR);
            }

            public uint FDxToNBioBSPEx(byte[] FDxData, uint FDxTemplateSize, Type.MINCONV_DATA_TYPE FDxDataType, Type.FIR_PURPOSE Purpose, out Type.HFIR ProcessedFIR)
            {
                return Import(FDxData == null ? null : FDxData.Take((int)FDxTemplateSize).ToArray(), Purpose, Type.FIR_DATA_TYPE.PROCESSED, out ProcessedFIR);
            }

            public uint ImportDataToNBioBSP(EXPORT_DATA ExportData, Type.FIR_PURPOSE Purpose, out Type.HFIR ProcessedFIR)
            {
                return ImportDataToNBioBSPEx(ExportData, Purpose, Type.FIR_DATA_TYPE.PROCESSED, out ProcessedFIR);
            }

            public uint ImportDataToNBioBSPEx(EXPORT_DATA ExportData, Type.FIR_PURPOSE Purpose, Type.FIR_DATA_TYPE DataType, out Type.HFIR ProcessedFIR)
            {
                return Import(ExportData == null ? null : ExportData.TemplateData, Purpose, DataType, out ProcessedFIR);
            }

            public uint NBioBSPToImage(object AuditFIR, out EXPORT_AUDIT_DATA ExportAuditData)
            {
                Template template;
                uint ret = Template.Read(AuditFIR, out template);
                ExportAuditData = ret == Error.NONE ? new EXPORT_AUDIT_DATA { ImageWidth = (uint)template.Finger.Length, ImageHeight = 1, ImageData = template.Finger.ToArray() } : null;
                return ret;
            }

            public uint ImageToNBioBSP(EXPORT_AUDIT_DATA ExportAuditData, out Type.HFIR AuditFIR)
            {
                byte[] image = ExportAuditData == null || ExportAuditData.ImageData == null ? null : ExportAuditData.ImageData.Take((int)(ExportAuditData.ImageWidth * ExportAuditData.ImageHeight)).ToArray();
                return Import(image, Type.FIR_PURPOSE.AUDIT, Type.FIR_DATA_TYPE.RAW, out AuditFIR);
            }

            public uint ImportBioAPIOpaqueToFIRHandle(byte[] BioAPIOpaqueData, out Type.HFIR FIR)
            {
                Template template;
                uint ret = Template.FromData(BioAPIOpaqueData, (ushort)Type.FIR_DATA_TYPE.PROCESSED, (ushort)Type.FIR_PURPOSE.VERIFY, (uint)Type.FIR_FORMAT.STANDARD, out template);
                FIR = ret == Error.NONE ? new Type.HFIR(template) : null;
                return ret;
            }
        }
    }
}
