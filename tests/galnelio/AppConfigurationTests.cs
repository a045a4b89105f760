using alnevan.galnelio.attributegroup;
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

        [Fact]
        public void ACopyKeepsTheAttributeGroups()
        {
            var source = new AppConfiguration { AttributeGroupConfiguration = new AttributeGroupCollection("AttributeGroups") };
            source.AttributeGroupConfiguration.Add(new AttributeGroup().Name("Dimensions"));

            var copy = new AppConfiguration(source, false);

            Assert.Equal("Dimensions", Assert.Single(copy.AttributeGroupConfiguration).Name());
        }
    }
}
