/*
 * Holds a map of value entries as a list entry, built from a map or from a JSON object and turned
 * back into JSON by the inherited toJObject. ConvertToDictionaryEntry serialises with wrapAsArray
 * false and the default wrap overridden, then reads the result as a JObject to build a dictionary
 * entry.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.condition
{
    public class DictionaryValueListEntry : ValueListEntry
    {
        Dictionary<string, ValueDictionaryEntry> _itemValues;

        public override string GetStringValue()
        {
            return _itemValues.ToString();
        }

        public DictionaryValueListEntry(Dictionary<string, ValueDictionaryEntry> itemValues)
        {
            _itemValues = itemValues;
        }

        public DictionaryValueListEntry(JObject jObject)
        {
            _itemValues = toDictionary(jObject);
        }

        public Dictionary<string, ValueDictionaryEntry> GetItemValues()
        {
            return _itemValues;
        }

        public JContainer ToJObject(bool wrapAsArray, bool overrideDefaultWrap = false)
        {
            return toJObject(_itemValues, wrapAsArray, overrideDefaultWrap);
        }

        public DictionaryValueDictionaryEntry ConvertToDictionaryEntry()
        {
            var jObj = ToJObject(false, true);
            return new DictionaryValueDictionaryEntry(jObj as JObject);
        }
    }
}
