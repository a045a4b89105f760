/*
 * A named path stored in a property collection, with Name and Path marked Bindable and Path also
 * given the PathEditor attribute. ParameterPathCollection holds a list of them.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.parameter
{
    [Bindable(true)]
    public class ParameterPath : Propertied
    {
        private static class Names
        {
            public const string ParameterPath = "ParameterPath";
            public const string Name = "Name";
            public const string Path = "Path";
        }



        [Bindable(true)]
        public string Name() => this.Properties.String(Names.Name);
        public ParameterPath Name(string name)
        {
            this.Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// The attributes sit on the getter; the setter overload carries none.
        /// </summary>
        [PathEditor]
        [Bindable(true)]
        public string Path() => this.Properties.String(Names.Path);
        public ParameterPath Path(string path)
        {
            this.Properties.String(Names.Path, path);
            return this;
        }


        public ParameterPath() : base(Names.ParameterPath) { }

        public ParameterPath(PropertyCollection properties) : base(properties) { }

    }

    public class ParameterPathCollection : PropertiedCollection<ParameterPath>
    {
        /// <summary>
        /// Each stored entry is wrapped through createParameterPath, so items come back as
        /// ParameterPath objects over their own property sets.
        /// </summary>
        public ParameterPathCollection(string collectionName) : base(collectionName, createParameterPath) { }
        public ParameterPathCollection(PropertyCollection properties) : base(properties, createParameterPath) { }
        static ParameterPath createParameterPath(PropertyCollection properties) => new ParameterPath(properties);
    }
}
