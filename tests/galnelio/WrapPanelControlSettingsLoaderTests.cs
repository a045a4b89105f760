/*
 * Round-trips WrapPanelControlSettings through its loader with only ItemWidth set, checking that
 * 12.5 keeps its fraction and that the unset ItemHeight comes back as NaN.
 */
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class WrapPanelControlSettingsLoaderTests
    {
        [Fact]
        public void AnUnsetHeightAndAFractionalWidthComeBackAsSaved()
        {
            var loader = new WrapPanelControlSettingsLoader();

            var settings = loader.CreateFromXml(loader.CreateXml(new WrapPanelControlSettings { ItemWidth = 12.5 }));

            Assert.Equal(12.5, settings.ItemWidth);
            Assert.True(double.IsNaN(settings.ItemHeight));
        }
    }
}
