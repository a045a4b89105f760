/*
 * Defines a process action for item lists with a Disabled flag, a Label and optional enabled and
 * visible conditions. The flag and label live directly in Properties. Each condition sits in its
 * own ConditionCollection, created on the first non-null set or when onPropertiesSet finds a
 * stored entry under the same key.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsProcess : Propertied
    {
        /// <summary>
        /// Null until a condition is set or loaded; the setter keeps it to at most one entry.
        /// </summary>
        protected ConditionCollection _enabledWhen;
        protected ConditionCollection _visibleWhen;

        [Bindable(true)]
        public bool Disabled()
        {
            // Unset reads as false.
            return Properties.BoolOrDefault(Names.Disabled, false).Value;
        }

        public ItemsProcess Disabled(bool disabled)
        {
            Properties.Bool(Names.Disabled, disabled);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            // Returned as stored; this class has no culturize step that would tokenize it.
            return Properties.String(Names.Label);
        }

        public ItemsProcess Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        public Condition EnabledWhen()
        {
            return _enabledWhen?.FirstOrDefault();
        }

        /// <summary>
        /// Clears before adding, so a second call replaces the first condition; null empties the
        /// collection without removing it, and the getter then returns null.
        /// </summary>
        public ItemsProcess EnabledWhen(Condition enabledWhen)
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
        [Bindable(true)]
        public Condition VisibleWhen()
        {
            return _visibleWhen?.FirstOrDefault();
        }

        /// <summary>
        /// Same replace-or-clear behaviour, under the VisibleWhen key.
        /// </summary>
        public ItemsProcess VisibleWhen(Condition visibleWhen)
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

        private static class Names
        {
            public const string ItemsProcess = "Process";
            public const string Disabled = "Disabled";
            public const string EnabledWhen = "EnabledWhen";
            public const string VisibleWhen = "VisibleWhen";
            public const string Label = "Label";
        }

        public ItemsProcess() : base(Names.ItemsProcess)
        {


        }

        public ItemsProcess(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Only keys present in the loaded properties produce wrappers, so absent conditions stay
        /// null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection enabledWhenProperties = Properties.Properties(Names.EnabledWhen);
            if(enabledWhenProperties != null)
            {
                _enabledWhen = new ConditionCollection(enabledWhenProperties);
            }
            
            PropertyCollection visibleWhenProperties = Properties.Properties(Names.VisibleWhen);
            if (visibleWhenProperties != null)
            {
                _visibleWhen = new ConditionCollection(visibleWhenProperties);
            }
        }
    }
}
