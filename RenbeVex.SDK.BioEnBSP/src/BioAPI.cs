using System;
using System.Runtime.InteropServices;
using System.Security;

using NITGEN.SDK.NBioBSP;

namespace RenbeVex.SDK.BioEnBSP
{
    public class BioAPI
    {
        /// <summary>
        /// Every public method below forwards to this field, so the wrapper keeps no state of its
        /// own beyond the SDK object.
        /// </summary>
        private NBioAPI m_NBioBSP;
        /// <summary>
        /// Each BioAPI owns its own NBioAPI instance. Devices opened through one BioAPI are tracked
        /// by that instance, so open and close calls for a device should go through the same BioAPI
        /// object.
        /// </summary>
        public BioAPI()
        {
            // BioEnBSP 생성자
            this.m_NBioBSP = new NBioAPI();

            // The skin DLL is looked up in the Windows system folder, for example
            // C:\Windows\System32\NBSP2Eng.dll on a typical install. It is not looked up next to
            // the application. In a 32-bit process on 64-bit Windows,
            // Environment.SpecialFolder.System still returns the System32 path string, and file
            // system redirection then applies when the file is opened.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The bool returned by SetSkinResource is not looked at here, so construction finishes
            // whether or not the skin file was found. To detect a load failure, call the public
            // SetSkinResource wrapper again and check its result.
            this.m_NBioBSP.SetSkinResource(path + "\\NBSP2Eng.dll");
        }



        #region 메서드

        /// <summary>
        /// 디바이스를 초기화합니다.
        /// </summary>
        /// <param name="DeviceID">현재 사용하는 디바이스 아이디</param>
        /// <returns>Error코드</returns>
        public uint OpenDevice(short DeviceID)
        {
            // Opening a device returns a code, not a device. Check it for NONE before capturing,
            // and close the same ID with CloseDevice afterwards.
            return this.m_NBioBSP.OpenDevice(DeviceID);
        }

        /// <summary>
        /// 디바이스의 다이얼로그 속성을 지정합니다.
        /// </summary>
        /// <param name="w_option">윈도우 옵션</param>
        /// <returns>Error코드</returns>
        public uint AdjustDevice(NBioAPI.Type.WINDOW_OPTION w_option)
        {
            // The window option applies to the device adjustment dialog. Its callbacks follow the
            // delegate lifetime rule of CALLBACK_INFO_0 and CALLBACK_INFO_1.
            return this.m_NBioBSP.AdjustDevice(w_option);
        }

        /// <summary>
        /// 사용자 지문 핸들을 얻어냅니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터의 핸들</param>
        /// <returns>Error코드</returns>
        public uint Capture(out NBioAPI.Type.HFIR CapturedFIR)
        {
            // The HFIR given out owns a native handle, so keep it referenced while it is in use.
            // It is released only when collected.
            return this.m_NBioBSP.Capture(out CapturedFIR);
        }

        /// <summary>
        /// 사용자 지문 핸들을 얻어냅니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터의 핸들</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Capture(out NBioAPI.Type.HFIR CapturedFIR, int Timeout, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // Timeout accepts the TIMEOUT constants, so 0 waits without limit and -1 uses the
            // default.
            return this.m_NBioBSP.Capture(out CapturedFIR, Timeout, WindowOption);
        }

        /// <summary>
        /// 사용자 지문 핸들을 지문되어지는 목적에 따라 얻어냅니다.
        /// </summary>
        /// <param name="Purpose">생성된 데이터의 사용목적</param>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터의 핸들</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Capture(NBioAPI.Type.FIR_PURPOSE Purpose, out NBioAPI.Type.HFIR CapturedFIR, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // AuditData is passed as well as CapturedFIR. Purpose uses the FIR_PURPOSE values of
            // the SDK type.
            return this.m_NBioBSP.Capture(Purpose, out CapturedFIR, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 디바이스가 동작중인지 확인합니다.
        /// </summary>
        /// <param name="bExistFinger">프로세스 상태</param>
        /// <returns>Error코드</returns>
        public uint CheckFinger(out bool bExistFinger)
        {
            // bExistFinger should only be read when the returned code is NONE.
            return this.m_NBioBSP.CheckFinger(out bExistFinger);
        }

        /// <summary>
        /// 디바이스를 종료합니다.
        /// </summary>
        /// <param name="DeviceID">디바이스 아이디</param>
        /// <returns>Error코드</returns>
        public uint CloseDevice(short DeviceID)
        {
            // Pass the same DeviceID that was opened on this BioAPI. A device opened on another
            // BioAPI belongs to that object's NBioAPI.
            return this.m_NBioBSP.CloseDevice(DeviceID);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            // The captured and stored inputs can be full FIRs, text FIRs or handles. The overloads
            // below cover each combination, and the result is always a new handle.
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터의 핸들</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.HFIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터의 핸들</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터의 핸들</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터의 핸들</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터의 핸들</param>
        /// <param name="StoredTemplate">지문 데이터의 핸들</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.HFIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// FIR을 생성합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="NewTemplate">생성할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint CreateTemplate(NBioAPI.Type.INPUT_FIR CapturedFIR, NBioAPI.Type.INPUT_FIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            // Both inputs use INPUT_FIR, so the Form of each decides which representation is read.
            return this.m_NBioBSP.CreateTemplate(CapturedFIR, StoredTemplate, out NewTemplate, Payload);
        }

        /// <summary>
        /// 하드웨어 확장용 기능입니다.
        /// </summary>
        /// <param name="dwIoControlCode">컨트롤 코드</param>
        /// <param name="lpInBuffer">입력 버퍼</param>
        /// <param name="lpOutBuffer">출력 버퍼</param>
        /// <returns>Error코드</returns>
        public uint DeviceIoControl(uint dwIoControlCode, byte[] lpInBuffer, out byte[] lpOutBuffer)
        {
            // The control code and buffers are passed through as they are. The output array is
            // produced by the SDK, so any buffer length rules belong to it.
            return this.m_NBioBSP.DeviceIoControl(dwIoControlCode, lpInBuffer, out lpOutBuffer);
        }

        /// <summary>
        /// 사용자 지문 핸들을 등록합니다.
        /// </summary>
        /// <param name="NewTemplate">등록할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint Enroll(out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            // This is the shortest Enroll form, with no timeout or window settings. NewTemplate
            // receives a new owned handle.
            return this.m_NBioBSP.Enroll(out NewTemplate, Payload);
        }

