/*
 * Defines a link visual that launches a target, carrying a Label, a LabelPath string and a
 * LaunchTarget. The label strings live in Properties. The target is kept in a field and mirrored
 * into Properties under the Target key, and onPropertiesSet rebuilds it from stored data.
 */
using alnevan.galnelio.app.launch; 
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
 
namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class LaunchLink : Visual<LaunchLink>, ILaunchLink
    {

        private LaunchTarget _target;

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LaunchLink Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Writes the same Label key as Label(string) but returns nothing, so it cannot be chained.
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

        public LaunchLink LabelPath(string labelPath)
        {
            Properties.String(Names.LabelPath, labelPath);
            return this;
        }

        [Bindable(true)]
        public LaunchTarget Target()
        {
            return _target;
        }

        /// <summary>
        /// Stores the target's properties under the literal Target key, which must match the lookup
        /// in onPropertiesSet; null clears the field and stores a null collection.
        /// </summary>
        public LaunchLink Target(LaunchTarget target)
        {
            Properties.Properties("Target", target?.Properties);
            _target = target;
            return this;
        }

        /// <summary>
        /// Returns the same name passed to the base constructor.
        /// </summary>
        public override string Type
        {
            get { return Names.LaunchLink; }
        }

        private static class Names
        {
            public const string LaunchLink = "LaunchLink";
            public const string Label = "Label";
            public const string LabelPath = "LabelPath";
        }

        public LaunchLink() : base(Names.LaunchLink)
        {
        }

        public LaunchLink(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Creates a target only when stored Target properties exist; otherwise the field is left
        /// unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection targetProperties = Properties.Properties("Target");
            if (targetProperties != null)
            {
                _target = new LaunchTarget(targetProperties);
            }
        }
    }
}
