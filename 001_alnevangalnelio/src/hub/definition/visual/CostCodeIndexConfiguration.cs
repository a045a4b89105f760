/*
 * Holds the configuration of a cost code index field: five sub-field descriptors (item code, full
 * code, parent code, key and level), an ordered list of segment definitions, validation rules and
 * two entity definition names. Every value lives in the inherited Properties collection. The
 * private fields are typed wrappers over child collections kept under fixed keys such as
 * "ItemCode" or "Segments". Setters store both the wrapper and its properties, and onPropertiesSet
 * rebuilds the wrappers when a whole collection is loaded, so the typed view follows the stored
 * data. During culturize the sub-field labels are passed through the tokenizer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.cost.costcodeindex;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.validation;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Setters return this so calls can be chained, for example ItemCode(a).FullCode(b).Key(c).
    /// </summary>
    public class CostCodeIndexConfiguration: Field<CostCodeIndexConfiguration>, ICustomValidation<CostCodeIndexConfiguration>
    {
        /// <summary>
        /// Each of the five sub-field wrappers stays null until its setter runs or onPropertiesSet
        /// finds its key, and the getters return them unchanged, so a caller may receive null.
        /// </summary>
        private CostCodeIndexConfigurationField _itemCode;
        private CostCodeIndexConfigurationField _fullCode;
        private CostCodeIndexConfigurationTagBoxField _parentCode;
        private CostCodeIndexConfigurationField _keyField;
        private CostCodeIndexConfigurationField _levelField;

        /// <summary>
        /// Both collections are created lazily, on the first add or when their key is found while
        /// loading.
        /// </summary>
        private CostCodeIndexSegmentDefinitionCollection _segments;
        private ValidationCollection _validations;

        public override string Type { get => "CostCodeIndexConfiguration"; }
        public bool RequireAttributeDef { get; } = false;

        public CostCodeIndexConfiguration() : base("CostCodeIndexConfiguration")
        {
        }

        public CostCodeIndexConfiguration(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The two entity definition names are plain strings under their own keys; the getters
        /// return null when nothing was stored.
        /// </summary>
        public string? CostCodeIndexEntityDef()
        {
            return Properties.String("CostCodeIndexEntityDef");
        }

        public CostCodeIndexConfiguration CostCodeIndexEntityDef(string? entityDef)
        {
            Properties.String("CostCodeIndexEntityDef", entityDef);
            return this;
        }

        public string? CostCodeIndexSegmentDefinitionEntityDef()
        {
            return Properties.String("CostCodeIndexSegmentDefinitionEntityDef");
        }

        public CostCodeIndexConfiguration CostCodeIndexSegmentDefinitionEntityDef(string? entityDef)
        {
            Properties.String("CostCodeIndexSegmentDefinitionEntityDef", entityDef);
            return this;
        }

        public CostCodeIndexConfigurationField ItemCode() => _itemCode;

        /// <summary>
        /// The wrapper is kept for the getter, and its properties are written under "ItemCode",
        /// which is the key onPropertiesSet reads back on reload. The four setters below follow the
        /// same pattern with their own keys.
        /// </summary>
        public CostCodeIndexConfiguration ItemCode(CostCodeIndexConfigurationField code)
        {
            _itemCode = code;
            Properties.Properties("ItemCode", code.Properties);
            return this;
        }

        public CostCodeIndexConfigurationField FullCode() => _fullCode;

        public CostCodeIndexConfiguration FullCode(CostCodeIndexConfigurationField code)
        {
            _fullCode = code;
            Properties.Properties("FullCode", code.Properties);
            return this;
        }

        public CostCodeIndexConfigurationTagBoxField ParentCode() => _parentCode;

        public CostCodeIndexConfiguration ParentCode(CostCodeIndexConfigurationTagBoxField code)
        {
            _parentCode = code;
            Properties.Properties("ParentCode", code.Properties);
            return this;
        }

        public CostCodeIndexConfigurationField Key() => _keyField;

        public CostCodeIndexConfiguration Key(CostCodeIndexConfigurationField key)
        {
            _keyField = key;
            Properties.Properties("Key", key.Properties);
            return this;
        }
        
        public CostCodeIndexConfigurationField Level() => _levelField;

        public CostCodeIndexConfiguration Level(CostCodeIndexConfigurationField level)
        {
            _levelField = level;
            Properties.Properties("Level", level.Properties);
            return this;
        }

        /// <summary>
        /// Returns a shared empty ordered set when no segment was added or loaded, so callers never
        /// need a null check.
        /// </summary>
        public IOrdered<CostCodeIndexSegmentDefinition> Segments() => _segments ?? OrderedHelper<CostCodeIndexSegmentDefinition>.Empty;

        public CostCodeIndexConfiguration Segment(CostCodeIndexSegmentDefinition segment)
        {
            // Appends in call order. On first use the collection is built over
            // Properties.New("Segments"), the same key that onPropertiesSet loads.
            checkCreateSegments();
            _segments!.Add(segment);
            return this;
        }
        
        private void checkCreateSegments()
        {
            if (_segments == null) _segments = new CostCodeIndexSegmentDefinitionCollection(Properties.New("Segments"));
        }

        /// <summary>
        /// Runs when a whole property collection is assigned. Each wrapper is recreated only when
        /// its key is present, so a missing key leaves that field as it was, which is null on a new
        /// instance.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            if (Properties.Properties("ItemCode") is { } itemCode) _itemCode = new CostCodeIndexConfigurationField(itemCode);
            if (Properties.Properties("FullCode") is { } fullCode) _fullCode = new CostCodeIndexConfigurationField(fullCode);
            if (Properties.Properties("ParentCode") is { } parentCode) _parentCode = new CostCodeIndexConfigurationTagBoxField(parentCode);
            if (Properties.Properties("Key") is { } key) _keyField = new CostCodeIndexConfigurationField(key);
            if (Properties.Properties("Level") is { } level) _levelField = new CostCodeIndexConfigurationField(level);
            if (Properties.Properties("Segments") is { } segments) _segments = new CostCodeIndexSegmentDefinitionCollection(segments);
            if (Properties.Properties("Validations") is { } validations) _validations = new ValidationCollection(validations);
        }

        /// <summary>
        /// Each label is read, passed through the tokenizer and written back. The five getters are
        /// dereferenced without checks, so all five sub-fields must be set or loaded before this
        /// runs. Segment and validation labels are not touched here.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            FullCode().Label(tokenizer(FullCode().Label()));
            ItemCode().Label(tokenizer(ItemCode().Label()));
            ParentCode().Label(tokenizer(ParentCode().Label()));
            Key().Label(tokenizer(Key().Label()));
            Level().Label(tokenizer(Level().Label()));
        }

        /// <summary>
        /// Forwards to the base unchanged and adds no cost code specific mapping.
        /// </summary>
        public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef? entityDefAttributeEntityDef)
        {
            base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);
        }

        /// <summary>
        /// Uses the same empty fallback as Segments when no validation exists.
        /// </summary>
        public IEnumerable<Validation> Validations() => _validations ?? Enumerable.Empty<Validation>();

        public CostCodeIndexConfiguration Validation(Validation validation)
        {
            // Lazily creates the "Validations" child collection, which matches the key
            // onPropertiesSet loads.
            if (_validations == null) _validations = new ValidationCollection(Properties.New("Validations"));
            _validations.Add(validation);
            return this;
        }
    }

    /// <summary>
    /// Descriptor for one sub-field. Its Path, Label, DataTag and Visible values are each kept in
    /// the descriptor's own property collection.
    /// </summary>
    public class CostCodeIndexConfigurationField: Propertied
    {

        public CostCodeIndexConfigurationField(string name) : base(name)
        {
        }

        public CostCodeIndexConfigurationField(PropertyCollection properties) : base(properties)
        {
        }

        public string? Path() => Properties.String("Path");

        public CostCodeIndexConfigurationField Path(string? path)
        {
            Properties.String("Path", path);
            return this;
        }

        public string? Label() => Properties.String("Label");

        public CostCodeIndexConfigurationField Label(string? label)
        {
            Properties.String("Label", label);
            return this;
        }

        public string? DataTag() => Properties.String("DataTag");

        public CostCodeIndexConfigurationField DataTag(string? dataTag)
        {
            Properties.String("DataTag", dataTag);
            return this;
        }

        /// <summary>
        /// Visible defaults to true when the key is absent, so a sub-field shows unless
        /// Visible(false) was stored.
        /// </summary>
        public bool Visible() => Properties.BoolOrDefault("Visible", true)!.Value;

        public CostCodeIndexConfigurationField Visible(bool visible)
        {
            Properties.Bool("Visible", visible);
            return this;
        }
    }

    /// <summary>
    /// The parent code sub-field is a TagBox. It adds the same Visible flag with the same default
    /// of true.
    /// </summary>
    public class CostCodeIndexConfigurationTagBoxField: TagBox
    {
        public CostCodeIndexConfigurationTagBoxField(PropertyCollection properties) : base(properties)
        {
        }

        public bool Visible() => Properties.BoolOrDefault("Visible", true)!.Value;
        
        public CostCodeIndexConfigurationTagBoxField Visible(bool visible)
        {
            Properties.Bool("Visible", visible);
            return this;
        }
    }
}
