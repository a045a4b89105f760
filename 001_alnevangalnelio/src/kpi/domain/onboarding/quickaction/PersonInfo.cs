/*
 * Describes a contact returned by resolving an email address: names, identifiers, photo, linked
 * company and resolution status.
 */
using System;
using alnevan.galnelio.@file;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.kpi.domain.onboarding.quickaction
{
    public class PersonInfo
	{   
		public long ContactId { get; set; }
		public string EmailAddress { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public Guid PersonId { get; set; }
		public CompanyPersonInfo Company { get; set; }
		public EntityKey Key { get;set; }
		public FileItem PersonPhoto { get; set; }
		public ResolvedStatus Status { get; set; }

		public PersonInfo()
		{
			// A new instance starts in this state until the reply or a caller assigns another
			// status.
			Status = ResolvedStatus.Unknow;
		}
    }
}
