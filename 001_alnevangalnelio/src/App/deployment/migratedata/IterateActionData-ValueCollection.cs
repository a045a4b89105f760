/*
 * Describes data-migration actions and their parts, each storing scalar settings in its property
 * collection through fluent getter/setter pairs. Nested lists (conditions, copies, clears, values,
 * directives, iterate actions, conversions) are wrapped in typed collections backed by named child
 * property entries. Each wrapper field is built lazily on the first add, rebuilt in
 * onPropertiesSet when the stored entry exists, and, for IBuild types, forced to exist by Prepare.
 * Condition slots are collections that hold at most one condition, replaced on each set. Value is
 * an abstract base whose Create factory turns a stored entry's property name into a concrete
 * subclass, and ValueCollection uses that factory when materializing entries.
 */
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Linq;
using alnevan.galnelio.collection;
using PropertyCollection = alnevan.galnelio.property.PropertyCollection;

namespace alnevan.galnelio.app.deployment.migratedata
{
    /// <summary>
    /// An iterate action named "Data" carrying an optional condition plus lists of copies, clears,
    /// values and directives, each under its own child entry.
    /// </summary>
    [Bindable(true)]
    public class IterateActionData
        : IterateAction, IBuild
    {
        /// <summary>
        /// These strings serve both as child entry keys and, for Data, as the name given to a newly
        /// constructed action.
        /// </summary>
        internal static class Names
        {
            public const string Condition = "Condition";
            public const string Data = "Data";
            public const string Copy = "Copy";
            public const string Clears = "Clears";
            public const string Values = "Values";
            public const string Directives = "Directives";
        }

        /// <summary>
        /// Each field stays null until its first add, until Prepare creates it, or until
        /// onPropertiesSet finds a stored entry under the matching key.
        /// </summary>
        private ConditionCollection _conditions;
        private CopyCollection _copy;
        private ClearCollection _clears;
        private ValueCollection _values;
        private DirectiveCollection _directives;

        [Bindable(true)]
        public Condition Condition()
        {
            // The condition is stored as a collection but used as a single slot, so this returns
            // its first item, or null when none was ever set.
            return _conditions?.FirstOrDefault();
        }

        public IterateActionData Condition(Condition condition)
        {
            // The first call creates the "Condition" child and later calls clear it, so the slot
            // never holds more than one condition; e.g. Condition(a) then Condition(b) leaves only
            // b, and Condition(null) leaves it empty so the getter returns null.
            if (_conditions == null)
            { _conditions = new ConditionCollection(Properties.New(Names.Condition)); }
            else
            { _conditions.Clear(); }

            if (condition != null)
            { _conditions.Add(condition); }

            return this;
        }


        [Bindable(true)]
        public IOrdered<Copy> Copies()
        {
            // Returns the shared empty list when no copy has been added, so callers never receive
            // null.
            return _copy ?? OrderedHelper<Copy>.Empty;
        }

        public IterateActionData Copy(Copy copy)
        {
            // The first copy creates the "Copy" child entry; later copies append to it in call
            // order.
            if (_copy == null) { _copy = new CopyCollection(Properties.New(Names.Copy)); }
            _copy.Add(copy);
            return this;
        }


        [Bindable(true)]
        public IOrdered<Clear> Clears()
        {
            return _clears ?? OrderedHelper<Clear>.Empty;
        }

        public IterateActionData Clear(Clear clear)
        {
            if (_clears == null) { _clears = new ClearCollection(Properties.New(Names.Clears)); }
            _clears.Add(clear);
            return this;
        }


        [Bindable(true)]
        public IOrdered<Value> Values()
        {
            return _values ?? OrderedHelper<Value>.Empty;
        }

        public IterateActionData Value(Value value)
        {
            if (_values == null) { _values = new ValueCollection(Properties.New(Names.Values)); }
            _values.Add(value);
            return this;
        }


        [Bindable(true)]
        public IOrdered<Directive> Directives()
        {
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        public IterateActionData Directive(Directive directive)
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
            }
            _directives.Add(directive);
            return this;
        }

