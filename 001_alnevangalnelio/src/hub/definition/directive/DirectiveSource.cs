/*
 * Represents the source of a directive, whose concrete kind is chosen from the _type string in its
 * properties.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

[Bindable(true)]
public class DirectiveSource : Propertied
{
    private static class Names
    {
        public const string Source = "Source";
        
        public const string _type = "_type";
    }
    
    public static DirectiveSource Create(PropertyCollection properties)
    {
        // For example, a _type of EntityEvent yields an EntityEventDirectiveSource, while any
        // other value, or none, yields null.
        switch (properties.String("_type"))
        {
            default:
                return null;
            case "EntityEvent":
                return new EntityEventDirectiveSource(properties);
        }
    }
    
    public DirectiveSource(string type) : base("Source")
    {
        // Writes _type so that Create can later pick the subclass.
        this.Properties.String("_type", type);
    }

    public DirectiveSource(PropertyCollection properties) : base(properties)
    {
    }
}
