/*
 * Describes the value to give an entity attribute. Text, Integer, DateTime, Boolean, Currency and
 * Decimal are all stored as strings and marked for the expression editor. Append and Guid are
 * nullable and read as null when unset. Two richer forms, an entity reference and an auto-number
 * setting, are child objects whose Properties are stored under the Entity and AutoNumber keys and
 * mirrored in cached fields, which onPropertiesSet rebuilds after loading.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

[Bindable(true)]
public class DirectiveEntityAttributeValue : Propertied
{
    /// <summary>
    /// Cached wrapper for the Entity sub-collection; it stays null until it is set or loaded.
    /// </summary>
    private DirectiveEntityAttributeValueEntity _entity;
    
    /// <summary>
    /// Cached wrapper for the AutoNumber sub-collection; it stays null until it is set or loaded.
    /// </summary>
    private DirectiveEntityAttributeValueAutoNumber _autoNumber;

    private static class Names
    {
        public const string Value = "Value";
        
        public const string Text = "Text";
        
        public const string Integer = "Integer";
        
        public const string DateTime = "DateTime";
        
        public const string Entity = "Entity";
        
        public const string Boolean = "Boolean";
        
        public const string Currency = "Currency";
        
        public const string Decimal = "Decimal";
        
        public const string Append = "Append";
        
        public const string AutoNumber = "AutoNumber";

        public const string Guid = "Guid";
    }
    
    [Category("Text")]
    [ExpressionEditor]
    [Bindable(true)]
    public string Text()
    {
        return Properties.String("Text");
    }

    public DirectiveEntityAttributeValue Text(string text)
    {
        Properties.String("Text", text);
        return this;
    }

    /// <summary>
    /// Shares the Text category and returns null when no flag is stored.
    /// </summary>
    [Category("Text")]
    [Bindable(true)]
    public bool? Append()
    {
        return Properties.BoolOrDefault("Append");
    }

    public DirectiveEntityAttributeValue Append(bool? append)
    {
        Properties.Bool("Append", append);
        return this;
    }

    [ExpressionEditor]
    [Bindable(true)]
    public string Integer()
    {
        return Properties.String("Integer");
    }

    /// <summary>
    /// The integer is kept as text, so no parsing happens here.
    /// </summary>
    public DirectiveEntityAttributeValue Integer(string integer)
    {
        Properties.String("Integer", integer);
        return this;
    }

    [ExpressionEditor]
    [Bindable(true)]
    public string DateTime()
    {
        return Properties.String("DateTime");
    }

    public DirectiveEntityAttributeValue DateTime(string dateTime)
    {
        Properties.String("DateTime", dateTime);
        return this;
    }

    [ExpressionEditor]
    [Bindable(true)]
    public string Boolean()
    {
        return Properties.String("Boolean");
    }

    public DirectiveEntityAttributeValue Boolean(string boolean)
    {
        Properties.String("Boolean", boolean);
        return this;
    }

    [ExpressionEditor]
    [Bindable(true)]
    public string Currency()
    {
        return Properties.String("Currency");
    }

    public DirectiveEntityAttributeValue Currency(string currency)
    {
        Properties.String("Currency", currency);
        return this;
    }

    [ExpressionEditor]
    [Bindable(true)]
    public string Decimal()
    {
        return Properties.String("Decimal");
    }

    public DirectiveEntityAttributeValue Decimal(string @decimal)
    {
        Properties.String("Decimal", @decimal);
        return this;
    }

    [Bindable(true)]
    public Guid? Guid()
    {
        // Returns null when no Guid is stored.
        return Properties.GuidOrDefault("Guid");
    }
    public DirectiveEntityAttributeValue Guid(Guid? guid)
    {
        Properties.Guid("Guid", guid);
        return this;
    }

    [Bindable(true)]
    public DirectiveEntityAttributeValueEntity Entity()
    {
        return _entity;
    }

    public DirectiveEntityAttributeValue Entity(DirectiveEntityAttributeValueEntity entity)
    {
        // Stores the child's Properties under Entity, or null when clearing, then caches the
        // object so that Entity() returns the same instance.
        Properties.Properties("Entity", entity != null ? entity.Properties : null);
        _entity = entity;
        return this;
    }

    [Bindable(true)]
    public DirectiveEntityAttributeValueAutoNumber AutoNumber()
    {
        return _autoNumber;
    }

    public DirectiveEntityAttributeValue AutoNumber(DirectiveEntityAttributeValueAutoNumber autoNumber)
    {
        // Follows the same pattern as Entity: the stored tree is written first and the cached
        // wrapper second.
        Properties.Properties("AutoNumber", autoNumber != null ? autoNumber.Properties : null);
        _autoNumber = autoNumber;
        return this;
    }

    /// <summary>
    /// The default name matches the Value key under which DirectiveEntityAttribute stores this
    /// object.
    /// </summary>
    public DirectiveEntityAttributeValue() : base("Value")
    {
    }

    public DirectiveEntityAttributeValue(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
        // Restores both cached children from the loaded properties; a key absent from them leaves
        // its field unchanged.
        PropertyCollection entity = Properties.Properties("Entity");
        if (entity != null)
        {
            _entity = new DirectiveEntityAttributeValueEntity(entity);
        }
        PropertyCollection properties = Properties.Properties("AutoNumber");
        if (properties != null)
        {
            _autoNumber = new DirectiveEntityAttributeValueAutoNumber(properties);
        }
    }
}
