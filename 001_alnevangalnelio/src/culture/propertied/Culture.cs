/*
 * Property-backed culture with a code and an ordered set of CultureLabel entries. The label
 * collection is created on the first Label call under the "Labels" child properties. It is rebuilt
 * in onPropertiesSet when that child already exists.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.culture.propertied
{
	public class Culture : Propertied
	{
		private PropertiedCollection<CultureLabel> _labels;

		/// <summary>
		/// Has the factory shape that CultureCollection gives its base, wrapping one stored
		/// property collection as a Culture.
		/// </summary>
		public static Culture Create(PropertyCollection properties)
		{
			return new Culture(properties);
		}

		#region Constructor

		public Culture()
			: base(Names.Culture)
		{
		}

		public Culture(PropertyCollection properties)
			: base(properties)
		{
		}

		#endregion

		#region Properties

		public string Code()
		{
			return Properties.String(Names.Code);
		}

		public Culture Code(string code)
		{
			Properties.String(Names.Code, code);
			return this;
		}

		public IOrdered<CultureLabel> Labels()
		{
			// Returns the shared empty set, never null, when no label has been added or loaded.
			return _labels ?? OrderedHelper<CultureLabel>.Empty;
		}

		#endregion

		#region Methods

		public Culture Label(CultureLabel label)
		{
			if (_labels == null)
			{
				// Unlike CultureCollection, this collection is built without a factory.
				_labels = new PropertiedCollection<CultureLabel>(Properties.New(Names.Labels));
			}

			_labels.Add(label);
			return this;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Called when the propertied objects properties have been set.
		/// This allows the object to perform internal initialization following construction.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection labelProperties = Properties.Properties(Names.Labels);
			if (labelProperties != null)
			{
				// Set only when stored label properties exist; otherwise the field keeps its
				// current value.
				_labels = new PropertiedCollection<CultureLabel>(labelProperties);
			}
		}

		#endregion

		private static class Names
		{
			public const string Culture = "Culture";
			public const string Code = "Code";
			public const string Labels = "Labels";
		}
	}
}
