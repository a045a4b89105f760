/*
 * Assert mode, checking a condition true or false; defaults to ConditionIsTrue.
 */
namespace alnevan.galnelio.hub.definition.directive {
  public enum AssertMode {
    ConditionIsTrue,
    ConditionIsFalse
  }
}
