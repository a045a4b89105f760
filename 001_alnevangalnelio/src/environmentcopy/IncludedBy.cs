/*
 * Enum of inclusion sources; UserInput is 0, the default value.
 */
namespace alnevan.galnelio.environmentcopy
{
  public enum IncludedBy
  {
    UserInput,
    DirectParent,
    IndirectSibling,
    Root
  }
}
