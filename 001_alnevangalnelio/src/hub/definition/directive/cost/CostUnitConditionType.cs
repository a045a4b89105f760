/*
 * Cost unit comparison kinds, named like some data condition kinds; defaults to EqualTo.
 */
namespace alnevan.galnelio.hub.definition.directive.cost {
  public enum CostUnitConditionType {
    EqualTo,
    NotEqualTo,
    LessThan,
    LessThanOrEqualTo,
    GreaterThan,
    GreaterThanOrEqualTo,
    HasValue,
    HasNoValue,
    IsDistinct
  }
}
