/*
 * Property-backed record of a user's testing flags, holding only CanImpersonate, which is read
 * with a nullable getter and set with a chainable setter.
 */
namespace alnevan.galnelio.kpi.domain.admin.user;

using alnevan.galnelio.property;

public class TestingInfo : Propertied
{
    public TestingInfo() : base("ImpersonateInfo")
    {
    }

    public TestingInfo(PropertyCollection properties) : base(properties)
    {
    }

    public bool? CanImpersonate()
    {
        return Properties.BoolOrDefault("CanImpersonate");
    }

    public TestingInfo CanImpersonate(bool? canImpersonate)
    {
        Properties.Bool("CanImpersonate", canImpersonate);
        return this;
    }
}
