/*
 * Two summary rollup modes, Default at 0 and CalculateAndSum at 1.
 */
namespace alnevan.galnelio.cost.feature
{
  public enum SummaryRollupMode
  {
    Default = 0,
    CalculateAndSum = 1,
  }
}
