/*
 * Checks that DefaultEntitySettingsLoader saves settings that embed a default entity and reads
 * back the data source name, the entity definition and its Status text.
 */
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class DefaultEntitySettingsLoaderTests
    {
        [Fact]
        public void TheDefaultEntityIsWrittenAndReadBack()
        {
            var defaultEntity = new Entity("Sales.Order");
            defaultEntity.SetValueText("Status", "Open");
            var settings = new DefaultEntitySettings
            {
                DataSourceName = "Orders",
                InitialDefaultCount = 2,
                DefaultEntity = defaultEntity
            };
            // InitialDefaultCount is set but is not asserted after the reload.
            var loader = new DefaultEntitySettingsLoader();

            var back = loader.CreateFromXml(loader.CreateXml(settings));

            Assert.Equal("Orders", back.DataSourceName);
            Assert.Equal("Sales.Order", back.DefaultEntity.EntityDef);
            Assert.Equal("Open", back.DefaultEntity.GetValueText("Status"));
        }
    }
}
