using System.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio_C
{
    public class AppInfoLoaderTests
    {
        [Fact]
        public void AnAppSavedWithEntityDefsLoadsAgainWithTheirStorageTypes()
        {
            var app = new AppInfo { Name = "Sales" };
            app.EntityDefs.Add(new EntityDef { Name = "Sales.Order", StorageType = EntityStorageType.Entity });
            app.EntityDefs.Add(new EntityDef { Name = "Sales.Rate", StorageType = EntityStorageType.Table });
            var loader = new AppInfoLoader(null);

            AppInfo back = loader.CreateFromXml(loader.CreateXml(app));

            Assert.Equal(new[] { "Sales.Order", "Sales.Rate" }, back.EntityDefs.Select(d => d.Name));
            Assert.Equal(new[] { EntityStorageType.Entity, EntityStorageType.Table }, back.EntityDefs.Select(d => d.StorageType));
        }
    }
}
