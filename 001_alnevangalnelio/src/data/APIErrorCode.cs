/*
 * API error codes. Schema errors fall in the block 1000 to 1099, and Unknown shares the block's
 * first value. APIErrorGeneral is 1100 and DataSourcePermissionDenied is 1110.
 */
namespace alnevan.galnelio.data
{
  public static class APIErrorCode
  {
    public const int APIErrorGeneral = 1100;

    public const int APISchemaErrorBlockBegin = 1000;
    public const int APISchemaErrorBlockEnd = 1099;
    public const int APISchemaErrorUnknown = 1000;
    public const int APISchemaErrorExceedsMaxSize = 1001;
    public const int APISchemaErrorIncorrectFormat = 1002;

    public const int DataSourcePermissionDenied = 1110;
  }
}
