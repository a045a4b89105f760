/*
 * Describes how one entity is turned into another: a source and target entity definition, a
 * cardinality, and a list of attribute map items. Each map item names a source and target
 * attribute, with an optional transform script, conditions, an operation and typed default values.
 * The types only hold data. Their copy constructors rebuild each nested object present through
 * that object's own copy constructor, so a copied transform gets new map items, defaults and
 * settings objects. Parts that are null in the original stay null in the copy, and the default
 * constructors allocate only some members, so readers must check Source, Target, TransformWhen and
 * the default objects for null.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script;

namespace alnevan.galnelio.entity
{
    [Loader(typeof(EntityTransformLoader))]
    public class EntityTransform : AppResourceBase
    {
        /// <summary>
        /// Source and Target stay null after the default constructor; only the copy constructor or
        /// a setter fills them.
        /// </summary>
        private EntityTransformEntity _source;
        public EntityTransformEntity Source
        {
            get{return _source;}
            set{_source = value;}
        }
        private EntityTransformEntity _target;
        public EntityTransformEntity Target
        {
            get{return _target;}
            set{_target = value;}
        }
        private Cardinality _cardinality;
        public Cardinality Cardinality
        {
            get{return _cardinality;}
            set{_cardinality = value;}
        }
        private string _oneToManyGroupingElement;
        public string OneToManyGroupingElement
        {
            get{return _oneToManyGroupingElement;}
            set{_oneToManyGroupingElement = value;}
        }
        /// <summary>
        /// Both constructors assign a list here, so it is non-null unless a caller sets null.
        /// </summary>
        private List<EntityTransformAttributeMapItem> _attributeMap;
        public List<EntityTransformAttributeMapItem> AttributeMap
        {
            get{return _attributeMap;}
            set{_attributeMap = value;}
        }
        /// <summary>
        /// The default constructor creates an empty ScriptSettings. The copy constructor chains to
        /// base instead of this(), so it leaves this null when the original's is null.
        /// </summary>
        private ScriptSettings _platformScript;
        public ScriptSettings PlatformScript
        {
            get{return _platformScript;}
            set{_platformScript = value;}
        }
        private bool _syncRemovedEntities;
        public bool SyncRemovedEnities
        {
            get{return _syncRemovedEntities;}
            set{_syncRemovedEntities = value;}
        }

        public EntityTransform() : base() {
            AttributeMap = new List<EntityTransformAttributeMapItem>();
            PlatformScript = new ScriptSettings();
        }

        /// <summary>
        /// Scalars are copied first, and each reference member is copied only when the original has
        /// one. For example, an original with two map items and a null Target yields a copy with
        /// two new map items and a null Target.
        /// </summary>
        public EntityTransform(EntityTransform entityTransform) : base(entityTransform) {
            this.OneToManyGroupingElement = entityTransform.OneToManyGroupingElement;
            this.Cardinality = entityTransform.Cardinality;
            this.SyncRemovedEnities = entityTransform.SyncRemovedEnities;
            if(entityTransform.Source != null)
            {
                this.Source = new EntityTransformEntity(entityTransform.Source);
            }
            if(entityTransform.Target != null)
            {
                this.Target = new EntityTransformEntity(entityTransform.Target);
            }
            if(entityTransform.PlatformScript != null)
            {
                this.PlatformScript = new ScriptSettings(entityTransform.PlatformScript);
            }
            // Assigned before the null check so the copy's map is never null; an original whose
            // map was set to null gives an empty list here.
            this.AttributeMap = new List<EntityTransformAttributeMapItem>();
            if(entityTransform.AttributeMap != null)
            {
                foreach(EntityTransformAttributeMapItem item in entityTransform.AttributeMap)
                {
                    this.AttributeMap.Add(new EntityTransformAttributeMapItem(item));
                }
            }
        }
    }

    /// <summary>
    /// Boolean default held by a map item's DefaultBoolean; its one flag is false until set, and
    /// the copy constructor copies it as is.
    /// </summary>
    public class EntityTransformAttributeDefaultBoolean
    {
        private bool _boolean;
        public bool Boolean
        {
            get{return _boolean;}
            set{_boolean = value;}
        }
        
        public EntityTransformAttributeDefaultBoolean() {}

        public EntityTransformAttributeDefaultBoolean(EntityTransformAttributeDefaultBoolean entityTransformAttributeDefaultBoolean) {
            this.Boolean = entityTransformAttributeDefaultBoolean.Boolean;
        }
    }
    
    /// <summary>
    /// Date default whose four fields are two enums, a long and a string. Copying them field by
    /// field leaves the copy with nothing it shares and could change in the original.
    /// </summary>
    public class EntityTransformAttributeDefaultDate
    {
        private EntityTransformAttributeDateSourceType _sourceType;
        public EntityTransformAttributeDateSourceType SourceType
        {
            get{return _sourceType;}
            set{_sourceType = value;}
        }
        private EntityTransformAttributeDateOffsetEnum _offset;
        public EntityTransformAttributeDateOffsetEnum Offset
        {
            get{return _offset;}
            set{_offset = value;}
        }
        private long _offsetValue;
        public long OffsetValue
        {
            get{return _offsetValue;}
            set{_offsetValue = value;}
        }
        private string _offsetValueAttribute;
        public string OffsetValueAttribute
        {
            get{return _offsetValueAttribute;}
            set{_offsetValueAttribute = value;}
        }

        public EntityTransformAttributeDefaultDate() {}

        public EntityTransformAttributeDefaultDate(EntityTransformAttributeDefaultDate entityTransformAttributeDefaultDate) {
            this.SourceType = entityTransformAttributeDefaultDate.SourceType;
            this.Offset = entityTransformAttributeDefaultDate.Offset;
            this.OffsetValue = entityTransformAttributeDefaultDate.OffsetValue;
            this.OffsetValueAttribute = entityTransformAttributeDefaultDate.OffsetValueAttribute;
        }
    }

    /// <summary>
    /// Has the same four fields as EntityTransformAttributeDefaultDate and copies them the same
    /// way. A map item holds one of each in separate properties, and either may be null.
    /// </summary>
    public class EntityTransformAttributeDefaultDateTime
    {
        private EntityTransformAttributeDateSourceType _sourceType;
        public EntityTransformAttributeDateSourceType SourceType
        {
            get{return _sourceType;}
            set{_sourceType = value;}
        }
        private EntityTransformAttributeDateOffsetEnum _offset;
        public EntityTransformAttributeDateOffsetEnum Offset
        {
            get{return _offset;}
            set{_offset = value;}
        }
        private long _offsetValue;
        public long OffsetValue
        {
            get{return _offsetValue;}
            set{_offsetValue = value;}
        }
        private string _offsetValueAttribute;
        public string OffsetValueAttribute
        {
            get{return _offsetValueAttribute;}
            set{_offsetValueAttribute = value;}
        }

        public EntityTransformAttributeDefaultDateTime() {}

        public EntityTransformAttributeDefaultDateTime(EntityTransformAttributeDefaultDateTime entityTransformAttributeDefaultDateTime) {
            this.SourceType = entityTransformAttributeDefaultDateTime.SourceType;
            this.Offset = entityTransformAttributeDefaultDateTime.Offset;
            this.OffsetValue = entityTransformAttributeDefaultDateTime.OffsetValue;
            this.OffsetValueAttribute = entityTransformAttributeDefaultDateTime.OffsetValueAttribute;
        }
    }

    /// <summary>
    /// Numeric default stored as decimal, so a value like 0.1 keeps its exact base-ten value; it is
    /// zero until set.
    /// </summary>
    public class EntityTransformAttributeDefaultNumber
    {
        private decimal _number;
        public decimal Number
        {
            get{return _number;}
            set{_number = value;}
        }
        
        public EntityTransformAttributeDefaultNumber() {}

        public EntityTransformAttributeDefaultNumber(EntityTransformAttributeDefaultNumber entityTransformAttributeDefaultText) {
            this.Number = entityTransformAttributeDefaultText.Number;
        }
    }

    /// <summary>
    /// Text default with two strings, Text and Tokenized, both null until set and copied as they
    /// are.
    /// </summary>
    public class EntityTransformAttributeDefaultText
    {
        private string _text;
        public string Text
        {
            get{return _text;}
            set{_text = value;}
        }
        private string _tokenized;
        public string Tokenized
        {
            get{return _tokenized;}
            set{_tokenized = value;}
        }

        public EntityTransformAttributeDefaultText() {}

        public EntityTransformAttributeDefaultText(EntityTransformAttributeDefaultText entityTransformAttributeDefaultText) {
            this.Text = entityTransformAttributeDefaultText.Text;
            this.Tokenized = entityTransformAttributeDefaultText.Tokenized;
        }
    }

    /// <summary>
    /// One row of the attribute map. After the default constructor only PlatformScript exists; the
    /// default objects, block script, auto-number settings and conditions start as null.
    /// </summary>
    public class EntityTransformAttributeMapItem
    {
        private string _sourceAttribute;
        public string SourceAttribute
        {
            get{return _sourceAttribute;}
            set{_sourceAttribute = value;}
        }
        private string _targetAttribute;
        public string TargetAttribute
        {
            get{return _targetAttribute;}
            set{_targetAttribute = value;}
        }
        private string _transform;
        public string Transform
        {
            get{return _transform;}
            set{_transform = value;}
        }
        private string _attributeTemplate;
        public string AttributeTemplate
        {
            get{return _attributeTemplate;}
            set{_attributeTemplate = value;}
        }
        private BlockScript _transformBlockScript;
        public BlockScript TransformBlockScript
        {
            get{return _transformBlockScript;}
            set{_transformBlockScript = value;}
        }
        /// <summary>
        /// Null in a copy whenever the original list is null or empty, so code reading it must
        /// treat null and empty alike.
        /// </summary>
        private List<Conditional> _transformWhenConditions;
        public List<Conditional> TransformWhen
        {
            get{return _transformWhenConditions;}
            set{_transformWhenConditions = value;}
        }
        private bool _alwaysDefault;
        public bool AlwaysDefault
        {
            get{return _alwaysDefault;}
            set{_alwaysDefault = value;}
        }
        private EntityTransformAttributeDefaultDateTime _defaultDateTime;
        public EntityTransformAttributeDefaultDateTime DefaultDateTime
        {
            get{return _defaultDateTime;}
            set{_defaultDateTime = value;}
        }
        private EntityTransformAttributeDefaultDate _defaultDate;
        public EntityTransformAttributeDefaultDate DefaultDate
        {
            get{return _defaultDate;}
            set{_defaultDate = value;}
        }
        private EntityTransformAttributeDefaultText _defaultText;
        public EntityTransformAttributeDefaultText DefaultText
        {
            get{return _defaultText;}
            set{_defaultText = value;}
        }
        private EntityTransformAttributeDefaultNumber _defaultNumber;
        public EntityTransformAttributeDefaultNumber DefaultNumber
        {
            get{return _defaultNumber;}
            set{_defaultNumber = value;}
        }
        private EntityTransformAttributeDefaultBoolean _defaultBoolean;
        public EntityTransformAttributeDefaultBoolean DefaultBoolean
        {
            get{return _defaultBoolean;}
            set{_defaultBoolean = value;}
        }
        private ScriptSettings _platformScript;
        public ScriptSettings PlatformScript
        {
            get{return _platformScript;}
            set{_platformScript = value;}
        }
        private EntityAttributeTransformOperationType _operation;
        public EntityAttributeTransformOperationType Operation
        {
            get{return _operation;}
            set{_operation = value;}
        }
        private EntityTransformAttributeMapItemAutoNumberSettings _autoNumberSettings;
        public EntityTransformAttributeMapItemAutoNumberSettings AutoNumberSettings
        {
            get{return _autoNumberSettings;}
            set{_autoNumberSettings = value;}
        }
        private string _appendFormat;
        public string AppendFormat
        {
            get{return _appendFormat;}
            set{_appendFormat = value;}
        }

        public EntityTransformAttributeMapItem() {
            PlatformScript = new ScriptSettings();
        }

        /// <summary>
        /// Scalars and strings are copied directly, and each nested object is rebuilt with its copy
        /// constructor only when present. For example, an original with DefaultText set,
        /// DefaultNumber null and an empty TransformWhen gives a copy with a new DefaultText, a
        /// null DefaultNumber and a null TransformWhen.
        /// </summary>
        public EntityTransformAttributeMapItem(EntityTransformAttributeMapItem entityTransformAttributeMapItem) {
            this.SourceAttribute = entityTransformAttributeMapItem.SourceAttribute;
            this.TargetAttribute = entityTransformAttributeMapItem.TargetAttribute;
            this.Transform = entityTransformAttributeMapItem.Transform;
            this.AttributeTemplate = entityTransformAttributeMapItem.AttributeTemplate;
            this.AlwaysDefault = entityTransformAttributeMapItem.AlwaysDefault;
            this.AppendFormat = entityTransformAttributeMapItem.AppendFormat;
            this.Operation = entityTransformAttributeMapItem.Operation;
            if(entityTransformAttributeMapItem.TransformBlockScript != null)
            {
                this.TransformBlockScript = new BlockScript(entityTransformAttributeMapItem.TransformBlockScript);
            }
            // This constructor does not create PlatformScript up front, unlike the default one, so
            // it is null here whenever the original's is null.
            if(entityTransformAttributeMapItem.PlatformScript != null)
            {
                this.PlatformScript = new ScriptSettings(entityTransformAttributeMapItem.PlatformScript);
            }
            if(entityTransformAttributeMapItem.DefaultDate != null)
            {
                this.DefaultDate = new EntityTransformAttributeDefaultDate(entityTransformAttributeMapItem.DefaultDate);
            }
            if(entityTransformAttributeMapItem.DefaultDateTime != null)
            {
                this.DefaultDateTime = new EntityTransformAttributeDefaultDateTime(entityTransformAttributeMapItem.DefaultDateTime);
            }
            if(entityTransformAttributeMapItem.DefaultText != null)
            {
                this.DefaultText = new EntityTransformAttributeDefaultText(entityTransformAttributeMapItem.DefaultText);
            }
            if(entityTransformAttributeMapItem.DefaultBoolean != null)
            {
                this.DefaultBoolean = new EntityTransformAttributeDefaultBoolean(entityTransformAttributeMapItem.DefaultBoolean);
            }
            if(entityTransformAttributeMapItem.DefaultNumber != null)
            {
                this.DefaultNumber = new EntityTransformAttributeDefaultNumber(entityTransformAttributeMapItem.DefaultNumber);
            } 
            if(entityTransformAttributeMapItem.AutoNumberSettings != null)
            {
                this.AutoNumberSettings = new EntityTransformAttributeMapItemAutoNumberSettings(entityTransformAttributeMapItem.AutoNumberSettings); 
            } 
            // Any() skips the empty case, so an empty list becomes null instead of an empty list.
            // Each Conditional is rebuilt through its copy constructor into a new list rather than
            // shared.
            if(entityTransformAttributeMapItem.TransformWhen != null && entityTransformAttributeMapItem.TransformWhen.Any())
            {
                this.TransformWhen = new List<Conditional>();
                foreach(Conditional conditional in entityTransformAttributeMapItem.TransformWhen)
                {
                    this.TransformWhen.Add(new Conditional(conditional));
                }
            }                     
        }
    }

    /// <summary>
    /// Wraps one BooleanType setting, AssignIfNew, which the copy constructor copies as is.
    /// </summary>
    public class EntityTransformAttributeMapItemAutoNumberSettings
    {
        private BooleanType _assignIfNew;
        public BooleanType AssignIfNew
        {
            get{return _assignIfNew;}
            set{_assignIfNew = value;}
        }
    
        public EntityTransformAttributeMapItemAutoNumberSettings() {}

        public EntityTransformAttributeMapItemAutoNumberSettings(EntityTransformAttributeMapItemAutoNumberSettings settings) {
            this.AssignIfNew = settings.AssignIfNew;
        }
    }

    /// <summary>
    /// One side of a transform. EntityDef, AttributePrefix, DataSource, LoadEntityDefaults and
    /// Origin are strings or value fields, so the copy constructor yields an object that shares
    /// nothing changeable with the original.
    /// </summary>
    public class EntityTransformEntity 
    {
        private string _entityDef;
        public string EntityDef
        {
            get{return _entityDef;}
            set{_entityDef = value;}
        }
        private string _attributePrefix;
        public string AttributePrefix
        {
            get{return _attributePrefix;}
            set{_attributePrefix = value;}
        }
        private string _dataSource;
        public string DataSource
        {
            get{return _dataSource;}
            set{_dataSource = value;}
        }
        private BooleanType _loadEntityDefaults;
        public BooleanType LoadEntityDefaults
        {
            get{return _loadEntityDefaults;}
            set{_loadEntityDefaults = value;}
        }
        private EntityTransformEntityOrigin _origin;
        public EntityTransformEntityOrigin Origin
        {
            get{return _origin;}
            set{_origin = value;}
        }

        public EntityTransformEntity() {}

        public EntityTransformEntity(EntityTransformEntity entityTransformEntity) {
            this.EntityDef = entityTransformEntity.EntityDef;
            this.Origin = entityTransformEntity.Origin;
            this.AttributePrefix = entityTransformEntity.AttributePrefix;
            this.DataSource = entityTransformEntity.DataSource;
            this.LoadEntityDefaults = entityTransformEntity.LoadEntityDefaults;
        }
    }
}
