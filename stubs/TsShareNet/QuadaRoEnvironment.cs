// Stand-in for the outside TsShareNet library, which no package registry serves: only the
// members that AnalyzerInterface calls.
using System;
using System.IO;

namespace TsShareNet
{
    public enum SpecialFolder
    {
        CompanySettings
    }

    public static class QuadaRoEnvironment
    {
        /// <summary>
        /// Returns the folder, named after the member, under the user's application-data folder,
        /// and creates it when missing.
        /// </summary>
        public static string GetFolderPath(SpecialFolder folder)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folder.ToString());
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
