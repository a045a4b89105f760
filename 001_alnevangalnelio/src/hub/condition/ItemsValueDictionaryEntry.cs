/*
 * Wraps a list of value maps, one per item, as a single dictionary entry; its string form is the
 * fixed text Dictionary whatever the contents.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.condition
{
    public class ItemsValueDictionaryEntry : ValueDictionaryEntry
    {

        public override string GetStringValue()
        {
            return "Dictionary";
        }

        public List<Dictionary<string, ValueDictionaryEntry>> ItemDictionaries { get; protected set; }

        public ItemsValueDictionaryEntry(List<Dictionary<string, ValueDictionaryEntry>> itemDictionaries)
        {
            ItemDictionaries = itemDictionaries;
        }
    }
}
