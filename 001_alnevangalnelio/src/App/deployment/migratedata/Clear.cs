/*
 * Holds one clear entry: a Path string and an optional single condition. The path is a plain
 * string property, while the condition is held in a ConditionCollection backed by the Condition
 * child collection and rebuilt by onPropertiesSet when properties are loaded.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class Clear : Propertied
    {
        #region Construction/Destruction
        public Clear() :
            base("Clear")
        {
        }
        public Clear(PropertyCollection properties) :
            base(properties)
        {
        }

        /// <summary>
        /// Static factory that ClearCollection hands to its base, so each stored item comes back as
        /// a Clear.
        /// </summary>
        public static Clear Create(PropertyCollection properties)
        {
            return new Clear(properties);
        }
        #endregion

        #region Members
        private ConditionCollection _conditions;
        #endregion

        #region Methods
        [Bindable(true)]
        public Condition Condition()
        {
            return _conditions == null ? null : _conditions.FirstOrDefault();
        }
        /// <summary>
        /// The first call creates the Condition child even for a null argument and later calls
        /// empty it first, so at most one condition is kept and null leaves an empty collection.
        /// </summary>
        public Clear Condition(Condition condition)
        {
            if (_conditions == null)
            {
                _conditions = new ConditionCollection(Properties.New(nameof(Condition)));
            }
            else
            {
                _conditions.Clear();
            }
            if (condition != null)
            {
                _conditions.Add(condition);
            }
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String("Path");
        }
        public Clear Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }
        #endregion

        #region <Propertied>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection where = Properties.Properties(nameof(Condition));
            if (where != null)
            {
                _conditions = new ConditionCollection(where);
            }
        }
        #endregion
    }
}
