/*
 * Stores a package's catalog record (id, domain id, name, label, system and invitation flags)
 * together with the package itself as XML text in Content. ToPackage parses Content into a
 * PropertyCollection and wraps it in a Package. Each nullable field is read with a null default,
 * so an absent value reads as null, and each setter returns this for chaining. Create is the item
 * factory that PackageDefinitionCollection uses.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;

using alnevan.galnelio.property;

namespace alnevan.galnelio.package
{
  public class PackageDefinition : Propertied
  {
    #region Constructors
    public PackageDefinition()
      : base(Names.PackageDefinition)
    {
    }

    public PackageDefinition(PropertyCollection properties)
      : base(properties)
    {
    }
    #endregion

    /// <summary>
    /// Passing null as the default makes an absent Id read as null instead of a number; DomainId
    /// works the same way.
    /// </summary>
    public long? Id()
    {
      return Properties.LongOrDefault(Names.Id, null);
    }

    public PackageDefinition Id(long? id)
    {
      Properties.Long(Names.Id, id);
      return this;
    }

    public long? DomainId()
    {
      return Properties.LongOrDefault(Names.DomainId, null);
    }

    public PackageDefinition DomainId(long? domainId)
    {
      Properties.Long(Names.DomainId, domainId);
      return this;
    }

    public string Name()
    {
      return Properties.String(Names.Name);
    }

    public PackageDefinition Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }

    public string Label()
    {
      return Properties.String(Names.Label);
    }

    public PackageDefinition Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    public string Content()
    {
      return Properties.String(Names.Content);
    }

    public PackageDefinition Content(string content)
    {
      Properties.String(Names.Content, content);
      return this;
    }

    /// <summary>
    /// An unset flag reads as null, which keeps it apart from an explicit false.
    /// </summary>
    public bool? IsSystemPackage()
    {
      return Properties.BoolOrDefault(Names.IsSystemPackage, null);
    }

    public PackageDefinition IsSystemPackage(bool? isSystemPackage)
    {
      Properties.Bool(Names.IsSystemPackage, isSystemPackage);
      return this;
    }

    public bool? IsInvitationPackage()
    {
      return Properties.BoolOrDefault(Names.IsInvitationPackage, null);
    }

    public PackageDefinition IsInvitationPackage(bool? isInvitationPackage)
    {
      Properties.Bool(Names.IsInvitationPackage, isInvitationPackage);
      return this;
    }

    /// <summary>
    /// XElement.Parse throws when Content is null or is not well-formed XML. Each call parses the
    /// text again, so two calls return two separate Package objects.
    /// </summary>
    public Package ToPackage()
    {
      return new Package(new PropertyCollection(XElement.Parse(Content())));
    }

    /// <summary>
    /// Its signature matches the item factory PackageDefinitionCollection passes to its base.
    /// </summary>
    public static PackageDefinition Create(PropertyCollection properties)
    {
      return new PackageDefinition(properties);
    }

    /// <summary>
    /// The property names this class reads and writes.
    /// </summary>
    public static class Names
    {
      public const string Content = "Content";
      public const string DomainId = "DomainId";
      public const string Id = "Id";
      public const string IsInvitationPackage = "IsInvitationPackage";
      public const string IsSystemPackage = "IsSystemPackage";
      public const string Label = "Label";
      public const string Name = "Name";
      public const string PackageDefinition = "PackageDefinition";
    }
  }
}
