/*
 * PartDefinition is a property-backed part description with a name, a source ("From"), an update
 * mode and two optional ordered child lists: content regions and directive sets. Each list is a
 * wrapper over a child node of the PropertyCollection and is created lazily, the first time an
 * item is added or when IBuild.Prepare runs; until then readers get a shared empty list.
 * onPropertiesSet rebuilds both wrappers from the stored nodes whenever properties are assigned,
 * and Create chooses the concrete subclass from the node name for PartDefinitionCollection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.generators;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.App.supplement
{
    [StringProperty("Name")]
    [StringProperty("From")]
    [Property<UpdateMode>("Mode")]
    [Property<HubDefContentRegionCollection>("ContentRegions")]
    [Property<DirectiveSetCollection>("DirectiveSets")]
    [Bindable(true)]
    public class PartDefinition : Propertied, IBuild
    {
        /// <summary>
        /// Null means no "ContentRegions" node has been created or loaded yet.
        /// </summary>
        private HubDefContentRegionCollection _contentRegions;
        private DirectiveSetCollection _directiveSets;

        public PartDefinition(string name)
            : base(name)
        {
        }

        public static PartDefinition Create(PropertyCollection properties)
        {
            // A node named "Update" becomes an UpdatePartDefinition; any other name, for example
            // "Add", returns null.
            switch (properties.PropertyName)
            {
                case "Update":
                    return new UpdatePartDefinition(properties);
            }

            return null;
        }

        public PartDefinition()
            : base("PartDefinition")
        {
        }

        public PartDefinition(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Properties

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public PartDefinition Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string From()
        {
            return Properties.String("From");
        }

        public PartDefinition From(string from)
        {
            Properties.String("From", from);
            return this;
        }

        [Bindable(true)]
        public UpdateMode Mode()
        {
            return Properties.EnumOrDefault<UpdateMode>("Mode", UpdateMode.Default);
        }

        public PartDefinition Mode(UpdateMode mode)
        {
            Properties.Enum<UpdateMode>("Mode", mode);
            return this;
        }


        [Bindable(true)]
        public IOrdered<HubDefContentRegion> ContentRegions()
        {
            // Returning the shared empty list keeps reads from creating a "ContentRegions" node.
            return _contentRegions ?? OrderedHelper<HubDefContentRegion>.Empty;
        }

        public PartDefinition ContentRegions(IEnumerable<HubDefContentRegion> contentRegions)
        {
            // A null or empty sequence leaves everything untouched, so no empty node is written;
            // otherwise the items are appended to any regions already present, not swapped in.
            // Passing [a, b] to a definition holding [c] gives [c, a, b].
            if (contentRegions != null && contentRegions.Any())
            {
                if (_contentRegions == null)
                {
                    _contentRegions = new HubDefContentRegionCollection(Properties.New("ContentRegions"));
                }

                _contentRegions.AddRange(contentRegions);
            }

            return this;
        }

        public PartDefinition AddContentRegion(HubDefContentRegion contentRegion)
        {
            if (_contentRegions == null)
            {
                _contentRegions = new HubDefContentRegionCollection(Properties.New("ContentRegions"));
            }

            _contentRegions.Add(contentRegion);

            return this;
        }

        public PartDefinition RemoveContentRegion(HubDefContentRegion contentRegion)
        {
            // With no collection yet this is a no-op; the field is not reset to null after the
            // last item is removed.
            _contentRegions?.Remove(contentRegion);

            return this;
        }

        [Bindable(true)]
        public IOrdered<DirectiveSet> DirectiveSets()
        {
            return _directiveSets ?? OrderedHelper<DirectiveSet>.Empty;
        }

        public PartDefinition DirectiveSets(IEnumerable<DirectiveSet> directiveSets)
        {
            // Same rule as for content regions: null or empty input adds nothing, other input is
            // appended after the existing sets.
            if (directiveSets != null && directiveSets.Any())
            {
                if (_directiveSets == null)
                {
                    _directiveSets = new DirectiveSetCollection(Properties.New("DirectiveSets"));
                }

                _directiveSets.AddRange(directiveSets);
            }

            return this;
        }

        public PartDefinition AddDirectiveSet(DirectiveSet directiveSet)
        {
            if (_directiveSets == null)
            {
                _directiveSets = new DirectiveSetCollection(Properties.New("DirectiveSets"));
            }

            _directiveSets.Add(directiveSet);

            return this;
        }

        public PartDefinition RemoveDirectiveSet(DirectiveSet directiveSet)
        {
            _directiveSets?.Remove(directiveSet);

            return this;
        }

        #endregion
        #region Overrides

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Both fields are reassigned on every call, so a node missing from the new properties
            // resets its wrapper to null instead of keeping a list built over earlier properties.
            _contentRegions = Properties.Properties("ContentRegions") is PropertyCollection contentRegionsProperties ? new HubDefContentRegionCollection(contentRegionsProperties) : null;
            _directiveSets = Properties.Properties("DirectiveSets") is PropertyCollection directiveSetsProperties ? new DirectiveSetCollection(directiveSetsProperties) : null;
        }
        #endregion
        #region IBuild
        /// <summary>
        /// Ensures both lists exist as real collections before a build, even if nothing was ever
        /// added to them.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_contentRegions == null)
            {
                _contentRegions = new HubDefContentRegionCollection(Properties.New("ContentRegions"));
            }
            if (_directiveSets == null)
            {
                _directiveSets = new DirectiveSetCollection(Properties.New("DirectiveSets"));
            }
        }
        #endregion
    };

    /// <summary>
    /// Entries are built through PartDefinition.Create, so stored nodes are turned into subclasses
    /// by name.
    /// </summary>
    public class PartDefinitionCollection : PropertiedCollection<PartDefinition>
    {
        public PartDefinitionCollection(string collectionName)
            : base(collectionName, PartDefinition.Create)
        {
        }

        public PartDefinitionCollection(PropertyCollection properties)
            : base(properties, PartDefinition.Create)
        {
        }
    }
}
