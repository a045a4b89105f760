/*
 * Captures, at construction, an enabled flag and optional copies of visible attribute names and
 * restricted child names in readonly fields.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.accessLevel
{
    public class AccessLevelAppInfo
    {
        public readonly List<string> VisibleAttributes;
        public readonly HashSet<string> RestrictedChild;
        public readonly bool Enabled;

        public AccessLevelAppInfo(bool enabled, IEnumerable<string> attributes = null, IEnumerable<string> restrictedChild = null)
        {
            this.Enabled = enabled;

            // Null or empty sequences leave VisibleAttributes and RestrictedChild null rather than
            // empty, so readers must null-check both collections.
            if (attributes != null && attributes.Any())
            {
                VisibleAttributes = new List<string>(attributes);
            }

            if (restrictedChild != null && restrictedChild.Any())
            {
                RestrictedChild = new HashSet<string>(restrictedChild);
            }
        }
    }
}
