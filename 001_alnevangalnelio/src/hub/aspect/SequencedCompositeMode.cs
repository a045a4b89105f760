/*
 * Sequenced composite modes; the zero value, Default, applies when unset.
 */
namespace alnevan.galnelio.hub.aspect {
  public enum SequencedCompositeMode {
    Default,
    Natural,
    AbsoluteValue
  }
}
