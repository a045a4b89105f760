/*
 * Declares the header visual, a Visual named and typed Header, marked by IsCollection with an
 * empty type list and the same filter of items fields, tabs, radio buttons and view definitions as
 * Footer.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual.items;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
[IsCollection(new Type[] { }, CollectionFilterTypes = new[] { typeof(IItemsField), typeof(Tab), typeof(RadioButton), typeof(ViewDef) })]
public class Header : Visual<Header>
{
  private static class Names
  {
    public const string Header = nameof(Header);
  }

  public Header() : base(Names.Header)
  {
  }

  public Header(PropertyCollection properties) : base(properties)
  {
  }

  public override string Type => Names.Header;
}
