namespace alnevan.galnelio.address;
#pragma warning disable CA1707

public static class AddressEntityDef
{
    /// <summary>
    /// Entity definition names take the form app name, a dot, then the entity name. This one is the
    /// Address entity in the alnevan_Address app.
    /// </summary>
    public const string Address = "alnevan_Address.Address";
}
