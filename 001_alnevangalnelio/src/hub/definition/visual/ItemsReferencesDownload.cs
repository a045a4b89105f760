/*
 * Holds one optional Where condition for downloading references of items. The condition is kept in
 * a ConditionCollection under the Where key, created on the first non-null set or rebuilt by
 * onPropertiesSet from stored data.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    public class ItemsReferencesDownload : Propertied
    {
        private ConditionCollection _where;

        public Condition Where()
        {
            return _where?.FirstOrDefault();
        }

        /// <summary>
        /// Clears then adds, so only the latest condition remains; null leaves an empty collection
        /// and Where() then returns null.
        /// </summary>
        public ItemsReferencesDownload Where(Condition where)
        {
            _where?.Clear();
            if(where != null)
            {
                if(_where == null)
                {
                    _where = new ConditionCollection(Properties.New(Names.Where));
                }
                _where.Add(where);
            }
            return this;
        }

        /// <summary>
        /// Declared public, so code outside this class can reach these key names.
        /// </summary>
        public static class Names
        {
            public const string ReferencesDownload = "ReferencesDownload";
            public const string Where = "Where";
        }

        public ItemsReferencesDownload() : base(Names.ReferencesDownload)
        {
        }

        public ItemsReferencesDownload(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection whereProperties = Properties.Properties(Names.Where);
            if (whereProperties != null)
            {
                _where = new ConditionCollection(whereProperties);
            }
        }
    }
}
