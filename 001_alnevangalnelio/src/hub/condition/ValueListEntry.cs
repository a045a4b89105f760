/*
 * Base for entries held in a value list, with its own copies of the JSON conversion helpers also
 * found on ValueDictionaryEntry; the two classes share no base class. The copies differ in two
 * ways. Keys read by toDictionary keep their original case. A nested dictionary entry is always
 * converted with overrideDefaultWrap false rather than having the flag passed down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.hub.condition
{
    public abstract class ValueListEntry
    {
        public abstract string GetStringValue();

        /// <summary>
        /// Nested dictionary entries get wrapAsArray true unless overrideDefaultWrap is set, and
        /// always a false override, so the override reaches only one level. Example: called with
        /// (false, true), a nested dictionary is asked for (false, false).
        /// </summary>
        protected JContainer toJObject(Dictionary<string, ValueDictionaryEntry> dictionary, bool wrapAsArray, bool overrideDefaultWrap = false)
        {
            JObject jObject = new JObject();

            foreach (KeyValuePair<string, ValueDictionaryEntry> keyValuePair in dictionary)
                switch (keyValuePair.Value)
                {
                    case StringValueDictionaryEntry sValueDictionaryEntry:
                        jObject[keyValuePair.Key] = sValueDictionaryEntry.Value;
                        break;
                    case ItemsValueDictionaryEntry itemsValueDictionaryEntry:
                        JArray jArray =
                            new JArray(
                                itemsValueDictionaryEntry.ItemDictionaries.Select(
                                    itemDictionary => toJObject(itemDictionary, false)).ToArray());
                        jObject[keyValuePair.Key] = jArray;
                        break;
                    case DictionaryValueDictionaryEntry dictionaryValueDictionaryEntry:
                        jObject[keyValuePair.Key] =
                            dictionaryValueDictionaryEntry.ToJObject(
                                overrideDefaultWrap ? wrapAsArray : true,
                                false);
                        break;
                    case ListValueDictionaryEntry listValueDictionaryEntry:
                        jObject[keyValuePair.Key] =
                            listValueDictionaryEntry.ToJObject();
                        break;
                    default:
                        throw new NotImplementedException(string.Format("{0} is not supported converting to JSON", keyValuePair.Value.GetType()));
                }

            return wrapAsArray ? new JArray(jObject) : jObject;
        }

        /// <summary>
        /// Keys are kept exactly as written in the JSON, so a tree built here and one built by
        /// ValueDictionaryEntry.toDictionary from the same text differ in key case.
        /// </summary>
        protected Dictionary<string, ValueDictionaryEntry> toDictionary(JObject jObject)
        {
            Dictionary<string, ValueDictionaryEntry> dictionary = new Dictionary<string, ValueDictionaryEntry>();

            foreach (var keyValuePair in jObject)
                if (keyValuePair.Value is JObject)
                    dictionary.Add(keyValuePair.Key, new DictionaryValueDictionaryEntry(toDictionary(keyValuePair.Value as JObject)));
                else if (keyValuePair.Value is JArray)
                    dictionary.Add(keyValuePair.Key, new ListValueDictionaryEntry(toList(keyValuePair.Value as JArray)));
                else
                    dictionary.Add(keyValuePair.Key, new StringValueDictionaryEntry(keyValuePair.Value.ToString()));

            return dictionary;
        }

        /// <summary>
        /// As in ValueDictionaryEntry, the as cast passes null to the constructor for elements that
        /// are not JSON objects.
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
