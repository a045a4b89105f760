/*
 * Comparison kinds for data conditions, from equality and ordering to value, attribute, link and
 * prefix tests; the zero value is Contains, not EqualTo.
 */
namespace alnevan.galnelio.hub.condition {
  public enum DataConditionType {
    Contains,
    DoesNotContain,
    EqualTo,
    NotEqualTo,
    LessThan,
    LessThanOrEqualTo,
    GreaterThan,
    GreaterThanOrEqualTo,
    HasValue,
    HasNoValue,
    IsTrue,
    IsFalse,
    IsDistinct,
    In,
    NotIn,
    WhereAny,
    WhereAll,
    HasAttribute,
    HasNoAttribute,
    HasLink,
    HasNoLink,
    StartsWith,
    EndsWith,
    IsDeleted,
    NotStartsWith,
    Link,
    RecursiveLink
  }
}
