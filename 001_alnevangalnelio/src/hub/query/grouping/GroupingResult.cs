/*
 * Represents one group in a query result: its value, its row count and an ordered list of value
 * parts. The parts collection is created lazily under the ValueParts key when the first part is
 * added, and onPropertiesSet rebuilds it from that same key. Both places must use the same name.
 */
namespace alnevan.galnelio.hub.query.grouping
{
    using System.Linq;

    using property;
    using collection;

	public class GroupingResult
	: Propertied
    {
        #region Properties

        private PropertiedCollection<GroupingResultValuePart> _valueParts;

        public int Count()
		{
			// Reads 0 when no count is stored.
			return Properties.IntOrDefault(Names.Count, 0).Value;
		}

		public GroupingResult Count(int count)
		{
			Properties.Int(Names.Count, count);
			return this;
		}

		public string Value()
		{
			return Properties.String(Names.Value);
		}

		public GroupingResult Value(string value)
		{
			Properties.String(Names.Value, value);
			return this;
		}

        public GroupingResult ValuePart(GroupingResultValuePart valuePart)
        {
            createValueParts();

            _valueParts.Add(valuePart);

            return this;
        }

        /// <summary>
        /// Returns a shared empty ordered list while no part has been added, so callers never
        /// receive null.
        /// </summary>
        public IOrdered<GroupingResultValuePart> ValueParts()
        {
            return
                _valueParts
                ??
                OrderedHelper<GroupingResultValuePart>.Empty;
        }

        public GroupingResult ValueParts(System.Collections.Generic.IEnumerable<GroupingResultValuePart> valueParts)
        {
            // An empty sequence creates nothing; a null sequence throws from Any().
            if (valueParts.Any())
            {
                createValueParts();

                _valueParts.AddRange(valueParts);
            }

            return this;
        }

        public GroupingResult RemoveValuePart(GroupingResultValuePart valuePart)
        {
            // Does nothing while the parts collection has not been created.
            _valueParts?.Remove(valuePart);

            return this;
        }

        #endregion Properties

        #region Construction

        public GroupingResult() : base(Names.GroupingResult) { }

		public GroupingResult(PropertyCollection properties) : base(properties) { }

        private void createValueParts()
        {
            if (_valueParts == null)
            {
                _valueParts = new PropertiedCollection<GroupingResultValuePart>(Properties.New("ValueParts"));
            }
        }
		#endregion Construction

		#region Overrides

		protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Sets the field to null when no ValueParts entry is stored, replacing any collection
            // built earlier.
            _valueParts = Properties.Properties("ValueParts")?.ToPropertiedCollection<GroupingResultValuePart>();
        }

		#endregion Overrides

		#region Inner Classes

		private static class Names
		{
			public const string GroupingResult = "GroupingResult";
			public const string Count = "Count";
			public const string Value = "Value";
		}

        #endregion Inner Classes
    }
}
