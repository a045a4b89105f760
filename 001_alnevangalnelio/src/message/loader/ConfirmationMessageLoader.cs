using alnevan.galnelio.utility;

namespace alnevan.galnelio.message.loader
{
	/// <summary>
	/// It uses the same "Error" element names as ErrorMessageLoader and adds no fields beyond
	/// Caption and Detail.
	/// </summary>
	public class ConfirmationMessageLoader : MessageBaseLoader<ConfirmationMessage>
	{
		public ConfirmationMessageLoader()
			: base("Error", "Error")
		{}
	}
}
