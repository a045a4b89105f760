/*
 * Holds the company matches returned by the company resolve call.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.onboarding.quickaction
{
    public class CompanyList
	{
		public List<CompanyPersonInfo> Items;
	}
}
