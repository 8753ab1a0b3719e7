using System;
using NITGEN.SDK.NBioBSP;
using RenbeVex.SDK.BioEnBSP;

namespace BioAPIExample
{
    /// <summary>
    /// Enrolls the finger in the first file, verifies it and the finger in the second file, and
    /// identifies the first through IndexSearch. On the stand-in sensor the finger on it is the
    /// file that BIOAPI_FINGER names, so each step lays a finger on the sensor by setting it.
    /// </summary>
    static class Program
    {
        static void Put(string fingerFile)
        {
            Environment.SetEnvironmentVariable("BIOAPI_FINGER", fingerFile);
        }

        static void Print(string step, uint ret)
        {
            Console.WriteLine("{0}: {1}", step, BioAPI.Error.GetErrorDescription(ret));
        }

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: BioAPIExample.exe enrolled-finger-file other-finger-file");
                return 2;
            }
            BioAPI bio = new BioAPI();
            Print("OpenDevice", bio.OpenDevice(NBioAPI.Type.DEVICE_ID.AUTO));

            Put(args[0]);
            NBioAPI.Type.HFIR enrolled;
            Print("Enroll " + args[0], bio.Enroll(out enrolled, new NBioAPI.Type.FIR_PAYLOAD { Data = "worker 1" }));

            foreach (string finger in args)
            {
                Put(finger);
                bool match;
                NBioAPI.Type.FIR_PAYLOAD payload = new NBioAPI.Type.FIR_PAYLOAD();
                uint ret = bio.Verify(enrolled, out match, payload);
                Console.WriteLine("Verify {0}: {1}", finger, ret != BioAPI.Error.NONE ? BioAPI.Error.GetErrorDescription(ret) : match ? "match (" + payload.Data + ")" : "no match");
            }

            BioAPI.IndexSearch search = new BioAPI.IndexSearch(bio);
            NBioAPI.IndexSearch.FP_INFO[] samples;
            search.InitEngine();
            Print("IndexSearch.AddFIR user 1", search.AddFIR(enrolled, 1, out samples));
            Put(args[0]);
            NBioAPI.Type.HFIR captured;
            Print("Capture " + args[0], bio.Capture(out captured));
            NBioAPI.IndexSearch.FP_INFO found;
            uint identified = search.IdentifyData(captured, 5, out found, null);
            Console.WriteLine("IndexSearch.IdentifyData: {0}", identified == BioAPI.Error.NONE ? "user " + found.ID : BioAPI.Error.GetErrorDescription(identified));
            Print("CloseDevice", bio.CloseDevice(bio.GetOpenedDeviceID()));
            return 0;
        }
    }
}
