/*
 * Saves a property tree to XML and rebuilds it from that XML, checking that a named child keeps
 * both a string property and its raw text.
 */
using alnevan.galnelio.property;
using Xunit;

namespace Program.Tests.galnelio
{
    public class PropertyCollectionTests
    {
        [Fact]
        public void ANamedChildWithAValueAndRawTextKeepsBothWhenSavedAndLoaded()
        {
            var root = new PropertyCollection("Root");
            // PropertiesOrNew creates the Note child, and String and SetRaw chain on that child,
            // so both values land on the same node.
            root.PropertiesOrNew("Note").String("Author", "Ada").SetRaw("Text", "Call back");

            var back = new PropertyCollection(root.CreateXml());

            Assert.Equal("Ada", back.Properties("Note").String("Author"));
            Assert.Equal("Call back", back.Properties("Note").RawValue());
        }
    }
}
