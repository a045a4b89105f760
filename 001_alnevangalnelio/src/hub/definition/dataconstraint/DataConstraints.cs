/*
 * String names of data constraints; Unique is the only one.
 */
namespace alnevan.galnelio.hub.definition.dataconstraint {
  public static class DataConstraints {
    public const string Unique = "Unique";
  }
}
