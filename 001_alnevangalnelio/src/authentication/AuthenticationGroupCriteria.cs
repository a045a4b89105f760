/*
 * Stores criteria that link to an authentication group by id, with a sort order and a username
 * suffix, under string keys in the Properties bag. Setters return this for chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.authentication
{
	public class AuthenticationGroupCriteria : Propertied
	{
		public AuthenticationGroupCriteria() : base("AuthenticationGroupCriteria") { }

		public AuthenticationGroupCriteria(PropertyCollection properties) : base(properties) { }

		public long? Id()
		{
			return Properties.LongOrDefault( "Id" );
		}

		public AuthenticationGroupCriteria Id( long? id )
		{
			Properties.Long( "Id", id );
			return this;
		}

		public long AuthenticationGroupId()
		{
			// The fallback of 0 plus GetValueOrDefault means a missing or null id reads as 0
			// rather than null.
			return Properties.LongOrDefault( "AuthenticationGroupId", 0 ).GetValueOrDefault();
		}

		public AuthenticationGroupCriteria AuthenticationGroupId( long authenticationGroupId )
		{
			Properties.Long( "AuthenticationGroupId", authenticationGroupId );
			return this;
		}

		public int SortOrder()
		{
			// Same pattern as AuthenticationGroupId: a missing sort order reads as 0.
			return Properties.IntOrDefault( "SortOrder", 0 ).GetValueOrDefault();
		}

		public AuthenticationGroupCriteria SortOrder( int sortOrder )
		{
			Properties.Long( "SortOrder", sortOrder);
			return this;
		}

		public string UsernameSuffix()
		{
			return Properties.String( "UsernameSuffix" );
		}

		public AuthenticationGroupCriteria UsernameSuffix( string usernameSuffix )
		{
			Properties.String( "UsernameSuffix", usernameSuffix );
			return this;
		}
	}
}
