/*
 * Property-backed reference to another entity: its type name, id and short label, each read from
 * and written to the Properties bag through chainable setters.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.discussion
{
  public class EntityInfo : Propertied
  {
    public string EntityDef()
    {
      return Properties.String("EntityDef");
    } // method

    public EntityInfo EntityDef(string entityDef)
    {
      Properties.String("EntityDef", entityDef);
      return this;
    } // method

    /// <summary>
    /// Null when no Id has been stored.
    /// </summary>
    public long? Id()
    {
      return Properties.LongOrDefault("Id", null);
    } // method

    public EntityInfo Id(long? id)
    {
      Properties.Long("Id", id);
      return this;
    } // method

    public string ShortLabel()
    {
      return Properties.String("ShortLabel");
    } // method

    public EntityInfo ShortLabel(string shortLabel)
    {
      Properties.String("ShortLabel", shortLabel);
      return this;
    } // method

    public EntityInfo()
      : base(nameof(EntityInfo)) { }

    public EntityInfo(PropertyCollection properties)
      : base(properties) { }
  } // class
} // namespace
