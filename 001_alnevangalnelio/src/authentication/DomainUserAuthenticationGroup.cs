/*
 * Plain data holder combining an authentication-domain flag, an optional group id and a list of
 * authentication groups that starts empty.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.authentication
{
	public class DomainUserAuthenticationGroup
	{
		public bool IsAuthenticationDomain { get; set; }

		public long? AuthenticationGroupId { get; set; }

		public List<AuthenticationGroup> AuthenticationGroups { get; set; }

		public DomainUserAuthenticationGroup()
		{
			AuthenticationGroups = new List<AuthenticationGroup>();
		}

	}
}
