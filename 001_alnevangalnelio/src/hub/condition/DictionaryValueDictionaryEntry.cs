/*
 * Holds a map from keys to value entries, so nested values can sit inside one dictionary entry.
 * The map can come from another map, from plain strings, or from a JSON object through the
 * inherited toDictionary. It can be read back as entries, as plain strings, or as JSON through the
 * inherited toJObject. ConvertToListEntry passes the contents through JSON to build the list-entry
 * form.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.condition
{
    public class DictionaryValueDictionaryEntry : ValueDictionaryEntry
    {
        Dictionary<string, ValueDictionaryEntry> _itemValues;

        public override string GetStringValue()
        {
            return _itemValues.ToString();
        }

        public DictionaryValueDictionaryEntry(Dictionary<string, ValueDictionaryEntry> itemValues)
        {
            // The map is kept as passed, not copied, so GetItemValues hands out this same
            // instance.
            _itemValues = itemValues;
        }

        public DictionaryValueDictionaryEntry(Dictionary<string, string> stringValues)
        {
            var dic = new Dictionary<string, ValueDictionaryEntry>();
            foreach (var item in stringValues)
            {
                // Keys are lower-cased, so input keys "Name" and "NAME" both land on "name" and
                // only one of their values survives.
                dic[item.Key.ToLower()] = new StringValueDictionaryEntry(item.Value);
            }
            _itemValues = dic;
        }

        public DictionaryValueDictionaryEntry(JObject jObject)
        {
            _itemValues = toDictionary(jObject);
        }

        public Dictionary<string, ValueDictionaryEntry> GetItemValues()
        {
            return _itemValues;
        }

        public Dictionary<string, string> GetStringDictionary()
        {
            var dic = new Dictionary<string, string>();
            var itemValues = GetItemValues();
            foreach (var item in itemValues)
            {
                // A null entry becomes a null string instead of throwing.
                dic[item.Key] = item.Value?.GetStringValue();
            }
            return dic;
        }

        public JContainer ToJObject(bool wrapAsArray, bool overrideDefaultWrap = false)
        {
            return toJObject(_itemValues, wrapAsArray, overrideDefaultWrap);
        }

        public DictionaryValueListEntry ConvertToListEntry()
        {
            var jObj = ToJObject(false);
            return new DictionaryValueListEntry(jObj as JObject);
        }
    }
}
