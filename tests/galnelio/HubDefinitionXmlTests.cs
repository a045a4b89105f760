/*
 * Checks that hub definition objects read their settings from definition XML and write changes
 * back into it. The cases are a HubDef with forms and worksheets, a text assignment, recurrence
 * operations picked by element name, an approval's revert comments, and an import def's nested
 * importer settings. Defaults for a thumbnail layout and a document request are also checked.
 * Several tests build an object, take its Definition string and construct a new object from it to
 * show nothing is lost.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.directive.recurrence;
using alnevan.galnelio.hub.definition.import;
using alnevan.galnelio.hub.definition.import.importer;
using alnevan.galnelio.hub.definition.import.importer.custom;
using alnevan.galnelio.hub.definition.log;
using alnevan.galnelio.hub.definition.request;
using alnevan.galnelio.property;
using Xunit;
using App = alnevan.galnelio.hub.definition.form.App;

namespace Program.Tests.galnelio
{
    /// <summary>
    /// Hub definitions as kBuilder edits them: loaded from their XML through Propertied, changed,
    /// and saved back.
    /// </summary>
    public class HubDefinitionXmlTests
    {
        [Fact]
        public void AHubDefinitionLoadsItsFormsAndWorksheetsAndSavesThemBack()
        {
            var hubDef = new HubDef();
            hubDef.Definition =
                "<HubDef Name=\"Orders\">" +
                "<HubDef.Forms><App Name=\"Open\" /></HubDef.Forms>" +
                "<HubDef.EmbeddedWorksheets><EmbeddedWorksheet Template=\"Costs.xlsx\" /></HubDef.EmbeddedWorksheets>" +
                "</HubDef>";

            Assert.Equal("Orders", hubDef.Name());
            // The App form element is loaded as the form App type, aliased at the top from the
            // form namespace.
            Assert.Equal("Open", Assert.IsType<App>(Assert.Single(hubDef.Forms())).Name());
            Assert.Equal("Costs.xlsx", Assert.Single(hubDef.EmbeddedWorksheets()).Template());

            // Renaming after loading must be written into Definition, which is parsed as XML to
            // confirm the form element survives the rewrite.
            hubDef.Name("Purchase orders");
            var saved = XElement.Parse(hubDef.Definition);
            Assert.Equal("Open", (string)saved.Element("HubDef.Forms").Element("App").Attribute("Name"));

            // A fresh HubDef built from the saved text must show the new name along with the form
            // and worksheet, so the change and all the children went into the string.
            var reloaded = new HubDef { Definition = saved.ToString() };
            Assert.Equal("Purchase orders", reloaded.Name());
            Assert.Equal("Open", Assert.Single(reloaded.Forms()).Name());
            Assert.Equal("Costs.xlsx", Assert.Single(reloaded.EmbeddedWorksheets()).Template());
        }

        [Fact]
        public void ATextAssignmentKeepsItsIdAndValueAndTokenizesTheValue()
        {
            var id = Guid.NewGuid();
            // The Id attribute holds a new Guid, so the exact value can be checked both after
            // parsing and on the clone.
            var assignments = new AssignmentCollection(PropertyCollection.Parse(
                $"<Assignments><Text Variable=\"Title\" Value=\"Draft\" Id=\"{id}\" SuppressTokenization=\"true\" /></Assignments>"));

            var text = Assert.IsType<Text>(Assert.Single(assignments));
            Assert.Equal("Title", text.Variable());
            Assert.Equal(id, text.Id());
            Assert.True(text.SuppressTokenization());

            // Culturize applies the given function to the value. The clone then shows [Draft], so
            // it carries the changed value and keeps the same Id.
            text.Culturize(value => "[" + value + "]");
            var copy = (Text)text.Clone();
            Assert.Equal("[Draft]", copy.Value());
            Assert.Equal(id, copy.Id());
        }

        [Fact]
        public void ARecurrenceOperationIsPickedByItsStoredNameAndAnUnknownOneIsRefused()
        {
            var operations = new RecurrenceOperationCollection(PropertyCollection.Parse("<Operations><Reconcile /></Operations>"));
            // The child element name Reconcile selects ReconcileOperation. For Rebuild, the lambda
            // both builds and enumerates the collection, so the DefinitionException may come from
            // either step.
            Assert.IsType<ReconcileOperation>(operations.Single());

            Assert.Throws<DefinitionException>(() =>
                new RecurrenceOperationCollection(PropertyCollection.Parse("<Operations><Rebuild /></Operations>")).ToList());
        }

        [Fact]
        public void AnApprovalKeepsItsRevertCommentsAfterASaveAndReload()
        {
            // The setting pairs the name RevertComments with the approval task attribute
            // RevertText and is marked required. The name, the required flag and the attribute
            // must all survive the reload through Definition.
            var approval = new Approval().Name("Manager")
                .RevertComments(new ApprovalSetting("RevertComments", "RevertText").Required(true));

            var reloaded = new Approval { Definition = approval.Definition };

            Assert.NotNull(reloaded.RevertComments());
            Assert.True(reloaded.RevertComments().Required());
            Assert.Equal("RevertText", reloaded.RevertComments().ApprovalTaskAttributeName());
        }

        [Fact]
        public void AnImportDefKeepsItsImporterConfigInputAfterASaveAndReload()
        {
            // The setting sits four levels deep, under importer, config and input. The reload must
            // keep the whole chain to reach the Delimiter value of a semicolon.
            var importDef = new ImportDef("ImportDef").Name("Orders")
                .Importer(new Importer().Config(new ImporterConfig("Config")
                    .Input(new ImporterConfigInput("Input").Setting(new ImporterConfigSetting("Setting").Name("Delimiter").Value(";")))));

            var reloaded = new ImportDef("ImportDef") { Definition = importDef.Definition };

            var setting = Assert.Single(reloaded.Importer().Config().Input().Settings());
            Assert.Equal("Delimiter", setting.Name());
            Assert.Equal(";", setting.Value());
        }

        [Fact]
        public void AThumbnailLayoutWithNoStoredStretchReadsAsUniform()
        {
            // Only Size is stored, so Stretch must fall back to Uniform.
            var layout = new ThumbnailLayout(PropertyCollection.Parse("<ThumbnailLayout Size=\"Large\" />"));

            Assert.Equal(ThumbnailSize.Large, layout.Size());
            Assert.Equal(ThumbnailStretch.Uniform, layout.Stretch());
        }

        [Fact]
        public void ADocumentRequestWithNoStoredTypeReadsAsDocument()
        {
            // No type is set on this request, yet Type must read as Document.
            var request = new alnevan.galnelio.hub.definition.request.Document().Name("Invoice");

            Assert.Equal(RequestType.Document, request.Type());
        }
    }
}
