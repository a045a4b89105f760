/*
 * Holds the name of a credential configuration in a property collection. The parameterless
 * constructor uses the property name "Authorization", while the string constructor lets callers
 * choose the name. The setter returns the same instance so that calls can be chained.
 */
namespace alnevan.galnelio.hub.definition;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;

public class Authorization : Propertied
{
    public String CredentialConfiguration()
    {
        return Properties.String(Names.CredentialConfiguration);
    }

    public Authorization CredentialConfiguration(String name)
    {
        Properties.String(Names.CredentialConfiguration, name);

        return this;
    }

    public Authorization() : base(Names.Authorization)
    {
    }

    public Authorization(String name)
        : base(name)
    { }

    public Authorization(PropertyCollection propertyCollection)
        : base(propertyCollection)
    { }

    private static class Names
    {
        public const String Authorization = "Authorization";
        public const String CredentialConfiguration = "CredentialConfiguration";
    }
}
