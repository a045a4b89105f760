/*
 * Records one role's dependency on another role, named by an app label and a role label, plus a
 * reference string. The copy constructor assigns those three strings from the source. It calls no
 * base copy constructor, so inherited state comes from the base's parameterless constructor.
 */
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.app
{
    public class AppRoleDependency : AppResourceBase
    {
        public AppRoleDependency()
        {
        }

        public AppRoleDependency(AppRoleDependency appRoleDependency)
        {
            this.AppLabel = appRoleDependency.AppLabel;
            this.Ref = appRoleDependency.Ref;
            this.RoleLabel = appRoleDependency.RoleLabel;
        }

        private string _appLabel;

        public string AppLabel
        {
            get { return _appLabel; }
            set { _appLabel = value; }
        }

        private string _ref;

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        private string _roleLabel;

        public string RoleLabel
        {
            get { return this._roleLabel; }
            set { this._roleLabel = value; }
        }
    }
}
