/*
 * Names an entity to use as an attribute value, together with a From string marked for the
 * expression editor. Both are plain strings kept in Properties. The parameterless constructor uses
 * the Entity name, matching the key under which DirectiveEntityAttributeValue stores this object.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

[Bindable(true)]
public class DirectiveEntityAttributeValueEntity : Propertied
{
    private static class Names
    {
        public const string Entity = "Entity";
        
        public const string Name = "Name";
        
        public const string From = "From";
    }

    [Bindable(true)]
    public string Name()
    {
        return Properties.String("Name");
    }

    public DirectiveEntityAttributeValueEntity Name(string name)
    {
        Properties.String("Name", name);
        return this;
    }

    [ExpressionEditor]
    [Bindable(true)]
    public string From()
    {
        // Returns From as stored; nothing here evaluates the expression.
        return Properties.String("From");
    }

    public DirectiveEntityAttributeValueEntity From(string from)
    {
        Properties.String("From", from);
        return this;
    }

    public DirectiveEntityAttributeValueEntity() : base("Entity")
    {
    }

    public DirectiveEntityAttributeValueEntity(PropertyCollection properties) : base(properties)
    {
    }
}
