/*
 * A ThreadContext scope that carries the AccessLevelValidator given at construction, readable
 * through Validator and settable only by subclasses.
 */
using alnevan.galnelio.threading;

namespace alnevan.galnelio.accessLevel
{
    public class AccessLevelPackerScope : ThreadContext<AccessLevelPackerScope>
    {
        public AccessLevelValidator Validator { get; protected set; }

        public AccessLevelPackerScope(AccessLevelValidator validator)
            : base(true)
        {
            Validator = validator;
        }
    }
}
