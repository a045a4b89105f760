/*
 * Converts Propertied objects to and from JSON by walking their PropertyCollection rather than
 * their CLR members. Writing emits non-empty simple values as string properties, named complex
 * collections as nested objects, child collections under "_children", and the name and raw pair
 * under reserved keys; a collection holding nothing but children becomes a bare array. Reading
 * mirrors this: tokens are gathered into a new PropertyCollection through
 * PropertyCollection.Initialize, then the target type is built from it through InstanceFactory, or
 * for abstract and interface types through a factory named by PropertiedFactoryAttribute and
 * cached per type. The extension methods are thin JsonConvert wrappers.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;

using alnevan.galnelio.utility;

namespace alnevan.galnelio.property
{
    /// <summary>
    /// Each wrapper calls JsonConvert with no settings or converters of its own, so the result
    /// depends on what is registered on the types or in the global defaults.
    /// </summary>
    public static class PropertiedExtensions
    {
        public static string ToJson(this Propertied propertied)
        {
            return JsonConvert.SerializeObject(propertied);
        }
        public static string EnumerableToJson<T>(this IEnumerable<T> propertied)
        {
            return JsonConvert.SerializeObject(propertied);
        }
        public static IEnumerable<T> ToEnumerable<T>(this string json)
        {
            return JsonConvert.DeserializeObject<IEnumerable<T>>(json);
        }

        public static TPropertied ToPropertied<TPropertied>(this string json) 
            where TPropertied : Propertied
        {
            return JsonConvert.DeserializeObject<TPropertied>(json);
        }
        public static IEnumerable<TPropertied> ToPropertiedEnumerable<TPropertied>(this string json) 
            where TPropertied : Propertied
        {
            return JsonConvert.DeserializeObject<IEnumerable<TPropertied>>(json);
        }
    }

    public static class PropertiedSettings
    {
        public static bool MaintainElementStructure { get; set; }
    }
    
    public class PropertiedJsonConverter : JsonConverter
    {
        public override bool CanRead
        {
            get { return true; }
        }
        public override bool CanWrite
        {
            get { return true; }
        }
        public override bool CanConvert(Type objectType)
        {
            // IsSubclassOf is false for Propertied itself, so only derived types are handled here.
            return objectType.IsSubclassOf(typeof(Propertied));
        }
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            PropertyCollection result = null;
            // The first token picks the shape: an array becomes a collection whose children are
            // the array's objects, an object is read key by key, and a JSON null returns null
            // without creating anything.
            if (reader.TokenType == JsonToken.StartArray)
            {
                result = ReadObjectArray(reader);
            }
            else if (reader.TokenType == JsonToken.StartObject)
            {
                result = ReadObject(reader);
            }
            else if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // Abstract types and interfaces can't be constructed directly, so a factory is looked
            // up from the type's PropertiedFactoryAttribute, inherited ones included.
            if (objectType.IsAbstract || objectType.IsInterface)
            {
                IPropertiedFactory factory;
                // On a cache miss the attribute is read; when it is absent or its type does not
                // implement IPropertiedFactory, the as-cast gives null, nothing is cached and the
                // lookup repeats on the next call.
                if (_factoryCache.TryGetValue(objectType, out factory) == false || factory == null)
                {
                    var attribute = objectType.GetCustomAttributes(typeof(PropertiedFactoryAttribute), true)?.FirstOrDefault() as PropertiedFactoryAttribute;
                    if (attribute?.FactoryType != null)
                    {
                        factory = InstanceFactory.CreateInstance(attribute.FactoryType) as IPropertiedFactory;
                        if (factory != null)
                        {
                            // AddOrUpdate keeps the newest factory if two threads race for the
                            // same type.
                            _factoryCache.AddOrUpdate(objectType, factory, (t, f) => factory);
                        }
                    }
                }
                if (factory != null)
                {
                    return factory.Create(result);
                }
                else
                {
                    throw new System.InvalidOperationException("Abstract or interface being deserialized without a valid PropertiedFactoryAttribute.");
                }
            }

            // Concrete types are created by InstanceFactory with the read PropertyCollection as
            // argument.
            return InstanceFactory.CreateInstance<PropertyCollection>(objectType, result);
        }

        /// <summary>
        /// Instance field, so each converter object keeps its own cache.
        /// </summary>
        readonly ConcurrentDictionary<Type, IPropertiedFactory> _factoryCache = new ConcurrentDictionary<Type, IPropertiedFactory>();
        /// <summary>
        /// Builds and compiles an expression calling T's parameterless constructor on every call,
        /// then invokes it once; the compiled delegate is not kept.
        /// </summary>
        public static T New<T>()
        {
            Type type = typeof(T);
            return Expression.Lambda<Func<T>>(Expression.Block(type, Expression.New(type))).Compile()();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A null value, or one with null Properties, writes no token at all because
            // WriteObject returns at once.
            var propertied = value as Propertied;
            var properties = propertied?.Properties;
            WriteObject(writer, properties);
        }

        /// <summary>
        /// Called with the reader on a StartObject and consumes tokens up to the matching
        /// EndObject. propertyName is the default name for the result, replaced when the object
        /// carries a "PropertyName" string.
        /// </summary>
        internal static PropertyCollection ReadObject(JsonReader reader, string propertyName="")
        {
            var result = PropertyCollection.Initialize((simple, complex, collection) => 
            {
                // Holds the key just read until its value arrives; each stored value clears it, so
                // a later value is not filed under an earlier key.
                string currentPropertyName = null;
                bool complete = false;

                string rawValue = null;
                string rawPropertyName = null;
                // Nested objects and arrays are consumed by the recursive calls below, so the
                // EndObject that stops this loop is this object's own.
                while (complete == false
                    && reader.Read())
                {
                    switch (reader.TokenType)
                    {
                        case JsonToken.EndObject:
                            complete = true;
                            break;
                        case JsonToken.PropertyName:
                            currentPropertyName = ((string)reader.Value);
                            break;
                        case JsonToken.StartArray:
                            // An array with no pending key is skipped up to the next EndArray.
                            if (string.IsNullOrEmpty(currentPropertyName) == true)
                            {
                                while (reader.Read())
                                {
                                    if (reader.TokenType == JsonToken.EndArray) break;
                                }
                            }
                            else
                            {
                                var nested = new PropertyCollection(currentPropertyName);

                                // Each ReadObject leaves the reader on that element's EndObject,
                                // so the next Read lands on the next element or on EndArray; the
                                // loop stops at the first token that is not an object.
                                while(reader.Read() && reader.TokenType==JsonToken.StartObject)
                                {
                                    var item = ReadObject(reader);
                                    nested.Add(item);
                                }

                                // "_children" is the key WriteObject uses for child collections,
                                // so its items return to the child list; any other key keeps the
                                // array as a named complex entry.
                                if (currentPropertyName == "_children")
                                {
                                    collection.AddRange(nested);
                                }
                                else 
                                {
                                    complex[currentPropertyName] = nested;
                                }
                                currentPropertyName = null;
                            }
                            break;
                        case JsonToken.StartObject:
                            // An object with no pending key is skipped up to the next EndObject.
                            if (string.IsNullOrEmpty(currentPropertyName))
                            {
                                while (reader.Read())
                                {
                                    if (reader.TokenType == JsonToken.EndObject) break;
                                }
                            }
                            else
                            {
                                // Passing the key as default name means a nested object without
                                // its own "PropertyName" takes the key as its name, matching how
                                // WriteObject omits a name equal to its key.
                                var nested = ReadObject(reader, currentPropertyName);
                                complex[currentPropertyName] = nested;
                                currentPropertyName = null;
                            }
                            break;
                        case JsonToken.String:
                            if (string.IsNullOrEmpty(currentPropertyName) == false)
                            {
                                //
                                // This is handing a special case where the process for building the JSON
                                // actually wrote the Propertied.PropertyName to  the main PropertyCollection.PropertyName,
                                // when it truely belonged as a property of the sub element. This fixes the...
                                //
                                if (currentPropertyName == "PropertyName")
                                {
                                    propertyName = ((string)reader.Value);
                                }
                                else if (currentPropertyName == "RawValue")
                                {
                                    // RawValue and RawPropertyName are the reserved keys
                                    // WriteObject emits for the raw pair; they are returned
                                    // through the init values instead of being stored as simple
                                    // entries.
                                    rawValue = ((string)reader.Value);
                                }
                                else if (currentPropertyName == "RawPropertyName")
                                {
                                    rawPropertyName = ((string)reader.Value);
                                }
                                else
                                {
                                    simple[currentPropertyName] = ((string)reader.Value);
                                }
                                currentPropertyName = null;
                            }
                            break;
                        case JsonToken.Date:
                            if (string.IsNullOrEmpty(currentPropertyName) == false)
                            {
                                simple[currentPropertyName] = ((DateTime)reader.Value).ToString("o"); //always write as ISO 8601
                                currentPropertyName = null;
                            }
                            break;
                        case JsonToken.Float:
                            if (string.IsNullOrEmpty(currentPropertyName) == false)
                            {
                                // Uses the invariant culture, so a float such as 1.5 is always
                                // stored as "1.5".
                                simple[currentPropertyName] = Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
                                currentPropertyName = null;
                            }
                            break;
                        case JsonToken.Integer:
                            if (string.IsNullOrEmpty(currentPropertyName) == false)
                            {
                                // The integer is stored as its text, so 42 becomes "42".
                                simple[currentPropertyName] = reader.Value.ToString();
                                currentPropertyName = null;
                            }
                            break;
                        case JsonToken.Boolean:
                            if (string.IsNullOrEmpty(currentPropertyName) == false)
                            {
                                // Stored lowercase as in JSON, not as bool.ToString's "True".
                                simple[currentPropertyName] = ((bool)reader.Value) ? "true" : "false";
                                currentPropertyName = null;
                            }
                            break;
                        // Bytes, comments and undefined values are dropped without being stored,
                        // and the pending name is not cleared here.
                        case JsonToken.Bytes:
                            break;
                        case JsonToken.Comment:
                            break;
                        case JsonToken.Null:
                            if (string.IsNullOrEmpty(currentPropertyName) == false)
                            {
                                // Kept as a null entry; WriteObject skips null and empty simple
                                // values, so such a key does not reappear on output.
                                simple[currentPropertyName] = null;
                                currentPropertyName = null;
                            }
                            break;
                        case JsonToken.Undefined:
                            break;
                        case JsonToken.None:
                        default:
                            break;
                    }
                }
                // The name and raw pair go back to Initialize beside the filled simple, complex
                // and child collections.
                return new PropertiedCollectionInitValues
                {
                    PropertyName = propertyName,
                    RawValue = rawValue,
                    RawPropertyName = rawPropertyName
                };
            });
            return result;
        }
        /// <summary>
        /// Reads a top-level array: each object becomes a child of the result, every other token
        /// except EndArray is ignored, and the initializer returns propertyName.
        /// </summary>
        static PropertyCollection ReadObjectArray(JsonReader reader, string propertyName="")
        {
            var result = PropertyCollection.Initialize((simple, complex, collection) =>
            {
                bool complete = false;
                while (complete == false
                    && reader.Read())
                {
                    switch (reader.TokenType)
                    {
                        case JsonToken.StartObject:
                            {
                                var item = ReadObject(reader);
                                collection.Add(item);
                            }
                            break;
                        case JsonToken.EndArray:
                            {
                                complete = true;
                            }
                            break;
                    }
                }
                return propertyName;
            });
            return result;
        }
        /// <summary>
        /// Writes one collection as a single JSON value; propertyName is the key it is written
        /// under, empty at the top level and for array items.
        /// </summary>
        static void WriteObject(JsonWriter writer, PropertyCollection properties, string propertyName="")
        {
            if (properties == null)
            {
                return;
            }

            properties.Inspect((simple, complex, collection) =>
            {
                // The name is written inline only when set and different from the key: a
                // collection named "Address" under key "Address" writes none, while a top-level
                // one named "Root" writes "PropertyName": "Root".
                bool inlinePropertyName = (string.IsNullOrEmpty(properties.PropertyName) == false && properties.PropertyName != propertyName);
                // An object is needed when there is an inline name, a non-empty simple value, a
                // non-null complex entry, or a complete raw pair.
                bool render = (inlinePropertyName
                    || simple.Any(p => string.IsNullOrEmpty(p.Value) == false)
                    || complex.Any(p => (p.Value != null))
                    || (string.IsNullOrEmpty(properties.RawProperty()) == false
                        && string.IsNullOrEmpty(properties.RawValue()) == false)
                    );
                if (render == false)
                {
                    // With nothing else to write, children become a bare array, which ReadJson
                    // reads back through ReadObjectArray; with no children either, an empty object
                    // is written.
                    if (collection?.Count > 0)
                    {
                        WriteObjectArray(writer, collection);
                    }
                    else
                    {
                        writer.WriteStartObject();
                        writer.WriteEndObject();
                    }
                }
                else
                {
                    writer.WriteStartObject();
                    if (inlinePropertyName)
                    {
                        writer.WritePropertyName("PropertyName");
                        writer.WriteValue(properties.PropertyName);
                    }
                    foreach (var item in simple)
                    {
                        if (string.IsNullOrEmpty(item.Value) == false)
                        {
                            writer.WritePropertyName(item.Key);
                            writer.WriteValue(item.Value);
                        }
                    }
                    foreach (var item in complex)
                    {
                        // An empty complex entry is written only when its IncludeIfEmpty is set.
                        if (item.Value != null && (item.Value.IsEmpty == false || item.Value.IncludeIfEmpty))
                        {
                            writer.WritePropertyName(item.Key);
                            // The key is passed down so a child named like its key does not repeat
                            // the name.
                            WriteObject(writer, item.Value, item.Key);
                        }
                    }
                    if (collection?.Count > 0)
                    {
                        writer.WritePropertyName("_children");
                        WriteObjectArray(writer, collection);
                    }
                    // The raw pair is written only when both parts are non-empty, matching the
                    // render test above.
                    if (string.IsNullOrEmpty(properties.RawProperty()) == false
                        && string.IsNullOrEmpty(properties.RawValue()) == false)
                    {
                        writer.WritePropertyName("RawPropertyName");
                        writer.WriteValue(properties.RawProperty());

                        writer.WritePropertyName("RawValue");
                        writer.WriteValue(properties.RawValue());
                    }
                    writer.WriteEndObject();
                }
            });
        }
        /// <summary>
        /// Items are written with an empty key, so any named item writes its name inline.
        /// </summary>
        static void WriteObjectArray(JsonWriter writer, List<PropertyCollection> collection)
        {
            writer.WriteStartArray();
            foreach (var item in collection)
            {
                WriteObject(writer, item);
            }
            writer.WriteEndArray();
        }
    }
}
