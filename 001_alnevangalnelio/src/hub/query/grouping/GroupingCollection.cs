/*
 * Holds Grouping entries. Its factory turns every stored entry into a Grouping whatever its
 * property name, unlike the name-switching factories for explicits and matches.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.grouping
{
    public class GroupingCollection
	: PropertiedCollection<Grouping>
    {
        #region Construction

        public GroupingCollection(string name) : base(name, createGrouping) { }

		public GroupingCollection(PropertyCollection properties) : base(properties, createGrouping) { }

        private static Grouping createGrouping(PropertyCollection properties)
		{
			return new Grouping(properties);
		}
		#endregion Construction
	}
}
