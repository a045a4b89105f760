/*
 * Describes one time zone for data-contract serialization and client-side caching: an id, display
 * text, a resource key, the standard offset from UTC and a list of Adjustment rules. The copy
 * constructor makes a deep copy, building each Adjustment anew so the cache and its source share
 * no list or rule objects.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace alnevan.galnelio.timezone
{
    [DataContract]
    public class TimeZone
    {
        [DataMember]
        public Int64 Id { get; set; }

        [DataMember]
        public string LocalizedDisplayName { get; set; }

        [DataMember]
        public string ResourceKey { get; set; }

        [DataMember]
        public TimeSpan BaseUtcOffset { get; set; }

        [DataMember]
        public List<Adjustment> Adjustments { get; set; }

        /// <summary>
        /// Used for serialization web requests.
        /// </summary>
        public TimeZone()
        {
            this.Adjustments = new List<Adjustment>();
        }

        /// <summary>
        /// Used for client side caching.
        /// </summary>
        /// <param name="copy"></param>
        public TimeZone(TimeZone copy)
        {
            this.Id = copy.Id;
            this.LocalizedDisplayName = copy.LocalizedDisplayName;
            this.ResourceKey = copy.ResourceKey;
            this.BaseUtcOffset = copy.BaseUtcOffset;
            this.Adjustments = new List<Adjustment>();
            // If the source's Adjustments list is null, the foreach throws here; the parameterless
            // constructor avoids that by starting with an empty list.
            foreach (var adjustment in copy.Adjustments)
            {
                this.Adjustments.Add(new Adjustment(adjustment));
            }
        }
    }
}
