/*
 * Stores an error message's Caption and Detail in a property collection, with a getter and a
 * chaining setter for each value.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.message
{
	public class ErrorMessagePropertied : Propertied
	{
		#region members

		private static class Names
		{
			public const string ErrorMessage = "ErrorMessage";
		}

		#endregion

		#region properties

		public string Caption()
		{
			return Properties.String("Caption");
		}

		public ErrorMessagePropertied Caption(string caption)
		{
			Properties.String("Caption", caption);
			return this;
		}

		public string Detail()
		{
			return Properties.String("Detail");
		}

		public ErrorMessagePropertied Detail(string detail)
		{
			Properties.String("Detail", detail);
			return this;
		}

		#endregion

		#region life cycle

		/// <summary>
		/// A new instance passes Names.ErrorMessage to the base class as its collection name, while
		/// the other constructor wraps an existing collection.
		/// </summary>
		public ErrorMessagePropertied()
			: base(Names.ErrorMessage)
		{ }

		public ErrorMessagePropertied(PropertyCollection properties)
			: base(properties)
		{ }

		#endregion
	}
}
