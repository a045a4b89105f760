/*
 * Item action with no members of its own, which names itself "EmbeddedWorksheetChangeTemplate"
 * through nameof when built without properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet.itemaction
{
    public class EmbeddedWorksheetChangeTemplate : ItemAction
    {
        public EmbeddedWorksheetChangeTemplate() : base(nameof(EmbeddedWorksheetChangeTemplate)) { }

        public EmbeddedWorksheetChangeTemplate(PropertyCollection properties) : base(properties) { }
    }
}
