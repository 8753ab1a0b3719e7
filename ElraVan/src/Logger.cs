using System;
using System.Text;

namespace ElraVan
{
    /// <summary>
    /// Logger class will be called to create a log and write the content to specified location
    /// </summary>
    internal class Logger : ILog
    {
        /// <summary>
        ///MessageLog object
        /// </summary>        
        private MessageLog log = null;
        /// <summary>
        /// Path
        /// </summary>
        private string path = string.Empty;

        /// <summary>
        /// Private constructor to create the log for the instance
        /// </summary>
        /// <param name="directoryName">directory name of log</param>
        /// <param name="fileName">file name of log</param>
        /// <param name="path">path of log</param>
        private Logger(string directoryName, string fileName, string path)
        {
            // Day and month are not zero-padded, so single-digit values give shorter names; the
            // name changes only when a new Logger is built, not at midnight.
            string day = DateTime.Now.Day + "_" + DateTime.Now.Month + "_" + DateTime.Now.Year;
            string dayPath = day + ".txt";

            // A null or empty argument falls back to the default folder and the dated file name.
            directoryName = string.IsNullOrEmpty(directoryName) ? "ErrorLog" : directoryName;
            fileName = string.IsNullOrEmpty(fileName) ? dayPath : fileName;

            // Both branches hand the same path through, so a null path reaches MessageLog either
            // way.
            if (path == null)
                log = new MessageLog(directoryName, fileName, null);
            else
                log = new MessageLog(directoryName, fileName, path);
        }

        /// <summary>
        /// Creates an instance of the logger. this has to be the first call to 
        /// instance the logger.
        /// <remarks> This will by default create a day_month_year.txt file in an ErrorLog folder</remarks>
        /// </summary>
        /// <returns> Instance of the ILogger interface.</returns>        
        internal static ILog GetInstance(string path = null, string directoryName = null, string fileName = null)
        {
            // Every call builds a new Logger; nothing is cached between calls.
            return new Logger(directoryName, fileName, path);
        }

        #region ILOG Members

        /// <summary>
        /// Writes the exception details and additional messages to the log
        /// </summary>
        /// <param name="exception">exception which has occured</param>
        /// <param name="aditionalMessages">additional messages to be logged with the exception</param>
        public void WriteLog(Exception exception, string[] aditionalMessages = null)
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine(string.Format("Date & Time : {0}", DateTime.Now.ToString()));
            // The exception is dereferenced with no check, so a null exception throws
            // NullReferenceException here.
            message.AppendLine(string.Format("Message : {0}", exception.Message));

            // The header is written even when there are no extra messages, so every entry has the
            // same layout.
            message.AppendLine("Additional Message :");
            if (aditionalMessages != null && aditionalMessages.Length > 0)
            {
                foreach (string msg in aditionalMessages)
                {
                    message.AppendLine(msg);
                }
            }
            message.AppendLine(string.Format("Source : {0}", exception.Source));
            message.AppendLine("StackTrace :");
            // StackTrace is null for an exception that was never thrown; AppendLine then writes
            // just a blank line.
            message.AppendLine(exception.StackTrace);
            message.AppendLine(string.Format("TargetSite : {0}", exception.TargetSite));

            message.AppendLine("-----------------------------------------------------------");

            // The whole entry goes out in one WriteMessage call, so its lines stay together.
            log.WriteMessage(message.ToString());
        }

        /// <summary>
        /// Writes the message to the log
        /// </summary>
        /// <param name="message">string which has to be logged</param>
        public void WriteLog(string message)
        {
            log.WriteMessage(message);
        }

        /// <summary>
        /// Writes the messages to the log, one per line
        /// </summary>
        /// <param name="messages">string array which has to be logged</param>
        public void WriteLog(string[] messages)
        {
            // A null or empty array writes nothing at all, not even a blank line.
            if (messages != null && messages.Length > 0)
            {
                StringBuilder msg = new StringBuilder();
                foreach (string message in messages)
                {
                    msg.AppendLine(message);
                }

                log.WriteMessage(msg.ToString());
            }
        }
        #endregion
    }
}
