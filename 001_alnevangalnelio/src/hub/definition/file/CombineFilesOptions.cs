/*
 * Options for combining files into one: which file IDs to include, whether to use watermark text
 * and which text, and whether to include markups. Each value is read and written through the
 * property collection, and every setter returns the same instance for chaining.
 */
using System.Collections.Generic;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file
{
    public class CombineFilesOptions : Propertied
    {
        #region Methods
        /// <summary>
        /// Reads false when unset. The flag is stored separately from WatermarkText, so setting the
        /// text does not set this flag.
        /// </summary>
        public bool IncludeWatermarkText()
        {
            return Properties.BoolOrDefault(Names.IncludeWatermarkText, false).Value;
        }

        public CombineFilesOptions IncludeWatermarkText(bool includeWatermarkText)
        {
            Properties.Bool(Names.IncludeWatermarkText, includeWatermarkText);
            return this;
        }

        public string WatermarkText()
        {
            return Properties.String(Names.WatermarkText);
        }

        public CombineFilesOptions WatermarkText(string watermarkText)
        {
            Properties.String(Names.WatermarkText, watermarkText);
            return this;
        }

        public bool IncludeMarkups()
        {
            return Properties.BoolOrDefault(Names.IncludeMarkups, false).Value;
        }

        public CombineFilesOptions IncludeMarkups(bool includeMarkups)
        {
            Properties.Bool(Names.IncludeMarkups, includeMarkups);
            return this;
        }

        /// <summary>
        /// The IDs are kept as a list of longs under the FileIds key and come back in the form
        /// Properties.Longs provides.
        /// </summary>
        public IEnumerable<long> FileIds()
        {
            return Properties.Longs(Names.FileIds);
        }

        public CombineFilesOptions FileIds(IEnumerable<long> fileIds)
        {
            Properties.Longs(Names.FileIds, fileIds);
            return this;
        }
        #endregion

        #region Construction
        public CombineFilesOptions()
            : base(Names.CombineFilesOptions)
        { }

        public CombineFilesOptions(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        private static class Names
        {
            public const string IncludeWatermarkText = nameof(IncludeWatermarkText);
            public const string WatermarkText = nameof(WatermarkText);
            public const string IncludeMarkups = nameof(IncludeMarkups);
            public const string FileIds = nameof(FileIds);
            /// <summary>
            /// Root node name used by the parameterless constructor.
            /// </summary>
            public const string CombineFilesOptions = nameof(CombineFilesOptions);
        }
    }
}
