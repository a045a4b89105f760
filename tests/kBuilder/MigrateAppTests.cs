/*
 * Runs app migration and reformatting on apps loaded from XML. A bare app is refused, a titleless
 * view still becomes a view definition, and reformatting writes a copy beside the source file that
 * loads back.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.ui;
using HubMigration;
using Xunit;

namespace Program.Tests.kBuilder
{
    public class MigrateAppTests
    {
        [Fact]
        public void AnAppWithoutWorkflowsOrUsableViewsIsRefused()
        {
            var app = new AppLoader().CreateFromXml(XElement.Parse("<App Name=\"Sample\" />"));

            // The bare app has no workflows and no views, so Execute throws a plain Exception
            // whose message names the missing local views.
            var error = Assert.Throws<Exception>(() => new MigrateApp().Execute(app, "Sample.Order"));

            Assert.Contains("no useable local views", error.Message);
        }

        [Fact]
        public void AViewWithoutATitleIsMigrated()
        {
            var app = new AppLoader().CreateFromXml(XElement.Parse("<App Name=\"Sample\" />"));
            // The panel holding a comments control gives the view content to migrate; the view has
            // a name but no title.
            var panel = new Control { Type = "Panel" };
            panel.Controls.Add(new Control { Type = "Comments" });
            var view = new View { Name = "Edit" };
            view.Controls.Add(panel);
            app.Views.Add(view);

            var hubDef = new MigrateApp().Execute(app, "Sample.Order").HubDefs.Single();

            // With no title set, the migrated view definition is expected to carry the view's
            // name, "Edit".
            Assert.Equal("Edit", hubDef.ViewDefs().Single().Name());
        }

        [Fact]
        public void ReformatWritesTheAppBesideItsFile()
        {
            // A unique temporary folder keeps runs apart, and the finally block deletes it with
            // everything written into it.
            var folder = Path.Combine(Path.GetTempPath(), "kBuilder-migrate-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var appPath = Path.Combine(folder, "Sample.xml");
                var app = new AppLoader().CreateFromXml(XElement.Parse("<App Name=\"Sample\" />"));
                File.WriteAllText(appPath, new AppLoader().CreateXml(app).ToString());

                MigrateApp.Reformat(appPath);

                // The output name puts ".reformatted" before the extension, so Sample.xml becomes
                // Sample.reformatted.xml in the same folder.
                var reformatted = new AppLoader().CreateFromXml(XDocument.Load(Path.Combine(folder, "Sample.reformatted.xml")).Root);
                Assert.Equal("Sample", reformatted.Name);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
