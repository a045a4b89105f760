using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Controls at which tree level the selected items are grouped for display.
    /// </summary>
    [Bindable(true)]
    public class WorkBreakdownItemGroupingLevel : Propertied
    {
        private class Names
        {
            public const string WorkBreakdownItemGroupingLevel = "WorkBreakdownItemGroupingLevel";
            public const string ToNamePath = "ToNamePath";
            public const string Depth = "Depth";
        }

        /// <summary>
        /// Sets the node path to walk for the ToName of each returned element.  If it is empty, then
        /// '/Name' is used.
        /// </summary>
        [Bindable(true)]
        [PathEditor]
        public string ToNamePath()
        {
            return Properties.String(Names.ToNamePath);
        }

        public WorkBreakdownItemGroupingLevel ToNamePath(string namePath)
        {
            Properties.String(Names.ToNamePath, namePath);

            return this;
        }

        /// <summary>
        /// Sets the depth (fixed) or depth limit (non-fixed) of the grouping.
        /// </summary>
        [Bindable(true)]
        public int Depth()
        {
            // A missing depth reads as 0.
            return Properties.IntOrDefault(Names.Depth, 0).GetValueOrDefault();
        }

        public WorkBreakdownItemGroupingLevel Depth(int depth)
        {
            Properties.Int(Names.Depth, depth);

            return this;
        }

        #region Ctor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WorkBreakdownItemGroupingLevel():base("WorkBreakdownItemGroupingLevel")
        {
        }

        public WorkBreakdownItemGroupingLevel(PropertyCollection properties) : base(properties)
        {
        }

        #endregion
    }
}
