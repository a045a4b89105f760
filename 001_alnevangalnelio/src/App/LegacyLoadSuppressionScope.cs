/*
 * A thread-context type whose constructor passes true to its ThreadContext base.
 */
namespace alnevan.galnelio.app
{
    public class LegacyLoadSuppressionScope : alnevan.galnelio.threading.ThreadContext<LegacyLoadSuppressionScope>
    {
        public LegacyLoadSuppressionScope() : base(true)
        {
        }
    }
}
