/*
 * Defines a file field with a filter string plus multi-select and download, markup, view and
 * delete flags stored directly in Properties. It also has four sub-objects (collaboration, markup,
 * compare and delete settings) that are cached in fields and mirrored as nested property entries.
 * The sub-object setters update the cache and the nested entry together, and onPropertiesSet
 * rebuilds each cache from its stored entry. Markup, Compare and Delete create an empty sub-object
 * on the first read when none is set, while Collaboration returns null.
 */
using alnevan.galnelio.hub.definition.file;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class File : Field<File>
    {
        #region Names
        private static class Names
        {
            public const string File = nameof(File);
            public const string Filter = nameof(Filter);
            public const string MultiSelect = nameof(MultiSelect);
            public const string Collaboration = nameof(Collaboration);
            public const string Markup = nameof(Markup);
            public const string Compare = nameof(Compare);
            public const string CanDownload = nameof(CanDownload);
            public const string CanMarkup = nameof(CanMarkup);
            public const string CanView = nameof(CanView);
            public const string CanCompare = nameof(CanCompare);
            public const string CanDelete = nameof(CanDelete);
            public const string Delete = nameof(Delete);            
        }
        #endregion

        /// <summary>
        /// Caches for the sub-objects; each is replaced by its setter, or by onPropertiesSet when a
        /// matching nested entry exists.
        /// </summary>
        Collaboration _collaboration;
        FileMarkup _markup;
        FileCompare _compare;
        FileDelete _delete;

        public override string Type => nameof(File);

        #region Properties

        [Bindable(true)]
        public string Filter()
        {
            return Properties.String(Names.Filter);
        }
        public File Filter(string filter)
        {
            Properties.String(Names.Filter, filter);

            return this;
        }

        [Bindable(true)]
        public bool MultiSelect()
        {
            // Uses GetValueOrDefault rather than .Value, so a null from BoolOrDefault reads as
            // false instead of throwing.
            return Properties.BoolOrDefault(Names.MultiSelect, false).GetValueOrDefault();
        }
        public File MultiSelect(bool multiSelect)
        {
            Properties.Bool(Names.MultiSelect, multiSelect);

            return this;
        }

        [Bindable(true)]
        public bool CanDownload()
        {
            // Passes true as the fallback, so download, markup and view are allowed unless turned
            // off; CanDelete's fallback is false.
            return Properties.BoolOrDefault(Names.CanDownload, true).Value;
        }
        public File CanDownload(bool value)
        {
            Properties.Bool(Names.CanDownload, value);

            return this;
        }

        [Bindable(true)]
        public bool CanMarkup()
        {
            return Properties.BoolOrDefault(Names.CanMarkup, true).Value;
        }
        public File CanMarkup(bool value)
        {
            Properties.Bool(Names.CanMarkup, value);

            return this;
        }

        [Bindable(true)]
        public bool CanView()
        {
            return Properties.BoolOrDefault(Names.CanView, true).Value;
        }
        public File CanView(bool value)
        {
            Properties.Bool(Names.CanView, value);

            return this;
        }

        [Bindable(true)]
        public bool CanDelete()
        {
            return Properties.BoolOrDefault(Names.CanDelete, false).Value;
        }
        public File CanDelete(bool value)
        {
            Properties.Bool(Names.CanDelete, value);
            return this;
        }

        [Bindable(true)]
        public FileDelete Delete()
        {
            // Creates a FileDelete on the first read when neither the setter nor onPropertiesSet
            // has supplied one.
            if (_delete == null)
            {
                _delete = new FileDelete();
            }

            return _delete;
        }
        public File Delete(FileDelete delete)
        {
            // Keeps the cached object and the Delete entry in step; a null argument clears the
            // cache and passes null for the entry.
            _delete = delete;
            Properties.Properties(Names.Delete, delete?.Properties);

            return this;
        }
        #endregion

        #region Subs
        [Bindable(true)]
        public Collaboration Collaboration()
        {
            // No lazy creation here, so this returns null until a collaboration is set or loaded.
            return _collaboration;
        }

        public File Collaboration(Collaboration collaboration)
        {
            _collaboration = collaboration;
            Properties.Properties(Names.Collaboration, collaboration?.Properties);

            return this;
        }

        [Bindable(true)]
        public FileMarkup Markup()
        {
            // Same lazy creation as Delete(), on the first read without a set or loaded value.
            if (_markup == null)
            {
                _markup = new FileMarkup();
            }

            return _markup;
        }

        public File Markup(FileMarkup markup)
        {
            _markup = markup;
            Properties.Properties(Names.Markup, markup?.Properties);

            return this;
        }

        [Bindable(true)]
        public FileCompare Compare()
        {
            if (_compare == null)
            {
                _compare = new FileCompare();
            }

            return _compare;
        }

        public File Compare(FileCompare compare)
        {
            _compare = compare;
            Properties.Properties(Names.Compare, compare?.Properties);

            return this;
        }
        #endregion

        public File() :
            base(Names.File)
        {
        }

        public File(PropertyCollection properties) :
            base(properties)
        {
        }

        /// <summary>
        /// After the base hook, each of the four nested entries that is present is wrapped in a new
        /// sub-object; an absent entry leaves its existing cache alone.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var collaboration = Properties.Properties(Names.Collaboration);

            if (collaboration != null)
            {
                _collaboration = new Collaboration(collaboration);
            }

            var markup = Properties.Properties(Names.Markup);

            if (markup != null)
            {
                _markup = new FileMarkup(markup);
            }

            var compare = Properties.Properties(Names.Compare);

            if (compare != null)
            {
                _compare = new FileCompare(compare);
            }

            var delete = Properties.Properties(Names.Delete);

            if (delete != null)
            {
                _delete = new FileDelete(delete);
            }
        }
    }
}
