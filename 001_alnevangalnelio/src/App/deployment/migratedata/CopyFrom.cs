/*
 * Holds the source side of a copy as a single Path string under the From property name; Copy
 * stores it as its From child, caches it, and rebuilds it from that child when properties are
 * loaded.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class CopyFrom : Propertied
    {
        #region Construction/Destruction
        internal static class Names
        {
            public const string From = "From";
            public const string Path = "Path";
        }

        public CopyFrom() :
            base(Names.From)
        {
        }

        public CopyFrom(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Methods
        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }
        public CopyFrom Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
        #endregion
    }
}
