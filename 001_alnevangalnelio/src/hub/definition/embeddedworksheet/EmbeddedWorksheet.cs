/*
 * Holds an embedded worksheet definition as a property tree. The template name is a plain string
 * entry. Events, map definitions and the download action each sit in a nested property collection
 * under their own key, with a typed wrapper cached in a field. Setters write the nested collection
 * and the field together. onPropertiesSet rebuilds the cached wrappers from whichever nested
 * collections are present, so a definition read back from stored properties exposes the same kinds
 * of objects through its getters.
 */
using alnevan.galnelio.collection;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheet : property.Propertied
    {
        /// <summary>
        /// Hides the inherited Names class. The feature prefix resolves to "EmbeddedWorksheet"
        /// through nameof, and the view definition names are the fixed strings ChangeTemplate and
        /// ResetTemplate.
        /// </summary>
        public new static class Names
        {
            public const string ChangeTemplateLabel = "[EmbeddedWorksheet_ChangeTemplateActionLabel]";
            public const string ResetTemplateLabel = "[EmbeddedWorksheet_ResetTemplateActionLabel]";

            public const string EmbeddedWorksheetFeaturePrefix = nameof(EmbeddedWorksheet);
            public const string ChangeTemplateViewDefName = "ChangeTemplate";
            public const string ResetTemplateViewDefName = "ResetTemplate";
        }

        private EmbeddedWorksheetEvents _events;
        private MapDefCollection _mapDefs;
        private EmbeddedWorksheetAction _downloadAction;

        public EmbeddedWorksheet() : base(nameof(EmbeddedWorksheet)) { }

        public EmbeddedWorksheet(property.PropertyCollection properties) : base(properties) { }

        public string Template()
        {
            return Properties.String(nameof(Template));
        }

        public EmbeddedWorksheet Template(string name)
        {
            Properties.String(nameof(Template), name);
            return this;
        }

        public EmbeddedWorksheetEvents Events()
        {
            return _events;
        }

        public EmbeddedWorksheet Events(EmbeddedWorksheetEvents events)
        {
            Properties.Properties(nameof(Events), events?.Properties);
            _events = events;
            return this;
        }

        public EmbeddedWorksheet MapDef(MapDef mapDef)
        {
            // The collection is created on first use under the MapDefs key, so Properties.New is
            // only called once a map definition is actually added.
            createMapDefs();
            _mapDefs.Add(mapDef);
            return this;
        }

        private void createMapDefs()
        {
            if (_mapDefs == null)
            {
                _mapDefs = new MapDefCollection(Properties.New(nameof(MapDefs)));
            }
        }

        /// <summary>
        /// Requires that a map definition was added or loaded first, because _mapDefs is only
        /// created by MapDef or onPropertiesSet.
        /// </summary>
        public EmbeddedWorksheet RemoveMapDef(MapDef mapDef)
        {
            _mapDefs.Remove(mapDef);
            return this;
        }

        public IOrdered<MapDef> MapDefs()
        {
            // Casting a null field yields null, so a worksheet with no map definitions returns the
            // shared empty sequence instead of null.
            return ((IOrdered<MapDef>)_mapDefs) ?? OrderedHelper<MapDef>.Empty;
        }

        public EmbeddedWorksheetAction Download()
        {
            return _downloadAction;
        }

        public EmbeddedWorksheet Download(EmbeddedWorksheetAction action)
        {
            Properties.Properties(nameof(Download), action?.Properties);
            _downloadAction = action;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each key is read on its own, and an absent key leaves the matching field as it was
            // rather than clearing it.
            property.PropertyCollection properties = Properties.Properties(nameof(Events));
            if (properties != null)
            {
                _events = new EmbeddedWorksheetEvents(properties);
            }

            properties = Properties.Properties(nameof(MapDefs));
            if (properties != null)
            {
                _mapDefs = new MapDefCollection(properties);
            }

            properties = Properties.Properties(nameof(Download));
            if (properties != null)
            {
                _downloadAction = new EmbeddedWorksheetAction(properties);
            }
        }
    }
}
