/*
 * Checks that ActionFlyoutControlSettingsLoader writes settings to XML and reads them back with
 * ValidateOnSubmit still false, so a false value is not turned into another value on load.
 */
using alnevan.galnelio.account.preferences;
using alnevan.galnelio.account.preferences.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ActionFlyoutControlSettingsLoaderTests
    {
        [Fact]
        public void AFalseValidateOnSubmitKeepsItsValueThroughSaveAndLoad()
        {
            var loader = new ActionFlyoutControlSettingsLoader();
            var settings = new ActionFlyoutControlSettings { ValidateOnSubmit = false };

            ActionFlyoutControlSettings back = loader.CreateFromXml(loader.CreateXml(settings));

            Assert.False(back.ValidateOnSubmit);
        }
    }
}
