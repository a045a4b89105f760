/*
 * Items-field form of the file field. It stores download, markup and view flags directly in
 * Properties, each falling back to true. A collaboration sub-object is cached in a field and
 * mirrored as the nested Collaboration entry, and onPropertiesSet rebuilds that cache from a
 * stored entry.
 */
using alnevan.galnelio.property;

using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FileItemsField : ItemsField<FileItemsField>
    {
        #region Names
        private static class Names
        {
            public const string File = nameof(File);
            public const string Collaboration = nameof(Collaboration);
            public const string CanDownload = nameof(CanDownload);
            public const string CanMarkup = nameof(CanMarkup);
            public const string CanView = nameof(CanView);
        }
        #endregion

        /// <summary>
        /// Null until set through Collaboration(collaboration) or loaded in onPropertiesSet; the
        /// getter never creates one.
        /// </summary>
        Collaboration _collaboration;

        #region Properties
        [Bindable(true)]
        public Collaboration Collaboration()
        {
            return _collaboration;
        }

        public FileItemsField Collaboration(Collaboration collaboration)
        {
            // The cache and the nested entry change together; passing null clears the cache and
            // hands null to Properties for the entry.
            _collaboration = collaboration;
            Properties.Properties(Names.Collaboration, collaboration?.Properties);

            return this;
        }

        [Bindable(true)]
        public bool CanDownload()
        {
            return Properties.BoolOrDefault(Names.CanDownload, true).Value;
        }

        public FileItemsField CanDownload(bool value)
        {
            Properties.Bool(Names.CanDownload, value);
            return this;
        }

        [Bindable(true)]
        public bool CanMarkup()
        {
            return Properties.BoolOrDefault(Names.CanMarkup, true).Value;
        }

        public FileItemsField CanMarkup(bool value)
        {
            Properties.Bool(Names.CanMarkup, value);
            return this;
        }

        [Bindable(true)]
        public bool CanView()
        {
            return Properties.BoolOrDefault(Names.CanView, true).Value;
        }

        public FileItemsField CanView(bool value)
        {
            Properties.Bool(Names.CanView, value);
            return this;
        }
        #endregion
        /// <summary>
        /// Named File, the same collection name the single File field uses.
        /// </summary>
        public FileItemsField() : base(Names.File)
        {
        }

        public FileItemsField(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Overrides
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing Collaboration entry leaves any earlier cached object in place.
            var collaboration = Properties.Properties(Names.Collaboration);

            if (collaboration != null)
            {
                _collaboration = new Collaboration(collaboration);
            }
        }
        #endregion
    }
}
