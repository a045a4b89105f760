/*
 * Names for culture lists and their values. Most equal their member names, except CultureListId,
 * whose value is a three-part dotted path rather than a single word.
 */
namespace alnevan.galnelio.culture
{
  public static class CultureListXml
  {
    public const string Description = "Description";
    public const string Id = "Id";
    public const string KeyField = "KeyField";
    public const string Label = "Label";

    public const string CultureList = "CultureList";
    public const string CultureListId = "alnevan_CultureListValue.CultureList.Id";
    public const string CultureLists = "CultureLists";

    public const string CultureListValues = "CultureListValues";
    public const string Name = "Name";
    public const string PartitionId = "PartitionId";
    public const string Value = "Value";
    public const string Version = "Version";
    public const string DisplayOrder = "DisplayOrder";
  }
}
