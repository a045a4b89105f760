/*
 * Update section of a document request, holding an optional Mapper both as a field and as a nested
 * "Mapper" property collection.
 */
using alnevan.galnelio.hub.definition.mapper;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.request
{
  [Bindable(true)]
  public class DocumentUpdate : Propertied
  {
    internal static class Names
    {
      public const string Update = "Update";

      public const string Mapper = "Mapper";
    }

    private Mapper _mapper = null;

    [Bindable(true)]
    public Mapper Mapper() => _mapper;

    public DocumentUpdate Mapper(Mapper mapper)
    {
      // Writes the nested section from the mapper's properties, or removes it when the mapper is
      // null, then caches the same object for the getter.
      Properties.Properties(Names.Mapper, mapper != null ? mapper.Properties : null);
      _mapper = mapper;
      return this;
    }

    public DocumentUpdate() : base(Names.Update) { }

    public DocumentUpdate(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      // A stored "Mapper" section is wrapped in a new Mapper; without one, _mapper stays null.
      var properties = Properties.Properties(Names.Mapper);

      if (properties != null)
      {
        _mapper = new Mapper(properties);
      }
    }
  }
}
