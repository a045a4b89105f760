/*
 * Items-field counterpart of Image that adds no settings and only passes the name Image to its
 * base when created empty.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class ImageItemsField : ItemsField<ImageItemsField>
{
  private static class Names
  {
    public const string Image = nameof(Image);
  }


  public ImageItemsField() : base(Names.Image)
  {
  }

  public ImageItemsField(PropertyCollection properties) : base(properties)
  {
  }
}
