/*
 * Stores one hub path string under the literal key HubPath in the inherited Properties store. It
 * has a chaining setter and a constructor that names the directive SetHubPath.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class SetHubPathDirective : Directive
	{
		public static class Names
		{
			public const string SetHubPath = "SetHubPath";
		}

		[Bindable(true)]
		public string HubPath() { return Properties.String("HubPath"); }

		public SetHubPathDirective HubPath(string hubPath)
		{
			Properties.String("HubPath", hubPath);
			return this;
		}

		public SetHubPathDirective() : base(Names.SetHubPath) { }
		public SetHubPathDirective(PropertyCollection properties) : base(properties) { }
	}
}
