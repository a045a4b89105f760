/*
 * Reads the file version of the executing assembly and compares dotted version strings
 * numerically, one part at a time.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    public static class VersionHelper
    {
        /// <summary>
        /// The version that is deployed
        /// </summary>
        public static string CurrentBuild
        {
            get
            {
                return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            }
        }

        public static string CurrentVersion
        {
            get
            {
                //current buildnumber without release number
                string currentbuild = CurrentBuild;
                return currentbuild.Substring(0, currentbuild.LastIndexOf('.'));
            }
        }

        public static bool IsNewerVersion(string oldVersion, string newVersion, int maxParts = 0)
        {
            // An empty new version is never newer; an empty old version with a non-empty new one
            // always counts as newer.
            bool oldVersionTooNew = string.IsNullOrEmpty(newVersion);

            if (string.IsNullOrEmpty(oldVersion) && !oldVersionTooNew)
                return true;

            if (oldVersionTooNew)
                return false;

            var oldSplits = oldVersion.Split('.');
            var newSplits = newVersion.Split('.');
            var length = Math.Min(newSplits.Length, oldSplits.Length);
            // Only the parts both versions share are compared, so "1.2" against "1.2.1" gives
            // false.
            for (int i = 0; i < length; i++)
            {
                // Parts that are not numbers parse as 0; comparison is numeric, so "1.10" beats
                // "1.9".
                int.TryParse(newSplits[i], out int newSplit);
                int.TryParse(oldSplits[i], out int oldSplit);
                if (newSplit > oldSplit)
                    return true;
                else if (newSplit < oldSplit)
                    return false;
            }
            return false;
        }
    }
}
