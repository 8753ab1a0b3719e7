using System.IO;
using System.Reflection;


namespace CreateDefaultFolders
{
    class Program
    {
        static void Main(string[] args)
        {
            // Paths are built from the folder holding the running assembly's file, not the
            // process's working directory, so the launch location doesn't change where folders
            // appear.
            string currDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Directory.CreateDirectory skips folders that already exist and creates missing
            // parents, so reruns succeed and the parent-then-child order below isn't required.
            Directory.CreateDirectory(currDir + "\\ErrorLog");
            Directory.CreateDirectory(currDir + "\\LabourPhoto");
            Directory.CreateDirectory(currDir + "\\LabourPhoto\\NonRegistered");
            Directory.CreateDirectory(currDir + "\\LabourPhoto\\Registered");
            Directory.CreateDirectory(currDir + "\\picture");
            Directory.CreateDirectory(currDir + "\\picture\\NewReg");
            Directory.CreateDirectory(currDir + "\\picture\\OldReg");
        }
    }
}
