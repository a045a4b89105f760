/*
 * Name strings for lookup-list XML. Most equal their identifiers, but LookupListId and
 * AttributeGroups hold dotted paths, such as "alnevan_LookupListValue.LookupList.Id", and must be
 * used as whole strings.
 */
using System;

namespace alnevan.galnelio.entity.data.lookup
{
    public static class LookupListXml
    {
        public const string Id = "Id";
        public const string LookupList = "LookupList";
        public const string LookupLists = "LookupLists";
        public const string LookupListId = "alnevan_LookupListValue.LookupList.Id";
        public const string LookupListValues = "LookupListValues";
        public const string PartitionId = "PartitionId";
        public const string Value = "Value";
        public const string Version = "Version";
        public const string ChildLevels = "ChildLevels";
        public const string AttributeGroups = "LookupList.AttributeGroups";
    }
}
