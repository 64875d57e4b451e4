using System;
using System.IO;

namespace tests
{
    /// <summary>A new empty folder under the system's temporary folder, one per call.</summary>
    static class TempFolder
    {
        public static string Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dalridor_tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
