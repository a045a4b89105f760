/*
 * Item action with no members of its own, which names itself "EmbeddedWorksheetSync" through
 * nameof when built without properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet.itemaction
{
    public class EmbeddedWorksheetSync : ItemAction
    {
        public EmbeddedWorksheetSync() : base(nameof(EmbeddedWorksheetSync)) { }

        public EmbeddedWorksheetSync(PropertyCollection properties) : base(properties) { }
    }
}
