/*
 * Defines a filter group whose only own setting is a path string stored under "Path"; its label,
 * data tag and culturizing come from FilterGroupBase.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.log.filter
{
    /// <summary>
    /// options configured by user
    /// </summary>
    /// FilterGroup=String
    /// {
    ///     [PathValuesFilterGroup] PathValuesFilterGroup={
    ///         Path = (string) "Creator/Companies"
    ///         Label = {Option1}
    ///     },
    /// }
    [Bindable(true)]
    public class PathValuesFilterGroup : FilterGroupBase<PathValuesFilterGroup>
    {
        [Bindable(true)][PathEditor]
        public string Path() { return Properties.String("Path"); }
        public PathValuesFilterGroup Path(string label) { Properties.String("Path", label); return this; }

        /// <summary>
        /// The "PathValuesFilterGroup" name matches the case FilterGroupFactory.Create switches on.
        /// </summary>
        public PathValuesFilterGroup() : base("PathValuesFilterGroup")
        {
        }
        public PathValuesFilterGroup(PropertyCollection properties) : base(properties)
        {
        }
    }
}
