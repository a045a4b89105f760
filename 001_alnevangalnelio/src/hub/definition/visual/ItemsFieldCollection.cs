/*
 * Holds the items fields of an items view as a PropertiedCollection of IItemsField. Each child
 * property collection is turned into a concrete field through a registry filled once, in the
 * static constructor, from every matching type in this assembly. A child's property name selects
 * the type, and the type's PropertyCollection constructor builds it.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class ItemsFieldCollection : PropertiedCollection<IItemsField>
    {
        static ActivationRegistry<IItemsField> _itemsFieldRegistry;

        static ItemsFieldCollection()
        {
            // Both name functions delete every "ItemsField" occurrence from a class name, so a
            // class named ItemsFieldTextBox maps to "TextBox".
            _itemsFieldRegistry = new ActivationRegistry<IItemsField>((className) => className.Replace("ItemsField", ""), (className) => className.Replace("ItemsField", ""));
            _itemsFieldRegistry.FillRegistry(typeof(ItemsFieldCollection).Assembly);
            // Binds the constructor taking a single PropertyCollection, which matches the
            // single-element argument array passed in createItemsField.
            _itemsFieldRegistry.BindConstructor(new[] { typeof(PropertyCollection) });
        }

        public ItemsFieldCollection(string name)
            : base(name, createItemsField)
        { }

        public ItemsFieldCollection(PropertyCollection properties)
            : base(properties, createItemsField)
        { }

        /// <summary>
        /// Looks up the type by the child's property name and constructs it with that collection.
        /// When nothing is created it returns null.
        /// </summary>
        static IItemsField createItemsField(PropertyCollection properties)
        {
            var itemsField = _itemsFieldRegistry.Create(properties.PropertyName, new[] { properties });

            if (itemsField != null)
            {
                return itemsField;
            }

            return null;
        }
        
        static class Names
        {
            public const string Fields = "Fields";
            public const string TagBox = "TagBox";
            public const string CompanySelect = "CompanySelect";
            public const string ContactSelect = "ContactSelect";
            public const string TextBlock = "TextBlock";
            public const string TextBox = "TextBox";
            public const string Integer = "Integer";
            public const string Number = "Number";
            public const string Currency = "Currency";
            public const string CheckBox = "CheckBox";
            public const string Date = "Date";
            public const string DateTime = "DateTime";
            public const string Table = "Table";
            public const string Time = "Time";
            public const string Lookup = "Lookup";
            public const string File = "File";
            public const string FieldSelector = "FieldSelector";
            public const string Select = "Select";
            public const string WorkBreakdownItemSelect = "WorkBreakdownItemSelect";
            public const string CostCodeIndexSelect = "CostCodeIndexSelect";
            public const string CostItemStatusSelect = "CostItemStatusSelect";
            public const string LinkLabel = "LinkLabel";
            public const string LinkBox = "LinkBox";
            public const string ShareFilter = "ShareFilter";
        }
    }
}
