/*
 * Culture commands: GetList is 0 and ApplyLabels is 1 by implicit increment.
 */
namespace alnevan.galnelio.culture
{
  public enum CultureCommand
  {
    GetList = 0,
    ApplyLabels,
  }
}
