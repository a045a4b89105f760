using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Filter applied when selecting work breakdown items.
    /// </summary>
    [Bindable(true)]
    public class WorkBreakdownItemFilter : Propertied
    {
        private class Names
        {
            public const string WorkBreakdownItemFilter = "WorkBreakdownItemFilter";
            public const string Path = "Path";
            public const string Mode = "Mode";
        }

        /// <summary>
        /// Sets the attribute path to evaluate when selecting the value(s).  If the
        /// Mode is not Wildcard, then it must be a valid path to an attribute (ie, 
        /// 'Scope/Name' for the 'Scope' attribute section and 'Name' attribute label).
        /// </summary>
        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public WorkBreakdownItemFilter Path(string path)
        {
            Properties.String(Names.Path, path);

            return this;
        }

        [Bindable(true)]
        public WorkBreakdownItemFilterMode Mode()
        {
            // A missing mode reads as Any.
            return Properties.EnumOrDefault<WorkBreakdownItemFilterMode>(Names.Mode, WorkBreakdownItemFilterMode.Any);
        }

        public WorkBreakdownItemFilter Mode(WorkBreakdownItemFilterMode mode)
        {
            Properties.Enum(Names.Mode, mode);

            return this;
        }

        #region Ctor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WorkBreakdownItemFilter() : base("WorkBreakdownItemFilter")
        {
        }

        public WorkBreakdownItemFilter(PropertyCollection properties) : base(properties)
        {
        }

        #endregion
    }
}
