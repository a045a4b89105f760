/*
 * Names for work breakdown detail items: a plural and a singular container name, plus four field
 * names equal to their members.
 */
namespace alnevan.galnelio.cost.loader
{
  public static class WorkBreakdownDetailItemXml
  {
    public const string WorkBreakdownDetailItems = "WorkBreakdownDetailItems";
    public const string WorkBreakdownDetailItem = "WorkBreakdownDetailItem";

    public const string Label = "Label";
    public const string Value = "Value";
    public const string EntityDefName = "EntityDefName";
    public const string DetailType = "DetailType";
  }
}
