/*
 * Text projection, named by ProjectionType.Text so ProjectionCollection can recreate it.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.projection
{
  public class Text : Projection
  {
    public Text() : base(ProjectionType.Text) { }

    public Text(PropertyCollection properties) : base(properties) { }
  }
}
