/*
 * PartDefinition subtype whose new instances are named "Update", the node name that
 * PartDefinition.Create maps back to this type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.App.supplement
{
    public class UpdatePartDefinition : PartDefinition
    {
        public UpdatePartDefinition()
            : base("Update")
        {
        }

        public UpdatePartDefinition(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
