/*
 * Item action with no members of its own, which names itself "EmbeddedWorksheetDownload" through
 * nameof when built without properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet.itemaction
{
    public class EmbeddedWorksheetDownload : ItemAction
    {
        public EmbeddedWorksheetDownload() : base(nameof(EmbeddedWorksheetDownload)) { }

        public EmbeddedWorksheetDownload(PropertyCollection properties) : base(properties) { }
    }
}
