/*
 * Base for typed projections that map a value from one path (From) to another (To), optionally
 * guarded by a single condition, plus a collection that rebuilds concrete projections by their
 * PropertyName. From and To sit directly in the property collection. The condition is held in a
 * ConditionCollection over a nested "Condition" section, which onPropertiesSet reattaches when
 * existing properties are loaded.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.projection
{
  public abstract class Projection : Propertied
  {
    /// <summary>
    /// Stays null until a condition is set or a stored "Condition" section is found; every
    /// condition read and write goes through it.
    /// </summary>
    private ConditionCollection _conditions = null;

    [Bindable(true)]
    [PathEditor]
    public string To() => Properties.String("To");

    public Projection To(string to)
    {
      Properties.String("To", to);
      return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string From() => Properties.String("From");

    public Projection From(string from)
    {
      Properties.String("From", from);
      return this;
    }

    [Bindable(true)]
    public Condition Condition() => _conditions?.FirstOrDefault();

    public Projection Condition(Condition condition)
    {
      // Clearing first keeps at most one condition, and passing null removes the current one.
      _conditions?.Clear();

      if (condition != null)
      {
        if (_conditions == null)
        {
          // The nested "Condition" section is created lazily, on the first non-null condition.
          _conditions = new ConditionCollection(Properties.New("Condition"));
        }

        _conditions.Add(condition);
      }

      return this;
    }

    public Projection(string name) : base(name) { }

    public Projection(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// Rebuilds _conditions from a stored "Condition" section, when one exists, so a projection
    /// loaded from properties reports its condition.
    /// </summary>
    protected override void onPropertiesSet()
    {
      var properties = Properties.Properties("Condition");

      if (properties != null)
      {
        _conditions = new ConditionCollection(properties);
      }
    }
  }

  public class ProjectionCollection : PropertiedCollection<Projection>
  {
    public ProjectionCollection(string name) : base(name, createProjection) { }

    public ProjectionCollection(PropertyCollection properties) : base(properties, createProjection) { }

    /// <summary>
    /// Each ProjectionType constant maps to its matching class. An unknown name returns null, so a
    /// new projection type needs a case here.
    /// </summary>
    private static Projection createProjection(PropertyCollection properties)
    {
      var name = properties.PropertyName;

      switch (name)
      {
        case ProjectionType.Boolean:

          return new Boolean(properties);

        case ProjectionType.Integer:

          return new Integer(properties);

        case ProjectionType.Text:

          return new Text(properties);

        case ProjectionType.Number:

          return new Number(properties);

        case ProjectionType.Date:

          return new Date(properties);

        case ProjectionType.DateTime:

          return new DateTime(properties);

        case ProjectionType.Time:

          return new Time(properties);
      }

      return null;
    }
  }
}
