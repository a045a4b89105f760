/*
 * Wraps one include rule: a single Path string stored in a property node named Include. Copy
 * collects these in an Includes list, and the PathEditor attribute on the getter marks the value
 * for path editing.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy
{
    [Bindable(true)]
    public class Include : Propertied
    {
        #region Public Methods

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public Include Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        #endregion Public Methods

        #region Constructors

        /// <summary>
        /// A new instance starts its own node named Include.
        /// </summary>
        public Include() : base(Names.Include)
        {
        }

        public Include(PropertyCollection properties) : base(properties)
        {
        }

        #endregion Constructors

        #region Names

        private static class Names
        {
            public const string Include = "Include";
            public const string Path = "Path";
        }

        #endregion Names
    }
}
