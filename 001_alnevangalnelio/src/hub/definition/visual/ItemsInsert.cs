/*
 * Describes an insert action over item lists as a property-backed definition. The Disabled and
 * ShowPanel flags and the Function string live directly in Properties. Assignments, mappings and
 * the enabled and visible conditions are wrapped in collections stored under their own keys. Those
 * collections stay null until something is added, a setter runs, IBuild.Prepare is called, or
 * onPropertiesSet finds stored entries under the matching key, so every reader has to cope with
 * null. Culturize only reaches the assignments.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsInsert : Propertied, IBuild
    {
        /// <summary>
        /// Null until the first Assignment call, Prepare, or a load that finds an Assignments
        /// entry; readers fall back to an empty ordered list.
        /// </summary>
        protected AssignmentCollection _assignments;
        /// <summary>
        /// Holds at most the one condition the setter adds, because the setter clears before
        /// adding; a loaded collection is read through its first entry only.
        /// </summary>
        protected ConditionCollection _enabledWhen;
        protected ConditionCollection _visibleWhen;
        private MappingCollection _mappings;

        /// <summary>
        /// Appends to the assignment list, creating the list first, and returns this so calls can
        /// be chained.
        /// </summary>
        public ItemsInsert Assignment(Assignment assignment)
        {
            createAssignments();
            _assignments.Add(assignment);
            return this;
        }

        /// <summary>
        /// Creates the collection over Properties.New with the Assignments key, which is the key
        /// onPropertiesSet looks up, so a reload finds what was added here.
        /// </summary>
        private void createAssignments()
        {
            if (_assignments == null)
            {
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
            }
        }

        public ItemsInsert RemoveAssignment(Assignment assignment)
        {
            // Does nothing when no assignment collection was ever created.
            _assignments?.Remove(assignment);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Assignment> Assignments()
        {
            // Never returns null: an instance that never created the collection yields the shared
            // empty list.
            return _assignments ?? OrderedHelper<Assignment>.Empty;
        }

        public bool Disabled()
        {
            // An unset value reads as false.
            return Properties.BoolOrDefault(Names.Disabled, false).Value;
        }

        public ItemsInsert Disabled(bool disabled)
        {
            Properties.Bool(Names.Disabled, disabled);
            return this;
        }

        public Condition EnabledWhen()
        {
            return _enabledWhen?.FirstOrDefault();
        }

        /// <summary>
        /// Replaces any earlier condition. Passing null clears it but keeps an existing, now empty,
        /// collection, so the getter then returns null through FirstOrDefault.
        /// </summary>
        public ItemsInsert EnabledWhen(Condition enabledWhen)
        {
            _enabledWhen?.Clear();
            if (enabledWhen != null)
            {
                if (_enabledWhen == null)
                {
                    _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
                }
                _enabledWhen.Add(enabledWhen);
            }
            return this;
        }

        public Condition VisibleWhen()
        {
            return _visibleWhen?.FirstOrDefault();
        }

        /// <summary>
        /// Same replace-or-clear rule as EnabledWhen, stored under the VisibleWhen key.
        /// </summary>
        public ItemsInsert VisibleWhen(Condition visibleWhen)
        {
            _visibleWhen?.Clear();
            if (visibleWhen != null)
            {
                if (_visibleWhen == null)
                {
                    _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
                }
                _visibleWhen.Add(visibleWhen);
            }
            return this;
        }

        /// <summary>
        /// Appends, creating the mapping collection on first use.
        /// </summary>
        public ItemsInsert Mapping(Mapping mapping)
        {
            createMappings();
            _mappings.Add(mapping);
            return this;
        }

        private void createMappings()
        {
            if (_mappings == null)
            {
                _mappings = new MappingCollection(Properties.New(Names.Mappings));
            }
        }

        public IOrdered<Mapping> Mappings()
        {
            return _mappings ?? OrderedHelper<Mapping>.Empty;
        }

        public bool ShowPanel()
        {
            // Defaults to false when the property was never written.
            return Properties.BoolOrDefault(Names.ShowPanel, false).Value;
        }

        public ItemsInsert ShowPanel(bool showPanel)
        {
            Properties.Bool(Names.ShowPanel, showPanel);
            return this;
        }

        public string Function() => Properties.String(Names.Function);
        public ItemsInsert Function(string function)
        {
            Properties.String(Names.Function, function);
            return this;
        }

        private static class Names
        {
            public const string ItemsInsert = "Insert";
            public const string Assignments = "Assignments";
            public const string Disabled = "Disabled";
            public const string EnabledWhen = "EnabledWhen";
            public const string VisibleWhen = "VisibleWhen";
            public const string ShowPanel = "ShowPanel";
            public const string Mappings = "Mappings";
            public const string Function = "Function";
        }

        public ItemsInsert() : base(Names.ItemsInsert)
        {


        }

        public ItemsInsert(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Rebuilds the wrapper fields from a property collection that already holds data; each
        /// wrapper is only created when its key is present, so absent parts stay null rather than
        /// becoming empty.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection assignmentProperties = Properties.Properties(Names.Assignments);
            if (assignmentProperties != null)
            {
                _assignments = new AssignmentCollection(assignmentProperties);
            }
            
            PropertyCollection enabledWhenProperties = Properties.Properties(Names.EnabledWhen);
            if (enabledWhenProperties != null)
            {
                _enabledWhen = new ConditionCollection(enabledWhenProperties);
            }

            PropertyCollection visibleWhenProperties = Properties.Properties(Names.VisibleWhen);
            if (visibleWhenProperties != null)
            {
                _visibleWhen = new ConditionCollection(visibleWhenProperties);
            }

            PropertyCollection mappingProperties = Properties.Properties(Names.Mappings);
            if (mappingProperties != null)
            {
                _mappings = new MappingCollection(mappingProperties);
            }
        }

        /// <summary>
        /// Public entry point; subclasses change the behaviour by overriding culturize, not this
        /// method.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            culturize(tokenizer);
        }

        /// <summary>
        /// Passes the tokenizer to each assignment in turn; conditions, mappings and Function are
        /// left as they are, and nothing happens if no assignment collection exists.
        /// </summary>
        protected virtual void culturize(Func<string, string> tokenizer)
        {
            if (_assignments != null)
            {
                foreach (Assignment assignment in _assignments)
                {
                    assignment.Culturize(tokenizer);
                }
            }
        }

        /// <summary>
        /// Forces the assignment and mapping collections to exist, even if empty, so both are
        /// present under their keys after Prepare; the condition collections are not created here.
        /// </summary>
        void IBuild.Prepare()
        {
            createAssignments();
            createMappings();
        }
    }
}
