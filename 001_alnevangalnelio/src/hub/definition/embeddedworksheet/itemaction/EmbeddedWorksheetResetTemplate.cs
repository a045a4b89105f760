/*
 * Item action with no members of its own, which names itself "EmbeddedWorksheetResetTemplate"
 * through nameof when built without properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet.itemaction
{
    public class EmbeddedWorksheetResetTemplate : ItemAction
    {
        public EmbeddedWorksheetResetTemplate() : base(nameof(EmbeddedWorksheetResetTemplate)) { }

        public EmbeddedWorksheetResetTemplate(PropertyCollection properties) : base(properties) { }
    }
}
