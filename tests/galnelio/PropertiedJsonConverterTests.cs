/*
 * Checks JSON conversion of propertied objects. A JSON true must reach a LockDirective's Disabled,
 * and a DataSourceReference written with ToJson and read as DataSourceBase must come back as a
 * DataSourceReference with its Name.
 */
using alnevan.galnelio.datasource;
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
            var directive = "{\"Entity\":\"Project\",\"Disabled\":true}".ToPropertied<LockDirective>();

            Assert.True(directive.Disabled());
        }

        [Fact]
        public void ADataSourceReferenceComesBackThroughTheBaseClassFactory()
        {
            var json = new DataSourceReference().Name("Orders").ToJson();

            // Because the base type is requested, the reader has to pick the subclass from the
            // JSON itself.
            var back = json.ToPropertied<DataSourceBase>();

            Assert.Equal("Orders", Assert.IsType<DataSourceReference>(back).Name());
        }
    }
}
