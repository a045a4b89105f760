/*
 * Describes a launch-link entry of an items field whose label, label path and launch target are
 * kept in the field's property collection. The label and label path are read and written straight
 * through Properties. The target is also cached as a LaunchTarget object: the setter stores both
 * the cache and its nested properties, and onPropertiesSet rebuilds the cache from the stored
 * nested properties when the field is loaded from an existing collection.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.app.launch;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class LaunchLinkItemsField : ItemsField<LaunchLinkItemsField>, ILaunchLink
    {
        /// <summary>
        /// Cached wrapper over the nested Target properties. It is set by Target(...) or rebuilt in
        /// onPropertiesSet, and is null otherwise.
        /// </summary>
        private LaunchTarget _target;

        #region ILaunchLink

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LaunchLinkItemsField Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Writes the same Label key as the fluent Label(string), but returns nothing instead of
        /// this.
        /// </summary>
        public void SetLabel(string label)
        {
            Properties.String(Names.Label, label);
        }

        [Bindable(true)]
        [PathEditor]
        public string LabelPath()
        {
            return Properties.String(Names.LabelPath);
        }

        public LaunchLinkItemsField LabelPath(string labelPath)
        {
            Properties.String(Names.LabelPath, labelPath);
            return this;
        }

        [Bindable(true)]
        public LaunchTarget Target()
        {
            return _target;
        }

        public LaunchLinkItemsField Target(LaunchTarget target)
        {
            // Storing the target's nested properties lets the target be restored by
            // onPropertiesSet after a round trip through the property collection. A null target
            // passes null along.
            Properties.Properties(Names.Target, target?.Properties);
            _target = target;
            return this;
        }
        #endregion ILaunchLink

        public override string Type => Names.LaunchLink;

        public LaunchLinkItemsField() : base(Names.LaunchLink)
        {
        }

        public LaunchLinkItemsField(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // When no Target entry is stored, the cached _target is left as it was rather than
            // cleared.
            var target = Properties.Properties(Names.Target);
            if (target != null)
            {
                _target = new LaunchTarget(target);
            }
        }

        private static class Names
        {
            public const string LaunchLink = nameof(LaunchLink);
            public const string Label = nameof(Label);
            public const string LabelPath = nameof(LabelPath);
            public const string Target = nameof(Target);
        }
    }
}
