/*
 * Checks that Duplicates settings on an Intake are kept in its Definition, so an Intake built from
 * that Definition reads back Allow as false and the same caption.
 */
using alnevan.galnelio.hub.definition.visual;
using Xunit;

namespace Program.Tests.galnelio
{
    public class IntakeTests
    {
        [Fact]
        public void DuplicatesSettingsSurviveASaveAndReload()
        {
            var intake = new Intake().Duplicates(new Duplicates().Allow(false).Caption("Already listed"));

            var reloaded = new Intake { Definition = intake.Definition };

            Assert.False(reloaded.Duplicates().Allow());
            Assert.Equal("Already listed", reloaded.Duplicates().Caption());
        }
    }
}
