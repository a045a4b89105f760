/*
 * A system directive for an invitation that holds a single path string under the key "Path".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_InviteToAlnevanDirective : Directive
	{
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		public system_InviteToAlnevanDirective Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		public system_InviteToAlnevanDirective() : base(Names.system_InviteToAlnevanDirective) { }

		public system_InviteToAlnevanDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_InviteToAlnevanDirective = "system_InviteToAlnevanDirective";
			public const string Path = "Path";
		}
	}
}
