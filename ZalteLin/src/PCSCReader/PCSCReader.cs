/*
 * Watches PC/SC smart-card readers and wraps a connection to a card in one reader.
 * TReaderListThread and TCardStateThread each open their own resource-manager context and loop on
 * SCardGetStatusChange with a 250 ms timeout: the first on the plug-and-play notification
 * pseudo-reader, the second on one named reader. TReaderObject owns one TCardStateThread and the
 * Thread running it. That loop copies each reported state into the object's public
 * mSCardReaderState field and calls DoCardStateChanged, which derives a card state and raises
 * CardStateChanged through the SynchronizationContext captured at construction. Connect,
 * reconnect, transmit and disconnect share mCardHandle and mProtocolType, so SCConnect(uint) must
 * succeed before a transmit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PCSCWrapper;
using Tools;
using System.Runtime.InteropServices;
namespace PCSCReader
{
    /// <summary>
    /// Polls one reader for card events on a dedicated thread and hands each change to its parent
    /// TReaderObject, using its own context rather than the one given to the parent.
    /// </summary>
    public class TCardStateThread
    {
        /// <summary>
        /// DoCardStateChanged on this parent is called on the polling thread, not on the thread
        /// that created the parent.
        /// </summary>
        private TReaderObject mParentReader;

        private string mReaderName;
        private IntPtr mPCSCDeviceContext;
        private SCARD_READERSTATE mReaderState;
        /// <summary>
        /// Read by the loop on each pass; when no event arrives, setting it true stops polling
        /// within about 270 ms (the 250 ms wait plus the 20 ms sleep).
        /// </summary>
        public bool Terminated;


        public TCardStateThread(TReaderObject ParentReader)
        {
            mParentReader = ParentReader;
            // Reads ReaderName, so the parent must have set its name before constructing this
            // object.
            mReaderName = ParentReader.ReaderName;
            mReaderState = new SCARD_READERSTATE();
            Terminated = false;
            // The context is released in ThreadProc's finally or, if the thread never ran, by the
            // finalizer; both clear the field so a second release is skipped.
            TPCSC.SCardEstablishContext(TPCSC.SCARD_SCOPE_USER, IntPtr.Zero, IntPtr.Zero, out mPCSCDeviceContext);
        }
        ~TCardStateThread()
        {
            if (mPCSCDeviceContext != IntPtr.Zero)
            {
                TPCSC.SCardReleaseContext(mPCSCDeviceContext);
                mPCSCDeviceContext = IntPtr.Zero;
            }
        }

        public void ThreadProc()
        {
            // A current state of 0 tells SCardGetStatusChange the caller knows nothing yet, so the
            // first call returns at once and the parent gets an initial event with the reader's
            // present state.
            mReaderState.cbAtr = 0;
            mReaderState.dwEventState = 0;
            mReaderState.dwCurrentState = 0;
            mReaderState.szReader = mReaderName;
            mReaderState.pvUserData = IntPtr.Zero;

            try
            {
                // Reset here, so a Terminated set before the thread starts is overwritten and does
                // not stop the loop.
                Terminated = false;
                while (Terminated == false)
                {
                    // Waits up to 250 ms for the state to differ from dwCurrentState; a timeout or
                    // any other code that is neither success nor cancel just starts the next pass.
                    UInt32 result = TPCSC.SCardGetStatusChange(mPCSCDeviceContext, 250, ref mReaderState, 1);
                    if (result == TPCSC.E_CANCELLED)
                        Terminated = true;
                    else
                        if (result == TPCSC.SCARD_S_SUCCESS)
                        {
                            // Making the reported state the new current state makes the next call
                            // wait for a further change instead of returning the same event again.
                            mReaderState.dwCurrentState = mReaderState.dwEventState;
                            mParentReader.mSCardReaderState = mReaderState;
                            mParentReader.DoCardStateChanged();
                        }
                    // Keeps the loop from spinning when SCardGetStatusChange returns an error
                    // immediately.
                    Thread.Sleep(20);
                }
            }
            finally
            {
                // Runs on any exit from the loop, including an exception thrown from the parent's
                // event handling.
                if (mPCSCDeviceContext != IntPtr.Zero)
                {
                    TPCSC.SCardReleaseContext(mPCSCDeviceContext);
                    mPCSCDeviceContext = IntPtr.Zero;
                }
            }
        }

    }

    /// <summary>
    /// Signals that readers were added or removed by polling the PC/SC plug-and-play pseudo-reader;
    /// the event carries no reader names, so subscribers must list readers themselves.
    /// </summary>
    public class TReaderListThread
    {
        private EventHandler ChangeReaderList;
        /// <summary>
        /// Subscription uses a compare-and-swap loop instead of a lock: it combines the handler
        /// with the snapshot it read and retries if another thread replaced the field in between,
        /// so concurrent add and remove calls do not lose handlers.
        /// </summary>
        public event EventHandler ReaderListChanged
        {
            add
            {
                EventHandler expected;
                EventHandler readerListChanged = this.ChangeReaderList;
                do
                {
                    expected = readerListChanged;
                    EventHandler combined = (EventHandler)Delegate.Combine(expected, value);
                    // CompareExchange returns the value that was in the field; if it differs from
                    // the snapshot, nothing was written and the loop repeats with the newer list.
                    readerListChanged = Interlocked.CompareExchange<EventHandler>(ref this.ChangeReaderList, combined, expected);
                }
                while (readerListChanged != expected);
            }
            remove
            {
                EventHandler expected;
                EventHandler readerListChanged = this.ChangeReaderList;
                do
                {
                    expected = readerListChanged;
                    EventHandler remaining = (EventHandler)Delegate.Remove(expected, value);
                    readerListChanged = Interlocked.CompareExchange<EventHandler>(ref this.ChangeReaderList, remaining, expected);
                }
                while (readerListChanged != expected);
            }
        }


        private SynchronizationContext mContext;
        private IntPtr mPCSCDeviceContext;
        private SCARD_READERSTATE mReaderState;
        public bool Terminated;

        public TReaderListThread()
        {
            ChangeReaderList = null;
            mReaderState = new SCARD_READERSTATE();
            Terminated = false;

            // Handlers run on the constructing thread's context, such as a UI thread; with none,
            // the base SynchronizationContext posts them to the thread pool.
            mContext = SynchronizationContext.Current;
            if (mContext == null)
                mContext = new SynchronizationContext();

            TPCSC.SCardEstablishContext(TPCSC.SCARD_SCOPE_USER, IntPtr.Zero, IntPtr.Zero, out mPCSCDeviceContext);
        }
        ~TReaderListThread()
        {
            if (mPCSCDeviceContext != IntPtr.Zero)
            {
                TPCSC.SCardReleaseContext(mPCSCDeviceContext);
                mPCSCDeviceContext = IntPtr.Zero;
            }
        }
        private void OnReaderListChanged()
        {
            // Post is asynchronous, so the polling thread does not wait; the handler field is read
            // when the posted callback runs, not when the change was detected.
            mContext.Post(delegate(object state)
            {
                EventHandler handler = ChangeReaderList;
                if (handler != null)
                    handler(this, new EventArgs());
            },
            null);
        }

        public void ThreadProc()
        {
            mReaderState.cbAtr = 0;
            mReaderState.dwEventState = 0;
            mReaderState.dwCurrentState = 0;
            // This reserved reader name makes SCardGetStatusChange report reader arrivals and
            // removals instead of card events.
            mReaderState.szReader = "\\\\?PNP?\\Notification";
            mReaderState.pvUserData = IntPtr.Zero;
            // The outer catch swallows any exception from the loop or the release, so the thread
            // ends without raising it.
            try
            {
                try
                {
                    Terminated = false;
                    while (Terminated == false)
                    {
                        UInt32 result = TPCSC.SCardGetStatusChange(mPCSCDeviceContext, 250, ref mReaderState, 1);
                        if (result == TPCSC.E_CANCELLED)
                            Terminated = true;
                        else
                            if (result == TPCSC.SCARD_S_SUCCESS)
                            {
                                mReaderState.dwCurrentState = mReaderState.dwEventState;
                                // Every successful return counts as a list change; the event state
                                // bits are not inspected.
                                OnReaderListChanged();
                            }
                        Thread.Sleep(20);
                    }
                }
                finally
                {
                    if (mPCSCDeviceContext != IntPtr.Zero)
                    {
                        TPCSC.SCardReleaseContext(mPCSCDeviceContext);
                        mPCSCDeviceContext = IntPtr.Zero;
                    }
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// One named reader: tracks its card state from the polling thread and holds at most one card
    /// connection, opened through the context passed in, which this class never releases.
    /// </summary>
    public class TReaderObject : IDisposable
    {
        private EventHandler mCardStateChanged;
        /// <summary>
        /// Same lock-free subscription pattern as ReaderListChanged.
        /// </summary>
        public event EventHandler CardStateChanged
        {
            add
            {
                EventHandler expected;
                EventHandler cardStateChanged = this.mCardStateChanged;
                do
                {
                    expected = cardStateChanged;
                    EventHandler combined = (EventHandler)Delegate.Combine(expected, value);
                    cardStateChanged = Interlocked.CompareExchange<EventHandler>(ref this.mCardStateChanged, combined, expected);
                }
                while (cardStateChanged != expected);
            }
            remove
            {
                EventHandler expected;
                EventHandler cardStateChanged = this.mCardStateChanged;
                do
                {
                    expected = cardStateChanged;
                    EventHandler remaining = (EventHandler)Delegate.Remove(expected, value);
                    cardStateChanged = Interlocked.CompareExchange<EventHandler>(ref this.mCardStateChanged, remaining, expected);
                }
                while (cardStateChanged != expected);
            }
        }

        /// <summary>
        /// Protocol of the current connection; prNC means none. SCConnect(bool) and SCTransmit
        /// refuse to act on values they do not map to a PC/SC protocol.
        /// </summary>
        private enum TPcscProtocol
        {
            prNC = 0,
            prT0 = 1,
            prT1 = 2,
            prMem = 3,
            prRaw = 4,
            prDirect = 5
        }

        private SynchronizationContext mContext;
        private TCardStateThread mCardStateThread;
        private Thread mCardStateThreadThread;

        /// <summary>
        /// Written by the polling thread just before each DoCardStateChanged call; public so
        /// TCardStateThread can assign it.
        /// </summary>
        public SCARD_READERSTATE mSCardReaderState;
        private string mReaderName;
        private IntPtr mPCSCDeviceContext;
        /// <summary>
        /// Hex text of the last non-empty ATR; kept when a later state reports no ATR bytes.
        /// </summary>
        private string mATRString;
        private TPCSC.TCardState mCardState;


        /// <summary>
        /// INVALID_HANDLE_VALUE marks no open connection; SCConnect(uint), SCDisconnect and
        /// CardHandleValid all test for it.
        /// </summary>
        private IntPtr mCardHandle;
        private TPcscProtocol mProtocolType;
        /// <summary>
        /// Share mode from the last SCConnect(uint), reused by SCConnect(bool) when reconnecting.
        /// </summary>
        private uint mShareMode;
        private bool mDisposed;

        public string ReaderName
        {
            get
            {
                return this.mReaderName;
            }
        }
        public string ATR
        {
            get
            {
                return this.mATRString;
            }
        }
        public TPCSC.TCardState CardState
        {
            get
            {
                return this.mCardState;
            }
        }
        public bool CardHandleValid
        {
            get
            {
                return (this.mCardHandle != Tools.TTools.INVALID_HANDLE_VALUE);
            }
        }
        public PCSCWrapper.SCARD_READERSTATE SCardReaderState
        {
            get
            {
                return this.mSCardReaderState;
            }
        }

        public TReaderObject(string AReaderName, IntPtr PCSCDeviceContext)
        {
            mDisposed = false;
            this.mReaderName = AReaderName;
            // CardStateChanged handlers run through this context, so creating the reader on a UI
            // thread makes them run there.
            mContext = SynchronizationContext.Current;
            if (mContext == null)
                mContext = new SynchronizationContext();
            mPCSCDeviceContext = PCSCDeviceContext;
            mSCardReaderState = new SCARD_READERSTATE();
            mShareMode = 0;
            mATRString = "";
            mCardState = TPCSC.TCardState.csUnknown;
            mCardHandle = TTools.INVALID_HANDLE_VALUE;
            this.mCardStateChanged = null;
            // Created after mReaderName is set because the thread object reads ReaderName; the
            // Thread is not started until Start is called.
            mCardStateThread = new TCardStateThread(this);
            mCardStateThreadThread = new Thread(mCardStateThread.ThreadProc);
        }
        ~TReaderObject()
        {
        }
        /// <summary>
        /// Call once after subscribing; a Thread cannot be started twice, so a second call throws.
        /// </summary>
        public void Start()
        {
            mCardStateThreadThread.Start();
        }
        /// <summary>
        /// Uppercase two-digit hex, each byte followed by a space: {0x3B, 0x8F} gives "3B 8F " with
        /// a trailing space.
        /// </summary>
        private void DecodeATR(byte[] ATR)
        {
            mATRString = "";
            for (int x = 0; x < ATR.Length; x++)
            {
                mATRString = mATRString + ATR[x].ToString("X2") + " ";
            }
        }
        private void OnCardStateChanged()
        {
            // Send is synchronous: with a UI context the polling thread waits until all handlers
            // finish, and with the base context they run directly on the polling thread.
            mContext.Send(delegate(object state)
            {
                EventHandler handler = this.mCardStateChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            },
            null);
        }
        /// <summary>
        /// Maps dwEventState to a card state in priority order: a present card flagged exclusive
        /// and in use gives csExclusive, in use and mute gives csShared, and only a present card
        /// with none of those flags is csAvailable.
        /// </summary>
        public void DoCardStateChanged()
        {
            uint EventState = 0;
            TPCSC.TCardState NewCardState = TPCSC.TCardState.csUnknown;
            // Takes only the first cbAtr bytes of the fixed ATR buffer; with cbAtr 0 the previous
            // ATR text stays.
            if (mSCardReaderState.cbAtr != 0)
                DecodeATR(mSCardReaderState.rgbATR.Take((int)mSCardReaderState.cbAtr).ToArray());
            EventState = mSCardReaderState.dwEventState;
            // With no card present, bit 16u or an empty ATR gives csNoCard and anything else
            // csUnknown.
            if ((EventState & TPCSC.SCARD_STATE_PRESENT) != 0)
            {
                if ((EventState & TPCSC.SCARD_STATE_EXCLUSIVE) != 0)
                    NewCardState = TPCSC.TCardState.csExclusive;
                else
                    if ((EventState & TPCSC.SCARD_STATE_INUSE) != 0)
                        NewCardState = TPCSC.TCardState.csShared;
                    else
                        if ((EventState & TPCSC.SCARD_STATE_MUTE) != 0)
                            NewCardState = TPCSC.TCardState.csBadCard;
                        else
                            NewCardState = TPCSC.TCardState.csAvailable;
            }
            else
                if ((EventState & 16u) != 0)
                    NewCardState = TPCSC.TCardState.csNoCard;
                else
                    if (mSCardReaderState.cbAtr == 0)
                        NewCardState = TPCSC.TCardState.csNoCard;
                    else
                        NewCardState = TPCSC.TCardState.csUnknown;
            // Only a change in the derived state raises the event, so a report differing only in
            // bits this method ignores is not passed on.
            if (NewCardState != this.mCardState)
            {
                this.mCardState = NewCardState;
                // On removal the handle is released.
                if (mCardState == TPCSC.TCardState.csNoCard)
                    SCDisconnect();
                // Raised after any disconnect, so handlers already see CardHandleValid false on
                // removal.
                OnCardStateChanged();
            }
        }
        /// <summary>
        /// Reconnects the existing handle with the current protocol and stored share mode, so it
        /// needs a prior successful SCConnect(uint); a bool argument selects this overload, a uint
        /// the other.
        /// </summary>
        public UInt32 SCConnect(Boolean WarmReset)
        {
            UInt32 Result = 0;
            UInt32 Disposition = 0;
            UInt32 PreferredProtocol = 0;
            UInt32 ActiveProtocol = 0;

            // Only T0, T1 and 4u are requested; any other protocol, including prNC after a
            // disconnect, returns 2148532228u without calling PC/SC.
            if (mProtocolType == TPcscProtocol.prT0)
                PreferredProtocol = TPCSC.SCARD_PROTOCOL_T0;
            else
                if (mProtocolType == TPcscProtocol.prT1)
                    PreferredProtocol = TPCSC.SCARD_PROTOCOL_T1;
                else
                    if (mProtocolType == TPcscProtocol.prRaw)
                        PreferredProtocol = 4u;
                    else
                        return 2148532228u;
            // True passes SCARD_RESET_CARD; false passes disposition 2u.
            if (WarmReset)
                Disposition = TPCSC.SCARD_RESET_CARD;
            else
                Disposition = 2u;
            Result = TPCSC.SCardReconnect(mCardHandle, mShareMode, PreferredProtocol, Disposition, out ActiveProtocol);
            // On success the protocol follows what the reader chose; an active protocol other than
            // the three mapped ones leaves mProtocolType unchanged.
            if (Result == TPCSC.SCARD_S_SUCCESS)
            {
                if (ActiveProtocol == TPCSC.SCARD_PROTOCOL_T0)
                    mProtocolType = TPcscProtocol.prT0;
                else
                    if (ActiveProtocol == TPCSC.SCARD_PROTOCOL_T1)
                        mProtocolType = TPcscProtocol.prT1;
                    else
                        if (ActiveProtocol == 4u)
                            mProtocolType = TPcscProtocol.prRaw;
            }
            return Result;
        }
        /// <summary>
        /// With a handle already open it returns 0 at once, keeping the old share mode and
        /// protocol.
        /// </summary>
        public uint SCConnect(uint ShareMode)
        {
            if ((this.mCardHandle != TTools.INVALID_HANDLE_VALUE))
                return 0;
            string DeviceName;
            // Names longer than 254 characters are cut to their first 254.
            if (mReaderName.Length > 254)
                DeviceName = mReaderName.Substring(0, 254);
            else
                DeviceName = mReaderName;
            // Stored before connecting, so it holds the new mode even when the connect fails.
            mShareMode = ShareMode;
            uint Result = 0;
            uint ActiveProtocol = 0;
            // Direct mode requests no protocol; other modes accept T0 or T1 through
            // SCARD_PROTOCOL_Tx.
            if (ShareMode == TPCSC.SCARD_SHARE_DIRECT)
                Result = TPCSC.SCardConnect(mPCSCDeviceContext, DeviceName, TPCSC.SCARD_SHARE_DIRECT, 0, out mCardHandle, out ActiveProtocol);
            else
                Result = TPCSC.SCardConnect(mPCSCDeviceContext, DeviceName, ShareMode, TPCSC.SCARD_PROTOCOL_Tx, out mCardHandle, out ActiveProtocol);
            // On failure mProtocolType keeps its previous value.
            if (Result == TPCSC.SCARD_S_SUCCESS)
            {
                if (ActiveProtocol == TPCSC.SCARD_PROTOCOL_T0)
                    mProtocolType = TPcscProtocol.prT0;
                else
                    if (ActiveProtocol == TPCSC.SCARD_PROTOCOL_T1)
                        mProtocolType = TPcscProtocol.prT1;
                    else
                        if (ActiveProtocol == 4u)
                            mProtocolType = TPcscProtocol.prRaw;
                        else
                            mProtocolType = TPcscProtocol.prNC;
            }

            return Result;
        }
        /// <summary>
        /// Returns 0 when nothing is open; otherwise handle and protocol are reset whatever
        /// SCardDisconnect returns, so a later SCConnect(uint) opens a fresh connection.
        /// </summary>
        public uint SCDisconnect()
        {
            if ((mCardHandle == TTools.INVALID_HANDLE_VALUE))
                return 0;
            uint Result = TPCSC.SCardDisconnect(this.mCardHandle, 2u);
            this.mProtocolType = TPcscProtocol.prNC;
            mCardHandle = TTools.INVALID_HANDLE_VALUE;
            return Result;
        }
        /// <summary>
        /// Sends InSize bytes of InBuffer; OutSize goes in as OutBuffer's capacity and comes back
        /// as the number of bytes received.
        /// </summary>
        public uint SCTransmit(byte[] InBuffer, byte[] OutBuffer, uint InSize, ref uint OutSize)
        {
            SCARD_IO_REQUEST IORequest;
            IORequest = new SCARD_IO_REQUEST();
            // cbPciLength is the size of the request structure itself.
            IORequest.cbPciLength = (UInt32)Marshal.SizeOf(IORequest);
            // Only T0 and T1 connections transmit; prRaw, prNC and others return 87u without
            // calling PC/SC.
            if (this.mProtocolType == TPcscProtocol.prT0)
                IORequest.dwProtocol = TPCSC.SCARD_PROTOCOL_T0;
            else
                if (this.mProtocolType == TPcscProtocol.prT1)
                    IORequest.dwProtocol = TPCSC.SCARD_PROTOCOL_T1;
                else
                    return 87u;
            // IntPtr.Zero for the receive header means no protocol information comes back.
            return TPCSC.SCardTransmit(mCardHandle, ref IORequest, InBuffer, InSize, IntPtr.Zero, OutBuffer, ref OutSize);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Stops the polling thread by setting its Terminated flag and aborting it; mDisposed makes
        /// later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.mDisposed)
            {
                if (disposing)
                {
                    mCardStateThread.Terminated = true;
                    mCardStateThreadThread.Abort();
                    // Join waits until the polling thread's finally has released its context. A
                    // reader that was never started has no thread to wait for.
                    if (mCardStateThreadThread.IsAlive)
                        mCardStateThreadThread.Join();
                }
            }
            mDisposed = true;
        }


    }

}
