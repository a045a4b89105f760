/*
 * Property-backed type named Deploy_93963 with no members of its own; system_Deployment holds it
 * as an optional child.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.deployment.system
{
    public class Deploy_93963: Propertied
    {
        #region Construction/Destruction
        public Deploy_93963()
            : base("Deploy_93963")
        {

        }
        public Deploy_93963(PropertyCollection properties)
            : base(properties)
        {

        }
        #endregion
    }
}
