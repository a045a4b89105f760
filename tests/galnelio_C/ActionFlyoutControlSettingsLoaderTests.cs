using alnevan.galnelio.account.preferences;
using alnevan.galnelio.account.preferences.loader;
using Xunit;

namespace Program.Tests.galnelio_C
{
    public class ActionFlyoutControlSettingsLoaderTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ValidateOnSubmitKeepsItsValueThroughSaveAndLoad(bool validateOnSubmit)
        {
            var loader = new ActionFlyoutControlSettingsLoader();
            var settings = new ActionFlyoutControlSettings { ValidateOnSubmit = validateOnSubmit };

            ActionFlyoutControlSettings back = loader.CreateFromXml(loader.CreateXml(settings));

            Assert.Equal(validateOnSubmit, back.ValidateOnSubmit);
        }
    }
}
