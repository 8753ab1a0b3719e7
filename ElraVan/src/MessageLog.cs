/*
 * Appends text lines to a log file in a subfolder of the calling assembly's directory or of a
 * given base path. The constructor builds the file path once and creates the folder; each
 * WriteMessage call opens the file, writes one line and closes it, so no handle stays open between
 * calls.
 */
using System;
using System.IO;
using System.Reflection;

namespace ElraVan
{
    class MessageLog : IDisposable
    {
        FileStream fileStream;
        StreamWriter streamWriter;
        private string _fileName;
        private string _directoryName;
        private string apppath = null;
        internal MessageLog(string directoryName, string fileName, string path = null)
        {
            // Default base folder; a non-empty path argument replaces it.
            this.apppath = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            this.FileName = fileName;
            this.DirectoryName = directoryName;
            if (!String.IsNullOrEmpty(path))
                apppath = path;
            // Parts are joined with a backslash, e.g. base C:\app, "logs" and "a.txt" give
            // C:\app\logs\a.txt.
            apppath = apppath + "\\" + directoryName;
            if (!System.IO.Directory.Exists(apppath))
                System.IO.Directory.CreateDirectory(apppath);
            apppath = apppath + "\\" + fileName;
        }
        public string FileName
        {
            get { return this._fileName; }
            private set { this._fileName = value; }
        }

        public string DirectoryName
        {
            get { return this._directoryName; }
            private set { this._directoryName = value; }
        }
        public void WriteMessage(string message)
        {

            // A missing file is created; an existing one is appended to, keeping earlier lines.
            if (!File.Exists(this.apppath))
                this.fileStream = new FileStream(this.apppath, FileMode.Create, FileAccess.Write);
            else
                this.fileStream = new FileStream(this.apppath, FileMode.Append);
            this.streamWriter = new StreamWriter(this.fileStream);
            this.streamWriter.WriteLine(message);
            this.streamWriter.Dispose();
            this.fileStream.Dispose();
        }

        public void Dispose()
        {

        }
    }
}
