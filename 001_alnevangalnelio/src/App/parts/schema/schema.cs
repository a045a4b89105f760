/*
 * Describes typed schema items held in property collections, each with a name and a default value.
 * SchemaItem.Create picks the concrete class from the collection's element name, so a Boolean
 * element becomes a BooleanSchemaItem and a Text element a TextSchemaItem. SchemaItemCollection
 * uses Create as its item factory. The generic SchemaItem<T> fixes the type of the default value,
 * and both concrete classes store that value under the DefaultValue key.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.parts.schema
{
    public class BooleanSchemaItem : SchemaItem<bool?>
    {
        public static class Names
        {
            public const string Boolean = "Boolean";
        }
        public BooleanSchemaItem() : base(Names.Boolean) { }
        public BooleanSchemaItem(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Nullable, so a missing DefaultValue entry can be told apart from false.
        /// </summary>
        public override bool? DefaultValue() => Properties.BoolOrDefault("DefaultValue");
        public override SchemaItem<bool?> DefaultValue(bool? defaultValue)
        {
            Properties.Bool("DefaultValue", defaultValue);
            return this;
        }
    }

    public abstract class SchemaItem : Propertied
    {
        public SchemaItem(string name) : base(name) { }
        public SchemaItem(PropertyCollection properties) : base(properties) { }
        public virtual string Name() => Properties.String("Name");
        public virtual SchemaItem Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Any element name other than Boolean or Text returns null instead of throwing, so callers
        /// of this factory must handle a null item.
        /// </summary>
        public static SchemaItem Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case BooleanSchemaItem.Names.Boolean:
                    return new BooleanSchemaItem(properties);

                case TextSchemaItem.Names.Text:
                    return new TextSchemaItem(properties);

                default:
                    return null;
            }
        }
    }


    public abstract class SchemaItem<T> : SchemaItem
    {
        public abstract T DefaultValue();
        public abstract SchemaItem<T> DefaultValue(T defaultValue);

        public SchemaItem(string name) : base(name) { }
        public SchemaItem(PropertyCollection properties) : base(properties) { }

        public override string Name() => Properties.String("Name");
        /// <summary>
        /// Hides the base Name setter so that chaining keeps the SchemaItem&lt;T&gt; type. The
        /// value goes to the same Name entry.
        /// </summary>
        public virtual SchemaItem<T> Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }
    }

    public class SchemaItemCollection : PropertiedCollection<SchemaItem>
    {
        public SchemaItemCollection(string name) : base(name, SchemaItem.Create) { }
        public SchemaItemCollection(PropertyCollection properties) : base(properties, SchemaItem.Create) { }
    }

    public class TextSchemaItem : SchemaItem<string>
    {
        public static class Names
        {
            public const string Text = "Text";
        }
        public TextSchemaItem() : base(Names.Text) { }
        public TextSchemaItem(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Reads the DefaultValue entry as stored, with no fallback value.
        /// </summary>
        public override string DefaultValue() => Properties.String("DefaultValue");
        public override SchemaItem<string> DefaultValue(string defaultValue)
        {
            Properties.String("DefaultValue", defaultValue);
            return this;
        }
    }
}
