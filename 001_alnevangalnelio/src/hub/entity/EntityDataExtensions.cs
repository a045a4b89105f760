/*
 * Adds extension helpers to EntityData: reading typed attribute values by plain or dotted paths
 * with fallbacks, setting and copying currency attributes, scaling currency values when a document
 * rate changes, converting between the two attribute-type enums, and making copies. Dotted reads
 * go through EntityData.Resolve and use only the attribute named by the path's last part. For
 * those reads, the value is used only when the entity has that attribute and it is not empty;
 * otherwise the caller's default is returned. EntityDataChain is a linked node whose Previous
 * links lead back to a root. The two comparers define equality either by Id alone or by Id,
 * partition, instance and hub path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.currency;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.pack;
using alnevan.galnelio.utility;
using DateTime = System.DateTime;

namespace alnevan.galnelio.hub.entity
{
    /// <summary>
    /// Node in a backward-linked chain of EntityData, each holding the segment it was reached by
    /// and the segment that follows it; nothing in this class reads Segment or NextSegment.
    /// </summary>
    public class EntityDataChain
    {
        public EntityData EntityData { get; protected set; }
        public string Segment { get; protected set; }
        public string NextSegment { get; protected set; }
        public EntityDataChain Previous { get; protected set; }

        /// <summary>
        /// Follows Previous links recursively and returns the EntityData of the first node, the one
        /// with no Previous; a single node returns its own EntityData.
        /// </summary>
        public EntityData RootEntityData
        {
            get
            {
                if (Previous != null)
                {
                    return Previous.RootEntityData;
                }
                return EntityData;
            }
        }

        public EntityDataChain(EntityData entityData, string segment, EntityDataChain previous, string nextSegment)
        {
            EntityData = entityData;
            Segment = segment;
            Previous = previous;
            NextSegment = nextSegment;
        }
    }
}

namespace alnevan.galnelio.hub.entity
{
    public static class EntityDataExtensions
    {
        /// <summary>
        /// Callback that computes the value to store from the attribute name and the entity itself;
        /// it runs before the write, so it can read the current value.
        /// </summary>
        public delegate decimal? DecimalSetter(string name, EntityData entityData);

        public delegate long? IntegerSetter(string name, EntityData entityData);

        public delegate bool? BooleanSetter(string name, EntityData entityData);

        private const string AttributeValueSeparator = "|";

        /// <summary>
        /// Invokes the setter first and passes its result, possibly null, to the EntityData Decimal
        /// overload that takes a value; the Integer and Boolean helpers below work the same way.
        /// </summary>
        public static EntityData Decimal(this EntityData entityData, string name, DecimalSetter setter)
        {
            return entityData.Decimal(name, setter(name, entityData));
        }

        public static EntityData Integer(this EntityData entityData, string name, IntegerSetter setter)
        {
            return entityData.Integer(name, setter(name, entityData));
        }

        public static EntityData Boolean(this EntityData entityData, string name, BooleanSetter setter)
        {
            return entityData.Boolean(name, setter(name, entityData));
        }

        /// <summary>
        /// Walks every segment but the last with Entity(segment) and calls Replace on the entity
        /// reached; for "Order.Customer.Items", Items is replaced on the Customer of the Order. A
        /// path without a dot replaces directly on this entity.
        /// </summary>
        public static void ResolveReplace(this EntityData entityData, string path, EntityData[] entityDatas)
        {
            if (path.Contains("."))
            {
                var segments = path.Split('.');
                var lastSegment = segments[segments.Length - 1];

                // If any intermediate segment is not found, nothing is replaced.
                var container = entityData;
                for (int i = 0; i < segments.Length - 1; i++)
                {
                    var segment = segments[i];
                    var child = container?.Entity(segment);
                    // A missing link ends the call quietly, so no partial replacement happens
                    // anywhere along the path.
                    if (child == null)
                    {
                        return;
                    }
                    container = child;
                }

                container?.Replace(lastSegment, entityDatas);
            }
            else
            {
                entityData.Replace(path, entityDatas);
            }
        }

        /// <summary>
        /// Returns defaultValue when the path resolves to nothing or to an empty attribute; for a
        /// plain name BooleanOrDefault applies the same default. The other Resolve* value readers
        /// below follow this pattern with their own typed getters.
        /// </summary>
        public static bool ResolveBoolean(this EntityData entityData, string path, bool defaultValue = false)
        {
            return resolveValue(entityData, path, defaultValue, (attributeName, e) => e.BooleanOrDefault(attributeName, defaultValue));
        }

        public static DateTime ResolveDate(this EntityData entityData, string path, DateTime defaultValue = default(DateTime))
        {
            return resolveValue(entityData, path, defaultValue, (attributeName, e) => e.DateOrDefault(attributeName, defaultValue));
        }

        public static DateTime ResolveDateTime(this EntityData entityData, string path, DateTime defaultValue = default(DateTime))
        {
            return resolveValue(entityData, path, defaultValue, (attributeName, e) => e.DateTimeOrDefault(attributeName, defaultValue));
        }

        public static long ResolveInteger(this EntityData entityData, string path, long defaultValue = 0)
        {
            return resolveValue(entityData, path, defaultValue, (attributeName, e) => e.IntegerOrDefault(attributeName, defaultValue));
        }

        public static Guid ResolveGuid(this EntityData entityData, string path, Guid defaultValue = default(Guid))
        {
            return resolveValue(entityData, path, defaultValue, (attributeName, e) => e.GuidOrDefault(attributeName, defaultValue));
        }

        /// <summary>
        /// Both String and Entity readers fall back to defaultValue when the getter yields null, so
        /// a null value never overrides the caller's default.
        /// </summary>
        public static string ResolveString(this EntityData entityData, string path, string defaultValue = null)
        {
            return resolveValue(entityData, path, defaultValue, (attributeName, e) => e.String(attributeName) ?? defaultValue);
        }

        public static EntityData ResolveEntity(this EntityData entityData, string path, EntityData defaultValue = null)
        {
            return resolveValue(entityData, path, defaultValue, (attributeName, e) => e.Entity(attributeName) ?? defaultValue);
        }

        /// <summary>
        /// Joins the sorted, non-empty values found on all resolved entities with "|"; values "b"
        /// and "a" give "a|b". Returns defaultValue when nothing qualifies.
        /// </summary>
        public static string ResolveCollection(this EntityData entityData, string path, string defaultValue = null)
        {
            return resolveCollection(entityData, path, defaultValue, (attributeName, entities) => string.Join(AttributeValueSeparator, entities.Select(e => e.String(attributeName)).OrderBy(s => s)));
        }

        /// <summary>
        /// Same selection and ordering as ResolveCollection, but returns the sorted sequence
        /// instead of one joined string.
        /// </summary>
        public static IEnumerable<string> ResolveCollectionAsEnumerable(this EntityData entityData, string path, IEnumerable<string> defaultValue = null)
        {
            return resolveCollection(entityData, path, defaultValue, (attributeName, entities) => entities.Select(e => e.String(attributeName)).OrderBy(s => s));
        }

        private static T resolveCollection<T>(EntityData entityData, string path, T defaultValue, Func<string, IEnumerable<EntityData>, T> resolver)
        {
            var result = defaultValue;
            // Unlike resolveValue, a path without a dot, or a null path, returns the default at
            // once, so collections can only be read through a related entity.
            if (path?.Contains(".") != true)
            {
                return result;
            }

            var attributeName = ObjectNameHelper.GetLastNamedPart(path);
            entityData?.Resolve(path, entities =>
            {
                // Drops null entities and those lacking the attribute or holding an empty value,
                // so the resolver only sees real values.
                var collectedEntities = entities.Where(e => e != null && e.HasAttribute(attributeName, true) && !e.IsEmpty(attributeName)).ToList();
                if (collectedEntities.Count == 0)
                {
                    return;
                }

                result = resolver(attributeName, collectedEntities);
            }, true, null, true);
            return result;
        }

        /// <summary>
        /// Shared reader for single values: a dotted path uses the first resolved entity, a plain
        /// path reads this entity directly, and a null entity or unusable value yields
        /// defaultValue.
        /// </summary>
        private static T resolveValue<T>(EntityData entityData, string path, T defaultValue, Func<string, EntityData, T> onResolved)
        {
            T result = defaultValue;

            if (path?.Contains(".") == true)
            {
                var attributeName = ObjectNameHelper.GetLastNamedPart(path);
                entityData?.Resolve(path, entities =>
                {
                    var ent = entities?.FirstOrDefault();
                    // The presence and emptiness checks run before onResolved, so the typed getter
                    // is only asked for a value that exists.
                    if (ent != null && ent.HasAttribute(attributeName, true) && !ent.IsEmpty(attributeName))
                    {
                        result = onResolved(attributeName, ent);
                    }
                }, true, null, true);

                return result;
            }

            // A plain name skips the HasAttribute and IsEmpty checks; the typed OrDefault getters
            // in the callers decide what a missing value becomes.
            if (entityData != null)
            {
                result = onResolved(path, entityData);
            }

            return result;
        }

        public static string CurrencyCode(this EntityData entityData)
        {
            return entityData.String("CurrencyCode");
        }

        /// <summary>
        /// A missing rate counts as 1, so values pass through unchanged when no rate is stored;
        /// CurrencyRateToDomain below does the same.
        /// </summary>
        public static decimal CurrencyRateToDocument(this EntityData entityData)
        {
            return entityData.DecimalOrDefault("CurrencyRateToDocument", decimal.One);
        }

        public static decimal CurrencyRateToDomain(this EntityData entityData)
        {
            return entityData.DecimalOrDefault("CurrencyRateToDomain", decimal.One);
        }

        /// <summary>
        /// Reads the stored value as document currency and scales it by the stored rate for Domain
        /// or Document; value 200 with CurrencyRateToDomain 0.5 gives 100 for Domain. Summary,
        /// Project and None return it unscaled, and any other enum value throws
        /// NotImplementedException.
        /// </summary>
        public static decimal Currency(this EntityData entityData, string name, CurrencyType currencyType)
        {
            var docCurrency = entityData.Currency(name);

            switch (currencyType)
            {
                case CurrencyType.Domain:
                    // Converts to Domain Currency from Document Currency
                    return docCurrency * entityData.CurrencyRateToDomain();

                case CurrencyType.Document:
                    return docCurrency * entityData.CurrencyRateToDocument();

                case CurrencyType.Summary:
                case CurrencyType.Project:
                case CurrencyType.None:
                    return docCurrency;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        ///     Sets currency to entity設定
        /// </summary>
        public static void SetCurrency(this EntityData entityData
            , string currencyCode
            , CurrencyRate currencyRate
            , CurrencyRate projectCurrencyRate = null
            , bool updateLastModifiedDate = false
            , bool overideChildren = false
            , int maxDepth = 2)
        {
            // The project rate is the currency rate divided by the project rate's Rate(); rates
            // 150 and 1.5 give 100. A missing or zero project rate gives 1, which also avoids a
            // division by zero.
            var rateToProject = projectCurrencyRate == null || projectCurrencyRate.Rate() == 0
                ? 1
                : currencyRate.Rate() / projectCurrencyRate.Rate();

            // rateToProject is passed as the rateToDocument argument, and the domain rate comes
            // from the project rate when one is given, otherwise from currencyRate.
            entityData.SetCurrency(
                currencyCode,
                currencyRate.Id(),
                (projectCurrencyRate?.RateToDomain() ?? currencyRate.RateToDomain()),
                rateToProject,
                updateLastModifiedDate,
                overideChildren,
                maxDepth);
        }

        /// <summary>
        /// Copies the four currency attributes from another entity only when all four are non-empty
        /// there; otherwise this entity is left unchanged. No timestamp is written.
        /// </summary>
        public static void SetCurrency(this EntityData entityData, EntityData fromEntityData)
        {
            if (fromEntityData.IsEmpty("CurrencyCode")
                || fromEntityData.IsEmpty("CurrencyRateId")
                || fromEntityData.IsEmpty("CurrencyRateToDomain")
                || fromEntityData.IsEmpty("CurrencyRateToDocument")
               )
            {
                return;
            }

            entityData.String("CurrencyCode", fromEntityData.String("CurrencyCode"));
            entityData.Integer("CurrencyRateId", fromEntityData.Integer("CurrencyRateId"));
            entityData.Decimal("CurrencyRateToDomain", fromEntityData.Decimal("CurrencyRateToDomain"));
            entityData.Decimal("CurrencyRateToDocument", fromEntityData.Decimal("CurrencyRateToDocument"));
        }

        /// <summary>
        ///     Sets currency to entity setting
        /// </summary>
        public static void SetCurrency(this EntityData entityData
            , string currencyCode
            , long? currencyRateId
            , decimal rateToDomain
            , decimal? rateToDocument = null
            , bool updateLastModifiedDate = false
            , bool overideChildren = false
            , int maxDepth = 2)
        {
            // Writes all four currency attributes even when currencyRateId or rateToDocument is
            // null, so earlier values are replaced by whatever was passed.
            entityData.String("CurrencyCode", currencyCode);
            entityData.Integer("CurrencyRateId", currencyRateId);
            entityData.Decimal("CurrencyRateToDomain", rateToDomain);
            entityData.Decimal("CurrencyRateToDocument", rateToDocument);

            if (updateLastModifiedDate)
            {
                entityData.DateTime("CurrencyRateLastModifiedDateTime", DateTime.UtcNow);
            }

            // The depth is decremented before the check. With the default 2, this entity, its
            // children and their children are written; the grandchildren's call brings maxDepth to
            // -1 and stops there.
            if (--maxDepth < 0)
            {
                return;
            }

            if (!overideChildren)
            {
                return;
            }

            // Children that already have a CurrencyRateId attribute and a non-empty CurrencyCode
            // keep their own currency. They are skipped whole, so nothing below them is visited
            // either.
            foreach (var childEntityData in entityData.GetAllEntities(null))
            {
                if (childEntityData
                        .HasAttribute("CurrencyRateId", true) &&
                    !string.IsNullOrEmpty(childEntityData.String("CurrencyCode")))
                {
                    continue;
                }

                childEntityData.SetCurrency(currencyCode,
                    currencyRateId,
                    rateToDomain,
                    rateToDocument
                    ,
                    updateLastModifiedDate
                    , overideChildren, maxDepth);
            }
        }

        public static void AdjustCurrencyValues(this EntityData entityData,
            decimal oldRateToDocument,
            decimal newRateToDocument,
            IEnumerable<string> currencyAttributes)
        {
            // A zero rate on either side would make the ratio zero or undefined, and equal rates
            // change nothing, so these cases leave all values as they are.
            if (oldRateToDocument == decimal.Zero
                || newRateToDocument == decimal.Zero
                || oldRateToDocument == newRateToDocument)
            {
                return;
            }

            // Values are multiplied by old/new; with old rate 2 and new rate 4 the ratio is 0.5,
            // so 100 becomes 50.
            var rate = oldRateToDocument / newRateToDocument;

            var attributeDictionary = entityData.GetRawAttributes();
            var currencyValues = new Dictionary<string, decimal>();

            // TotalがついているPropertyを先に動かしたい。ItemTotalValue_Documentとかはあとから動かす
            foreach (var propertyName in attributeDictionary.Keys.OrderByDescending(k => k.EndsWith("TotalValue")))
            {
                // Only decimal attributes with a value that are listed in currencyAttributes, are
                // non-empty and are not summary values are captured, together with their current
                // values.
                if (attributeDictionary[propertyName] is DecimalAttributeData da
                    && da.Value.HasValue
                    && currencyAttributes.Contains(propertyName)
                    && !entityData.IsEmpty(propertyName)
                    && !IsSummaryValue(entityData, propertyName))
                {
                    currencyValues.Add(propertyName, entityData.Decimal(propertyName));
                }
            }

            foreach (var propertyName in currencyValues.Keys)
            {
                var oldValue = currencyValues[propertyName];
                // Each value is rewritten only if it still equals the captured one, so an
                // attribute changed between the snapshot and this point is left as it is.
                if (entityData.DecimalOrDefault(propertyName, decimal.Zero) == oldValue)
                {
                    entityData.Decimal(propertyName, oldValue * rate);
                }
            }
        }

        /// <summary>
        /// 通貨カラムに紐づくドキュメント通貨or明細通貨、どちらのカラムなのかを判定
        /// （例：TRANSACTION.PaymentTotalValue -> false, TRANSACTION.PaymentTotalValue_Document -> true）
        /// </summary>
        public static bool IsSummaryValue(EntityData entityData, string attributeName)
        {
            // Returns true for a name ending in "_Document", and also for a name whose "_Document"
            // counterpart exists among this entity's raw attributes, so both of the pair are kept
            // out of AdjustCurrencyValues.
            return attributeName.EndsWith("_Document")
                   || entityData.GetRawAttributes().Keys.Contains($"{attributeName}_Document");
        }

        /// <summary>
        /// Returns null unless both dates are present; a stored value of DateTime.MinValue also
        /// counts as absent.
        /// </summary>
        public static Range<DateTime> DateRange(this EntityData entityData, string startName, string endName)
        {
            var start = entityData.DateOrDefault(startName, DateTime.MinValue);
            var end = entityData.DateOrDefault(endName, DateTime.MinValue);

            if (start == DateTime.MinValue || end == DateTime.MinValue)
            {
                return null;
            }

            return new Range<DateTime>(start, end);
        }

        /// <summary>
        /// Builds a new EntityData only from the identity fields, HubPath and AccessLevel of the
        /// source; no other attributes are passed on.
        /// </summary>
        public static EntityData ToReferenceCopy(this EntityData e)
        {
            return new EntityData(e.EntityDef(), e.Id(), e.Instance(), e.InstanceId(), e.PartitionId(), e.DomainKey())
                .HubPath(e.HubPath())
                .AccessLevel(e.AccessLevel());
        }

        /// <summary>
        /// Packs the single entity into header and content bytes with Packer, unpacks them and
        /// returns the first element of the result.
        /// </summary>
        public static EntityData DeepClone(this EntityData entityData)
        {
            byte[] headerData, contentData;
            Packer.Pack(new[] { entityData }, out headerData, out contentData);

            return Packer.Unpack(headerData, contentData, null)[0];
        }

        /// <summary>
        /// Maps each listed AttributeType to its EntityAttributeDataType; any other value maps to
        /// Default.
        /// </summary>
        public static alnevan.galnelio.entity.EntityAttributeDataType AttributeTypeToEntityAttributeDataType(AttributeType attributeType)
        {
            switch (attributeType)
            {
                case AttributeType.String:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Text;
                case AttributeType.Entity:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Entity;
                case AttributeType.Decimal:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Number;
                case AttributeType.Boolean:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Boolean;
                case AttributeType.Date:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Date;
                case AttributeType.Time:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Time;
                case AttributeType.DateTime:
                    return alnevan.galnelio.entity.EntityAttributeDataType.DateTime;
                case AttributeType.Integer:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Integer;
                case AttributeType.Guid:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Guid;
                default:
                    return alnevan.galnelio.entity.EntityAttributeDataType.Default;
            }
        }

        /// <summary>
        /// Maps many data types onto a few attribute types, so a round trip can change the value:
        /// Date maps to Date one way, but Date maps back to AttributeType.DateTime. Unlisted values
        /// and Default become String.
        /// </summary>
        public static AttributeType EntityAttributeDataTypeToAttributeType(alnevan.galnelio.entity.EntityAttributeDataType dataType)
        {
            switch (dataType)
            {
                case alnevan.galnelio.entity.EntityAttributeDataType.AutoNumber:
                case alnevan.galnelio.entity.EntityAttributeDataType.Encrypted:
                case alnevan.galnelio.entity.EntityAttributeDataType.EmailAddress:
                case alnevan.galnelio.entity.EntityAttributeDataType.EntityLockState:
                case alnevan.galnelio.entity.EntityAttributeDataType.Lookup:
                case alnevan.galnelio.entity.EntityAttributeDataType.PhoneNumber:
                case alnevan.galnelio.entity.EntityAttributeDataType.Selector:
                case alnevan.galnelio.entity.EntityAttributeDataType.SocialNetwork:
                case alnevan.galnelio.entity.EntityAttributeDataType.State:
                case alnevan.galnelio.entity.EntityAttributeDataType.Text:
                case alnevan.galnelio.entity.EntityAttributeDataType.TextTokenized:
                case alnevan.galnelio.entity.EntityAttributeDataType.UnlimitedText:
                case alnevan.galnelio.entity.EntityAttributeDataType.RichText:
                case alnevan.galnelio.entity.EntityAttributeDataType.Url:
                case alnevan.galnelio.entity.EntityAttributeDataType.Xml:
                case alnevan.galnelio.entity.EntityAttributeDataType.Default:
                case alnevan.galnelio.entity.EntityAttributeDataType.PartitionSelector:
                case alnevan.galnelio.entity.EntityAttributeDataType.TagBox:
                case alnevan.galnelio.entity.EntityAttributeDataType.AutoSequence:
                    return AttributeType.String;

                case alnevan.galnelio.entity.EntityAttributeDataType.Boolean:
                    return AttributeType.Boolean;

                case alnevan.galnelio.entity.EntityAttributeDataType.Currency:
                case alnevan.galnelio.entity.EntityAttributeDataType.Number:
                case alnevan.galnelio.entity.EntityAttributeDataType.Percentage:
                    return AttributeType.Decimal;

                case alnevan.galnelio.entity.EntityAttributeDataType.Date:
                case alnevan.galnelio.entity.EntityAttributeDataType.DateTime:
                    return AttributeType.DateTime;

                case alnevan.galnelio.entity.EntityAttributeDataType.Entity:
                case alnevan.galnelio.entity.EntityAttributeDataType.File:
                    return AttributeType.Entity;

                case alnevan.galnelio.entity.EntityAttributeDataType.Guid:
                    return AttributeType.Guid;

                case alnevan.galnelio.entity.EntityAttributeDataType.Integer:
                    return AttributeType.Integer;

                case alnevan.galnelio.entity.EntityAttributeDataType.Time:
                    return AttributeType.Time;

                default:
                    return AttributeType.String;
            }
        }

        /// <summary>
        /// Compares by Id only through EntityDataIdEqualityComparer; it returns false whenever
        /// either side is null.
        /// </summary>
        public static bool IdentityEquals(this EntityData e, EntityData y)
        {
            var comparer = new EntityDataIdEqualityComparer();
            return comparer.Equals(e, y);
        }

        /// <summary>
        ///     指定したパスで解決した参照を返す
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static AttributeData ResolveAttribute(this EntityData entityData, string path)
        {
            // Each part but the last must name exactly one child entity; none, or more than one,
            // throws ApplicationException. For "Customer.Name", Name is read from the single
            // Customer child, and a path without a dot reads the attribute from this entity.
            var parts = path.Split('.');
            var current = entityData;
            for (var i = 0; i < parts.Length - 1; i++)
            {
                var children = current.GetAllEntities(a => a == parts[i]).ToList();
                if (children.Count == 0)
                {
                    throw new ApplicationException($"Entity was not found for '{parts[i]}'. Cannot resolve attribute value for the path {path}");
                }

                if (children.Count > 1)
                {
                    throw new ApplicationException($"Multiple entity attribute reference is not supported. Cannot resolve attribute value for the path '{path}'");
                }

                current = children[0];
            }

            return current.GetAttribute(parts.Last());
        }
    }
}

namespace alnevan.galnelio.hub.entity
{
    /// <summary>
    /// Equality by identity: Id and PartitionId always, plus Instance and InstanceId unless
    /// IgnoreInstance is chosen, plus HubPath when either side has one.
    /// </summary>
    public class EntityDataIdentityEqualityComparer : IEqualityComparer<EntityData>
    {
        /// <summary>
        /// Unless set by the second constructor, this holds the enum's default value, which counts
        /// as IgnoreInstance only if that member is the default.
        /// </summary>
        private EntityDataIdentityEqualityOptions _options;

        public EntityDataIdentityEqualityComparer()
        {
        }

        public EntityDataIdentityEqualityComparer(EntityDataIdentityEqualityOptions options)
        {
            _options = options;
        }

        public bool Equals(EntityData x, EntityData y)
        {
            // Any null argument gives false, including two nulls.
            if (x != null && y != null)
            {
                var result = _options == EntityDataIdentityEqualityOptions.IgnoreInstance
                    ? x.Id() == y.Id() && x.PartitionId() == y.PartitionId()
                    : x.Id() == y.Id() && x.Instance() == y.Instance() && x.InstanceId() == y.InstanceId() &&
                      x.PartitionId() == y.PartitionId();

                // HubPath decides only when the identity fields already match and at least one
                // side has a non-empty path; null and empty count as the same, so "a" against null
                // is unequal.
                if ((!string.IsNullOrEmpty(x.HubPath()) || !string.IsNullOrEmpty(y.HubPath())) && result)
                {
                    result = x.HubPath() == y.HubPath();
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// Hashes the same fields Equals compares, adding HubPath only when non-empty, so objects
        /// equal under Equals get equal hashes. For a null argument the comparer's own hash is
        /// returned.
        /// </summary>
        public int GetHashCode(EntityData obj)
        {
            if (obj != null)
            {
                int result;
                if (_options == EntityDataIdentityEqualityOptions.IgnoreInstance)
                {
                    result = obj.Id().GetHashCode() + obj.PartitionId().GetHashCode();
                }
                else
                {
                    result = obj.Id().GetHashCode() + obj.Instance().GetHashCode() + obj.InstanceId().GetHashCode() +
                             obj.PartitionId().GetHashCode();
                }

                if (!string.IsNullOrEmpty(obj.HubPath()))
                {
                    result += obj.HubPath().GetHashCode();
                }

                return result;
            }

            return base.GetHashCode();
        }
    }
}

namespace alnevan.galnelio.hub.entity
{
    /// <summary>
    /// Equality by Id alone, ignoring partition, instance and hub path; null on either side is
    /// never equal.
    /// </summary>
    public class EntityDataIdEqualityComparer : IEqualityComparer<EntityData>
    {
        public bool Equals(EntityData x, EntityData y)
        {
            return (x != null) && (y != null) && (x.Id() == y.Id());
        }

        public int GetHashCode(EntityData obj)
        {
            if (obj != null)
            {
                return obj.Id().GetHashCode();
            }

            return base.GetHashCode();
        }
    }

}
