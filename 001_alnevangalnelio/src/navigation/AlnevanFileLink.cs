/*
 * Describes a link between files as named values in the inherited property collection. Typed
 * getters read the values back with defaults, and setters write them and return the link so calls
 * can be chained. The Names constants are the property keys, and the first one is the collection
 * name of this link type.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.navigation
{
    public class AlnevanFileLink : AlnevanLink
    {
        public static class Names
        {
            public const string AlnevanFileLink = "AlnevanFileLink";
            public const string PartitionId = "PartitionId";
            public const string HyperLinkValue = "HyperLinkValue";
            public const string TargetFileId = "TargetFileId";
            public const string CurrentFileId = "CurrentFileId";
            public const string CurrentPartitionId = "CurrentPartitionId";
            public const string CurrentEntityDef = "CurrentEntityDef";
            public const string NavigationPage = "NavigationPage";
        }
        /// <summary>
        /// Reads 0 when the key is absent, so an unset partition and partition 0 look the same to
        /// callers.
        /// </summary>
        public long PartitionId() { return Properties.LongOrDefault(Names.PartitionId ) ?? 0; }

        /// <summary>
        /// Every setter here except NavigationPage returns AlnevanFileLink, so a chain such as
        /// PartitionId(1).TargetFileId(2) keeps the file-link members available.
        /// </summary>
        public AlnevanFileLink PartitionId(long id)
        {
            Properties.Long(Names.PartitionId, id);
            return this;
        }
        public long CurrentPartitionId() { return Properties.LongOrDefault(Names.CurrentPartitionId) ?? 0; }

        public AlnevanFileLink CurrentPartitionId(long id)
        {
            Properties.Long(Names.CurrentPartitionId, id);
            return this;
        }
        public long CurrentFileId() { return Properties.LongOrDefault(Names.CurrentFileId ) ?? 0; }

        public AlnevanFileLink CurrentFileId(long id)
        {
            Properties.Long(Names.CurrentFileId, id);
            return this;
        }
        
        public long TargetFileId() { return Properties.LongOrDefault(Names.TargetFileId) ?? 0; }

        public AlnevanFileLink TargetFileId(long id)
        {
            Properties.Long(Names.TargetFileId, id);
            return this;
        }
        
        /// <summary>
        /// Returns whatever Properties.String gives for a missing key; unlike the numeric getters,
        /// no default is applied here.
        /// </summary>
        public string HyperLinkValue() {
            return Properties.String(Names.HyperLinkValue);
        }

        public AlnevanFileLink HyperLinkValue(string hyperLinkValue) {
            Properties.String(Names.HyperLinkValue, hyperLinkValue);
            return this;
        }
        
        public string CurrentEntityDef() { return Properties.String(Names.CurrentEntityDef); }
        // This is used to get the entity def for "CurrentPartitionId, CurrentFileId"
        public AlnevanFileLink CurrentEntityDef(string linkHint){
            Properties.String(Names.CurrentEntityDef, linkHint);
            return this;
        }
        /// <summary>
        /// Uses the same "NavigationPage" key as AlnevanPageLink.NavigationPage, and returns 0 when
        /// unset.
        /// </summary>
        public int NavigationPage() { return Properties.IntOrDefault(Names.NavigationPage) ?? 0; }

        /// <summary>
        /// Returns the base type, unlike the other setters, so chaining after this call loses the
        /// AlnevanFileLink members.
        /// </summary>
        public AlnevanLink NavigationPage(int page)
        {
            Properties.Int(Names.NavigationPage, page);
            return this;
        }

        /// <summary>
        /// The name passed to the base must stay equal to Names.AlnevanFileLink, because
        /// AlnevanLinkCollection picks the subtype by that name.
        /// </summary>
        public AlnevanFileLink() : base(Names.AlnevanFileLink) { }

        /// <summary>
        /// Wraps an existing property collection, as AlnevanLinkCollection does when it rebuilds
        /// links; the collection name is not checked here.
        /// </summary>
        public AlnevanFileLink(PropertyCollection properties) : base(properties) { }



    }
}
