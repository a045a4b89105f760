/*
 * Property-backed result of an impersonation request, returned by kpiUserAdminClient.Impersonate.
 * It holds a username and an auth token in a PropertyCollection. Each value has a getter and a
 * same-named setter that returns this, so setters chain.
 */
namespace alnevan.galnelio.kpi.domain.admin.user;

using alnevan.galnelio.property;
using System;

public class ImpersonateInfo : Propertied
{
    public ImpersonateInfo() : base("ImpersonateInfo")
    {
    }

    public ImpersonateInfo(PropertyCollection properties) : base(properties)
    {
    }

    public string Username()
    {
        return Properties.String("Username");
    }

    public ImpersonateInfo Username(string username)
    {
        Properties.String("Username", username);
        return this;
    }

    public string AuthToken()
    {
        return Properties.String("AuthToken");
    }

    public ImpersonateInfo AuthToken(string authToken)
    {
        Properties.String("AuthToken", authToken);
        return this;
    }
}
