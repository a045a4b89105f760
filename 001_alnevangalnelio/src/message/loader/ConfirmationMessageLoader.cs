using alnevan.galnelio.utility;

namespace alnevan.galnelio.message.loader
{
	/// <summary>
	/// It uses the "Confirmation" and "Confirmations" element names that results are read with and
	/// adds no fields beyond Caption and Detail.
	/// </summary>
	public class ConfirmationMessageLoader : MessageBaseLoader<ConfirmationMessage>
	{
		public ConfirmationMessageLoader()
			: base("Confirmation", "Confirmations")
		{}
	}
}
