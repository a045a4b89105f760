/*
 * Definition object holding a single string entry, DefaultStep, in its property collection. The
 * getter reads it, and the setter writes it and returns the same instance for chaining. An
 * instance is built either fresh under the Explicit name or over an existing collection.
 */
namespace alnevan.galnelio.hub.definition
{
	public class Explicit : property.Propertied
	{
		#region DefaultStep

		public string DefaultStep()
		{
			return Properties.String(Names.DefaultStep);
		}

		public Explicit DefaultStep(string defaultStep)
		{
			Properties.String(Names.DefaultStep, defaultStep);

			return this;
		}
		#endregion
		#region constructors

		public Explicit() : base(Names.Explicit)
		{
		}

		public Explicit(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		#region Names

		static class Names
		{
			public const string Explicit = "Explicit";

			public const string DefaultStep = "DefaultStep";
		}
		#endregion
		#endregion
	}
}
