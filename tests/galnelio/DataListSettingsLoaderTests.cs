/*
 * Checks that DataListSettingsLoader writes CanDeleteOnPanel as false and reads it back as false,
 * rather than turning it into another value on load.
 */
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class DataListSettingsLoaderTests
    {
        [Fact]
        public void PanelDeleteTurnedOffStaysOffAfterSaving()
        {
            var loader = new DataListSettingsLoader();

            var settings = loader.CreateFromXml(loader.CreateXml(new DataListSettings { CanDeleteOnPanel = false }));

            Assert.False(settings.CanDeleteOnPanel);
        }
    }
}
