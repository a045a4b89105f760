/*
 * Items-field counterpart of Integer that adds no settings and passes the name Integer to its base
 * when created empty.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class IntegerItemsField : ItemsField<IntegerItemsField>
{
  private static class Names
  {
    public const string Integer = nameof(Integer);
  }


  public IntegerItemsField() : base(Names.Integer)
  {
  }

  public IntegerItemsField(PropertyCollection properties) : base(properties)
  {
  }
}
