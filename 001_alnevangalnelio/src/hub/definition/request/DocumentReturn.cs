/*
 * Return section of a document request. It wraps an optional Mapper, kept both as a cached object
 * and as a nested "Mapper" property collection.
 */
using alnevan.galnelio.hub.definition.mapper;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.request
{
  [Bindable(true)]
  public class DocumentReturn : Propertied
  {
    internal static class Names
    {
      public const string Return = "Return";

      public const string Mapper = "Mapper";
    }

    private Mapper _mapper = null;

    [Bindable(true)]
    public Mapper Mapper() => _mapper;

    public DocumentReturn Mapper(Mapper mapper)
    {
      // Stores the mapper's own properties as the nested section, or null to clear it, then caches
      // the object so the getter agrees with the stored data.
      Properties.Properties(Names.Mapper, mapper != null ? mapper.Properties : null);
      _mapper = mapper;
      return this;
    }

    public DocumentReturn() : base(Names.Return) { }

    public DocumentReturn(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      // The cached mapper is rebuilt only when a stored "Mapper" section exists; otherwise it
      // stays null.
      var properties = Properties.Properties(Names.Mapper);

      if (properties != null)
      {
        _mapper = new Mapper(properties);
      }
    }
  }
}
