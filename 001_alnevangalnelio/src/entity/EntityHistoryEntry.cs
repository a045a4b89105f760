/*
 * Defines a history entry, the per-attribute details it holds, and the links that EntityHistory
 * lists. Each type keeps its values in its own property collection, read by getters and written by
 * same-named overloads that return this for chaining. An entry's details live in a child set named
 * Details, which is created on the first Detail call and rebound by onPropertiesSet. Each of the
 * three Collection types passes its base a static factory that wraps one property set into the
 * matching item type.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Records an action with its details text, creator id and label, creation time, instance
    /// values and a detail list. Numeric and date getters fall back to 0 or DateTime.MinValue when
    /// a key is missing, so a stored 0 or MinValue reads the same as an unset one.
    /// </summary>
    public class EntityHistoryEntry : Propertied
    {
        public string Action()
        {
            return Properties.String("Action");
        }


        public EntityHistoryEntry Action(string action)
        {
            Properties.String("Action", action);
            return this;
        }


        public string ActionDetails()
        {
            return Properties.String("ActionDetails");
        }


        public EntityHistoryEntry ActionDetails(string actionDetails)
        {
            Properties.String("ActionDetails", actionDetails);
            return this;
        }


        /// <summary>
        /// An entry loaded without a CreatedDateTime key returns DateTime.MinValue rather than
        /// failing; callers sorting entries by time will see such entries first.
        /// </summary>
        public DateTime CreatedDateTime()
        {
            return Properties.DateTimeOrDefault("CreatedDateTime", DateTime.MinValue).Value;
        }


        public EntityHistoryEntry CreatedDateTime(DateTime createdDateTime)
        {
            Properties.DateTime("CreatedDateTime", createdDateTime);
            return this;
        }


        /// <summary>
        /// Returns 0 when no user id was stored, which cannot be told apart from a stored id of 0.
        /// </summary>
        public long CreatedDomainUserId()
        {
            return Properties.LongOrDefault("CreatedDomainUserId", 0).Value;
        }


        public EntityHistoryEntry CreatedDomainUserId(long createdDomainUserId)
        {
            Properties.Long("CreatedDomainUserId", createdDomainUserId);
            return this;
        }


        /// <summary>
        /// Stored separately from CreatedDomainUserId and never derived from it here, so the two
        /// only agree if both are set together.
        /// </summary>
        public string CreatedDomainUserLabel()
        {
            return Properties.String("CreatedDomainUserLabel");
        }


        public EntityHistoryEntry CreatedDomainUserLabel(string createdDomainUserLabel)
        {
            Properties.String("CreatedDomainUserLabel", createdDomainUserLabel);
            return this;
        }


		/// <summary>
		/// Null until a detail is added or loaded properties contain a Details child; Details()
		/// substitutes the shared empty list.
		/// </summary>
		private EntityHistoryEntryDetailCollection _details;


		/// <summary>
		/// Appends after any existing details, so the list keeps the order of Detail calls.
		/// </summary>
		public EntityHistoryEntry Detail(EntityHistoryEntryDetail detail)
		{
		    createDetails();

			_details.Add(detail);
			return this;
		}

        /// <summary>
        /// Creates the wrapper over a new child set named Details only once; later calls reuse it.
        /// </summary>
        void createDetails()
        {
            if (_details == null)
            {
                _details = new EntityHistoryEntryDetailCollection(Properties.New(Names.Details));
            }
        }

        public IOrdered<EntityHistoryEntryDetail> Details()
		{
            return _details ?? OrderedHelper<EntityHistoryEntryDetail>.Empty;
		}


        /// <summary>
        /// Instance and InstanceId are separate long keys, each 0 when missing; nothing here
        /// derives one from the other.
        /// </summary>
        public long Instance()
        {
            return Properties.LongOrDefault("Instance", 0).Value;
        }


        public EntityHistoryEntry Instance(long instance)
        {
            Properties.Long("Instance", instance);
            return this;
        }


        public long InstanceId()
        {
            return Properties.LongOrDefault("InstanceId", 0).Value;
        }


        public EntityHistoryEntry InstanceId(long instanceId)
        {
            Properties.Long("InstanceId", instanceId);
            return this;
        }

        #region Construction

        /// <summary>
        /// Only EntityHistoryEntry and Details are read through these constants; the accessors use
        /// literal strings equal to the rest, so changing a key means changing both places.
        /// </summary>
        private static class Names
        {
            public const string EntityHistoryEntry = "EntityHistoryEntry";
            public const string Action = "Action";
            public const string ActionDetails = "ActionDetails";
            public const string CreatedDateTime = "CreatedDateTime";
            public const string CreatedDomainUserId = "CreatedDomainUserId";
            public const string CreatedDomainUserLabel = "CreatedDomainUserLabel";
            public const string Details = "Details";
            public const string Instance = "Instance";
            public const string InstanceId = "InstanceId";
        }

        /// <summary>
        /// The parameterless constructor names the property set EntityHistoryEntry; the copy
        /// constructor passes Clone() of the source's properties instead of the source's own
        /// collection.
        /// </summary>
        public EntityHistoryEntry() : base(Names.EntityHistoryEntry) { }
        public EntityHistoryEntry(PropertyCollection properties) : base(properties) { }
        public EntityHistoryEntry(EntityHistoryEntry entry) : this(entry.Properties.Clone()) { }

        /// <summary>
        /// Runs the base step first, then binds _details to an existing Details child; with no such
        /// child the current field is kept.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection detailsProperties = Properties.Properties(Names.Details);
            if (detailsProperties != null)
            {
                _details = new EntityHistoryEntryDetailCollection(detailsProperties);
            }
        }

        #endregion
    }


    /// <summary>
    /// Both constructors pass createEntityHistoryEntry, so the base yields EntityHistoryEntry
    /// objects from property sets; the string form starts a new set with that name.
    /// </summary>
    public class EntityHistoryEntryCollection : PropertiedCollection<EntityHistoryEntry>
    {
        public EntityHistoryEntryCollection(string name) : base(name, createEntityHistoryEntry) { }
        public EntityHistoryEntryCollection(PropertyCollection properties) : base(properties, createEntityHistoryEntry) { }

        private static EntityHistoryEntry createEntityHistoryEntry(PropertyCollection properties)
        {
            return new EntityHistoryEntry(properties);
        }
    }

    /// <summary>
    /// Describes one attribute change inside an entry: attribute name and label, a data type name,
    /// an operation, and old and new values. Each value has three separate keys, for string,
    /// date-time and date, so one detail may carry any mix of them; nothing here ties the choice to
    /// DataType.
    /// </summary>
    public class EntityHistoryEntryDetail : Propertied
    {
        public string Attribute()
        {
            return Properties.String("Attribute");
        }


        public EntityHistoryEntryDetail Attribute(string attribute)
        {
            Properties.String("Attribute", attribute);
            return this;
        }


        public string AttributeLabel()
        {
            return Properties.String("AttributeLabel");
        }


        public EntityHistoryEntryDetail AttributeLabel(string attributeLabel)
        {
            Properties.String("AttributeLabel", attributeLabel);
            return this;
        }


        public string DataType()
        {
            return Properties.String("DataType");
        }


        public EntityHistoryEntryDetail DataType(string dataType)
        {
            Properties.String("DataType", dataType);
            return this;
        }


        /// <summary>
        /// Returns 0 when missing; as with PreviousEntityInstance, a stored 0 reads the same as an
        /// absent value.
        /// </summary>
        public long LatestEntityInstance()
        {
            return Properties.LongOrDefault("LatestEntityInstance", 0).Value;
        }


        public EntityHistoryEntryDetail LatestEntityInstance(long latestEntityInstance)
        {
            Properties.Long("LatestEntityInstance", latestEntityInstance);
            return this;
        }


        public string NewStringValue()
        {
            return Properties.String("NewStringValue");
        }


        public EntityHistoryEntryDetail NewStringValue(string newValue)
        {
            Properties.String("NewStringValue", newValue);
            return this;
        }


        /// <summary>
        /// Reads through Properties.DateTime with no fallback, unlike CreatedDateTime, so a missing
        /// key is handled however the property collection handles it.
        /// </summary>
        public DateTime NewDateTimeValue()
        {
            return Properties.DateTime("NewDateTimeValue");
        }


        public EntityHistoryEntryDetail NewDateTimeValue(DateTime newValue)
        {
            Properties.DateTime("NewDateTimeValue", newValue);
            return this;
        }


        /// <summary>
        /// Uses the Date accessor and the key NewDateValue, which is distinct from
        /// NewDateTimeValue, so setting one leaves the other untouched.
        /// </summary>
        public DateTime NewDateValue()
        {
            return Properties.Date("NewDateValue");
        }


        public EntityHistoryEntryDetail NewDateValue(DateTime newValue)
        {
            Properties.Date("NewDateValue", newValue);
            return this;
        }

        /// <summary>
        /// A free-text string kept beside the typed values and not built from them here.
        /// </summary>
        public string ChangeDetail()
        {
            return Properties.String("ChangeDetail");
        }


        public EntityHistoryEntryDetail ChangeDetail(string changeDetail)
        {
            Properties.String("ChangeDetail", changeDetail);
            return this;
        }


        public string Operation()
        {
            return Properties.String("Operation");
        }


        public EntityHistoryEntryDetail Operation(string operation)
        {
            Properties.String("Operation", operation);
            return this;
        }


        public long PreviousEntityInstance()
        {
            return Properties.LongOrDefault("PreviousEntityInstance", 0).Value;
        }


        public EntityHistoryEntryDetail PreviousEntityInstance(long previousEntityInstance)
        {
            Properties.Long("PreviousEntityInstance", previousEntityInstance);
            return this;
        }

        public string PreviousStringValue()
        {
            return Properties.String("PreviousStringValue");
        }


        /// <summary>
        /// Despite the parameter name, this writes the previous value under PreviousStringValue;
        /// the two setters below do the same for their previous keys.
        /// </summary>
        public EntityHistoryEntryDetail PreviousStringValue(string newValue)
        {
            Properties.String("PreviousStringValue", newValue);
            return this;
        }


        public DateTime PreviousDateTimeValue()
        {
            return Properties.DateTime("PreviousDateTimeValue");
        }


        public EntityHistoryEntryDetail PreviousDateTimeValue(DateTime newValue)
        {
            Properties.DateTime("PreviousDateTimeValue", newValue);
            return this;
        }


        /// <summary>
        /// Reads PreviousDateValue through the Date accessor, separate from PreviousDateTimeValue,
        /// mirroring the new-value pair.
        /// </summary>
        public DateTime PreviousDateValue()
        {
            return Properties.Date("PreviousDateValue");
        }


        public EntityHistoryEntryDetail PreviousDateValue(DateTime newValue)
        {
            Properties.Date("PreviousDateValue", newValue);
            return this;
        }


        /// <summary>
        /// A missing IsLink key reads as false. The three Linked values are independent keys, and
        /// nothing here clears them when IsLink is false.
        /// </summary>
        public bool IsLink()
        {
            return Properties.BoolOrDefault("IsLink", false).Value;
        }


        public EntityHistoryEntryDetail IsLink(bool isLink)
        {
            Properties.Bool("IsLink", isLink);
            return this;
        }


        /// <summary>
        /// Returns 0 when no linked entity id was stored.
        /// </summary>
        public long LinkedEntityId()
        {
            return Properties.LongOrDefault("LinkedEntityId", 0).Value;
        }


        public EntityHistoryEntryDetail LinkedEntityId(long linkedEntityId)
        {
            Properties.Long("LinkedEntityId", linkedEntityId);
            return this;
        }


        public long LinkedEntityInstanceId()
        {
            return Properties.LongOrDefault("LinkedEntityInstanceId", 0).Value;
        }


        public EntityHistoryEntryDetail LinkedEntityInstanceId(long linkedEntityInstanceId)
        {
            Properties.Long("LinkedEntityInstanceId", linkedEntityInstanceId);
            return this;
        }


        public string LinkedEntityShortLabel()
        {
            return Properties.String("LinkedEntityShortLabel");
        }


        public EntityHistoryEntryDetail LinkedEntityShortLabel(string linkedEntityShortLabel)
        {
            Properties.String("LinkedEntityShortLabel", linkedEntityShortLabel);
            return this;
        }

        #region Construction

        private static class Names
        {
            public const string EntityHistoryEntryDetail = "EntityHistoryEntryDetail";
            public const string Attribute = "Attribute";
            public const string AttributeLabel = "AttributeLabel";
            public const string DataType = "DataType";
            public const string LatestEntityInstance = "LatestEntityInstance";
            public const string NewStringValue = "NewStringValue";
            public const string NewDateValue = "NewDateValue";
            public const string NewDateTimeValue = "NewDateTimeValue";
            public const string Operation = "Operation";
            public const string PreviousEntityInstance = "PreviousEntityInstance";
            public const string PreviousStringValue = "PreviousStringValue";
            public const string PreviousDateValue = "PreviousDateValue";
            public const string PreviousDateTimeValue = "PreviousDateTimeValue";
            public const string IsLink = "IsLink";
            public const string LinkedEntityId = "LinkedEntityId";
            public const string LinkedEntityInstanceId = "LinkedEntityInstanceId";
            public const string LinkedEntityShortLabel = "LinkedEntityShortLabel";
            public const string ChangeDetail = "ChangeDetail";
        }

        public EntityHistoryEntryDetail() : base(Names.EntityHistoryEntryDetail) { }
        public EntityHistoryEntryDetail(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Copies through Clone() of the source's properties, as the entry's copy constructor does.
        /// </summary>
        public EntityHistoryEntryDetail(EntityHistoryEntryDetail entryDetail) : this(entryDetail.Properties.Clone()) { }

        #endregion
    }

    /// <summary>
    /// Wraps a Details child set; the factory turns each property set into an
    /// EntityHistoryEntryDetail without reading it.
    /// </summary>
    public class EntityHistoryEntryDetailCollection : PropertiedCollection<EntityHistoryEntryDetail>
    {
        public EntityHistoryEntryDetailCollection(string name) : base(name, createEntityHistoryEntryDetail) { }
        public EntityHistoryEntryDetailCollection(PropertyCollection properties) : base(properties, createEntityHistoryEntryDetail) { }

        private static EntityHistoryEntryDetail createEntityHistoryEntryDetail(PropertyCollection properties)
        {
            return new EntityHistoryEntryDetail(properties);
        }
    }

    /// <summary>
    /// Describes a link listed in an entity's history: the attribute it belongs to and its label,
    /// the linked entity's id and short label, an active flag, and who changed it and when.
    /// ModifiedBy is kept as a string, unlike an entry's numeric creator id.
    /// </summary>
    public class EntityHistoryLink : Propertied
    {
        public string AttributeName()
        {
            return Properties.String("AttributeName");
        }


        public EntityHistoryLink AttributeName(string attributeName)
        {
            Properties.String("AttributeName", attributeName);
            return this;
        }


        public string AttributeLabel()
        {
            return Properties.String("AttributeLabel");
        }


        public EntityHistoryLink AttributeLabel(string attributeLabel)
        {
            Properties.String("AttributeLabel", attributeLabel);
            return this;
        }


        public long EntityId()
        {
            return Properties.LongOrDefault("EntityId", 0).Value;
        }


        public EntityHistoryLink EntityId(long entityId)
        {
            Properties.Long("EntityId", entityId);
            return this;
        }


        /// <summary>
        /// A missing IsActive key reads as false, so a link counts as inactive until true is
        /// stored.
        /// </summary>
        public bool IsActive()
        {
            return Properties.BoolOrDefault("IsActive", false).Value;
        }


        public EntityHistoryLink IsActive(bool isActive)
        {
            Properties.Bool("IsActive", isActive);
            return this;
        }


        public string ModifiedBy()
        {
            return Properties.String("ModifiedBy");
        }


        public EntityHistoryLink ModifiedBy(string modifiedBy)
        {
            Properties.String("ModifiedBy", modifiedBy);
            return this;
        }


        /// <summary>
        /// Falls back to DateTime.MinValue when missing, the same default an entry's
        /// CreatedDateTime uses.
        /// </summary>
        public DateTime ModifiedDateTime()
        {
            return Properties.DateTimeOrDefault("ModifiedDateTime", DateTime.MinValue).Value;
        }


        public EntityHistoryLink ModifiedDateTime(DateTime modifiedDateTime)
        {
            Properties.DateTime("ModifiedDateTime", modifiedDateTime);
            return this;
        }


        public string ShortLabel()
        {
            return Properties.String("ShortLabel");
        }


        public EntityHistoryLink ShortLabel(string shortLabel)
        {
            Properties.String("ShortLabel", shortLabel);
            return this;
        }

        #region Construction

        private static class Names
        {
            public const string EntityHistoryLink = "EntityHistoryLink";
            public const string AttributeName = "AttributeName";
            public const string AttributeLabel = "AttributeLabel";
            public const string EntityId = "EntityId";
            public const string IsActive = "IsActive";
            public const string ModifiedBy = "ModifiedBy";
            public const string ModifiedDateTime = "ModifiedDateTime";
            public const string ShortLabel = "ShortLabel";
        }

        public EntityHistoryLink() : base(Names.EntityHistoryLink) { }
        public EntityHistoryLink(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Builds the copy over Clone() of the source's properties rather than the source's own
        /// collection.
        /// </summary>
        public EntityHistoryLink(EntityHistoryLink link) : this(link.Properties.Clone()) { }

        #endregion
    }

    /// <summary>
    /// Wraps a Links child set; the factory only wraps each property set as an EntityHistoryLink.
    /// </summary>
    public class EntityHistoryLinkCollection : PropertiedCollection<EntityHistoryLink>
    {
        public EntityHistoryLinkCollection(string name) : base(name, createEntityHistoryLink) { }
        public EntityHistoryLinkCollection(PropertyCollection properties) : base(properties, createEntityHistoryLink) { }

        private static EntityHistoryLink createEntityHistoryLink(PropertyCollection properties)
        {
            return new EntityHistoryLink(properties);
        }
    }
}
