/*
 * Round-trips apps through their loaders: AppInfoLoader with entity definitions and their storage
 * types, and AppLoader with an action and a new app's renewal period.
 */
using System.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui.action;
using Xunit;

namespace Program.Tests.galnelio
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

            // The assertions expect the definitions back in the order they were added.
            AppInfo back = loader.CreateFromXml(loader.CreateXml(app));

            Assert.Equal(new[] { "Sales.Order", "Sales.Rate" }, back.EntityDefs.Select(d => d.Name));
            Assert.Equal(new[] { EntityStorageType.Entity, EntityStorageType.Table }, back.EntityDefs.Select(d => d.StorageType));
        }

        [Fact]
        public void AnAppSavedWithAnActionLoadsAgainWithIt()
        {
            // This test uses App and AppLoader rather than AppInfo and AppInfoLoader, and Action
            // resolves to the ui.action type because System is not imported here.
            var app = new App { Name = "Sales" };
            app.Actions.Add(new Action { Name = "Approve" });
            var loader = new AppLoader();

            App back = loader.CreateFromXml(loader.CreateXml(app));

            Assert.Equal("Approve", Assert.Single(back.Actions).Name);
        }

        [Fact]
        public void ANewAppsRenewalPeriodOfZeroComesBackZeroAndSavesTheSame()
        {
            var loader = new AppLoader();
            var saved = loader.CreateXml(new App { Name = "Sales" });

            App back = loader.CreateFromXml(saved);

            Assert.Equal(0, back.AppPublishing.RenewalPeriod);
            // Saving the reloaded app must produce the same XML text as the first save, so a zero
            // renewal period is neither dropped nor changed on load.
            Assert.Equal(saved.ToString(), loader.CreateXml(back).ToString());
        }
    }
}
