/*
 * Wraps a property collection describing a scalar explicit that holds a single Path. The
 * collection type rebuilds each element through createScalarExplicit, so stored entries come back
 * as ScalarExplicit objects.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.scalarexplicits
{
    public class ScalarExplicit : Propertied
    {
        public const string Name = "Scalar";

        private static class Names {
            public const string Path = "Path";
        }

        public ScalarExplicit(PropertyCollection properties) : base(properties) {
        }

        /// <summary>
        /// Creates a new instance under the type name "Scalar" held in Name.
        /// </summary>
        public ScalarExplicit() : base(Name) {
        }

        public string Path() {
            return Properties.String(Names.Path);
        }

        /// <summary>
        /// The setter returns the same instance so calls can be chained.
        /// </summary>
        public ScalarExplicit Path(string path) {
            Properties.String(Names.Path, path);
            return this;
        }

        internal static ScalarExplicit createScalarExplicit(PropertyCollection properties) {
            return new ScalarExplicit(properties);
        }
    }

    public class ScalarExplicitCollection : PropertiedCollection<ScalarExplicit>
    {
        public ScalarExplicitCollection(PropertyCollection properties) : base(properties, ScalarExplicit.createScalarExplicit) {
        }
    }
}
