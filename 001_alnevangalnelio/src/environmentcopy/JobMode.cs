/*
 * Enum of job directions; Export is 0, the default value.
 */
namespace alnevan.galnelio.environmentcopy
{
  public enum JobMode
  {
    Export,
    Import
  }
}
