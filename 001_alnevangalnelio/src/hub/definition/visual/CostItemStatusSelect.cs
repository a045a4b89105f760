/*
 * Defines fields for choosing a cost item status, as a standalone field and as an items-field
 * variant with the same members. Both keep an items source and one filter condition as wrappers
 * over child property collections. They also store an entity definition name and a status entity
 * type directly. The items variant reads and writes through CostItemStatusSelect.Names, so both
 * classes use the same keys. Explicit ICostItemStatus members forward to the public ones, so
 * interface callers reach the same storage.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class CostItemStatusSelect: Field<CostItemStatusSelect>, ICostItemStatus
    {
        public override string Type => "CostItemStatusSelect";

        /// <summary>
        /// Both wrappers are null until set or rebuilt in onPropertiesSet from their keys.
        /// </summary>
        private ItemsSource? _itemsSource;
        private ConditionCollection? _filter;

        [Bindable(true)]
        public ItemsSource? ItemsSource() => _itemsSource;
        
        /// <summary>
        /// Passing null clears the wrapper and passes null as the properties for the ItemsSource
        /// key.
        /// </summary>
        public CostItemStatusSelect ItemsSource(ItemsSource? itemsSource)
        {
            _itemsSource = itemsSource;
            Properties.Properties(Names.ItemsSource, itemsSource?.Properties);
            return this;
        }

        [Bindable(true)]
        public EntityType StatusEntityType() => Properties.EnumOrDefault(Names.StatusEntityType, EntityType.Document);

        public CostItemStatusSelect StatusEntityType(EntityType entityType)
        {
            Properties.Enum(Names.StatusEntityType, entityType);
            return this;
        }
        
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string? EntityDef() => Properties.String(Names.EntityDef);

        public CostItemStatusSelect EntityDef(string? value)
        {
            Properties.Enum(Names.EntityDef, value);
            return this;
        }

        [Bindable(true)]
        public Condition? Filter() => _filter?.FirstOrDefault();

        public CostItemStatusSelect Filter(Condition? filter)
        {
            // Clears any earlier condition, so at most one remains. A null argument leaves an
            // empty collection, and Filter() then returns null.
            _filter?.Clear();
            
            if (filter != null)
            {
                if (_filter == null) _filter = new ConditionCollection(Properties.New(Names.Filter));
                _filter!.Add(filter);
            }
            
            return this;
        }

        public CostItemStatusSelect() : base("CostItemStatusSelect")
        {
        }

        public CostItemStatusSelect(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Recreates each wrapper only when its key exists, so the getters see loaded data.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            if (Properties.Properties(Names.ItemsSource) is {} itemsSource) _itemsSource = new ItemsSource(itemsSource);
            if (Properties.Properties(Names.Filter) is {} filter) _filter = new ConditionCollection(filter);
        }

        /// <summary>
        /// These explicit members route interface calls to the public methods, and setters return
        /// the concrete instance typed as ICostItemStatus.
        /// </summary>
        string? ICostItemStatus.EntityDef() => EntityDef();

        ICostItemStatus ICostItemStatus.EntityDef(string? entityDef) => EntityDef(entityDef);

        EntityType ICostItemStatus.StatusEntityType() => StatusEntityType();

        ICostItemStatus ICostItemStatus.StatusEntityType(EntityType entityType) => StatusEntityType(entityType);

        /// <summary>
        /// Property keys for this field, which CostItemStatusSelectItemsField also uses for its own
        /// storage.
        /// </summary>
        public static class Names
        {
            public const string CostItemStatusSelect = "CostItemStatusSelect";
            public const string ItemsSource = "ItemsSource";
            public const string EntityDef = "EntityDef";
            public const string StatusEntityType = "StatusEntityType";
            public const string Filter = "Filter";
        }
    }

    [Bindable(true)]
    public class CostItemStatusSelectItemsField: ItemsField<CostItemStatusSelectItemsField>, ICostItemStatus
    {
        /// <summary>
        /// Null until assigned or loaded from the shared ItemsSource and Filter keys.
        /// </summary>
        private ItemsSource? _itemsSource;
        private ConditionCollection? _filter;
        
        [Bindable(true)]
        public ItemsSource? ItemsSource() => _itemsSource;
        
        public CostItemStatusSelectItemsField ItemsSource(ItemsSource? itemsSource)
        {
            _itemsSource = itemsSource;
            Properties.Properties(CostItemStatusSelect.Names.ItemsSource, itemsSource?.Properties);
            return this;
        }

        /// <summary>
        /// Registers under the same "CostItemStatusSelect" name as the standalone field.
        /// </summary>
        public CostItemStatusSelectItemsField() : base("CostItemStatusSelect")
        {
        }

        public CostItemStatusSelectItemsField(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string? EntityDef() => Properties.String(CostItemStatusSelect.Names.EntityDef);

        public CostItemStatusSelectItemsField EntityDef(string? value)
        {
            Properties.Enum(CostItemStatusSelect.Names.EntityDef, value);
            return this;
        }

        [Bindable(true)]
        public EntityType StatusEntityType() => Properties.EnumOrDefault(CostItemStatusSelect.Names.StatusEntityType, EntityType.Document);

        public CostItemStatusSelectItemsField StatusEntityType(EntityType entityType)
        {
            Properties.Enum(CostItemStatusSelect.Names.StatusEntityType, entityType);
            return this;
        }

        [Bindable(true)]
        public Condition? Filter() => _filter?.FirstOrDefault();

        public CostItemStatusSelectItemsField Filter(Condition? filter)
        {
            // Works like the standalone Filter: a new condition replaces the old one, and null
            // leaves the collection empty.
            _filter?.Clear();
            
            if (filter != null)
            {
                if (_filter == null) _filter = new ConditionCollection(Properties.New(CostItemStatusSelect.Names.Filter));
                _filter!.Add(filter);
            }
            
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Reads the shared keys, so properties written by the standalone field load here into
            // the same wrappers.
            if (Properties.Properties(CostItemStatusSelect.Names.ItemsSource) is {} itemsSource) _itemsSource = new ItemsSource(itemsSource);
            if (Properties.Properties(CostItemStatusSelect.Names.Filter) is {} filter) _filter = new ConditionCollection(filter);
        }

        /// <summary>
        /// Forward interface calls to the public members so that both paths share one storage.
        /// </summary>
        string? ICostItemStatus.EntityDef() => EntityDef();

        ICostItemStatus ICostItemStatus.EntityDef(string? entityDef) => EntityDef(entityDef);

        EntityType ICostItemStatus.StatusEntityType() => StatusEntityType();

        ICostItemStatus ICostItemStatus.StatusEntityType(EntityType entityType) => StatusEntityType(entityType);

        /// <summary>
        /// Holds the same values as CostItemStatusSelect.Names. The members above refer to the
        /// constants in that other class, not this one.
        /// </summary>
        public static class Names
        {
            public const string CostItemStatusSelect = "CostItemStatusSelect";
            public const string ItemsSource = "ItemsSource";
            public const string EntityDef = "EntityDef";
            public const string StatusEntityType = "StatusEntityType";
            public const string Filter = "Filter";
        }
    }
}
