/*
 * Builds References fluently with versioning and upload settings, then copies only its Definition
 * into a new instance to check that both settings are read back from there.
 */
using alnevan.galnelio.hub.definition.visual;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ReferencesTests
    {
        [Fact]
        public void VersioningAndUploadSurviveASaveAndReload()
        {
            var references = new References()
                .Versioning(new ReferencesVersioning().Mode(ReferencesVersioningMode.UploadOnly))
                .Upload(new ReferencesUpload().FilterSpec("*.pdf"));

            // Only Definition is carried over, so the fluent setters must have stored their values
            // in it for the reads below to find them.
            var reloaded = new References { Definition = references.Definition };

            Assert.Equal(ReferencesVersioningMode.UploadOnly, reloaded.Versioning()?.Mode());
            Assert.Equal("*.pdf", reloaded.Upload()?.FilterSpec());
        }
    }
}
