/*
 * Wraps one named attribute setting for a directive entity, with a flag for replacing the default
 * and an optional value object. The value is held twice: as a cached DirectiveEntityAttributeValue
 * and as that object's Properties stored under the Value key. The setter writes both, and
 * onPropertiesSet rebuilds the cache from the stored properties after loading.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

[Bindable(true)]
public class DirectiveEntityAttribute : Propertied
{
    private DirectiveEntityAttributeValue _value;
    
    private static class Names
    {
        public const string Attribute = "Attribute";
        public const string Name = "Name";
        public const string Value = "Value";
        public const string ReplaceDefault = "ReplaceDefault";
    }
    
    [Bindable(true)]
    public string Name()
    {
        return Properties.String("Name");
    }

    public DirectiveEntityAttribute Name(string name)
    {
        Properties.String("Name", name);
        return this;
    }

    [Bindable(true)]
    public DirectiveEntityAttributeValue Value()
    {
        return _value;
    }

    public DirectiveEntityAttribute Value(DirectiveEntityAttributeValue value)
    {
        // Writing the value's own Properties, or null when clearing, keeps the stored tree and the
        // cached wrapper in step.
        Properties.Properties("Value", value != null ? value.Properties : null);
        _value = value;
        return this;
    }
    
    [Bindable(true)]
    public bool ReplaceDefault()
    {
        // A missing setting reads as false, and the ?? default turns a null result into false as
        // well.
        return Properties.BoolOrDefault("ReplaceDefault", false) ?? default;
    }

    public DirectiveEntityAttribute ReplaceDefault(bool replaceDefault)
    {
        Properties.Bool("ReplaceDefault", replaceDefault);
        return this;
    }

    public DirectiveEntityAttribute() : base("Attribute")
    {
    }

    public DirectiveEntityAttribute(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
        // Without a stored Value entry, _value keeps whatever it held before.
        PropertyCollection value = Properties.Properties("Value");
        if (value != null)
        {
            _value = new DirectiveEntityAttributeValue(value);
        }
    }
}