        /// <summary>
        /// 사용자 지문 핸들을 등록합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문을 인식하여 생성된 데이터</param>
        /// <param name="NewTemplate">등록할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Enroll(NBioAPI.Type.INPUT_FIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // StoredTemplate is passed by value as INPUT_FIR, so unlike the ref overloads below,
            // the caller's variable is not replaced.
            return this.m_NBioBSP.Enroll(StoredTemplate, out NewTemplate, Payload, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 사용자 지문 핸들을 등록합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문을 인식하여 생성된 데이터</param>
        /// <param name="NewTemplate">등록할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Enroll(ref NBioAPI.Type.FIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // StoredTemplate is passed by ref, so the caller's variable can be changed by the call
            // and should be reread afterwards.
            return this.m_NBioBSP.Enroll(ref StoredTemplate, out NewTemplate, Payload, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 사용자 지문 핸들을 등록합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문을 인식하여 생성된 데이터</param>
        /// <param name="NewTemplate">등록할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Enroll(ref NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // This is the same ref rule, for a text-encoded template.
            return this.m_NBioBSP.Enroll(ref StoredTemplate, out NewTemplate, Payload, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 사용자 지문 핸들을 등록합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문을 인식하여 생성된 데이터</param>
        /// <param name="NewTemplate">등록할 핸들</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Enroll(ref NBioAPI.Type.HFIR StoredTemplate, out NBioAPI.Type.HFIR NewTemplate, NBioAPI.Type.FIR_PAYLOAD Payload, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // This is the same ref rule, for a handle. If the handle object is replaced, the old
            // one is released only when it is collected.
            return this.m_NBioBSP.Enroll(ref StoredTemplate, out NewTemplate, Payload, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 디바이스가 검색이 됐는지 확인합니다.
        /// </summary>
        /// <param name="NumDevice">지문 장치 개수</param>
        /// <param name="DeviceID">장치 아이디</param>
        /// <returns>Error코드</returns>
        public uint EnumerateDevice(out uint NumDevice, out short[] DeviceID)
        {
            // NumDevice is a uint while the IDs come as short[], so loops over the array should
            // use DeviceID.Length or cast NumDevice.
            return this.m_NBioBSP.EnumerateDevice(out NumDevice, out DeviceID);
        }

        /// <summary>
        /// 디바이스가 검색이 됐는지 확인합니다.(확장 버전)
        /// </summary>
        /// <param name="NumDevice">지문 장치 개수</param>
        /// <param name="DeviceID">장치 아이디</param>
        /// <param name="DeviceInfoEx">디바이스 정보</param>
        /// <returns>Error코드</returns>
        public uint EnumerateDevice(out uint NumDevice, out short[] DeviceID, out NBioAPI.Type.DEVICE_INFO_EX[] DeviceInfoEx)
        {
            // This returns the same count and IDs as the shorter overload, plus one DEVICE_INFO_EX
            // per device.
            return this.m_NBioBSP.EnumerateDevice(out NumDevice, out DeviceID, out DeviceInfoEx);
        }

        /// <summary>
        /// 디바이스 정보를 얻어냅니다.
        /// </summary>
        /// <param name="DeviceID">장치 아이디</param>
        /// <param name="DeviceInfo">디바이스의 속성</param>
        /// <returns>Error코드</returns>
        public uint GetDeviceInfo(short DeviceID, out NBioAPI.Type.DEVICE_INFO_0 DeviceInfo)
        {
            // DeviceInfo is filled only for the given ID, and its StructureType marks the layout.
            return this.m_NBioBSP.GetDeviceInfo(DeviceID, out DeviceInfo);
        }

        /// <summary>
        /// FIR 데이터를 얻어냅니다.
        /// </summary>
        /// <param name="hFIR">핸들</param>
        /// <param name="FIR">FIR 데이터</param>
        /// <returns>Error코드</returns>
        public uint GetFIRFromHandle(NBioAPI.Type.HFIR hFIR, out NBioAPI.Type.FIR FIR)
        {
            // This copies the template behind the handle into a FIR. The handle stays owned by the
            // caller's HFIR.
            return this.m_NBioBSP.GetFIRFromHandle(hFIR, out FIR);
        }

        /// <summary>
        /// FIR 데이터를 얻어냅니다.
        /// </summary>
        /// <param name="hFIR">핸들</param>
        /// <param name="FIR">FIR 데이터</param>
        /// <param name="Format">형식</param>
        /// <returns>Error코드</returns>
        public uint GetFIRFromHandle(NBioAPI.Type.HFIR hFIR, out NBioAPI.Type.FIR FIR, NBioAPI.Type.FIR_FORMAT Format)
        {
            // Format picks the output layout from FIR_FORMAT.
            return this.m_NBioBSP.GetFIRFromHandle(hFIR, out FIR, Format);
        }

        /// <summary>
        /// FIR의 헤더 정보를 얻어냅니다.
        /// </summary>
        /// <param name="hFIR">핸들</param>
        /// <param name="Header">헤더 정보</param>
        /// <returns>Error코드</returns>
        public uint GetHeaderFromHandle(NBioAPI.Type.HFIR hFIR, out NBioAPI.Type.FIR_HEADER Header)
        {
            // This reads only the header, not the template data.
            return this.m_NBioBSP.GetHeaderFromHandle(hFIR, out Header);
        }

        /// <summary>
        /// FIR의 헤더 정보를 얻어냅니다.
        /// </summary>
        /// <param name="hFIR">핸들</param>
        /// <param name="Header">헤더 정보</param>
        /// <param name="Format">형식</param>
        /// <returns>Error코드</returns>
        public uint GetHeaderFromHandle(NBioAPI.Type.HFIR hFIR, out NBioAPI.Type.FIR_HEADER Header, NBioAPI.Type.FIR_FORMAT Format)
        {
            return this.m_NBioBSP.GetHeaderFromHandle(hFIR, out Header, Format);
        }

        /// <summary>
        /// 초기 정보를 얻어냅니다.
        /// </summary>
        /// <param name="InitInfo">초기 정보</param>
        /// <returns>Error코드</returns>
        public uint GetInitInfo(out NBioAPI.Type.INIT_INFO_0 InitInfo)
        {
            // The values read here belong to this BioAPI's NBioAPI. They are not shared with the
            // engines, which create their own NBioAPI.
            return this.m_NBioBSP.GetInitInfo(out InitInfo);
        }

        /// <summary>
        /// 디바이스 아이디를 얻어냅니다.
        /// </summary>
        /// <returns>디바이스 아이디</returns>
        public short GetOpenedDeviceID()
        {
            // This returns the ID as a short, not an error code, so it cannot report a failure the
            // way the other methods do.
            return this.m_NBioBSP.GetOpenedDeviceID();
        }

        /// <summary>
        /// 품질정보를 얻어냅니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="CapturedAudit">캡쳐 데이터</param>
        /// <param name="QualityInfo">품질 정보</param>
        /// <returns>Error코드</returns>
        public uint GetQualityInfo(NBioAPI.Type.INPUT_FIR CapturedFIR, NBioAPI.Type.INPUT_FIR CapturedAudit, out NBioAPI.Type.QUALITY_INFO_0 QualityInfo)
        {
            // CapturedAudit is a second INPUT_FIR, and each one's Form decides how it is read.
            return this.m_NBioBSP.GetQualityInfo(CapturedFIR, CapturedAudit, out QualityInfo);
        }

        /// <summary>
        /// 텍스트FIR 정보를 얻어냅니다.
        /// </summary>
        /// <param name="hFIR">핸들</param>
        /// <param name="TextFIR">문자열 FIR</param>
        /// <param name="bIsWide">와이드 문자여부</param>
        /// <returns>Error코드</returns>
        public uint GetTextFIRFromHandle(NBioAPI.Type.HFIR hFIR, out NBioAPI.Type.FIR_TEXTENCODE TextFIR, bool bIsWide)
        {
            // bIsWide selects the character width of the text produced. The same width should be
            // kept when the text is stored and read back.
            return this.m_NBioBSP.GetTextFIRFromHandle(hFIR, out TextFIR, bIsWide);
        }

        /// <summary>
        /// 텍스트FIR 정보를 얻어냅니다.
        /// </summary>
        /// <param name="hFIR">핸들</param>
        /// <param name="TextFIR">문자열 FIR</param>
        /// <param name="bIsWide">와이드 문자여부</param>
        /// <param name="Format">형식</param>
        /// <returns>Error코드</returns>
        public uint GetTextFIRFromHandle(NBioAPI.Type.HFIR hFIR, out NBioAPI.Type.FIR_TEXTENCODE TextFIR, bool bIsWide, NBioAPI.Type.FIR_FORMAT Format)
        {
            // Format applies in the same way as in GetFIRFromHandle.
            return this.m_NBioBSP.GetTextFIRFromHandle(hFIR, out TextFIR, bIsWide, Format);
        }

        /// <summary>
        /// 버전 정보를 얻어냅니다.
        /// </summary>
        /// <param name="Version">버전</param>
        /// <returns>Error코드</returns>
        public uint GetVersion(out NBioAPI.Type.VERSION Version)
        {
            // Version comes back as Major and Minor uint values.
            return this.m_NBioBSP.GetVersion(out Version);
        }

        /// <summary>
        /// FIR을 프로세싱 합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="ProcessedFIR">프로세싱 핸들</param>
        /// <returns>Error코드</returns>
        public uint Process(NBioAPI.Type.FIR CapturedFIR, out NBioAPI.Type.HFIR ProcessedFIR)
        {
            // Each Process overload produces a new handle, leaving the input untouched on the
            // caller's side.
            return this.m_NBioBSP.Process(CapturedFIR, out ProcessedFIR);
        }

        /// <summary>
        /// FIR을 프로세싱 합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="ProcessedFIR">프로세싱 핸들</param>
        /// <returns>Error코드</returns>
        public uint Process(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, out NBioAPI.Type.HFIR ProcessedFIR)
        {
            return this.m_NBioBSP.Process(CapturedFIR, out ProcessedFIR);
        }

        /// <summary>
        /// FIR을 프로세싱 합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="ProcessedFIR">프로세싱 핸들</param>
        /// <returns>Error코드</returns>
        public uint Process(NBioAPI.Type.HFIR CapturedFIR, out NBioAPI.Type.HFIR ProcessedFIR)
        {
            return this.m_NBioBSP.Process(CapturedFIR, out ProcessedFIR);
        }

        /// <summary>
        /// FIR을 프로세싱 합니다.
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="ProcessedFIR">프로세싱 핸들</param>
        /// <returns>Error코드</returns>
        public uint Process(NBioAPI.Type.INPUT_FIR CapturedFIR, out NBioAPI.Type.HFIR ProcessedFIR)
        {
            // The input form is taken from CapturedFIR.Form.
            return this.m_NBioBSP.Process(CapturedFIR, out ProcessedFIR);
        }

        /// <summary>
        /// 디바이스에서 값을 읽어냅니다.
        /// </summary>
        /// <param name="nIndex">포트지시자</param>
        /// <param name="nData">포트값</param>
        /// <returns>Error코드</returns>
        public uint ReadDataFromDevice(byte nIndex, out byte nData)
        {
            // The index and the value are single bytes, so only addresses 0 to 255 are reachable.
            return this.m_NBioBSP.ReadDataFromDevice(nIndex, out nData);
        }

        /// <summary>
        /// 연속적인 지문 캡쳐 모드
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint RollCapture(out NBioAPI.Type.HFIR CapturedFIR, int Timeout, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // This has the same timeout and window rules as Capture.
            return this.m_NBioBSP.RollCapture(out CapturedFIR, Timeout, WindowOption);
        }

        /// <summary>
        /// 연속적인 지문 캡쳐 모드
        /// </summary>
        /// <param name="Purpose">생성된 데이터의 사용목적</param>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint RollCapture(NBioAPI.Type.FIR_PURPOSE Purpose, out NBioAPI.Type.HFIR CapturedFIR, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // This has the same Purpose and AuditData parameters as the longest Capture overload.
            return this.m_NBioBSP.RollCapture(Purpose, out CapturedFIR, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 디바이스 정보를 설정합니다.
        /// </summary>
        /// <param name="DeviceID">장치 아이디</param>
        /// <param name="DeviceInfo">디바이스의 속성</param>
        /// <returns>Error코드</returns>
        public uint SetDeviceInfo(short DeviceID, NBioAPI.Type.DEVICE_INFO_0 DeviceInfo)
        {
            // Settings are written for one device ID. Read them first with GetDeviceInfo to keep
            // fields you do not change.
            return this.m_NBioBSP.SetDeviceInfo(DeviceID, DeviceInfo);
        }

        /// <summary>
        /// 초기 정보를 설정합니다.
        /// </summary>
        /// <param name="InitInfo">초기 정보</param>
        /// <returns>Error코드</returns>
        public uint SetInitInfo(NBioAPI.Type.INIT_INFO_0 InitInfo)
        {
            // This changes settings only for this BioAPI's NBioAPI.
            return this.m_NBioBSP.SetInitInfo(InitInfo);
        }

        /// <summary>
        /// 스킨 리소스 파일을 지정합니다.
        /// </summary>
        /// <param name="szResPath">리소스 파일 경로</param>
        /// <returns>성공 및 실패여부</returns>
        public bool SetSkinResource(string szResPath)
        {
            // This returns a bool rather than an error code, unlike the rest of the class.
            return this.m_NBioBSP.SetSkinResource(szResPath);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 검증합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint Verify(NBioAPI.Type.FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            // This checks a newly captured print against StoredTemplate. Result is only meaningful
            // when the returned code is NONE.
            return this.m_NBioBSP.Verify(StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 검증합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint Verify(NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.Verify(StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 검증합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint Verify(NBioAPI.Type.HFIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.Verify(StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 검증합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint Verify(NBioAPI.Type.INPUT_FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.Verify(StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// 지문 데이터를 기반으로 검증합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Verify(NBioAPI.Type.FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            // These overloads add the timeout, audit and window settings used for the capture
            // step.
            return this.m_NBioBSP.Verify(StoredTemplate, out Result, Payload, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 지문 데이터를 기반으로 검증합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Verify(NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            return this.m_NBioBSP.Verify(StoredTemplate, out Result, Payload, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 지문 데이터를 기반으로 검증합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Verify(NBioAPI.Type.HFIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            return this.m_NBioBSP.Verify(StoredTemplate, out Result, Payload, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// 지문 데이터를 기반으로 검증합니다.
        /// </summary>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="Timeout">지문인식의 대기시간</param>
        /// <param name="AuditData">감사 데이터 핸들</param>
        /// <param name="WindowOption">다이얼로그 조정값</param>
        /// <returns>Error코드</returns>
        public uint Verify(NBioAPI.Type.INPUT_FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, int Timeout, NBioAPI.Type.HFIR AuditData, NBioAPI.Type.WINDOW_OPTION WindowOption)
        {
            return this.m_NBioBSP.Verify(StoredTemplate, out Result, Payload, Timeout, AuditData, WindowOption);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            // VerifyMatch compares two existing templates without capturing, and there is one
            // overload per pairing of input forms.
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.HFIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, NBioAPI.Type.HFIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.HFIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatch(NBioAPI.Type.INPUT_FIR CapturedFIR, NBioAPI.Type.INPUT_FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload)
        {
            // Both sides use INPUT_FIR, so each Form selects the representation.
            return this.m_NBioBSP.VerifyMatch(CapturedFIR, StoredTemplate, out Result, Payload);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            // The Ex overloads add MATCH_OPTION_0, whose NoMatchFinger array is indexed by
            // FINGER_ID 0 to 10.
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.FIR CapturedFIR, NBioAPI.Type.HFIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, NBioAPI.Type.HFIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.FIR_TEXTENCODE StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.HFIR CapturedFIR, NBioAPI.Type.HFIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// FIR 데이터를 기반으로 매치합니다.(match.dll 기반으로 구성)
        /// </summary>
        /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
        /// <param name="StoredTemplate">지문 데이터</param>
        /// <param name="Result">결과</param>
        /// <param name="Payload">추가 데이터</param>
        /// <param name="MatchOption0">매치 옵션</param>
        /// <returns>Error코드</returns>
        public uint VerifyMatchEx(NBioAPI.Type.INPUT_FIR CapturedFIR, NBioAPI.Type.INPUT_FIR StoredTemplate, out bool Result, NBioAPI.Type.FIR_PAYLOAD Payload, NBioAPI.Type.MATCH_OPTION_0 MatchOption0)
        {
            // Both inputs are INPUT_FIR, with MATCH_OPTION_0 as above.
            return this.m_NBioBSP.VerifyMatchEx(CapturedFIR, StoredTemplate, out Result, Payload, MatchOption0);
        }

        /// <summary>
        /// 디바이스에 값을 씁니다.
        /// </summary>
        /// <param name="nIndex">포트지시자</param>
        /// <param name="nData">포트값</param>
        /// <returns>Error코드</returns>
        public uint WriteDataToDevice(byte nIndex, byte nData)
        {
            // This has the same single-byte index range as ReadDataFromDevice.
            return this.m_NBioBSP.WriteDataToDevice(nIndex, nData);
        }
        #endregion



        #region Error

        /// <summary>
        /// Error codes are grouped by base value: general 0, device 256, UI 512, search 768, image
        /// conversion 1024, index search 1280. A code's group is therefore code / 256 when the code
        /// is below 1536. For example, 515 / 256 = 2, which is the UI group, and 515 is
        /// CAPTURE_TIMEOUT = BASE_UI + 3.
        /// </summary>
        public class Error
        {
            /// <summary>
            /// These are int constants, while every wrapper method returns uint. Compare by
            /// casting, for example ret == (uint)BioAPI.Error.NONE. Otherwise the compiler compares
            /// them as long values, which still works for these non-negative codes but reads
            /// awkwardly in switch statements.
            /// </summary>
            public const int ALREADY_PROCESSED = 6;
            /// <summary>
            /// The BASE_ values are protected, so only derived classes can use them. Outside
            /// callers see only the finished codes.
            /// </summary>
            protected const int BASE_DEVICE = 256;
            protected const int BASE_GENERAL = 0;
            protected const int BASE_IMGCONV = 1024;
            protected const int BASE_INDEXSEARCH = 1280;
            protected const int BASE_SEARCH = 768;
            protected const int BASE_UI = 512;
            public const int CAPTURE_FAKE_SUSPICIOUS = 516;
            public const int CAPTURE_TIMEOUT = 515;
            public const int DATA_PROCESS_FAIL = 9;
            public const int DEVICE_ALREADY_OPENED = 260;
            public const int DEVICE_BRIGHTNESS = 262;
            public const int DEVICE_CONTRAST = 263;
            public const int DEVICE_GAIN = 264;
            public const int DEVICE_INIT_FAIL = 266;
            public const int DEVICE_LOST_DEVICE = 267;
            public const int DEVICE_NOT_OPENED = 261;
            public const int DEVICE_OPEN_FAIL = 257;
            public const int ENCRYPTED_DATA_ERROR = 12;
            /// <summary>
            /// The ENROLL_EVENT_ codes, 517 to 522, sit in the UI group next to CAPTURE_ codes and
            /// user cancel/back. Logic that treats the whole UI range as a failure would also catch
            /// these event codes.
            /// </summary>
            public const int ENROLL_EVENT_EXTRACT = 521;
            public const int ENROLL_EVENT_HOLD = 518;
            public const int ENROLL_EVENT_MATCH_FAILED = 522;
            public const int ENROLL_EVENT_PLACE = 517;
            public const int ENROLL_EVENT_PLACE_AGAIN = 520;
            public const int ENROLL_EVENT_REMOVE = 519;
            public const int EXPIRED_VERSION = 24;
            public const int EXTRACTION_OPEN_FAIL = 7;
            public const int FUNCTION_FAIL = 4;
            public const int IMGCONV_FILEOPEN_FAIL = 1027;
            public const int IMGCONV_FILEWRITE_FAIL = 1028;
            public const int IMGCONV_INVALID_PARAM = 1025;
            public const int IMGCONV_MEMALLOC_FAIL = 1026;
            public const int INDEXSEARCH_DUPLICATED_ID = 1287;
            public const int INDEXSEARCH_IDENTIFY_FAIL = 1286;
            public const int INDEXSEARCH_IDENTIFY_STOP = 1288;
            public const int INDEXSEARCH_INIT_FAIL = 1282;
            public const int INDEXSEARCH_LOAD_DB = 1284;
            public const int INDEXSEARCH_SAVE_DB = 1283;
            public const int INDEXSEARCH_UNKNOWN_VER = 1285;
            /// <summary>
            /// The general-group INIT_ codes run from 16 to 35, with 21 (INIT_SECURITYLEVEL)
            /// between them and no other code from that range missing. A new general code placed in
            /// that span would collide.
            /// </summary>
            public const int INIT_ENROLLQUALITY = 18;
            public const int INIT_ENROLLSECURITYLEVEL = 27;
            public const int INIT_IDENTIFYQUALITY = 20;
            /// <summary>
            /// INIT_MAXCANDIDATE sits in the search group (769 = BASE_SEARCH + 1) even though its
            /// name begins with INIT. Grouping by number, not by prefix, keeps range checks
            /// correct.
            /// </summary>
            public const int INIT_MAXCANDIDATE = 769;
            public const int INIT_MAXFINGER = 16;
            public const int INIT_NECESSARYENROLLNUM = 28;
            /// <summary>
            /// INIT_PRESEARCHRATE is 1281 = BASE_INDEXSEARCH + 1, so it falls in the index search
            /// range, not in the general INIT_ codes between 16 and 35.
            /// </summary>
            public const int INIT_PRESEARCHRATE = 1281;
            public const int INIT_RESERVED1 = 29;
            public const int INIT_RESERVED2 = 30;
            public const int INIT_RESERVED3 = 31;
            public const int INIT_RESERVED4 = 32;
            public const int INIT_RESERVED5 = 33;
            public const int INIT_RESERVED6 = 34;
            public const int INIT_RESERVED7 = 35;
            public const int INIT_SAMPLESPERFINGER = 17;
            public const int INIT_SECURITYLEVEL = 21;
            public const int INIT_VERIFYQUALITY = 19;
            public const int INTERNAL_CHECKSUM_FAIL = 11;
            public const int INVALID_DEVICE_ID = 258;
            public const int INVALID_HANDLE = 1;
            public const int INVALID_MINSIZE = 22;
            public const int INVALID_POINTER = 2;
            public const int INVALID_SAMPLESPERFINGER = 25;
            public const int INVALID_TEMPLATE = 23;
            public const int INVALID_TYPE = 3;
            public const int LOWVERSION_DRIVER = 265;
            public const int MUST_BE_PROCESSED_DATA = 10;
            /// <summary>
            /// NONE (0) is the only success value. Any other return from a wrapper method means the
            /// out parameters of that call should not be relied on.
            /// </summary>
            public const int NONE = 0;
            public const int NSEARCH_DUPLICATED_ID = 781;
            public const int NSEARCH_IDENTIFY_FAIL = 777;
            public const int NSEARCH_INIT_FAIL = 771;
            public const int NSEARCH_INVALD_TEMPLATE = 775;
            public const int NSEARCH_INVALID_ID = 782;
            public const int NSEARCH_LICENSE_EXPIRED = 780;
            public const int NSEARCH_LICENSE_KEY = 779;
            public const int NSEARCH_LICENSE_LOAD = 778;
            public const int NSEARCH_LOAD_DB = 774;
            public const int NSEARCH_MEM_OVERFLOW = 772;
            public const int NSEARCH_OPEN_FAIL = 770;
            public const int NSEARCH_OVER_LIMIT = 776;
            public const int NSEARCH_SAVE_DB = 773;
            public const int STRUCTTYPE_NOT_MATCHED = 5;
            public const int UNKNOWN_FORMAT = 13;
            public const int UNKNOWN_INPUTFORMAT = 26;
            public const int UNKNOWN_VERSION = 14;
            public const int USER_BACK = 514;
            public const int USER_CANCEL = 513;
            public const int VALIDITY_FAIL = 15;
            public const int VERIFICATION_OPEN_FAIL = 8;
            public const int WRONG_DEVICE_ID = 259;

            /// <summary>
            /// The static GetErrorDescription below calls the SDK's static method directly and does
            /// not go through this instance.
            /// </summary>
            private NBioAPI.Error m_NBioBSP;
            public Error()
            {
                // Error 클래스 생성자
                this.m_NBioBSP = new NBioAPI.Error();
            }

            /// <summary>
            /// This takes the uint returned by the wrapper methods as it is, so a result can be
            /// passed straight in without casting.
            /// </summary>
            public static string GetErrorDescription(uint ret)
            {
                // 에러코드에 따른 메시지 가져오기
                return NBioAPI.Error.GetErrorDescription(ret);
            }
        }
        #endregion

        #region 색인검색 기술

        public class IndexSearch
        {
            private NBioAPI.IndexSearch m_NBioBSP;
            /// <summary>
            /// The search engine is built on an NBioAPI instance created in this constructor. The
            /// BioAPI passed in is not referenced in the body, so the engine does not share device
            /// or initialisation state with that object's own NBioAPI.
            /// </summary>
            public IndexSearch(BioAPI NBioBSP)
            {
                // A fresh NBioAPI is made for each IndexSearch. Settings applied with
                // BioAPI.SetInitInfo on another object are therefore not part of this instance.
                NBioAPI nbspApi = new NBioAPI();
                this.m_NBioBSP = new NBioAPI.IndexSearch(nbspApi);
            }

            /// <summary>
            /// 색인 검색엔진에 FIR을 추가합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="SampleInfo">추가된 지문 정보</param>
            /// <returns>Error코드</returns>
            public uint AddFIR(NBioAPI.Type.FIR CapturedFIR, uint UserID, out NBioAPI.IndexSearch.FP_INFO[] SampleInfo)
            {
                // UserID is a uint, and SampleInfo receives one entry for each finger sample that
                // was added.
                return this.m_NBioBSP.AddFIR(CapturedFIR, UserID, out SampleInfo);
            }

            /// <summary>
            /// 색인 검색엔진에 FIR을 추가합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="SampleInfo">추가된 지문 정보</param>
            /// <returns>Error코드</returns>
            public uint AddFIR(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, uint UserID, out NBioAPI.IndexSearch.FP_INFO[] SampleInfo)
            {
                return this.m_NBioBSP.AddFIR(CapturedFIR, UserID, out SampleInfo);
            }

            /// <summary>
            /// 색인 검색엔진에 FIR을 추가합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="SampleInfo">추가된 지문 정보</param>
            /// <returns>Error코드</returns>
            public uint AddFIR(NBioAPI.Type.HFIR CapturedFIR, uint UserID, out NBioAPI.IndexSearch.FP_INFO[] SampleInfo)
            {
                return this.m_NBioBSP.AddFIR(CapturedFIR, UserID, out SampleInfo);
            }

            /// <summary>
            /// 색인 검색엔진에 FIR을 추가합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="SampleInfo">추가된 지문 정보</param>
            /// <returns>Error코드</returns>
            public uint AddFIR(NBioAPI.Type.INPUT_FIR CapturedFIR, uint UserID, out NBioAPI.IndexSearch.FP_INFO[] SampleInfo)
            {
                // The input form comes from CapturedFIR.Form.
                return this.m_NBioBSP.AddFIR(CapturedFIR, UserID, out SampleInfo);
            }

            /// <summary>
            /// 색인 검색엔진에 FIR이 추가되었는지 확인합니다.
            /// </summary>
            /// <param name="FpInfo">FIR 내부 지문 정보</param>
            /// <param name="Exist">추가 여부</param>
            /// <returns>Error코드</returns>
            public uint CheckDataExist(NBioAPI.IndexSearch.FP_INFO FpInfo, out bool Exist)
            {
                // Exist is valid only when the return is NONE.
                return this.m_NBioBSP.CheckDataExist(FpInfo, out Exist);
            }

            /// <summary>
            /// 색인 검색엔진을 모두 비웁니다
            /// </summary>
            /// <returns>Error코드</returns>
            public uint ClearDB()
            {
                // This empties the whole engine database, not just one user.
                return this.m_NBioBSP.ClearDB();
            }

            /// <summary>
            /// 색인 검색엔진에 추가된 지문 개수를 알아냅니다.
            /// </summary>
            /// <param name="DataCount">추가 된 지문 개수</param>
            /// <returns>Error코드</returns>
            public uint GetDataCount(out uint DataCount)
            {
                // The count is of stored fingerprint entries, not of users.
                return this.m_NBioBSP.GetDataCount(out DataCount);
            }

            /// <summary>
            /// 초기화 정보를 얻어냅니다.
            /// </summary>
            /// <param name="InitInfo0">초기화 정보</param>
            public uint GetInitInfo(out NBioAPI.IndexSearch.INIT_INFO_0 InitInfo0)
            {
                return this.m_NBioBSP.GetInitInfo(out InitInfo0);
            }

            /// <summary>
            /// 색인 검색엔진에 추가된 1:N검색으로 지문을 식별합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="SecuLevel">보안 레벨</param>
            /// <param name="FpInfo">검색된 FIR의 지문 정보</param>
            /// <param name="CallbackInfo">콜백 정보</param>
            public uint IdentifyData(NBioAPI.Type.FIR CapturedFIR, uint SecuLevel, out NBioAPI.IndexSearch.FP_INFO FpInfo, NBioAPI.IndexSearch.CALLBACK_INFO_0 CallbackInfo)
            {
                // SecuLevel takes the FIR_SECURITY_LEVEL values, from 1 to 9, cast to uint. FpInfo
                // is valid only on success.
                return this.m_NBioBSP.IdentifyData(CapturedFIR, SecuLevel, out FpInfo, CallbackInfo);
            }

            /// <summary>
            /// 색인 검색엔진에 추가된 1:N검색으로 지문을 식별합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="SecuLevel">보안 레벨</param>
            /// <param name="FpInfo">검색된 FIR의 지문 정보</param>
            /// <param name="CallbackInfo">콜백 정보</param>
            public uint IdentifyData(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, uint SecuLevel, out NBioAPI.IndexSearch.FP_INFO FpInfo, NBioAPI.IndexSearch.CALLBACK_INFO_0 CallbackInfo)
            {
                return this.m_NBioBSP.IdentifyData(CapturedFIR, SecuLevel, out FpInfo, CallbackInfo);
            }

            /// <summary>
            /// 색인 검색엔진에 추가된 1:N검색으로 지문을 식별합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="SecuLevel">보안 레벨</param>
            /// <param name="FpInfo">검색된 FIR의 지문 정보</param>
            /// <param name="CallbackInfo">콜백 정보</param>
            public uint IdentifyData(NBioAPI.Type.HFIR CapturedFIR, uint SecuLevel, out NBioAPI.IndexSearch.FP_INFO FpInfo, NBioAPI.IndexSearch.CALLBACK_INFO_0 CallbackInfo)
            {
                return this.m_NBioBSP.IdentifyData(CapturedFIR, SecuLevel, out FpInfo, CallbackInfo);
            }

            /// <summary>
            /// 색인 검색엔진에 추가된 1:N검색으로 지문을 식별합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="SecuLevel">보안 레벨</param>
            /// <param name="FpInfo">검색된 FIR의 지문 정보</param>
            /// <param name="CallbackInfo">콜백 정보</param>
            public uint IdentifyData(NBioAPI.Type.INPUT_FIR CapturedFIR, uint SecuLevel, out NBioAPI.IndexSearch.FP_INFO FpInfo, NBioAPI.IndexSearch.CALLBACK_INFO_0 CallbackInfo)
            {
                return this.m_NBioBSP.IdentifyData(CapturedFIR, SecuLevel, out FpInfo, CallbackInfo);
            }

            /// <summary>
            /// 색인 검색엔진을 초기화합니다.
            /// </summary>
            public uint InitEngine()
            {
                // The engine instance is the one created in this object's constructor.
                return this.m_NBioBSP.InitEngine();
            }

            /// <summary>
            /// 색인 검색엔진에 파일로부터 DB를 불러옵니다.
            /// </summary>
            /// <param name="szFilepath">파일 경로</param>
            public uint LoadDBFromFile(string szFilepath)
            {
                // The file replaces or extends what this engine holds, in this object only.
                return this.m_NBioBSP.LoadDBFromFile(szFilepath);
            }

            /// <summary>
            /// 색인 검색엔진에 추가된 FIR을 삭제합니다.
            /// </summary>
            /// <param name="FpInfo">FIR 내부 지문 정보</param>
            public uint RemoveData(NBioAPI.IndexSearch.FP_INFO FpInfo)
            {
                return this.m_NBioBSP.RemoveData(FpInfo);
            }

            /// <summary>
            /// 색인 검색엔진에 추가된 FIR을 삭제합니다.
            /// </summary>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="FingerID">지문 ID</param>
            /// <param name="SampleNumber">지문 번호</param>
            public uint RemoveData(uint UserID, byte FingerID, byte SampleNumber)
            {
                // FingerID uses the FINGER_ID numbering, and SampleNumber picks one of that
                // finger's samples.
                return this.m_NBioBSP.RemoveData(UserID, FingerID, SampleNumber);
            }

            /// <summary>
            /// 색인 검색엔진에 추가된 FIR을 유저아이디 기준으로 삭제합니다.
            /// </summary>
            /// <param name="nUserID">사용자 식별 ID</param>
            public uint RemoveUser(uint nUserID)
            {
                // This removes every finger and sample stored for nUserID.
                return this.m_NBioBSP.RemoveUser(nUserID);
            }

            /// <summary>
            /// 색인 검색엔진의 DB를 파일로 저장합니다.
            /// </summary>
            /// <param name="szFilepath">파일 경로</param>
            public uint SaveDBToFile(string szFilepath)
            {
                // This saves the state of this object's engine only.
                return this.m_NBioBSP.SaveDBToFile(szFilepath);
            }

            /// <summary>
            /// 초기화 정보를 설정합니다.
            /// </summary>
            /// <param name="InitInfo0">초기화 정보</param>
            public uint SetInitInfo(NBioAPI.IndexSearch.INIT_INFO_0 InitInfo0)
            {
                return this.m_NBioBSP.SetInitInfo(InitInfo0);
            }

            /// <summary>
            /// 색인 검색엔진을 종료합니다.
            /// </summary>
            public uint TerminateEngine()
            {
                // This stops the engine held by this object. Other IndexSearch or NSearch objects
                // have their own.
                return this.m_NBioBSP.TerminateEngine();
            }
        }
        #endregion

        #region 고속검색 기술
        public class NSearch
        {
            private NBioAPI.NSearch m_NBioBSP;
            /// <summary>
            /// As with IndexSearch, this engine runs on a new NBioAPI made here. It does not use
            /// the BioAPI argument's instance.
            /// </summary>
            public NSearch(BioAPI NBioBSP)
            {
                NBioAPI nbspApi = new NBioAPI();
                this.m_NBioBSP = new NBioAPI.NSearch(nbspApi);
            }

            /// <summary>
            /// FIR 혹은 Index에 지문 추가
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="SampleInfo">추가된 지문 정보</param>
            /// <returns>Error코드</returns>
            public uint AddFIR(NBioAPI.Type.FIR CapturedFIR, uint UserID, out NBioAPI.NSearch.FP_INFO[] SampleInfo)
            {
                // This has the same UserID and SampleInfo rules as IndexSearch.AddFIR.
                return this.m_NBioBSP.AddFIR(CapturedFIR, UserID, out SampleInfo);
            }

            /// <summary>
            /// FIR 혹은 Index에 지문 추가
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="SampleInfo">추가된 지문 정보</param>
            /// <returns>Error코드</returns>
            public uint AddFIR(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, uint UserID, out NBioAPI.NSearch.FP_INFO[] SampleInfo)
            {
                return this.m_NBioBSP.AddFIR(CapturedFIR, UserID, out SampleInfo);
            }

            /// <summary>
            /// FIR 혹은 Index에 지문 추가
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="SampleInfo">추가된 지문 정보</param>
            /// <returns>Error코드</returns>
            public uint AddFIR(NBioAPI.Type.HFIR CapturedFIR, uint UserID, out NBioAPI.NSearch.FP_INFO[] SampleInfo)
            {
                return this.m_NBioBSP.AddFIR(CapturedFIR, UserID, out SampleInfo);
            }

            /// <summary>
            /// FIR 혹은 Index에 지문 추가
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="SampleInfo">추가된 지문 정보</param>
            /// <returns>Error코드</returns>
            public uint AddFIR(NBioAPI.Type.INPUT_FIR CapturedFIR, uint UserID, out NBioAPI.NSearch.FP_INFO[] SampleInfo)
            {
                return this.m_NBioBSP.AddFIR(CapturedFIR, UserID, out SampleInfo);
            }

            /// <summary>
            /// FIR(Index)가 추가되었는지 확인합니다.
            /// </summary>
            /// <param name="FpInfo">FIR 내부 지문 정보</param>
            /// <param name="Exist">추가 여부</param>
            /// <returns>Error코드</returns>
            public uint CheckDataExist(NBioAPI.NSearch.FP_INFO FpInfo, out bool Exist)
            {
                return this.m_NBioBSP.CheckDataExist(FpInfo, out Exist);
            }

            /// <summary>
            /// FIR(Index)을 모두 비웁니다.
            /// </summary>
            public uint ClearDB()
            {
                // This empties the whole NSearch database.
                return this.m_NBioBSP.ClearDB();
            }

            /// <summary>
            /// FIR(Index)에 추가된 지문 정보 갯수를 파악합니다.
            /// </summary>
            /// <param name="DataCount">추가 된 지문 개수</param>
            public uint GetDataCount(out uint DataCount)
            {
                return this.m_NBioBSP.GetDataCount(out DataCount);
            }

            /// <summary>
            /// 초기화 정보를 얻어냅니다.
            /// </summary>
            /// <param name="InitInfo0">초기화 정보</param>
            public uint GetInitInfo(out NBioAPI.NSearch.INIT_INFO_0 InitInfo0)
            {
                return this.m_NBioBSP.GetInitInfo(out InitInfo0);
            }

            /// <summary>
            /// 수동으로 DB를 이용해 1:N 식별검색을 합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="SecuLevel">보안 레벨</param>
            /// <param name="FpInfo">검색된 FIR의 지문 정보</param>
            public uint IdentifyData(NBioAPI.Type.FIR CapturedFIR, uint SecuLevel, out NBioAPI.NSearch.FP_INFO FpInfo)
            {
                // IdentifyData returns one match in FpInfo, while SearchData below returns a list
                // of candidates.
                return this.m_NBioBSP.IdentifyData(CapturedFIR, SecuLevel, out FpInfo);
            }

            /// <summary>
            /// 수동으로 DB를 이용해 1:N 식별검색을 합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="SecuLevel">보안 레벨</param>
            /// <param name="FpInfo">검색된 FIR의 지문 정보</param>
            public uint IdentifyData(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, uint SecuLevel, out NBioAPI.NSearch.FP_INFO FpInfo)
            {
                return this.m_NBioBSP.IdentifyData(CapturedFIR, SecuLevel, out FpInfo);
            }

            /// <summary>
            /// 수동으로 DB를 이용해 1:N 식별검색을 합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="SecuLevel">보안 레벨</param>
            /// <param name="FpInfo">검색된 FIR의 지문 정보</param>
            public uint IdentifyData(NBioAPI.Type.HFIR CapturedFIR, uint SecuLevel, out NBioAPI.NSearch.FP_INFO FpInfo)
            {
                return this.m_NBioBSP.IdentifyData(CapturedFIR, SecuLevel, out FpInfo);
            }

            /// <summary>
            /// 수동으로 DB를 이용해 1:N 식별검색을 합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="SecuLevel">보안 레벨</param>
            /// <param name="FpInfo">검색된 FIR의 지문 정보</param>
            public uint IdentifyData(NBioAPI.Type.INPUT_FIR CapturedFIR, uint SecuLevel, out NBioAPI.NSearch.FP_INFO FpInfo)
            {
                return this.m_NBioBSP.IdentifyData(CapturedFIR, SecuLevel, out FpInfo);
            }

            /// <summary>
            /// 지정된 파일로부터 DB를 불러옵니다.
            /// </summary>
            /// <param name="szFilepath">파일 경로</param>
            public uint ImportIndexSearchDB(string szFilepath)
            {
                // This reads a database file produced for index search into this NSearch engine.
                return this.m_NBioBSP.ImportIndexSearchDB(szFilepath);
            }

            /// <summary>
            /// FIR(Index) 엔진을 초기화 합니다.
            /// </summary>
            public uint InitEngine()
            {
                // The engine runs on the NBioAPI created in this object's constructor.
                return this.m_NBioBSP.InitEngine();
            }

            /// <summary>
            /// 지정된 파일로부터 DB를 불러옵니다.
            /// </summary>
            /// <param name="szFilepath">파일 경로</param>
            public uint LoadDBFromFile(string szFilepath)
            {
                return this.m_NBioBSP.LoadDBFromFile(szFilepath);
            }

            /// <summary>
            /// FIR 혹은 Index에 지문 삭제
            /// </summary>
            /// <param name="FpInfo">FIR 내부 지문 정보</param>
            public uint RemoveData(NBioAPI.NSearch.FP_INFO FpInfo)
            {
                return this.m_NBioBSP.RemoveData(FpInfo);
            }

            /// <summary>
            /// FIR 혹은 Index에 지문 삭제
            /// </summary>
            /// <param name="UserID">사용자 식별 ID</param>
            /// <param name="FingerID">지문 ID</param>
            /// <param name="SampleNumber">지문 번호</param>
            public uint RemoveData(uint UserID, byte FingerID, byte SampleNumber)
            {
                // FingerID and SampleNumber follow the same numbering as in
                // IndexSearch.RemoveData.
                return this.m_NBioBSP.RemoveData(UserID, FingerID, SampleNumber);
            }

            /// <summary>
            /// 유저아이디로 검색하여 해당하는 유저의 지문을 삭제합니다.
            /// </summary>
            /// <param name="nUserID">사용자 식별 ID</param>
            public uint RemoveUser(uint nUserID)
            {
                return this.m_NBioBSP.RemoveUser(nUserID);
            }

            /// <summary>
            /// 지정된 파일로 DB를 저장합니다.
            /// </summary>
            /// <param name="szFilepath">파일 경로</param>
            public uint SaveDBToFile(string szFilepath)
            {
                return this.m_NBioBSP.SaveDBToFile(szFilepath);
            }

            /// <summary>
            /// 자동으로 DB를 이용해 1:N 식별검색을 합니다
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="Candidate">일치된 사람들의 목록</param>
            public uint SearchData(NBioAPI.Type.FIR CapturedFIR, out NBioAPI.NSearch.CANDIDATE[] Candidate)
            {
                // Candidate may hold several matches. Check the return code before reading it.
                return this.m_NBioBSP.SearchData(CapturedFIR, out Candidate);
            }

            /// <summary>
            /// 자동으로 DB를 이용해 1:N 식별검색을 합니다
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="Candidate">일치된 사람들의 목록</param>
            public uint SearchData(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, out NBioAPI.NSearch.CANDIDATE[] Candidate)
            {
                return this.m_NBioBSP.SearchData(CapturedFIR, out Candidate);
            }

            /// <summary>
            /// 자동으로 DB를 이용해 1:N 식별검색을 합니다
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="Candidate">일치된 사람들의 목록</param>
            public uint SearchData(NBioAPI.Type.HFIR CapturedFIR, out NBioAPI.NSearch.CANDIDATE[] Candidate)
            {
                return this.m_NBioBSP.SearchData(CapturedFIR, out Candidate);
            }

            /// <summary>
            /// 자동으로 DB를 이용해 1:N 식별검색을 합니다
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="Candidate">일치된 사람들의 목록</param>
            public uint SearchData(NBioAPI.Type.INPUT_FIR CapturedFIR, out NBioAPI.NSearch.CANDIDATE[] Candidate)
            {
                return this.m_NBioBSP.SearchData(CapturedFIR, out Candidate);
            }

            /// <summary>
            /// 초기화 정보를 설정합니다.
            /// </summary>
            /// <param name="InitInfo0">초기화 정보</param>
            public uint SetInitInfo(NBioAPI.NSearch.INIT_INFO_0 InitInfo0)
            {
                return this.m_NBioBSP.SetInitInfo(InitInfo0);
            }

            /// <summary>
            /// FIR(Index) 엔진을 종료합니다.
            /// </summary>
            public uint TerminateEngine()
            {
                // This stops only this object's engine.
                return this.m_NBioBSP.TerminateEngine();
            }
        }
        #endregion

        #region 변환 라이브러리
        public class Export
        {
            private NBioAPI.Export m_NBioBSP;
            /// <summary>
            /// The converter runs on its own NBioAPI created below, independent of the BioAPI
            /// passed in.
            /// </summary>
            public Export(BioAPI NBioBSP)
            {
                NBioAPI nbspApi = new NBioAPI();
                this.m_NBioBSP = new NBioAPI.Export(nbspApi);
            }

            /// <summary>
            /// FDx FIR 포맷의 지문 데이터를 BioAPI FIR 포맷의 지문 인식 데이터로 변환합니다. 타MARA에 구조에 무관하게 템플릿 포맷을 결정합니다.
            /// </summary>
            /// <param name="FDxData">FDx 지문 데이터</param>
            /// <param name="FDxDataType">FDx 타입</param>
            /// <param name="Purpose">변환의 목적</param>
            /// <param name="ProcessedFIR">변환된 지문</param>
            public uint FDxToNBioBSP(byte[] FDxData, NBioAPI.Type.MINCONV_DATA_TYPE FDxDataType, NBioAPI.Type.FIR_PURPOSE Purpose, out NBioAPI.Type.HFIR ProcessedFIR)
            {
                // FDxDataType picks the source layout from MINCONV_DATA_TYPE, and the result is a
                // new owned handle.
                return this.m_NBioBSP.FDxToNBioBSP(FDxData, FDxDataType, Purpose, out ProcessedFIR);
            }

            /// <summary>
            /// FDx FIR 포맷의 지문 데이터를 BioAPI FIR 포맷의 지문 인식 데이터로 변환합니다. 타MARA에 구조에 무관하게 템플릿 포맷을 결정할 수 있으며 사용자 고유 템플릿 포맷을 결정할 수 있습니다.
            /// </summary>
            /// <param name="FDxData">FDx 지문 데이터</param>
            /// <param name="FDxTemplateSize">FDx 템플릿 크기</param>
            /// <param name="FDxDataType">FDx 타입</param>
            /// <param name="Purpose">변환의 목적</param>
            /// <param name="ProcessedFIR">변환된 지문</param>
            public uint FDxToNBioBSPEx(byte[] FDxData, uint FDxTemplateSize, NBioAPI.Type.MINCONV_DATA_TYPE FDxDataType, NBioAPI.Type.FIR_PURPOSE Purpose, out NBioAPI.Type.HFIR ProcessedFIR)
            {
                // FDxTemplateSize gives the byte length of the FDx data. TEMPLATESIZE types encode
                // the size as 11 + (size - 32) / 16.
                return this.m_NBioBSP.FDxToNBioBSPEx(FDxData, FDxTemplateSize, FDxDataType, Purpose, out ProcessedFIR);
            }

            /// <summary>
            /// 비트맵 이미지 데이터를 BioAPI FIR 포맷의 지문 인식 데이터로 변환합니다. 비트맵(BMP)파일, 라운드비트맵(RAW)파일, 미니비트맵(MINI) 파일을 지원을 합니다.
            /// </summary>
            /// <param name="ExportAuditData">이미지 지문 데이터</param>
            /// <param name="AuditFIR">변환된 지문</param>
            public uint ImageToNBioBSP(NBioAPI.Export.EXPORT_AUDIT_DATA ExportAuditData, out NBioAPI.Type.HFIR AuditFIR)
            {
                // The audit image input gives an audit FIR handle.
                return this.m_NBioBSP.ImageToNBioBSP(ExportAuditData, out AuditFIR);
            }

            public uint ImportBioAPIOpaqueToFIRHandle(byte[] BioAPIOpaqueData, out NBioAPI.Type.HFIR FIR)
            {
                // The opaque bytes are passed as they are, and the result is a new owned handle.
                return this.m_NBioBSP.ImportBioAPIOpaqueToFIRHandle(BioAPIOpaqueData, out FIR);
            }

            /// <summary>
            /// ANSI/ISO/MINEX 지문 데이터를 FIR로 변환합니다
            /// </summary>
            /// <param name="ExportData">지문 데이터</param>
            /// <param name="Purpose">지문 목적</param>
            /// <param name="ProcessedFIR">지문 핸들러</param>
            public uint ImportDataToNBioBSP(NBioAPI.Export.EXPORT_DATA ExportData, NBioAPI.Type.FIR_PURPOSE Purpose, out NBioAPI.Type.HFIR ProcessedFIR)
            {
                // Purpose sets what the imported template is for.
                return this.m_NBioBSP.ImportDataToNBioBSP(ExportData, Purpose, out ProcessedFIR);
            }

            /// <summary>
            /// ANSI/ISO/MINEX 지문 데이터를 FIR로 변환합니다
            /// </summary>
            /// <param name="ExportData">지문 데이터</param>
            /// <param name="Purpose">지문 목적</param>
            /// <param name="DataType">데이터 타입</param>
            /// <param name="ProcessedFIR">지문 핸들러</param>
            public uint ImportDataToNBioBSPEx(NBioAPI.Export.EXPORT_DATA ExportData, NBioAPI.Type.FIR_PURPOSE Purpose, NBioAPI.Type.FIR_DATA_TYPE DataType, out NBioAPI.Type.HFIR ProcessedFIR)
            {
                // DataType chooses among RAW, INTERMEDIATE, PROCESSED and ENCRYPTED for the
                // resulting FIR.
                return this.m_NBioBSP.ImportDataToNBioBSPEx(ExportData, Purpose, DataType, out ProcessedFIR);
            }

            /// <summary>
            /// BioAPI FIR데이터를 FDx FIR 포맷의 라이센스 지문 데이터로 변환합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="ExportData">지문 데이터</param>
            /// <param name="ExportType">데이터 타입</param>
            public uint NBioBSPToFDx(NBioAPI.Type.FIR CapturedFIR, out NBioAPI.Export.EXPORT_DATA ExportData, NBioAPI.Type.MINCONV_DATA_TYPE ExportType)
            {
                // ExportType chooses the output layout from MINCONV_DATA_TYPE.
                return this.m_NBioBSP.NBioBSPToFDx(CapturedFIR, out ExportData, ExportType);
            }

            /// <summary>
            /// BioAPI FIR데이터를 FDx FIR 포맷의 라이센스 지문 데이터로 변환합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="ExportData">지문 데이터</param>
            /// <param name="ExportType">데이터 타입</param>
            public uint NBioBSPToFDx(NBioAPI.Type.FIR_TEXTENCODE CapturedFIR, out NBioAPI.Export.EXPORT_DATA ExportData, NBioAPI.Type.MINCONV_DATA_TYPE ExportType)
            {
                return this.m_NBioBSP.NBioBSPToFDx(CapturedFIR, out ExportData, ExportType);
            }

            /// <summary>
            /// BioAPI FIR데이터를 FDx FIR 포맷의 라이센스 지문 데이터로 변환합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="ExportData">지문 데이터</param>
            /// <param name="ExportType">데이터 타입</param>
            public uint NBioBSPToFDx(NBioAPI.Type.HFIR CapturedFIR, out NBioAPI.Export.EXPORT_DATA ExportData, NBioAPI.Type.MINCONV_DATA_TYPE ExportType)
            {
                return this.m_NBioBSP.NBioBSPToFDx(CapturedFIR, out ExportData, ExportType);
            }

            /// <summary>
            /// BioAPI FIR데이터를 FDx FIR 포맷의 라이센스 지문 데이터로 변환합니다.
            /// </summary>
            /// <param name="CapturedFIR">지문을 인식하여 생성된 데이터</param>
            /// <param name="ExportData">지문 데이터</param>
            /// <param name="ExportType">데이터 타입</param>
            public uint NBioBSPToFDx(NBioAPI.Type.INPUT_FIR CapturedFIR, out NBioAPI.Export.EXPORT_DATA ExportData, NBioAPI.Type.MINCONV_DATA_TYPE ExportType)
            {
                // The input form is taken from CapturedFIR.Form.
                return this.m_NBioBSP.NBioBSPToFDx(CapturedFIR, out ExportData, ExportType);
            }

            /// <summary>
            /// BioAPI FIR데이터를 BMP 이미지 혹은 RAW 이미지 지문 데이터로 변환합니다.
            /// </summary>
            /// <param name="AuditFIR">감사용 지문을 인식하여 생성된 데이터</param>
            /// <param name="ExportAuditData">이미지 지문 데이터</param>
            public uint NBioBSPToImage(NBioAPI.Type.FIR AuditFIR, out NBioAPI.Export.EXPORT_AUDIT_DATA ExportAuditData)
            {
                ///BMP 이미지, 혹은 RAW 투칼라 이미지 지문 데이터로 변환하는 함수
                ///이미지 파일로 저장 및 디스플레이 프로그램으로 재생하는데 사용합니다.
                return this.m_NBioBSP.NBioBSPToImage(AuditFIR, out ExportAuditData);
            }

            /// <summary>
            /// BioAPI FIR데이터를 BMP 이미지 혹은 RAW 이미지 지문 데이터로 변환합니다.
            /// </summary>
            /// <param name="AuditFIR">감사용 지문을 인식하여 생성된 데이터</param>
            /// <param name="ExportAuditData">이미지 지문 데이터</param>
            public uint NBioBSPToImage(NBioAPI.Type.FIR_TEXTENCODE AuditFIR, out NBioAPI.Export.EXPORT_AUDIT_DATA ExportAuditData)
            {
                // This has the same output as the FIR overload, from a text-encoded FIR.
                return this.m_NBioBSP.NBioBSPToImage(AuditFIR, out ExportAuditData);
            }

            /// <summary>
            /// BioAPI FIR데이터를 BMP 이미지 혹은 RAW 이미지 지문 데이터로 변환합니다.
            /// </summary>
            /// <param name="AuditFIR">감사용 지문을 인식하여 생성된 데이터</param>
            /// <param name="ExportAuditData">이미지 지문 데이터</param>
            public uint NBioBSPToImage(NBioAPI.Type.HFIR AuditFIR, out NBioAPI.Export.EXPORT_AUDIT_DATA ExportAuditData)
            {
                return this.m_NBioBSP.NBioBSPToImage(AuditFIR, out ExportAuditData);
            }

            /// <summary>
            /// BioAPI FIR데이터를 BMP 이미지 혹은 RAW 이미지 지문 데이터로 변환합니다.
            /// </summary>
            /// <param name="AuditFIR">감사용 지문을 인식하여 생성된 데이터</param>
            /// <param name="ExportAuditData">이미지 지문 데이터</param>
            public uint NBioBSPToImage(NBioAPI.Type.INPUT_FIR AuditFIR, out NBioAPI.Export.EXPORT_AUDIT_DATA ExportAuditData)
            {
                // The input form is taken from AuditFIR.Form.
                return this.m_NBioBSP.NBioBSPToImage(AuditFIR, out ExportAuditData);
            }
        }
        #endregion

        #region 기반구조

        public class Type
        {
            /// <summary>
            /// FALSE and TRUE are int flags for native-style fields, separate from C# bool.
            /// </summary>
            public const int FALSE = 0;
            /// <summary>
            /// This is the same 0 that HFIR uses to mean no handle is owned. Changing it changes
            /// which values the HFIR finalizer skips.
            /// </summary>
            public const int INVALID_HANDLE = 0;
            /// <summary>
            /// Device counts and IDs go up to 254, with 255 taken by DEVICE_ID.AUTO.
            /// </summary>
            public const int MAX_DEVICE_NUM = 254;
            public const int TRUE = 1;

            /// <summary>
            /// Sequential layout keeps the field order for marshalling to the native side, so
            /// fields must not be reordered or inserted.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public class CALLBACK_INFO_0
            {
                /// <summary>
                /// CallBackType is fixed at 0 here and 1 in CALLBACK_INFO_1. It is internal so
                /// callers cannot change it, and it is what tells the two callback shapes apart
                /// once marshalled.
                /// </summary>
                internal uint CallBackType = 0;
                /// <summary>
                /// This is marshalled as a raw function pointer. The delegate must stay referenced
                /// by managed code for as long as native code may call it, because a collected
                /// delegate leaves the pointer dangling.
                /// </summary>
                [MarshalAs(UnmanagedType.FunctionPtr)]
                public WINDOW_CALLBACK_0
                CallBackFunction = null;
                /// <summary>
                /// This value is handed back unchanged as pUserParam in the callback. IntPtr.Zero
                /// is the default when no user data is needed.
                /// </summary>
                public IntPtr
                UserCallBackParam = IntPtr.Zero;
            }

            [StructLayout(LayoutKind.Sequential)]
            public class CALLBACK_INFO_1
            {
                /// <summary>
                /// A value of 1 marks this as the finish callback structure, as opposed to the
                /// capture callback with type 0.
                /// </summary>
                internal uint CallBackType = 1;
                /// <summary>
                /// The same lifetime rule applies as for CALLBACK_INFO_0: keep the
                /// WINDOW_CALLBACK_1 delegate alive while native code can still call it.
                /// </summary>
                [MarshalAs(UnmanagedType.FunctionPtr)]
                public WINDOW_CALLBACK_1
                CallBackFunction = null;
                public IntPtr
                UserCallBackParam = IntPtr.Zero;
            }

            public class DEVICE_ID
            {
                /// <summary>
                /// AUTO (255) is one above MAX_DEVICE_NUM (254), so it can never be mistaken for a
                /// real device index. NONE (0) is the value with no device.
                /// </summary>
                public const short AUTO = 255;
                public const short NONE = 0;
            }

            public class DEVICE_NAME
            {
                /// <summary>
                /// The device name codes are not in numeric order here. FDP02 is 1 and FDU05 is 7,
                /// and codes 1 through 7 are all used.
                /// </summary>
                public const byte FDP02 = 1;
                public const byte FDU01 = 2;
                public const byte FDU03 = 6;
                public const byte FDU05 = 7;
                public const byte FDU11 = 4;
                public const byte FSC01 = 5;
                public const byte OSU02 = 3;
            }

            /// <summary>
            /// StructureType leads in the same way, and the image and tuning values follow as uint.
            /// </summary>
            public struct DEVICE_INFO_0
            {
                public uint StructureType;
                public uint ImageWidth;
                public uint ImageHeight;
                public uint Brightness;
                public uint Contrast;
                public uint Gain;
            }

            /// <summary>
            /// This holds four strings and then numeric fields, with eight reserved slots at the
            /// end.
            /// </summary>
            public struct DEVICE_INFO_EX
            {
                public short NameID;
                public ushort Instance;
                public string Name;
                public string Description;
                public string Dll;
                public string Sys;
                public uint AutoOn;
                public uint Brightness;
                public uint Contrast;
                public uint Gain;
                public uint Reserved1;
                public uint Reserved2;
                public uint Reserved3;
                public uint Reserved4;
                public uint Reserved5;
                public uint Reserved6;
                public uint Reserved7;
                public uint Reserved8;
            }

            /// <summary>
            /// Finger IDs 1 to 5 are the right hand, thumb to little finger, and 6 to 10 are the
            /// left hand in the same order. 0 is UNKNOWN, so arrays indexed by finger ID need 11
            /// entries.
            /// </summary>
            public enum FINGER_ID
            {
                UNKNOWN = 0,
                RIGHT_THUMB = 1,
                RIGHT_INDEX = 2,
                RIGHT_MIDDLE = 3,
                RIGHT_RING = 4,
                RIGHT_LITTLE = 5,
                LEFT_THUMB = 6,
                LEFT_INDEX = 7,
                LEFT_MIDDLE = 8,
                LEFT_RING = 9,
                LEFT_LITTLE = 10
            }

            public class FIR
            {
                /// <summary>
                /// Data starts as null, and Format has no initialiser, so it is 0, which is not a
                /// named FIR_FORMAT member.
                /// </summary>
                public byte[] Data = null;
                public uint Format;
                public BioAPI.Type.FIR_HEADER Header;
            }

            public class FIR_PAYLOAD
            {
                /// <summary>
                /// Null means no payload text is attached.
                /// </summary>
                public string Data = null;
            }

            public enum FIR_DATA_TYPE
            {
                /// <summary>
                /// ENCRYPTED is 16, a separate bit from the sequential RAW 0, INTERMEDIATE 1 and
                /// PROCESSED 2.
                /// </summary>
                ENCRYPTED = 16,
                INTERMEDIATE = 1,
                PROCESSED = 2,
                RAW = 0
            }
            /// <summary>
            /// There is no member with value 0, so a default FIR_FORMAT variable holds an unnamed
            /// value.
            /// </summary>
            public enum FIR_FORMAT
            {
                EXTENSION = 3,
                NBAS = 2,
                STANDARD = 1,
                STANDARD_3DES = 5,
                STANDARD_AES = 4
            }
            /// <summary>
            /// Length and DataLength are separate, so the header size and the payload size are
            /// tracked independently.
            /// </summary>
            public struct FIR_HEADER
            {
                public uint Length;
                public uint DataLength;
                public ushort Version;
                /// <summary>
                /// DataType, Purpose and Quality are ushort fields. FIR_DATA_TYPE and FIR_PURPOSE
                /// values fit, but they need an explicit cast to be stored here.
                /// </summary>
                public ushort DataType;
                public ushort Purpose;
                public ushort Quality;
                public uint Reserved;
            }
            public enum FIR_PURPOSE
            {
                AUDIT = 6,
                /// <summary>
                /// The member is spelled DENTIFY and has the value 2. Code that looks up the name
                /// must use this spelling.
                /// </summary>
                DENTIFY = 2,
                ENROLL = 3,
                ENROLL_FOR_IDENTIFICATION_ONLY = 5,
                ENROLL_FOR_VERIFICATION_ONLY = 4,
                /// <summary>
                /// UPDATE is 0x10 (16), apart from the consecutive values 1 to 6, which leaves room
                /// for it to be combined as a bit with another purpose.
                /// </summary>
                UPDATE = 0x10,
                VERIFY = 1
            }
            /// <summary>
            /// The levels run from LOWEST 1 to HIGHEST 9 with NORMAL 5 in the middle. They are int,
            /// while IdentifyData takes uint SecuLevel, so cast when passing them.
            /// </summary>
            public class FIR_SECURITY_LEVEL
            {
                public const int ABOVE_NORMAL = 6;
                public const int BELOW_NORMAL = 4;
                public const int HIGH = 7;
                public const int HIGHER = 8;
                public const int HIGHEST = 9;
                public const int LOW = 3;
                public const int LOWER = 2;
                public const int LOWEST = 1;
                public const int NORMAL = 5;
            }

            /// <summary>
            /// IsWideChar records the character width the text was produced with. It matches the
            /// bIsWide flag passed to GetTextFIRFromHandle.
            /// </summary>
            public class FIR_TEXTENCODE
            {
                /// <summary>
                /// Defaults are false and null, so an unfilled instance has no text.
                /// </summary>
                public bool IsWideChar = false;
                public string TextFIR = null;
            }


            /// <summary>
            /// This handle class and the other types nested in BioAPI.Type are separate from the
            /// NBioAPI.Type types that every wrapper method in this file accepts and returns.
            /// Values of one cannot be passed where the other is expected without conversion.
            /// </summary>
            public class HFIR
            {
                // 핸들 값 저장
                public UInt32 hFIR = BioAPI.Type.INVALID_HANDLE;

                /// <summary>
                /// This is bound by name to NBioBSP.dll. That library must still be loadable when
                /// the finalizer runs, including during process shutdown. If it is not, freeing a
                /// handle fails inside the finalizer thread rather than in user code.
                /// </summary>
                [DllImport("NBioBSP.dll")]
                private static extern UInt32 NBioAPI_FreeFIRHandle(UInt32 hHandle, UInt32 hFIR);

                /// <summary>
                /// Starting at INVALID_HANDLE (0) means a newly constructed HFIR never triggers a
                /// free call. It stays that way until a real handle is assigned, either through the
                /// other constructor or by writing hFIR directly.
                /// </summary>
                public HFIR()
                {
                    // 핸들 값을 저장하는 내부변수의 초기값을 0으로 설정
                    this.hFIR = BioAPI.Type.INVALID_HANDLE;
                }

                /// <summary>
                /// The object takes ownership of hNewFIR. Because of the finalizer, a handle given
                /// here is freed once this object is collected, so the caller must not free it
                /// separately or wrap it twice.
                /// </summary>
                public HFIR(UInt32 hNewFIR)
                {
                    // 핸들 값을 저장하는 내부변수에 값을 대입
                    this.hFIR = hNewFIR;
                }

                /// <summary>
                /// The finalizer is the only place in this file that releases the native handle,
                /// and it runs only when the garbage collector reclaims this object. A value of 0
                /// means no handle is owned, so nothing is freed. Any non-zero value is passed to
                /// NBioAPI_FreeFIRHandle, with INVALID_HANDLE (0) as the first argument. Two HFIR
                /// objects that hold the same hFIR value will each pass it to the free call, so one
                /// handle value should live in exactly one HFIR.
                /// </summary>
                ~HFIR()
                {
                    // 내부변수의 초기값이 0이 아니면
                    if (this.hFIR != BioAPI.Type.INVALID_HANDLE)
                    {
                        // 핸들 할당 해제하는 함수 호출
                        NBioAPI_FreeFIRHandle(BioAPI.Type.INVALID_HANDLE, this.hFIR);
                    }
                }
            }

            public enum IMG_TYPE
            {
                BMP = 2,
                JPG = 3,
                RAW = 1
            }

            /// <summary>
            /// Form says which of the three fields in InputFIR carries the template: HANDLE 2,
            /// FULLFIR 3 or TEXTENCODE 4.
            /// </summary>
            public class INPUT_FIR
            {
                public BioAPI.Type.INPUT_FIR_FORM Form;
                public BioAPI.Type.UnionFIR InputFIR;
            }

            /// <summary>
            /// The values start at 2. There is no member for 0 or 1, so a default INPUT_FIR_FORM
            /// holds an unnamed value.
            /// </summary>
            public enum INPUT_FIR_FORM
            {
                FULLFIR = 3,
                HANDLE = 2,
                TEXTENCODE = 4
            }

            /// <summary>
            /// StructureType comes first so the receiver can identify which INIT_INFO layout
            /// follows.
            /// </summary>
            public struct INIT_INFO_0
            {
                public uint StructureType;
                public uint MaxFingersForEnroll;
                public uint SamplesPerFinger;
                public uint DefaultTimeout;
                public uint EnrollImageQuality;
                public uint VerifyImageQuality;
                public uint IdentifyImageQuality;
                public uint SecurityLevel;
            }
            /// <summary>
            /// For the TEMPLATESIZE members, the value is 11 + (size - 32) / 16. For example, size
            /// 400 gives 11 + 23 = 34 = 0x22, and size 32 gives 11.
            /// </summary>
            public enum MINCONV_DATA_TYPE
            {
                MINCONV_TYPE_FDP = 0,
                MINCONV_TYPE_FDU = 1,
                MINCONV_TYPE_FDA = 2,
                MINCONV_TYPE_OLD_FDA = 3,
                MINCONV_TYPE_FDAC = 4,
                MINCONV_TYPE_FIM10_HV = 5,
                MINCONV_TYPE_FIM10_LV = 6,
                MINCONV_TYPE_FIM01_HV = 7,
                MINCONV_TYPE_FIM01_HD = 8,
                MINCONV_TYPE_FELICA = 9,
                MINCONV_TYPE_EXTENSION = 10,
                MINCONV_TYPE_TEMPLATESIZE_32 = 11,
                MINCONV_TYPE_TEMPLATESIZE_48 = 12,
                MINCONV_TYPE_TEMPLATESIZE_64 = 13,
                MINCONV_TYPE_TEMPLATESIZE_80 = 14,
                MINCONV_TYPE_TEMPLATESIZE_96 = 15,
                MINCONV_TYPE_TEMPLATESIZE_112 = 16,
                MINCONV_TYPE_TEMPLATESIZE_128 = 17,
                MINCONV_TYPE_TEMPLATESIZE_144 = 18,
                MINCONV_TYPE_TEMPLATESIZE_160 = 19,
                MINCONV_TYPE_TEMPLATESIZE_176 = 20,
                MINCONV_TYPE_TEMPLATESIZE_192 = 21,
                MINCONV_TYPE_TEMPLATESIZE_208 = 22,
                MINCONV_TYPE_TEMPLATESIZE_224 = 23,
                MINCONV_TYPE_TEMPLATESIZE_240 = 24,
                MINCONV_TYPE_TEMPLATESIZE_256 = 25,
                MINCONV_TYPE_TEMPLATESIZE_272 = 26,
                MINCONV_TYPE_TEMPLATESIZE_288 = 27,
                MINCONV_TYPE_TEMPLATESIZE_304 = 28,
                MINCONV_TYPE_TEMPLATESIZE_320 = 29,
                MINCONV_TYPE_TEMPLATESIZE_336 = 30,
                MINCONV_TYPE_TEMPLATESIZE_352 = 0x1f,
                MINCONV_TYPE_TEMPLATESIZE_368 = 0x20,
                MINCONV_TYPE_TEMPLATESIZE_384 = 0x21,
                MINCONV_TYPE_TEMPLATESIZE_400 = 0x22,
                MINCONV_TYPE_ANSI = 0x23,
                MINCONV_TYPE_ISO = 0x24,
                /// <summary>
                /// MAX (0x25 = 37) is one past ISO (0x24), so it counts the members and is not a
                /// conversion type itself.
                /// </summary>
                MINCONV_TYPE_MAX = 0x25
            }

            /// <summary>
            /// The eight reserved fields come before StructureType and the finger array. Keep that
            /// order if the class is ever laid out for marshalling.
            /// </summary>
            public class MATCH_OPTION_0
            {
                public uint Reserved1;
                public uint Reserved2;
                public uint Reserved3;
                public uint Reserved4;
                public uint Reserved5;
                public uint Reserved6;
                public uint Reserved7;
                public uint Reserved8;
                public byte StructureType;
                /// <summary>
                /// There are 11 entries, one for each FINGER_ID value from UNKNOWN (0) to
                /// LEFT_LITTLE (10), so NoMatchFinger[(int)FINGER_ID.LEFT_INDEX] is index 7.
                /// </summary>
                public byte[] NoMatchFinger = new byte[11];
            }

            public class QUALITY_INFO_0
            {
                public byte StructureType;
                /// <summary>
                /// The first dimension covers FINGER_ID 0 to 10, which is 11 rows. Each row has two
                /// QUALITY slots, for example Quality[2, 0] and Quality[2, 1] for RIGHT_INDEX.
                /// </summary>
                public BioAPI.Type.QUALITY[,] Quality = new BioAPI.Type.QUALITY[11, 2];
                /// <summary>
                /// Four reserved uint slots are allocated so that the array has a fixed length when
                /// the structure is passed on.
                /// </summary>
                public uint[] Reserved = new uint[4];
            }

            /// <summary>
            /// The quality levels rise from NONE (0) to EXCELLENT (5), so a threshold check such as
            /// q &gt;= QUALITY_NORMAL works on the numeric values.
            /// </summary>
            public enum QUALITY
            {
                QUALITY_NONE = 0,
                QUALITY_BAD = 1,
                QUALITY_POOR = 2,
                QUALITY_NORMAL = 3,
                QUALITY_GOOD = 4,
                QUALITY_EXCELLENT = 5
            }

            /// <summary>
            /// INFINITE is 0, so a timeout of zero waits without limit rather than returning at
            /// once. Negative values are modes, not durations: -1 uses the default and -2 captures
            /// continuously.
            /// </summary>
            public class TIMEOUT
            {
                public const int CONTINUOUS_CAPTURE = -2;
                public const int DEFAULT = -1;
                public const int INFINITE = 0;
            }

            /// <summary>
            /// This is a plain struct with three separate reference fields, not overlapping
            /// storage. All three can be set at once, and Form decides which one is meant.
            /// </summary>
            public struct UnionFIR
            {
                public BioAPI.Type.HFIR FIRinBSP;
                public BioAPI.Type.FIR FIR;
                public BioAPI.Type.FIR_TEXTENCODE TextFIR;
            }

            public class WINDOW_OPTION
            {
                /// <summary>
                /// Window handles are kept as uint, not IntPtr. A handle value wider than 32 bits
                /// cannot be stored here.
                /// </summary>
                public uint FingerWnd = 0;
                public string CancelMsg = null;
                public string CaptionMsg = null;
                /// <summary>
                /// The capture callback in this slot uses CALLBACK_INFO_0, and the finish callback
                /// in the next slot uses CALLBACK_INFO_1. Swapping them would change CallBackType
                /// and the delegate signature.
                /// </summary>
                public BioAPI.Type.CALLBACK_INFO_0 CaptureCallBackInfo = null;
                public BioAPI.Type.CALLBACK_INFO_1 FinishCallBackInfo = null;
                public uint ParentWnd = 0;
                public IntPtr Reserved1 = IntPtr.Zero;
                public IntPtr Reserved2 = IntPtr.Zero;
                /// <summary>
                /// Null means no second option block is supplied.
                /// </summary>
                public BioAPI.Type.WINDOW_OPTION_2 Option2 = null;
                /// <summary>
                /// WindowStyle is a uint, while the WINDOW_STYLE constants are int, so a cast is
                /// needed when assigning, for example (uint)(WINDOW_STYLE.POPUP |
                /// WINDOW_STYLE.NO_FPIMG).
                /// </summary>
                public uint WindowStyle = 0;
            }

            public class WINDOW_OPTION_2
            {
                public uint Reserved1;
                public IntPtr Reserved2;
                /// <summary>
                /// This has ten entries, one fewer than the 11-entry arrays indexed by FINGER_ID.
                /// Its index therefore cannot be taken straight from a FINGER_ID value without
                /// deciding how UNKNOWN is handled.
                /// </summary>
                public byte[] DisableFingerForEnroll = new byte[10];
                /// <summary>
                /// There are three bytes per colour, for both the background here and the
                /// foreground below.
                /// </summary>
                public byte[] FPBackColor = new byte[3];
                public byte[] FPForeColor = new byte[3];
            }

            /// <summary>
            /// The low values are mutually exclusive modes: POPUP 0, INVISIBLE 1, CONTINUOUS 2. The
            /// high values are bit flags combined with a mode using |. For example, INVISIBLE |
            /// NO_WELCOME = 0x40001.
            /// </summary>
            public class WINDOW_STYLE
            {
                public const int CONTINUOUS = 2;
                public const int INVISIBLE = 1;
                public const int NO_FPIMG = 0x10000;
                /// <summary>
                /// TOPMOST (0x20000) and NO_TOPMOST (0x80000) are separate bits, so setting both is
                /// possible in the value itself.
                /// </summary>
                public const int NO_TOPMOST = 0x80000;
                public const int NO_WELCOME = 0x40000;
                public const int POPUP = 0;
                public const int TOPMOST = 0x20000;
            }

            /// <summary>
            /// The delegate shape must match the native callback exactly. A ref parameter structure
            /// is followed by the user pointer that was stored in UserCallBackParam.
            /// </summary>
            public delegate uint WINDOW_CALLBACK_0(
                ref BioAPI.Type.WINDOW_CALLBACK_PARAM_0 pParam0, IntPtr pUserParam);

            public delegate uint WINDOW_CALLBACK_1(
                ref BioAPI.Type.WINDOW_CALLBACK_PARAM_1 pParam1, IntPtr pUserParam);

            /// <summary>
            /// The layout is fixed for marshalling. ImageBuf and ParamEx are raw pointers that are
            /// only meaningful during the callback, so copy any data out before returning.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct WINDOW_CALLBACK_PARAM_0
            {
                public uint Quality;
                public IntPtr ImageBuf;
                public IntPtr ParamEx;
            }

            /// <summary>
            /// This is passed by ref to WINDOW_CALLBACK_1 and uses sequential layout, so the field
            /// order must stay as declared.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct WINDOW_CALLBACK_PARAM_1
            {
                public uint Result;
                public IntPtr Reserved;
            }
            /// <summary>
            /// This has eight uint fields and then a pointer. Its size differs between 32-bit and
            /// 64-bit processes because IntPtr is 4 or 8 bytes.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct WINDOW_CALLBACK_PARAM_EX
            {
                public uint dwDeviceError;
                public uint dwReserved1;
                public uint dwReserved2;
                public uint dwReserved3;
                public uint dwReserved4;
                public uint dwReserved5;
                public uint dwReserved6;
                public uint dwReserved7;
                public uint dwReserved8;
                public IntPtr Reserved;
            }

            /// <summary>
            /// The version is two uint parts, Major and Minor, with no build number.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct VERSION
            {
                public uint Major;
                public uint Minor;
            }
        }
        #endregion
    }
}
