/*
 * Carries one company's display details, logo file, identifiers and resolution status. CompanyList
 * holds a list of these, and PersonInfo links one as the person's company.
 */
using alnevan.galnelio.@file;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.kpi.domain.onboarding.quickaction
{
    public class CompanyPersonInfo
	{                
		public string ShortLabel { get; set; }
        public string City { get; set; }
        public FileItem Logo { get; set; }
		public string WebSite { get; set;}
		public string StateProvince { get; set; }
		public string CompanyOverview { get; set; }
		public long Id { get; set; }
		public EntityKey Key { get; set; }
		public ResolvedStatus Status { get; set; }
		public bool IsDomainCompany { get; set; }
	}
}
