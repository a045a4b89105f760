/*
 * Turns a stored property collection into a navigator definition by reading its PropertyName;
 * "Thumbnail" is the only name recognised.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.navigation
{
  public static class ItemNavigatorDefFactory
  {
    public static ItemNavigatorDef Create(PropertyCollection properties)
    {
      var name = properties.PropertyName;

      switch (name)
      {
        case "Thumbnail":

          return new ThumbnailNavigatorDef(properties);
      }

      // Any other name returns null instead of throwing, so callers must check the result.
      return null;
    }
  }
}
