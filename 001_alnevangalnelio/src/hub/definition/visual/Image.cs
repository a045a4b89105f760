/*
 * Image field definition that keeps one setting, a static image URI string, in its property
 * collection and reports the type name Image.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class Image : Field<Image>
{
  [Bindable(true)]
  public String StaticImageUri()
  {
    // Returns whatever string is stored under StaticImageUri, since no default is supplied here.
    return Properties.String(Names.StaticImageUri);
  }

  public Image StaticImageUri(string staticImageUri)
  {
    Properties.String(Names.StaticImageUri, staticImageUri);
    return this;
  }

  public override string Type => Names.Image;

  private static class Names
  {
    public const string Image = nameof(Image);
    public const string StaticImageUri = nameof(StaticImageUri);
  }

  public Image() : base(Names.Image)
  {
  }

  public Image(PropertyCollection properties) : base(properties)
  {
  }
}
