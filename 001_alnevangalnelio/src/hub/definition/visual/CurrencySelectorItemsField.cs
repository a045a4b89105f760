/*
 * Defines the item-list form of a currency selector, created with the same "CurrencySelector" type
 * name. It keeps only SuppressCascading and CurrencyType from the single-field version.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Item-list form of CurrencySelector. Its generic argument is CurrencySelectorItemsField, so inherited
    /// fluent members return this class.
    /// </summary>
    [Bindable(true)]
    public class CurrencySelectorItemsField : ItemsField<CurrencySelectorItemsField>
    {
        public override string Type
        {
            get
            {
                return "CurrencySelector";
            }
        }

        /// <summary>
        /// Fixed to "CurrencyCode" whatever the property collection holds, so item-list selectors
        /// and single selectors resolve the same path.
        /// </summary>
        public override string Path()
        {
            return "CurrencyCode";
        }

        [Bindable(true)]
        public bool SuppressCascading()
        {
            // False when unset, so cascading stays on by default for each item.
            return Properties.BoolOrDefault("SuppressCascading", false).Value;
        }

        public CurrencySelectorItemsField SuppressCascading(bool suppress)
        {
            Properties.Bool("SuppressCascading", suppress);
            return this;
        }
        [Bindable(true)]
        public CurrencyType CurrencyType()
        {
            // Defaults to Document when no currency type is stored.
            return Properties.EnumOrDefault("CurrencyType", alnevan.galnelio.hub.definition.visual.CurrencyType.Document);
        }

        public CurrencySelectorItemsField CurrencyType(CurrencyType selectionType)
        {
            Properties.Enum("CurrencyType", selectionType);
            return this;
        }

        /// <summary>
        /// Passes the same "CurrencySelector" type name that Type returns.
        /// </summary>
        public CurrencySelectorItemsField() : base("CurrencySelector") { }
        public CurrencySelectorItemsField(PropertyCollection properties) : base(properties) { }
        
        
        private static class Names
        {
            public const string CurrencySelector = "CurrencySelector";
            public const string CurrencyType = "CurrencyType";
            public const string SuppressCascading = "SuppressCascading";
        }
    }
}
