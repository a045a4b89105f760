/*
 * Each test gets a new temporary root, and its constructor points the XDG config and data
 * variables into it. Dispose clears the variables and deletes the root. Environment variables
 * belong to the whole process, so the shared "kBuilder settings" collection keeps these tests from
 * running at the same time. The tests check the default theme, a saved value surviving Reset, a
 * stored null, and the move of an old local settings folder.
 */
using System;
using System.IO;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using Xunit;

namespace Program.Tests.kBuilder
{
    /// <summary>
    /// kBuilder's settings as App.OnStartup uses them (the current theme), kept in Settings.db
    /// under the user's application data; each test points that folder at a new temporary one.
    /// </summary>
    [Collection("kBuilder settings")]
    public class SettingsServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder name.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "kBuilder-settings-" + Guid.NewGuid().ToString("N"));

        public SettingsServiceTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_root, "data"));
            // Both folders are created up front so the service finds them in place.
            Directory.CreateDirectory(Path.Combine(_root, "config"));
            Directory.CreateDirectory(Path.Combine(_root, "data"));
        }

        public void Dispose()
        {
            // Setting a variable to null removes it from the process environment.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            try
            {
                // A failed delete is swallowed so cleanup cannot fail a test that passed.
                Directory.Delete(_root, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void TheThemeStartsAsTheDefaultAndTheSavedOneIsReadAfterARestart()
        {
            var settings = new SettingsService();
            Assert.Equal("Blue", settings.GetSetting("CurrentTheme", "Blue"));

            settings.SetSetting("CurrentTheme", "Dark");
            // Reset makes the service read the stored settings again, which here stands for a
            // restart.
            settings.Reset();

            Assert.Equal("Dark", settings.GetSetting("CurrentTheme", "Blue"));
            Assert.True(File.Exists(Path.Combine(PathHelper.ConfigPath, "Settings.db")));
        }

        [Fact]
        public void AStoredNullGivesBackTheDefault()
        {
            var settings = new SettingsService();
            // The type argument is given because a null literal gives nothing to infer T from.
            settings.SetSetting<string>("LastEnvironment", null);
            settings.Reset();

            Assert.Equal("none", settings.GetSetting("LastEnvironment", "none"));
        }

        [Fact]
        public void SettingsOfTheOldLocalFolderMoveIntoTheConfigFolderWithoutReplacingNewerOnes()
        {
            var settings = new SettingsService();
            settings.SetSetting("CurrentTheme", "Dark");
            settings.Reset();
            // The old folder gets a Layout.xml and a Settings.db whose content is just "old",
            // while the config folder already holds the newer database with the Dark theme.
            var oldFolder = PathHelper.LocalConfigPath;
            Directory.CreateDirectory(oldFolder);
            File.WriteAllText(Path.Combine(oldFolder, "Layout.xml"), "<Layout />");
            File.WriteAllText(Path.Combine(oldFolder, "Settings.db"), "old");

            settings.Reset();

            // The old folder is gone and its layout was moved, yet the theme still reads Dark, so
            // the older Settings.db did not replace the newer one.
            Assert.False(Directory.Exists(oldFolder));
            Assert.Equal("<Layout />", File.ReadAllText(Path.Combine(PathHelper.ConfigPath, "Layout.xml")));
            Assert.Equal("Dark", settings.GetSetting("CurrentTheme", "Blue"));
        }
    }
}
