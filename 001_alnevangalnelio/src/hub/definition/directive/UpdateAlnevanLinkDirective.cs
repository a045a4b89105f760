using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
	/// <summary>
	/// Uses the generic Directive base, unlike the other steps shown, and has no settings of its
	/// own.
	/// </summary>
	[Bindable(true)]
	public class UpdateAlnevanLinkDirective : Directive<UpdateAlnevanLinkDirective>
	{
		/// <summary>
		/// The "UpdateAlnevanLink" value must match the name passed to the base constructor.
		/// </summary>
		public static class Names
		{
			public const string UpdateAlnevanLink = "UpdateAlnevanLink";
		}

		public UpdateAlnevanLinkDirective()
			: base("UpdateAlnevanLink")
		{
		}

		public UpdateAlnevanLinkDirective(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
