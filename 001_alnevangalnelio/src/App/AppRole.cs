/*
 * Describes one application role as a resource: its app name, label, description, flags, command
 * and type, plus six lists of entity actions, action lists, entity views, entity configurations,
 * operations and dependencies on other roles. Both constructors create all six lists empty before
 * doing anything else, so a newly built role never exposes a null list. The copy constructor hands
 * the source to the base class first, then fills this class's own values, rebuilding each list
 * element through that element's copy constructor. ToString turns the identifying values into a
 * single line.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    /// <summary>
    /// The Loader attribute ties this type to AppRoleLoader; nothing in this class calls that
    /// loader itself.
    /// </summary>
    [Loader(typeof(alnevan.galnelio.app.loader.AppRoleLoader))]
    public class AppRole : AppResourceBase
    {
        /// <summary>
        /// Fixed role and access-level names, compared as plain strings; the view-only role's text
        /// is "LimitedView".
        /// </summary>
        public const string VIEWONLYROLE = "LimitedView";
        public const string ADMIN_ACCESSLEVEL = "Admin_AccessLevel";
        public const string STANDARD_ACCESSLEVEL = "Standard_AccessLevel";

        /// <summary>
        /// Backing lists for the collection properties below; each constructor sets all six to new
        /// empty lists, but the public setters can later store null or a list shared with other
        /// code.
        /// </summary>
        private System.Collections.Generic.List<alnevan.galnelio.ui.EntityActionList> _entityActionLists;

        private System.Collections.Generic.List<alnevan.galnelio.ui.EntityAction> _entityActions;

        private System.Collections.Generic.List<alnevan.galnelio.entity.EntityView> _entityViews;

        private System.Collections.Generic.List<alnevan.galnelio.configuration.EntityConfiguration> _entityConfigurations;

        private System.Collections.Generic.List<AppOperation> _operations;

        private System.Collections.Generic.List<AppRoleDependency> _roleDependencies;

        /// <summary>
        /// Starts every collection empty so callers can Add to them at once without null checks.
        /// </summary>
        public AppRole()
        {
            this.EntityActions = new System.Collections.Generic.List<alnevan.galnelio.ui.EntityAction>();
            this.EntityActionLists = new System.Collections.Generic.List<alnevan.galnelio.ui.EntityActionList>();
            this.EntityViews = new System.Collections.Generic.List<alnevan.galnelio.entity.EntityView>();
            this.Operations = new System.Collections.Generic.List<AppOperation>();
            this.RoleDependencies = new System.Collections.Generic.List<AppRoleDependency>();
            this.EntityConfigurations = new List<alnevan.galnelio.configuration.EntityConfiguration>();
        }

        /// <summary>
        /// Builds a copy with fresh lists, recreating each element through its own copy
        /// constructor, so the copy's lists never hold the same element objects as the source's.
        /// Strings, flags, the command and the type are assigned directly. All six of the source's
        /// lists must be non-null, because foreach over a null list throws NullReferenceException.
        /// </summary>
        public AppRole(AppRole appRole) : base(appRole)
        {
            this.EntityActions = new System.Collections.Generic.List<alnevan.galnelio.ui.EntityAction>();
            this.EntityActionLists = new System.Collections.Generic.List<alnevan.galnelio.ui.EntityActionList>();
            this.EntityViews = new System.Collections.Generic.List<alnevan.galnelio.entity.EntityView>();
            this.Operations = new System.Collections.Generic.List<AppOperation>();
            this.RoleDependencies = new System.Collections.Generic.List<AppRoleDependency>();
            this.EntityConfigurations = new List<alnevan.galnelio.configuration.EntityConfiguration>();
            this.AllowDuplicate = appRole.AllowDuplicate;
            this.AppName = appRole.AppName;
            this.Command = appRole.Command;
            this.Description = appRole.Description;
            foreach (alnevan.galnelio.ui.EntityActionList entityActionList in appRole.EntityActionLists)
            {
                this.EntityActionLists.Add(new alnevan.galnelio.ui.EntityActionList(entityActionList));
            }
            foreach (alnevan.galnelio.ui.EntityAction entityAction in appRole.EntityActions)
            {
                this.EntityActions.Add(new alnevan.galnelio.ui.EntityAction(entityAction));
            }
            this.EntityAttribute = appRole.EntityAttribute;
            foreach (alnevan.galnelio.entity.EntityView entityView in appRole.EntityViews)
            {
                this.EntityViews.Add(new alnevan.galnelio.entity.EntityView(entityView));
            }
            foreach (alnevan.galnelio.configuration.EntityConfiguration entityConfiguration in appRole.EntityConfigurations)
            {
                // The second argument, false, goes to EntityConfiguration's copy constructor, and
                // what it controls is decided there.
                this.EntityConfigurations.Add(new alnevan.galnelio.configuration.EntityConfiguration(entityConfiguration, false));
            }
            this.IsCore = appRole.IsCore;
            this.Label = appRole.Label;
            foreach (AppOperation operation in appRole.Operations)
            {
                this.Operations.Add(new AppOperation(operation));
            }
            this.Ref = appRole.Ref;
            foreach (AppRoleDependency roleDependency in appRole.RoleDependencies)
            {
                this.RoleDependencies.Add(new AppRoleDependency(roleDependency));
            }
            this.Type = appRole.Type;
        }

        private bool _allowDuplicate;

        public bool AllowDuplicate
        {
            get { return _allowDuplicate; }
            set { _allowDuplicate = value; }
        }

        private string _appName;

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        private AppRoleCommand _command;

        public AppRoleCommand Command
        {
            get { return this._command; }
            set { this._command = value; }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public List<alnevan.galnelio.ui.EntityActionList> EntityActionLists
        {
            get { return _entityActionLists; }
            set { _entityActionLists = value; }
        }

        public List<alnevan.galnelio.ui.EntityAction> EntityActions
        {
            get { return _entityActions; }
            set { _entityActions = value; }
        }

        private string _entityAttribute;

        public string EntityAttribute
        {
            get { return _entityAttribute; }
            set { _entityAttribute = value; }
        }

        public List<alnevan.galnelio.entity.EntityView> EntityViews
        {
            get { return _entityViews; }
            set { _entityViews = value; }
        }

        public List<alnevan.galnelio.configuration.EntityConfiguration> EntityConfigurations
        {
            get { return _entityConfigurations; }
            set { _entityConfigurations = value; }
        }

        private bool _isCore;

        public bool IsCore
        {
            get { return _isCore; }
            set { _isCore = value; }
        }

        private string _label;

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public List<AppOperation> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        /// <summary>
        /// The copy constructor does not set this, so a copied role holds 0 here until a caller
        /// assigns it.
        /// </summary>
        private long _partitionId;

        public long PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        private string _ref;

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public List<AppRoleDependency> RoleDependencies
        {
            get { return _roleDependencies; }
            set { _roleDependencies = value; }
        }

        private AppRoleType _type;

        public AppRoleType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public override string ToString()
        {
            // With AppName "Sales", Label "Manager", PartitionId 3 and Ref "r1" this gives
            // "<Command> 'Sales' 'Manager' Partition 3 Ref 'r1'", where Command is rendered by its
            // own ToString. A null string shows as nothing between the quotes.
            return $"{Command} '{AppName}' '{Label}' Partition {PartitionId} Ref '{Ref}'";
        }
    }
}
