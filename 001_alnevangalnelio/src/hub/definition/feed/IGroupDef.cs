/*
 * Feed group definition: ordered expressions, groupings and series groupings, plus a condition.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.feed.expression;
using alnevan.galnelio.hub.query.grouping;

namespace alnevan.galnelio.hub.definition.feed {
  public interface IGroupDef {
    IOrdered<Expression> Expressions();
    IOrdered<Grouping> Groupings();
    IOrdered<Grouping> SeriesGroupings();
    /// <summary>
    /// Lets callers test for series groupings apart from reading them.
    /// </summary>
    bool HasSeriesGroupings();
    Condition Condition();
  }
}
