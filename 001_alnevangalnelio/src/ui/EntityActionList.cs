/*
 * Groups a list of entity actions under an entity definition name, a reference and a data source
 * name. The copy constructor copies the three strings, then creates a new EntityAction for each
 * source action through EntityAction's own copy constructor.
 */
using alnevan.galnelio.appresource;
using System.Collections.Generic;
using Newtonsoft.Json;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.hub.condition;
using System.Linq;

namespace alnevan.galnelio.ui
{
    [Loader(typeof(EntityActionListLoader))]
    public class EntityActionList : AppResourceBase
    {
        #region Private Members
        private string _entityDef;
        private string _ref;
        private string _dataSource;
        private List<EntityAction> _entityActions;
        #endregion

        #region Public Properties

        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Created on first read, so callers can add actions directly; assigning null makes the
        /// next read create a new empty list.
        /// </summary>
        public List<EntityAction> EntityActions
        {
            get
            {
                if (_entityActions == null)
                {
                    _entityActions = new List<EntityAction>();
                }
                return _entityActions;
            }
            set { _entityActions = value; }
        }
        #endregion

        #region Constructors
        public EntityActionList()
        {
        }

        public EntityActionList(EntityActionList entityActionList) :
            base(entityActionList)
        {
            EntityDef = entityActionList.EntityDef;
            Ref = entityActionList.Ref;
            DataSource = entityActionList.DataSource;

            // Checks the field, not the property, so a null or empty source list leaves this
            // copy's list unset instead of allocating an empty list on either object.
            if (entityActionList._entityActions?.Any() == true)
            {
                _entityActions = new List<EntityAction>();

                foreach (var entityAction in entityActionList._entityActions)
                {
                    _entityActions.Add(new EntityAction(entityAction));
                }
            }
        }
        #endregion
    }
}
