/*
 * Checks that ScriptLoader writes an Imports element with an Import child even for an import whose
 * reference is unset.
 */
using alnevan.galnelio.script;
using alnevan.galnelio.script.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ScriptLoaderTests
    {
        [Fact]
        public void AnImportWithoutARefIsSaved()
        {
            var script = new Script();
            script.Imports.Add(new ScriptImport());

            Assert.NotNull(new ScriptLoader().CreateXml(script).Element("Imports").Element("Import"));
        }
    }
}
