using System.Globalization;
using alnevan.localization;
using alnevan.localization.Resources;
using Xunit;

namespace Program.Tests.localization
{
    public class LocalizationControllerTests
    {
        [Fact]
        public void ReadsTheEmbeddedTextForTheDefaultCultureAndForACultureWithoutASatellite()
        {
            var controller = new LocalizationController();

            // "en" is the code kBuilder's report view asks for; fr-FR has no satellite assembly, so the
            // lookup walks up to the neutral resources and gets the same text.
            Assert.Equal("Report on", controller.Get("Label_ReportOn", "en"));
            Assert.Equal("Report on", controller.Get("Label_ReportOn", new CultureInfo("fr-FR")));
            Assert.Equal("Alnevan Logo", controller.Get("Label_AlnevanLogoAltText", "fr-FR"));
            Assert.Equal(Strings.Label_ReportBy, controller.Get("Label_ReportBy", "en"));
        }

        [Fact]
        public void AKeyThatStandsNowhereGivesNullOnceTheResourcesAreLoaded()
        {
            var controller = new LocalizationController();

            // The report view turns this null into "[name]".
            Assert.Null(controller.Get("Label_NoSuchKey", "en"));
            Assert.Null(controller.Get("Label_NoSuchKey", CultureInfo.InvariantCulture));
        }
    }
}
