/*
 * Flag set for persist phases: PrePersist is 1, PostPersist 2, both together 3.
 */
using System;

namespace alnevan.galnelio.hub.behavior {
  [Flags]
  public enum PersistPhase {
    None = 0,
    PrePersist = 1,
    PostPersist = 2
  }
}
