/*
 * Tests two parts: the CreateDefaultFolders program, run as a separate process under mono, and the
 * ElraVan Logger. The program test runs a copied executable twice from a different working
 * directory and checks that its folders appear beside the executable and nowhere else. The logger
 * tests check the default log place beside the library, a given folder and file name, the layout
 * of exception entries, and the fallback to ErrorLog with a day file when names are null.
 */
using System;
using System.Diagnostics;
using System.IO;
using ElraVan;
using Xunit;

namespace Security.Tests
{
    public class FoldersAndLoggerTests
    {
        /// <summary>
        /// A new uniquely named temporary folder, so runs and tests do not see one another's files.
        /// </summary>
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Today
        {
            // Day, month and year are not zero-padded: the fifth day of the third month gives 5_3_
            // followed by the year and .txt, the logger's default file name.
            get { return DateTime.Now.Day + "_" + DateTime.Now.Month + "_" + DateTime.Now.Year + ".txt"; }
        }

        [Fact]
        public void CreateDefaultFolders_MakesItsFoldersBesideTheExecutable_AndRerunsHarmlessly()
        {
            string appDir = NewFolder(), workDir = NewFolder();
            string exe = Path.Combine(appDir, "CreateDefaultFolders.exe");
            // The copy is placed in a fresh folder so the test can tell whether folders are made
            // beside the executable.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CreateDefaultFolders.exe"), exe);
            // The second run checks that existing folders do not make the program fail.
            for (int run = 0; run < 2; run++)
            {
                var info = new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = workDir, UseShellExecute = false };
                // MONO_IOMAP=all makes mono map Windows-style paths and case onto the Unix file
                // system.
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process p = Process.Start(info))
                {
                    p.WaitForExit();
                    Assert.Equal(0, p.ExitCode);
                }
            }
            foreach (string sub in new[] { "ErrorLog", "LabourPhoto/NonRegistered", "LabourPhoto/Registered", "picture/NewReg", "picture/OldReg" })
                Assert.True(Directory.Exists(Path.Combine(appDir, sub)), sub);
            // The working directory stays empty, so folders are not created relative to it.
            Assert.Empty(Directory.GetFileSystemEntries(workDir));
        }

        [Fact]
        public void Logger_WithDefaults_WritesToErrorLogBesideTheLibrary()
        {
            string message = "default " + Guid.NewGuid();
            Logger.GetInstance().WriteLog(message);
            // The default place is an ErrorLog folder next to the Logger assembly, with the day's
            // file.
            string file = Path.Combine(Path.GetDirectoryName(typeof(Logger).Assembly.Location), "ErrorLog", Today);
            Assert.Contains(message, File.ReadAllText(file));
        }

        [Fact]
        public void Logger_WithGivenPlace_AppendsMessagesAndExceptions()
        {
            string dir = NewFolder();
            ILog log = Logger.GetInstance(dir, "Logs", "app.txt");
            log.WriteLog("first");
            log.WriteLog(new[] { "second", "third" });
            log.WriteLog(new InvalidOperationException("broken"), new[] { "extra one" });
            string[] lines = File.ReadAllLines(Path.Combine(dir, "Logs", "app.txt"));
            // Each message, including each element of an array, goes on its own line in order.
            Assert.Equal(new[] { "first", "second", "third" }, new[] { lines[0], lines[1], lines[2] });
            string text = string.Join("\n", lines);
            Assert.Contains("Message : broken", text);
            // After the exception's message the extra lines follow "Additional Message :", and
            // then the source.
            Assert.Contains("Additional Message :\nextra one\nSource : ", text);
        }

        [Fact]
        public void Logger_EmptyMessagesWriteNothing_AndNullNamesFallBack()
        {
            string dir = NewFolder();
            ILog log = Logger.GetInstance(dir, null, null);
            string file = Path.Combine(dir, "ErrorLog", Today);
            // An empty array writes nothing, not even an empty file.
            log.WriteLog(new string[0]);
            Assert.False(File.Exists(file));
            log.WriteLog("after");
            // Null folder and file names fall back to ErrorLog and the day's file; a message is
            // written with one line ending.
            Assert.Equal("after" + Environment.NewLine, File.ReadAllText(file));
        }
    }
}
