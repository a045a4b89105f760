/*
 * Describes an action available for an entity: the entity definition and type it applies to, a
 * menu item, a permission, a reference string, a debug flag and a list of conditions. The copy
 * constructor passes the source to the base class, then builds new Permission, MenuItem and
 * Conditional instances while copying strings and enum values directly. Where is created lazily on
 * first read, so code can add conditions without a null check.
 */
using alnevan.galnelio.appresource;
using System.Collections.Generic;
using Newtonsoft.Json;
using alnevan.galnelio.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.common;
using alnevan.galnelio.hub.condition;
using System.Linq;

namespace alnevan.galnelio.ui
{
    [Loader(typeof(EntityActionLoader))]
    public class EntityAction : AppResourceBase
    {
        #region Private fields
        private string _entityDef;
        private EntityActionEntityType _entityType;
        private MenuItem _menuItem;
        private Permission _permission;
        private string _ref;
        private List<Conditional> _where;
        #endregion

        #region Constructors
        public EntityAction()
        { }

        public EntityAction(EntityAction entityAction) :
            base(entityAction)
        {
            EntityDef = entityAction.EntityDef;
            EntityType = entityAction.EntityType;
            Debug = entityAction.Debug;
            
            // Permission and MenuItem are copied only when present; otherwise they stay null in
            // the copy.
            if (entityAction.Permission != null)
            {
                Permission = new Permission(entityAction.Permission);
            }

            if (entityAction.MenuItem != null)
                MenuItem = new MenuItem(entityAction.MenuItem);

            Ref = entityAction.Ref;

            // Reads the field rather than the Where property, so copying does not create an empty
            // list on the source; a null or empty source list leaves this copy's field null until
            // Where is read.
            if (entityAction._where?.Any() == true)
            {
                _where = new List<Conditional>();

                foreach (Conditional conditional in entityAction._where)
                {
                    _where.Add(new Conditional(conditional));
                }
            }
        }
        #endregion

        #region Public Properties

        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }

        public EntityActionEntityType EntityType
        {
            get { return _entityType; }
            set { _entityType = value; }
        }

        public MenuItem MenuItem
        {
            get { return _menuItem; }
            set { _menuItem = value; }
        }

        public Permission Permission
        {
            get { return _permission; }
            set { _permission = value; }
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        /// <summary>
        /// Returns the backing list, creating an empty one first when none is set; assigning null
        /// makes the next read create a new list.
        /// </summary>
        public List<Conditional> Where
        {
            get
            {
                if (_where == null)
                {
                    _where = new List<Conditional>();
                }
                return _where;
            }
            set { _where = value; }
        }

        public BooleanType Debug { get; set; }

        #endregion
    }
}
