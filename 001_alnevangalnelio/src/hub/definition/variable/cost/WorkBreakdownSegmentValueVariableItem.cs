/*
 * Configures a cost item that reads a work breakdown segment value at a path. Path is stored as a
 * string key, and a WorkBreakdownSegmentParameters object is stored as a child collection named
 * Segment. The parameters object is cached in a field. The Segment setter stores both the field
 * and its Properties, and onPropertiesSet rebuilds the field from a stored Segment child.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable.cost
{
    public class WorkBreakdownSegmentValueVariableItem : CostVariableItem
    {
        public WorkBreakdownSegmentValueVariableItem() : base(Names.WorkBreakdownSegmentValue) { }

        public WorkBreakdownSegmentValueVariableItem(PropertyCollection properties) : base(properties) { }

        public new WorkBreakdownSegmentValueVariableItem Name(string name)
        {
            return (WorkBreakdownSegmentValueVariableItem)base.Name(name);
        }

        private WorkBreakdownSegmentParameters _workBreakdownSegmentParameters;

        [Bindable(true),PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public WorkBreakdownSegmentValueVariableItem Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Returns null until a segment is set through the setter or loaded from stored properties.
        /// </summary>
        public WorkBreakdownSegmentParameters Segment()
        {
            return _workBreakdownSegmentParameters;
        }

        /// <summary>
        /// Passing null sets the field to null and hands null to the Segment key.
        /// </summary>
        public WorkBreakdownSegmentValueVariableItem Segment(WorkBreakdownSegmentParameters segment)
        {
            _workBreakdownSegmentParameters = segment;
            Properties.Properties(Names.Segment, segment?.Properties);
            return this;
        }


        /// <summary>
        /// With no stored Segment child, the field keeps its current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var workBreakdownSegmentParameters = Properties.Properties(Names.Segment);
            if (workBreakdownSegmentParameters != null)
                _workBreakdownSegmentParameters =
                    new WorkBreakdownSegmentParameters(workBreakdownSegmentParameters);

        }

        internal static class Names
        {
            public const string WorkBreakdownSegmentValue = "WorkBreakdownSegmentValue";
            public const string Path = "Path";
            public const string Segment = "Segment";
        }

    }
}
