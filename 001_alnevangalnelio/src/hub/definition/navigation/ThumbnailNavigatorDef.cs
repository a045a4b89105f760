/*
 * Thumbnail navigator definition whose settings live in the inherited property collection. Each
 * getter reads a key, and each setter writes the same key and returns this for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.navigation
{
  [Bindable(true)]
  public class ThumbnailNavigatorDef : ItemNavigatorDef
  {
    [Bindable(true)]
    public bool AllowCaching() => Properties.BoolOrDefault("AllowCaching", false).Value;

    public ThumbnailNavigatorDef AllowCaching(bool allowCaching)
    {
      Properties.Bool("AllowCaching", allowCaching);
      return this;
    }

    [Bindable(true)]
    [PathEditor]
    public virtual string Path() => Properties.String("Path");

    public ThumbnailNavigatorDef Path(string path)
    {
      Properties.String("Path", path);
      return this;
    }

    /// <summary>
    /// The parameterless form names the collection "Thumbnail", the name ItemNavigatorDefFactory
    /// matches to rebuild this type.
    /// </summary>
    public ThumbnailNavigatorDef() : base("Thumbnail")
    {
    }

    public ThumbnailNavigatorDef(PropertyCollection properties) : base(properties)
    {
    }
  }
}
