/*
 * Declares the external-links field: a Field with no settings of its own, whose Type and
 * constructor name are both the string ExternalLinks.
 */
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ExternalLinks : Field<ExternalLinks>
    {
        public override string Type => nameof(ExternalLinks);

        public ExternalLinks() : 
            base("ExternalLinks")
        {
        }

        public ExternalLinks(global::alnevan.galnelio.property.PropertyCollection properties) : 
            base(properties)
        {
        }
    }
}
