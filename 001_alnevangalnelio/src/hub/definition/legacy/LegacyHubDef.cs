
/*
 * Legacy hub definition with no state and only an empty constructor.
 */
namespace alnevan.galnelio.hub.definition.legacy
{
    public class LegacyHubDef
    {
        public LegacyHubDef()
        {
        }
    }
}
