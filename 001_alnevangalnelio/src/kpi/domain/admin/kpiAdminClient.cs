/*
 * Entry point to the admin features. Each method builds a new child client for apps,
 * authentication, authorization, groups, licenses, calendar, clients, user, markups or analytics,
 * passing itself as parent. Nothing is cached, so every call returns a fresh instance that starts
 * from this client through the kpiClient parent constructor.
 */
namespace alnevan.galnelio.kpi.domain.admin;

using domain.admin.apps;
using domain.admin.authorization;
using domain.admin.calendar;
using domain.admin.clients;
using domain.admin.group;
using domain.admin.licenses;
using domain.admin.markups;
using domain.admin.user;
using domain.authentication;
using alnevan.galnelio.kpi.domain.admin.analytics;

public class kpiAdminClient : kpiClient
{
    public kpiAdminClient(kpiClient parent)
        : base(parent)
    {
    }

    public kpiAppsAdminClient Apps()
    {
        return new kpiAppsAdminClient(this);
    }

    public kpiAuthenticationClient Authentication()
    {
        return new kpiAuthenticationClient(this);
    }

    public kpiAuthorizationAdminClient Authorization()
    {
        return new kpiAuthorizationAdminClient(this);
    }

    public kpiGroupsAdminClient Groups()
    {
        return new kpiGroupsAdminClient(this);
    }

    public kpiLicensesAdminClient Licenses()
    {
        return new kpiLicensesAdminClient(this);
    }

    public kpiCalendarAdminClient Calendar()
    {
        return new kpiCalendarAdminClient(this);
    }

    public kpiClientsAdminClient Clients()
    {
        return new kpiClientsAdminClient(this);
    }

    public kpiUserAdminClient User()
    {
        // Target-typed new creates a kpiUserAdminClient, the declared return type, the same as the
        // explicit form used by the other methods.
        return new(this);
    }

    public kpiMarkupAdminClient Markups()
    {
        return new kpiMarkupAdminClient(this);
    }

    public kpiAnalyticsAdminClient Analytics()
    {
        return new(this);
    }
}
