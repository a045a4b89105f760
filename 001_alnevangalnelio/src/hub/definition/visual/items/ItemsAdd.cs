using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub;
using alnevan.galnelio.resourcebuilder.attribute;


namespace alnevan.galnelio.hub.definition.visual.items
{
    using system;
    using alnevan.galnelio.property;

    /// <summary>
    /// The items add button behavior.
    /// </summary>
    [Bindable(true)]
    public class ItemsAdd : alnevan.galnelio.property.Propertied, IAddItemAction
    {
        /// <summary>
        /// The label of the add button.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public ItemsAdd Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// The name of the view to navigate to (overrides canAdd).
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string To()
        {
            // When set, navigating to this view takes precedence over canAdd.
            return Properties.String(Names.To);
        }

        public ItemsAdd To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }

        /// <summary>
        /// The name of the view to navigate from (the view must be a parent and have items fields).
        /// </summary>
        /// <remarks>
        /// Name of the defining view to navigate from (should be your parent view with a typed items for the activation).
        /// </remarks>
        /// <returns></returns>
        [Bindable(true)]
        public string FromPath()
        {
            return Properties.String(Names.FromPath);
        }

        public ItemsAdd FromPath(string fromPath)
        {
            Properties.String(Names.FromPath, fromPath);
            return this;
        }

        /// <summary>
        /// If an entity does not have permissions to add an item, should that item be hidden or denied.
        /// </summary>
        /// <remarks>
        /// If an entity does not have permissions to add an item, should that item be hidden or denied.
        /// </remarks>
        /// <returns></returns>
        public bool? IsPermissionDenied()
        {
            // Null when not stored, leaving the hide-or-deny choice open.
            return Properties.BoolOrDefault(Names.IsPermissionDenied, null);
        }

        public ItemsAdd IsPermissionDenied(bool? value)
        {
            Properties.Bool(Names.IsPermissionDenied, value);
            return this;
        }

        /// <summary>
        /// Only used with fromPath in order to determine if entity def validation should be performed.
        /// </summary>
        /// <returns></returns>
        public bool DisableEntityDefValidation()
        {
            // Always false, so entity definition validation is never disabled through this member.
            return false;
        }

        public ItemsAdd(string name) : base(name) { }

        public ItemsAdd(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string Label = nameof(Label);

            public const string To = nameof(To);

            public const string FromPath = nameof(FromPath);

            public const string IsPermissionDenied = nameof(IsPermissionDenied);
        }
    }

    public class ItemsAddCollection : PropertiedCollection<ItemsAdd>
    {
        /// <summary>
        /// Items are built by createItemsAdd based on their property name.
        /// </summary>
        public ItemsAddCollection(string name) : base(name, createItemsAdd) { }

        public ItemsAddCollection(PropertyCollection properties) : base(properties, createItemsAdd) { }

        /// <summary>
        /// Create ItemsAdd
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <returns>
        /// ItemsAdd
        /// </returns>
        private static ItemsAdd createItemsAdd(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "PersonAdd":
                    return new PersonAdd(properties);
                case "SignatureAdd":
                    return new SignatureAdd(properties);
                default:
                    // Any other name yields null, so plain ItemsAdd entries are not created by
                    // this collection.
                    return null;

            }

        }
    }
}
