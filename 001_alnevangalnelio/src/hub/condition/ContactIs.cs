/*
 * Contact condition choices; an unset value is Default, not AlnevanUser.
 */
namespace alnevan.galnelio.hub.condition {
  public enum ContactIs {
    Default,
    AlnevanUser
  }
}
