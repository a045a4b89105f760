/*
 * Holds a named path for a process parameter, and a typed collection that rebuilds each stored
 * entry as a ProcessParameterPath. Both values are stored in the item's property collection under
 * the Name and Path keys. Values set through the fluent setters are therefore read back from the
 * same keys when an item is rebuilt from a PropertyCollection.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.process
{
    #region business classes
    [Bindable(true)] public class ProcessParameterPath : Propertied
    {
        [Bindable(true)] public string Name() { return Properties.String(Names.Name); }
        /// <summary>
        /// Returns this so that Name and Path can be set in one chained expression.
        /// </summary>
        public ProcessParameterPath Name(string name) {Properties.String(Names.Name, name); return this; }

        [Bindable(true)][PathEditor] public string Path() { return Properties.String(Names.Path); }
        public ProcessParameterPath Path(string path) { Properties.String(Names.Path, path); return this; }

        public ProcessParameterPath() : base(Names.ProcessParameterPath)
        {
        }

        public ProcessParameterPath(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string ProcessParameterPath = "ProcessParameterPath";
            public const string Name = "Name";
            public const string Path = "Path";
        }
    }
    #endregion business classes

    #region collection classes
    public class ProcessParameterPathCollection : PropertiedCollection<ProcessParameterPath>
    {
        public ProcessParameterPathCollection(string collectionName) : base(collectionName, createProcessParameterPath)
        {
        }

        public ProcessParameterPathCollection(PropertyCollection properties) : base(properties, createProcessParameterPath)
        {
        }
        /// <summary>
        /// Factory handed to the base collection; it wraps each stored child property collection in
        /// a ProcessParameterPath.
        /// </summary>
        static private ProcessParameterPath createProcessParameterPath(PropertyCollection properties)
        {
            return new ProcessParameterPath(properties);
        }

    }
    #endregion collection classes
}
