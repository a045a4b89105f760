/*
 * Maps a LegacyHubCommand to and from an XML element through the LoaderBase hooks. createFromXml
 * reads the four string values and hands the Operations and VisibleWhen child elements to their
 * own loaders. createXml writes the same values and adds those child lists only when they have
 * items. The Actors property travels as the Actor element.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.legacy
{
    public class LegacyHubCommandLoader : LoaderBase<LegacyHubCommand>
    {
        /// <summary>
        /// Passes Command and Commands to LoaderBase as the singular and list element names.
        /// </summary>
        public LegacyHubCommandLoader() : base("Command", "Commands")
        {
        }

        protected override void createFromXml(XElement hubCommandXml, LegacyHubCommand hubCommand)
        {
            hubCommand.Label = hubCommandXml.GetString("Label");
            hubCommand.Name = hubCommandXml.GetString("Name");
            hubCommand.Attribute = hubCommandXml.GetString("Attribute");
            hubCommand.Actors = hubCommandXml.GetString("Actor");

            var operationsXml = hubCommandXml.Element("Operations");

            if (operationsXml != null)
            {
                var operationLoader = new operation.LegacyHubOperationLoader();
                // Appends to the existing list rather than replacing it, so it relies on
                // Operations already being non-null, as the parameterless constructor leaves it.
                hubCommand.Operations.AddRange(operationLoader.CreateListFromXml(operationsXml));
            }

            var visibleWhenXml = hubCommandXml.Element("VisibleWhen");
            if (visibleWhenXml != null)
            {
                var visibleWhenLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
                // Unlike Operations, this list is replaced outright by the loaded one.
                hubCommand.VisibleWhen = visibleWhenLoader.CreateListFromXml(visibleWhenXml, false);
            }
        }

        protected override void createXml(LegacyHubCommand hubCommand, XElement hubCommandXml)
        {
            hubCommandXml.SetValue("Label", hubCommand.Label);
            hubCommandXml.SetValue("Name", hubCommand.Name);
            hubCommandXml.SetValue("Attribute", hubCommand.Attribute);
            hubCommandXml.SetValue("Actor", hubCommand.Actors);

            if (hubCommand.Operations != null && hubCommand.Operations.Any())
            {
                var operationLoader = new operation.LegacyHubOperationLoader();
                hubCommandXml.Add(operationLoader.CreateListXml(hubCommand.Operations, "Operations"));
            }

            if (hubCommand.VisibleWhen.Count > 0)
            {
                var visibleWhenLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
                hubCommandXml.Add(visibleWhenLoader.CreateXmlFromList(hubCommand.VisibleWhen, "VisibleWhen"));
            }
        }
    }
}
