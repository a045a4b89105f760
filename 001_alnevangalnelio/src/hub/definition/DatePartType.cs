/*
 * Date parts day, month and year; defaults to Day.
 */
namespace alnevan.galnelio.hub.definition {
  public enum DatePartType {
    Day,
    Month,
    Year
  }
}
