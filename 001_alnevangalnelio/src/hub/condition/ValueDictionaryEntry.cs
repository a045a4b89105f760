/*
 * Base for the typed entries of a string-keyed value tree, supplying the recursive conversions
 * between that tree and Json.NET tokens. toDictionary and toList turn a parsed JObject into
 * entries: objects become dictionary entries, arrays become list entries and every other token
 * becomes a string entry. toJObject goes the other way, dispatching on the concrete entry type and
 * recursing through nested dictionaries, item lists and lists via the subclasses' own ToJObject
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.hub.condition
{
    public abstract class ValueDictionaryEntry
    {
        public abstract string GetStringValue();

        /// <summary>
        /// Builds one JObject from the dictionary and, when wrapAsArray is set, returns it as the
        /// sole element of a JArray. Nested dictionary entries are asked for wrapAsArray true
        /// unless overrideDefaultWrap is set, in which case both flags are passed on unchanged.
        /// Example: with overrideDefaultWrap false, a nested dictionary receives (true, false)
        /// whatever wrapAsArray is. Item dictionaries are always converted unwrapped with the
        /// default override.
        /// </summary>
        protected JContainer toJObject(
            Dictionary<string, ValueDictionaryEntry> dictionary,
            bool wrapAsArray,
            bool overrideDefaultWrap = false)
        {
            JObject jObject = new JObject();

            foreach (KeyValuePair<string, ValueDictionaryEntry> keyValuePair in dictionary)
                switch (keyValuePair.Value)
                {
                    case StringValueDictionaryEntry sValueDictionaryEntry:
                        jObject[keyValuePair.Key] = sValueDictionaryEntry.Value;
                        break;
                    case ItemsValueDictionaryEntry itemsValueDictionaryEntry:
                        JArray jArray = new JArray(itemsValueDictionaryEntry.ItemDictionaries
                            .Select(itemDictionary => toJObject(itemDictionary, false)).ToArray());
                        jObject[keyValuePair.Key] = jArray;
                        break;
                    case DictionaryValueDictionaryEntry dictionaryValueDictionaryEntry:
                        jObject[keyValuePair.Key] =
                            dictionaryValueDictionaryEntry.ToJObject(
                                overrideDefaultWrap ? wrapAsArray : true,
                                overrideDefaultWrap);
                        break;
                    case ListValueDictionaryEntry listValueDictionaryEntry:
                        jObject[keyValuePair.Key] =
                            listValueDictionaryEntry.ToJObject();
                        break;
                    // Any entry type without a case here stops the whole conversion with
                    // NotImplementedException naming the type.
                    default:
                        throw new NotImplementedException(string.Format("{0} is not supported converting to JSON",
                            keyValuePair.Value.GetType()));
                }

            return wrapAsArray ? new JArray(jObject) : jObject;
        }

        /// <summary>
        /// Only dictionary list entries are accepted; each is converted with wrapAsArray false and
        /// overrideDefaultWrap true and appended to one JArray.
        /// </summary>
        protected JContainer toJObject(List<ValueListEntry> list)
        {
            JArray jArray = new JArray();

            foreach (ValueListEntry valueListEntry in list)
                if (valueListEntry is DictionaryValueListEntry dictionaryValueListEntry)
                    jArray.Add(dictionaryValueListEntry.ToJObject(false, true));
                else
                    throw new NotImplementedException(string.Format("{0} is not supported converting to JSON",
                        valueListEntry.GetType()));

            return jArray;
        }

        /// <summary>
        /// Lower-cases every key, so lookups must use lower-case names. Two source keys that differ
        /// only in case, such as "Name" and "name", collide, and Dictionary.Add throws
        /// ArgumentException.
        /// </summary>
        protected Dictionary<string, ValueDictionaryEntry> toDictionary(JObject jObject)
        {
            Dictionary<string, ValueDictionaryEntry> dictionary = new Dictionary<string, ValueDictionaryEntry>();

            // Scalar tokens of every kind become strings through JToken.ToString(), so numbers and
            // booleans are kept only as text.
            foreach (var keyValuePair in jObject)
                if (keyValuePair.Value is JObject)
                    dictionary.Add(keyValuePair.Key.ToLower(),
                        new DictionaryValueDictionaryEntry(toDictionary(keyValuePair.Value as JObject)));
                else if (keyValuePair.Value is JArray)
                    dictionary.Add(keyValuePair.Key.ToLower(),
                        new ListValueDictionaryEntry(toList(keyValuePair.Value as JArray)));
                else
                    dictionary.Add(keyValuePair.Key.ToLower(),
                        new StringValueDictionaryEntry(keyValuePair.Value.ToString()));

            return dictionary;
        }

        /// <summary>
        /// Wraps every element as a dictionary list entry; the as cast hands null to the
        /// constructor for any element that is not a JSON object.
        /// </summary>
        protected List<ValueListEntry> toList(JArray jArray)
        {
            List<ValueListEntry> list = new List<ValueListEntry>();

            foreach (JToken jToken in jArray)
                list.Add(new DictionaryValueListEntry(jToken as JObject));

            return list;
        }
    }
}
