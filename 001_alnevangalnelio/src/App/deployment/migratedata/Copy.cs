/*
 * Base type for copy operations in data migration, each pairing a target Path with a CopyFrom
 * source. Create maps a stored property name such as Text or Date to the matching subclass and
 * returns null for any other name. The source object is cached in _from, kept in step with the
 * From child collection by the setter and rebuilt by onPropertiesSet on load.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    public abstract class Copy : Propertied
    {
        #region Construction/Destruction
        internal class Names
        {
            public const string Path = "Path";
            public const string From = "From";
        }
        public Copy(string name) :
            base(name)
        {
        }
        public Copy(PropertyCollection properties) :
            base(properties)
        {
        }

        public static Copy Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case CopyText.Names.Text:
                    return new CopyText(properties);
                case CopyEntity.Names.Entity:
                    return new CopyEntity(properties);
                case CopyEntityToText.Names.EntityToText:
                    return new CopyEntityToText(properties);
                case CopyCostStatus.Names.CostStatus:
                    return new CopyCostStatus(properties);
                case CopyDecimal.Names.Decimal:
                    return new CopyDecimal(properties);
                case CopyDate.Names.Date:
                    return new CopyDate(properties);
                default:
                    return null;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Null until From is set or a From child is found on load.
        /// </summary>
        private CopyFrom _from;
        #endregion

        #region Methods
        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }
        public Copy Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        [Bindable(true)]
        public CopyFrom From()
        {
            return _from;
        }
        public Copy From(CopyFrom from)
        {
            // The child properties are written before the field so the stored data and the cached
            // object agree; passing null stores null for From and clears the cache.
            Properties.Properties(Names.From, from == null ? null : from.Properties);
            _from = from;
            return this;
        }
        #endregion

        #region <Propertied>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebuilds the cached source from loaded data; if no From child exists, the field is
            // left as it was.
            PropertyCollection from = Properties.Properties(Names.From);
            if (from != null)
            {
                _from = new CopyFrom(from);
            }
        }
        #endregion
    }
}
