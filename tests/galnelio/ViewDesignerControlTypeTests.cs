using System.Xml.Linq;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    /// <summary>
    /// kBuilder's view designer sets a control's FieldType to its own control names (FieldTagBox,
    /// FieldSearchableComboBox ...) and the view is saved and read back through galnelio's
    /// ControlLoader.
    /// </summary>
    public class ViewDesignerControlTypeTests
    {
        [Fact]
        public void DesignerControlTypeSurvivesTheSavedView()
        {
            var loader = new ControlLoader();
            XElement saved = XElement.Parse(loader.CreateXml(new Control { FieldType = FieldControlType.FieldTagBox }).ToString());

            Control loaded = loader.CreateFromXml(saved);

            Assert.Equal(FieldControlType.FieldTagBox, loaded.FieldType);
        }
    }
}
