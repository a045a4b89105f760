/*
 * Holds the list of import definition names for a data extraction, stored as a string list under
 * the ImportDefs key.
 */
using System.Collections.Generic;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file
{
    public class ExtractDataOptions : Propertied
    {
        #region Methods
        /// <summary>
        /// The reader and the writer pass the same extra true argument to the string-list calls;
        /// keep the two matched if either one changes.
        /// </summary>
        public IEnumerable<string> ImportDefs()
        {
            return Properties.Strings(Names.ImportDefs, true);
        }

        public ExtractDataOptions ImportDefs(IEnumerable<string> importDefs)
        {
            Properties.Strings(Names.ImportDefs, importDefs, true);
            return this;
        }
        #endregion

        #region Construction
        public ExtractDataOptions()
            : base(Names.ExtractDataOptions)
        { }

        public ExtractDataOptions(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        private static class Names
        {
            public const string ImportDefs = nameof(ImportDefs);
            public const string ExtractDataOptions = nameof(ExtractDataOptions);
        }
    }
}
