/*
 * Configures one comment- or reference-type feature of an approval: on/off and required flags,
 * task attribute names, mapping strings and an ordered directive list. Every flag reads as false
 * when unset. The constructors write the attribute names, and in one case the binding source flag,
 * into the properties right after attaching them, so these values override stored ones. The
 * directive list follows the same lazy-create, reload-on-set and prepare pattern as
 * ApprovalCompleted.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.approval
{
    public class ApprovalSetting : Propertied, IBuild, IDirectiveContainer
    {
        /// <summary>
        /// Null until a directive is added or a stored "Directives" child is loaded.
        /// </summary>
        private DirectiveCollection _directives;
        public ApprovalSetting Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New("Directives"));
            }
        }

        /// <summary>
        /// Does nothing when no directive list exists yet.
        /// </summary>
        public ApprovalSetting RemoveDirective(Directive directive)
        {
            _directives?.Remove(directive);
            return this;
        }

        public IOrdered<Directive> Directives() => _directives ?? OrderedHelper<Directive>.Empty;

        //One of the "Required" constructors
        public ApprovalSetting(string name, string approvalTaskAttributeName) : base(name)
        {
            // Stores the attribute name on a newly named setting.
            ApprovalTaskAttributeName(approvalTaskAttributeName);
        }

        //One of the "Required" constructors
        public ApprovalSetting(string approvalTaskAttributeName, PropertyCollection properties) : base(properties)
        {
            // Runs after the base has attached the given properties, so the passed name replaces
            // any stored ApprovalTaskAttributeName. Approval's revert settings pass the stored
            // value back in to keep it.
            ApprovalTaskAttributeName(approvalTaskAttributeName);
        }

        //One of the "Required" constructors
        public ApprovalSetting(string approvalTaskAttributeName, string approvalTaskSecondaryAttributeName, PropertyCollection properties) : base(properties)
        {
            // Both names are written over whatever the loaded properties held.
            ApprovalTaskAttributeName(approvalTaskAttributeName);
            ApprovalTaskSecondaryAttributeName(approvalTaskSecondaryAttributeName);
        }

        //One of the "Required" constructors
        public ApprovalSetting(string approvalAttributeName, string approvalBindingSourceName, bool useBindingSource, PropertyCollection properties) : base(properties)
        {
            // The binding source name is stored as the secondary attribute name, and the flag is
            // written explicitly, true for decline comments.
            ApprovalTaskAttributeName(approvalAttributeName);
            ApprovalTaskSecondaryAttributeName(approvalBindingSourceName);
            UseBindingSource(useBindingSource);
        }

        /// <summary>
        /// Like the other flags on this type, this reads as false when not stored.
        /// </summary>
        public bool UseBindingSource() => Properties.BoolOrDefault("UseBindingSource", false).Value;

        public ApprovalSetting UseBindingSource(bool useBindingSource)
        {
            Properties.Bool("UseBindingSource", useBindingSource);
            return this;
        }

        public bool Required() => Properties.BoolOrDefault("Required", false).Value;

        public ApprovalSetting Required(bool required)
        {
            Properties.Bool("Required", required);
            return this;
        }

        public bool Enabled() => Properties.BoolOrDefault("Enabled", false).Value;

        public ApprovalSetting Enabled(bool enabled)
        {
            Properties.Bool("Enabled", enabled);
            return this;
        }

        public bool ViewInTask() => Properties.BoolOrDefault("ViewInTask", false).Value;

        public ApprovalSetting ViewInTask(bool viewInTask)
        {
            Properties.Bool("ViewInTask", viewInTask);
            return this;
        }

        public string ApprovalTaskAttributeName() => Properties.String("ApprovalTaskAttributeName");

        public ApprovalSetting ApprovalTaskAttributeName(string attributeName)
        {
            Properties.String("ApprovalTaskAttributeName", attributeName);
            return this;
        }

        public string ApprovalTaskSecondaryAttributeName() => Properties.String("ApprovalTaskSecondaryAttributeName");

        public ApprovalSetting ApprovalTaskSecondaryAttributeName(string attributeName)
        {
            Properties.String("ApprovalTaskSecondaryAttributeName", attributeName);
            return this;
        }

        public string MappingPrefix() => Properties.String("MappingPrefix");

        public ApprovalSetting MappingPrefix(string value)
        {
            Properties.String("MappingPrefix", value);
            return this;
        }

        public string MappingTo() => Properties.String("MappingTo");

        public ApprovalSetting MappingTo(string mappingTo)
        {
            Properties.String("MappingTo", mappingTo);
            return this;
        }

        public string MappingFrom() => Properties.String("MappingFrom");

        public ApprovalSetting MappingFrom(string mappingFrom)
        {
            Properties.String("MappingFrom", mappingFrom);
            return this;
        }

        /// <summary>
        /// Calls the base hook, then rewraps stored directives so that Directives() reflects loaded
        /// data.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection directives = Properties.Properties("Directives");
            if (directives != null)
            {
                _directives = new DirectiveCollection(directives);
            }
        }

        /// <summary>
        /// Guarantees a directive list exists before a build.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }
    }
}
