/*
 * Describes a download action for an items view: a disabled flag, a path and a label stored as
 * plain properties, plus an enabled-when and a visible-when condition. Each condition is cached in
 * a ConditionCollection over a child property collection. The condition setters replace the single
 * stored condition and create the child collection lazily. When the object is built from existing
 * properties, onPropertiesSet rebuilds those caches so the getters return the stored conditions.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsDownload : Propertied
    {
        protected ConditionCollection _enabledWhen;
        protected ConditionCollection _visibleWhen;

        [Bindable(true)]
        public bool Disabled()
        {
            // A missing Disabled value reads as false.
            return Properties.BoolOrDefault(Names.Disabled, false).Value;
        }

        public ItemsDownload Disabled(bool disabled)
        {
            Properties.Bool(Names.Disabled, disabled);

            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemsDownload Path(string path)
        {
            Properties.String(Names.Path, path);
            
            return this;
        }

        [Bindable(true)]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public ItemsDownload Label(string label)
        {
            Properties.String(Names.Label, label);
            
            return this;
        }

        [Bindable(true)]
        public Condition EnabledWhen()
        {
            // Gives back null when no condition collection exists, else its first entry or null
            // when it is empty.
            var enabledWhen = _enabledWhen;

            if (enabledWhen == null)
            {
                return null;
            }

            return enabledWhen.FirstOrDefault();
        }

        public ItemsDownload EnabledWhen(Condition enabledWhen)
        {
            // Clears any previous condition before adding, so at most one condition is held this
            // way; null just leaves the collection empty.
            _enabledWhen?.Clear();

            if (enabledWhen != null)
            {
                if (_enabledWhen == null)
                {
                    // Created on first use under the EnabledWhen key, so definitions without a
                    // condition carry no such child.
                    _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
                }

                _enabledWhen.Add(enabledWhen);
            }

            return this;
        }

        [Bindable(true)]
        public Condition VisibleWhen()
        {
            var visibleWhen = _visibleWhen;

            if (visibleWhen == null)
            {
                return null;
            }

            return visibleWhen.FirstOrDefault();
        }

        public ItemsDownload VisibleWhen(Condition visibleWhen)
        {
            // Same replace semantics for the visible-when condition: clear, then add only a
            // non-null condition.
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

        public ItemsDownload()
            : base(Names.ItemsDownload)
        { 
        }

        public ItemsDownload(PropertyCollection properties)
            : base(properties)
        { 
        }

        /// <summary>
        /// Base handling runs first, then any stored EnabledWhen and VisibleWhen children are
        /// wrapped so loaded conditions become visible to the getters.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var enabledWhen = Properties.Properties(Names.EnabledWhen);

            if (enabledWhen != null)
            {
                _enabledWhen = new ConditionCollection(enabledWhen);
            }

            var visibleWhen = Properties.Properties(Names.VisibleWhen);

            if (visibleWhen != null)
            {
                _visibleWhen = new ConditionCollection(visibleWhen);
            }
        }

        static class Names
        {
            public const string ItemsDownload = "Download";
            public const string Path = "Path";
            public const string Label = "Label";
            public const string Disabled = "Disabled";
            public const string EnabledWhen = "EnabledWhen";
            public const string VisibleWhen = "VisibleWhen";
        }
    }
}
