/*
 * Lock actions for files; unset means Default, neither lock nor unlock.
 */
namespace alnevan.galnelio.hub.definition {
  public enum FileLockAction {
    Default,
    Lock,
    Unlock
  }
}
