/*
 * Describes a client whose equality and hash code depend only on Name, so Id, Label and
 * IsInherited never affect comparisons.
 */
namespace alnevan.galnelio.kpi.domain.admin.clients;

using System;

public class ClientInfo : IEquatable<ClientInfo>
{
    public long? Id { get; set; }
    public string  Name { get; set; }
    public string  Label { get; set; }
    public bool IsInherited { get; set; }

    public bool Equals(ClientInfo other)
    {
        if (other == null)
            return false;

        if (this == other)
            return true;

        if (Name == other.Name)
            return true;

        return false;
    }

    public override int GetHashCode()
    {
        // A null Name hashes to 0, and two instances with null names compare equal.
        return Name?.GetHashCode() ?? 0;
    }
}
