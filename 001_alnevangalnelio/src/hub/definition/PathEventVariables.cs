/*
 * Holds three strings, Removed, Added and Parent, in its property collection, each with a getter
 * and a chaining setter. The parameterless constructor names the node Variables, which is the same
 * key PathEvent uses when it stores this object's properties.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class PathEventVariables : Propertied
	{
		private static class Names
		{
			public const string Variables = "Variables";
		}

		[Bindable(true)]
		public string Removed()
		{
			return Properties.String("Removed");
		}

		public PathEventVariables Removed(string removed)
		{
			Properties.String("Removed", removed);
			return this;
		}

		public string Added()
		{
			return Properties.String("Added");
		}

		public PathEventVariables Added(string added)
		{
			Properties.String("Added", added);
			return this;
		}

		public string Parent()
		{
			return Properties.String("Parent");
		}

		public PathEventVariables Parent(string parent)
		{
			Properties.String("Parent", parent);
			return this;
		}

		public PathEventVariables() : base("Variables")
		{
		}

		public PathEventVariables(PropertyCollection properties) : base(properties)
		{
		}
	}
}
