using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using Xunit;
using Assert = Xunit.Assert;

namespace Program.Tests.galnelio
{
    public class PropertiedJsonConverterTests
    {
        [Fact]
        public void AJsonBooleanIsKept()
        {
            // Disabled arrives as a JSON boolean, not a string, and must still read as true.
            var directive = "{\"Entity\":\"Project\",\"Disabled\":true}".ToPropertied<LockDirective>();

            Assert.True(directive.Disabled());
        }
    }
}
