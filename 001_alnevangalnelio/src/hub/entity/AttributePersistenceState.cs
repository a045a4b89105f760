/*
 * Declares the byte-backed attribute type enum, written to JSON by name, and an immutable record
 * that pairs an attribute's name and type with how it is persisted.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace alnevan.galnelio.hub.entity
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AttributeType : byte
    {
#pragma warning disable CS1591
        /// <summary>
        /// The implicit values are String 0, Integer 1, then Decimal 3, Boolean 4, Guid 5 and
        /// Entity 6. DateTime takes 2, Date 8 and Time 9, so 7 is unused.
        /// </summary>
        String,
        Integer,
        Decimal = 3,
        Boolean,
        Guid,
        Entity,
        
        DateTime = 2, // Always UTC
        Date = 8, // Assumed UTC w/ zeroed time
        Time = 9, // Assumed UTC w/ zeroed date
#pragma warning restore CS1591
    }

    public class AttributePersistenceState
	{
		public string Name { get; protected set; }
		public AttributeType AttributeType { get; protected set; }
		public PersistenceType PersistenceType { get; protected set; }

		public AttributePersistenceState(string name, AttributeType attributeType, PersistenceType persistenceType)
		{
            Name = name;
            AttributeType = attributeType;
            PersistenceType = persistenceType;
        }
	}
}
