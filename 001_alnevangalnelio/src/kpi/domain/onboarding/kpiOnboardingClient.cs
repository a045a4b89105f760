/*
 * Calls host-domain onboarding endpoints: invitation template management within a project, contact
 * and company lookups, and inviting a new person. Template calls put projectId, and where needed
 * invitationTemplateId, into the route path. They use Post for changes (create, save, delete,
 * disable, enable) and Get for reads (get, list). Lookups place the search text into a path
 * segment and read the reply as PersonInfo or CompanyList. Every method except InviteNewPerson
 * awaits its call; InviteNewPerson returns the task straight from the service call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.onboarding;
using alnevan.galnelio.kpi.domain.onboarding.quickaction;

namespace alnevan.galnelio.kpi.domain.onboarding
{
    public class kpiOnboardingClient : kpiClient
    {
		public kpiOnboardingClient(kpiClient parent) : base(parent)
		{ }

		public async Task<InvitationTemplate> CreateTemplate(
			long projectId,
			string name)
		{
			// The template name is supplied only through the path. No body is posted, and the
			// created InvitationTemplate is read from the service reply.
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/onboarding/templates/create/{name=name}");

			routeHandler.AddRouteValue("projectId", projectId);
			routeHandler.AddRouteValue("name", name);

			return await CreateServiceCall(routeHandler).Post<InvitationTemplate>();
		}

		public async Task<InvitationTemplate> SaveTemplate(
			long projectId,
			long invitationTemplateId,
			string name,
			bool isEnabled)
		{
			// Both the name and the enabled flag travel as path values, so one call renames the
			// template and sets its enabled state together.
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/save/{name=name}/{isEnabled=isEnabled}");

			routeHandler.AddRouteValue("projectId", projectId);
			routeHandler.AddRouteValue("invitationTemplateId", invitationTemplateId);
			routeHandler.AddRouteValue("name", name);
			routeHandler.AddRouteValue("isEnabled", isEnabled);

			return await CreateServiceCall(routeHandler).Post<InvitationTemplate>();
		}

		public async Task<InvitationTemplate> GetTemplate(
			long projectId,
			long invitationTemplateId)
		{
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/get");

			routeHandler.AddRouteValue("projectId", projectId);
			routeHandler.AddRouteValue("invitationTemplateId", invitationTemplateId);

			return await CreateServiceCall(routeHandler).Get<InvitationTemplate>();
		}

		public async Task<bool> DeleteTemplate(
			long projectId,
			long invitationTemplateId)
		{
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/delete");

			routeHandler.AddRouteValue("projectId", projectId);
			routeHandler.AddRouteValue("invitationTemplateId", invitationTemplateId);

			// Delete, disable and enable all post with no body and read back a bool from the
			// service.
			return await CreateServiceCall(routeHandler).Post<bool>();
		}

		public async Task<IEnumerable<InvitationTemplate>> ListTemplates(long projectId)
		{
			// Only projectId is set here, since the list route has no template id segment.
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/onboarding/templates/list");

			routeHandler.AddRouteValue("projectId", projectId);

			return await CreateServiceCall(routeHandler).Get<IEnumerable<InvitationTemplate>>();
		}

		public async Task<bool> DisableTemplate(
			long projectId,
			long invitationTemplateId)
		{
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/disable");

			routeHandler.AddRouteValue("projectId", projectId);
			routeHandler.AddRouteValue("invitationTemplateId", invitationTemplateId);

			return await CreateServiceCall(routeHandler).Post<bool>();
		}

		public async Task<bool> EnableTemplate(
			long projectId,
			long invitationTemplateId)
		{
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/enable");

			routeHandler.AddRouteValue("projectId", projectId);
			routeHandler.AddRouteValue("invitationTemplateId", invitationTemplateId);

			return await CreateServiceCall(routeHandler).Post<bool>();
		}


		/// <summary>
		/// Resolves a contact by email(loosely) using the domain identity service
		/// </summary>
		/// <param name="emailAddress">A valid email address</param>
		/// <returns>Information about the contact found</returns>
		public async Task<PersonInfo> ResolveContactByEmail(string emailAddress)
		{
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/resolve/contact/{emailAddress}");

			// The address goes into the path exactly as given. It is not trimmed or checked here.
			routeHandler.AddRouteValue("emailAddress", emailAddress);

			return await CreateServiceCall(routeHandler).Get<PersonInfo>();
		}

		/// <summary>
		/// Resolves a list company names that contain the company in the name.
		/// </summary>
		/// <param name="companyName">Company string to search for</param>
		/// <returns>List of companies based on the input</returns>
		public async Task<CompanyList> Resolve(string companyName)
		{
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/resolve/company/{companyName}");

			routeHandler.AddRouteValue("companyName", companyName);

			return await CreateServiceCall(routeHandler).Get<CompanyList>();
		}

		/// <summary>
		/// Invites a new person to a project.
		/// </summary>
		/// <param name="request">All that is needed to invite the person</param>
		/// <returns>SUCCESS</returns>
		public Task<String> InviteNewPerson(InviteNewPersonRequest request)
		{
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/invite/person");

			// The request object is sent as the post body, and the string reply is passed back
			// unchanged.
			return CreateServiceCall(routeHandler).Post<string, InviteNewPersonRequest>(request);
		}
	}
}
