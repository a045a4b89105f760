/*
 * Lists six categories of error, from version conflicts to app validation failures.
 */
namespace AppRepository.Client
{
    public enum ErrorType
    {
        VersionConflict,
        DevGroupAccess,
        General,
        InvalidXml,
        ValidationInfrastructure,
        AppValidation
    }
}
