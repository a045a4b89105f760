using alnevan.galnelio.configuration;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AppConfigurationTests
    {
        [Fact]
        public void ACopyKeepsTheMediaHideFlagAndTheDomainsAnonymousFileAccess()
        {
            var source = new AppConfiguration { HideMediaConfiguration = true, DomainAllowsAnonymousFileAccess = true };

            var copy = new AppConfiguration(source, false);

            Assert.True(copy.HideMediaConfiguration);
            Assert.True(copy.DomainAllowsAnonymousFileAccess);
        }
    }
}
