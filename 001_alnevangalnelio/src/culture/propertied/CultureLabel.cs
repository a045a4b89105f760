/*
 * Key and value pair kept in the object's property collection under the "Key" and "Value" names.
 * The setters return the same label so calls can be chained, as in new
 * CultureLabel().Key(k).Value(v).
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.culture.propertied
{
	public class CultureLabel : Propertied
	{
		#region Constructors

		public CultureLabel()
			: base(Names.Label)
		{
		}

		public CultureLabel(PropertyCollection properties)
			: base(properties)
		{
		}

		#endregion

		#region Properties

		public string Key()
		{
			return Properties.String(Names.Key);
		}

		public CultureLabel Key(string key)
		{
			Properties.String(Names.Key, key);
			return this;
		}

		public string Value()
		{
			return Properties.String(Names.Value);
		}

		public CultureLabel Value(string value)
		{
			Properties.String(Names.Value, value);
			return this;
		}

		#endregion

		private static class Names
		{
			public const string Label = "Label";
			public const string Key = "Key";
			public const string Value = "Value";
		}
	}
}
