/*
 * Generic base for fields backed by a query and an app-part reference. The query text is a plain
 * string property. The part reference is cached as a PartsReference object, and its properties are
 * stored under "PartReference". onPropertiesSet rebuilds that cache from loaded properties, so the
 * getter matches both the setter path and the load path.
 */
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// T is the concrete derived type, so fluent setters written here can return the subclass
    /// without a cast at the call site.
    /// </summary>
    public abstract class QueryField<T> : Field<T>, IQuery, IAppPartReference where T : Visual
    {
        #region variables

        private PartsReference _partReference;

        #endregion variables

        #region IQuery members

        [Bindable(true)]
        [QueryEditor]
        public string Query()
        {
            return Properties.String(Names.Query);
        }

        public T Query(string query)
        {
            Properties.String(Names.Query, query);
            // The as cast gives null if this instance is not a T. Subclasses therefore pass their
            // own type as T, as ProjectSelect does with QueryField<ProjectSelect>.
            return this as T;
        }

        #endregion IQuery members

        #region IAppPartReference members

        public PartsReference PartReference()
        {
            return _partReference;
        }

        public T PartReference(PartsReference partReference)
        {
            // The reference's properties are stored as the "PartReference" child, and null is
            // passed when there is no reference. The object is then cached so PartReference()
            // returns the same instance.
            Properties.Properties("PartReference", partReference == null ? null : partReference.Properties);
            _partReference = partReference;

            return this as T;
        }

        #endregion IAppPartReference members

        #region Construction

        public QueryField(string name) : base(name) { }

        public QueryField(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Restores the cached reference after properties are loaded. If "PartReference" is
            // absent, the field keeps its current value.
            var pc = Properties.Properties("PartReference");

            if(pc != null)
                _partReference = new PartsReference(pc);
        }

        #endregion Construction

        private static class Names
        {
            public const string Query = "Query";
        }
    }
}
