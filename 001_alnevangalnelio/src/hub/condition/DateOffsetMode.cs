/*
 * Direction of a date offset; the default value is Add.
 */
namespace alnevan.galnelio.hub.condition {
  public enum DateOffsetMode {
    Add,
    Subtract
  }
}
