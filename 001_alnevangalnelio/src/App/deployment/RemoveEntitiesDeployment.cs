/*
 * Holds the settings of a RemoveEntities deployment: an entity definition, a mode and an optional
 * single condition. Scalar values live in the property collection, while the condition lives in a
 * ConditionCollection cached in _where and backed by the Where child collection. onPropertiesSet
 * rebuilds _where from loaded properties, and IBuild.Prepare makes sure an empty one exists before
 * building.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.app.deployment
{
    [Bindable(true)]
    public class RemoveEntitiesDeployment: AppDeployment, IBuild
    {
        #region Construction/Destruction
        public static class Names
        {
            public const string Name = "RemoveEntities";
            public const string EntityDef = "EntityDef";
            public const string Mode = "Mode";
            public const string Where = "Where";
        }
        public RemoveEntitiesDeployment() :
            base(Names.Name)
        {
        }
        public RemoveEntitiesDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Members
        /// <summary>
        /// Null until a non-null condition is set, a Where child is loaded, or Prepare runs.
        /// </summary>
        private ConditionCollection _where;
        #endregion

        #region Methods
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }
        public RemoveEntitiesDeployment EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        [Bindable(true)]
        public RemoveEntitiesMode Mode()
        {
            // Deactivate is passed as the fallback for when no mode is stored.
            return Properties.EnumOrDefault<RemoveEntitiesMode>(Names.Mode, RemoveEntitiesMode.Deactivate);
        }
        public RemoveEntitiesDeployment Mode(RemoveEntitiesMode mode)
        {
            Properties.Enum(Names.Mode, mode);
            return this;
        }

        [Bindable(true)]
        public Condition Where()
        {
            // Only the first condition is exposed; a null or empty collection gives null.
            return _where == null ? null : _where.FirstOrDefault();
        }
        public RemoveEntitiesDeployment Where(Condition where)
        {
            // Clearing first keeps at most one condition, and passing null leaves an existing
            // collection empty rather than removing it.
            if (_where != null)
            {
                _where.Clear();
            }

            if (where != null)
            {
                if (_where == null)
                {
                    // Created only for the first non-null condition, so setting null on a fresh
                    // instance adds no Where child.
                    _where = new ConditionCollection(Properties.New(Names.Where));
                }

                _where.Add(where);
            }

            return this;
        }
        #endregion

        #region <AppDeployment>
        /// <summary>
        /// Reports the EntityDef value as the migration entity definition name.
        /// </summary>
        public override string MigrationEntityDefName => EntityDef();
        #endregion

        #region <Propertied>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection where = Properties.Properties(Names.Where);
            if (where != null)
            {
                _where = new ConditionCollection(where);
            }
        }
        #endregion

        #region <IBuild>
        void IBuild.Prepare()
        {
            if (_where == null)
            {
                _where = new ConditionCollection(Properties.New(Names.Where));
            }
        }
        #endregion
    }
}
