/*
 * Data contract that pairs a numeric domain id with an app name and a list of extensions, which
 * starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.App
{
    [DataContract]
    public class AppDomainPair
    {
        [DataMember]
        public long DomainId { get; set; }

        [DataMember]
        public string AppName { get; set; }

		[DataMember]
		public List<String> Extensions { get;  set; } = new List<string>();
    }
}
