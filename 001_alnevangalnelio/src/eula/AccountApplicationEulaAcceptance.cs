/*
 * Data contract recording that an account accepted a named EULA at a given version and date; all
 * four properties are serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.eula
{
	[DataContract]
	public class AccountApplicationEulaAcceptance
	{
		[DataMember]
		public long AccountId
		{
			get;
			set;
		}	// AccountId

		[DataMember]
		public string Name
		{
			get;
			set;
		}	//Name 

		[DataMember]
		public int Version
		{
			get;
			set;
		}	//Version

		[DataMember]
		public DateTime AcceptanceDate
		{
			get;
			set;
		}	//AcceptanceDate
	}
}
