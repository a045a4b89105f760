/*
 * Two time conversion directions; an unset value means LocalToUtc, zero.
 */
namespace alnevan.galnelio.entity.data
{
    public enum TimeConversionType
    {
        LocalToUtc,
        UtcToLocal
    }
}
