/*
 * Token outcome reported by EnhancedReplaceTokenHandler; Exists is 0 and the default.
 */
namespace alnevan.galnelio.token
{
    public enum TokenStatus
    {
        Exists,
        Unknown
    }
}
