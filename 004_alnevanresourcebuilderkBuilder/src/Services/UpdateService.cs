using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    /// <summary>
    /// Checks for a newer release of kBuilder. An installed kBuilder sits in an app folder beside the
    /// installer's Update.exe and its packages folder, whose RELEASES file lists the releases
    /// ("SHA1 kBuilder-1.2.3-full.nupkg size" per line); a run from anywhere else has no updates.
    /// </summary>
    [Export(typeof(UpdateService))]
    public sealed class UpdateService
    {
        [Import]
        public Shell.ShellViewModel Shell { get; private set; }

        /// <summary>
        /// Set by Initialize: true when this kBuilder was installed with the updater.
        /// </summary>
        public static bool CheckForUpdates { get; private set; }

        private static string InstallRoot => Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));

        public static void Initialize()
        {
            CheckForUpdates = InstallRoot != null && File.Exists(Path.Combine(InstallRoot, "Update.exe"));
        }

        public void Start()
        {
            if (CheckForUpdates)
            {
                _ = CheckUpdates(false);
            }
        }

        public Task CheckUpdates()
        {
            return CheckUpdates(true);
        }

        /// <summary>
        /// Returns the newest release version listed, or null when none is listed.
        /// </summary>
        public static string GetNewestRelease(string releasesFile)
        {
            if (!File.Exists(releasesFile))
            {
                return null;
            }
            return File.ReadAllLines(releasesFile)
                .Select(line => line.Split(' ').ElementAtOrDefault(1))
                .Where(package => package != null && package.StartsWith("kBuilder-", StringComparison.OrdinalIgnoreCase))
                .Select(package => package.Substring("kBuilder-".Length).Split('-')[0])
                .Aggregate((string)null, (newest, version) => VersionHelper.IsNewerVersion(newest, version) ? version : newest);
        }

        private async Task CheckUpdates(bool reportNone)
        {
            var newest = await Task.Run(() => GetNewestRelease(Path.Combine(InstallRoot ?? string.Empty, "packages", "RELEASES")));
            if (newest != null && VersionHelper.IsNewerVersion(VersionHelper.CurrentVersion, newest))
            {
                Shell.ShowNotification($"kBuilder {newest} is available; restart kBuilder to use it.");
            }
            else if (reportNone)
            {
                Shell.Output($"kBuilder {VersionHelper.CurrentVersion} is the newest version.", true);
            }
        }
    }
}
