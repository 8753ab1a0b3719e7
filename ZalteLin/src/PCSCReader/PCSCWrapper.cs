/*
 * P/Invoke declarations for the Windows smart card API in winscard.dll: two structs laid out
 * sequentially to match the native ones, plus a static class of constants and extern calls.
 * SCardEstablishContext yields the context handle that SCardGetStatusChange and SCardConnect take.
 * SCardConnect yields the card handle that SCardReconnect, SCardTransmit and SCardDisconnect take,
 * and SCardReleaseContext ends the context. Each call returns a status code, where SCARD_S_SUCCESS
 * (0) means success.
 */
using System;
using System.Runtime.InteropServices;

namespace PCSCWrapper
{
    /// <summary>
    /// Reader state for SCardGetStatusChange, in winscard.dll's layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SCARD_READERSTATE
    {
        /// <summary>
        /// With the struct's Ansi CharSet, the reader name is marshalled as a pointer to an ANSI
        /// string.
        /// </summary>
        public string szReader;
        public IntPtr pvUserData;
        /// <summary>
        /// dwCurrentState is the state the caller last saw; SCardGetStatusChange writes the new
        /// state into dwEventState, so callers test its bits with the SCARD_STATE_ masks.
        /// </summary>
        public UInt32 dwCurrentState;
        public UInt32 dwEventState;
        /// <summary>
        /// cbAtr is the number of leading rgbATR bytes that hold the card's ATR.
        /// </summary>
        public UInt32 cbAtr;
        /// <summary>
        /// The 36 bytes are inlined into the struct, so SizeConst must stay 36 to keep the native
        /// layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
        public byte[] rgbATR;
    }

    /// <summary>
    /// Protocol control information for SCardTransmit, in winscard.dll's layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SCARD_IO_REQUEST
    {
        /// <summary>
        /// dwProtocol takes an active protocol such as the one SCardConnect reports through
        /// pdwActiveProtocol.
        /// </summary>
        public UInt32 dwProtocol;
        public UInt32 cbPciLength;
    }

    /// <summary>
    /// The winscard.dll calls and constants the reader classes use.
    /// </summary>
    public static class TPCSC
    {
        public enum TCardState
        {
            csUnknown,
            csNoCard,
            csAvailable,
            csShared,
            csExclusive,
            csBadCard
        }

        public const UInt32 SCARD_S_SUCCESS = 0;
        public const UInt32 E_CANCELLED = 0x80100002;
        public const UInt32 SCARD_SCOPE_USER = 0;
        public const UInt32 SCARD_SHARE_DIRECT = 3;
        public const UInt32 SCARD_PROTOCOL_T0 = 1;
        public const UInt32 SCARD_PROTOCOL_T1 = 2;
        /// <summary>
        /// 1 | 2 = 3, so the card may use either T=0 or T=1.
        /// </summary>
        public const UInt32 SCARD_PROTOCOL_Tx = SCARD_PROTOCOL_T0 | SCARD_PROTOCOL_T1;
        public const UInt32 SCARD_RESET_CARD = 1;
        public const UInt32 SCARD_STATE_PRESENT = 0x20;
        public const UInt32 SCARD_STATE_EXCLUSIVE = 0x80;
        public const UInt32 SCARD_STATE_INUSE = 0x100;
        public const UInt32 SCARD_STATE_MUTE = 0x200;

        [DllImport("winscard.dll")]
        public static extern UInt32 SCardEstablishContext(UInt32 dwScope, IntPtr pvReserved1, IntPtr pvReserved2, out IntPtr phContext);

        [DllImport("winscard.dll")]
        public static extern UInt32 SCardReleaseContext(IntPtr hContext);

        /// <summary>
        /// A single struct is passed by ref, so cReaders must be 1.
        /// </summary>
        [DllImport("winscard.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 SCardGetStatusChange(IntPtr hContext, UInt32 dwTimeout, ref SCARD_READERSTATE rgReaderStates, UInt32 cReaders);

        [DllImport("winscard.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 SCardConnect(IntPtr hContext, string szReader, UInt32 dwShareMode, UInt32 dwPreferredProtocols, out IntPtr phCard, out UInt32 pdwActiveProtocol);

        [DllImport("winscard.dll")]
        public static extern UInt32 SCardReconnect(IntPtr hCard, UInt32 dwShareMode, UInt32 dwPreferredProtocols, UInt32 dwInitialization, out UInt32 pdwActiveProtocol);

        [DllImport("winscard.dll")]
        public static extern UInt32 SCardDisconnect(IntPtr hCard, UInt32 dwDisposition);

        /// <summary>
        /// pcbRecvLength goes in as the size of pbRecvBuffer and comes back as the count of bytes
        /// received.
        /// </summary>
        [DllImport("winscard.dll")]
        public static extern UInt32 SCardTransmit(IntPtr hCard, ref SCARD_IO_REQUEST pioSendPci, byte[] pbSendBuffer, UInt32 cbSendLength, IntPtr pioRecvPci, byte[] pbRecvBuffer, ref UInt32 pcbRecvLength);
    }
}
