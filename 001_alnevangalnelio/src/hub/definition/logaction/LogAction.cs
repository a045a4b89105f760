/*
 * Base for all log actions. The non-generic LogAction holds the shared settings and getters, and
 * LogAction<T> adds fluent setters that return the concrete subclass. Simple values are read and
 * written directly through the property collection. EnabledWhen, VisibleWhen, Criteria and
 * Permission are nested collections that are also cached as typed objects. onPropertiesSet
 * rebuilds those caches from loaded properties, and the setters update cache and collection
 * together. Subclasses that override onPropertiesSet or Culturize call the base version first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.logaction
{
    public abstract class LogAction : Propertied
    {
        /// <summary>
        /// Conditions are held as collections, but only the first entry is read back. The setters
        /// clear the collection before adding, so each setter call leaves at most one condition.
        /// </summary>
        protected ConditionCollection _enabledWhen;
        protected ConditionCollection _visibleWhen;
        protected Permission _permission;
        /// <summary>
        /// Cached typed wrapper of the nested Criteria collection; it stays null until criteria are
        /// set or loaded.
        /// </summary>
        private ActionCriteria _criteria;

        [Bindable(true)]
        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        public string Actors()
        {
            return Properties.String(Names.Actors);
        }

        [Bindable(true)]
        public Condition EnabledWhen()
        {
            // Returns null both when no condition collection exists and when the collection is
            // empty.
            return _enabledWhen?.FirstOrDefault();
        }

        [Bindable(true)]
        public Condition VisibleWhen()
        {
            return _visibleWhen?.FirstOrDefault();
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        [Bindable(true)]
        public bool MultiSelect()
        {
            return Properties.BoolOrDefault(Names.MultiSelect, false).Value;
        }

        [Bindable(true)]
        public bool AllowFlatFolder()
        {
            return Properties.BoolOrDefault(Names.AllowFlatFolder, true).Value;
        }

        [Bindable(true)]
        public int MinimumSelections()
        {
            // Defaults to 1 when no value is stored.
            return Properties.IntOrDefault(Names.MinimumSelections, 1).Value;
        }

        [Bindable(true)]
        public int MaximumSelections()
        {
            // Defaults to int.MaxValue. An action with neither limit stored reports the range 1 to
            // int.MaxValue.
            return Properties.IntOrDefault(Names.MaximumSelections, int.MaxValue).Value;
        }

        /// <summary>
        /// Replaces the stored label with the tokenizer's result for the current label. Subclasses
        /// such as Dialog extend this step for their own labels.
        /// </summary>
        public virtual void Culturize(Func<string, string> tokenizer)
        {
            Properties.String(Names.Label, tokenizer(Label()));
        }


        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }


        [Bindable(true)]
        public ActionCriteria Criteria()
        {
            return _criteria;
        }

        /// <summary>
        /// Sets both the cached criteria and the nested collection. A null argument clears the
        /// cache and also passes null to the collection.
        /// </summary>
        public LogAction Criteria(ActionCriteria criteria)
        {
            _criteria = criteria;
            Properties.Properties(Names.Criteria, criteria?.Properties);
            return this;
        }

        [Bindable(true)]
        public bool? IsItemsAction()
        {
            // Null is the default, so an unset value can be told apart from an explicit true or
            // false.
            return Properties.BoolOrDefault(Names.IsItemsAction, null);
        }

        public LogAction IsItemsAction(bool? isItemsAction)
        {
            Properties.Bool(Names.IsItemsAction, isItemsAction);
            return this;
        }

        [Bindable(true)]
        public Permission Permission()
        {
            return _permission;
        }

        public LogAction Permission(Permission permission)
        {
            _permission = permission;
            Properties.Properties(Names.Permission, permission?.Properties);
            return this;
        }

        /// <summary>
        /// Key names shared by the base class and by LogAction&lt;T&gt;. They are protected so the
        /// generic setters write the same keys the getters read.
        /// </summary>
        protected static class Names
        {
            public const string Actors = "Actors";
            public const string EnabledWhen = "EnabledWhen";
            public const string VisibleWhen = "VisibleWhen";
            public const string Label = "Label";
            public const string MultiSelect = "MultiSelect";
            public const string MinimumSelections = "MinimumSelections";
            public const string MaximumSelections = "MaximumSelections";
            public const string Name = "Name";
            public const string IsItemsAction = "IsItemsAction";
            public const string Criteria = "Criteria";
            public const string Permission = "Permission";
            public const string AllowFlatFolder = "AllowFlatFolder";
        }

        public LogAction(string name) : base(name)
        {
        }

        public LogAction(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Rebuilds each typed cache only when its nested collection is present. A missing key
        /// leaves the matching field unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection enabledWhen = Properties.Properties(Names.EnabledWhen);
            if (enabledWhen != null)
            {
                _enabledWhen = new ConditionCollection(enabledWhen);
            }
            PropertyCollection visibleWhen = Properties.Properties(Names.VisibleWhen);
            if (visibleWhen != null)
            {
                _visibleWhen = new ConditionCollection(visibleWhen);
            }
            PropertyCollection criteria = Properties.Properties(Names.Criteria);
            if (criteria != null)
            {
                _criteria = new ActionCriteria(criteria);
            }
            PropertyCollection permission = Properties.Properties(Names.Permission);
            if (permission != null)
            {
                _permission = new Permission(permission);
            }
        }
    }

    /// <summary>
    /// Generic layer that gives the fluent setters a return type of the concrete action. Each
    /// subclass passes itself as T, so "this as T" returns the same instance typed as the subclass.
    /// </summary>
    public abstract class LogAction<T> : LogAction where T : LogAction
    {
        public T Actors(string actors)
        {
            Properties.String(Names.Actors, actors);
            return this as T;
        }

        /// <summary>
        /// Clears any existing conditions first, so a call replaces rather than appends. Passing
        /// null only clears, and the nested collection is created only when a condition is first
        /// stored.
        /// </summary>
        public T EnabledWhen(Condition enabledWhen)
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

            return this as T;
        }

        /// <summary>
        /// Follows the same clear-then-add steps as EnabledWhen, applied to the visibility
        /// condition.
        /// </summary>
        public T VisibleWhen(Condition visibleWhen)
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

            return this as T;
        }


        public T Label(string label)
        {
            Properties.String(Names.Label, label);
            return this as T;
        }

        public T MultiSelect(bool multiSelect)
        {
            Properties.Bool(Names.MultiSelect, multiSelect);
            return this as T;
        }

        public T AllowFlatFolder(bool allowFlatFolder)
        {
            Properties.Bool(Names.AllowFlatFolder, allowFlatFolder);
            return this as T;
        }

        public T MinimumSelections(int value)
        {
            Properties.Int(Names.MinimumSelections, value);
            return this as T;
        }

        public T MaximumSelections(int value)
        {
            Properties.Int(Names.MaximumSelections, value);
            return this as T;
        }


        public T Name(string name)
        {
            Properties.String(Names.Name, name);
            return this as T;
        }

        public T IsItemsAction(bool? isItemsAction)
        {
            Properties.Bool(Names.IsItemsAction, isItemsAction);
            return this as T;
        }

        public LogAction(string logActionName) : base(logActionName)
        {
        }

        public LogAction(PropertyCollection properties) : base(properties)
        {
        }
    }
}
