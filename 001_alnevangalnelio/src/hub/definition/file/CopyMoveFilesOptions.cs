/*
 * Options for copying or moving files: the source domain key and share id, the file IDs involved,
 * a CopyMoveMode and a confirmation flag. All are kept in the property collection behind paired
 * getters and chaining setters.
 */
using System.Collections.Generic;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file 
{
    public class CopyMoveFilesOptions : Propertied
    {
        #region Methods
        /// <summary>
        /// Stored as a plain string; no format is checked here, and the same applies to
        /// SourceDomainShareId.
        /// </summary>
        public string SourceDomainKey()
        {
            return Properties.String(Names.SourceDomainKey);
        }

        public CopyMoveFilesOptions SourceDomainKey(string sourceDomainKey)
        {
            Properties.String(Names.SourceDomainKey, sourceDomainKey);
            return this;
        }

        public string SourceDomainShareId()
        {
            return Properties.String(Names.SourceDomainShareId);
        }

        public CopyMoveFilesOptions SourceDomainShareId(string sourceDomainShareId)
        {
            Properties.String(Names.SourceDomainShareId, sourceDomainShareId);
            return this;
        }

        public IEnumerable<long> FileIds()
        {
            return Properties.Longs(Names.FileIds);
        }

        public CopyMoveFilesOptions FileIds(IEnumerable<long> fileIds)
        {
            Properties.Longs(Names.FileIds, fileIds);
            return this;
        }

        /// <summary>
        /// Falls back to CopyMoveMode.Default when no mode is stored. The value is written with
        /// Properties.Enum and read with EnumOrDefault under the same FileMode key.
        /// </summary>
        public CopyMoveMode FileMode()
        {
            return Properties.EnumOrDefault(Names.FileMode, CopyMoveMode.Default);
        }

        public CopyMoveFilesOptions FileMode(CopyMoveMode mode)
        {
            Properties.Enum(Names.FileMode, mode);
            return this;
        }

        /// <summary>
        /// Unset reads as false, so new options start unconfirmed until Confirmed(true) is stored.
        /// </summary>
        public bool Confirmed()
        {
            return Properties.BoolOrDefault(Names.Confirmed, false).Value;
        }

        public CopyMoveFilesOptions Confirmed(bool confirmed)
        {
            Properties.Bool(Names.Confirmed, confirmed);
            return this;
        }
        #endregion

        #region Construction
        public CopyMoveFilesOptions()
            : base(Names.CopyMoveFilesOptions)
        { }

        public CopyMoveFilesOptions(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        private static class Names
        {
            public const string SourceDomainKey = nameof(SourceDomainKey);
            public const string SourceDomainShareId = nameof(SourceDomainShareId);
            public const string FileIds = nameof(FileIds);
            public const string FileMode = nameof(FileMode);
            public const string Confirmed = nameof(Confirmed);
            /// <summary>
            /// Root node name used by the parameterless constructor.
            /// </summary>
            public const string CopyMoveFilesOptions = nameof(CopyMoveFilesOptions);
        }
    }
}
