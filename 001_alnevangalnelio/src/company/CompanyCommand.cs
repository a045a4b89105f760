namespace alnevan.galnelio.company
{
	/// <summary>
	/// Command types that can be executed for a community company via Gherkin scripting.
	/// </summary>
	public enum CompanyCommand
	{
        /// <summary>
        /// None = 0; the commands follow in declaration order.
        /// </summary>
        None = 0,
        AddCompany ,
        MatchCompanies,
		UnMatchCompanies,
		AddDomainCompany,
        RemoveDomainCompany,
		GlobalSearchCompanies,
		GetDomainCompanyByCommunityCompanyKey,
	}
}
