/*
 * A directive with a single Name setting stored under "Name". It is created either with the
 * directive name "Named" or around an existing property collection.
 */
using System;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
	public class NamedDirective: Directive
	{
		private DirectiveCollection _directives;

		private static class Names
		{
			public const string Named = "Named";

			public const string Name = "Name";
		}

		#region "Name"
		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public NamedDirective Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}
		#endregion

		public NamedDirective(): base(Names.Named)
		{
		}

		public NamedDirective(PropertyCollection properties): base(properties)
		{
		}
	}
}
