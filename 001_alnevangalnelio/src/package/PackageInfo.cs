/*
 * Carries a package's summary fields (id, name, label, system and invitation flags, and domain id)
 * in a property tree rooted at the PackageInfo name. It has the same fields as PackageDefinition
 * except Content, so it describes a package without carrying its XML. Each field has an overload
 * that reads it and an overload that writes it and returns this for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.common;

namespace alnevan.galnelio.package
{
  public class PackageInfo : Propertied
  {
    #region Constructors
    /// <summary>
    /// Starts a new, empty tree; the constructor below wraps an existing one instead.
    /// </summary>
    public PackageInfo()
      : base(Names.PackageInfo)
    {
    }

    public PackageInfo(PropertyCollection properties)
      : base(properties)
    {
    }
    #endregion

    /// <summary>
    /// The nullable reads pass null as their default, so an absent Id, DomainId or flag reads as
    /// null rather than 0 or false.
    /// </summary>
    public long? Id()
    {
      return Properties.LongOrDefault(Names.Id, null);
    }

    public PackageInfo Id(long? id)
    {
      Properties.Long(Names.Id, id);
      return this;
    }

    public string Name()
    {
      return Properties.String(Names.Name);
    }

    public PackageInfo Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }

    public string Label()
    {
      return Properties.String(Names.Label);
    }

    public PackageInfo Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    public bool? IsSystemPackage()
    {
      return Properties.BoolOrDefault(Names.IsSystemPackage, null);
    }

    public PackageInfo IsSystemPackage(bool? isSystemPackage)
    {
      Properties.Bool(Names.IsSystemPackage, isSystemPackage);
      return this;
    }

    public bool? IsInvitationPackage()
    {
      return Properties.BoolOrDefault(Names.IsInvitationPackage, null);
    }

    public PackageInfo IsInvitationPackage(bool? isInvitationPackage)
    {
      Properties.Bool(Names.IsInvitationPackage, isInvitationPackage);
      return this;
    }

    public long? DomainId()
    {
      return Properties.LongOrDefault(Names.DomainId, null);
    }

    public PackageInfo DomainId(long? domainId)
    {
      Properties.Long(Names.DomainId, domainId);
      return this;
    }

    /// <summary>
    /// The property names this class reads and writes.
    /// </summary>
    public static class Names
    {
      public const string DomainId = "DomainId";
      public const string Id = "Id";
      public const string IsInvitationPackage = "IsInvitationPackage";
      public const string IsSystemPackage = "IsSystemPackage";
      public const string Label = "Label";
      public const string Name = "Name";
      public const string PackageInfo = "PackageInfo";
    }
  }
}
