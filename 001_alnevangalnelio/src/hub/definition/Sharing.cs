/*
 * Represents a sharing as two ordered lists, field definitions and sharing filters, plus a
 * DisableSystemFilters string, all stored in the object's Properties. Add methods create the
 * backing collection under its name on first use, and readers fall back to an empty list.
 * onPropertiesSet rebuilds both wrappers from stored children. IBuild.Prepare creates both
 * collections up front, so they exist even when nothing has been added.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;


namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Represents a Sharing of a Definition.
    /// </summary>
    [Bindable(true)]
    public class Sharing : Propertied, IBuild
    {
        /// <summary>
        /// Both fields stay null until an item is added, Prepare runs, or a stored child is found
        /// in onPropertiesSet.
        /// </summary>
        private FieldDefCollection? _fieldDefs;
        private SharingFilterCollection? _filters;

        public Sharing FieldDef(FieldDef fieldDef)
        {
            createFieldDefs();
            _fieldDefs.Add(fieldDef);

            return this;
        }

        private void createFieldDefs()
        {
            if (_fieldDefs == null)
                _fieldDefs = new FieldDefCollection(Properties.New(Names.FieldDefs));
        }

        public Sharing RemoveFieldDef(FieldDef fieldDef)
        {
            _fieldDefs.Remove(fieldDef);

            return this;
        }

        /// <summary>
        /// Gets the FieldDefs of this Sharing.
        /// </summary>
        [Bindable(true)]
        public IOrdered<FieldDef> FieldDefs()
        {
            // Returns the shared empty list when no field definition was ever added, so callers
            // need no null check.
            IOrdered<FieldDef> fieldDefs = _fieldDefs;
            return fieldDefs ?? OrderedHelper<FieldDef>.Empty;
        }

        /// <summary>
        /// Gets the DisableSystemFilters of the Sharing.
        /// </summary>
        public string? DisableSystemFilters()
        {
            // Kept as a plain string; this class applies no interpretation to it.
            return Properties.String(Names.DisableSystemFilters);
        }


        public Sharing DisableSystemFilters(string? value)
        {
            Properties.String(Names.DisableSystemFilters, value);
            return this;
        }

        public Sharing SharingFilter(SharingFilter sharingFilter)
        {
            createSharingFilters();
            _filters.Add(sharingFilter);

            return this;
        }

        private void createSharingFilters()
        {
            if (_filters == null)
                _filters = new SharingFilterCollection(Properties.New(Names.Filters));
        }

        public Sharing RemoveSharingFilter(SharingFilter sharingFilter)
        {
            _filters.Remove(sharingFilter);

            return this;
        }

        /// <summary>
        /// Gets the SharingFilters of this Sharing.
        /// </summary>
        [Bindable(true)]
        public IOrdered<SharingFilter> Filters()
        {
            IOrdered<SharingFilter> filters = _filters;

            return filters ?? OrderedHelper<SharingFilter>.Empty;
        }

        /// <summary>
        /// Creates an instance of Sharing.
        /// </summary>
        public Sharing()
            : base(nameof(Sharing))
        {
        }

        public Sharing(PropertyCollection properties)
            : base(properties)
        { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each child is rebuilt only if present in the stored properties; a missing child
            // leaves its field unchanged.
            PropertyCollection properties = Properties.Properties(Names.FieldDefs);
            if (properties != null)
                _fieldDefs = new FieldDefCollection(properties);

            properties = Properties.Properties(Names.Filters);
            if (properties != null)
                _filters = new SharingFilterCollection(properties);
        }

        void IBuild.Prepare()
        {
            // Creating both collections here, before any add, makes FieldDefs() and Filters()
            // return the stored collections instead of the shared empty ones.
            createFieldDefs();
            createSharingFilters();
        }

        private static class Names
        {
            /// <summary>
            /// Keys for the stored value and the two child collections, given as literals.
            /// </summary>
            public const string Sharing = "Sharing";
            public const string FieldDefs = "FieldDefs";
            public const string Filters = "Filters";
            public const string DisableSystemFilters = "DisableSystemFilters";
        }
    }
}
