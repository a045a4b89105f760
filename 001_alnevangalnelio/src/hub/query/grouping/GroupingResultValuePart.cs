/*
 * One part of a grouping value, holding a single string under the Value key. Construction either
 * starts a new GroupingResultValuePart collection or wraps an existing one.
 */
namespace alnevan.galnelio.hub.query.grouping
{
    using property;
	
	public class GroupingResultValuePart : Propertied
    {
        public string Value()
        {
            return Properties.String("Value");
        }

        public GroupingResultValuePart Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }

        #region Construction

        public GroupingResultValuePart() : base("GroupingResultValuePart") { }

        public GroupingResultValuePart(PropertyCollection properties) : base(properties) { }

        #endregion Construction
    }
}
