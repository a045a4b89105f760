/*
 * Condition of type "WorkBreakdownSegmentValue" that pairs a path with a segment. The segment is
 * held twice: as nested properties under "Segment" and as a cached WorkBreakdownSegmentParameters
 * object. Segment(...) writes both forms, and onPropertiesSet rebuilds the cache from the stored
 * properties.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    public class WorkBreakdownSegmentValueCondition : TypeCondition<WorkBreakdownSegmentValueCondition>
    {
        /// <summary>
        /// Cached view of the nested "Segment" properties; null until it is set or rebuilt.
        /// </summary>
        private WorkBreakdownSegmentParameters _workBreakdownSegmentParameters = null;

        public WorkBreakdownSegmentValueCondition() : base("WorkBreakdownSegmentValue")
        { }

        public WorkBreakdownSegmentValueCondition(PropertyCollection properties) : base(properties)
        { }

        [Bindable(true)]
        [PathEditor()]
        public string Path()
        {
            return Properties.String("Path");
        }

        public WorkBreakdownSegmentValueCondition Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [Bindable(true)]
        public WorkBreakdownSegmentParameters Segment()
        {
            return _workBreakdownSegmentParameters;
        }

        /// <summary>
        /// Writes the cache and the nested properties together; a null segment clears the cache and
        /// passes null for the nested properties.
        /// </summary>
        public WorkBreakdownSegmentValueCondition Segment(WorkBreakdownSegmentParameters segment)
        {
            _workBreakdownSegmentParameters = segment;
            Properties.Properties("Segment", segment?.Properties);
            return this;
        }

        /// <summary>
        /// Runs the base hook first, then wraps the stored segment properties; when none are
        /// stored, the cached object is left as it was rather than cleared.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection segmentProperties = Properties.Properties("Segment");
            if (segmentProperties != null)
                _workBreakdownSegmentParameters = new WorkBreakdownSegmentParameters(segmentProperties);
        }
                
        private static class Names
        {
            public const string WorkBreakdownSegmentValue = "WorkBreakdownSegmentValue";
        }
    }
}
