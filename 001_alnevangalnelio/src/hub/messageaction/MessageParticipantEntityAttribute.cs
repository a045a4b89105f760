/*
 * Supplies the thirteen string keys for participant attributes as named constants, plus an All
 * array listing them. Each constant's value is its own name, so a key is the same whether written
 * as the constant or as the literal.
 */
using System;

namespace alnevan.galnelio.hub.messageaction
{
	public static class MessageParticipantEntityAttribute
	{
		public const string Type = "Type";
		public const string GroupId = "GroupId";
		public const string GroupName = "GroupName";
		public const string GroupPartitionId = "GroupPartitionId";
		public const string Email = "Email";
		public const string CommunityContactKey = "CommunityContactKey";
		public const string LocalContactKey = "LocalContactKey";
		public const string Label = "Label";
		public const string DomainKey = "DomainKey";
		public const string PersonalDomainKey = "PersonalDomainKey";
		public const string Contact = "Contact";
		public const string FirstName = "FirstName";
		public const string LastName = "LastName";

		private static string[] _all;

		/// <summary>
		/// Returns one array instance built once by the static constructor, so writing into it
		/// changes what every later caller sees.
		/// </summary>
		public static string[] All
		{
			get
			{
				return _all;
			}
		}

		static MessageParticipantEntityAttribute()
		{
			_all = new string[]
			{
				Type,
				GroupId,
				GroupName,
				GroupPartitionId,
				Email,
				CommunityContactKey,
				LocalContactKey,
				Label,
				DomainKey,
				PersonalDomainKey,
				Contact,
				FirstName,
				LastName
			};
		}
	}
}
