/*
 * Wraps a property collection as a fluent settings object holding a clear-all flag and two
 * strings. Each getter reads one key from the inherited Properties. Each setter writes that key
 * and returns the same instance, so calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.UnrestrictedAttributes {

    public class UnrestrictedAttributes:Propertied {

        public UnrestrictedAttributes(string name) : base(name) { }
        public UnrestrictedAttributes(PropertyCollection properties) : base(properties) { }

        public bool ClearAll()
        {
            // An unset flag reads as false, so a fresh instance does not clear unless
            // ClearAll(true) was called.
            return Properties.BoolOrDefault(Names.ClearAll, false) ?? false;
        }

        public UnrestrictedAttributes ClearAll(bool enabled)
        {
            Properties.Bool(Names.ClearAll, enabled);
            return this;
        }

        public string Values()
        {
            return Properties.String(Names.Values);
        }

        public UnrestrictedAttributes Values(string operation)
        {
            Properties.String(Names.Values, operation);
            return this;
        }

        public string RestrictedChildPath()
        {
            return Properties.String(Names.RestrictedChildPath);
        }

        public UnrestrictedAttributes RestrictedChildPath(string path)
        {
            Properties.String(Names.RestrictedChildPath, path);
            return this;
        }

        protected static class Names {
            public const string ClearAll = "ClearAll";
            public const string Values = "Values";
            public const string RestrictedChildPath = "RestrictedChildPath";
        }
    }
}
