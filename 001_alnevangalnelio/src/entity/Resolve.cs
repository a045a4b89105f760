/*
 * Describes a resolution by path, with optional Having and Where criteria. Each criterion is kept
 * twice: as a ResolveCriteria object and as a nested property collection under the matching key.
 * The setters write both copies, and onPropertiesSet rebuilds the objects from the stored
 * collections. A Resolve built from existing properties therefore returns its criteria without any
 * setter being called.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;
using System.ComponentModel;

namespace alnevan.galnelio.entity
{
    [Bindable(true)]
    public class Resolve : Propertied
    {
        private static class Names
        {
            public const String Resolve = "Resolve";
        }

        /// <summary>
        /// Cached wrappers over the Having and Where sub-collections; the getters return these
        /// fields, not the properties.
        /// </summary>
        private ResolveCriteria _having;
        private ResolveCriteria _where;

        public Resolve() : base(Names.Resolve)
        {
        }
        public Resolve(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        [resourcebuilder.attribute.PathEditor]
        public string Path()
        {
            return this.Properties.String("Path");
        }

        public Resolve Path(string path)
        {
            this.Properties.String("Path", path);
            return this;
        }

        [Bindable(true)]
        public ResolveCriteria Having()
        {
            return this._having;
        }

        public Resolve Having(ResolveCriteria having)
        {
            this._having = having;
            // A null criterion passes null for the sub-collection instead of dereferencing it.
            Properties.Properties("Having", having != null ? having.Properties : null);
            return this;
        }

        [Bindable(true)]
        public ResolveCriteria Where()
        {
            return this._where;
        }
        public Resolve Where(ResolveCriteria where)
        {
            this._where = where;
            Properties.Properties("Where", where != null ? where.Properties : null);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing Having collection leaves _having as it was; only a present one replaces
            // it, and the same holds for Where below.
            PropertyCollection havingPropertyCollection = Properties.Properties("Having");

            if (havingPropertyCollection != null)
            {
                _having = new ResolveCriteria(havingPropertyCollection);
            }

      
            PropertyCollection wherePropertyCollection = Properties.Properties("Where");

            if (wherePropertyCollection != null)
            {
                _where = new ResolveCriteria(wherePropertyCollection);
            }
        }
    }
}
