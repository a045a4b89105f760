/*
 * Holds an entity definition's import settings in a property collection: an AllowExternal flag and
 * an optional list of per-app overrides. The list lives in _appDefs, a PropertiedCollection built
 * over the child collection stored under the Overrides key. EntityDefImportAppOverride.Create
 * turns each child into an object. The list is created either by the first AppDef call or in
 * onPropertiesSet when loaded properties already contain overrides.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class EntityDefImport : Propertied
    {
        /// <summary>
        /// Stays null until an override is added or loaded; Overrides() maps null to an empty
        /// sequence.
        /// </summary>
        private IList<EntityDefImportAppOverride> _appDefs = null;

        /// <summary>
        /// Reads with true as the fallback, and takes .Value of the nullable result.
        /// </summary>
        public bool AllowExternal() =>
            Properties.BoolOrDefault(Names.AllowExternal, true).Value;

        public EntityDefImport AllowExternal(bool value)
        {
            Properties.Bool(Names.AllowExternal, value);
            return this;
        }

        public IEnumerable<EntityDefImportAppOverride> Overrides() => _appDefs ?? Enumerable.Empty<EntityDefImportAppOverride>();

        public EntityDefImport AppDef(EntityDefImportAppOverride column)
        {
            // The first add creates the Overrides child collection through Properties.New, and
            // later adds reuse that list.
            if (_appDefs == null)
                _appDefs = new PropertiedCollection<EntityDefImportAppOverride>(Properties.New(Names.Overrides), EntityDefImportAppOverride.Create);
            _appDefs.Add(column);
            return this;
        }


        public EntityDefImport(string name) : base(name)
        {
        }

        public EntityDefImport(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Rebuilds the list over overrides that are already stored; when there are none,
            // _appDefs keeps its current value.
            var coll = Properties.Properties(Names.Overrides);
            if (coll != null)
                _appDefs = new PropertiedCollection<EntityDefImportAppOverride>(coll, EntityDefImportAppOverride.Create);
        }

        protected class Names
        {
            public const string Import = "Import";
            public const string AllowExternal = "AllowExternal";
            public const string Overrides = "Overrides";
        }
    }
}
