/*
 * Round-trips WebNotificationActivitySettings through ActivitySettingsLoader, checking that a
 * disabled exponential back-off and zero retry attempts are kept.
 */
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.workflow.activity.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class WebNotificationActivitySettingsLoaderTests
    {
        [Fact]
        public void NoBackOffAndNoRetriesStaySoAfterSaving()
        {
            var loader = new ActivitySettingsLoader();
            var settings = new WebNotificationActivitySettings { UseExponentialBackOff = false, MaxRetryAttempts = 0 };

            // The cast must succeed, so the loader has to restore the web notification subtype and
            // not only a base settings object.
            var loaded = (WebNotificationActivitySettings)loader.CreateFromXml(loader.CreateXml(settings));

            Assert.False(loaded.UseExponentialBackOff);
            Assert.Equal(0, loaded.MaxRetryAttempts);
        }
    }
}
