using System;

namespace ElraVan
{
    /// <summary>
    /// Flags lets values combine, for example T0 | T1 = 3 to accept either protocol.
    /// </summary>
    [Flags]
    internal enum SCardProtocolIdentifiers : int
    {
        /// <summary>
        /// Undefined and Optimal share the value 0, so converting 0 back to a name may give either
        /// one.
        /// </summary>
        Undefined = 0x00000000,     // protocol undefined
        /// <summary>
        /// Use the default transmission parameters for the current reader
        /// </summary>
        Default = unchecked((int)0x80000000),
        T0 = 0x00000001,            // T=0 active protocol.
        T1 = 0x00000002,            // T=1 active protocol.
        /// <summary>
        /// Use implicit PTS (Protocol and Transport Service)
        /// </summary>
        /// <remarks>
        /// Setting the optimal protocol is equivalent to performing a standard
        /// PTS exchange where both PTS values are zero (as described in the PC/SC v2.01
        /// standard). If a specific protocol has to be used,
        /// then the T0 and T1 protocols can be overridden by PTS.
        /// </remarks>
        Optimal = 0x00000000,

        /// <summary>
        /// RAW protocol data (ATR values and custom protocols)
        /// </summary>
        /// <remarks>
        /// This is an undefined protocol different from T=0 or T=1.
        /// This protocol is typically used for memory cardreader.
        /// </remarks>
        Raw = 0x00010000
    }

    /// <summary>
    /// Implicit values are User = 0, Terminal = 1, System = 2.
    /// </summary>
    internal enum SCardContextScope : int
    {
        User,       // scope in user space
        Terminal,   // scope in terminal
        System      // scope in system
    }

    /// <summary>
    /// Numbering starts at 1, so Shared = 2 and Direct = 3.
    /// </summary>
    internal enum SCardAccessMode : int
    {
        Exclusive = 1,  // exclusive use of card
        Shared,         // shared use of card
        Direct          // direct control of reader
    }

    /// <summary>
    /// Implicit values run 0 to 4 in declared order, with Confiscate = 4.
    /// </summary>
    internal enum SCardDisposition
    {
        LeaveCard = 0,  // Do nothing on close
        ResetCard,      // Reset on close
        UnpowerCard,    // Power down on close
        EjectCard,       // Eject on close
        //Confiscate= specifies that the card is confiscated when connection with the card is
        //terminated.This option is available only if the USb device supports "Card Movement"(using PC_TO_RDR_ICCMOVE according to [1]§3.2.3                        
        Confiscate
    }

    /// <summary>
    /// Error Codes while issuing commands
    /// </summary>
    internal enum ErrorMessage
    {
        Ok,
        chip_Card_ReaderORChip_Card_Not_Connected,
        Command_Execution_Failed,
        /// <summary>
        /// Explicit values reorder the numbering: Record_No_Out_Of_Range = 3 restarts it, so the
        /// next three are 4, 5 and 6.
        /// </summary>
        UnknownError = 7,
        Record_No_Out_Of_Range = 3,
        Total_Data_Not_Read,
        Security_key_Decryption_failed,
        Master_key_length_not_proper,
        /// <summary>
        /// 6982 is a decimal literal, not hex.
        /// </summary>
        SecrutyStatusNotSatisfied = 6982,
        ATR_Not_Match = 8
    }

    /// <summary>
    /// Implicit values run from None = 0 up to WinsCardReconnectFailed = 7.
    /// </summary>
    internal enum WinsCardStatus
    {
        None = 0,
        WinsCardServiceNotRunning,
        WinsCardEstablishContextFailed,
        WinsCardBeginTransactionFailed,
        WinsCardEndTransactionFailed,
        WinsCardConnectFailed,
        WinsCardDisConnectFailed,
        WinsCardReconnectFailed
    }

    internal interface ILog
    {
        /// <summary>
        /// To log a message
        /// </summary>
        /// <param name="message">string which has to be logged</param>
        void WriteLog(string message);

        /// <summary>
        /// To log a string array as a message
        /// </summary>
        /// <param name="messages">string array which has to be logged</param>
        void WriteLog(string[] messages);

        /// <summary>
        /// To log a exception message and additional messages
        /// </summary>
        /// <param name="exception">exception which has to be logged</param>
        /// <param name="aditionalMessages">additional messages to be logged with the exception</param>
        void WriteLog(Exception exception, string[] aditionalMessages = null);
    }
}
