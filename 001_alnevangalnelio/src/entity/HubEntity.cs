/*
 * Converts between Entity objects and hub EntityData records in both directions, including nested
 * child sets. EntityDataToEntity and EntityToEntityData walk child sets recursively. Each walk
 * carries a dictionary keyed by the source object, so a record reached twice maps to one converted
 * object and a cycle ends at the object already made. copyAttribute maps each typed AttributeData
 * onto an entity attribute, and a definition's data type can override the default for dates,
 * decimals and strings. The ToDataSourceEntity overloads build a flattened entity holding only
 * selected fields, resolving dotted paths through child records and naming results by prefix or
 * alias.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.threading;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.entity
{
	public static partial class HubEntity
	{
		/// <summary>
		/// Passes no map, so the private overload starts a new one and sharing covers only this
		/// record's own tree.
		/// </summary>
		public static Entity EntityDataToEntity(this EntityData entityData)
		{
			return EntityDataToEntity(entityData, null);
		}

		/// <summary>
		/// entities maps each record already converted in the current walk to its Entity; null
		/// starts a fresh map.
		/// </summary>
		private static Entity EntityDataToEntity(this EntityData entityData, Dictionary<EntityData, Entity> entities, Func<EntityData, string, EntityDefAttribute> getAttributeDef = null)
		{
			if (entities == null)
			{
				entities = new Dictionary<EntityData, Entity>();
			}

			if (entities.TryGetValue(entityData, out var entity))
			{
				return entity;
			}

			EntityKey entityKey = new EntityKey();
			entityKey.Id = entityData.Id();
			entityKey.PartitionId = entityData.PartitionId();
			entityKey.Instance = entityData.Instance();
			entityKey.InstanceId = entityData.InstanceId();
			entityKey.DomainKey = entityData.DomainKey();

			// The hub path is applied through the initializer callback that Entity.Create
			// receives, so it is set as part of creation.
			entity = Entity.Create(entityData.EntityDef(), entityKey, (e) => e.HubPath(entityData.HubPath()));
			entity.AccessLevel(entityData.AccessLevel());

			// The record is registered before its attributes are copied. A child set that points
			// back to this record then gets this same Entity instead of recursing without end.
			entities.Add(entityData, entity);

			foreach (KeyValuePair<string, AttributeData> pair in entityData.GetRawAttributes())
			{
				copyAttribute(entityData, pair.Key, pair.Key, pair.Value, entity, entities, getAttributeDef: getAttributeDef);

				// TransformIdentifier is copied as an ordinary attribute by the call above and,
				// when non-empty, is also set on the entity's own property.
				if (pair.Key == "TransformIdentifier" && !pair.Value.IsEmpty)
				{
					entity.TransformIdentifier = pair.Value.ToString();
				}
			}

			return entity;
		}

		/// <summary>
		/// Adds one attribute to entity under attributePath. attributeName is used only to look up
		/// a definition through getAttributeDef when none was passed in. If the type tag and the
		/// concrete data class disagree, nothing is added. Boolean, Guid, Integer and Entity always
		/// use fixed data types; Date, Time, DateTime, Decimal and String take the definition's
		/// DataType when one is found.
		/// </summary>
		private static void copyAttribute(EntityData entityData, string attributeName, string attributePath, AttributeData attributeData, Entity entity, Dictionary<EntityData, Entity> entities, EntityDefAttribute attributeDef = null, List<Select> selects = null, Func<string, EntityDef> getEntityDef = null, Func<EntityData, string, EntityDefAttribute> getAttributeDef = null)
		{
			if (attributeDef == null && getAttributeDef != null)
			{
				attributeDef = getAttributeDef(entityData, attributeName);
			}

			switch (attributeData.Type)
			{
				case AttributeType.Boolean:
					if (attributeData is BooleanAttributeData boolData)
					{
						entity.AddAttribute(attributePath, EntityAttributeDataType.Boolean, boolData.Value);
					}
					break;

				case AttributeType.Date:
					if (attributeData is DateTimeAttributeData dateData)
					{
						entity.AddAttribute(attributePath, attributeDef?.DataType ?? EntityAttributeDataType.Date, dateData.Value);
					}
					break;

				case AttributeType.Time:
					if (attributeData is DateTimeAttributeData timeData)
					{
						entity.AddAttribute(attributePath, attributeDef?.DataType ?? EntityAttributeDataType.Time, timeData.Value);
					}
					break;

				case AttributeType.DateTime:
					if (attributeData is DateTimeAttributeData dateTimeData)
					{
						entity.AddAttribute(attributePath, attributeDef?.DataType ?? EntityAttributeDataType.DateTime, dateTimeData.Value);
					}
					break;

				case AttributeType.Decimal:
					if (attributeData is DecimalAttributeData decimalData)
					{
						var attributeType = attributeDef?.DataType ?? EntityAttributeDataType.Number;
						entity.AddAttribute(attributePath, attributeType, decimalData.Value);
					}

					break;

				case AttributeType.Entity:
					// Child sets are copied only when a map is supplied and the list has at least
					// one record; an empty or null list adds no attribute at all.
					if (entities != null && attributeData is EntityAttributeData entityAttributeData
						&& entityAttributeData.EntityDatas != null && entityAttributeData.EntityDatas.Any())
					{
						var entitySet = new EntitySet();
						var stateIndex = 0;
						foreach (var childEntityData in entityAttributeData.EntityDatas)
						{
							// States is read by the same position as EntityDatas, so it must hold
							// at least as many entries as there are child records.
							var state = entityAttributeData.States[stateIndex];
							// With a select list, each child becomes a flattened data-source
							// entity holding only those fields, and its Removed state is not
							// checked in this branch.
							if (selects != null)
							{
								entitySet.AddEntity(ToDataSourceEntity(childEntityData, selects, getEntityDef, entities));
							}
							else
							{
								if (state == EntityAttributeDataItemState.Removed)
								{
									// Track removes for this instance
									var child = childEntityData.EntityDataToEntity(entities);
									// The child is added first so that the following RemoveEntity
									// acts on a member of the set. The reverse conversion reads
									// entitySet.Removed and sends such children with the Removed
									// state.
									entitySet.AddEntity(child);
									entitySet.RemoveEntity(child);
								}
								else
								{
									entitySet.AddEntity(childEntityData.EntityDataToEntity(entities));
								}
							}
							stateIndex++;
						}
						// explicitly identify the entityset as unpaged
						entitySet.PageRecords = 0;
						entity.AddAttribute(attributePath, EntityAttributeDataType.Entity, entitySet);
					}

					break;

				case AttributeType.Guid:
					if (attributeData is GuidAttributeData guidData)
					{
						entity.AddAttribute(attributePath, EntityAttributeDataType.Guid, guidData.Value);
					}

					break;

				case AttributeType.Integer:
					if (attributeData is IntegerAttributeData integerData)
					{
						entity.AddAttribute(attributePath, EntityAttributeDataType.Integer, integerData.Value);
					}

					break;

				case AttributeType.String:
					if (attributeData is StringAttributeData stringData)
					{
						entity.AddAttribute(attributePath, attributeDef?.DataType ?? EntityAttributeDataType.Text, stringData.Value);
					}

					break;
			}
		}

		/// <summary>
		/// Chooses whether EntityToEntityData runs with hub filling switched off.
		/// </summary>
		public enum EntityToEntityDataFillMode {
			/// <summary>
			/// Normally a read/write operation, so fills only the information actually requested
			/// </summary>
			Default,
			/// <summary>
			/// Only returns the bare minimum requested, never filling ahead. 
			/// </summary>
			Disabled
		}

		/// <summary>
		/// The default mode is Disabled. When a HubInstance is current on the thread, conversion
		/// runs inside its DisableFill scope, which the using statement closes even if conversion
		/// throws. With no current hub instance, both modes convert the same way. Alias prefixes
		/// are kept in every case.
		/// </summary>
		public static EntityData EntityToEntityData(this Entity entity, HubEntity.EntityToEntityDataFillMode fillMode = HubEntity.EntityToEntityDataFillMode.Disabled)
		{
			if (fillMode == HubEntity.EntityToEntityDataFillMode.Disabled && ThreadContext<HubInstance>.Current != null)
			{
				using (ThreadContext<HubInstance>.Current.DisableFill())
				{
					return entity.EntityToEntityData(false);
				}
			}
			else
			{
				return entity.EntityToEntityData(false);
			}
		}

		/// <summary>
		/// Get empty wrapper to mark for later access
		/// </summary>
		public static EntityData EntityToEntityDataHeader(this Entity entity)
		{
			// The header carries only the key parts, definition, access level and hub path, and is
			// marked unfilled; no attributes are written.
			return new EntityData()
				.DomainKey(entity.Key.DomainKey)
				.SetUnfilled()
				.EntityDef(entity.EntityDef)
				.Id(entity.Key.Id)
				.PartitionId(entity.Key.PartitionId)
				.Instance(entity.Key.Instance)
				.InstanceId(entity.Key.InstanceId)
				.AccessLevel(entity.AccessLevel())
				.HubPath(entity.HubPath());

		}

		public static EntityData EntityToEntityData(this Entity entity, bool removeAlias)
		{
			// A new cache per call means shared children are merged only within this one
			// conversion.
			var cache = new Dictionary<Entity, EntityData>();
			return convertEntity(entity, removeAlias, cache, null);
		}
		/// <summary>
		/// The given partitionId replaces the partition of this record and of every nested child,
		/// because it is passed down the whole walk.
		/// </summary>
		public static EntityData EntityToEntityData(this Entity entity, bool removeAlias, long partitionId)
		{
			var cache = new Dictionary<Entity, EntityData>();
			return convertEntity(entity, removeAlias, cache, partitionId);
		}

		public static EntityData EntityToEntityDataNoAlias(this Entity entity)
		{
			return entity.EntityToEntityData(true);
		}

		/// <summary>
		/// Copies the five key parts onto the record already passed in, through its fluent setters.
		/// </summary>
		public static void ApplyEntityKeyToData(EntityKey entityKey, ref EntityData entityData)
		{
			entityData.DomainKey(entityKey.DomainKey);
			entityData.Id(entityKey.Id);
			entityData.PartitionId(entityKey.PartitionId);
			entityData.Instance(entityKey.Instance);
			entityData.InstanceId(entityKey.InstanceId);
		}

		public static EntityKey EntityDataToEntityKey(EntityData entityData)
		{
			EntityKey entityKey = new EntityKey();
			entityKey.Id = entityData.Id();
			entityKey.PartitionId = entityData.PartitionId();
			entityKey.Instance = entityData.Instance();
			entityKey.InstanceId = entityData.InstanceId();
			entityKey.DomainKey = entityData.DomainKey();
			return entityKey;
		}

		public static EntityData EntityKeyToEntityData(this EntityKey entityKey, string entityDef)
		{
			// The EntityData constructor takes the key parts in the order Id, Instance,
			// InstanceId, PartitionId, DomainKey, which differs from the order used elsewhere in
			// this class.
			return new EntityData(entityDef, entityKey.Id, entityKey.Instance, entityKey.InstanceId, entityKey.PartitionId, entityKey.DomainKey);
		}

		/// <summary>
		/// Builds the record for one entity or returns the one already built for it in this walk.
		/// </summary>
		private static EntityData convertEntity(Entity entity, bool removeAlias, Dictionary<Entity, EntityData> cache, long? partitionId)
		{
			if (cache.TryGetValue(entity, out EntityData entityData))
			{
				return entityData;
			}

			entityData = new EntityData();

			// For example, a key partition of 5 with partitionId 9 writes 9; with partitionId null
			// it writes 5.
			long pId = entity.Key.PartitionId;
			if (partitionId != null)
			{
				pId = partitionId.Value;
			}
			entityData
				.DomainKey(entity.Key.DomainKey)
				.EntityDef(entity.EntityDef)
				.Id(entity.Key.Id)
				.PartitionId(pId)
				.Instance(entity.Key.Instance)
				.InstanceId(entity.Key.InstanceId)
				.AccessLevel(entity.AccessLevel())
				.HubPath(entity.HubPath());

			if (!string.IsNullOrEmpty(entity.TransformIdentifier))
			{
				entityData.TransformIdentifier(entity.TransformIdentifier);
			}

			// The record is cached before its attributes are converted, so a child set that leads
			// back here reuses this record and the walk ends.
			cache.Add(entity, entityData);

			// We need to convert unmodified entity set properties after all other data (like wizard data) to avoid
			// information being overwritten.
			convertAttributeData(entity.Attributes.Where((att) => att.DataState != DataState.Modified), removeAlias, entityData, cache, partitionId);
			// Marking the record unchanged between the two passes separates the baseline values
			// from the Modified attributes written afterwards.
			entityData.SetUnchanged();
			convertAttributeData(entity.Attributes.Where((att) => att.DataState == DataState.Modified), removeAlias, entityData, cache, partitionId);

			return entityData;
		}

		/// <summary>
		/// Writes each attribute onto the record by the record type its data type maps to; with
		/// removeAlias the name loses its "parent." prefix. Child sets go through the same cache,
		/// and their removed children are sent as removed.
		/// </summary>
		private static void convertAttributeData(IEnumerable<EntityAttribute> attributes, bool removeAlias, EntityData entityData, Dictionary<Entity, EntityData> cache, long? partitionId)
		{
			foreach (var attribute in attributes)
			{
				// The name keeps only the text after its last dot. For example,
				// "Customer.Orders.Total" becomes "Total", and a name with no dot stays whole
				// because LastIndexOf gives -1 and the cut starts at 0.
				var name = removeAlias ? attribute.Name.Substring(attribute.Name.LastIndexOf('.') + 1) : attribute.Name;
				var value = attribute.Value;

				// Data types that map to none of the listed cases fall to the default branch and
				// are written as strings, with null staying null.
				switch (EntityDataExtensions.EntityAttributeDataTypeToAttributeType(attribute.DataType))
				{
					case AttributeType.Boolean:
						entityData.Boolean(name, value == null ? (bool?)null : Convert.ToBoolean(value));
						break;
					case AttributeType.Date:
						entityData.Date(name, value == null ? (DateTime?)null : Convert.ToDateTime(value));
						break;
					case AttributeType.Time:
						entityData.Time(name, value == null ? (DateTime?)null : Convert.ToDateTime(value));
						break;
					case AttributeType.DateTime:
						entityData.DateTime(name, value == null ? (DateTime?)null : Convert.ToDateTime(value));
						break;
					case AttributeType.Decimal:
						entityData.Decimal(name, value == null ? (decimal?)null : Convert.ToDecimal(value));
						break;
					case AttributeType.Integer:
						entityData.Integer(name, value == null ? (long?)null : Convert.ToInt64(value));
						break;
					case AttributeType.Guid:
						// A value that is not a Guid becomes null here rather than being
						// converted.
						entityData.Guid(name, value as Guid?);
						break;
					case AttributeType.Entity:
						// A value that is not an EntitySet writes nothing for the attribute.
						if (value is EntitySet entitySet)
						{
							foreach (var child in entitySet.Entities)
							{
								// Children share the same cache and partition override as their
								// parent.
								entityData.Add(name, convertEntity(child, removeAlias, cache, partitionId));
							}
							foreach (var removed in entitySet.Removed)
							{
								entityData.Add(name, convertEntity(removed, removeAlias, cache, partitionId), EntityAttributeDataItemState.Removed);
							}
						}
						break;
					default:
						entityData.String(name, value?.ToString());
						break;
				}
			}
		}

		/// <summary>
		/// Prefixes every attribute name with parentName and a dot, then recurses into child sets.
		/// The recursion uses the attribute's name from before the prefix was added. For example,
		/// with parentName "Customer", the set "Orders" becomes "Customer.Orders" and its child's
		/// "Total" becomes "Orders.Total". A null or empty parentName leaves this level's names as
		/// they are.
		/// </summary>
		public static void AddDataSourceAliases(this Entity entity, string parentName)
		{
			foreach (var att in entity.Attributes)
			{
				var name = att.Name;
                if (!string.IsNullOrEmpty(parentName))
				{
					att.Name = parentName + "." + name;
				}

				if (att.DataType == EntityAttributeDataType.Entity)
				{
					var entitySet = att.Value as EntitySet;
					foreach (var ch in entitySet)
					{
						AddDataSourceAliases(ch, name);
					}
				}
			}
		}

        /// <summary>
        /// Builds an entity with the record's key, access level and the definition's EntityType and
        /// Label, holding only the selected fields. The prefix is the first field's text up to and
        /// including its first dot, when that dot is not at position 0. Every field then loses that
        /// many characters. For example, "c.Name" and "c.Orders.Total" give prefix "c.". "Name" is
        /// copied directly, and "Orders.Total" becomes the path "Orders" with the child attribute
        /// "Total".
        /// </summary>
        public static Entity ToDataSourceEntity(this EntityData entityData, List<string> selectFields, Func<string, EntityDef> getEntityDef, Func<EntityData, string, EntityDefAttribute> getAttributeDef = null, Dictionary<string, EntityAttributeDataType> dataTypeOverrides = null)
        {
            var entity = new Entity(entityData.EntityDef());
            entity.Key = new EntityKey();
            entity.Key.Id = entityData.Id();
            entity.Key.PartitionId = entityData.PartitionId();
            entity.Key.Instance = entityData.Instance();
            entity.Key.InstanceId = entityData.InstanceId();
            entity.Key.DomainKey = entityData.DomainKey();
            entity.AccessLevel(entityData.AccessLevel());

            string prefix = default;
            string name = selectFields.FirstOrDefault();
            if (name != null)
            {
                int lastIndex = name.IndexOf(".");
                if (lastIndex > 0)
                {
                    prefix = name.Substring(0, lastIndex + 1);
                }
            }

            if (prefix == null)
            {
                prefix = string.Empty;
            }

            var resolve = new HashSet<string>();
            var entityPath = new List<Tuple<string, string>>();
            var entityDef = getEntityDef(entityData.EntityDef());
            entity.EntityType = entityDef.EntityType;
            entity.Label = entityDef.Label;

            foreach (var attributeFullName in selectFields)
            {
                name = attributeFullName.Substring(prefix.Length);
                int lastIndex = name.LastIndexOf(".");
                if (lastIndex >= 0)
                {
                    entityPath.Add(Tuple.Create(name.Substring(0, lastIndex), name.Substring(lastIndex + 1)));
                }
                else
                {
                    resolve.Add(name);
                }
            }

            foreach (var pair in entityData.GetRawAttributes())
            {
                if (resolve.Contains(pair.Key))
                {
                    var att = entityDef.Attributes.Get(pair.Key);
                    // An override applies only when it names a real type, not Default or Unknown.
                    // It is set on a copy or a new definition, so the shared definition is not
                    // changed.
                    if (dataTypeOverrides?.ContainsKey(pair.Key) == true && dataTypeOverrides[pair.Key] != EntityAttributeDataType.Default && dataTypeOverrides[pair.Key] != EntityAttributeDataType.Unknown)
                    {
                        if (att == null)
                        {
                            att = new EntityDefAttribute() { Name = pair.Key };
                        }
                        else
                        {
                            att = new EntityDefAttribute(att);
                        }

                        att.DataType = dataTypeOverrides[pair.Key];
                    }

                    // Each attribute gets a fresh map, so nested sets are converted but not shared
                    // across attributes. The output name keeps the prefix.
                    copyAttribute(entityData, pair.Key, prefix + pair.Key, pair.Value, entity, entities: new Dictionary<EntityData, Entity>(), attributeDef: att, getAttributeDef: getAttributeDef);
                }
            }

            foreach (var resolvePair in entityPath)
            {
                // For every resolved child that holds the attribute, it is added under prefix,
                // path, dot and name. Several children therefore target the same name.
                entityData.Resolve(resolvePair.Item1, (entityDatas) =>
                {
                    foreach (EntityData childEntityData in entityDatas)
                    {
                        var childData = childEntityData.GetRawAttributes();
                        var childEntityDef = getEntityDef(childEntityData.EntityDef());

                        var childName = resolvePair.Item2;
                        if (childData.TryGetValue(childName, out var attributeData))
                        {
                            var attribute = childEntityDef.Attributes.Get(childName);
                            copyAttribute(childEntityData, childName, prefix + resolvePair.Item1 + "." + childName, attributeData, entity, null, attributeDef: attribute, getAttributeDef: getAttributeDef);
                        }
                    }
                });
            }

            return entity;
        }

        /// <summary>
        /// Same flattening as the string overload, but each select is named by its Alias when set,
        /// otherwise by its full Name including the prefix. A select's nested Attributes list is
        /// passed on, so child sets become flattened entities. The third constructor argument is
        /// the key's text form.
        /// </summary>
        public static Entity ToDataSourceEntity(this EntityData entityData, List<Select> selectFields, Func<string, EntityDef> getEntityDef, Dictionary<EntityData, Entity> entities = null, Func<EntityData, string, EntityDefAttribute> getAttributeDef = null)
        {
            EntityKey entityKey = new EntityKey();
            entityKey.Id = entityData.Id();
            entityKey.PartitionId = entityData.PartitionId();
            entityKey.Instance = entityData.Instance();
            entityKey.InstanceId = entityData.InstanceId();
            entityKey.DomainKey = entityData.DomainKey();
            var entity = new Entity(entityData.EntityDef(), entityKey, entityKey.ToString());
            entity.AccessLevel(entityData.AccessLevel());

            string prefix = default;
            // The prefix rule matches the string overload, taken from the first select's Name; an
            // empty list leaves the prefix empty.
            string name = selectFields.FirstOrDefault()?.Name;
            if (name != null)
            {
                int lastIndex = name.IndexOf(".");
                if (lastIndex > 0)
                {
                    prefix = name.Substring(0, lastIndex + 1);
                }
            }

            if (prefix == null)
            {
                prefix = string.Empty;
            }

            var entityDef = getEntityDef(entityData.EntityDef());
            entity.EntityType = entityDef.EntityType;
            entity.Label = entityDef.Label;

            var attributeData = entityData.GetRawAttributes();
            foreach (var selectField in selectFields)
            {
                name = selectField.Name.Substring(prefix.Length);
                int lastIndex = name.LastIndexOf(".");
                if (lastIndex >= 0)
                {
                    var parentName = name.Substring(0, lastIndex);
                    var childName = name.Substring(lastIndex + 1);
                    entityData.Resolve(parentName, (entityDatas) =>
                    {
                        foreach (EntityData childEntityData in entityDatas)
                        {
                            var childData = childEntityData.GetRawAttributes();
                            var childEntityDef = getEntityDef(childEntityData.EntityDef());

                            if (childData.TryGetValue(childName, out var childAttributeData))
                            {
                                var attribute = childEntityDef.Attributes.Get(childName);
                                // No map is passed for attributes found under dotted paths, so
                                // entity-set attributes reached this way are not copied.
                                copyAttribute(childEntityData, childName, !string.IsNullOrEmpty(selectField.Alias) ? selectField.Alias : selectField.Name, childAttributeData, entity, entities: null, attributeDef: attribute, selects: selectField.Attributes, getEntityDef: getEntityDef, getAttributeDef: getAttributeDef);
                            }
                        }
                    });
                }
                else
                {
                    if (attributeData.TryGetValue(name, out var childAttributeData))
                    {
                        var attribute = entityDef.Attributes.Get(name);
                        // Direct attributes share the caller's map when one is given, otherwise a
                        // new one for this attribute.
                        copyAttribute(entityData, name, !string.IsNullOrEmpty(selectField.Alias) ? selectField.Alias : selectField.Name, childAttributeData, entity, entities ?? new Dictionary<EntityData, Entity>(), attributeDef: attribute, selects: selectField.Attributes, getEntityDef: getEntityDef, getAttributeDef: getAttributeDef);
                    }
                }
            }

            return entity;
        }
    }
}
