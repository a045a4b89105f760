/*
 * Collection of GroupingResult entries. Its factory wraps each stored property collection in a
 * GroupingResult without checking the property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.grouping
{
    public class GroupingResultCollection
	: PropertiedCollection<GroupingResult>
    {
        #region Construction

        public GroupingResultCollection(string name) : base(name, createGroupingResult) { }

		public GroupingResultCollection(PropertyCollection properties) : base(properties, createGroupingResult) { }

		private static GroupingResult createGroupingResult(PropertyCollection properties)
        {
            return new GroupingResult(properties);
        }
		#endregion Construction
	}
}
