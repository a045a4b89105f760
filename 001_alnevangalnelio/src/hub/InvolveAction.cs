/*
 * Two-way choice whose zero value, and so its default, is Involve.
 */
namespace alnevan.galnelio.hub {
  public enum InvolveAction {
    Involve,
    DoNotInvolve
  }
}
