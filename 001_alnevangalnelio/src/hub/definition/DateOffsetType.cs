/*
 * Units for a date offset; note Day is the zero value.
 */
namespace alnevan.galnelio.hub.definition {
  public enum DateOffsetType {
    Day,
    Week,
    Month,
    Year,
    Minute,
    Hour
  }
}
