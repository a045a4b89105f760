using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;


using alnevan.galnelio.entity;
using alnevan.galnelio.data;
using System.Xml.Schema;
using alnevan.galnelio.service;
using alnevan.galnelio.common;
using alnevan.galnelio.email;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Named, typed attribute of an entity; the value's expected shape depends on DataType, and for
    /// Entity-typed attributes the value must be an EntitySet.
    /// </summary>
    public class EntityAttribute : INamedObject
    {
        private string _name;
        /// <summary>
        /// Segments are cached lazily from the name on first read of NameSegments.
        /// </summary>
        private string[] _nameSegments;

        #region Accessors/Mutators

        /// <summary>
        /// The data type of this attribute.
        /// </summary>
        public EntityAttributeDataType DataType { get; set; }

        /// <summary>
        /// The generic name of this attribute.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            // Changing the name does not reset the cached segments, so NameSegments keeps
            // returning the parts of the previous name once it has been read.
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gets the different segments of the name of this object
        /// </summary>
        public string[] NameSegments
        {
            get
            {
                // Stays null while the name is null; once computed, the cached array is returned
                // on every later call.
                if (_nameSegments == null && _name != null)
                    _nameSegments = ObjectNameHelper.GetNamedParts(_name);
                return _nameSegments;
            }
        }

        /// <summary>
        /// The value of this attribute.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// The reference type of this attribute.
        /// </summary>
        public EntityReferenceType ReferenceType { get; set; }

        /// <summary>
        /// Determines if a default value should be included when serializing this instance of EntityAttribute.
        /// </summary>
        public DefaultModeType DefaultMode { get; set; }

        /// <summary>
        /// Specifies an operation to apply to an attribute on the server when using one of the ExecuteSimple commands.
        /// </summary>
        public EntityAttributeOperationType Operation { get; set; }

        /// <summary>
        /// Specifies a data state for an attribute on the server when using one of the ExecuteSimple commands.
        /// </summary>
        public DataState DataState { get; set; }

        /// <summary>
        /// The source the data of this attribute was entered from.
        /// </summary>
        public DataInputSource DataInputSource { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new instance of EntityAttribute.
        /// </summary>
        public EntityAttribute()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="entityAttribute"></param>
        /// <param name="copyKeys"></param>
        public EntityAttribute(EntityAttribute entityAttribute, bool copyKeys)
            : this(entityAttribute, copyKeys, true)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="entityAttribute"></param>
        /// <param name="copyKeys"></param>
        /// <param name="copyClientId"></param>
        public EntityAttribute(EntityAttribute entityAttribute, bool copyKeys, bool copyClientId) :
            this(entityAttribute, copyKeys, copyClientId, new Dictionary<Entity, Entity>())
        {
        }



        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="entityAttribute"></param>
        /// <param name="copyKeys"></param>
        /// <param name="copyClientId"></param>
        /// <param name="sourceToTargetInstanceMap">Dictionary mapping of an entity instance from source to target, which allows the copy constructor to handle situations where an entity
        /// points to another entity that is a parent and thus has already been copied.</param>
        internal EntityAttribute(EntityAttribute entityAttribute, bool copyKeys, bool copyClientId,
            Dictionary<Entity, Entity> sourceToTargetInstanceMap)
        {
            // The backing field is assigned directly, so the copy never goes through the Name
            // setter.
            this._name = entityAttribute.Name;
            // The cached segment array is shared by reference with the source rather than
            // recomputed.
            this._nameSegments = entityAttribute._nameSegments;
            this.DataType = entityAttribute.DataType;
            this.DataState = entityAttribute.DataState;
            this.DataInputSource = entityAttribute.DataInputSource;

            // A null source value leaves Value null in the copy, whatever the data type.
            if (entityAttribute.Value != null)
            {
                //if we are supposed to copy the entire entity structure
                if (this.DataType == EntityAttributeDataType.Entity)
                {
                    //make sure it is an EntitySet
                    if (entityAttribute.Value != null && !(entityAttribute.Value is EntitySet))
                        throw new PlatformException($"The value for { entityAttribute.Name } is not an EntitySet, it is { entityAttribute.Value.GetType() }");
                    // Entity-typed values are deep copied, and the shared instance map lets
                    // entities already copied higher up be reused instead of copied again, so
                    // parent back-references cannot recurse without end.
                    this.Value = new EntitySet((EntitySet)entityAttribute.Value, copyKeys, copyClientId, sourceToTargetInstanceMap);
                }
                else
                {
                    // Every other type shares the same object reference, so a mutable value is
                    // shared between source and copy.
                    this.Value = entityAttribute.Value;
                }//else we are not and we can copy the value without copying children
            }

            // These are copied after the value, but none of them affects how the value is copied,
            // so the order is free.
            this.ReferenceType = entityAttribute.ReferenceType;
            this.DefaultMode = entityAttribute.DefaultMode;
            this.Operation = entityAttribute.Operation;
        }

        /// <summary>
        /// Constructs a new instance of EntityAttribute with the provided values for data type, name, and value.
        /// </summary>
        /// <param name="dataType">The data type of the new attribute.</param>
        /// <param name="name">The name of the new attribute.</param>
        /// <param name="value">The value of the new attribute.</param>
        public EntityAttribute(EntityAttributeDataType dataType, string name, object value)
        {
            this.DataType = dataType;
            this.Name = name;
            this.Value = value;
        }

        #endregion

        /// <summary>
        /// Sets the default mode to include or omit the attribute from serialized data.
        /// </summary>
        /// <param name="includeDefault">If true the data is included regardless of whether it currently has a value.  If false, the
        /// attribute is only included when its value is non-null.</param>
        public void SetIncludeDefaultMode(bool includeDefault)
        {
            // False does not clear the mode; it selects IncludeIfNonNull.
            this.DefaultMode = includeDefault ? DefaultModeType.AlwaysInclude : DefaultModeType.IncludeIfNonNull;
        }

        /// <summary>
        /// Emptiness depends on the data type: numeric-like types are empty only when null, date
        /// types defer to the date helper, and text types also count an empty string. Types not
        /// listed, such as Entity, always report not empty, even when the value is null.
        /// </summary>
        public bool IsEmpty()
        {
            bool isEmpty = false;

            switch (DataType)
            {
                case (EntityAttributeDataType.AutoNumber):  // PlatformDataType.AutoNumber:
                case (EntityAttributeDataType.Boolean):  // PlatformDataType.Boolean:
                case (EntityAttributeDataType.Currency):  // PlatformDataType.Currency:
                case (EntityAttributeDataType.Guid):  // PlatformDataType.Guid:
                case (EntityAttributeDataType.Integer):  // PlatformDataType.Integer:
                case (EntityAttributeDataType.Number):  // PlatformDataType.Number:
                case (EntityAttributeDataType.Percentage):  // PlatformDataType.Percentage:
                case (EntityAttributeDataType.State):  // PlatformDataType.State:
                case (EntityAttributeDataType.Xml):  // PlatformDataType.Xml:
                case (EntityAttributeDataType.AutoSequence):
                    {
                        isEmpty = Value == null;
                        break;
                    }

                case (EntityAttributeDataType.Date):  //PlatformDataType.Date:
                case (EntityAttributeDataType.DateTime):  // PlatformDataType.DateTime:
                case (EntityAttributeDataType.Time):  // PlatformDataType.Time:
                    {
                        // Date, DateTime and Time share one check, so the helper decides what
                        // counts as an empty date value.
                        isEmpty = DataHelper.IsDateValueEmpty(Value);
                        break;
                    }
                case (EntityAttributeDataType.Encrypted):  // PlatformDataType.Encrypted:
                case (EntityAttributeDataType.EmailAddress):  // PlatformDataType.EmailAddress:
                case (EntityAttributeDataType.Lookup):  // PlatformDataType.Lookup:
                case (EntityAttributeDataType.PhoneNumber):  // PlatformDataType.PhoneNumber:
                case (EntityAttributeDataType.SocialNetwork):  // PlatformDataType.SocialNetwork:
                case (EntityAttributeDataType.Text):  // PlatformDataType.Text:
                case (EntityAttributeDataType.TextTokenized):  // PlatformDataType.TextTokenized:
                case (EntityAttributeDataType.UnlimitedText):  // PlatformDataType.UnlimitedText:
                case (EntityAttributeDataType.RichText):  // PlatformDataType.RichText:
                case (EntityAttributeDataType.Url):  // PlatformDataType.Url:
                    {
                        // A non-string value makes the "as" cast yield null, so it is reported as
                        // empty too.
                        isEmpty = Value == null || string.IsNullOrEmpty(Value as string);
                        break;
                    }
            }

            return isEmpty;
        }
    }
}
