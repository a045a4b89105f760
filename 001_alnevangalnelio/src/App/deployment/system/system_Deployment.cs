/*
 * Holds a system deployment that may carry one Deploy_93963 child, cached in _deploy_93963 and
 * kept in step with the Deploy_93963 child collection. The setter updates both the field and the
 * stored child, and onPropertiesSet rebuilds the field when properties are loaded.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.deployment.system
{
    public class system_Deployment: AppDeployment
    {
        #region Construction/Destruction
        public static class Names
        {
            public const string system_Deployment = "system_Deployment";
        }
        public system_Deployment()
            : base(Names.system_Deployment)
        {

        }
        public system_Deployment(PropertyCollection propertyCollection)
            : base(propertyCollection)
        {

        }
        #endregion

        #region Members
        private Deploy_93963 _deploy_93963;
        #endregion

        #region Methods
        public Deploy_93963 Deploy93963()
        {
            return _deploy_93963;
        }
        public system_Deployment Deploy93963(Deploy_93963 deploy_93963)
        {
            _deploy_93963 = deploy_93963;
            // Passing null clears the cached field and stores null for the child.
            Properties.Properties("Deploy_93963", deploy_93963 == null ? null : deploy_93963.Properties);
            return this;
        }
        #endregion

        #region <Propertied>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection deploy_93963 = Properties.Properties("Deploy_93963");
            if (deploy_93963 != null)
            {
                // If no child is stored, the field keeps its previous value.
                _deploy_93963 = new Deploy_93963(deploy_93963);
            }
        }
        #endregion
    }
}
