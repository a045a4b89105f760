/*
 * Declares the footer visual, a Visual named and typed Footer, which the IsCollection attribute
 * marks with an empty type list and a filter of items fields, tabs, radio buttons and view
 * definitions.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual.items;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
[IsCollection(new Type[] { }, CollectionFilterTypes = new[] { typeof(IItemsField), typeof(Tab), typeof(RadioButton), typeof(ViewDef) })]
public class Footer : Visual<Footer>
{
  private static class Names
  {
    public const string Footer = nameof(Footer);
  }

  public Footer() : base(Names.Footer)
  {
  }

  public Footer(PropertyCollection properties) : base(properties)
  {
  }

  public override string Type => Names.Footer;
}
