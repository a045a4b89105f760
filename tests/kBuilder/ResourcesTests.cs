/*
 * Reads the resources by reflection and checks each kind: a plain string, a highlighting
 * definition stored as bytes, and the app schema compiled for the XML editor. A last test checks
 * that an inspector label is looked up by its class.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project;
using alnevan.resourcebuilder.kBuilder.Project.App.XHelper;
using Xunit;

namespace Program.Tests.kBuilder
{
    /// <summary>
    /// kBuilder's own resources (src/Properties/Resources.resx) as its views, editors and inspector read them.
    /// Properties.Resources is internal, so its properties are read by reflection.
    /// </summary>
    public class ResourcesTests
    {
        /// <summary>
        /// Finds the internal Resources type in the assembly that holds XsdParser; passing true
        /// makes a missing type throw instead of returning null. A property of another type than T
        /// fails the cast.
        /// </summary>
        private static T Read<T>(string name)
        {
            var resources = typeof(XsdParser).Assembly.GetType("alnevan.resourcebuilder.kBuilder.Properties.Resources", true);
            return (T)resources.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void AStringAHighlightingAndTheAppSchemaAreRead()
        {
            Assert.Equal("Application", Read<string>("SettingsPageApplication"));

            // The byte resource is parsed as an XML document from memory; its root must be a
            // SyntaxDefinition named XML.
            var highlighting = XDocument.Load(new MemoryStream(Read<byte[]>("XML_Dark"))).Root;
            Assert.Equal(XName.Get("SyntaxDefinition", "http://icsharpcode.net/sharpdevelop/syntaxdefinition/2008"), highlighting.Name);
            Assert.Equal("XML", highlighting.Attribute("name").Value);

            // Compiled as XmlEditor.InitializeParserAsync compiles it for the XML editor's completion.
            var schemas = new XmlSchemaSet();
            schemas.Add(null, XmlReader.Create(new StringReader(Read<string>("Alnevan_App_Definition"))));
            schemas.Compile();
            // The first schema of the compiled set is queried for the App element's child elements
            // and attributes.
            var app = new XsdParser(schemas.Schemas().Cast<XmlSchema>().First()).GetInformation("//App");

            Assert.Contains(app.Elements, e => e.Name == "EntityDefs");
            Assert.Contains(app.Elements, e => e.Name == "App.HubDefs");
            Assert.Contains(app.Attributes, a => a.Name == "Name");
        }

        [Fact]
        public void AnInspectorLabelIsReadUnderTheKeyOfItsClass()
        {
            // ProjectViewModel's label is expected to read "Project".
            Assert.Equal("Project", new LocalizedDisplayNameAttribute(typeof(ProjectViewModel)).DisplayName);
        }
    }
}
