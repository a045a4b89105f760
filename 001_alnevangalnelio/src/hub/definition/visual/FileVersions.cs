/*
 * Holds nine boolean permissions for file versions: download, markup extract, markup, open, save,
 * make current, delete, delete previous and delete current. Each is stored under its own key in
 * Properties, with a getter and a fluent setter that returns this. Every getter unwraps
 * BoolOrDefault with .Value, and all fall back to true except CanDeleteCurrent, which falls back
 * to false.
 */
using alnevan.galnelio.property;

using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FileVersions : Field<FileVersions>
    {
        #region Names
        /// <summary>
        /// Key strings; each equals its constant's name, so the stored keys match the method names.
        /// </summary>
        private static class Names
        {
            public const string FileVersions = nameof(FileVersions);
            public const string CanDownload = nameof(CanDownload);
            public const string CanMarkupExtract = nameof(CanMarkupExtract);
            public const string CanMarkup = nameof(CanMarkup);
            public const string CanOpen = nameof(CanOpen);
            public const string CanSave = nameof(CanSave);
            public const string CanMakeCurrentVersion = nameof(CanMakeCurrentVersion);
            public const string CanDelete = nameof(CanDelete);
            public const string CanDeletePrevious = nameof(CanDeletePrevious);
            public const string CanDeleteCurrent = nameof(CanDeleteCurrent);
        }
        #endregion

        public override string Type => Names.FileVersions;

        #region Properties
        [Bindable(true)]
        public bool CanDownload()
        {
            // Passes true as the fallback, so downloading is allowed unless the flag has been set
            // to false.
            return Properties.BoolOrDefault(Names.CanDownload, true).Value;
        }

        public FileVersions CanDownload(bool value)
        {
            Properties.Bool(Names.CanDownload, value);
            return this;
        }

        [Bindable(true)]
        public bool CanMarkupExtract()
        {
            // Stored separately from CanMarkup; neither getter consults the other flag.
            return Properties.BoolOrDefault(Names.CanMarkupExtract, true).Value;
        }

        public FileVersions CanMarkupExtract(bool value)
        {
            Properties.Bool(Names.CanMarkupExtract, value);
            return this;
        }

        [Bindable(true)]
        public bool CanMarkup()
        {
            return Properties.BoolOrDefault(Names.CanMarkup, true).Value;
        }

        public FileVersions CanMarkup(bool value)
        {
            Properties.Bool(Names.CanMarkup, value);
            return this;
        }

        [Bindable(true)]
        public bool CanOpen()
        {
            return Properties.BoolOrDefault(Names.CanOpen, true).Value;
        }

        public FileVersions CanOpen(bool value)
        {
            Properties.Bool(Names.CanOpen, value);
            return this;
        }

        [Bindable(true)]
        public bool CanSave()
        {
            return Properties.BoolOrDefault(Names.CanSave, true).Value;
        }

        public FileVersions CanSave(bool value)
        {
            Properties.Bool(Names.CanSave, value);
            return this;
        }

        [Bindable(true)]
        public bool CanMakeCurrentVersion()
        {
            return Properties.BoolOrDefault(Names.CanMakeCurrentVersion, true).Value;
        }

        public FileVersions CanMakeCurrentVersion(bool value)
        {
            Properties.Bool(Names.CanMakeCurrentVersion, value);
            return this;
        }

        [Bindable(true)]
        public bool CanDelete()
        {
            // CanDelete, CanDeletePrevious and CanDeleteCurrent are three independent entries, and
            // nothing here makes the narrower two depend on CanDelete.
            return Properties.BoolOrDefault(Names.CanDelete, true).Value;
        }

        public FileVersions CanDelete(bool value)
        {
            Properties.Bool(Names.CanDelete, value);
            return this;
        }

        [Bindable(true)]
        public bool CanDeletePrevious()
        {
            return Properties.BoolOrDefault(Names.CanDeletePrevious, true).Value;
        }

        public FileVersions CanDeletePrevious(bool value)
        {
            Properties.Bool(Names.CanDeletePrevious, value);
            return this;
        }

        [Bindable(true)]
        public bool CanDeleteCurrent()
        {
            // The only flag with a false fallback, so deleting the current version stays off until
            // it is enabled explicitly.
            return Properties.BoolOrDefault(Names.CanDeleteCurrent, false).Value;
        }

        public FileVersions CanDeleteCurrent(bool value)
        {
            Properties.Bool(Names.CanDeleteCurrent, value);
            return this;
        }
        #endregion

        /// <summary>
        /// Uses the collection name FileVersions, the same string that Type returns.
        /// </summary>
        public FileVersions() :
            base(Names.FileVersions)
        {
        }

        public FileVersions(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
