/*
 * Data contract describing one published EULA: its identifier, publication date, content, version,
 * name and active flag, each serialized as a data member.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.eula
{
	[DataContract]
	public class PlatformEula
	{
		[DataMember]
		public long EulaId
		{
			get;
			set;
		}	//EulaId

		[DataMember]
		public DateTime PublishedDate
		{
			get;
			set;
		}	//PublishedDate

		[DataMember]
		public string Content
		{
			get;
			set;
		}	//Content

		[DataMember]
		public int Version
		{
			get;
			set;
		}	//Version


		[DataMember]
		public string Name
		{
			get;
			set;
		}	//Name

		[DataMember]
		public bool IsActive
		{
			get;
			set;
		}	//IsActive
	}
}
