using System;
using System.IO;

namespace Utilities.Diagnostic
{
    public static class ErrorLogger
    {
        public static string OutputFileName
        {
            get { return "error.log"; }
        }

        /// <summary>
        /// The log lives in a Log folder under the application's base directory.
        /// </summary>
        public static string FullFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", OutputFileName); }
        }

        /// <summary>
        /// Starts an empty log, making its folder when it is missing.
        /// </summary>
        public static void RefreshLog()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FullFilePath));
            File.WriteAllText(FullFilePath, "");
        }
    }
}
