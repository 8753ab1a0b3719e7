/*
 * Runs the PCSCReader classes against a running pcscd with a virtual reader and card. The
 * constructor opens a user-scope context, starts a TReaderObject on the virtual reader and turns
 * its CardStateChanged events into a blocking queue, so tests can wait for each state in turn.
 * Card removal and insertion are produced by stopping and restarting the vicc process. Dispose
 * must release the reader before the context it was built on.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using PCSCReader;
using PCSCWrapper;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The reader classes on pcscd with vsmartcard's virtual reader and card (scripts/pcsc.sh).
    /// </summary>
    public class PCSCReaderTests : IDisposable
    {
        const string Reader = "Virtual PCD 00 00";
        /// <summary>
        /// Compared with reader.ATR as written, in hex pairs each followed by a space, including
        /// the last.
        /// </summary>
        const string CardATR = "3B 95 13 81 01 80 73 FF 01 00 0B ";
        readonly IntPtr context;
        readonly TReaderObject reader;
        /// <summary>
        /// Filled from the reader's event thread and drained by the test thread.
        /// </summary>
        readonly BlockingCollection<TPCSC.TCardState> states = new BlockingCollection<TPCSC.TCardState>();

        public PCSCReaderTests()
        {
            Assert.Equal(TPCSC.SCARD_S_SUCCESS, TPCSC.SCardEstablishContext(TPCSC.SCARD_SCOPE_USER, IntPtr.Zero, IntPtr.Zero, out context));
            reader = new TReaderObject(Reader, context);
            // The handler reads reader.CardState when the event fires, instead of taking a value
            // from the event arguments.
            reader.CardStateChanged += (sender, e) => states.Add(reader.CardState);
            reader.Start();
            // Starting the reader with the card present must first report csAvailable.
            Assert.Equal(TPCSC.TCardState.csAvailable, Next());
        }

        public void Dispose()
        {
            reader.Dispose();
            TPCSC.SCardReleaseContext(context);
        }

        TPCSC.TCardState Next()
        {
            TPCSC.TCardState state;
            // Waits up to 10 seconds for the next reported state.
            Assert.True(states.TryTake(out state, 10000), "no card state change");
            return state;
        }

        static void Run(string command, string arguments)
        {
            // Starts the process without waiting for it; disposing the Process object does not
            // stop it.
            Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false }).Dispose();
        }

        [Fact]
        public void ReaderList_ChangedFiresOnStart()
        {
            var list = new TReaderListThread();
            var fired = new ManualResetEventSlim();
            list.ReaderListChanged += (sender, e) => fired.Set();
            // ThreadProc runs until Terminated is set, so the test sets it and joins the thread
            // once the first change has fired.
            Thread thread = new Thread(list.ThreadProc);
            thread.Start();
            Assert.True(fired.Wait(5000));
            list.Terminated = true;
            thread.Join();
        }

        void AssertMasterFileSelected()
        {
            byte[] select = { 0x00, 0xA4, 0x00, 0x0C, 0x02, 0x3F, 0x00 };
            byte[] answer = new byte[258];
            uint length = (uint)answer.Length;
            // length goes in as the buffer size and comes back as the number of answer bytes; a
            // result of 0 means the transmit went through.
            Assert.Equal(0u, reader.SCTransmit(select, answer, (uint)select.Length, ref length));
            Assert.Equal(2u, length);
            Assert.Equal(new byte[] { 0x90, 0x00 }, new[] { answer[0], answer[1] });
        }

        [Fact]
        public void Card_ReportsItsATR_GoesWhenRemoved_AndComesBackFree()
        {
            Assert.Equal(CardATR, reader.ATR);
            Assert.Equal(0u, reader.SCConnect(2u));
            // -f matches the full command line of the virtual card process; stopping it removes
            // the card from the reader.
            Run("pkill", "-f /usr/bin/vicc");
            Assert.Equal(TPCSC.TCardState.csNoCard, Next());
            Run("vicc", "-t iso7816");
            Assert.Equal(TPCSC.TCardState.csAvailable, Next());
            Assert.Equal(CardATR, reader.ATR);
            // After the card returns, a connect with argument 1 succeeds although a connect with
            // argument 2 was held before the removal.
            Assert.Equal(0u, reader.SCConnect(1u));
            AssertMasterFileSelected();
        }

        [Fact]
        public void Card_ConnectsTransmitsResetsAndDisconnects()
        {
            Assert.Equal(0u, reader.SCConnect(2u));
            Assert.True(reader.CardHandleValid);
            Assert.Equal(0u, reader.SCConnect(1u));
            AssertMasterFileSelected();
            // The bool overload works on an open connection, and the card must still answer the
            // same command afterwards.
            Assert.Equal(0u, reader.SCConnect(true));
            AssertMasterFileSelected();
            Assert.Equal(0u, reader.SCDisconnect());
            // After disconnect the card handle is no longer valid.
            Assert.False(reader.CardHandleValid);
        }

        [Fact]
        public void WithoutConnection_TransmitAndReconnectRefuse_AndDisconnectAndDisposeAreHarmless()
        {
            byte[] answer = new byte[16];
            uint length = 16;
            // Without a connection transmit and the bool reconnect both fail with the error codes
            // given here, while disconnect still returns 0.
            Assert.Equal(87u, reader.SCTransmit(new byte[] { 0 }, answer, 1, ref length));
            Assert.Equal(0x80100004u, reader.SCConnect(false));
            Assert.Equal(0u, reader.SCDisconnect());
            // A reader object that was never started can be disposed without error.
            new TReaderObject(Reader, context).Dispose();
        }
    }
}
