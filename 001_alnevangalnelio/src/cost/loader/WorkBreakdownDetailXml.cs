/*
 * Names for work breakdown details. It repeats the item class's four field names, adds EntityId,
 * and defines WorkBreakdownDetailItems with the same text as WorkBreakdownDetailItemXml.
 */
namespace alnevan.galnelio.cost.loader
{
  public static class WorkBreakdownDetailXml
  {
    public const string WorkBreakdownDetails = "WorkBreakdownDetails";
    public const string WorkBreakdownDetail = "WorkBreakdownDetail";

    public const string Label = "Label";
    public const string Value = "Value";
    public const string EntityDefName = "EntityDefName";
    public const string EntityId = "EntityId";
    public const string DetailType = "DetailType";

    public const string WorkBreakdownDetailItems = "WorkBreakdownDetailItems";
  }
}
