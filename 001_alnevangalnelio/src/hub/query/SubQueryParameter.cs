/*
 * A query parameter whose value comes from another query: it holds a reference to that query and a
 * value path. The reference is cached in a field, rebuilt from the Reference child in
 * onPropertiesSet, and kept in step with that child by the setter. Its root name SubQuery is the
 * one QueryParameters maps back to this type.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class SubQueryParameter : QueryParameter<SubQueryParameter>
    {
        private static class Names
        {
            public const string SubQuery = "SubQuery";
            public const string Reference = "Reference";
            public const string ValuePath = "ValuePath";
        }

        private QueryReference _reference;

        [Bindable(true)]
        public QueryReference Reference()
        {
            return _reference;
        }

        /// <summary>
        /// Null clears the cached reference and hands a null child to the property store.
        /// </summary>
        public SubQueryParameter Reference(QueryReference reference)
        {
            _reference = reference;
            Properties.Properties(SubQueryParameter.Names.Reference, reference?.Properties);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string ValuePath()
        {
            return Properties.String(SubQueryParameter.Names.ValuePath);
        }

        public SubQueryParameter ValuePath(string valuePath)
        {
            Properties.String(SubQueryParameter.Names.ValuePath, valuePath);
            return this;
        }

        public SubQueryParameter() : base(SubQueryParameter.Names.SubQuery)
        {
            
        }

        public SubQueryParameter(PropertyCollection properties) : base(properties)
        {
            
        }

        protected override void onPropertiesSet()
        {
            // Base setup runs first; the reference is rebuilt only if the child exists.
            base.onPropertiesSet();
            var queryReferenceProperties = Properties.Properties(SubQueryParameter.Names.Reference);
            if (queryReferenceProperties != null)
                _reference = new QueryReference(queryReferenceProperties);
        }
    }
}
