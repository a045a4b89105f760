/*
 * Holds a single cost error code constant, whose value is 8000.
 */
namespace alnevan.galnelio.cost
{
  public static class CostErrorCode
  {
    public const int CostErrorGeneral = 8000;
  }
}
