/*
 * Checks ControlLoader's XML handling: a Header inside a child control belongs only to that child,
 * and a Behaviors element with Set survives a load followed by a save.
 */
using System.Xml.Linq;
using alnevan.galnelio.ui.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ControlLoaderTests
    {
        [Fact]
        public void AParentDoesNotTakeTheHeaderOfItsChild()
        {
            var control = new ControlLoader().CreateFromXml(XElement.Parse(
                "<Control Name=\"parent\"><Controls><Control Name=\"child\"><Header Name=\"title\" /></Control></Controls></Control>"));

            // The parent has no Header of its own, so the lookup must not reach into its
            // descendants.
            Assert.Null(control.Header);
            Assert.Equal("title", control.Controls[0].Header.Id.Name);
        }

        [Fact]
        public void BehaviorsAreWrittenBack()
        {
            var loader = new ControlLoader();
            var control = loader.CreateFromXml(XElement.Parse("<Control Name=\"c\"><Behaviors><Set /></Behaviors></Control>"));

            Assert.NotNull(loader.CreateXml(control).Element("Behaviors")?.Element("Set"));
        }
    }
}
