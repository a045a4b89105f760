/*
 * Checks that ViewLoader carries parts of a View through CreateXml and CreateFromXml: flags set to
 * false, a data source, view menus and a style. It also checks that script and block script
 * imports without a ref still each get an Import element.
 */
using alnevan.galnelio.blockscript;
using alnevan.galnelio.data;
using alnevan.galnelio.script;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ViewLoaderTests
    {
        [Fact]
        public void FlagsTurnedOffStayOffAfterSaving()
        {
            var loader = new ViewLoader();

            // Both flags are set to false, so the loaded view must keep values that differ from
            // true.
            var view = loader.CreateFromXml(loader.CreateXml(new View { IsWindow = false, IsResizable = false }));

            Assert.False(view.IsWindow);
            Assert.False(view.IsResizable);
        }

        [Fact]
        public void ImportsWithoutARefAreSaved()
        {
            var view = new View();
            view.ScriptImports.Add(new ScriptImport());
            view.BlockScriptImports.Add(new BlockScriptImport());

            var xml = new ViewLoader().CreateXml(view);

            // Element returns null when an element is absent, so a missing ScriptImports container
            // makes this chained call throw instead of failing the assertion.
            Assert.NotNull(xml.Element("ScriptImports").Element("Import"));
            Assert.NotNull(xml.Element("BlockScriptImports").Element("Import"));
        }

        [Fact]
        public void TheDataSourceComesBackThroughSaveAndLoad()
        {
            var loader = new ViewLoader();

            var view = loader.CreateFromXml(loader.CreateXml(new View { DataSource = new DataSource { Name = "Orders" } }));

            // The loaded view's DataSource must be non-null before its Name can be read.
            Assert.Equal("Orders", view.DataSource.Name);
        }

        [Fact]
        public void ViewMenusComeBackThroughSaveAndLoad()
        {
            var loader = new ViewLoader();
            var saved = new View();
            // Both the menu's Name and its inner Menu label are set. Only the Name is checked
            // after reload.
            saved.ViewMenus.Add(new ViewMenu { Name = "Tools", Menu = new Menu { Label = "Tools" } });

            var view = loader.CreateFromXml(loader.CreateXml(saved));

            Assert.Equal("Tools", Assert.Single(view.ViewMenus).Name);
        }

        [Fact]
        public void AStyleComesBackThroughSaveAndLoad()
        {
            var loader = new ViewLoader();

            var view = loader.CreateFromXml(loader.CreateXml(new View { Style = new Style { Background = "Red" } }));

            // The Background text must come back unchanged inside the reloaded Style.
            Assert.Equal("Red", view.Style.Background);
        }
    }
}