        /// <summary>
        /// A default-constructed instance names its property collection "Data".
        /// </summary>
        public IterateActionData()
            : base(Names.Data)
        {
        }

        public IterateActionData(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Every nested list is rewrapped only when its key is present in the loaded
            // properties; absent keys leave the corresponding field as it was.
            PropertyCollection conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
            { _conditions = new ConditionCollection(conditions); }

            PropertyCollection copy = Properties.Properties(Names.Copy);
            if (copy != null)
            { _copy = new CopyCollection(copy); }

            PropertyCollection clears = Properties.Properties(Names.Clears);
            if (clears != null)
            { _clears = new ClearCollection(clears); }

            PropertyCollection values = Properties.Properties(Names.Values);
            if (values != null)
            { _values = new ValueCollection(values); }

            PropertyCollection directives = Properties.Properties(Names.Directives);
            if (directives != null)
            { _directives = new DirectiveCollection(directives); }
        }

        /// <summary>
        /// Creates the four lists but not the condition collection, so Condition() can still return
        /// null after Prepare.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_copy == null) { _copy = new CopyCollection(Properties.New(Names.Copy)); }
            if (_clears == null) { _clears = new ClearCollection(Properties.New(Names.Clears)); }
            if (_values == null) { _values = new ValueCollection(Properties.New(Names.Values)); }
            if (_directives == null) { _directives = new DirectiveCollection(Properties.New(Names.Directives)); }
        }
    }

    /// <summary>
    /// An action named "IterateItems" that holds a list of iterate actions under "Each", together
    /// with path, entity definition and hub-map settings and two nullable processing flags.
    /// </summary>
    [Bindable(true)]
    public class IterateItems
        : Action, IBuild
    {
        internal static class Names
        {
            public const string IterateItems = "IterateItems";
            public const string DeactivateAfterProcessing = "DeactivateAfterProcessing";
            public const string Each = "Each";
            public const string EntityDefName = "EntityDefName";
            public const string Path = "Path";
            /// <summary>
            /// Because the getters and setters use these constants' values as keys, HubMapLocator
            /// is stored under "HubRoot.Items" and HubMapMatchAttribute under "Description";
            /// changing either constant changes where the setting is read and written.
            /// </summary>
            public const string HubMapLocator = "HubRoot.Items";
            public const string HubMapMatchAttribute = "Description";
        }

        /// <summary>
        /// No adder exists here, so this list is filled only from stored properties in
        /// onPropertiesSet or created empty by Prepare.
        /// </summary>
        private IterateActionCollection _each;

        [Bindable(true)]
        public IOrdered<IterateAction> Each()
        {
            return _each ?? OrderedHelper<IterateAction>.Empty;
        }

        [Bindable(true)]
        public bool? DeactivateAfterProcessing()
        {
            // Returns a nullable flag, so callers have to handle null as well as true and false.
            return Properties.BoolOrDefault(Names.DeactivateAfterProcessing);
        }

        public IterateItems DeactivateAfterProcessing(bool? deactivateAfterProcessing)
        {
            Properties.Bool(Names.DeactivateAfterProcessing, deactivateAfterProcessing);
            return this;
        }

        [Bindable(true)]
        public bool? RemoveAfterProcessing()
        {
            return Properties.BoolOrDefault("RemoveAfterProcessing");
        }

        public IterateItems RemoveAfterProcessing(bool? removeAfterProcessing)
        {
            Properties.Bool("RemoveAfterProcessing", removeAfterProcessing);
            return this;
        }

        [Bindable(true)]
        [PathEditor()]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public IterateItems Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }


        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String(Names.EntityDefName);
        }

        public IterateItems EntityDefName(string entityDefName)
        {
            Properties.String(Names.EntityDefName, entityDefName);
            return this;
        }

        [Bindable(true)]
        public string HubMapLocator()
        {
            return Properties.String(Names.HubMapLocator);
        }

        public IterateItems HubMapLocator(string hubMapLocator)
        {
            Properties.String(Names.HubMapLocator, hubMapLocator);
            return this;
        }

        [Bindable(true)]
        [EntityDefAttributeEditor(Names.EntityDefName)]
        public string HubMapMatchAttribute()
        {
            return Properties.String(Names.HubMapMatchAttribute);
        }

        public IterateItems HubMapMatchAttribute(string hubMapMatchAttribute)
        {
            Properties.String(Names.HubMapMatchAttribute, hubMapMatchAttribute);
            return this;
        }

        /// <summary>
        /// The parameterless constructor names the property collection "IterateItems"; the other
        /// wraps an existing collection.
        /// </summary>
        public IterateItems() : base(Names.IterateItems) { }
        public IterateItems(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var each = Properties.Properties(Names.Each);
            if (each != null)
            { _each = new IterateActionCollection(each); }
        }

        /// <summary>
        /// Ensures an "Each" child entry and wrapper exist even when no stored iterate actions were
        /// loaded.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_each == null) { _each = new IterateActionCollection(Properties.New(Names.Each)); }
        }
    }

    /// <summary>
    /// An iterate action named "Projection" with an optional condition, lists of copies and values,
    /// a link and the name of a target entity definition.
    /// </summary>
    [Bindable(true)]
    public class IterateActionProjection
        : IterateAction, IBuild
    {
        internal static class Names
        {
            public const string Condition = "Condition";
            public const string Projection = "Projection";
            public const string Copy = "Copy";
            public const string Values = "Values";
            public const string ToEntityDefName = "ToEntityDefName";
        }

        private ConditionCollection _conditions;
        private CopyCollection _copy;
        private ValueCollection _values;
        /// <summary>
        /// Cached wrapper around the "Link" entry, kept in step with it by the Link setter and by
        /// onPropertiesSet.
        /// </summary>
        private Link _link;

        [Bindable(true)]
        public Condition Condition()
        {
            return _conditions?.FirstOrDefault();
        }

        public IterateActionProjection Condition(Condition condition)
        {
            if (_conditions == null)
            { _conditions = new ConditionCollection(Properties.New(Names.Condition)); }
            else
            { _conditions.Clear(); }

            if (condition != null)
            { _conditions.Add(condition); }

            return this;
        }


        [Bindable(true)]
        public IOrdered<Copy> Copies()
        {
            return _copy ?? OrderedHelper<Copy>.Empty;
        }

        public IterateActionProjection Copy(Copy copy)
        {
            if (_copy == null) { _copy = new CopyCollection(Properties.New(Names.Copy)); }
            _copy.Add(copy);
            return this;
        }


        [Bindable(true)]
        public IOrdered<Value> Values()
        {
            return _values ?? OrderedHelper<Value>.Empty;
        }

        public IterateActionProjection Value(Value value)
        {
            if (_values == null) { _values = new ValueCollection(Properties.New(Names.Values)); }
            _values.Add(value);
            return this;
        }


        /// <summary>
        /// Writes the link's properties under the "Link" entry and caches the wrapper, so it is
        /// read back by onPropertiesSet.
        /// </summary>
        public IterateActionProjection Link(Link link)
        {
            // A null link passes null as the entry and clears the cached wrapper.
            Properties.Properties("Link", link?.Properties);
            _link = link;
            return this;
        }

        [Bindable(true)]
        public Link Link()
        {
            // Returns the cached wrapper, null until a link is set or loaded from a stored "Link"
            // entry.
            return _link;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string ToEntityDefName()
        {
            return Properties.String(Names.ToEntityDefName);
        }

        public IterateActionProjection ToEntityDefName(string toEntityDefName)
        {
            Properties.String(Names.ToEntityDefName, toEntityDefName);
            return this;
        }

        public IterateActionProjection()
            : base(Names.Projection)
        {
        }

        public IterateActionProjection(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
            { _conditions = new ConditionCollection(conditions); }

            PropertyCollection copy = Properties.Properties(Names.Copy);
            if (copy != null)
            { _copy = new CopyCollection(copy); }

            PropertyCollection values = Properties.Properties(Names.Values);
            if (values != null)
            { _values = new ValueCollection(values); }

            // A fresh Link wrapper is built around the stored entry, so the cached object after
            // loading is a new instance over the loaded properties.
            PropertyCollection link = Properties.Properties("Link");
            if (link != null) { _link = new Link(link); }
        }

        /// <summary>
        /// Only copies and values are forced to exist; the condition and link stay null unless set
        /// or loaded.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_copy == null) { _copy = new CopyCollection(Properties.New(Names.Copy)); }
            if (_values == null) { _values = new ValueCollection(Properties.New(Names.Values)); }
        }
    }

    /// <summary>
    /// A named property holder whose only setting is a path; it has no parameterless constructor,
    /// so callers supply a name or an existing collection.
    /// </summary>
    public class Link
        : Propertied
    {
        public string Path()
        {
            return Properties.String("Path");
        }

        public Link Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        public Link(string name) : base(name) { }
        public Link(PropertyCollection properties) : base(properties) { }
    }

    /// <summary>
    /// An action with three string settings and no nested collections, which is why it has no
    /// onPropertiesSet override or Prepare.
    /// </summary>
    [Bindable(true)]
    public class RemoveLegacyTasks
        : Action
    {
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }

        public RemoveLegacyTasks EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        [Bindable(true)]
        public string WorkflowDefName()
        {
            return Properties.String("WorkflowDefName");
        }

        public RemoveLegacyTasks WorkflowDefName(string workflowDefName)
        {
            Properties.String("WorkflowDefName", workflowDefName);
            return this;
        }

        [Bindable(true)]
        public string StepName()
        {
            return Properties.String("StepName");
        }

        public RemoveLegacyTasks StepName(string stepName)
        {
            Properties.String("StepName", stepName);
            return this;
        }

        public RemoveLegacyTasks()
            : base("RemoveLegacyTasks")
        {
        }

        public RemoveLegacyTasks(PropertyCollection properties)
            : base(properties)
        {
        }

    }

    /// <summary>
    /// An action with a list of iterate actions under "Each", entity definition and path settings,
    /// a resequence flag and parameter-set lists; its constructor takes the name instead of a
    /// built-in default.
    /// </summary>
    [Bindable(true)]
    public class Repair
        : Action, IBuild
    {
        public static class Names
        {
            public const string Repair = "Repair";
            public const string Parameters = "Parameters";
        }

        private IterateActionCollection _each;

        public Repair(string name)
            : base(name)
        { }

        public Repair(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public IOrdered<IterateAction> Each()
        {
            return _each ?? OrderedHelper<IterateAction>.Empty;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public Repair Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }

        public Repair EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        [Bindable(true)]
        [PathEditor()]
        public string Path()
        {
            return Properties.String("Path");
        }

        public Repair Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [Bindable(true)]
        public string PathEntityDefName()
        {
            return Properties.String("PathEntityDefName");
        }

        public Repair PathEntityDefName(string entityDefName)
        {
            Properties.String("PathEntityDefName", entityDefName);
            return this;
        }

        [Bindable(true)]
        public string PathDeletedItemPath()
        {
            return Properties.String("PathDeletedItemPath");
        }

        public Repair PathDeletedItemPath(string path)
        {
            Properties.String("PathDeletedItemPath", path);
            return this;
        }

        [Bindable(true)]
        public bool Resequence()
        {
            // The false default means .Value returns false when no "Resequence" value is stored.
            return Properties.BoolOrDefault("Resequence", false).Value;
        }

        public Repair Resequence(bool resequence)
        {
            Properties.Bool("Resequence", resequence);
            return this;
        }

        [Bindable(true)]
        public string ResequencePath()
        {
            return Properties.String("ResequencePath");
        }

        public Repair ResequencePath(string path)
        {
            Properties.String("ResequencePath", path);
            return this;
        }

        /// <summary>
        /// Walks the children of "ParameterSets" in order and collects each one's "Parameters"
        /// string; returns null when the entry is missing and an empty array when it has no
        /// children, e.g. two children holding "a" and "b" give ["a", "b"].
        /// </summary>
        public string[] ParameterSets()
        {
            var parameterSets = Properties.Properties("ParameterSets");
            if (parameterSets == null)
            { return null; }
            List<string> sets = new List<string>();
            foreach (var parameterSet in parameterSets)
            {
                sets.Add(parameterSet.String("Parameters"));
            }
            return sets.ToArray();
        }

        /// <summary>
        /// Same walk as ParameterSets, over the children of "DeleteParameterSets".
        /// </summary>
        public string[] DeleteParameterSets()
        {
            var parameterSets = Properties.Properties("DeleteParameterSets");
            if (parameterSets == null)
            { return null; }
            List<string> sets = new List<string>();
            foreach (var parameterSet in parameterSets)
            {
                sets.Add(parameterSet.String("Parameters"));
            }
            return sets.ToArray();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var each = Properties.Properties("Each");
            if (each != null)
            { _each = new IterateActionCollection(each); }
        }

        /// <summary>
        /// Ensures the "Each" child entry and its wrapper exist for build steps that expect a
        /// collection.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_each == null) { _each = new IterateActionCollection(Properties.New("Each")); }
        }
    }

    /// <summary>
    /// An action named "RtfToText" that names an entity definition and lists path conversions under
    /// "Conversions".
    /// </summary>
    [Bindable(true)]
    public class RtfToText
        : Action, IBuild
    {
        internal static class Names
        {
            public const string RtfToText = "RtfToText";
            public const string EntityDefName = "EntityDefName";
            public const string Conversions = "Conversions";
        }

        private RtfToTextConversionCollection _conversions;

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String(Names.EntityDefName);
        }

        public RtfToText EntityDefName(string entityDefName)
        {
            Properties.String(Names.EntityDefName, entityDefName);
            return this;
        }

        [Bindable(true)]
        public IOrdered<RtfToTextConversion> Conversions()
        {
            return _conversions ?? OrderedHelper<RtfToTextConversion>.Empty;
        }

        /// <summary>
        /// The first conversion creates the "Conversions" child entry; later ones append in call
        /// order.
        /// </summary>
        public RtfToText Conversion(RtfToTextConversion conversion)
        {
            if (_conversions == null)
            { _conversions = new RtfToTextConversionCollection(Properties.New(Names.Conversions)); }
            _conversions.Add(conversion);
            return this;
        }

        public RtfToText()
            : base(Names.RtfToText)
        {
        }

        public RtfToText(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var conversions = Properties.Properties(Names.Conversions);
            if (conversions != null)
            { _conversions = new RtfToTextConversionCollection(conversions); }
        }

        /// <summary>
        /// Creates an empty conversion list when none was added or loaded.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_conversions == null) { _conversions = new RtfToTextConversionCollection(Properties.New(Names.Conversions)); }
        }
    }

    /// <summary>
    /// A single conversion entry named "Conversion" holding a From path and a To path.
    /// </summary>
    [Bindable(true)]
    public class RtfToTextConversion
        : Propertied
    {
        internal static class Names
        {
            public const string Conversion = "Conversion";
            public const string From = "From";
            public const string To = "To";
        }

        [Bindable(true)]
        [PathEditor()]
        public string From()
        {
            return Properties.String(Names.From);
        }

        public RtfToTextConversion From(string from)
        {
            Properties.String(Names.From, from);
            return this;
        }

        [Bindable(true)]
        [PathEditor()]
        public string To()
        {
            return Properties.String(Names.To);
        }

        public RtfToTextConversion To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }

        public RtfToTextConversion()
            : base(Names.Conversion)
        {
        }

        public RtfToTextConversion(PropertyCollection properties)
            : base(properties)
        {
        }
    }

    /// <summary>
    /// A conversion list named "Conversions" when created standalone, or a wrapper over an existing
    /// stored list.
    /// </summary>
    public class RtfToTextConversionCollection
        : PropertiedCollection<RtfToTextConversion>
    {
        private static class Names
        {
            public const string Conversions = "Conversions";
        }

        public RtfToTextConversionCollection()
            : base(Names.Conversions)
        {
        }

        public RtfToTextConversionCollection(PropertyCollection properties)
            : base(properties)
        {
        }
    }

    /// <summary>
    /// An action named "SetValue" that sets one attribute of an entity definition to a string
    /// value, optionally guarded by a condition.
    /// </summary>
    [Bindable(true)]
    public class SetValue
        : Action
    {
        internal class Names
        {
            public const string SetValue = "SetValue";
            public const string EntityDefName = "EntityDefName";
            public const string Attribute = "Attribute";
            public const string Value = "Value";
            public const string Condition = "Condition";
        }

        private ConditionCollection _condition;

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String(Names.EntityDefName);
        }

        public SetValue EntityDefName(string entityDefName)
        {
            Properties.String(Names.EntityDefName, entityDefName);
            return this;
        }

        [Bindable(true)]
        [EntityDefAttributeEditor(Names.EntityDefName)]
        public string Attribute()
        {
            return Properties.String(Names.Attribute);
        }

        public SetValue Attribute(string attribute)
        {
            Properties.String(Names.Attribute, attribute);
            return this;
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public SetValue Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        [Bindable(true)]
        public Condition Condition()
        {
            return _condition?.FirstOrDefault();
        }

        /// <summary>
        /// Clears any existing condition first and creates the "Condition" child only for a
        /// non-null condition, so Condition(null) on a fresh instance leaves no entry behind, while
        /// on a set instance it empties the slot.
        /// </summary>
        public SetValue Condition(Condition condition)
        {
            _condition?.Clear();
            if (condition != null)
            {
                if (_condition == null)
                { _condition = new ConditionCollection(Properties.New(Names.Condition)); }
                _condition.Add(condition);
            }
            return this;
        }

        public SetValue()
            : base(Names.SetValue)
        {
        }

        public SetValue(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Rewraps a stored "Condition" entry when present; otherwise the field stays as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var condition = Properties.Properties(Names.Condition);
            if (condition != null)
            { _condition = new ConditionCollection(condition); }
        }
    }

    /// <summary>
    /// A value named "Text" that writes a string to a target path, optionally appending;
    /// Value.Create maps the name "Text" back to this class.
    /// </summary>
    [Bindable(true)]
    public class TextValue
            : Value
    {
        internal class Names
        {
            public const string Text = "Text";
            public const string Value = "Value";
            public const string To = "To";
            public const string Append = "Append";
        }

        [Bindable(true)]
        [PathEditor()]
        public string To()
        {
            return Properties.String(Names.To);
        }

        public TextValue To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public TextValue Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        [Bindable(true)]
        public bool? Append()
        {
            // Returns a nullable flag, so callers have to handle null as well as true and false.
            return Properties.BoolOrDefault(Names.Append);
        }

        public TextValue Append(bool? append)
        {
            Properties.Bool(Names.Append, append);
            return this;
        }

        public TextValue()
            : base(Names.Text)
        {
        }

        public TextValue(PropertyCollection properties)
            : base(properties)
        {
        }
    }

    /// <summary>
    /// An action named "UpdateHubPath" with a hub path, an entity definition, an optional query and
    /// a list of directives.
    /// </summary>
    [Bindable(true)]
    public class UpdateHubPath
        : Action, IBuild
    {
        internal static class Names
        {
            public const string UpdateHubPath = "UpdateHubPath";
            public const string Query = "Query";
            public const string HubPath = "HubPath";
            public const string EntityDef = "EntityDef";
            public const string Directives = "Directives";
        }

        private alnevan.galnelio.hub.query.Query _query;
        private DirectiveCollection _directives;

        public UpdateHubPath() : base(Names.UpdateHubPath) { }

        public UpdateHubPath(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string HubPath()
        {
            return Properties.String("HubPath");
        }

        public UpdateHubPath Hubpath(string hubPath)
        {
            Properties.String(Names.HubPath, hubPath);
            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public UpdateHubPath EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        [Bindable(true)]
        public alnevan.galnelio.hub.query.Query Query()
        {
            return _query;
        }

        /// <summary>
        /// Writes the query's properties under "Query" and caches the wrapper; a null query passes
        /// null as the entry and clears the cache.
        /// </summary>
        public UpdateHubPath Query(alnevan.galnelio.hub.query.Query query)
        {
            Properties.Properties(Names.Query, query?.Properties);
            _query = query;
            return this;
        }

        [Bindable(true)]
        public IOrdered<Directive> Directives()
        {
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        public UpdateHubPath Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if (_directives == null)
            { _directives = new DirectiveCollection(Properties.New(Names.Directives)); }
        }

        /// <summary>
        /// Requires the directive collection to exist already, from an earlier Directive call,
        /// Prepare, or loaded directives; on a fresh instance _directives is null.
        /// </summary>
        public UpdateHubPath RemoveDirective(Directive directive)
        {
            _directives.Remove(directive);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Loading builds a new Query wrapper over the stored entry, replacing any earlier
            // cached instance.
            var query = Properties.Properties(Names.Query);
            if (query != null)
            {
                _query = new alnevan.galnelio.hub.query.Query(query);
            }

            var directives = Properties.Properties(Names.Directives);
            if (directives != null)
            { _directives = new DirectiveCollection(directives); }
        }

        /// <summary>
        /// Creates the directive collection if needed, so RemoveDirective and Directives() work on
        /// a collection after Prepare.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }
    }

    /// <summary>
    /// Abstract base for value entries, giving each subclass a single-condition slot and a factory
    /// that picks the subclass from a stored entry's name.
    /// </summary>
    public abstract class Value
        : Propertied
    {
        private static class Names
        {
            public const string Condition = "Condition";
        }

        private ConditionCollection _conditions;

        [Bindable(true)]
        public Condition Condition()
        {
            return _conditions?.FirstOrDefault();
        }

        /// <summary>
        /// The first call creates the "Condition" child and later calls clear it, so at most one
        /// condition is held and null empties the slot.
        /// </summary>
        public Value Condition(Condition condition)
        {
            if (_conditions == null)
            { _conditions = new ConditionCollection(Properties.New(Names.Condition)); }
            else
            { _conditions.Clear(); }

            if (condition != null)
            { _conditions.Add(condition); }

            return this;
        }

        protected Value(string name) : base(name) { }
        protected Value(PropertyCollection properties) : base(properties) { }

        internal static Value Create(PropertyCollection properties)
        {
            // Dispatches on the stored entry's property name: "Boolean" gives BooleanValue, "Text"
            // gives TextValue and "Decimal" gives DecimalValue; any other name falls through to
            // null, e.g. an entry named "Text" becomes a TextValue over those properties.
            switch (properties.PropertyName)
            {
                case "Boolean": return new BooleanValue(properties);
                case TextValue.Names.Text: return new TextValue(properties);
                case "Decimal": return new DecimalValue(properties);
            }

            return null;
        }

        protected override void onPropertiesSet()
        {
            // Subclasses inherit this load step, so a loaded value of any type rewraps its stored
            // "Condition" entry.
            base.onPropertiesSet();
            PropertyCollection conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
            { _conditions = new ConditionCollection(conditions); }
        }

    }

    /// <summary>
    /// Passes Value.Create as the item factory, so stored entries are materialized as the concrete
    /// Value subclass matching their name.
    /// </summary>
    public class ValueCollection
        : PropertiedCollection<Value>
    {
        public ValueCollection(string name)
            : base(name, Value.Create)
        { }

        public ValueCollection(PropertyCollection properties)
            : base(properties, Value.Create)
        { }
    }
}
